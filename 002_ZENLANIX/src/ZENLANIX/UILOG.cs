/*
 * Routes status text to a log file and to any UI handler. UILOG stamps a message with the current
 * time, appends the command parameters and status, then calls Log.Write and UI.ShowProcessInfo. UI
 * raises OnProcessInfo with an InfoEvent carrying the text. Log appends the line to a file under
 * the Log folder beside the assembly, one writer at a time.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace ZENLANIX
{
    /// <summary>
     /// 事件的参数定义类，主要是要传递的文本消息信息
     /// </summary>
    public class InfoEvent : EventArgs
    {
        public InfoEvent(String Text)
        {
            this.Text = Text;
        }
        //文本消息
        public String Text;
    }

    public class UILOG
    {
        public static void WriteUILOG(string cmd, StringDictionary Params, int hr)
        {
            string info = "";
            info = DateTime.Now.ToString() + "---" + cmd;

            // Keys and values are copied into arrays so they can be indexed in step;
            // StringDictionary stores keys in lowercase, so logged names appear lowercased.
            string[] keys = new string[Params.Count];
            Params.Keys.CopyTo(keys, 0);
            string[] values = new string[Params.Count];
            Params.Values.CopyTo(values, 0);

            for (int i = 0; i < Params.Count; i++)
            {
                info += "---" + keys[i] + ": " + values[i];
            }
            // 0 is failure, 1 success and 2 still running; any other value adds no status.
            switch (hr)
            {
                case 0:
                    info += "---命令失败";
                    break;
                case 1:
                    info += "---命令已成功执行";
                    break;
                case 2:
                    info += "---命令正在执行.......";
                    break;
            }
            // One file per day, named by the short date in the current culture.
            Log.Write(info, DateTime.Now.ToShortDateString() + ".txt");
            UI.ShowProcessInfo(info);
        }

        public static void WriteUILOG(string info)
        {
            info = DateTime.Now.ToString() + "---" + info;
            Log.Write(info, DateTime.Now.ToShortDateString() + ".txt");
            UI.ShowProcessInfo(info);
        }
    }

    public class UI
    {
        public static event EventHandler<InfoEvent> OnProcessInfo;
        public static void ShowProcessInfo(string Info)
        {
            // With no handler attached the text is only logged; the sender is always null.
            if (null != OnProcessInfo)
            {
                OnProcessInfo(null, new InfoEvent(Info));
            }
        }
    }

    public class Log
    {
        /// <summary>
        /// Used only as the lock object for Monitor in CreateNewLog.
        /// </summary>
        private static System.Threading.Mutex Run = new System.Threading.Mutex(true);

        /// <summary>
        /// Returns true once the line is written; a failed write throws.
        /// </summary>
        public static bool Write(string info, string filename)
        {
            bool ret = false;
            string path = WinTool.AppPath+"Log\\" + filename;
            CreateNewLog(info, path);
            ret = true;
            return ret;
        }

        public static bool Write(string info)
        {
            bool ret = false;

            string path = WinTool.AppPath+"Log\\SysLog.txt";

            CreateNewLog(info, path);
            ret = true;
            return ret;
        }

        private static void CreateNewLog(string info, string path)
        {
            // Makes writers within this process take turns; the finally releases the lock even
            // when a write throws.
            System.Threading.Monitor.Enter(Run);
            try
            {
                System.IO.FileInfo fi = new System.IO.FileInfo(path);
                if (false == fi.Directory.Exists)
                {
                    //如果父目录不存在，则创建父目录 
                    fi.Directory.Create();
                }
                //如果日志文件不存在时，则创建后写入数据
                if (false == fi.Exists)
                {
                    System.IO.FileStream fs = fi.Create();
                    fs.Flush();
                    fs.Close();
                    // Refresh updates the cached FileInfo so that Length below sees the new empty
                    // file instead of throwing for a missing one.
                    fi.Refresh();
                }
                // Above 5 MB (5,242,880 bytes) the file is deleted and recreated, so earlier lines
                // are dropped and logging starts over.
                if (fi.Length > (1024 * 1024 * 5))
                {
                    fi.Delete();
                    System.IO.FileStream fs = fi.Create();
                    fs.Flush();
                    fs.Close();
                }
                //将日志写入到指定的日志文件
                System.IO.StreamWriter sw = fi.AppendText();
                sw.WriteLine(info);
                sw.Flush();
                sw.Close();
            }
            finally
            {
                System.Threading.Monitor.Exit(Run);
            }
        }
    }
}
