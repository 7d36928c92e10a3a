/*
 * Collects static helpers: a Celsius-to-Fahrenheit conversion, a process list read through the
 * Win32 toolhelp snapshot functions, XML and directory utilities, a check for a second running
 * instance, a MAC lookup through WMI, an XML round-trip clone and a weekday numbering. The
 * WriteUILOG overloads tie this file to Log and UI. Each message gets a timestamp, is appended to
 * UClientLog.txt under AppPath, and is then raised through UI.OnProcessInfo to any subscribers.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using System.Collections.Specialized;
using Microsoft.Win32;


namespace ZENLANIX
{
	/// <summary>
	/// WinTool 的摘要说明。
	/// </summary>
	public class WinTool
	{
		const UInt32 TH32CS_SNAPPROCESS =  0x00000002;
		private const uint TH32CS_SNAPNOHEAPS = 0x40000000;

		/// <summary>
		/// Sequential layout keeps the fields in declared order so the marshaller can map them onto
		/// the native entry. szExeFile is marshalled as an inline buffer of 260 characters.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct PROCESSENTRY32
		{
			public uint dwSize;
			public uint cntUsage;
			public uint th32ProcessID;
				public IntPtr th32DefaultHeapID;
				public uint th32ModuleID;
				public uint cntThreads;
				public uint th32ParentProcessID;
				public Int32 pcPriClassBase;
				public uint dwFlags;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=260)]
				public string szExeFile;
		}
		[DllImport("Kernel32.dll")]
		static extern int Process32First(IntPtr hSnapshot, ref PROCESSENTRY32 lppe);

		[DllImport("Kernel32.dll")]
		static extern int Process32Next(IntPtr hSnapshot, ref PROCESSENTRY32 lppe);

		[DllImport("Kernel32.dll", SetLastError = true)]
		static extern IntPtr CreateToolhelp32Snapshot(UInt32 dwFlags, UInt32 th32ProcessID);

		[DllImport("Kernel32.dll")]
		static extern int CloseHandle(IntPtr hObject);

		/// <summary>
		/// 摄氏度转化成华氏度
		/// </summary>
		/// <param name="c"></param>
		/// <returns></returns>
		public static float C2F(float c)
		{
			// Example: 100 gives 100*9/5+32 = 212, 0 gives 32, and -40 gives -40.
			return c*9/5+32;
		}

		/// <summary>
		/// 取得进程列表
		/// </summary>
		/// <returns></returns>
		static public List<PROCESSENTRY32> GetSysProcess()
		{
			// Each Add copies the struct, so later Process32Next calls that overwrite pe32 leave
			// entries already in the list unchanged. If the first call finds nothing, or an
			// exception is shown as a message box, the list gathered so far (possibly empty) is
			// returned.
			List<WinTool.PROCESSENTRY32> pas = new List<WinTool.PROCESSENTRY32>();
			IntPtr hSnapshot = IntPtr.Zero;
			try
			{
				hSnapshot = CreateToolhelp32Snapshot(TH32CS_SNAPPROCESS | TH32CS_SNAPNOHEAPS, 0);
				WinTool.PROCESSENTRY32 pe32 = new WinTool.PROCESSENTRY32();
				pe32.dwSize = (uint)(System.Runtime.InteropServices.Marshal.SizeOf(typeof(WinTool.PROCESSENTRY32)) + 8);
				int bMore = Process32First(hSnapshot, ref pe32);
				if (bMore != 0)
				{
					do
					{
						pas.Add(pe32);
					}
					while (Process32Next(hSnapshot, ref pe32) != 0);
				}
				CloseHandle(hSnapshot);
			}
			catch
			{
				MessageBox.Show("wrong");
			}
			return pas;
		} 


		/// <summary>
		/// 将XmlDocument中的信息取出放到字符串中
		/// </summary>
		/// <param name="doc">XmlDocument对象</param>
		/// <returns>存与字符串中的XmlDocument信息</returns>
		public static  string XmlDocumentToString(System.Xml.XmlDocument doc)
		{
			MemoryStream memStream = new MemoryStream();
			System.Xml.XmlTextWriter xw = new System.Xml.XmlTextWriter( memStream, null);
			xw.Formatting = System.Xml.Formatting.Indented;
			doc.Save(xw);
			StreamReader sr = new StreamReader(memStream, System.Text.Encoding.UTF8);
			// The writer leaves the stream at its end. Without rewinding, ReadToEnd would return
			// an empty string.
			memStream.Position = 0;
			string strdoc = sr.ReadToEnd();
			sr.Close();
			memStream.Close();
			return strdoc;	
		}

		/// <summary>
		/// 获取程序所在路径
		/// </summary>
		/// <returns></returns>
		public static string GetSelfFolder()
		{
			// CodeBase is a file URI, so on desktop Windows the directory comes back as
			// "file:\C:\..." ("file:/..." under Mono). The trailing backslash lets callers
			// append a file name directly.
			return Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase)+ @"\";
		}

		public static string AppPath
		{
			get
			{
				string codebase = GetSelfFolder();
				if (Environment.OSVersion.Platform == PlatformID.WinCE)
					return codebase;
				else
					return Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath) + Path.DirectorySeparatorChar;
			}
		}

		#region 删除文件夹所有文件
		/// <summary>
		/// With isDelSelf false, only the files directly in dir are deleted, leaving subdirectories
		/// and dir itself. With isDelSelf true, a non-recursive Directory.Delete removes dir only
		/// if it is already empty. Any exception, such as a missing or non-empty directory, yields
		/// false.
		/// </summary>
		public static bool DelDir(string dir, bool isDelSelf)
		{
			bool bResult = false;
			try
			{
				if (!isDelSelf)
				{
					string[] files = Directory.GetFiles(dir);
					for (int i = 0; i < files.Length; i++)
					{
						if (File.Exists(files[i]))//判断文件是否存在，然后删除
						{
							File.Delete(files[i]);
						}
					}
				}
				else
				{
					Directory.Delete(dir);
				}
				bResult = true;
			}
			catch
			{
				bResult = false;
			}
			return bResult;
		}

		#endregion
		#region 文件移动
		/// <summary>
		/// 将一个目录下的所有文件移动到另外一个文件目录下
		/// </summary>
		/// <param name="SourceDir"></param>
		/// <param name="DestDir"></param>
		/// <returns></returns>
		public static bool MoveDirFile(string SourceDir, string DestDir)
		{
			bool bResult = false;
			// The source is listed before the try, so a missing SourceDir throws to the caller
			// instead of returning false. Files moved before a later failure, such as a name that
			// already exists in DestDir, stay moved.
			string[] files = Directory.GetFiles(SourceDir);
			try
			{
				for (int i = 0; i < files.Length; i++)
				{
					if (File.Exists(files[i]))
					{
						string destFile = Path.Combine(DestDir, Path.GetFileName(files[i]));
						File.Move(files[i], destFile);
					}
				}
				bResult = true;
			}
			catch
			{
				bResult = false;
			}
			return bResult;
		}
		#endregion

		#region 检查是否已经开启

		/// <summary>
		/// 检查当前程序是否已经开启
		/// </summary>
		/// <returns>bool</returns>
		public static bool Exists()
		{
			bool bResult = false;
			string processName = System.Diagnostics.Process.GetCurrentProcess().MainModule.ModuleName;
			string sName = System.IO.Path.GetFileNameWithoutExtension(processName);
			// The list includes this process, so a count above one means another process with the
			// same executable name is running.
			System.Diagnostics.Process[] processes = System.Diagnostics.Process.GetProcessesByName(sName);
			if (processes.Length > 1) //保证本实例为惟一的实例。大于1，则不用启动本实例
			{
				bResult = true;
			}

			return bResult;

		}

		#endregion
		#region "获取本机Mac地址"
		/// <summary> 
		/// 获取本机Mac地址
		/// </summary> 
		/// <returns>mac地址</returns> 
		public static string GetLocalMac()
		{
			// The addresses of every IP-enabled adapter are joined with no separator, then
			// uppercased, with colons turned into hyphens. If no adapter is enabled, the result is
			// an empty string.
			string mac = string.Empty;
			//获取本机的MAC地址 

			System.Management.ManagementClass mc
				= new System.Management.ManagementClass("Win32_NetworkAdapterConfiguration");

			System.Management.ManagementObjectCollection moc = mc.GetInstances();
			foreach (System.Management.ManagementObject mo in moc)
			{
				if ((bool)mo["IPEnabled"])
				{
					mac = mac + mo["MacAddress"].ToString();
				}
				mo.Dispose();
			}
			moc.Dispose();
			mc.Dispose();
			return mac.ToUpper().Replace(':', '-');
		}
		#endregion

		/// <summary>
		/// 显示UILOG
		/// </summary>
		/// <param name="cmd"></param>
		/// <param name="Params"></param>
		/// <param name="hr"></param>
		public static void WriteUILOG(String cmd, StringDictionary Params, int hr)
		{
			string strMsg = "";
			strMsg = System.DateTime.Now.ToString() + "---" + cmd;
			string[] keys = new string[Params.Count];
			// Keys and Values are copied separately and paired by index, which holds because both
			// collections enumerate the underlying table in the same order. Codes other than 0, 1
			// and 2 add no status text.
			Params.Keys.CopyTo(keys, 0);
			String[] values = new string[Params.Count];
			Params.Values.CopyTo(values, 0);
			for (int i = 0; i < Params.Count; i++)
				strMsg += "---" + keys[i] + ": " + values[i];
			switch (hr)
			{
				case 0:
					strMsg += "---Sorry,命令未执行成功.请确认设备连接状态和命令的正确性！";
					break;
				case 1:
					strMsg += "---命令已成功执行";
					break;
				case 2:
					strMsg += "---命令正在执行.......";
					break;
			}
			Log.Write(strMsg, "UClientLog.txt");
			UI.ShowProcessInfo(strMsg);
		}
		public static void WriteUILOG(string info)
		{
			info = System.DateTime.Now.ToString() + "---" + info;
			Log.Write(info, "UClientLog.txt");
			UI.ShowProcessInfo(info);
		}

		/// <summary>
		/// 对象深度克隆
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public static object Clone(object obj)
		{
			// The copy holds only what XmlSerializer writes, which is public read/write fields and
			// properties, so private state such as BaseConfig's path is not carried over. A failed
			// deserialize is swallowed and gives null, while a failed serialize throws.
			System.Xml.Serialization.XmlSerializer SerializerObj = new System.Xml.Serialization.XmlSerializer(obj.GetType());
			//序列化对象
			MemoryStream ms = new MemoryStream();
			SerializerObj.Serialize(ms, obj);
			// ToArray holds the written bytes only, without the unused tail of the buffer.
			byte[] bytes = ms.ToArray();
			MemoryStream msNew = new MemoryStream(bytes);
			object o = null;
			try
			{
				o = SerializerObj.Deserialize(msNew);
			}
			catch
			{
			}
			return o;
		}

		///
		/// 枚举类型转化为整型
		///
		/// 枚举类型
		/// 整型，0为参数错误
		public static int Week2Int(DayOfWeek dayOfWeek)
		{
			// Numbers Monday as 1 through Sunday as 7, unlike DayOfWeek, where Sunday is 0. A
			// value outside the enum gives 0.
			int ret = 0;
			switch (dayOfWeek)
			{
				case DayOfWeek.Monday: ret = 1;
					break;
				case DayOfWeek.Tuesday: ret = 2;
					break;
				case DayOfWeek.Wednesday: ret = 3;
					break;
				case DayOfWeek.Thursday: ret = 4;
					break;
				case DayOfWeek.Friday: ret = 5;
					break;
				case DayOfWeek.Saturday: ret = 6;
					break;
				case DayOfWeek.Sunday: ret = 7;
					break;
			}
			return ret;
		}

	}

	public class InfoEvent : EventArgs
	{
		public string Text;
		public InfoEvent(string Text)
		{
			this.Text = Text;
		}
	}

	public class UI
	{
		public static event EventHandler<InfoEvent> OnProcessInfo;
		/// <summary>
		/// Subscribers run synchronously on the caller's thread with a null sender. With no
		/// subscribers attached, nothing happens.
		/// </summary>
		public static void ShowProcessInfo(string Info)
		{
			if (null != OnProcessInfo)
			{
				OnProcessInfo(null, new InfoEvent(Info));
			}
		}
	}
}
