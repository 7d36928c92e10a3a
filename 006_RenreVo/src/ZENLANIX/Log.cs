/*
 * Appends text lines to files in a Log folder under the application base directory, either a given
 * file name or SysLog.txt. Every write goes through CreateNewLog under one lock. CreateNewLog
 * creates the folder and file when needed and starts the file over once it exceeds 5 MB.
 */
using System;
using System.IO;
using System.Threading;

namespace ZENLANIX
{
    /// <summary>
    /// 日志类
    /// </summary>
    public class Log
    {
        /// <summary>
        /// Used only as the object that CreateNewLog locks, so writes to all log files are ordered
        /// one at a time.
        /// </summary>
        private static Mutex Run = new Mutex(true);  //同步控制
        /// <summary>
        /// 写入日志记录
        /// </summary>
        /// <param name="info">需要记录的内容</param>
        /// <param name="filename">文件名</param>
        /// <returns>true成功，false失败</returns>
        public static bool Write(string info, string filename)
        {
            bool bRes = false;

            string path = AppDomain.CurrentDomain.BaseDirectory + "Log\\" + filename;

            // Exceptions from the file work pass straight to the caller.
            CreateNewLog(info, path);
            // A failed write throws before this line.
            bRes = true;

            return bRes;
        }
        /// <summary>
        /// 写入日志记录
        /// </summary>
        /// <param name="info">需要记录的内容</param>
        /// <returns>true成功，false失败</returns>
        public static bool Write(string info)
        {
            bool bRes = false;

            // BaseDirectory normally ends with a separator, so the folder name is appended
            // directly.
            string path = AppDomain.CurrentDomain.BaseDirectory + "Log\\SysLog.txt";

            CreateNewLog(info, path);
            bRes = true;

            return bRes;
        }
        /// <summary>
        /// 创建新的日志文件写入记录
        /// </summary>
        /// <param name="info">需要记录的内容</param>
        /// <param name="path">文件路径</param>
        private static void CreateNewLog(string info, string path)
        {
            lock (Run)
            {
                FileInfo myFile = new FileInfo(path);

                if (!myFile.Directory.Exists)
                    myFile.Directory.Create();

                if (!myFile.Exists)
                {
                    FileStream fs = myFile.Create();
                    fs.Flush();
                    fs.Close();
                    // Refresh makes Length read the new empty file, not the cached state from
                    // before it existed.
                    myFile.Refresh();
                }

                // Past 5 * 1024 * 1024 = 5,242,880 bytes, the file is deleted and recreated, which
                // drops every earlier line.
                if (myFile.Length > 1024 * 1024 * 5)
                {
                    myFile.Delete();
                    FileStream fs = myFile.Create();
                    fs.Flush();
                    fs.Close();


                }
                StreamWriter sw = myFile.AppendText();
                sw.WriteLine(info);
                sw.Flush();
                sw.Close();
            }
        }
    }
}
