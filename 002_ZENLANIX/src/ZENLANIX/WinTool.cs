/*
 * Provides static Windows helpers used across the program: a Toolhelp process list through
 * Kernel32 P/Invoke, XML document text, the application folder that Log writes under, moving a
 * folder's files, a second-instance check, the MAC string of enabled adapters, deep copies through
 * XmlSerializer and a Monday-first weekday number. The members share no state, so each can be
 * called on its own.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;
using System.Diagnostics;
using System.Xml;
using System.Xml.Serialization;
using System.Management;

namespace ZENLANIX
{
    public class WinTool
    {
        /// <summary>
        /// Managed copy of the Toolhelp process entry, laid out sequentially as structs are by
        /// default; with no CharSet given, szExeFile marshals as a 260-character ANSI string stored
        /// inline.
        /// </summary>
        public struct PROCESSENTRY32
        {
            public uint dwSize;
            public uint cntUsage;
            public uint th32ProcessID;
            public IntPtr th32DefaultHeapID;
            public uint th32ModuleID;
            public uint cntThreads;
            public uint th32ParentProcessID;
            public int pcPriClassBase;
            public uint dwFlags;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szExeFile;
        };
        [DllImport("Kernel32.dll")]
        private static extern int Process32First(IntPtr hSnapshot, ref PROCESSENTRY32 lppe);
        [DllImport("Kernel32.dll")]
        private static extern int Process32Next(IntPtr hSnapshot, ref PROCESSENTRY32 lppe);
        [DllImport("Kernel32.dll", SetLastError = true)]
        private static extern IntPtr CreateToolhelp32Snapshot(uint dwFlags, uint th32ProcessID);
        [DllImport("Kernel32.dll", SetLastError = true)]
        private static extern bool CloseHandle(IntPtr hObject);

        private const uint TH32CS_SNAPPROCESS = 0x00000002U;
        private const uint TH32CS_SNAPNOHEAPS = 0x40000000U;

        public static List<PROCESSENTRY32> GetSysProcess()
        {
            List<PROCESSENTRY32> ret = new List<PROCESSENTRY32>();
            IntPtr hSnapShot = IntPtr.Zero;
            try
            {
                // The snapshot handle is closed in the finally below, whatever happens next.
                hSnapShot = CreateToolhelp32Snapshot(TH32CS_SNAPNOHEAPS | TH32CS_SNAPPROCESS, 0);
                PROCESSENTRY32 pe32 = new PROCESSENTRY32();
                // Process32First reads dwSize from the struct, so it must be set before the first
                // call.
                pe32.dwSize = (uint)(Marshal.SizeOf(typeof(PROCESSENTRY32)) + 8);
                int fOK = Process32First(hSnapShot, ref pe32);

                if (fOK != 0)
                {
                    do
                    {
                        // Each entry is added by value, so the next Process32Next call does not
                        // alter entries already stored.
                        ret.Add(pe32);
                    } while (Process32Next(hSnapShot, ref pe32) != 0);
                }
            }
            catch
            {
                
            }
            finally
            {
                if (IntPtr.Zero != hSnapShot)
                {
                    CloseHandle(hSnapShot);
                }
            }
            // Errors are caught and dropped, so the list may be partial or empty instead of an
            // exception being thrown.
            return ret;
        }
        public static string XmlDocumentToString(XmlDocument doc)
        {
            MemoryStream memoryStream = new MemoryStream();
            XmlTextWriter xmlWriter = new XmlTextWriter(memoryStream, null);
            xmlWriter.Formatting = System.Xml.Formatting.Indented;
            doc.Save(xmlWriter);

            StreamReader sr = new StreamReader(memoryStream, System.Text.Encoding.UTF8);
            // Save leaves the stream at its end, so rewinding lets the reader return the whole
            // document; with a null encoding the writer emits UTF-8, which the reader decodes.
            memoryStream.Position = 0;
            string xmlData = sr.ReadToEnd();

            sr.Close();
            memoryStream.Close();
            return xmlData;
        }
        public static string GetSelfFolder()
        {
            // CodeBase is a URI, so the folder string starts with "file:\" after GetDirectoryName
            // ("file:/" under Mono).
            return Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase) + "\\";
        }
        public static string AppPath
        {
            get
            {
                string appPath = GetSelfFolder();
                if (Environment.OSVersion.Platform == PlatformID.WinCE)
                    return appPath;
                else
                {
                    return Path.GetDirectoryName(new Uri(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath) + Path.DirectorySeparatorChar;
                }
            }
        }
        public static bool MoveDirFile(string SourceDir, string DestDir)
        {
            bool ret = false;
            // The listing happens outside the try, so a missing source folder throws instead of
            // returning false.
            string[] files = Directory.GetFiles(SourceDir);
            try
            {
                // Only top-level files move; the first failure, such as a name already present in
                // DestDir, stops the loop and keeps the earlier moves.
                for (int i = 0; i < files.Length; i++)
                {
                    if (File.Exists(files[i]))
                    {
                        //移动
                        string strDirectoryName = Path.GetFileName(files[i]);
                        string DestPath = Path.Combine(DestDir, strDirectoryName);
                        System.IO.File.Move(files[i], DestPath);
                    }
                }
                ret = true;
            }
            catch
            {
                ret = false;
            }
            return ret;
        }

        public static bool Exists()
        {
            bool exists = false;

            string moduleName = Process.GetCurrentProcess().MainModule.ModuleName;
            string processName = Path.GetFileNameWithoutExtension(moduleName);
            Process[] processes = Process.GetProcessesByName(processName);
            // The count includes this process, so more than one means another instance with the
            // same module name is running.
            if (processes.Length > 1)
            {
                exists = true;
            }
            return exists;
        }
        public static string GetLocalMac()
        {
            string info = string.Empty;//记录提取出来的MAC地址
            ManagementClass MC = new ManagementClass("Win32_NetworkAdapterConfiguration");
            ManagementObjectCollection MOC = MC.GetInstances();
            foreach (ManagementObject MO in MOC)
            {
                if ((bool)MO["IPEnabled"])
                {
                    // Addresses of several enabled adapters are joined with no separator; no
                    // enabled adapter gives an empty string.
                    info += MO["MacAddress"].ToString();//取得MAC地址
                }
                MO.Dispose();
            }
            MOC.Dispose();
            MC.Dispose();
            // Colons become hyphens and letters upper case: "0a:1b" gives "0A-1B".
            return info.ToUpper().Replace(':', '-');
        }
        public static object Clone(object obj)
        {
            // Only what XmlSerializer writes is copied, meaning public read-write members and not
            // XmlIgnore ones; a type it cannot handle throws here.
            XmlSerializer xs = new XmlSerializer(obj.GetType());
            MemoryStream mstream = new MemoryStream();
            xs.Serialize(mstream, obj);
            // ToArray holds the written bytes only, without the unused tail of the buffer.
            byte[] buffer = mstream.ToArray();
            MemoryStream myStream = new MemoryStream(buffer);
            object newobj = null;
            try
            {
                newobj = xs.Deserialize(myStream);
            }
            catch 
            {
            }
            // A failed deserialization returns null; serialization errors are not caught.
            return newobj;
        }

         /// <summary>
        /// 将周几转换成数字
        /// </summary>
        /// <param name="dayOfWeek"></param>
        /// <returns></returns>
        public static int Week2Int(DayOfWeek dayOfWeek)
        {
            // DayOfWeek numbers Sunday 0, but here Monday is 1 and Sunday 7, and a value outside
            // the enum gives 0.
            int ret = 0;
            switch (dayOfWeek)
            {
                case DayOfWeek.Monday:
                    ret = 1;
                    break;
                case DayOfWeek.Tuesday:
                    ret = 2;
                    break;
                case DayOfWeek.Wednesday:
                    ret = 3;
                    break;
                case DayOfWeek.Thursday:
                    ret = 4;
                    break;
                case DayOfWeek.Friday:
                    ret = 5;
                    break;
                case DayOfWeek.Saturday:
                    ret = 6;
                    break;
                case DayOfWeek.Sunday:
                    ret = 7;
                    break;
                default:
                    break;
            }
            return ret;
        }
    }
}
