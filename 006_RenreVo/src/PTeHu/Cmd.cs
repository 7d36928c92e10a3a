/*
 * Loads the XML config that sits beside the assembly and builds a bitmap canvas split into four
 * text areas. It then starts ToProc polling the instrument on a background thread. Each reading
 * arrives through RecvDataHandler, replaces the two text values and redraws the canvas, then
 * raises OnShowInfo with the shared bitmap. GetTeHu encodes the current canvas as BMP bytes for
 * the caller. All state is static, so InitializeTeHu has to run before GetTeHu, and BmpLock orders
 * drawing against encoding.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using RenreVo;
using ZENLANIX;

namespace PTeHu
{
    /// <summary>
    /// 温湿度命令处理类
    /// </summary>
    internal class Cmd
    {
        /// <summary>
        /// 图像更新事件
        /// </summary>
        public static event EventHandler<EArgs> OnShowInfo;

        private static BaseConfig m_Config;
        private static ToProc m_ToProc;
        private static Graphics Ghi;
        private static Image Bmp;
        /// <summary>
        /// Each GetTeHu call replaces this with a new array, and the result it returns holds that
        /// array.
        /// </summary>
        private static byte[] Buff;
        private static Font TempFont;
        private static Brush TempBrush;
        private static RectangleF TempDesRect;
        private static RectangleF TempRect;
        private static Font HumiFont;
        private static Brush HumiBrush;
        private static RectangleF HumiDesRect;
        private static RectangleF HumiRect;
        private static Color BackColor;
        private static StringFormat strFormat;
        /// <summary>
        /// Held while the canvas is drawn or encoded: readings are drawn on the polling thread, the
        /// host takes the image on its own.
        /// </summary>
        private static object BmpLock = new object();

        /// <summary>
        /// These show as "0.0" until the first reading replaces them.
        /// </summary>
        private static string TempText = "0.0";   //温度
        private static string HumiText = "0.0";   //湿度
        private static string path = Path.Combine(WinTool.AppPath, "config.xml");  //配置文件路径

        /// <summary>
        /// 初始化温湿度仪
        /// </summary>
        /// <param name="Param">参数表</param>
        /// <returns></returns>
        public static SortedList<string, object> InitializeTeHu(StringDictionary Param)
        {
            bool isSucceed = true;
            SortedList<string, object> result = new SortedList<string, object>();

            // Load catches every exception and returns defaults instead, so a missing or broken
            // file still yields a canvas.
            m_Config = BaseConfig.Load(path);

            m_ToProc = new ToProc();
            m_ToProc.m_Config = m_Config;
            // ToProc raises this from its polling thread, so Draw runs there.
            m_ToProc.RecvDataHandler += new EventHandler<RenreVoEvent>(m_ToProc_RecvDataHandler);

            // Refresh sets m_ToProc.Frequency, so m_ToProc must exist first; it also has to
            // precede Run so that the first sleep uses the configured interval.
            Refresh();

            // The string format must exist before the first Draw, so before polling starts.
            strFormat = new StringFormat();
            strFormat.Alignment = StringAlignment.Center;
            strFormat.LineAlignment = StringAlignment.Center;

            m_ToProc.Run();

            // Draws the initial values so an image exists before any reading; polling is already
            // running, so this can race a reading-driven Draw, and BmpLock orders the two.
            Draw();

            // isSucceed is never changed, so the result always carries "true".
            result = BuildResponse(isSucceed);
            return result;
        }
        /// <summary>
        /// 接收温湿度数据
        /// </summary>
        private static void m_ToProc_RecvDataHandler(object sender, RenreVoEvent e)
        {
            // Both values are strings that ToProc has already formatted with one decimal.
            TempText = e.CH1;
            HumiText = e.CH2;
            Draw();
        }
        /// <summary>
        /// 绘制温湿度图像
        /// </summary>
        private static void Draw()
        {
            lock (BmpLock)
            {
                // Clear wipes the whole canvas every time, with the configured colour or, when the
                // background is transparent, with transparency.
                Ghi.Clear(m_Config.fc.IsTransparent ? Color.Transparent : BackColor);
                Ghi.DrawString(m_Config.tc.DesText, TempFont, TempBrush, TempDesRect, strFormat);
                // For example, "23.5" with unit "℉" draws "23.5 ℉" in the right-hand top area.
                Ghi.DrawString(TempText + " " + m_Config.mc.Tempunit, TempFont, TempBrush, TempRect, strFormat);
                Ghi.DrawString(m_Config.hc.DesText, HumiFont, HumiBrush, HumiDesRect, strFormat);
                Ghi.DrawString(HumiText + " %", HumiFont, HumiBrush, HumiRect, strFormat);

                // Handlers run on the drawing thread while BmpLock is still held, and they receive
                // the live canvas itself, not a copy.
                if (null != OnShowInfo)   //信息反馈
                {
                    EArgs e = new EArgs();
                    e.bmp = Bmp;
                    OnShowInfo(null, e);
                }
            }
        }
        /// <summary>
        /// 获取温湿度图像数据
        /// </summary>
        /// <param name="Param">参数表</param>
        /// <returns></returns>
        public static SortedList<string, object> GetTeHu(StringDictionary Param)
        {
            bool isSucceed = true;
            SortedList<string, object> result = new SortedList<string, object>();
            // The "result" entry is built first; "data" is added under the lock once the image is
            // encoded.
            result = BuildResponse(isSucceed);

            MemoryStream memoryStream = new MemoryStream();
            lock (BmpLock)
            {
                // The lock stops a reading-driven Draw from changing pixels while they are being
                // encoded.
                Bmp.Save(memoryStream, ImageFormat.Bmp);
                Buff = new byte[memoryStream.Length];
                memoryStream.Position = 0;
                // After rewinding to 0, one Read copies the whole encoded image, because Buff was
                // sized from the stream length.
                memoryStream.Read(Buff, 0, Buff.Length);
                memoryStream.Flush();
                memoryStream.Close();

                result.Add("data", Buff);
            }
            return result;
        }
        /// <summary>
        /// 根据配置刷新画布、区域、字体
        /// </summary>
        private static void Refresh()
        {
            // New Bitmap defaults to 32-bit ARGB, so clearing with Color.Transparent keeps real
            // transparency.
            Bmp = new Bitmap(m_Config.fc.Width, m_Config.fc.Height);
            Ghi = Graphics.FromImage(Bmp);
            BackColor = Color.FromArgb(m_Config.fc.R, m_Config.fc.G, m_Config.fc.B);

            Brush backBrush;
            GraphicsUnit unit;
            if (m_Config.fc.IsTransparent)
            {
                backBrush = new SolidBrush(Color.Transparent);
                unit = GraphicsUnit.Pixel;
                Ghi.FillRectangle(backBrush, Bmp.GetBounds(ref unit));
            }
            else
            {
                backBrush = new SolidBrush(BackColor);
                unit = GraphicsUnit.Pixel;
                Ghi.FillRectangle(backBrush, Bmp.GetBounds(ref unit));
            }
            backBrush.Dispose();

            // Integer arithmetic truncates: with the defaults, 144 * 20 / 100 = 28 and 64 * 50 /
            // 100 = 32.
            int x = m_Config.fc.Width * m_Config.fc.XSplitter / 100;   //温湿度分隔位置
            int y = m_Config.fc.Height * m_Config.fc.YSplitter / 100;

            // With those defaults the areas are labels (0,0,28,32) and (0,32,28,32), and values
            // (28,0,116,32) and (28,32,116,32).
            TempDesRect = new RectangleF(0f, 0f, x, y);
            TempRect = new RectangleF(x, 0f, m_Config.fc.Width - x, y);
            HumiDesRect = new RectangleF(0f, y, x, m_Config.fc.Height - y);
            HumiRect = new RectangleF(x, y, m_Config.fc.Width - x, m_Config.fc.Height - y);

            // The font getter builds a new Font on each access and falls back to Arial 12 if the
            // configured one fails.
            TempFont = m_Config.tc.fc.font;
            TempBrush = new SolidBrush(Color.FromArgb(m_Config.tc.fc.R, m_Config.tc.fc.G, m_Config.tc.fc.B));
            HumiFont = m_Config.hc.fc.font;
            HumiBrush = new SolidBrush(Color.FromArgb(m_Config.hc.fc.R, m_Config.hc.fc.G, m_Config.hc.fc.B));

            // Interval is in seconds and Frequency in milliseconds: the default of 2 becomes a
            // 2000 ms sleep between polls.
            m_ToProc.Frequency = m_Config.mc.Interval * 1000;   //读取频率
        }
        /// <summary>
        /// 构造返回结果
        /// </summary>
        /// <param name="r">是否成功</param>
        /// <returns></returns>
        private static SortedList<string, object> BuildResponse(bool r)
        {
            SortedList<string, object> result = new SortedList<string, object>();
            if (r)
            {
                result.Add("result", "true");
            }
            else
            {
                result.Add("result", "false");
            }
            return result;
        }
    }
}
