using System;

namespace ZENLANIX
{
    /// <summary>
    /// UI处理类
    /// </summary>
    public class UI
    {
        /// <summary>
        /// 信息反馈事件。
        /// </summary>
        public static event EventHandler<InfoEvent> OnProcessInfo;
        /// <summary>
        /// 事件处理方法。
        /// </summary>
        /// <param name="Info">反馈信息内容</param>
        public static void ShowProcessInfo(string Info)
        {
            // Raised with a null sender on whatever thread called it; handlers that touch controls
            // must marshal it themselves.
            if (null != OnProcessInfo)
                OnProcessInfo(null, new InfoEvent(Info));
        }
    }

}
