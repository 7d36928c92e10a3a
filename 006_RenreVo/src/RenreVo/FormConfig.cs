/*
 * Plain field holders that XmlSerializer stores inside BaseConfig. They hold the canvas size and
 * background colour, the split percentages, the polling interval, the temperature unit text and
 * the serial port name.
 */
namespace RenreVo
{
    /// <summary>
    /// 窗体参数配置
    /// </summary>
    public class FormConfig
    {
        public int Left = 0;
        public int Top= 0;
        public int Width = 144;
        public int Height= 64;
        public bool IsTransparent = false;
        public int R= 0;    //颜色
        public int G= 0;
        public int B= 0;

        /// <summary>
        /// Percentages of width and height at which the label column and the temperature row end.
        /// </summary>
        public int XSplitter = 20;  //温湿度分隔比例
        public int YSplitter = 50;
    }
    public class  MonitorConifg //温湿度配置
    {
      public  int Interval = 2; //频率

         public  string Tempunit = "℉";//温度单位

        public  string Port = "COM1";    //串口号
        

    }

}
