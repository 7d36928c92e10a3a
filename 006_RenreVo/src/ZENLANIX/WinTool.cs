/*
 * Static helpers with no shared state: the assembly directory, XML document to text, moving files
 * between folders, and detecting another running instance. They also collect adapter hardware
 * addresses through WMI, deep-copy objects through XML serialization and number weekdays. Cmd uses
 * AppPath to find config.xml.
 */
using System;
using System.Xml;
using System.IO;
using System.Text;
using System.Reflection;
using System.Management;
using System.Xml.Serialization;
using System.Diagnostics;
namespace ZENLANIX
{
    /// <summary>
    /// 工具类
    /// </summary>
    public class WinTool
    {
        /// <summary>
        /// 返回DLL的名称及DLL所在目录
        /// </summary>
        public static string GetAssemblyPath()
        {
            string path = string.Empty;

            path = Assembly.GetExecutingAssembly().CodeBase;
            path = path.Substring(8, path.Length - 8);
            path = Path.GetDirectoryName(path);
            return path;
        }
        /// <summary>
        /// 将XmlDocument转换为字符串。
        /// </summary>
        /// <param name="doc">XML文档</param>
        /// <returns></returns>
        public static string XmlDocumentToString(XmlDocument doc)
        {
            MemoryStream stream = new MemoryStream();
            // With a null encoding the writer produces UTF-8, which matches the reader created
            // below.
            XmlTextWriter writer = new XmlTextWriter(stream, null);
            writer.Formatting = Formatting.Indented;
            doc.Save(writer);

            StreamReader reader = new StreamReader(stream, Encoding.UTF8);
            // The stream is rewound after the reader is made but before anything is read, so
            // ReadToEnd starts at the first byte.
            stream.Position = 0;
            string xmlString = reader.ReadToEnd();
            reader.Close();
            stream.Close();

            return xmlString;
        }
        /// <summary>
        /// 获取当前路径
        /// </summary>
        public static string AppPath { get { string path = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase) + "\\"; if (System.Environment.OSVersion.Platform == PlatformID.WinCE) return path; else return System.IO.Path.GetDirectoryName(new Uri(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath) + System.IO.Path.DirectorySeparatorChar; } }

        /// <summary>
        /// 将sourceDir目录下所有文件移动到destDir下。
        /// </summary>
        /// <param name="SourceDir">原始目录</param>
        /// <param name="DestDir">目标目录</param>
        /// <returns></returns>
        public static bool MoveDirFile(string SourceDir, string DestDir)
        {
            bool isSucceed = false;

            string[] fileList;
            // This call is outside the try, so a missing source folder throws to the caller
            // instead of returning false.
            fileList = Directory.GetFiles(SourceDir);
            try
            {
                for (int i = 0; i < fileList.Length; i++)
                {
                    if (File.Exists(fileList[i]))
                    {
                        string path = Path.Combine(DestDir, Path.GetFileName(fileList[i]));

                        // File.Move throws if a file of that name already exists in DestDir; the
                        // loop then stops, and files moved earlier stay moved.
                        File.Move(fileList[i], path);
                    }
                }
                isSucceed = true;
            }
            catch
            {
                isSucceed = false;
            }


            return isSucceed;
        }
        /// <summary>
        /// 判断进程是否存在。
        /// </summary>
        /// <returns></returns>
        public static Boolean Exists()
        {
            Boolean bolResult = false;

            string currentProcessFileName = Process.GetCurrentProcess().MainModule.ModuleName;

            //移除模块后缀名。
            string mainModuleName = Path.GetFileNameWithoutExtension(currentProcessFileName);

            // The result includes the current process, so a count of 2 or more means another
            // instance with the same module name is running.
            Process[] processes = Process.GetProcessesByName(mainModuleName);

            if (1 < processes.Length)
            {
                bolResult = true;
            }

            return bolResult;
        }
        /// <summary>
        /// 获取MAC地址。
        /// </summary>
        /// <returns></returns>
        public static string GetLocalMac()
        {
            string strMac = string.Empty;
            ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
            ManagementObjectCollection moc = mc.GetInstances();
            foreach (ManagementObject mo in moc)
            {
                // Adapters without IP enabled are skipped.
                if ((bool)mo["IPEnabled"])
                {
                    // Addresses are joined with no separator between adapters.
                    strMac += mo["MacAddress"].ToString();
                }
                mo.Dispose();
            }
            moc.Dispose();
            mc.Dispose();
            // Colons become dashes and letters are uppercased; with no enabled adapter the result
            // is empty.
            return strMac.ToUpper().Replace(':', '-');
        }


        /// <summary>
        /// 通过XML序列化克隆对象。
        /// </summary>
        /// <param name="obj">要克隆的对象</param>
        /// <returns></returns>
        public static object Clone(object obj)
        {
            // Serialization errors propagate; only a failed deserialization is swallowed, and it
            // returns null.
            XmlSerializer ser = new XmlSerializer(obj.GetType());
            MemoryStream ms = new MemoryStream();
            ser.Serialize(ms, obj);
            // ToArray holds the written bytes only, without the unused tail of the buffer.
            byte[] Bytes = ms.ToArray();
            MemoryStream ms2 = new MemoryStream(Bytes);
            object tm = null;
            try
            {
                tm = ser.Deserialize(ms2);
            }
            catch
            {
                ;
            }
            return tm;
        }
        /// <summary>
        /// 将DayOfWeek枚举类型转换为标准星期数
        /// </summary>
        /// <param name="dayOfWeek"></param>
        /// <returns></returns>
        public static int Week2Int(DayOfWeek dayOfWeek)
        {
            int nOut =0 ;
            // DayOfWeek numbers Sunday as 0; this maps Monday to 1 through Sunday to 7, and any
            // value outside the enum gives 0.
            switch (dayOfWeek)
            {
                case DayOfWeek.Monday:
                    nOut = 1;
                    break;
                case DayOfWeek.Tuesday:
                    nOut = 2;
                    break;
                case DayOfWeek.Wednesday:
                    nOut = 3;
                    break;
                case DayOfWeek.Thursday:
                    nOut = 4;
                    break;
                case DayOfWeek.Friday:
                    nOut = 5;
                    break;
                case DayOfWeek.Saturday:
                    nOut = 6;
                    break;
                case DayOfWeek.Sunday:
                    nOut = 7;
                    break;
            }
            return nOut;
        }


    }


}
