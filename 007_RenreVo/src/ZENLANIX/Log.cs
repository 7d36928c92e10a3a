/*
 * Appends one line of text to a log file in a Log folder beside the executable, creating the
 * folder and the file when they are missing. A file larger than 1024*1024*5 = 5,242,880 bytes is
 * deleted and recreated before the append, so its earlier lines are dropped rather than kept
 * aside. Both Write overloads return true once the append finishes, and I/O errors propagate as
 * exceptions.
 */
using System.IO;

namespace ZENLANIX
{
    public class Log
    {
        public static bool Write(string info, string filename)
        {
            bool ret = false;
            string strPath = WinTool.AppPath + "Log\\" + filename;
            CreateNewLog(info, strPath);
            ret = true;
            return ret;
        }
        public static bool Write(string info)
        {
            bool ret = false;
            string strPath = WinTool.AppPath + "Log\\SysLog.txt";
            CreateNewLog(info, strPath);
            ret = true;
            return ret;
        }
        private static void CreateNewLog(string info, string path)
        {
            FileInfo fi = new FileInfo(path);
            //文件不存在则新建
            if (!fi.Directory.Exists)
            {
                fi.Directory.Create();
            }
            if (!fi.Exists)
            {
                FileStream fs1 = fi.Create();
                fs1.Flush();
                fs1.Close();
                // Refresh clears the cached not-found state. Without it, the Length check below
                // would throw FileNotFoundException.
                fi.Refresh();
            }
            //文件大小判断
            if (fi.Length > 1024 * 1024 * 5)
            {
                fi.Delete();
                FileStream fs2 = fi.Create();
                fs2.Flush();
                fs2.Close();
            }
            StreamWriter sw = fi.AppendText();
            sw.WriteLine(info);
            sw.Flush();
            sw.Close();

        }
    }
}
