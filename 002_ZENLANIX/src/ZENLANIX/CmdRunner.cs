/*
 * Loads the .exe plug-ins found in the Processor folder under the application base directory into
 * an HDCrl, then forwards each Cmd to it. Until Run succeeds, ExeCmd returns only an empty list.
 * WriteUILOG formats a command and its outcome for a log file and for the UI event.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;

namespace ZENLANIX
{
    public class CmdRunner
    {
        public HDCrl m_HDCtrl = null;
        public bool Run()
        {
            bool isOk = false;
            isOk = Init();
            if (false == isOk)
            {
                return isOk;
            }
            return isOk;
        }

        private bool Init()
        {
            bool isOk = true;
            string[] path=GetHDTypeName();
            // Finding no plug-ins leaves m_HDCtrl null.
            if (0 == path.Length)
            {
                isOk = false;
                return isOk;
            }
            try
            {
                // A file that fails to load makes the HDCrl constructor throw, so Init returns
                // false and no plug-in is used.
                m_HDCtrl = new HDCrl(path);
            }
            catch (Exception)
            {
                isOk = false;
                return isOk;
            }
            return isOk;
        }

        //获取硬件类型
        private string[] GetHDTypeName()
        {
            // A missing Processor folder makes GetFiles throw; the call sits outside Init's try,
            // so Run throws too.
            string[] paths = Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Processor"));
            List<string> strPath = new List<string>();

            for (int i = 0; i < paths.Length; i++)
            {
                // The comparison ignores case, so "Tool.EXE" is kept as well.
                if (0 == string.Compare(Path.GetExtension(paths[i]), ".exe", true))
                {
                    strPath.Add(paths[i]);
                }
            }
            return strPath.ToArray();
        }

        public SortedList<string, object> ExeCmd(Cmd cmd)
        {
            bool result = false;
            SortedList<string, object> ret = new SortedList<string, object>();
           if (null != m_HDCtrl)
            {
                ret = m_HDCtrl.Execute(cmd);
                result = true;
            }
            return ret;
        }

        /// <summary>
        /// Writes to UClientLog.txt in the Log folder and raises UI.OnProcessInfo; hr chooses the
        /// success or failure text.
        /// </summary>
        public static void WriteUILOG(string cmd, SortedList<string, string> Params, bool hr)
        {
            string info = "";
            info = DateTime.Now.ToString() + "---" + cmd;


            for (int i = 0; i < Params.Count; i++)
            {
                info += "---" + Params.Keys[i] + ": " + Params.Values[i];
            }

            if (false == hr)
            {
                info += "---Sorry,命令未执行成功.请确认设备连接状态和命令的正确性！";
            }
            else
            {
                info += "---命令已成功执行";
            }
            Log.Write(info, "UClientLog.txt");
            UI.ShowProcessInfo(info);
        }
    }
}
