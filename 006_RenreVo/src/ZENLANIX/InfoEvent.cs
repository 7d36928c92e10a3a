using System;

namespace ZENLANIX
{
    /// <summary>
    /// 信息事件参数变量。
    /// </summary>
    public class InfoEvent : EventArgs
    {
        /// <summary>
        /// 构造方法。
        /// </summary>
        /// <param name="Text"></param>
        public InfoEvent(string Text)
        {
            // Carries one line of progress text to UI.OnProcessInfo handlers.
            this.Text = Text;
        }
        /// <summary>
        /// 信息内容
        /// </summary>
        public string Text;
    }

}
