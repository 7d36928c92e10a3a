using System;

namespace RenreVo
{
    /// <summary>
    /// 温湿度仪参数变量。
    /// </summary>
    public class RenreVoEvent: EventArgs
    {
        /// <summary>
        /// 构造方法。
        /// </summary>
        /// <param name="CH1"></param>
        /// <param name="CH2"></param>
        public RenreVoEvent(string CH1,string CH2)
        {               
            // Both values are already formatted with one decimal place, for example "23.5".
            this.CH1= CH1;
            this.CH2=CH2;
        }
        /// <summary>
        /// 温度
        /// </summary>
        public string CH1;
        /// <summary>
        /// 湿度
        /// </summary>
        public string CH2;
    }

}
