/*
 * Formats command and message records with a timestamp, appends them to a per-day log file through
 * Log.Write, and passes the same text to UI.ShowProcessInfo listeners.
 */
using System;
using System.Collections.Specialized;

namespace ZENLANIX
{
    /// <summary>
    /// 命令调用结构体。
    /// </summary>
    public class UILOG
    {
        /// <summary>
        /// 记录日志。
        /// </summary>
        /// <param name="cmd">命令</param>
        /// <param name="Params">参数表</param>
        /// <param name="hr">状态 0 失败 1 成功 2 执行中</param>
        public static void WriteUILOG(string cmd, StringDictionary Params, int hr)
        {
            string Text = "";

            Text = DateTime.Now.ToString() + "---" + cmd ;

            // Keys and values are copied separately and paired by index; StringDictionary stores
            // its keys in lowercase.
            string[] Keys = new string[Params.Count];
            Params.Keys.CopyTo(Keys, 0);
            string[] Values = new string[Params.Count];
            Params.Values.CopyTo(Values, 0);
            for (int i = 0; i < Params.Count; i++)
                Text += "---" + Keys[i] + ": " + Values[i];
            // An hr of 0, 1 or 2 appends failure, success or in-progress text; any other value
            // adds nothing.
            switch (hr)
            {
                case 0:
                    Text += "---命令失败";
                    break;
                case 1:
                    Text += "---命令已成功执行";
                    break;
                case 2:
                    Text += "---命令正在执行.......";
                    break;
            }
          // The file name is the short date plus ".txt", so each day's records gather in one file.
          Log.Write(Text, DateTime.Now.ToShortDateString() + ".txt");
          UI.ShowProcessInfo(Text);
            
        }
        public static void WriteUILOG(string info)
        {
            info = DateTime.Now.ToString() + "---" + info;
            Log.Write(info, DateTime.Now.ToShortDateString() + ".txt");
            UI.ShowProcessInfo(info);
        }
    }


}
