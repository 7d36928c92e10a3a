using System;
using System.Drawing;
using System.Windows.Forms;

namespace RenreVo
{
    /// <summary>
    /// Shows the meter's readings where and as the config says: a Width x Height window at Left, Top;
    /// labels left of XSplitter %, values right of it; temperature above YSplitter %, humidity below.
    /// </summary>
    class MainForm : Form
    {
        private BaseConfig m_Config;
        private ToProc m_ToProc = new ToProc();
        private string TempText = "0.0";
        private string HumiText = "0.0";
        private Font TempFont, HumiFont;
        private Brush TempBrush, HumiBrush;
        private StringFormat strFormat = new StringFormat();

        public MainForm(BaseConfig config)
        {
            m_Config = config;
            Text = "RenreVo";
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            Bounds = new Rectangle(config.fc.Left, config.fc.Top, config.fc.Width, config.fc.Height);
            BackColor = Color.FromArgb(config.fc.R, config.fc.G, config.fc.B);
            if (config.fc.IsTransparent)
            {
                TransparencyKey = BackColor;
            }
            DoubleBuffered = true;
            TempFont = config.tc.fc.font;
            TempBrush = new SolidBrush(Color.FromArgb(config.tc.fc.R, config.tc.fc.G, config.tc.fc.B));
            HumiFont = config.hc.fc.font;
            HumiBrush = new SolidBrush(Color.FromArgb(config.hc.fc.R, config.hc.fc.G, config.hc.fc.B));
            strFormat.Alignment = StringAlignment.Center;
            strFormat.LineAlignment = StringAlignment.Center;

            m_ToProc.m_Config = config;
            // Interval is in seconds, Frequency in milliseconds.
            m_ToProc.Frequency = config.mc.Interval * 1000;
            // Readings come on the polling thread.
            m_ToProc.RecvDataHandler += (sender, e) => BeginInvoke(new MethodInvoker(() =>
            {
                TempText = e.CH1;
                HumiText = e.CH2;
                Invalidate();
            }));
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Inside the message loop, so that ComConfigDlg's cancel ends the program.
            m_ToProc.Run();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            int w = ClientSize.Width, h = ClientSize.Height;
            int x = w * m_Config.fc.XSplitter / 100;
            int y = h * m_Config.fc.YSplitter / 100;
            e.Graphics.DrawString(m_Config.tc.DesText, TempFont, TempBrush, new RectangleF(0, 0, x, y), strFormat);
            e.Graphics.DrawString(TempText + " " + m_Config.mc.Tempunit, TempFont, TempBrush, new RectangleF(x, 0, w - x, y), strFormat);
            e.Graphics.DrawString(m_Config.hc.DesText, HumiFont, HumiBrush, new RectangleF(0, y, x, h - y), strFormat);
            e.Graphics.DrawString(HumiText + " %", HumiFont, HumiBrush, new RectangleF(x, y, w - x, h - y), strFormat);
        }
    }
}
