using System;
using System.Drawing;

namespace PTeHu
{
    /// <summary>
    /// 图像事件参数变量。
    /// </summary>
    internal class EArgs : EventArgs
    {
        /// <summary>
        /// 绘制好的图像
        /// </summary>
        public Image bmp;
    }
}
