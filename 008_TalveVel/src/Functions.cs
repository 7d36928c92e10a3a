/*
 * Talks to controllers over one shared serial port, framing each command as 55 AA, device,
 * address, 16-bit length, command, content and checksum, and sending it after the 600-byte
 * Const_Command run. The low-level senders mark the port busy, write, poll for a reply, resync on
 * its 55 AA header, then check for status 0xF0 or return the payload, many retrying once. The Set_
 * and Get_ wrappers pick a sender by Ctr_Type and take addresses from FrmMain's static arrays.
 * SearchProcessor and DetectDevice find controllers and fill that state; if none answers, demo
 * mode makes most senders return at once.
 */
using System;
using System.Text;
using System.IO.Ports;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using System.IO;
using System.Data.OleDb;


namespace TalveVel
{
    /// <summary>
    /// All state is static and shared by every caller; creating an instance only runs the
    /// constructor's port opening and log setup. Port access is coordinated solely by the IsComBusy
    /// flag, which each sender sets and clears for itself.
    /// </summary>
    public class Functions
    {
        /// /////////定义常量///////////////////
        #region 定义常量

        public static byte[] VerInfo_Feedback1 = new byte[0];
        public static byte[] VerInfo_Feedback2 = new byte[0];
        public static byte[] VerInfo_Feedback3 = new byte[0];

        /// <summary>
        /// Used both as a pause in milliseconds and as a poll count. It is a pause after the first
        /// byte in SendCmdDoor and SendCmdStatus, between preamble and frame on SendCmd's resend,
        /// and while the pixel transfer's output buffer is full. In SendParaCmd it is a poll count,
        /// where 50 polls of 100 ms give about 5 seconds.
        /// </summary>
        private const Int32 Const_Command_Delay = 50;

        /// <summary>
        /// Preamble written ahead of every frame. It holds zeros until set_Value fills it with
        /// 0x55. The senders then write each frame from its second byte, so the run's last 0x55
        /// stands directly in front of 0xAA.
        /// </summary>
        public static byte[] Const_Command = new byte[600];
        public static Int32 Const_Changed_Delay = 2000;
        #endregion


        /// /////////定义变量///////////////////
        #region 定义变量

        public static DevicesStatus Cur_DeviceStatus = DevicesStatus.Ctrl_Only;
        /// <summary>
        /// Chooses the send path in the Set_ wrappers: Offline goes through SendCmd with
        /// FrmMain.CtrAddr[0], and the two synchronisation types mostly go through SendUDPCmd with
        /// address 0xFF. Detection overwrites this default.
        /// </summary>
        public static ProcessorType Ctr_Type = ProcessorType.Synchronization;

        /// <summary>
        /// The one port every method here uses. OpenSerialPort reconfigures this same object and
        /// only creates a new one when the field is null.
        /// </summary>
        public static SerialPort MySerialPort = new SerialPort();

        // 保存日志
        private static Boolean b_SaveLog = false;
        /// <summary>
        /// Demo mode: most senders return success, or an empty array, without touching the port.
        /// SearchProcessor sets it when nothing answers, and DetectDevice clears it when a
        /// controller passes its checksum.
        /// </summary>
        private static Boolean b_Demo = false;
        /// <summary>
        /// Busy marker for the port: senders set it before writing and clear it before returning,
        /// and Wait_Com_Free polls it. The waits call Application.DoEvents, so UI handlers can run
        /// in the middle of a transfer; a sender started from such a handler finds this set and
        /// gives up after about one second.
        /// </summary>
        private static Boolean b_ComBusy = false;

        /// <summary>
        /// Jet/Access log connection. The constructor opens it only when logging is on and
        /// send_log.mdb exists; Save_Send_Log and Delete_Send_log write through it.
        /// </summary>
        private static OleDbConnection MyCnn;

        /// <summary>
        /// Debug text of the last exchange. Each sender resets it to S: plus the sent frame in hex,
        /// then appends |R: plus the received hex for each reply it reads. Show_Debug copies it
        /// into a form caption.
        /// </summary>
        public static String Str_Cmd_Send_Recieve = "";
        #endregion

        /// <summary>
        /// 设置参数
        /// </summary>
        public static void set_Value()
        {
            // Fills the whole 600-byte preamble with 0x55. Senders leave out their frame's own
            // first byte, so until this runs the wire would carry 600 zero bytes followed by 0xAA,
            // with no 0x55 in front of it.
            for (int i=0;i<Const_Command.Length;i++)
            {
                Const_Command[i] = 0x55;
            }
        }
        /// <summary>
        /// 端口
        /// </summary>
        public static string[] GetComputerSerialPort()
        {
            // Lists the port names the system reports. A listed name can still fail to open, which
            // OpenSerialPort records as Serial_Fail.
            return SerialPort.GetPortNames();
        }


        /// <summary>
        /// 创建串口
        /// </summary>
        /// <returns></returns>
        public static void OpenSerialPort(String PN)
        {
            // The status is reset to None_Device first, so afterwards it tells whether the open
            // worked: None_Device on success, Serial_Fail after any exception. None_Device does
            // not mean a controller answered; detection still has to run.
            try
            {

                Cur_DeviceStatus = DevicesStatus.None_Device;

                if (MySerialPort == null)
                {
                    MySerialPort = new SerialPort();
                }
                if (MySerialPort.IsOpen)
                {
                    // Closing first lets the same SerialPort object be pointed at another name,
                    // because PortName cannot be changed while the port is open.
                    MySerialPort.Close();
                }

                MySerialPort.PortName = PN;
                // 115200 baud, 8 data bits, one stop bit, no parity: every exchange below depends
                // on this framing. The 8192-byte write buffer is also the limit Send_PixelsFile
                // waits on before each byte.
                MySerialPort.BaudRate = 115200;
                MySerialPort.DataBits = 8;
                MySerialPort.StopBits = StopBits.One;
                MySerialPort.Parity = Parity.None;
                MySerialPort.Encoding = Encoding.ASCII;
                MySerialPort.ReadBufferSize = 8192;
                MySerialPort.WriteBufferSize = 8192;
                MySerialPort.Open();
                // A freshly opened port has no transfer in flight, so a busy flag left from a
                // previous port is cleared here. A failed open goes to the catch and leaves the
                // flag as it was.
                IsComBusy = false;
            }
            catch 
            {
                // Every exception from the steps above lands here, including a missing or already
                // opened port. Nothing is rethrown, so callers must read Cur_DeviceStatus to learn
                // the outcome.
                Cur_DeviceStatus = DevicesStatus.Serial_Fail;
            }
        }

        /// <summary>
        /// Applies the same settings and the same status rule to a port object passed in by the
        /// caller, but leaves IsComBusy untouched.
        /// </summary>
        private static void OpenSerialPort(SerialPort Obj_SerailPort,String PN)
        {
            try
            {
                Cur_DeviceStatus = DevicesStatus.None_Device;

                if (Obj_SerailPort == null)
                {
                    Obj_SerailPort = new SerialPort();
                }
                if (Obj_SerailPort.IsOpen)
                {
                    Obj_SerailPort.Close();
                }

                Obj_SerailPort.PortName = PN;
                Obj_SerailPort.BaudRate = 115200;
                Obj_SerailPort.DataBits = 8;
                Obj_SerailPort.StopBits = StopBits.One;
                Obj_SerailPort.Parity = Parity.None;
                Obj_SerailPort.Encoding = Encoding.ASCII;
                Obj_SerailPort.ReadBufferSize = 8192;
                Obj_SerailPort.WriteBufferSize = 8192;
                Obj_SerailPort.Open();
            }
            catch 
            {
                Cur_DeviceStatus = DevicesStatus.Serial_Fail;
            }
        }

        /// <summary>
        /// Opens the port named in FrmMain.S_PortName. If that fails, it tries every reported port
        /// in order, pausing a second per try with the UI pumped. Then, when logging is on, it
        /// opens or reopens the Access log beside the executable, or switches logging off if that
        /// file is missing.
        /// </summary>
        public Functions()
        {
            if (MySerialPort == null)
            {
                MySerialPort = new SerialPort();
            }

            OpenSerialPort(FrmMain.S_PortName);
            if (Cur_DeviceStatus == DevicesStatus.Serial_Fail)
            {
                // Only reached when the saved name failed. Success here means a port opened, not
                // that any controller answered on it.
                String[] Str_Ports = SerialPort.GetPortNames();
                for (int i = 0; i < Str_Ports.Length; i++)
                {
                    OpenSerialPort(Str_Ports[i]);
                    Application.DoEvents();
                    Thread.Sleep(1000);
                    if (Cur_DeviceStatus != DevicesStatus.Serial_Fail)
                    {
                        // Stored back into FrmMain, so later OpenSerialPort calls made with
                        // S_PortName use this port.
                        FrmMain.S_PortName = Str_Ports[i];
                        break;
                    }
                }
            }
            
            // 日志
            if (b_SaveLog)
            {
                String Str_Mdb = Application.StartupPath + "\\send_log.mdb";
                if (File.Exists(Str_Mdb))
                {
                    // Any earlier connection is disposed before it is replaced, so constructing
                    // Functions twice does not leave two open connections to the log.
                    if (MyCnn != null)
                    {
                        MyCnn.Dispose();
                        MyCnn = null;
                    }
                    // Jet 4.0 OLE DB provider, which reads .mdb files; it is a 32-bit-only
                    // provider.
                    String ConStr = " Provider = Microsoft.Jet.OLEDB.4.0 ; Data Source = " + Str_Mdb;
                    MyCnn = new OleDbConnection(ConStr);
                    MyCnn.Open();
                }
                else
                {
                    // Without the database file, logging is switched off, so Save_Send_Log never
                    // runs its insert.
                    b_SaveLog = false;
                }
            }

        }


        /// <summary>
        /// 释放端口对象
        /// </summary>
        /// <returns></returns>
        public static void DisposeSerialPort()
        {
            // Closes the port if it is open, then disposes the object.
            if (MySerialPort != null)
            {
                if (MySerialPort.IsOpen)
                {
                    MySerialPort.Close();
                }
                MySerialPort.Dispose();
            }
        }

        /// <summary>
        /// 当前是否需要保存日志
        /// </summary>
        /// <returns></returns>
        public static Boolean IsSaveLog
        {
            get
            {
                return b_SaveLog;
            }
            // Only the constructor opens MyCnn. Turning logging on here relies on a connection the
            // constructor has already opened.
            set
            {
                b_SaveLog = value;
            }
        }

        /// <summary>
        /// Demo flag checked by most senders at their start. SearchProcessor sets it when nothing
        /// answers, and DetectDevice clears it when a controller's reply passes its checksum.
        /// </summary>
        public static Boolean IsDemoVersion
        {
            get
            {
                return b_Demo;
            }
            set
            {
                b_Demo = value;
            }
        }

        /// <summary>
        /// Exposes the busy flag: true means a transfer is in progress. Wait_Com_Free waits on it,
        /// and code elsewhere can set it to hold off the senders in this class.
        /// </summary>
        public static Boolean IsComBusy
        {
            get
            {
                return b_ComBusy;
            }
            set
            {
                b_ComBusy = value;
            }
        }



        /// <summary>
        /// 保存通信日志
        /// </summary>
        /// <param name="S_send">发送数据</param>
        /// <param name="s_Recieved">接收数据</param>
        /// <returns></returns>
        private static void Save_Send_Log(String S_send, String s_Recieved)
        {
            // Writes one log row per exchange: the current time as ticks, the same time as an
            // Access date literal between # signs, and the sent and received hex strings. Any
            // failure, including a missing connection, is shown in a message box and not thrown.
            if (b_SaveLog)
            {
                try
                {
                    String Str_Cmd = "";
                    DateTime Date_Send;

                    Date_Send = DateTime.Now;
                    // The time goes into the SQL text twice: once as ticks (100-nanosecond units
                    // since year 1) and once as #yyyy-MM-dd HH:mm:ss#. Only the two strings are
                    // positional ? parameters; their order must match the table's columns, and
                    // null strings become empty text.
                    Str_Cmd = " insert into infotab values (" + Date_Send.Ticks.ToString() + ",#" +
                        Date_Send.ToString("yyyy-MM-dd HH:mm:ss") + "#,?,?)";

                    OleDbCommand myCommand = new OleDbCommand(Str_Cmd, MyCnn);
                    myCommand.Parameters.AddWithValue("?", S_send ?? "");
                    myCommand.Parameters.AddWithValue("?", s_Recieved ?? "");
                    myCommand.ExecuteNonQuery();
                    myCommand.Dispose();

                }
                catch (Exception e)
                {
                    MessageBox.Show(e.ToString());
                }
            }
        }


        /// <summary>
        /// Removes every log row whose send_time is at or before aSendTime. The parameter is typed
        /// as a date, so Access compares it as one; failures appear in a message box.
        /// </summary>
        public static void Delete_Send_log(DateTime aSendTime)
        {
            if (IsSaveLog)
            {
                try
                {
                    String Str_Cmd = "";
                    Str_Cmd = " delete from infotab where send_time <= ?";
                    OleDbCommand myCommand = new OleDbCommand(Str_Cmd, MyCnn);
                    myCommand.Parameters.Add("?", OleDbType.Date).Value = aSendTime;
                    myCommand.ExecuteNonQuery();
                    myCommand.Dispose();

                }
                catch (Exception e)
                {
                    MessageBox.Show(e.ToString());
                }
            }
        }


        #region 发送数据

        // 等待端口空闲
        public static Boolean Wait_Com_Free(Int32 i_WaitTime)
        {
            // Polls up to i_WaitTime times, 100 ms apart with the UI pumped, while the port is
            // busy. The senders pass 10, about one second. In demo mode it reports busy, so
            // SendCmd(Byte[], ...), which has no demo check of its own, returns false there.
            if (IsDemoVersion)
            {
                return true;
            }

            for (Int32 i = 0; (IsComBusy) && (i < i_WaitTime); i++)
            {
                Thread.Sleep(100);
                Application.DoEvents();
            }

            // Inverted sense: true means the wait ran out while the port was still busy, false
            // means it is free.
            return IsComBusy;
        }

        // 等待发送完毕
        public static Boolean Wait_Com_Send(Int32 i_WaitTime)
        {
            // Waits up to i_WaitTime polls of 100 ms for the output buffer to drain, and returns
            // true once it is empty. The senders pass 60 or 20 polls, up to 6 or 2 seconds, and
            // carry on whatever the result.
            if (IsDemoVersion)
            {
                return true;
            }

            for (Int32 i = 0; (MySerialPort.BytesToWrite > 0) && (i < i_WaitTime); i++)
            {
                Thread.Sleep(100);
                Application.DoEvents();
            }

            if (MySerialPort.BytesToWrite > 0)
            {
                return false;
            }
            return true;
        }

        // 将字节数组转化为字符串
        public static String BytesToString(Byte[] InBytes)
        {
            // Formats each byte as two upper-case hex digits followed by a space, then trims the
            // last space. {0x55, 0xAA} gives 55 AA, and an empty array gives an empty string.
            String TmpStr = "";
            foreach (Byte tmpByte in InBytes)
            {
                TmpStr += String.Format("{0:X2} ", tmpByte);
            }
            return TmpStr.Trim();
        }

        // 将字符串转化为字节数组
        public static Byte[] StringToBytes(String InString)
        {
            // Splits on single spaces, so a double space yields an empty token whose slot stays 0:
            // 01, two spaces, 02 becomes {0x01, 0x00, 0x02}. Tokens are parsed as hex; a non-hex
            // token or a null input throws.
            InString = InString.Trim();
            String[] Str_intArr = InString.Split(" ".ToCharArray());
            Byte[] ByteArr = new Byte[Str_intArr.Length];
            for (Int32 i = 0; i <= Str_intArr.Length - 1; i++)
            {
                if (Str_intArr[i] != "")
                {
                    ByteArr[i] = Convert.ToByte(Str_intArr[i], 16);
                }
            }
            return (ByteArr);
        }

        // 等待接收完毕
        public static Boolean Wait_Com_Recieve(Int32 R_BytesCnt, Int32 i_WaitTime)
        {
            // Polls every 100 ms, pumping the UI, until at least R_BytesCnt bytes are waiting or
            // i_WaitTime polls have passed, so 30 polls is about 3 seconds. It has no demo check,
            // needs an open port, and only counts bytes without reading any.
            for (Int32 i = 0; (MySerialPort.BytesToRead < R_BytesCnt) && (i < i_WaitTime); i++)
            {
                Thread.Sleep(100);
                Application.DoEvents();
            }

            if (MySerialPort.BytesToRead >= R_BytesCnt)
            {
                return true;
            }

            return false;
        }

        // 设置颜色通道值调试指令
        public static Boolean Set_TestPattern(Byte[] B_Content)
        {
            // Sends command 0x21 with the caller's bytes. Offline controllers get SendCmd
            // addressed to FrmMain.CtrAddr[0], and both synchronisation types get SendUDPCmd to
            // address 0xFF. Each path expects an 8-byte reply with status 0xF0; for any other
            // Ctr_Type nothing is sent and the result is false.
            Byte Command = 0x21;
            Boolean Res = false;

            if ((Ctr_Type == ProcessorType.Offline))
            {
                Res = SendCmd(FrmMain.HardWare_Info[0], FrmMain.CtrAddr[0], Command, B_Content, 8, 0);
            }

            if ((Ctr_Type == ProcessorType.Synchronization))
            {
                Res = SendUDPCmd(FrmMain.HardWare_Info[0], 0xFF, Command, B_Content, 8, 0);
            }

            if ((Ctr_Type == ProcessorType.SimplifySynchronization))
            {
                Res = SendUDPCmd(FrmMain.HardWare_Info[0], 0xFF, Command, B_Content, 8, 0);
            }
            return Res;
        }

        // 判断是否存在此种类的设备
        public static Byte Is_Device_Exist(Byte Device_ID)
        {
            // Reads FrmMain.HardWare_Info as two (device, value) pairs at indexes 0-1 and 2-3 and
            // returns the value paired with the first matching device, or 0 when neither matches.
            // Example: {0x11, 0x03, ...} with Device_ID 0x11 gives 0x03. When the first pair does
            // not match, the array must hold at least four bytes.
            for (int i = 0; i < 2; i++)
            {
                if (FrmMain.HardWare_Info[2 * i] == Device_ID)
                {
                    return FrmMain.HardWare_Info[2 * i + 1];
                }
            }
            return 0;
        }

        // 无返回值的发送指令函数
        public static Boolean SendCmd(Byte Ctrl_Device, Byte Ctrl_Addr, Byte Command, Byte[] Content, Int32 R_Count, Int32 i_WaitTime)
        {
            // In demo mode nothing is written and success is reported.
            if (IsDemoVersion)
            {
                return true;
            }

            // Up to one second's wait for another sender. If the port is still marked busy, the
            // command is dropped and false is returned, without this method touching the flag.
            if (Wait_Com_Free(10))
            {
                return false;
            }
            // Held until just before the single return at the end of this method.
            IsComBusy = true;

            Int32 i = 0;
            Byte[] Data_Send;
            Byte[] B_Recieved;

            // Stale bytes in both directions are dropped, followed by a 100 ms pause, so that
            // leftovers of an earlier exchange are not read as this command's reply.
            MySerialPort.DiscardOutBuffer();
            MySerialPort.DiscardInBuffer();
            Thread.Sleep(100);
            Str_Cmd_Send_Recieve = "";

            Boolean Result = false;
            String Send_String = "";
            String Recieved_String = "";

            // The frame is 8 bytes plus the content: 55 AA, device, address, content length low
            // and high byte, command, content, checksum. The two length bytes hold at most 65535.
            Data_Send = new Byte[Content.Length + 8];

            Byte[] Rcd_Start = new Byte[1] { 0 };
            Byte CheckSum = 0;

            Data_Send[0] = 0x55;
            Data_Send[1] = 0xAA;
            Data_Send[2] = Ctrl_Device;
            Data_Send[3] = Ctrl_Addr;
            Data_Send[4] = (Byte)(Content.Length % 256);
            Data_Send[5] = (Byte)(Content.Length / 256);
            Data_Send[6] = Command;
            for (i = 1; i <= Content.Length; i++)
            {
                Data_Send[i + 6] = Content[i - 1];
            }
            // The checksum covers only the command byte and the content: their sum modulo 256,
            // minus 1. Example: command 0x02 with content {0x01} gives 0x02 + 0x01 = 0x03, minus 1
            // = 0x02, so the frame ends 02 01 02. With empty content the checksum is the command
            // minus 1.
            for (i = 0; i < Content.Length + 1; i++)
            {
                CheckSum += Data_Send[i + 6];
            }
            CheckSum -= 1;

            Data_Send[Content.Length + 7] = CheckSum;

            Send_String = BytesToString(Data_Send);
            Str_Cmd_Send_Recieve = "S: " + Send_String;

            // The preamble goes first, then the frame from index 1. The frame's own leading 0x55
            // is not sent; the last byte of Const_Command takes its place in front of 0xAA.
            MySerialPort.Write(Const_Command, 0, Const_Command.Length);
            MySerialPort.Write(Data_Send, 1, Data_Send.Length - 1);


            // Waits up to 6 seconds for the output buffer to empty. A positive i_WaitTime then
            // adds a fixed pause in milliseconds before the reply is polled.
            Wait_Com_Send(60);

            if (i_WaitTime > 0)
            {
                Thread.Sleep(i_WaitTime);
            }

            // Replies are only read from the device in FrmMain.HardWare_Info[0], and only when
            // R_Count is positive; in every other case the frame is sent but Result stays false.
            // R_Count counts the reply including its 55 AA: with 8, the header is skipped and the
            // following 6 bytes are read.
            if ((Ctrl_Device == FrmMain.HardWare_Info[0]) && (R_Count > 0))
            {
                // The first wait allows up to 3 seconds for R_Count bytes. Fix_RecievedD then
                // consumes everything up to and including 55 AA, and a second wait gives the
                // remaining R_Count minus 2 bytes time to arrive.
                Wait_Com_Recieve(R_Count, 30);
                if (MySerialPort.BytesToRead >= R_Count)
                {
                    Recieved_String = Fix_RecievedD();
                    Wait_Com_Recieve(R_Count - 2, 30);
                    if (MySerialPort.BytesToRead >= R_Count - 4)
                    {
                        B_Recieved = new Byte[R_Count - 2];
                        MySerialPort.Read(B_Recieved, 0, B_Recieved.Length);
                        Recieved_String += " " + BytesToString(B_Recieved);
                        Str_Cmd_Send_Recieve += "|R: " + Recieved_String;


                        // The reply is well formed when byte 5 equals byte 3 plus byte 4 minus 1,
                        // modulo 256. Example for command 0x21 with status 0xF0: 0x21 + 0xF0 =
                        // 0x111, low byte 0x11, minus 1 gives 0x10, and 0x21 + 0xF0 + (255 - 0x10)
                        // = 512, whose low byte is 0. A reply failing this test ends with false
                        // and no resend.
                        if ((Byte)(B_Recieved[3] + B_Recieved[4] + (255 - B_Recieved[5])) == 0)
                        {
                            // A well-formed reply whose status is not 0xF0, or that echoes another
                            // command, is not a failure yet. The frame goes out once more, after
                            // the 0x55 run as the first time, and only the second reply decides
                            // the result.
                            if ((B_Recieved[3] == Command) && (B_Recieved[4] == 0xF0))
                            {
                                Result = true;
                            }
                            else
                            {
                                MySerialPort.Write(Const_Command, 0, Const_Command.Length);
                                // Unlike the first send, a 50 ms gap separates the preamble from
                                // the frame here.
                                Thread.Sleep(Const_Command_Delay);
                                MySerialPort.Write(Data_Send, 1, Data_Send.Length - 1);
                                Wait_Com_Send(60);

                                if (i_WaitTime > 0)
                                {
                                    Thread.Sleep(i_WaitTime);
                                }

                                if ((Ctrl_Device == FrmMain.HardWare_Info[0]) && (R_Count > 0))
                                {
                                    // The second reply goes through the same waits and tests.
                                    // Anything short, malformed or without 0xF0 leaves Result
                                    // false.
                                    Wait_Com_Recieve(R_Count, 30);
                                    if (MySerialPort.BytesToRead >= R_Count)
                                    {
                                        Recieved_String = Fix_RecievedD();
                                        Wait_Com_Recieve(R_Count - 2, 30);
                                        if (MySerialPort.BytesToRead >= R_Count - 4)
                                        {
                                            B_Recieved = new Byte[R_Count - 2];
                                            MySerialPort.Read(B_Recieved, 0, B_Recieved.Length);
                                            Recieved_String += " " + BytesToString(B_Recieved);
                                            Str_Cmd_Send_Recieve += "|R: " + Recieved_String;

                                            if ((Byte)(B_Recieved[3] + B_Recieved[4] + (255 - B_Recieved[5])) == 0)
                                            {
                                                if ((B_Recieved[3] == Command) && (B_Recieved[4] == 0xF0))
                                                {
                                                    Result = true;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            IsComBusy = false;

            return Result;
        }

        // 无返回值的发送指令函数
        public static Boolean SendParaCmd(Byte Ctrl_Device, Byte Ctrl_Addr, Byte Command, Byte[] Content, Int32 R_Count, Int32 i_WaitTime)
        {
            // Same frame, checksum and single resend as SendCmd; Authorization uses it for licence
            // data. Its waits differ: the first reply gets up to 5 seconds (Const_Command_Delay
            // polls of 100 ms), the first read needs the full R_Count minus 2 bytes, and the
            // resend's reply is resynced with Fix_RecievedData.
            if (IsDemoVersion)
            {
                return true;
            }

            if (Wait_Com_Free(10))
            {
                return false;
            }
            IsComBusy = true;

            Int32 i = 0;
            Byte[] Data_Send;
            Byte[] B_Recieved;

            MySerialPort.DiscardOutBuffer();
            MySerialPort.DiscardInBuffer();
            Thread.Sleep(100);
            Str_Cmd_Send_Recieve = "";

            Boolean Result = false;
            String Send_String = "";
            String Recieved_String = "";

            Data_Send = new Byte[Content.Length + 8];

            Byte[] Rcd_Start = new Byte[1] { 0 };
            Byte CheckSum = 0;

            Data_Send[0] = 0x55;
            Data_Send[1] = 0xAA;
            Data_Send[2] = Ctrl_Device;
            Data_Send[3] = Ctrl_Addr;
            Data_Send[4] = (Byte)(Content.Length % 256);
            Data_Send[5] = (Byte)(Content.Length / 256);
            Data_Send[6] = Command;
            for (i = 1; i <= Content.Length; i++)
            {
                Data_Send[i + 6] = Content[i - 1];
            }
            for (i = 0; i < Content.Length + 1; i++)
            {
                CheckSum += Data_Send[i + 6];
            }
            CheckSum -= 1;

            Data_Send[Content.Length + 7] = CheckSum;

            Send_String = BytesToString(Data_Send);
            Str_Cmd_Send_Recieve = "S: " + Send_String;

            Rcd_Start[0] = Data_Send[0];

            MySerialPort.Write(Const_Command, 0, Const_Command.Length);
            MySerialPort.Write(Data_Send, 1, Data_Send.Length - 1);


            Wait_Com_Send(60);

            if (i_WaitTime > 0)
            {
                Thread.Sleep(i_WaitTime);
            }

            if ((Ctrl_Device == FrmMain.HardWare_Info[0]) && (R_Count > 0))
            {
                Wait_Com_Recieve(R_Count, Const_Command_Delay);
                if (MySerialPort.BytesToRead >= R_Count)
                {
                    Recieved_String = Fix_RecievedD();
                    Wait_Com_Recieve(R_Count - 2, 30);
                    if (MySerialPort.BytesToRead >= R_Count - 2)
                    {
                        B_Recieved = new Byte[R_Count - 2];
                        MySerialPort.Read(B_Recieved, 0, B_Recieved.Length);
                        Recieved_String += " " + BytesToString(B_Recieved);
                        Str_Cmd_Send_Recieve += "|R: " + Recieved_String;

                        if ((Byte)(B_Recieved[3] + B_Recieved[4] + (255 - B_Recieved[5])) == 0)
                        {
                            if ((B_Recieved[3] == Command) && (B_Recieved[4] == 0xF0))
                            {
                                Result = true;
                            }
                            else
                            {
                                MySerialPort.Write(Const_Command, 0, Const_Command.Length);
                                MySerialPort.Write(Data_Send, 1, Data_Send.Length - 1);
                                Wait_Com_Send(60);

                                if (i_WaitTime > 0)
                                {
                                    Thread.Sleep(i_WaitTime);
                                }

                                if ((Ctrl_Device == FrmMain.HardWare_Info[0]) && (R_Count > 0))
                                {
                                    Wait_Com_Recieve(R_Count, Const_Command_Delay);
                                    if (MySerialPort.BytesToRead >= R_Count)
                                    {
                                        // Fix_RecievedData stops only after 55 AA and the bitwise
                                        // complements of Ctrl_Device and Ctrl_Addr, so it also
                                        // consumes those two bytes. With device 0x11 it looks for
                                        // 0xEE in that position.
                                        Recieved_String = Fix_RecievedData(Ctrl_Device, Ctrl_Addr);
                                        Wait_Com_Recieve(R_Count - 2, 30);
                                        if (MySerialPort.BytesToRead >= R_Count - 4)
                                        {
                                            B_Recieved = new Byte[R_Count - 2];
                                            MySerialPort.Read(B_Recieved, 0, B_Recieved.Length);
                                            Recieved_String += " " + BytesToString(B_Recieved);
                                            Str_Cmd_Send_Recieve += "|R: " + Recieved_String;

                                            if ((Byte)(B_Recieved[3] + B_Recieved[4] + (255 - B_Recieved[5])) == 0)
                                            {
                                                if ((B_Recieved[3] == Command) && (B_Recieved[4] == 0xF0))
                                                {
                                                    Result = true;
                                                }
                                            }
                                        }
                                    }

                                }
                            }
                        }
                    }
                }
            }

            IsComBusy = false;

            return Result;
        }

        // 无返回值的发送指令函数
        public static Boolean SendUDPCmd(Byte Ctrl_Device, Byte Ctrl_Addr, Byte Command, Byte[] Content, Int32 R_Count, Int32 i_WaitTime)
        {
            // Writes to the same serial port as SendCmd, with the same frame, checksum, reply test
            // and single resend; the Set_ wrappers call it for both synchronisation controller
            // types, mostly with address 0xFF. It differs from SendCmd only in sending the
            // resend's preamble and frame back to back and in needing R_Count minus 2 bytes, not
            // minus 4, before reading.
            if (IsDemoVersion)
            {
                return true;
            }

            if (Wait_Com_Free(10))
            {
                return false;
            }
            IsComBusy = true;

            Int32 i = 0;
            Byte[] Data_Send;
            Byte[] B_Recieved;

            MySerialPort.DiscardOutBuffer();
            MySerialPort.DiscardInBuffer();
            Thread.Sleep(100);
            Str_Cmd_Send_Recieve = "";

            Boolean Result = false;
            String Send_String = "";
            String Recieved_String = "";

            Data_Send = new Byte[Content.Length + 8];

            Byte[] Rcd_Start = new Byte[1] { 0 };
            Byte CheckSum = 0;

            Data_Send[0] = 0x55;
            Data_Send[1] = 0xAA;
            Data_Send[2] = Ctrl_Device;
            Data_Send[3] = Ctrl_Addr;
            Data_Send[4] = (Byte)(Content.Length % 256);
            Data_Send[5] = (Byte)(Content.Length / 256);
            Data_Send[6] = Command;

            for (i = 1; i <= Content.Length; i++)
            {
                Data_Send[i + 6] = Content[i - 1];
            }

            for (i = 0; i < Content.Length + 1; i++)
            {
                CheckSum += Data_Send[i + 6];
            }
            CheckSum -= 1;

            Data_Send[Content.Length + 7] = CheckSum;

            Send_String = BytesToString(Data_Send);
            Str_Cmd_Send_Recieve = "S: " + Send_String;

            Rcd_Start[0] = Data_Send[0];

            MySerialPort.Write(Const_Command, 0, Const_Command.Length);
            MySerialPort.Write(Data_Send, 1, Data_Send.Length - 1);

            Wait_Com_Send(60);

            if (i_WaitTime > 0)
            {
                Thread.Sleep(i_WaitTime);
            }

            if ((Ctrl_Device == FrmMain.HardWare_Info[0]) && (R_Count > 0))
            {
                Wait_Com_Recieve(R_Count, 30);
                if (MySerialPort.BytesToRead >= R_Count)
                {
                    Recieved_String = Fix_RecievedD();
                    Wait_Com_Recieve(R_Count - 2, 30);
                    if (MySerialPort.BytesToRead >= R_Count - 2)
                    {
                        B_Recieved = new Byte[R_Count - 2];
                        MySerialPort.Read(B_Recieved, 0, B_Recieved.Length);
                        Recieved_String += " " + BytesToString(B_Recieved);
                        Str_Cmd_Send_Recieve += "|R: " + Recieved_String;


                        if ((Byte)(B_Recieved[3] + B_Recieved[4] + (255 - B_Recieved[5])) == 0)
                        {
                            if ((B_Recieved[3] == Command) && (B_Recieved[4] == 0xF0))
                            {
                                Result = true;
                            }
                            else
                            {
                                MySerialPort.Write(Const_Command, 0, Const_Command.Length);
                                MySerialPort.Write(Data_Send, 1, Data_Send.Length - 1);
                                Wait_Com_Send(60);

                                if (i_WaitTime > 0)
                                {
                                    Thread.Sleep(i_WaitTime);
                                }

                                if ((Ctrl_Device == FrmMain.HardWare_Info[0]) && (R_Count > 0))
                                {
                                    Wait_Com_Recieve(R_Count, 30);
                                    if (MySerialPort.BytesToRead >= R_Count)
                                    {
                                        Recieved_String = Fix_RecievedD();
                                        Wait_Com_Recieve(R_Count - 2, 30);
                                        if (MySerialPort.BytesToRead >= R_Count - 2)
                                        {
                                            B_Recieved = new Byte[R_Count - 2];
                                            MySerialPort.Read(B_Recieved, 0, B_Recieved.Length);
                                            Recieved_String += " " + BytesToString(B_Recieved);
                                            Str_Cmd_Send_Recieve += "|R: " + Recieved_String;

                                            if ((Byte)(B_Recieved[3] + B_Recieved[4] + (255 - B_Recieved[5])) == 0)
                                            {
                                                if ((B_Recieved[3] == Command) && (B_Recieved[4] == 0xF0))
                                                {
                                                    Result = true;
                                                }
                                            }
                                        }
                                    }

                                }
                            }
                        }
                    }
                }
            }

            IsComBusy = false;

            return Result;
        }

        // 无返回值的发送指令函数（自维护时，利用通用数据来实现无线）
        public static Boolean SendCmd_Pix(Byte Ctrl_Device, Byte Command, Byte[] Content, Int32 R_Count, Int32 i_WaitTime)
        {
            // Like SendCmd, except that the frame address comes from Is_Device_Exist and the
            // exchange is logged. With no address found, nothing is sent and the result is false.
            // If the device is not the one in HardWare_Info[0], or R_Count is 0, the frame is sent
            // and counted as a success without any reply being read. The first reply wait is
            // longer, up to 10 seconds.
            if (IsDemoVersion)
            {
                return true;
            }

            if (Wait_Com_Free(10))
            {
                return false;
            }
            IsComBusy = true;

            Int32 i = 0;
            Byte[] Data_Send;
            Byte[] B_Recieved;

            MySerialPort.DiscardOutBuffer();
            MySerialPort.DiscardInBuffer();
            Thread.Sleep(100);
            Str_Cmd_Send_Recieve = "";

            Boolean Result = false;
            // Looked up before anything is written. 0 is the not-found value and skips the whole
            // exchange.
            Byte Ctrl_Addr = Is_Device_Exist(Ctrl_Device);

            if (Ctrl_Addr != 0)
            {
                String Send_String = "";
                String Recieved_String = "";

                Data_Send = new Byte[Content.Length + 8];

                Byte[] Rcd_Start = new Byte[1] { 0 };
                Byte CheckSum = 0;

                Data_Send[0] = 0x55;
                Data_Send[1] = 0xAA;
                Data_Send[2] = Ctrl_Device;
                Data_Send[3] = Ctrl_Addr;
                Data_Send[4] = (Byte)(Content.Length % 256);
                Data_Send[5] = (Byte)(Content.Length / 256);
                Data_Send[6] = Command;

                for (i = 1; i <= Content.Length; i++)
                {
                    Data_Send[i + 6] = Content[i - 1];
                }

                CheckSum = 0;
                for (i = 0; i < Content.Length + 1; i++)
                {
                    CheckSum += Data_Send[i + 6];
                }
                CheckSum -= 1;
                Data_Send[Content.Length + 7] = CheckSum;

                Send_String = BytesToString(Data_Send);
                Str_Cmd_Send_Recieve = "S: " + Send_String;

                Rcd_Start[0] = Data_Send[0];

                MySerialPort.Write(Const_Command, 0, Const_Command.Length);
                MySerialPort.Write(Data_Send, 1, Data_Send.Length - 1);

                Wait_Com_Send(60);


                if (i_WaitTime > 0)
                {
                    Thread.Sleep(i_WaitTime);
                }

                if ((Ctrl_Device == FrmMain.HardWare_Info[0]) && (R_Count > 0))
                {
                    Wait_Com_Recieve(R_Count, 100);
                    if (MySerialPort.BytesToRead >= R_Count)
                    {
                        Recieved_String = Fix_RecievedD();
                        Wait_Com_Recieve(R_Count - 2, 30);
                        if (MySerialPort.BytesToRead >= R_Count - 2)
                        {
                            B_Recieved = new Byte[R_Count - 2];
                            MySerialPort.Read(B_Recieved, 0, B_Recieved.Length);
                            Recieved_String += " " + BytesToString(B_Recieved);
                            Str_Cmd_Send_Recieve += "|R: " + Recieved_String;

                            if ((Byte)(B_Recieved[3] + B_Recieved[4] + (255 - B_Recieved[5])) == 0)
                            {
                                if ((B_Recieved[3] == Command) && (B_Recieved[4] == 0xF0))
                                {
                                    Result = true;
                                }
                                else
                                {
                                    MySerialPort.Write(Const_Command, 0, Const_Command.Length);
                                    MySerialPort.Write(Data_Send, 1, Data_Send.Length - 1);
                                    Wait_Com_Send(60);

                                    if (i_WaitTime > 0)
                                    {
                                        Thread.Sleep(i_WaitTime);
                                    }

                                    if ((Ctrl_Device == FrmMain.HardWare_Info[0]) && (R_Count > 0))
                                    {
                                        Wait_Com_Recieve(R_Count, 100);
                                        if (MySerialPort.BytesToRead >= R_Count)
                                        {
                                            Recieved_String = Fix_RecievedD();
                                            Wait_Com_Recieve(R_Count - 2, 30);
                                            if (MySerialPort.BytesToRead >= R_Count - 2)
                                            {
                                                B_Recieved = new Byte[R_Count - 2];
                                                MySerialPort.Read(B_Recieved, 0, B_Recieved.Length);
                                                Recieved_String += " " + BytesToString(B_Recieved);
                                                Str_Cmd_Send_Recieve += "|R: " + Recieved_String;

                                                if ((Byte)(B_Recieved[3] + B_Recieved[4] + (255 - B_Recieved[5])) == 0)
                                                {
                                                    if ((B_Recieved[3] == Command) && (B_Recieved[4] == 0xF0))
                                                    {
                                                        Result = true;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        Result = true;
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // No reply is expected or readable in this case, so sending alone counts as
                    // success.
                    Result = true;
                }

                // Logs the exchange whether or not it succeeded. Recieved_String stays empty when
                // no reply was read.
                Save_Send_Log(Send_String, Recieved_String);
            }

            IsComBusy = false;

            return Result;
        }

        // 接受数据矫正错位通信
        private static String Fix_RecievedData(Byte Ctrl_Device, Byte Ctrl_Addr)
        {
            // Reads at most one byte per turn for up to 100 turns and returns what it read as hex
            // text, each byte preceded by a space. It stops right after 55 AA followed by the
            // complements of Ctrl_Device and Ctrl_Addr, leaving the port on the next byte. Turns
            // with no byte waiting still count and do not sleep, so callers wait for enough bytes
            // before calling it.
            String Recieved_String = "";
            Int32 i = 0;
            Byte B1, B2, B3, B4;

            B1 = 0;
            B2 = 0;
            B3 = 0;
            B4 = 0;

            for (i = 0; i < 100; i++)
            {
                // Shift register of the last four bytes read; B1 is the oldest.
                B1 = B2;
                B2 = B3;
                B3 = B4;

                if (MySerialPort.BytesToRead > 0)
                {
                    B4 = (Byte)MySerialPort.ReadByte();
                    Recieved_String += " " + B4.ToString("X2");

                    // The complements are cast to Byte, so ~0x00 compares as 0xFF rather than as
                    // the int -1.
                    if ((B1 == 0x55) && (B2 == 0xAA) && (B3 == (Byte)(~Ctrl_Device)) && (B4 == (Byte)(~Ctrl_Addr)))
                    {
                        break;
                    }
                }
            }

            return Recieved_String;
        }
        # region 矫正释放串口堵塞
        /// <summary>
        /// Same scan as Fix_RecievedData, but stops after any 55 AA pair and leaves the port on the
        /// byte after 0xAA. The skipped bytes, header included, come back as hex text. If no pair
        /// appears within 100 turns, it returns whatever it consumed, and callers then read from
        /// wherever the port stands.
        /// </summary>
        private static String Fix_RecievedD()
        {
            String Recieved_String = "";
            Int32 i = 0;
            Byte B1, B2;

            B1 = 0;
            B2 = 0;

            for (i = 0; i < 100; i++)
            {
                B1 = B2;

                if (MySerialPort.BytesToRead > 0)
                {
                    B2 = (Byte)MySerialPort.ReadByte();
                    Recieved_String += " " + B2.ToString("X2");

                    if ((B1 == 0x55) && (B2 == 0xAA))
                    {
                        break;
                    }
                   
                }
            }

            return Recieved_String;
        }
#endregion
        // UDP接受数据矫正错位通信
        private static String Fix_UDPRecievedData(Byte Ctrl_Device, Byte Ctrl_Addr)
        {
            String Recieved_String = "";
            Int32 i = 0;
            Byte B1, B2, B3, B4;

            B1 = 0;
            B2 = 0;
            B3 = 0;
            B4 = 0;

            for (i = 0; i < 100; i++)
            {
                B1 = B2;
                B2 = B3;
                B3 = B4;

                if (MySerialPort.BytesToRead > 0)
                {
                    B4 = (Byte)MySerialPort.ReadByte();
                    Recieved_String += " " + B4.ToString("X2");

                    if ((B1 == 0x55) && (B2 == 0xAA) && (B3 == (Byte)(~Ctrl_Device)) && (B4 == 0))
                    {
                        break;
                    }
                }
            }

            return Recieved_String;
        }
        /// <summary>
        /// 发送指令
        /// </summary>
        /// <param name="Content"></param>
        /// <returns></returns>
        public static Boolean SendCmd(Byte[] Content, Int32 R_Count, Int32 i_WaitTime)
        {
            // Sends a frame the caller built in full, so Content must already start with 55 AA and
            // carry its own checksum; byte 6 is the command used in the reply check. There is no
            // demo check, and i_WaitTime counts whole seconds. Unlike the other senders, the one
            // resend happens when the reply fails its checksum test, not when its status differs
            // from 0xF0.
            if (Wait_Com_Free(10))
            {
                return false;
            }
            IsComBusy = true;

            Int32 i = 0;
            Byte[] Data_Send;
            Byte[] B_Recieved;

            MySerialPort.DiscardOutBuffer();
            MySerialPort.DiscardInBuffer();
            Thread.Sleep(100);
            Str_Cmd_Send_Recieve = "";

            Boolean Result = false;
            String Send_String = "";
            String Recieved_String = "";

            Data_Send = new Byte[Content.Length];
            for (i = 0; i < Content.Length; i++)
            {
                Data_Send[i] = Content[i];
            }

            Send_String = BytesToString(Data_Send);
            Str_Cmd_Send_Recieve = "S: " + Send_String;

            //此处发送配置信息
            Byte[] Rcd_Start = new Byte[1] { 0 };
            Rcd_Start[0] = Data_Send[0];
			
            // Content[0] is skipped on the wire, like the built frames' leading 0x55. When a reply
            // is checked, Content must hold at least 7 bytes for Content[6].
            MySerialPort.Write(Const_Command, 0, Const_Command.Length);
            MySerialPort.Write(Data_Send, 1, Data_Send.Length - 1);

            Wait_Com_Send(60);


            if (i_WaitTime > 0)
            {
                // Pauses i_WaitTime seconds in one-second steps, pumping the UI before each step.
                for (i = 0; i < i_WaitTime; i ++)
                {
                    Application.DoEvents();
                    Thread.Sleep(1000);
                }
            }

            // With R_Count 0, no reply is read and the call reports success.
            if (R_Count > 0)
            {
                Wait_Com_Recieve(R_Count, 30);
                if (MySerialPort.BytesToRead >= R_Count)
                {
                    Recieved_String = Fix_RecievedD();
                    Wait_Com_Recieve(R_Count - 2, 30);
                    if (MySerialPort.BytesToRead >= R_Count - 2)
                    {
                        B_Recieved = new Byte[R_Count - 2];
                        MySerialPort.Read(B_Recieved, 0, B_Recieved.Length);
                        Recieved_String += " " + BytesToString(B_Recieved);
                        Str_Cmd_Send_Recieve += "|R: " + Recieved_String;


                        // Same well-formedness rule as SendCmd: byte 5 must equal byte 3 plus byte
                        // 4 minus 1, modulo 256. Here a well-formed reply without 0xF0 ends with
                        // false, and only a malformed one leads to the resend below.
                        if ((Byte)(B_Recieved[3] + B_Recieved[4] + (255 - B_Recieved[5])) == 0)
                        {
                            // In this overload Content is the whole frame, so Content[6] is the
                            // byte compared with the echoed command.
                            if ((B_Recieved[3] == Content[6]) && (B_Recieved[4] == 0xF0))
                            {
                                Result = true;
                            }
                        }
                        else
                        {

                            //考虑到忽略接收后续操作可能产生的大头包
                            MySerialPort.Write(Const_Command, 0, Const_Command.Length);
                            MySerialPort.Write(Data_Send, 1, Data_Send.Length - 1);
                            Wait_Com_Send(60);

                            if (i_WaitTime > 0)
                            {
                                for (i = 0; i < i_WaitTime; i++)
                                {
                                    Application.DoEvents();
                                    Thread.Sleep(1000);
                                }
                            }

                            if (R_Count > 0)
                            {
                                Wait_Com_Recieve(R_Count, 30);
                                if (MySerialPort.BytesToRead >= R_Count)
                                {
                                    Recieved_String = Fix_RecievedD();
                                    Wait_Com_Recieve(R_Count - 2, 30);
                                    if (MySerialPort.BytesToRead >= R_Count - 2)
                                    {
                                        B_Recieved = new Byte[R_Count - 2];
                                        MySerialPort.Read(B_Recieved, 0, B_Recieved.Length);
                                        Recieved_String += " " + BytesToString(B_Recieved);
                                        Str_Cmd_Send_Recieve += "|R: " + Recieved_String;

                                        if ((Byte)(B_Recieved[3] + B_Recieved[4] + (255 - B_Recieved[5])) == 0)
                                        {
                                            if ((B_Recieved[3] == Content[6]) && (B_Recieved[4] == 0xF0))
                                            {
                                                Result = true;
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                Result = true;
                            }
                        }
                    }
                }
            }
            else
            {
                Result = true;
            }
            // Every exchange that got past the busy check is logged, successful or not.
            Save_Send_Log(Send_String, Recieved_String);

            IsComBusy = false;

            return Result;
        }

        /// <summary>
        /// 发送指令
        /// </summary>
        /// <param name="Content"></param>
        /// <returns></returns>
        public static Boolean SendCmdLinces(Byte[] Content, Int32 R_Count, Int32 i_WaitTime)
        {
            // Whole-frame sender that Send_File uses for its header. It neither checks nor waits
            // for the busy flag and has no demo check. Like the device-argument SendCmd, it
            // resends when a well-formed reply lacks 0xF0, not when the reply is malformed.
            IsComBusy = true;

            Int32 i = 0;
            Byte[] Data_Send;
            Byte[] B_Recieved;

            MySerialPort.DiscardOutBuffer();
            MySerialPort.DiscardInBuffer();
            Thread.Sleep(100);
            Str_Cmd_Send_Recieve = "";

            Boolean Result = false;
            String Send_String = "";
            String Recieved_String = "";

            Data_Send = new Byte[Content.Length];
            for (i = 0; i < Content.Length; i++)
            {
                Data_Send[i] = Content[i];
            }

            Send_String = BytesToString(Data_Send);
            Str_Cmd_Send_Recieve = "S: " + Send_String;

            //此处发送配置信息
            Byte[] Rcd_Start = new Byte[1] { 0 };
            Rcd_Start[0] = Data_Send[0];

            MySerialPort.Write(Const_Command, 0, Const_Command.Length);
            MySerialPort.Write(Data_Send, 1, Data_Send.Length - 1);


            Wait_Com_Send(60);


            if (i_WaitTime > 0)
            {
                for (i = 0; i < i_WaitTime; i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(1000);
                }
            }

            if (R_Count > 0)
            {
                Wait_Com_Recieve(R_Count, 30);
                if (MySerialPort.BytesToRead >= R_Count)
                {
                    Recieved_String = Fix_RecievedD();
                    Wait_Com_Recieve(R_Count - 2, 30);
                    if (MySerialPort.BytesToRead >= R_Count - 2)
                    {
                        B_Recieved = new Byte[R_Count - 2];
                        MySerialPort.Read(B_Recieved, 0, B_Recieved.Length);
                        Recieved_String += " " + BytesToString(B_Recieved);
                        Str_Cmd_Send_Recieve += "|R: " + Recieved_String;


                        if ((Byte)(B_Recieved[3] + B_Recieved[4] + (255 - B_Recieved[5])) == 0)
                        {
                            if ((B_Recieved[3] == Content[6]) && (B_Recieved[4] == 0xF0))
                            {
                                Result = true;
                            }
                            else
                            {
                                //考虑到忽略接收后续操作可能产生的大头包
                                MySerialPort.Write(Const_Command, 0, Const_Command.Length);
                                MySerialPort.Write(Data_Send, 1, Data_Send.Length - 1);
                                Wait_Com_Send(60);

                                if (i_WaitTime > 0)
                                {
                                    for (i = 0; i < i_WaitTime; i++)
                                    {
                                        Application.DoEvents();
                                        Thread.Sleep(1000);
                                    }
                                }

                                if (R_Count > 0)
                                {
                                    Wait_Com_Recieve(R_Count, 30);
                                    if (MySerialPort.BytesToRead >= R_Count)
                                    {
                                        Recieved_String = Fix_RecievedD();
                                        Wait_Com_Recieve(R_Count - 2, 30);
                                        if (MySerialPort.BytesToRead >= R_Count - 2)
                                        {
                                            B_Recieved = new Byte[R_Count - 2];
                                            MySerialPort.Read(B_Recieved, 0, B_Recieved.Length);
                                            Recieved_String += " " + BytesToString(B_Recieved);
                                            Str_Cmd_Send_Recieve += "|R: " + Recieved_String;

                                            if ((Byte)(B_Recieved[3] + B_Recieved[4] + (255 - B_Recieved[5])) == 0)
                                            {
                                                if ((B_Recieved[3] == Content[6]) && (B_Recieved[4] == 0xF0))
                                                {
                                                    Result = true;
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    Result = true;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                Result = true;
            }
            Save_Send_Log(Send_String, Recieved_String);
			
			IsComBusy = false;

            return Result;
        }
		
		// 返回有数据的发送指令函数
        public static Byte[] ReadInformation(Byte Ctrl_Device, Byte Ctrl_Addr, Byte Command, Byte[] Content, Int32 i_WaitTime)
        {
            // Sends one framed request, then reads a packet stream: a 4-byte header with the
            // packet count and length, then each packet through ReadBag, which acknowledges it.
            // The payloads are joined into one array. An empty result means demo mode, a busy
            // port, a header starting with 0x55, a missed packet, or no header within about 200
            // polls.
            Byte[] Data_Return = new Byte[0];
            if (IsDemoVersion)
            {
                return Data_Return;
            }

            if (Wait_Com_Free(10))
            {
                return Data_Return;
            }
            IsComBusy = true;

            Int32 i = 0;
            Byte[] Data_Send;

            MySerialPort.DiscardOutBuffer();
            MySerialPort.DiscardInBuffer();
            Thread.Sleep(100);
            Str_Cmd_Send_Recieve = "";

            String Send_String = "";

            Data_Send = new Byte[8 + Content.Length];

            Byte[] Rcd_Start = new Byte[1] { 0 };
            Byte CheckSum = 0;

            Data_Send[0] = 0x55;
            Data_Send[1] = 0xAA;
            Data_Send[2] = Ctrl_Device;
            Data_Send[3] = Ctrl_Addr;
            Data_Send[4] = (Byte)(Content.Length % 256);
            Data_Send[5] = (Byte)(Content.Length / 256);
            Data_Send[6] = Command;
            for (i = 0; i < Content.Length; i++)
            {
                Data_Send[i + 7] = Content[i];
            }
            // Same checksum as the other senders, summed in a different order: content first, then
            // plus the command, minus 1. Command 0x02 with content {0x01} still gives 0x02.
            for (i = 0; i < Content.Length; i++)
            {
                CheckSum += Content[i];
            }
            CheckSum = (Byte)(CheckSum + Data_Send[6] - 1);

            Data_Send[7 + Content.Length] = CheckSum;

            Send_String = BytesToString(Data_Send);
            Str_Cmd_Send_Recieve = "S: " + Send_String;

            Rcd_Start[0] = Data_Send[0];

            MySerialPort.Write(Const_Command, 0, Const_Command.Length);
            MySerialPort.Write(Data_Send, 1, Data_Send.Length - 1);

            // Only a 2-second drain wait and no fixed pause; the header poll below starts at once.
            Wait_Com_Send(20);

            Int32 j = 0;
            Int32 flag = 0;
            Byte[] B_Temp = new Byte[0];
            // Up to 200 turns, each a 1 ms sleep plus a UI pump, for the 4-byte header.
            while ((flag != 1) && (j < 200))
            {
                if (MySerialPort.BytesToRead >= 4)
                {
                    B_Temp = new Byte[4];
                    MySerialPort.Read(B_Temp, 0, 4);

                    // A header whose first byte is 0x55 ends the call with an empty array and
                    // leaves any remaining bytes unread.
                    if (B_Temp[0] == 0x55)
                    {
                        IsComBusy = false;
                        return Data_Return;
                    }

                    // Both values are little-endian. Example: 02 00 04 00 means 2 packets of 4
                    // data bytes each, and each packet is followed on the wire by one more byte.
                    Int32 BagCount = B_Temp[0] + B_Temp[1] * 256;
                    Int32 BagLength = B_Temp[2] + B_Temp[3] * 256;


                    // Each row has room for the trailing checksum byte, so the array is BagCount ×
                    // (BagLength + 1). Only BagLength bytes per packet are copied into Data_Return,
                    // which holds the data alone: two 4-byte packets give 8 bytes.
                    Byte[,] B_AllBag = new Byte[BagCount, BagLength + 1];

                    for (Int32 j1 = 0; j1 < BagCount; j1++)
                    {
                        // ReadBag returns the packet's data plus its trailing byte, or an empty
                        // array on timeout, which ends the whole read with an empty result.
                        B_Temp = ReadBag(BagLength);
                        if (B_Temp.Length > 0)
                        {
                            for (Int32 k = 0; k < B_Temp.Length; k++)
                            {
                                B_AllBag[j1, k] = B_Temp[k];
                            }
                            Int32 n = 0;
                            Int32 m = 0;
                            // After each packet, waits up to 100 turns for 4 more bytes and
                            // consumes them before the next packet; their content does not affect
                            // the result.
                            while ((m != 1) && (n < 100))
                            {
                                if (MySerialPort.BytesToRead >= 4)
                                {
                                    B_Temp = new Byte[4];
                                    MySerialPort.Read(B_Temp, 0, 4);
                                    m = 1;
                                }
                                else
                                {
                                    Thread.Sleep(1);
                                    n++;
                                }
                            }
                        }
                        else
                        {
                            IsComBusy = false;
                            return Data_Return;
                        }
                    }

                    //多维转一维
                    Int32 TotalLength = 0;
                    // A packet count of 0 gives an empty array, the same value failures return.
                    Data_Return = new Byte[BagCount * BagLength];
                    for (Int32 h1 = 0; h1 < BagCount; h1++)
                    {
                        for (Int32 h2 = 0; h2 < BagLength; h2++)
                        {
                            Data_Return[TotalLength] = B_AllBag[h1, h2];
                            TotalLength++;
                        }
                    }

                    flag = 1;
                    IsComBusy = false;
                    return Data_Return;

                }
                else
                {
                    Thread.Sleep(1);
                    Application.DoEvents();
                    j++;
                }
            }

            IsComBusy = false;
            return Data_Return;
        }

        /// <summary>
        /// Waits up to 200 turns of 1 ms plus a UI pump for BagLength + 1 bytes and reads exactly
        /// that many. After a 200 ms pause it clears both port buffers and sends the
        /// acknowledgement F0 EF. Bytes that arrived beyond the packet before the clear are lost,
        /// so the exchange depends on the other side waiting for the acknowledgement. On timeout it
        /// returns an empty array and sends nothing.
        /// </summary>
        public static Byte[] ReadBag(Int32 BagLength)
        {
            Int32 j = 0;
            Int32 flag;
            Byte[] B_Temp = new Byte[0];
            flag = 0;

            while ((flag != 1) && (j < 200))
            {
                if (MySerialPort.BytesToRead >= BagLength + 1)
                {
                    B_Temp = new Byte[BagLength + 1];
                    MySerialPort.Read(B_Temp, 0, BagLength + 1);

                    Byte k1 = 0;
                    for (Int32 i1 = 0; i1 < BagLength; i1++)
                    {
                        k1 = (Byte)(k1 + B_Temp[i1]);
                    }
                    Thread.Sleep(200);
                    flag = 1;
                    MySerialPort.DiscardOutBuffer();
                    MySerialPort.DiscardInBuffer();
                    Byte[] B_Ack = new Byte[2];
                    B_Ack[0] = (Byte)(240);
                    B_Ack[1] = (Byte)(239);
                    MySerialPort.Write(B_Ack, 0, 2);
                    flag = 1;
                    return B_Temp;
                }
                else
                {
                    Thread.Sleep(1);
                    Application.DoEvents();
                    j++;
                }
            }
            return B_Temp;
        }

        // 返回有数据的发送指令函数
        public static Byte[] SendCommond(Byte Ctrl_Device, Byte Ctrl_Addr, Byte Command, Byte[] Content, Int32 i_WaitTime)
        {
            // Sends a framed request and expects a short first reply, resynced on 55 AA plus the
            // complemented device and address. If the reply's byte 1 echoes the command and byte 2
            // is 2, it follows up with ReadCmd and returns that payload when it holds at least 7
            // bytes. Every other outcome returns an empty array.
            Byte[] Data_Return = new Byte[0];
            if (IsDemoVersion)
            {
                return Data_Return;
            }

            if (Wait_Com_Free(10))
            {
                return Data_Return;
            }
            IsComBusy = true;

            Int32 i = 0;
            Byte[] Data_Send;
            Byte[] B_Recieved;

            MySerialPort.DiscardOutBuffer();
            MySerialPort.DiscardInBuffer();
            Thread.Sleep(100);
            Str_Cmd_Send_Recieve = "";

            String Send_String = "";
            String Recieved_String = "";

            Data_Send = new Byte[Content.Length + 8];

            Byte[] Rcd_Start = new Byte[1] { 0 };
            Byte CheckSum = 0;

            Data_Send[0] = 0x55;
            Data_Send[1] = 0xAA;
            Data_Send[2] = Ctrl_Device;
            Data_Send[3] = Ctrl_Addr;
            Data_Send[4] = (Byte)(Content.Length % 256);
            Data_Send[5] = (Byte)(Content.Length / 256);
            Data_Send[6] = Command;
            for (i = 1; i <= Content.Length; i++)
            {
                Data_Send[i + 6] = Content[i - 1];
            }
            for (i = 0; i < Content.Length + 1; i++)
            {
                CheckSum += Data_Send[i + 6];
            }
            CheckSum -= 1;

            Data_Send[Content.Length + 7] = CheckSum;

            Send_String = BytesToString(Data_Send);
            Str_Cmd_Send_Recieve = "S: " + Send_String;

            Rcd_Start[0] = Data_Send[0];

            MySerialPort.Write(Const_Command, 0, Const_Command.Length);
            MySerialPort.Write(Data_Send, 1, Data_Send.Length - 1);

            Wait_Com_Send(20);

            if (i_WaitTime > 0)
            {
                Thread.Sleep(i_WaitTime);
            }

            // Replies are only read from the device in HardWare_Info[0]; other devices get an
            // empty array.
            if (Ctrl_Device == FrmMain.HardWare_Info[0])
            {
                Wait_Com_Recieve(8, 30);
                if (MySerialPort.BytesToRead >= 8)
                {
                    Recieved_String = Fix_RecievedData(Ctrl_Device, Ctrl_Addr);
                    // Reads everything left after the resync, however many bytes that is.
                    B_Recieved = new Byte[MySerialPort.BytesToRead];
                    MySerialPort.Read(B_Recieved, 0, B_Recieved.Length);
                    Recieved_String += " " + BytesToString(B_Recieved);
                    Str_Cmd_Send_Recieve += "|R: " + Recieved_String;

                    // Both conditions must hold before the follow-up read; any other value in byte
                    // 2 ends with an empty array.
                    if ((B_Recieved.Length >= 4) && (B_Recieved[1] == Command) && (B_Recieved[2] == 2))
                    {
                        // Cleared before calling ReadCmd, whose own busy wait would otherwise run
                        // out against this method and return nothing.
                        IsComBusy = false;
                        Byte[] B_Recieve;
                        // Passes Data_Send, this method's whole first frame, as the content of a
                        // new frame with command 0x55, so ReadCmd's request is 8 bytes longer than
                        // that frame.
                        B_Recieve = ReadCmd(FrmMain.HardWare_Info[0], FrmMain.CtrAddr[0], 0x55, Data_Send, 0);
                        if (B_Recieve.Length >= 7)
                        {
                            IsComBusy = false;
                            Data_Return = B_Recieve;
                            return Data_Return;
                        }

                    }
                }
                else
                {
                    // A short reply is read only into the debug text.
                    B_Recieved = new Byte[MySerialPort.BytesToRead];
                    MySerialPort.Read(B_Recieved, 0, MySerialPort.BytesToRead);
                    Str_Cmd_Send_Recieve += "|R: " + BytesToString(B_Recieved);
                }
            }

            IsComBusy = false;
            return Data_Return;
        }

        // 返回有数据的发送指令函数
        public static Byte[] SendCmd_Byte(Byte Ctrl_Device, Byte Ctrl_Addr, Byte Command, Byte[] Content, Int32 i_WaitTime)
        {
            // Request-and-data sender used by most Get_ methods. After 55 AA the reply is read
            // whole; if its byte 4 is 0xF0, byte 2 gives a count and that many bytes from byte 4
            // on are returned, so the result starts with the 0xF0 status itself. Example: after
            // the header, 11 01 03 48 F0 19 02 returns {0xF0, 0x19, 0x02}. Any other status
            // triggers one resend.
            Byte[] Data_Return = new Byte[0];
            if (IsDemoVersion)
            {
                return Data_Return;
            }

            if (Wait_Com_Free(10))
            {
                return Data_Return;
            }
            IsComBusy = true;

            Int32 i = 0;
            Byte[] Data_Send;
            Byte[] B_Recieved;

            MySerialPort.DiscardOutBuffer();
            MySerialPort.DiscardInBuffer();
            // Unlike its siblings, it does not pause 100 ms after clearing the buffers.
            Str_Cmd_Send_Recieve = "";

            String Send_String = "";
            String Recieved_String = "";

            Data_Send = new Byte[Content.Length + 8];

            Byte[] Rcd_Start = new Byte[1] { 0 };
            Byte CheckSum = 0;

            Data_Send[0] = 0x55;
            Data_Send[1] = 0xAA;
            Data_Send[2] = Ctrl_Device;
            Data_Send[3] = Ctrl_Addr;
            Data_Send[4] = (Byte)(Content.Length % 256);
            Data_Send[5] = (Byte)(Content.Length / 256);
            Data_Send[6] = Command;
            for (i = 1; i <= Content.Length; i++)
            {
                Data_Send[i + 6] = Content[i - 1];
            }
            for (i = 0; i < Content.Length + 1; i++)
            {
                CheckSum += Data_Send[i + 6];
            }
            CheckSum -= 1;

            Data_Send[Content.Length + 7] = CheckSum;

            Send_String = BytesToString(Data_Send);
            Str_Cmd_Send_Recieve = "S: " + Send_String;

            Rcd_Start[0] = Data_Send[0];

            MySerialPort.Write(Const_Command, 0, Const_Command.Length);
            MySerialPort.Write(Data_Send, 1, Data_Send.Length - 1);

            Wait_Com_Send(20);

            if (i_WaitTime > 0)
            {
                Thread.Sleep(i_WaitTime);
            }

            // Waits only up to 1 second for 8 bytes, then takes all bytes already waiting and
            // clears both buffers, so bytes still in flight are dropped.
            Wait_Com_Recieve(8, 10);
            if (MySerialPort.BytesToRead >= 8)
            {
                Recieved_String = Fix_RecievedD();
                B_Recieved = new Byte[MySerialPort.BytesToRead];
                MySerialPort.Read(B_Recieved, 0, B_Recieved.Length);
                MySerialPort.DiscardOutBuffer();
                MySerialPort.DiscardInBuffer();
                Recieved_String += " " + BytesToString(B_Recieved);
                Str_Cmd_Send_Recieve += "|R: " + Recieved_String;

                // A reply shorter than 5 bytes, or a second reply without 0xF0, returns an empty
                // array.
                if (B_Recieved.Length >= 5)
                {
                    if (B_Recieved[4] == 0xF0)
                    {
                        // The length check stops a short reply from being copied past its end.
                        if (B_Recieved.Length >= B_Recieved[2] + 4)
                        {
                            Data_Return = new Byte[B_Recieved[2]];
                            for (i = 0; i < Data_Return.Length; i++)
                            {
                                Data_Return[i] = B_Recieved[i + 4];
                            }
                        }
                        IsComBusy = false;
                        return Data_Return;
                    }
                    else
                    {
                        // One resend after a non-0xF0 status, with the same preamble and frame.
                        // Its reply is accepted only if it carries 0xF0 as well.
                        MySerialPort.Write(Const_Command, 0, Const_Command.Length);
                        MySerialPort.Write(Data_Send, 1, Data_Send.Length - 1);

                        Wait_Com_Send(20);

                        if (i_WaitTime > 0)
                        {
                            Thread.Sleep(i_WaitTime);
                        }

                        Wait_Com_Recieve(8, 10);
                        if (MySerialPort.BytesToRead >= 8)
                        {
                            Recieved_String = Fix_RecievedD();
                            B_Recieved = new Byte[MySerialPort.BytesToRead];
                            MySerialPort.Read(B_Recieved, 0, B_Recieved.Length);
                            MySerialPort.DiscardOutBuffer();
                            MySerialPort.DiscardInBuffer();
                            Recieved_String += " " + BytesToString(B_Recieved);
                            Str_Cmd_Send_Recieve += "|R: " + Recieved_String;

                            if ((B_Recieved.Length >= 5) && (B_Recieved[4] == 0xF0))
                            {
                                if (B_Recieved.Length >= B_Recieved[2] + 4)
                                {
                                    Data_Return = new Byte[B_Recieved[2]];
                                    for (i = 0; i < Data_Return.Length; i++)
                                    {
                                        Data_Return[i] = B_Recieved[i + 4];
                                    }
                                }
                                IsComBusy = false;
                                return Data_Return;
                            }
                        }
                    }
                }
            }

            IsComBusy = false;
            return Data_Return;
        }

        // 返回有数据的发送指令函数
        public static Byte[] SendCmdDoor(Byte Ctrl_Device, Byte Ctrl_Addr, Byte Command, Byte[] Content, Int32 i_WaitTime)
        {
            // Writes the frame one byte at a time, starting with its own 0x55 and without the
            // Const_Command preamble, and does not wait for the output buffer to drain. It returns
            // data counted by reply byte 2 and copied from byte 4 when byte 3 echoes the command;
            // there is no status check and no resend.
            Byte[] Data_Return = new Byte[0];
            if (IsDemoVersion)
            {
                return Data_Return;
            }

            if (Wait_Com_Free(10))
            {
                return Data_Return;
            }
            IsComBusy = true;

            Int32 i = 0;
            Byte[] Data_Send;
            Byte[] B_Recieved;

            MySerialPort.DiscardOutBuffer();
            MySerialPort.DiscardInBuffer();
            Str_Cmd_Send_Recieve = "";

            String Send_String = "";
            String Recieved_String = "";

            Data_Send = new Byte[Content.Length + 8];

            Byte[] Rcd_Start = new Byte[1] { 0 };
            Byte CheckSum = 0;

            Data_Send[0] = 0x55;
            Data_Send[1] = 0xAA;
            Data_Send[2] = Ctrl_Device;
            Data_Send[3] = Ctrl_Addr;
            Data_Send[4] = (Byte)(Content.Length % 256);
            Data_Send[5] = (Byte)(Content.Length / 256);
            Data_Send[6] = Command;
            for (i = 1; i <= Content.Length; i++)
            {
                Data_Send[i + 6] = Content[i - 1];
            }
            for (i = 0; i < Content.Length + 1; i++)
            {
                CheckSum += Data_Send[i + 6];
            }
            CheckSum -= 1;

            Data_Send[Content.Length + 7] = CheckSum;

            Send_String = BytesToString(Data_Send);
            Str_Cmd_Send_Recieve = "S: " + Send_String;

            Rcd_Start[0] = Data_Send[0];

            // Sends this first byte, pauses 50 ms, then sends the rest; unlike the preamble
            // senders, the full frame including its 0x55 goes out.
            MySerialPort.Write(Rcd_Start, 0, 1);
            Thread.Sleep(Const_Command_Delay);
            for (i = 1; i < Data_Send.Length; i++)
            {
                Rcd_Start[0] = Data_Send[i];
                MySerialPort.Write(Rcd_Start, 0, 1);
            }

            if (i_WaitTime > 0)
            {
                Thread.Sleep(i_WaitTime);
            }

            if (Ctrl_Device == FrmMain.HardWare_Info[0])
            {
                // Asks for 9 bytes within 1 second, and only from the device in HardWare_Info[0].
                Wait_Com_Recieve(9, 10);
                if (MySerialPort.BytesToRead >= 9)
                {
                    Recieved_String = Fix_RecievedD();
                    B_Recieved = new Byte[MySerialPort.BytesToRead];
                    MySerialPort.Read(B_Recieved, 0, B_Recieved.Length);
                    MySerialPort.DiscardOutBuffer();
                    MySerialPort.DiscardInBuffer();
                    Recieved_String += " " + BytesToString(B_Recieved);
                    Str_Cmd_Send_Recieve += "|R: " + Recieved_String;

                    // Needs at least 7 bytes and byte 3 equal to the command. The copy starts at
                    // byte 4, so callers such as Get_PortState find the status byte first.
                    if ((B_Recieved.Length >= 7) && (B_Recieved[3] == Command))
                    {
                        if (B_Recieved.Length >= B_Recieved[2] + 4)
                        {
                            Data_Return = new Byte[B_Recieved[2]];
                            for (i = 0; i < Data_Return.Length; i++)
                            {
                                Data_Return[i] = B_Recieved[i + 4];
                            }
                        }
                    }
                }
                else
                {
                    B_Recieved = new Byte[MySerialPort.BytesToRead];
                    MySerialPort.Read(B_Recieved, 0, MySerialPort.BytesToRead);
                    Str_Cmd_Send_Recieve += "|R: " + BytesToString(B_Recieved);
                }
            }

            IsComBusy = false;
            return Data_Return;
        }

        // 返回有数据的发送指令函数
        public static Byte[] SendCmdStatus(Byte Ctrl_Device, Byte Command, Byte[] Content, Int32 i_WaitTime)
        {
            // Combines SendCmd_Pix's address lookup with SendCmdDoor's byte-by-byte write. It then
            // resyncs with Fix_RecievedData and, when byte 1 echoes the command, returns the data
            // counted by byte 0 and copied from byte 2. The exchange is logged.
            Byte[] Data_Return = new Byte[0];
            if (IsDemoVersion)
            {
                return Data_Return;
            }

            if (Wait_Com_Free(10))
            {
                return Data_Return;
            }
            IsComBusy = true;

            Int32 i = 0;
            Byte[] Data_Send;
            Byte[] B_Recieved;

            MySerialPort.DiscardOutBuffer();
            MySerialPort.DiscardInBuffer();
            Thread.Sleep(100);
            Str_Cmd_Send_Recieve = "";

            // 0 means this device has no address, and the method then returns an empty array
            // without writing anything.
            Byte Ctrl_Addr = Is_Device_Exist(Ctrl_Device);
            if (Ctrl_Addr != 0)
            {
                String Send_String = "";
                String Recieved_String = "";

                Data_Send = new Byte[Content.Length + 8];

                Byte[] Rcd_Start = new Byte[1] { 0 };
                Byte CheckSum = 0;

                Data_Send[0] = 0x55;
                Data_Send[1] = 0xAA;
                Data_Send[2] = Ctrl_Device;
                Data_Send[3] = Ctrl_Addr;
                Data_Send[4] = (Byte)(Content.Length % 256);
                Data_Send[5] = (Byte)(Content.Length / 256);
                Data_Send[6] = Command;
                for (i = 1; i <= Content.Length; i++)
                {
                    Data_Send[i + 6] = Content[i - 1];
                }
                for (i = 0; i < Content.Length + 1; i++)
                {
                    CheckSum += Data_Send[i + 6];
                }
                CheckSum -= 1;

                Data_Send[Content.Length + 7] = CheckSum;

                Send_String = BytesToString(Data_Send);
                Str_Cmd_Send_Recieve = "S: " + Send_String;

                Rcd_Start[0] = Data_Send[0];

                MySerialPort.Write(Rcd_Start, 0, 1);
                Thread.Sleep(Const_Command_Delay);
                // Byte-by-byte write as in SendCmdDoor, but here it is followed by an output drain
                // wait of up to 2 seconds.
                for (i = 1; i < Data_Send.Length; i++)
                {
                    Rcd_Start[0] = Data_Send[i];
                    MySerialPort.Write(Rcd_Start, 0, 1);
                }
                Wait_Com_Send(20);

                if (i_WaitTime > 0)
                {
                    Thread.Sleep(i_WaitTime);
                }

                if (Ctrl_Device == FrmMain.HardWare_Info[0])
                {
                    // Waits for 9 bytes but goes on with as few as 8.
                    Wait_Com_Recieve(9, 30);
                    if (MySerialPort.BytesToRead >= 8)
                    {
                        Recieved_String = Fix_RecievedData(Ctrl_Device, Ctrl_Addr);
                        B_Recieved = new Byte[MySerialPort.BytesToRead];
                        MySerialPort.Read(B_Recieved, 0, B_Recieved.Length);
                        MySerialPort.DiscardOutBuffer();
                        MySerialPort.DiscardInBuffer();
                        Recieved_String += " " + BytesToString(B_Recieved);
                        Str_Cmd_Send_Recieve += "|R: " + Recieved_String;

                        if ((B_Recieved.Length >= 4) && (B_Recieved[1] == Command))
                        {
                            // Needs room for the counted data plus one more byte. Example: 01 5A
                            // F0 x gives {0xF0}, which is exactly what DeleteSystemStatus tests
                            // for.
                            if (B_Recieved.Length >= B_Recieved[0] + 3)
                            {
                                Data_Return = new Byte[B_Recieved[0]];
                                for (i = 0; i < Data_Return.Length; i++)
                                {
                                    Data_Return[i] = B_Recieved[i + 2];
                                }
                            }
                        }
                    }
                    else
                    {
                        B_Recieved = new Byte[MySerialPort.BytesToRead];
                        MySerialPort.Read(B_Recieved, 0, MySerialPort.BytesToRead);
                        Str_Cmd_Send_Recieve += "|R: " + BytesToString(B_Recieved);
                    }
                }

                Save_Send_Log(Send_String, Recieved_String);
            }

            IsComBusy = false;
            return Data_Return;
        }

        // 返回有数据的发送指令函数
        public static Byte[] ReadCmd(Byte Ctrl_Device, Byte Ctrl_Addr, Byte Command, Byte[] Content, Int32 i_WaitTime)
        {
            // Framed request whose reply is resynced on 55 AA plus the complemented device and
            // address. The next byte is a count and the one after it must echo the command; the
            // counted bytes that follow are returned. It waits for 14 bytes and needs at least 10
            // after the header, returning an empty array otherwise.
            Byte[] Data_Return = new Byte[0];
            if (IsDemoVersion)
            {
                return Data_Return;
            }

            if (Wait_Com_Free(10))
            {
                return Data_Return;
            }
            IsComBusy = true;

            Int32 i = 0;
            Byte[] Data_Send;
            Byte[] B_Recieved;

            MySerialPort.DiscardOutBuffer();
            MySerialPort.DiscardInBuffer();
            Thread.Sleep(100);
            Str_Cmd_Send_Recieve = "";


            String Send_String = "";
            String Recieved_String = "";

            Data_Send = new Byte[Content.Length + 8];

            Byte[] Rcd_Start = new Byte[1] { 0 };
            Byte CheckSum = 0;

            Data_Send[0] = 0x55;
            Data_Send[1] = 0xAA;
            Data_Send[2] = Ctrl_Device;
            Data_Send[3] = Ctrl_Addr;
            Data_Send[4] = (Byte)(Content.Length % 256);
            Data_Send[5] = (Byte)(Content.Length / 256);
            Data_Send[6] = Command;
            for (i = 1; i <= Content.Length; i++)
            {
                Data_Send[i + 6] = Content[i - 1];
            }
            for (i = 0; i < Content.Length + 1; i++)
            {
                CheckSum += Data_Send[i + 6];
            }
            CheckSum -= 1;

            Data_Send[Content.Length + 7] = CheckSum;

            Send_String = BytesToString(Data_Send);
            Str_Cmd_Send_Recieve = "S: " + Send_String;

            Rcd_Start[0] = Data_Send[0];

            MySerialPort.Write(Const_Command, 0, Const_Command.Length);
            MySerialPort.Write(Data_Send, 1, Data_Send.Length - 1);

            Wait_Com_Send(20);

            if (i_WaitTime > 0)
            {
                Thread.Sleep(i_WaitTime);
            }

            if (Ctrl_Device == FrmMain.HardWare_Info[0])
            {
                Wait_Com_Recieve(14, 30);
                if (MySerialPort.BytesToRead >= 14)
                {
                    Recieved_String = Fix_RecievedData(Ctrl_Device, Ctrl_Addr);
                    B_Recieved = new Byte[MySerialPort.BytesToRead];
                    MySerialPort.Read(B_Recieved, 0, B_Recieved.Length);
                    Recieved_String += " " + BytesToString(B_Recieved);
                    Str_Cmd_Send_Recieve += "|R: " + Recieved_String;

                    if ((B_Recieved.Length >= 10) && (B_Recieved[1] == Command))
                    {
                        // The check leaves room for one byte after the counted data. Example: 08
                        // 55, then 8 data bytes and one more, returns those 8 bytes; 0x55 is the
                        // command SendCommond uses here.
                        if (B_Recieved.Length >= B_Recieved[0] + 3)
                        {
                            Data_Return = new Byte[B_Recieved[0]];
                            for (i = 0; i < Data_Return.Length; i++)
                            {
                                Data_Return[i] = B_Recieved[i + 2];
                            }
                        }
                    }
                }
                else
                {
                    B_Recieved = new Byte[MySerialPort.BytesToRead];
                    MySerialPort.Read(B_Recieved, 0, MySerialPort.BytesToRead);
                    Str_Cmd_Send_Recieve += "|R: " + BytesToString(B_Recieved);
                }
            }

            IsComBusy = false;
            return Data_Return;
        }

        // 返回有地址数据的发送指令函数
        public static Byte[] SendCmd_Ex(Byte Ctrl_Device, Byte Ctrl_Addr, Byte Command, Byte[] Content, Byte R_Cnt, Int32 i_WaitTime)
        {
            // Like SendCmd_Byte, but sized by R_Cnt, the expected data length. It waits up to 3
            // seconds for R_Cnt + 7 bytes, goes on with 8, and clears both buffers before its one
            // resend. Read_ParaFromPrcEx passes 193, so the wait targets 200 bytes; R_Cnt is a
            // Byte, so 255 is the largest size.
            Byte[] Data_Return = new Byte[0];
            if (IsDemoVersion)
            {
                return Data_Return;
            }

            if (Wait_Com_Free(10))
            {
                return Data_Return;
            }
            IsComBusy = true;

            Int32 i = 0;
            Byte[] Data_Send;
            Byte[] B_Recieved;

            MySerialPort.DiscardOutBuffer();
            MySerialPort.DiscardInBuffer();
            Thread.Sleep(100);
            Str_Cmd_Send_Recieve = "";

            String Send_String = "";
            String Recieved_String = "";

            Data_Send = new Byte[Content.Length + 8];

            Byte[] Rcd_Start = new Byte[1] { 0 };
            Byte CheckSum = 0;

            Data_Send[0] = 0x55;
            Data_Send[1] = 0xAA;
            Data_Send[2] = Ctrl_Device;
            Data_Send[3] = Ctrl_Addr;
            Data_Send[4] = (Byte)(Content.Length % 256);
            Data_Send[5] = (Byte)(Content.Length / 256);
            Data_Send[6] = Command;
            for (i = 1; i <= Content.Length; i++)
            {
                Data_Send[i + 6] = Content[i - 1];
            }
            for (i = 0; i < Content.Length + 1; i++)
            {
                CheckSum += Data_Send[i + 6];
            }
            CheckSum -= 1;

            Data_Send[Content.Length + 7] = CheckSum;

            Send_String = BytesToString(Data_Send);
            Str_Cmd_Send_Recieve = "S: " + Send_String;

            Rcd_Start[0] = Data_Send[0];

            MySerialPort.Write(Const_Command, 0, Const_Command.Length);
            MySerialPort.Write(Data_Send, 1, Data_Send.Length - 1);

            Wait_Com_Send(20);

            if (i_WaitTime > 0)
            {
                Thread.Sleep(i_WaitTime);
            }

            // Only the device in HardWare_Info[0] is read; any other device gets an empty array.
            if (Ctrl_Device == FrmMain.HardWare_Info[0])
            {
                Wait_Com_Recieve(R_Cnt + 7, 30);
                if (MySerialPort.BytesToRead >= 8)
                {
                    Recieved_String = Fix_RecievedD();
                    B_Recieved = new Byte[MySerialPort.BytesToRead];
                    MySerialPort.Read(B_Recieved, 0, B_Recieved.Length);
                    Recieved_String += " " + BytesToString(B_Recieved);
                    Str_Cmd_Send_Recieve += "|R: " + Recieved_String;

                    if (B_Recieved.Length >= 5)
                    {
                        // The returned data starts at byte 4 with the 0xF0 status, so a 193-byte
                        // result is that status followed by 192 bytes.
                        if (B_Recieved[4] == 0xF0)
                        {
                            if (B_Recieved.Length >= B_Recieved[2] + 4)
                            {
                                Data_Return = new Byte[B_Recieved[2]];
                                for (i = 0; i < Data_Return.Length; i++)
                                {
                                    Data_Return[i] = B_Recieved[i + 4];
                                }
                            }
                        }
                        else
                        {
                            // Both buffers are cleared before the resend, so leftovers of the
                            // rejected reply are not read as the new one.
                            MySerialPort.DiscardOutBuffer();
                            MySerialPort.DiscardInBuffer();
                            MySerialPort.Write(Const_Command, 0, Const_Command.Length);
                            MySerialPort.Write(Data_Send, 1, Data_Send.Length - 1);

                            Wait_Com_Send(20);

                            if (i_WaitTime > 0)
                            {
                                Thread.Sleep(i_WaitTime);
                            }

                            if (Ctrl_Device == FrmMain.HardWare_Info[0])
                            {
                                Wait_Com_Recieve(R_Cnt + 7, 30);
                                if (MySerialPort.BytesToRead >= 8)
                                {
                                    Recieved_String = Fix_RecievedD();
                                    B_Recieved = new Byte[MySerialPort.BytesToRead];
                                    MySerialPort.Read(B_Recieved, 0, B_Recieved.Length);
                                    Recieved_String += " " + BytesToString(B_Recieved);
                                    Str_Cmd_Send_Recieve += "|R: " + Recieved_String;

                                    if ((B_Recieved.Length >= 5) && (B_Recieved[4] == 0xF0))
                                    {
                                        if (B_Recieved.Length >= B_Recieved[2] + 4)
                                        {
                                            Data_Return = new Byte[B_Recieved[2]];
                                            for (i = 0; i < Data_Return.Length; i++)
                                            {
                                                Data_Return[i] = B_Recieved[i + 4];
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            IsComBusy = false;
            return Data_Return;
        }

        // 返回有地址数据的发送指令函数
        public static Byte[] SendCmdEx(Byte Ctrl_Device, Byte Ctrl_Addr, Byte Command, Byte[] Content, Int32 i_WaitTime)
        {
            // Same exchange as SendCmd_Byte, limited to the device in HardWare_Info[0] and without
            // clearing the buffers after the read. The Get_Intensity methods use it with command
            // 0x46.
            Byte[] Data_Return = new Byte[0];
            if (IsDemoVersion)
            {
                return Data_Return;
            }

            if (Wait_Com_Free(10))
            {
                return Data_Return;
            }
            IsComBusy = true;

            Int32 i = 0;
            Byte[] Data_Send;
            Byte[] B_Recieved;

            MySerialPort.DiscardOutBuffer();
            MySerialPort.DiscardInBuffer();
            Str_Cmd_Send_Recieve = "";

            String Send_String = "";
            String Recieved_String = "";

            Data_Send = new Byte[Content.Length + 8];

            Byte[] Rcd_Start = new Byte[1] { 0 };
            Byte CheckSum = 0;

            Data_Send[0] = 0x55;
            Data_Send[1] = 0xAA;
            Data_Send[2] = Ctrl_Device;
            Data_Send[3] = Ctrl_Addr;
            Data_Send[4] = (Byte)(Content.Length % 256);
            Data_Send[5] = (Byte)(Content.Length / 256);
            Data_Send[6] = Command;
            for (i = 1; i <= Content.Length; i++)
            {
                Data_Send[i + 6] = Content[i - 1];
            }
            for (i = 0; i < Content.Length + 1; i++)
            {
                CheckSum += Data_Send[i + 6];
            }
            CheckSum -= 1;

            Data_Send[Content.Length + 7] = CheckSum;

            Send_String = BytesToString(Data_Send);
            Str_Cmd_Send_Recieve = "S: " + Send_String;

            Rcd_Start[0] = Data_Send[0];

            MySerialPort.Write(Const_Command, 0, Const_Command.Length);
           MySerialPort.Write(Data_Send, 1, Data_Send.Length - 1);

            Wait_Com_Send(20);

            if (i_WaitTime > 0)
            {
                Thread.Sleep(i_WaitTime);
            }

            if (Ctrl_Device == FrmMain.HardWare_Info[0])
            {
                Wait_Com_Recieve(8, 10);
                if (MySerialPort.BytesToRead >= 8)
                {
                    Recieved_String = Fix_RecievedD();
                    B_Recieved = new Byte[MySerialPort.BytesToRead];
                    MySerialPort.Read(B_Recieved, 0, MySerialPort.BytesToRead);
                    Recieved_String += " " + BytesToString(B_Recieved);
                    Str_Cmd_Send_Recieve += "|R: " + Recieved_String;

                    if (B_Recieved.Length >= 5)
                    {
                        if (B_Recieved[4] == 0xF0)
                        {
                            if (B_Recieved.Length >= B_Recieved[2] + 4)
                            {
                                Data_Return = new Byte[B_Recieved[2]];
                                for (i = 0; i < Data_Return.Length; i++)
                                {
                                    Data_Return[i] = B_Recieved[i + 4];
                                }
                            }
                        }
                        else
                        {
                            // Resends once, without clearing the buffers first as SendCmd_Ex does.
                            MySerialPort.Write(Const_Command, 0, Const_Command.Length);
                            MySerialPort.Write(Data_Send, 1, Data_Send.Length - 1);

                            Wait_Com_Send(20);

                            if (i_WaitTime > 0)
                            {
                                Thread.Sleep(i_WaitTime);
                            }

                            if (Ctrl_Device == FrmMain.HardWare_Info[0])
                            {
                                Wait_Com_Recieve(8, 10);
                                if (MySerialPort.BytesToRead >= 8)
                                {
                                    Recieved_String = Fix_RecievedD();
                                    B_Recieved = new Byte[MySerialPort.BytesToRead];
                                    MySerialPort.Read(B_Recieved, 0, MySerialPort.BytesToRead);
                                    Recieved_String += " " + BytesToString(B_Recieved);
                                    Str_Cmd_Send_Recieve += "|R: " + Recieved_String;

                                    if ((B_Recieved.Length >= 5) && (B_Recieved[4] == 0xF0))
                                    {
                                        if (B_Recieved.Length >= B_Recieved[2] + 4)
                                        {
                                            Data_Return = new Byte[B_Recieved[2]];
                                            for (i = 0; i < Data_Return.Length; i++)
                                            {
                                                Data_Return[i] = B_Recieved[i + 4];
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            IsComBusy = false;
            return Data_Return;
        }

        #endregion
        /// ////////////////////发送指令区///////////////////////////
        #region 发送指令区
        // 获取亮度值（0-100），并获取系统状态
        public static Boolean Get_Intensity(out Byte Brightness_Value)
        {
            // Asks for command 0x46 and needs exactly 5 returned bytes: SendCmdEx's 0xF0 status,
            // byte 1 as a second status, and byte 2 as a flag in bit 7 plus a 7-bit level.
            Brightness_Value = 0;
            Boolean Res = false;
            Byte Command = 0x46;
            Byte[] B_Content = new Byte[0];

            Byte[] B_Recieved = SendCmdEx(FrmMain.HardWare_Info[0], FrmMain.CtrAddr[0], Command, B_Content, 0);
            if (B_Recieved.Length == 5)
            {
                // Synchronization: byte 1 of 0xF0 with bit 7 set gives All_Device, byte 1 of 0xF0
                // without it gives CtrlAndDis, and anything else gives Ctrl_Only. All three count
                // as success; brightness is set only in the first. An Offline controller leaves
                // the status untouched and the result false.
                if (Ctr_Type == ProcessorType.Synchronization)
                {
                    if ((B_Recieved[1] == 0xF0) && ((B_Recieved[2] & 0x80) == 0x80))
                    {
                        // Brightness is the 7-bit level doubled, so the code yields even values
                        // from 0 to 254. Example: byte 0xB2 has level 0x32 (50), which gives 100.
                        Brightness_Value = (Byte)((B_Recieved[2] & 0x7F) * 2);
                        Cur_DeviceStatus = DevicesStatus.All_Device;
                        Res = true;
                    }
                    else if ((B_Recieved[1] == 0xF0) && ((B_Recieved[2] & 0x80) != 0x80))
                    {
                        Cur_DeviceStatus = DevicesStatus.CtrlAndDis;
                        Res = true;
                    }
                    else
                    {
                        Cur_DeviceStatus = DevicesStatus.Ctrl_Only;
                        Res = true;
                    }
                }
                else if (Ctr_Type == ProcessorType.SimplifySynchronization)
                {
                    // SimplifySynchronization ignores byte 1 and maps bit 7 alone to All_Device or
                    // Ctrl_Only.
                    if ((B_Recieved[2] & 0x80) == 0x80)
                    {
                        Brightness_Value = (Byte)((B_Recieved[2] & 0x7F) * 2);
                        Cur_DeviceStatus = DevicesStatus.All_Device;
                        Res = true;
                    }
                    else if ((B_Recieved[2] & 0x80) != 0x80)
                    {
                        Cur_DeviceStatus = DevicesStatus.Ctrl_Only;
                        Res = true;
                    }
                }
            }

            return Res;
        }
        // 获取亮度值（0-100），并获取系统状态
        public static Boolean Get_Multi_Intensity(out Byte Brightness_Value)
        {
            // Performs exactly the same exchange and mapping as the one-argument Get_Intensity.
            Brightness_Value = 0;
            Boolean Res = false;
            Byte Command = 0x46;
            Byte[] B_Content = new Byte[0];

            Byte[] B_Recieved = SendCmdEx(FrmMain.HardWare_Info[0], FrmMain.CtrAddr[0], Command, B_Content, 0);
            if (B_Recieved.Length == 5)
            {
                if (Ctr_Type == ProcessorType.Synchronization)
                {
                    if ((B_Recieved[1] == 0xF0) && ((B_Recieved[2] & 0x80) == 0x80))
                    {
                        Brightness_Value = (Byte)((B_Recieved[2] & 0x7F) * 2);
                        Cur_DeviceStatus = DevicesStatus.All_Device;
                        Res = true;
                    }
                    else if ((B_Recieved[1] == 0xF0) && ((B_Recieved[2] & 0x80) != 0x80))
                    {
                        Cur_DeviceStatus = DevicesStatus.CtrlAndDis;
                        Res = true;
                    }
                    else
                    {
                        Cur_DeviceStatus = DevicesStatus.Ctrl_Only;
                        Res = true;
                    }
                }
                else if (Ctr_Type == ProcessorType.SimplifySynchronization)
                {
                    if ((B_Recieved[2] & 0x80) == 0x80)
                    {
                        Brightness_Value = (Byte)((B_Recieved[2] & 0x7F) * 2);
                        Cur_DeviceStatus = DevicesStatus.All_Device;
                        Res = true;
                    }
                    else if ((B_Recieved[2] & 0x80) != 0x80)
                    {
                        Cur_DeviceStatus = DevicesStatus.Ctrl_Only;
                        Res = true;
                    }
                }
            }

            return Res;
        }

        // 获取亮度值（0-100），并获取系统状态和温度值
        public static Boolean Get_Intensity(out Byte Brightness_Value, out Int32 Temperature_Value1, out Int32 Temperature_Value2)
        {
            // The defaults, -55 with a fraction of 0, mean no reading was taken. Brightness and
            // status follow the one-argument overload, except that SimplifySynchronization here
            // can also yield CtrlAndDis, when bit 7 is clear and byte 1 is 0xF0.
            Brightness_Value = 0;
            Temperature_Value1 = -55;
            Temperature_Value2 = 0;
            Boolean Res = false;
            Byte Command = 0x46;
            Byte[] B_Content = new Byte[0];

            Byte[] B_Recieved = SendCmdEx(FrmMain.HardWare_Info[0], FrmMain.CtrAddr[0], Command, B_Content, 0);
            if (B_Recieved.Length == 5)
            {
                if (Ctr_Type == ProcessorType.SimplifySynchronization)
                {
                    if ((B_Recieved[2] & 0x80) == 0x80)
                    {
                        Brightness_Value = (Byte)((B_Recieved[2] & 0x7F) * 2);
                        Cur_DeviceStatus = DevicesStatus.All_Device;
                        Res = true;
                    }
                    else if ((B_Recieved[1] == 0xF0) && ((B_Recieved[2] & 0x80) != 0x80))
                    {
                        Cur_DeviceStatus = DevicesStatus.CtrlAndDis;
                        Res = true;
                    }
                    else
                    {
                        Cur_DeviceStatus = DevicesStatus.Ctrl_Only;
                        Res = true;
                    }
                }

                if (Ctr_Type == ProcessorType.Synchronization)
                {
                    if ((B_Recieved[1] == 0xF0) && ((B_Recieved[2] & 0x80) == 0x80))
                    {
                        Brightness_Value = (Byte)((B_Recieved[2] & 0x7F) * 2);
                        Cur_DeviceStatus = DevicesStatus.All_Device;
                        Res = true;
                    }
                    else if ((B_Recieved[1] == 0xF0) && ((B_Recieved[2] & 0x80) != 0x80))
                    {
                        Cur_DeviceStatus = DevicesStatus.CtrlAndDis;
                        Res = true;
                    }
                    else
                    {
                        Cur_DeviceStatus = DevicesStatus.Ctrl_Only;
                        Res = true;
                    }

                // Temperature is parsed only in the Synchronization branch. Bytes 3 and 4 form a
                // 15-bit value; bit 7 of byte 4 marks it present and bit 6 marks it negative.
                if ((B_Recieved[1] == 0xF0) && ((B_Recieved[4] & 0x80) == 0x80))
                {
                    if ((B_Recieved[4] & 0x40) == 0x40)
                    {
                        Res = true;
                        // Negative case: 32767 minus the value, plus 1, shifted right by 4.
                        // Example: bytes F0 FF give 0xF0 + 0x7F * 256 = 32752; 32767 - 32752 + 1 =
                        // 16; 16 >> 4 = 1, so -1. The shift is integer arithmetic, so
                        // Temperature_Value2 comes out 0 here.
                        Single tmpTemp = (((32767 - (B_Recieved[3] + ((B_Recieved[4] & 0x7F) * 256))) + 1) >> 4);
                        tmpTemp = -1 * tmpTemp;
                        Temperature_Value1 = ((int)tmpTemp);
                        Temperature_Value2 = (int)((Temperature_Value1 - tmpTemp)*10);
                    }
                    else
                    {
                        // Positive case: the whole part is byte 3's high nibble plus the low 3
                        // bits of byte 4 shifted up by 4, and Temperature_Value2 is byte 3's low
                        // nibble as it stands. Example: 91 81 gives 9 + 16 = 25 with a fraction
                        // value of 1.
                        Temperature_Value1 = (B_Recieved[3] >> 4) + (((B_Recieved[4] & 0x07)) << 4);
                        Temperature_Value2 = B_Recieved[3] & 0x0F;
                        Res = true;
                    }
                }
                }
            }

            return Res;
        }

        // 获取温度值
        public static Boolean Get_Temperature(out Single Temperature_Value)
        {
            // Command 0x43 through SendCmd_Byte, expecting {0xF0, low, high} with bit 7 of high
            // set. Bit 6 of high selects the sign.
            Temperature_Value = 0f;
            Boolean Res = false;
            Byte Command = 0x43;
            Byte[] B_Content = new Byte[0];

            Byte[] B_Recieved = SendCmd_Byte(FrmMain.HardWare_Info[0], FrmMain.CtrAddr[0], Command, B_Content, 0);
            if ((B_Recieved.Length == 3) && (B_Recieved[0] == 0xF0) && ((B_Recieved[2] & 0x80) == 0x80))
            {
                if ((B_Recieved[2] & 0x40) == 0)
                {
                    Res = true;
                    // Bit 6 clear: the 15-bit value shifted right by 4. Example: 90 81 gives
                    // 0x0190 = 400, and 400 >> 4 = 25. Bit 6 set uses the same complement formula
                    // as Get_Intensity, so F0 FF gives -1. Only whole degrees come out, because
                    // the shift works on integers.
                    Temperature_Value = ((B_Recieved[1] + ((B_Recieved[2] & 0x7F) * 256)) >> 4);
                }
                else
                {
                    Res = true;
                    Temperature_Value = ((((32767 - (B_Recieved[1] + ((B_Recieved[2] & 0x7F) * 256))) + 1) >> 4));
                    Temperature_Value = -1 * Temperature_Value;
                }
            }

            return Res;
        }

        // 获取门状态
        public static Boolean Get_PortState(out Byte PortState_Value)
        {
            // Command 0x42 through SendCmdDoor, written byte by byte without the preamble. Success
            // needs exactly {0xF0, state}; otherwise the out value stays 0xFF.
            PortState_Value = 0xFF;
            Boolean Res = false;
            Byte Command = 0x42;
            Byte[] B_Content = new Byte[0];
            Byte[] B_Recieved = SendCmdDoor(FrmMain.HardWare_Info[0], FrmMain.CtrAddr[0], Command, B_Content, 0);
            if ((B_Recieved.Length == 2) && (B_Recieved[0] == 0xF0))
            {
                PortState_Value = B_Recieved[1];
                Res = true;
            }
            return Res;
        }

        // 删除系统状态信息
        public static Boolean DeleteSystemStatus()
        {
            // Command 0x5A through SendCmdStatus, which looks the address up from the device;
            // success is a single returned 0xF0.
            Boolean Res = false;
            Byte Command = 0x5A;
            Byte[] B_Content = new Byte[0];
            Byte[] B_Recieved = SendCmdStatus(FrmMain.HardWare_Info[0], Command, B_Content, 0);
            if ((B_Recieved.Length == 1) && (B_Recieved[0] == 0xF0))
            {
                Res = true;
            }
            return Res;
        }
        
        // 获取系统状态
        public static Boolean Get_SystemStatus(out Byte PortState_Value)
        {
            // Command 0x58 through SendCmd_Byte. States 1 and 2 start ThreadWarn.DoWork on a new
            // thread, show a modal warning using prompt 24 or 25 as both text and caption, abort
            // the thread if it is still running once the box returns OK, and then send
            // DeleteSystemStatus. Any well-formed reply counts as success, whatever the state.
            PortState_Value = 0xFF;
            Boolean Res = false;
            Byte Command = 0x58;
            Byte[] B_Content = new Byte[0];

            Byte[] B_Recieved = SendCmd_Byte(FrmMain.HardWare_Info[0], FrmMain.CtrAddr[0], Command, B_Content, 0);

            if ((B_Recieved.Length == 2) && (B_Recieved[0] == 0xF0))
            {
                PortState_Value = B_Recieved[1];
                if(PortState_Value == 1)
                {
                    ThreadStart tmpThreadStart = new ThreadStart(ThreadWarn.DoWork);
                    Thread tmpThread = new Thread(tmpThreadStart);
                    tmpThread.Start();
                    DialogResult res= MessageBox.Show(FrmMain.AryList_Prompt[24].ToString(), FrmMain.AryList_Prompt[24].ToString(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    if (res == DialogResult.OK)
                    {
                        if (tmpThread.IsAlive)
                            tmpThread.Abort();
                    }
                    
                    // SendCmd_Byte has already cleared the busy flag, so this call is not blocked.
                    // A failed first attempt gets one more try, whose result is not checked.
                    if (!DeleteSystemStatus())
                    {
                        DeleteSystemStatus();
                    }
                    
                }
                if(PortState_Value == 2)
                {
                    ThreadStart tmpThreadStart = new ThreadStart(ThreadWarn.DoWork);
                    Thread tmpThread = new Thread(tmpThreadStart);
                    tmpThread.Start();
                    DialogResult res= MessageBox.Show(FrmMain.AryList_Prompt[25].ToString(), FrmMain.AryList_Prompt[25].ToString(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    if (res == DialogResult.OK)
                    {
                        if (tmpThread.IsAlive)
                            tmpThread.Abort();
                    }
                    
                    if (!DeleteSystemStatus())
                    {
                        DeleteSystemStatus();
                    }
                }
                Res = true;
            }

            return Res;
        }

        // 获取箱体状态
        public static Boolean Get_BoxStatus(out Byte PortState_Value)
        {
            // Command 0x59 with two zero content bytes through SendCmdDoor. Any nonzero state
            // shows the warning with prompt 26; unlike Get_SystemStatus, nothing is cleared
            // afterwards.
            PortState_Value = 0xFF;
            Boolean Res = false;
            Byte Command = 0x59;
            Byte[] B_Content = new Byte[2];
            B_Content[0] = 0;
            B_Content[1] = 0;
            Byte[] B_Recieved = SendCmdDoor(FrmMain.HardWare_Info[0], FrmMain.CtrAddr[0], Command, B_Content, 0);
            if ((B_Recieved.Length == 2) && (B_Recieved[0] == 0xF0))
            {
                PortState_Value = B_Recieved[1];
                if(PortState_Value != 0)
                {
                    ThreadStart tmpThreadStart = new ThreadStart(ThreadWarn.DoWork);
                    Thread tmpThread = new Thread(tmpThreadStart);
                    tmpThread.Start();
                    DialogResult res= MessageBox.Show(FrmMain.AryList_Prompt[26].ToString(), FrmMain.AryList_Prompt[26].ToString(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    if (res == DialogResult.OK)
                    {
                        if (tmpThread.IsAlive)
                            tmpThread.Abort();
                    }
                }
                Res = true;
            }
            return Res;
        }

        // 获取机柜状态
        public static Boolean Get_CabinetStatus(out Byte PortState_Value)
        {
            // Sends the same command 0x42 as Get_PortState. Only bit 0x04 of the state raises the
            // warning, with prompt 25 as text and prompt 24 as caption.
            PortState_Value = 0xFF;
            Boolean Res = false;
            Byte Command = 0x42;
            Byte[] B_Content = new Byte[0];
            Byte[] B_Recieved = SendCmdDoor(FrmMain.HardWare_Info[0], FrmMain.CtrAddr[0], Command, B_Content, 0);
            if ((B_Recieved.Length == 2) && (B_Recieved[0] == 0xF0))
            {
                PortState_Value = B_Recieved[1];
                if((PortState_Value & 0x04) == 0x04)
                {
                    ThreadStart tmpThreadStart = new ThreadStart(ThreadWarn.DoWork);
                    Thread tmpThread = new Thread(tmpThreadStart);
                    tmpThread.Start();
                    DialogResult res= MessageBox.Show(FrmMain.AryList_Prompt[25].ToString(), FrmMain.AryList_Prompt[24].ToString(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    if (res == DialogResult.OK)
                    {
                        if (tmpThread.IsAlive)
                            tmpThread.Abort();
                    }
                    
                }
                Res = true;
            }
            return Res;
        }

        // 获取亮度控制信息
        public static Byte[] Get_Intensity_Timer()
        {
            // SendCmd_Byte's result starts with the 0xF0 status. This drops that first byte and
            // returns the rest, so {0xF0, a, b} becomes {a, b}; one byte or none gives an empty
            // array.
            Byte[] Data_Return = new Byte[0];
            Byte Command = 0x47;
            Byte[] B_Content = new Byte[0];
            Byte[] B_Recieved = SendCmd_Byte(FrmMain.HardWare_Info[0], FrmMain.CtrAddr[0], Command, B_Content, 0);
            if (B_Recieved.Length > 1)
            {
                Data_Return = new Byte[B_Recieved.Length - 1];
                for (Int32 i = 0; i < B_Recieved.Length - 1; i++)
                {
                    Data_Return[i] = B_Recieved[i + 1];
                }
            }
            return Data_Return;
        }

        // 获取主控箱时间
        public static Byte[] Get_Time()
        {
            // Command 0x48; the leading status byte is dropped as in Get_Intensity_Timer.
            Byte[] Data_Return = new Byte[0];
            Byte Command = 0x48;
            Byte[] B_Content = new Byte[0];
            Byte[] B_Recieved = SendCmd_Byte(FrmMain.HardWare_Info[0], FrmMain.CtrAddr[0], Command, B_Content, 0);
            if (B_Recieved.Length > 1)
            {
                Data_Return = new Byte[B_Recieved.Length - 1];
                for (Int32 i = 0; i < B_Recieved.Length - 1; i++)
                {
                    Data_Return[i] = B_Recieved[i + 1];
                }
            }
            return Data_Return;
        }

        // 获取输入信号状态
        public static Byte[] Get_VideoType()
        {
            // Command 0x4B; the leading status byte is dropped in the same way.
            Byte[] Data_Return = new Byte[0];
            Byte Command = 0x4B;
            Byte[] B_Content = new Byte[0];
            Byte[] B_Recieved = SendCmd_Byte(FrmMain.HardWare_Info[0], FrmMain.CtrAddr[0], Command, B_Content, 0);
            if (B_Recieved.Length > 1)
            {
                Data_Return = new Byte[B_Recieved.Length - 1];
                for (Int32 i = 0; i < B_Recieved.Length - 1; i++)
                {
                    Data_Return[i] = B_Recieved[i + 1];
                }
            }
            return Data_Return;
        }

        // 获取DVI信号输入状态
        public static Byte[] Get_DVIInfor()
        {
            // Command 0x4C; the leading status byte is dropped in the same way.
            Byte[] Data_Return = new Byte[0];
            Byte Command = 0x4C;
            Byte[] B_Content = new Byte[0];
            Byte[] B_Recieved = SendCmd_Byte(FrmMain.HardWare_Info[0], FrmMain.CtrAddr[0], Command, B_Content, 0);
            if (B_Recieved.Length > 1)
            {
                Data_Return = new Byte[B_Recieved.Length - 1];
                for (Int32 i = 0; i < B_Recieved.Length - 1; i++)
                {
                    Data_Return[i] = B_Recieved[i + 1];
                }
            }
            return Data_Return;
        }

        // 获取LED模组数
        public static Byte[] Get_LEDModuleCount()
        {
            // Returns the three bytes unchanged, status 0xF0 first; any other length gives an
            // empty array.
            Byte[] Data_Return = new Byte[0];
            Byte Command = 0x49;
            Byte[] B_Content = new Byte[0];
            Byte[] B_Recieved = SendCmd_Byte(FrmMain.HardWare_Info[0], FrmMain.CtrAddr[0], Command, B_Content, 0);
            if (B_Recieved.Length == 3)
            {
                Data_Return = B_Recieved;
            }
            return Data_Return;
        }

        // 获取输出控箱会话状态
        public static Byte[] Get_DevCtrlState()
        {
            // Needs exactly {0xF0, value} and returns {value}.
            Byte[] Data_Return = new Byte[0];
            Byte Command = 0x45;
            Byte[] B_Content = new Byte[0];
            Byte[] B_Recieved = SendCmd_Byte(FrmMain.HardWare_Info[0], FrmMain.CtrAddr[0], Command, B_Content, 0);
            if ((B_Recieved.Length == 2) && (B_Recieved[0] == 0xF0))
            {
                Data_Return = new Byte[1];
                Data_Return[0] = B_Recieved[1];
            }

            return Data_Return;
        }

        // 设置输出控箱会话状态
        public static Boolean Set_DevCtrlState(Byte B_Content)
        {
            // Always goes through SendCmd to FrmMain.CtrAddr[0] with command 0x29, whatever
            // Ctr_Type is.
            Byte Ctrl_Device_ID = FrmMain.HardWare_Info[0];
            Byte Command = 0x29;
            Byte[] B_Content1 = new Byte[1] { B_Content };

            Boolean Res = SendCmd(Ctrl_Device_ID, FrmMain.CtrAddr[0], Command, B_Content1, 8, 0);
            return Res;
        }
        // 设置校正好的数据
        public static Boolean Set_Adjust_Info(Byte[] B_Content)
        {
            // Command 0x05, dispatched by controller type as in Set_TestPattern.
            Byte Ctrl_Device_ID = FrmMain.HardWare_Info[0];
            Byte Command = 0x05;
            Boolean Res = false;
            if (Ctr_Type == ProcessorType.Offline)
            {
                Res = SendCmd(FrmMain.HardWare_Info[0], FrmMain.CtrAddr[0], Command, B_Content, 8, 0);
            }

            if (Ctr_Type == ProcessorType.Synchronization)
            {
                Res = SendUDPCmd(FrmMain.HardWare_Info[0], 0xFF, Command, B_Content, 8, 0);
            }

            if (Ctr_Type == ProcessorType.SimplifySynchronization)
            {
                Res = SendUDPCmd(FrmMain.HardWare_Info[0], 0xFF, Command, B_Content, 8, 0);
            }
            // The 500 ms pause runs even when no branch sent anything.
            System.Threading.Thread.Sleep(500);
           return Res;
        }
        // 设置亮度矫正好的数据
        public static Boolean Set_Intensity_Info(Byte[] B_Content)
        {
            // Command 0x0F, with the same dispatch and trailing 500 ms pause as Set_Adjust_Info.
            Byte Ctrl_Device_ID = FrmMain.HardWare_Info[0];
            Byte Command = 0x0F;
            Boolean Res = false;
            if (Ctr_Type == ProcessorType.Offline)
            {
                Res = SendCmd(FrmMain.HardWare_Info[0], FrmMain.CtrAddr[0], Command, B_Content, 8, 0);
            }

            if (Ctr_Type == ProcessorType.Synchronization)
            {
                Res = SendUDPCmd(FrmMain.HardWare_Info[0], 0xFF, Command, B_Content, 8, 0);
            }

            if (Ctr_Type == ProcessorType.SimplifySynchronization)
            {
                Res = SendUDPCmd(FrmMain.HardWare_Info[0], 0xFF, Command, B_Content, 8, 0);
            }
            System.Threading.Thread.Sleep(500);
            return Res;
        }
        /// <summary>
        /// Command 0x0A, with the same dispatch and trailing pause as Set_Adjust_Info.
        /// </summary>
        public static Boolean Set_Adjust_Info_Auto(Byte[] B_Content)
        {
            Byte Ctrl_Device_ID = FrmMain.HardWare_Info[0];
            Byte Command = 0x0A;
            Boolean Res = false;
            if (Ctr_Type == ProcessorType.Offline)
            {
                Res = SendCmd(FrmMain.HardWare_Info[0], FrmMain.CtrAddr[0], Command, B_Content, 8, 0);
            }

            if (Ctr_Type == ProcessorType.Synchronization)
            {
                Res = SendUDPCmd(FrmMain.HardWare_Info[0], 0xFF, Command, B_Content, 8, 0);
            }

            if (Ctr_Type == ProcessorType.SimplifySynchronization)
            {
                Res = SendUDPCmd(FrmMain.HardWare_Info[0], 0xFF, Command, B_Content, 8, 0);
            }
            System.Threading.Thread.Sleep(500);
            return Res;
        }
        // 设置视频输入的源缩放
        public static Boolean Set_Video_Scale(Byte[] B_Content)
        {
            // Command 0x04. Unlike most wrappers, Synchronization here sends to FrmMain.CtrAddr[0]
            // instead of 0xFF, while SimplifySynchronization still uses 0xFF.
            Byte Ctrl_Device_ID = FrmMain.HardWare_Info[0];
            Byte Command = 0x04;
            Boolean Res = false;
            if ((Ctr_Type == ProcessorType.Offline))
            {
                Res = SendCmd(FrmMain.HardWare_Info[0], FrmMain.CtrAddr[0], Command, B_Content, 8, 0);
            }

            if ((Ctr_Type == ProcessorType.Synchronization))
            {
                Res = SendUDPCmd(FrmMain.HardWare_Info[0], FrmMain.CtrAddr[0], Command, B_Content, 8, 0);
            }

            if ((Ctr_Type == ProcessorType.SimplifySynchronization))
            {
                Res = SendUDPCmd(FrmMain.HardWare_Info[0], 0xFF, Command, B_Content, 8, 0);
            }

            return Res;
        }

        // 设置视频输入的源缩放
        public static Boolean Set_Video_Scale(Byte[] B_Content, Int32 i_CntReturnBytes)
        {
            // Accepts only the 12-byte block from Get_Cur_Scale(i_H, i_V) or the 16-byte block
            // from its three-argument overload; any other length returns false without sending. In
            // this overload Synchronization uses address 0xFF.
            if ((B_Content.Length != 12) && (B_Content.Length != 16))
            {
                return false;
            }

            Byte Ctrl_Device_ID = FrmMain.HardWare_Info[0];
            Byte Command = 0x04;
            Boolean Res = false;
            if ((Ctr_Type == ProcessorType.Offline))
            {
                Res = SendCmd(FrmMain.HardWare_Info[0], FrmMain.CtrAddr[0], Command, B_Content, 8, 0);
            }

            if ((Ctr_Type == ProcessorType.Synchronization))
            {
                Res = SendUDPCmd(FrmMain.HardWare_Info[0], 0xFF, Command, B_Content, 8, 0);
            }

            if ((Ctr_Type == ProcessorType.SimplifySynchronization))
            {
                Res = SendUDPCmd(FrmMain.HardWare_Info[0], 0xFF, Command, B_Content, 8, 0);
            }

            return Res;
        }

        // 设置视频输入的位置
        public static Boolean Set_Position(Byte[] B_Content)
        {
            // Exactly 6 bytes are required. The clamped values go into a copy, so the caller's
            // array is left unchanged.
            if (B_Content.Length != 6)
            {
                return false;
            }

            Byte[] B_Content1 = new Byte[6];
            // The first two values are 16-bit little-endian. Anything above 1024 in the first is
            // replaced by 1024 (00 04), anything above 768 in the second by 768 (00 03).
            if (B_Content[0] + B_Content[1] * 256 > 1024)
            {
                B_Content1[0] = 0x00;
                B_Content1[1] = 0x04;
            }
            else
            {
                B_Content1[0] = B_Content[0];
                B_Content1[1] = B_Content[1];
            }
            if (B_Content[2] + B_Content[3] * 256 > 768)
            {
                B_Content1[2] = 0x00;
                B_Content1[3] = 0x03;
            }
            else
            {
                B_Content1[2] = B_Content[2];
                B_Content1[3] = B_Content[3];
            }
            // The last two bytes are capped at 127 and 95.
            if (B_Content[4] > 127)
            {
                B_Content1[4] = 127;
            }
            else
            {
                B_Content1[4] = B_Content[4];
            }
            if (B_Content[5] > 95)
            {
                B_Content1[5] = 95;
            }
            else
            {
                B_Content1[5] = B_Content[5];
            }


            Byte Ctrl_Device_ID = FrmMain.HardWare_Info[0];
            Byte Command = 0x03;
            Boolean Res = false;

            // All three controller types go through SendCmd with address 0xFF; this wrapper has no
            // SendUDPCmd path.
            if ((Ctr_Type == ProcessorType.Offline))
            {
                Res = SendCmd(FrmMain.HardWare_Info[0], 0xFF, Command, B_Content1, 8, 0);
            }

            if ((Ctr_Type == ProcessorType.Synchronization))
            {
                Res = SendCmd(FrmMain.HardWare_Info[0], 0xFF, Command, B_Content1, 8, 0);
            }

            if ((Ctr_Type == ProcessorType.SimplifySynchronization))
            {
                Res = SendCmd(FrmMain.HardWare_Info[0], 0xFF, Command, B_Content1, 8, 0);
            }

            return Res;

        }

        // 显示发送和接收
        public static void Show_Debug(Form MyForm)
        {
            // Only when FrmMain.B_Debug is on, puts the last exchange's S: and R: text into the
            // form's title bar.
            if (FrmMain.B_Debug)
            {
                MyForm.Text = Str_Cmd_Send_Recieve;
            }
        }

        // 切换视频通道
        public static Boolean Set_LED_Input(Byte Cur_Input)
        {
            // Command 0x02 with the input number as the single content byte; for input 1 the frame
            // ends 01 00 02 01 02.
            Byte Command = 0x02;
            Byte[] B_Content = new Byte[1] { Cur_Input };
            Boolean Res = false;

            if ((Ctr_Type == ProcessorType.Offline))
            {
                Res = SendCmd(FrmMain.HardWare_Info[0], FrmMain.CtrAddr[0], Command, B_Content, 8, 0);
            }

            if ((Ctr_Type == ProcessorType.Synchronization))
            {
                Res = SendUDPCmd(FrmMain.HardWare_Info[0], 0xFF, Command, B_Content, 8, 0);
            }

            if ((Ctr_Type == ProcessorType.SimplifySynchronization))
            {
                Res = SendUDPCmd(FrmMain.HardWare_Info[0], 0xFF, Command, B_Content, 8, 0);
            }

            return Res;
        }

        // 比较数组内容
        public static Boolean Compare_bytes(Byte[] bytes1, Byte[] bytes2)
        {
            // True when the lengths match and every byte is equal. The scan continues after a
            // mismatch rather than stopping; two empty arrays compare equal, and a null argument
            // throws.
            Boolean b_Res = true;
            if (bytes1.Length != bytes2.Length)
            {
                b_Res = false;
            }
            else
            {
                for (Int32 i = 0; i < bytes1.Length; i++)
                {
                    if (bytes1[i] != bytes2[i])
                    {
                        b_Res = false;
                    }
                }
            }

            return b_Res;
        }

        // 比较前部分是否相等
        public static Boolean Compare_bytes(Byte[] bytes1, Byte[] bytes2, Int32 EndIndex)
        {
            // The lengths must still match in full, and only the first EndIndex bytes are
            // compared. EndIndex 0 gives true for any equal-length pair; an EndIndex past the
            // length throws IndexOutOfRangeException once reached.
            Boolean b_Res = true;
            if (bytes1.Length != bytes2.Length)
            {
                b_Res = false;
            }
            else
            {
                for (Int32 i = 0; i < EndIndex; i++)
                {
                    if (bytes1[i] != bytes2[i])
                    {
                        b_Res = false;
                    }
                }
            }

            return b_Res;
        }

        private static Byte[] Send_Detect_Device_Command()
        {
            // Builds the fixed frame with command 0xF9 and no content, addressed FF FF; its
            // checksum 0xF8 follows the usual rule of 0xF9 minus 1. Data_Send starts at 0xAA, so
            // it is written whole after the preamble. The returned 8-byte copy puts the 0x55 back
            // in front; DeleteAddr ignores it.
            Byte[] Cmd_Start = new Byte[1] { 0x55 };
            Byte[] Data_Send = new Byte[7];
            Byte[] Data_MergedSend = new Byte[8];

            Cmd_Start[0] = 0x55;

            // 向下传数据
            Data_Send[0] = 0xAA;
            Data_Send[1] = 0xFF;
            Data_Send[2] = 0xFF;
            Data_Send[3] = 0x00;
            Data_Send[4] = 0x00;
            Data_Send[5] = 0xF9;
            Data_Send[6] = 0xF8;

            Data_MergedSend[0] = Cmd_Start[0];
            Data_MergedSend[1] = Data_Send[0];
            Data_MergedSend[2] = Data_Send[1];
            Data_MergedSend[3] = Data_Send[2];
            Data_MergedSend[4] = Data_Send[3];
            Data_MergedSend[5] = Data_Send[4];
            Data_MergedSend[6] = Data_Send[5];
            Data_MergedSend[7] = Data_Send[6];

            MySerialPort.DiscardOutBuffer();
            MySerialPort.DiscardInBuffer();
            Thread.Sleep(100);
            MySerialPort.Write(Const_Command, 0, Const_Command.Length);
            MySerialPort.Write(Data_Send, 0, Data_Send.Length);

            return Data_MergedSend;
        }

        /// <summary>
        /// 获得已经设置的地址的控制器
        /// </summary>
        /// <param name="CtrAddress">地址</param>
        /// <returns></returns>
        private static Byte[] Send_DetectDeviceCommand(Byte[] CtrAddress)
        {
            // Same as Send_Detect_Device_Command, but with command 0xFE and one content byte, the
            // controller number to probe. The checksum is 0xFE plus that byte minus 1, so number 1
            // gives 0xFE. Callers only turn the returned 9-byte copy into hex text.
            Byte[] Cmd_Start = new Byte[1] { 0x55 };
            Byte[] Data_Send = new Byte[8];
            Byte[] Data_MergedSend = new Byte[9];

            Byte FCS = 0;

            Cmd_Start[0] = 0x55;

            // 向下传数据
            Data_Send[0] = 0xAA;
            Data_Send[1] = 0xFF;
            Data_Send[2] = 0xFF;
            Data_Send[3] = 0x01;
            Data_Send[4] = 0x00;
            Data_Send[5] = 0xFE;
            Data_Send[6] = CtrAddress[0];
            FCS = (Byte)(Data_Send[5] + Data_Send[6]);
            FCS--;
            Data_Send[7] = FCS;

            Data_MergedSend[0] = Cmd_Start[0];
            Data_MergedSend[1] = Data_Send[0];
            Data_MergedSend[2] = Data_Send[1];
            Data_MergedSend[3] = Data_Send[2];
            Data_MergedSend[4] = Data_Send[3];
            Data_MergedSend[5] = Data_Send[4];
            Data_MergedSend[6] = Data_Send[5];
            Data_MergedSend[7] = Data_Send[6];
            Data_MergedSend[8] = Data_Send[7];

            MySerialPort.DiscardOutBuffer();
            MySerialPort.DiscardInBuffer();
            Thread.Sleep(100);
            MySerialPort.Write(Const_Command, 0, Const_Command.Length);
            MySerialPort.Write(Data_Send, 0, Data_Send.Length);

            return Data_MergedSend;
        }

        private static void Set_HardWare_Config()
        {

            FrmMain.HardWare_Info[0] = 0;  // 主设备控制地址为0
        }
        private static void Clear_HardWare_info()
        {
            FrmMain.HardWare_Info[0] = 0;
        }

        /// <summary>
        /// 搜索控制器
        /// </summary>
        public static void SearchProcessor()
        {
            // Every search starts from a clean slate: no device, demo off, HardWare_Info[0] and
            // CtrAddr[0] zero, and CtrNum 1, which DetectDevice raises by one per controller
            // found.
            Cur_DeviceStatus = DevicesStatus.None_Device;
            IsDemoVersion = false;

            FrmMain.HardWare_Info[0] = 0;
            FrmMain.CtrAddr[0] = 0;
            FrmMain.CtrNum = 1;

            DetectProcess();//第一搜索

            // Nothing found: demo mode is switched on straight away, and unless FrmMain.auto is
            // set the search ends here.
            if (Cur_DeviceStatus == DevicesStatus.None_Device)
            {
                if ((Cur_DeviceStatus == DevicesStatus.None_Device) || (Cur_DeviceStatus == DevicesStatus.Serial_Fail))
                {
                    IsDemoVersion = true;
                }

                if (!FrmMain.auto)
                {
                    return;
                }

                Application.DoEvents();
                Thread.Sleep(1000);

                // One more try on the current port after a one-second pause, then every reported
                // port in turn. A port that fails to open is skipped, because DetectProcess
                // returns at once on Serial_Fail.
                DetectProcess();
                if (Cur_DeviceStatus == DevicesStatus.None_Device)//第二次搜索
                {
                    String[] Str_Ports = SerialPort.GetPortNames();
                    for (int i = 0; i < Str_Ports.Length; i++)
                    {
                        OpenSerialPort(Str_Ports[i]);
                        Application.DoEvents();
                        Thread.Sleep(1000);
                        DetectProcess();
                        // The first port that produces any of the four found-device states becomes
                        // FrmMain.S_PortName, and the loop stops there.
                        if ((Cur_DeviceStatus == DevicesStatus.All_Device) || (Cur_DeviceStatus == DevicesStatus.Ctrl_Only) ||
                            (Cur_DeviceStatus == DevicesStatus.CtrlAndDis) || (Cur_DeviceStatus == DevicesStatus.CtrlAndBri))
                        {
                            FrmMain.S_PortName = Str_Ports[i];
                            break;
                        }
                    }
                }
            }

            // For both synchronisation types, CtrAddr is rebuilt as 1, 2, ... up to CtrNum. CtrNum
            // ends one past the number of controllers found, so one controller gives {1, 2}.
            if (Ctr_Type == ProcessorType.Synchronization)
            {
                FrmMain.CtrAddr = new Byte[FrmMain.CtrNum];
                for (Int32 i = 0; i < FrmMain.CtrNum; i++)
                {
                    FrmMain.CtrAddr[i] = (Byte)(i + 1);
                }
            }

            if (Ctr_Type == ProcessorType.SimplifySynchronization)
            {
                FrmMain.CtrAddr = new Byte[FrmMain.CtrNum];
                for (Int32 i = 0; i < FrmMain.CtrNum; i++)
                {
                    FrmMain.CtrAddr[i] = (Byte)(i + 1);
                }
            }

            if ((Cur_DeviceStatus == DevicesStatus.None_Device) || (Cur_DeviceStatus == DevicesStatus.Serial_Fail))
            {
                IsDemoVersion = true;
            }
        }

        /// <summary>
        /// 检测是否存在在线控制通讯箱控制器
        /// </summary>
        /// <returns></returns>
        public static void DetectProcess()
        {
            // First probe of a search: sends the 0xFE detection frame for controller CtrNum,
            // expects at least 20 bytes, skips through 55 AA and reads 18. Bits of the first byte
            // choose the controller type; then DeleteAddr is run, and on success DetectDevice.
            // Without a full reply nothing changes except the busy flag.
            if (Cur_DeviceStatus == DevicesStatus.Serial_Fail)
            {
                return;
            }

            IsComBusy = true;

            Byte[] B_Send = new Byte[1] { (Byte)FrmMain.CtrNum };
            Byte[] Cnt_Bytes = Send_DetectDeviceCommand(B_Send);
            String tmpStr = BytesToString(Cnt_Bytes);

            // On timeout the busy flag is cleared, but the method goes on; the byte count check
            // below then decides.
            if (!Wait_Com_Recieve(10, 10))
            {
                IsComBusy = false;
            }

            Byte[] Data_Return;
            // 20 bytes must already be waiting: the 2 of 55 AA plus the 18 read below.
            if (MySerialPort.BytesToRead >= 20)
            {
                Fix_RecievedD();
                Wait_Com_Recieve(18, 10);
                if (MySerialPort.BytesToRead >= 18)
                {
                    Data_Return = new Byte[18];
                    MySerialPort.Read(Data_Return, 0, 18);
                    tmpStr = BytesToString(Data_Return);

                    // Order matters: 0x50 includes the 0x10 bit, so the Offline test has to come
                    // before Synchronization. Examples: 0x51 is Offline, 0x11 Synchronization,
                    // 0x21 SimplifySynchronization, and 0x30 counts as Synchronization because bit
                    // 0x10 is set.
                    if ((Data_Return[0] & 0x50) == 0x50)//离线
                    {
                        FrmMain.HardWare_Info[0] = Data_Return[0];
                        Ctr_Type = ProcessorType.Offline;
                        // DeleteAddr is tried at most twice; only a confirmed 0xF9, 0xF0 reply
                        // leads on to DetectDevice.
                        if (DeleteAddr())
                        {
                            DetectDevice();
                        }
                        else if (DeleteAddr())
                        {
                            DetectDevice();
                        }
                    }
                    else if ((Data_Return[0] & 0x10) == 0x10)//同步
                    {
                        FrmMain.HardWare_Info[0] = Data_Return[0];
                        Ctr_Type = ProcessorType.Synchronization;
                        if (DeleteAddr())
                        {
                            DetectDevice();
                        }
                        else if (DeleteAddr())
                        {
                            DetectDevice();
                        }
                    }
                    else if ((Data_Return[0] & 0x20) == 0x20)//精简
                    {
                        FrmMain.HardWare_Info[0] = Data_Return[0];
                        Ctr_Type = ProcessorType.SimplifySynchronization;
                        if (DeleteAddr())
                        {
                            DetectDevice();
                        }
                        else if (DeleteAddr())
                        {
                            DetectDevice();
                        }
                    }
                }
            }

            IsComBusy = false;
        }

        /// <summary>
        /// 检测控制器
        /// </summary>
        /// <returns></returns>
        public static void DetectDevice()
        {
            // Finds controllers one number at a time. It sends the 0xFE probe for CtrNum; when a
            // reply passes its checksum, it records the type, status bits and 12 licence bytes,
            // raises CtrNum, shows the licence dialog and calls itself for the next number. The
            // recursion stops on FrmMain.cancle, a failed port, silence or a checksum mismatch.
            if (FrmMain.cancle)
            {
                return;
            }
            if (Cur_DeviceStatus == DevicesStatus.Serial_Fail)
            {
                return;
            }

            IsComBusy = true;

            Byte[] B_Send = new Byte[1] { (Byte)FrmMain.CtrNum };
            Byte[] Cnt_Bytes = Send_DetectDeviceCommand(B_Send);
            String tmpStr = BytesToString(Cnt_Bytes);

            if (!Wait_Com_Recieve(10, 10))
            {
                IsComBusy = false;
            }

            Byte[] Data_Return;
            Byte CRC_Cal = 0;
            // With at least 8 bytes, it resyncs on 55 AA and takes the first 5 bytes after it. If
            // their byte 4 is 0xF0, a 14-byte continuation is read next; otherwise the probe is
            // sent again and a 19-byte reply is expected.
            if (MySerialPort.BytesToRead >= 8)
            {
                Fix_RecievedD();
                Wait_Com_Recieve(18, 10);
                if (MySerialPort.BytesToRead >= 5)
                {
                    Data_Return = new Byte[5];
                    MySerialPort.Read(Data_Return, 0, 5);
                    tmpStr = BytesToString(Data_Return);

                    // Same bit order as in DetectProcess: 0x50 first, then 0x10, then 0x20.
                    if ((Data_Return[0] & 0x50) == 0x50)//离线
                    {
                        FrmMain.HardWare_Info[0] = Data_Return[0];

                        if (Data_Return[4] == 0xf0)
                        {
                            Byte[] B_TemExit = new Byte[0];
                            B_TemExit = Data_Return;
                            Data_Return = new Byte[14];
                            MySerialPort.Read(Data_Return, 0, 14);

                            Ctr_Type = ProcessorType.Offline;

                            // Check_Sum returns the negated sum, so 255 minus the two results
                            // equals the sum of continuation bytes 0 to 12 plus first-part bytes 3
                            // and 4, minus 1: the usual frame rule. If those bytes add up to 0x10,
                            // byte 13 must be 0x0F.
                            CRC_Cal = Check_Sum(Data_Return, 0, 12);
                            CRC_Cal = (Byte)(CRC_Cal + Check_Sum(B_TemExit, 3, 4));
                            CRC_Cal = (Byte)(255 - CRC_Cal);

                            if (CRC_Cal == Data_Return[13])
                            {
                                FrmMain.CtrNum++;
                                // CtrNum has just been raised, so CtrAddr[0] becomes the number
                                // that was probed.
                                FrmMain.CtrAddr[0] = (Byte)(FrmMain.CtrNum - 1);
                                for (Int32 i = 0; i < 12; i++)
                                {
                                    // Continuation bytes 1 to 12 are the licence. Their hex text
                                    // is added to FrmMain.ProcessorArrayList, which is cleared
                                    // first when CtrNum is 1.
                                    FrmMain.Prc_License[i] = Data_Return[i + 1];
                                }

                                if (FrmMain.CtrNum == 1)
                                {
                                    FrmMain.ProcessorArrayList.Clear();
                                    String Str_temp = BytesToString(FrmMain.Prc_License);
                                    FrmMain.ProcessorArrayList.Add(Str_temp);
                                }
                                else
                                {
                                    String Str_temp = BytesToString(FrmMain.Prc_License);
                                    FrmMain.ProcessorArrayList.Add(Str_temp);
                                }

                                // Status comes from continuation byte 0: bits 0x02 and 0x01
                                // together give All_Device, 0x02 alone CtrlAndDis, 0x01 alone
                                // CtrlAndBri, and neither Ctrl_Only.
                                if ((Data_Return[0] & 0x02) == 0x02)
                                {
                                    Cur_DeviceStatus = DevicesStatus.CtrlAndDis;
                                    if ((Data_Return[0] & 0x01) == 0x01)
                                    {
                                        Cur_DeviceStatus = DevicesStatus.All_Device;
                                    }
                                }
                                else
                                {
                                    Cur_DeviceStatus = DevicesStatus.Ctrl_Only;
                                    if ((Data_Return[0] & 0x01) == 0x01)
                                    {
                                        Cur_DeviceStatus = DevicesStatus.CtrlAndBri;
                                    }
                                }

                                IsDemoVersion = false;
                                // Clearing the flag before the dialog means port calls made while
                                // it is open are not turned away by Wait_Com_Free.
                                IsComBusy = false;
                                FrmMain.Show_LicenseDialogEx();
                                IsComBusy = false;
                                // Recurses for the next controller number, CtrNum having just been
                                // raised.
                                DetectDevice();
                            }
                        }
                    }
                    else if ((Data_Return[0] & 0x10) == 0x10)//同步
                    {
                        FrmMain.HardWare_Info[0] = Data_Return[0];
                        if (Data_Return[4] == 0xf0)
                        {
                            Byte[] B_TemExit = new Byte[0];
                            B_TemExit = Data_Return;
                            Data_Return = new Byte[14];
                            MySerialPort.Read(Data_Return, 0, 14);

                            Ctr_Type = ProcessorType.Synchronization;

                            CRC_Cal = Check_Sum(Data_Return, 0, 12);
                            CRC_Cal = (Byte)(CRC_Cal + Check_Sum(B_TemExit, 3, 4));
                            CRC_Cal = (Byte)(255 - CRC_Cal);

                            if (CRC_Cal == Data_Return[13])
                            {
                                for (Int32 i = 0; i < 12; i++)
                                {
                                    FrmMain.Prc_License[i] = Data_Return[i + 1];
                                }

                                if (FrmMain.CtrNum == 1)
                                {
                                    FrmMain.ProcessorArrayList.Clear();
                                    String Str_temp = BytesToString(FrmMain.Prc_License);
                                    FrmMain.ProcessorArrayList.Add(Str_temp);
                                }
                                else
                                {
                                    String Str_temp = BytesToString(FrmMain.Prc_License);
                                    FrmMain.ProcessorArrayList.Add(Str_temp);
                                }

                                FrmMain.CtrNum++;
                                FrmMain.CtrAddr[0] = (Byte)(FrmMain.CtrNum - 1);
                                if ((Data_Return[0] & 0x02) == 0x02)
                                {
                                    Cur_DeviceStatus = DevicesStatus.CtrlAndDis;
                                    if ((Data_Return[0] & 0x01) == 0x01)
                                    {
                                        Cur_DeviceStatus = DevicesStatus.All_Device;
                                    }
                                }
                                else
                                {
                                    Cur_DeviceStatus = DevicesStatus.Ctrl_Only;
                                    if ((Data_Return[0] & 0x01) == 0x01)
                                    {
                                        Cur_DeviceStatus = DevicesStatus.CtrlAndBri;
                                    }
                                }

                                IsDemoVersion = false;
                                IsComBusy = false;
                                FrmMain.Show_LicenseDialogEx();
                                IsComBusy = false;
                                DetectDevice();
                            }
                        }
                        else
                        {
                            // Byte 4 was not 0xF0: the probe is sent again, and if 21 bytes
                            // arrive, the 19 after 55 AA are read as one block, with bytes 3 to 17
                            // covered by the checksum in byte 18.
                            B_Send = new Byte[1] { (Byte)FrmMain.CtrNum };
                            Cnt_Bytes = Send_DetectDeviceCommand(B_Send);
                            tmpStr = BytesToString(Cnt_Bytes);

                            if (!Wait_Com_Recieve(10, 10))
                            {
                                IsComBusy = false;
                            }

                            CRC_Cal = 0;
                            if (MySerialPort.BytesToRead >= 21)
                            {
                                Fix_RecievedD();
                                Wait_Com_Recieve(19, 10);
                                if (MySerialPort.BytesToRead >= 19)
                                {
                                    Data_Return = new Byte[19];
                                    MySerialPort.Read(Data_Return, 0, 19);
                                    tmpStr = BytesToString(Data_Return);

                                    if ((Data_Return[0] & 0x50) == 0x50)//离线
                                    {
                                        Ctr_Type = ProcessorType.Offline;

                                        // 255 minus Check_Sum's negated sum is the plain sum minus
                                        // 1, which must match byte 18.
                                        CRC_Cal = Check_Sum(Data_Return, 3, 17);
                                        CRC_Cal = (Byte)(255 - CRC_Cal);
                                        if (CRC_Cal == Data_Return[18])
                                        {
                                            // In this form the device and address arrive
                                            // complemented and are inverted back, so a byte 0xEE
                                            // becomes 0x11. No recursion follows on this path.
                                            FrmMain.HardWare_Info[0] = (Byte)(~(Data_Return[0]));
                                            FrmMain.CtrAddr[0] = (Byte)(~(Data_Return[1]));
                                            for (Int32 i = 0; i < 12; i++)
                                            {
                                                FrmMain.Prc_License[i] = Data_Return[i + 6];
                                            }
                                            if (FrmMain.CtrNum == 1)
                                            {
                                                FrmMain.ProcessorArrayList.Clear();
                                                String Str_temp = BytesToString(FrmMain.Prc_License);
                                                FrmMain.ProcessorArrayList.Add(Str_temp);
                                            }
                                            else
                                            {
                                                String Str_temp = BytesToString(FrmMain.Prc_License);
                                                FrmMain.ProcessorArrayList.Add(Str_temp);
                                            }

                                            // Only bit 0x01 of byte 5 is looked at here: set gives
                                            // CtrlAndBri, clear gives Ctrl_Only.
                                            if ((Data_Return[5] & 0x01) == 0x01)
                                            {
                                                Cur_DeviceStatus = DevicesStatus.CtrlAndBri;
                                            }
                                            else
                                            {
                                                Cur_DeviceStatus = DevicesStatus.Ctrl_Only;
                                            }

                                            FrmMain.CtrNum++;
                                        }

                                    }
                                    else if ((Data_Return[0] & 0x10) == 0x10)//同步
                                    {
                                        Ctr_Type = ProcessorType.Synchronization;
                                        // Byte 1 must equal the controller number just probed, so
                                        // a reply carrying another number is ignored.
                                        if (Data_Return[1] == B_Send[0])
                                        {
                                            CRC_Cal = Check_Sum(Data_Return, 3, 17);
                                            CRC_Cal = (Byte)(255 - CRC_Cal);
                                            if (CRC_Cal == Data_Return[18])
                                            {
                                                FrmMain.HardWare_Info[0] = Data_Return[0];
                                                for (Int32 i = 0; i < 12; i++)
                                                {
                                                    FrmMain.Prc_License[i] = Data_Return[i + 6];
                                                }

                                                if (FrmMain.CtrNum == 1)
                                                {
                                                    FrmMain.ProcessorArrayList.Clear();
                                                    String Str_temp = BytesToString(FrmMain.Prc_License);
                                                    FrmMain.ProcessorArrayList.Add(Str_temp);
                                                }
                                                else
                                                {
                                                    String Str_temp = BytesToString(FrmMain.Prc_License);
                                                    FrmMain.ProcessorArrayList.Add(Str_temp);
                                                }


                                                FrmMain.CtrNum++;
                                                FrmMain.CtrAddr[0] = (Byte)(FrmMain.CtrNum - 1);
                                                if ((Data_Return[5] & 0x02) == 0x02)
                                                {
                                                    Cur_DeviceStatus = DevicesStatus.CtrlAndDis;
                                                    if ((Data_Return[5] & 0x01) == 0x01)
                                                    {
                                                        Cur_DeviceStatus = DevicesStatus.All_Device;
                                                    }
                                                }
                                                else
                                                {
                                                    Cur_DeviceStatus = DevicesStatus.Ctrl_Only;
                                                    if ((Data_Return[5] & 0x01) == 0x01)
                                                    {
                                                        Cur_DeviceStatus = DevicesStatus.CtrlAndBri;
                                                    }
                                                }

                                                IsDemoVersion = false;
                                                IsComBusy = false;
                                                FrmMain.Show_LicenseDialogEx();
                                                IsComBusy = false;
                                                DetectDevice();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if ((Data_Return[0] & 0x20) == 0x20)//精简
                    {
                        FrmMain.HardWare_Info[0] = Data_Return[0];
                        if (Data_Return[4] == 0xf0)
                        {
                            Byte[] B_TemExit = new Byte[0];
                            B_TemExit = Data_Return;
                            Data_Return = new Byte[14];
                            MySerialPort.Read(Data_Return, 0, 14);

                            Ctr_Type = ProcessorType.SimplifySynchronization;

                            CRC_Cal = Check_Sum(Data_Return, 0, 12);
                            CRC_Cal = (Byte)(CRC_Cal + Check_Sum(B_TemExit, 3, 4));
                            CRC_Cal = (Byte)(255 - CRC_Cal);

                            if (CRC_Cal == Data_Return[13])
                            {
                                for (Int32 i = 0; i < 12; i++)
                                {
                                    FrmMain.Prc_License[i] = Data_Return[i + 1];
                                }

                                if (FrmMain.CtrNum == 1)
                                {
                                    FrmMain.ProcessorArrayList.Clear();
                                    String Str_temp = BytesToString(FrmMain.Prc_License);
                                    FrmMain.ProcessorArrayList.Add(Str_temp);
                                }
                                else
                                {
                                    String Str_temp = BytesToString(FrmMain.Prc_License);
                                    FrmMain.ProcessorArrayList.Add(Str_temp);
                                }

                                FrmMain.CtrNum++;
                                FrmMain.CtrAddr[0] = (Byte)(FrmMain.CtrNum - 1);
                                // SimplifySynchronization maps only bit 0x01 of continuation byte
                                // 0: set gives All_Device, clear gives Ctrl_Only.
                                if ((Data_Return[0] & 0x01) == 0x01)
                                {
                                    Cur_DeviceStatus = DevicesStatus.All_Device;
                                }
                                else
                                {
                                    Cur_DeviceStatus = DevicesStatus.Ctrl_Only;
                                }

                                IsDemoVersion = false;
                                IsComBusy = false;
                                FrmMain.Show_LicenseDialogEx();
                                IsComBusy = false;
                                DetectDevice();
                            }
                        }
                        else
                        {
                            // Same retry read as in the Synchronization branch, this time also
                            // accepting a SimplifySynchronization reply.
                            B_Send = new Byte[1] { (Byte)FrmMain.CtrNum };
                            Cnt_Bytes = Send_DetectDeviceCommand(B_Send);
                            tmpStr = BytesToString(Cnt_Bytes);

                            if (!Wait_Com_Recieve(10, 10))
                            {
                                IsComBusy = false;
                            }

                            CRC_Cal = 0;
                            if (MySerialPort.BytesToRead >= 21)
                            {
                                Fix_RecievedD();
                                Wait_Com_Recieve(19, 10);
                                if (MySerialPort.BytesToRead >= 19)
                                {
                                    Data_Return = new Byte[19];
                                    MySerialPort.Read(Data_Return, 0, 19);
                                    tmpStr = BytesToString(Data_Return);

                                    if ((Data_Return[0] & 0x50) == 0x50)//离线
                                    {
                                        Ctr_Type = ProcessorType.Offline;

                                        CRC_Cal = Check_Sum(Data_Return, 3, 17);
                                        CRC_Cal = (Byte)(255 - CRC_Cal);
                                        if (CRC_Cal == Data_Return[18])
                                        {
                                            FrmMain.HardWare_Info[0] = (Byte)(~(Data_Return[0]));
                                            FrmMain.CtrAddr[0] = (Byte)(~(Data_Return[1]));
                                            for (Int32 i = 0; i < 12; i++)
                                            {
                                                FrmMain.Prc_License[i] = Data_Return[i + 6];
                                            }
                                            if (FrmMain.CtrNum == 1)
                                            {
                                                FrmMain.ProcessorArrayList.Clear();
                                                String Str_temp = BytesToString(FrmMain.Prc_License);
                                                FrmMain.ProcessorArrayList.Add(Str_temp);
                                            }
                                            else
                                            {
                                                String Str_temp = BytesToString(FrmMain.Prc_License);
                                                FrmMain.ProcessorArrayList.Add(Str_temp);
                                            }

                                            if ((Data_Return[5] & 0x01) == 0x01)
                                            {
                                                Cur_DeviceStatus = DevicesStatus.CtrlAndBri;
                                            }
                                            else
                                            {
                                                Cur_DeviceStatus = DevicesStatus.Ctrl_Only;
                                            }

                                            FrmMain.CtrNum++;
                                        }

                                    }
                                    else if ((Data_Return[0] & 0x10) == 0x10)//同步
                                    {
                                        Ctr_Type = ProcessorType.Synchronization;
                                        if (Data_Return[1] == B_Send[0])
                                        {
                                            CRC_Cal = Check_Sum(Data_Return, 3, 17);
                                            CRC_Cal = (Byte)(255 - CRC_Cal);
                                            if (CRC_Cal == Data_Return[18])
                                            {
                                                FrmMain.HardWare_Info[0] = Data_Return[0];
                                                for (Int32 i = 0; i < 12; i++)
                                                {
                                                    FrmMain.Prc_License[i] = Data_Return[i + 6];
                                                }
                                                if (FrmMain.CtrNum == 1)
                                                {
                                                    FrmMain.ProcessorArrayList.Clear();
                                                    String Str_temp = BytesToString(FrmMain.Prc_License);
                                                    FrmMain.ProcessorArrayList.Add(Str_temp);
                                                }
                                                else
                                                {
                                                    String Str_temp = BytesToString(FrmMain.Prc_License);
                                                    FrmMain.ProcessorArrayList.Add(Str_temp);
                                                }


                                                FrmMain.CtrNum++;
                                                FrmMain.CtrAddr[0] = (Byte)(FrmMain.CtrNum - 1);
                                                if ((Data_Return[5] & 0x02) == 0x02)
                                                {
                                                    Cur_DeviceStatus = DevicesStatus.CtrlAndDis;
                                                    if ((Data_Return[5] & 0x01) == 0x01)
                                                    {
                                                        Cur_DeviceStatus = DevicesStatus.All_Device;
                                                    }
                                                }
                                                else
                                                {
                                                    Cur_DeviceStatus = DevicesStatus.Ctrl_Only;
                                                    if ((Data_Return[5] & 0x01) == 0x01)
                                                    {
                                                        Cur_DeviceStatus = DevicesStatus.CtrlAndBri;
                                                    }
                                                }

                                                IsDemoVersion = false;
                                                IsComBusy = false;
                                                FrmMain.Show_LicenseDialogEx();
                                                IsComBusy = false;
                                                DetectDevice();
                                            }
                                        }
                                    }
                                    else if ((Data_Return[0] & 0x20) == 0x20)//精简
                                    {
                                        Ctr_Type = ProcessorType.SimplifySynchronization;
                                        if (Data_Return[1] == B_Send[0])
                                        {
                                            CRC_Cal = Check_Sum(Data_Return, 3, 17);
                                            CRC_Cal = (Byte)(255 - CRC_Cal);
                                            if (CRC_Cal == Data_Return[18])
                                            {
                                                FrmMain.HardWare_Info[0] = Data_Return[0];
                                                for (Int32 i = 0; i < 12; i++)
                                                {
                                                    FrmMain.Prc_License[i] = Data_Return[i + 6];
                                                }
                                                if (FrmMain.CtrNum == 1)
                                                {
                                                    FrmMain.ProcessorArrayList.Clear();
                                                    String Str_temp = BytesToString(FrmMain.Prc_License);
                                                    FrmMain.ProcessorArrayList.Add(Str_temp);
                                                }
                                                else
                                                {
                                                    String Str_temp = BytesToString(FrmMain.Prc_License);
                                                    FrmMain.ProcessorArrayList.Add(Str_temp);
                                                }


                                                FrmMain.CtrNum++;
                                                FrmMain.CtrAddr[0] = (Byte)(FrmMain.CtrNum - 1);
                                                if ((Data_Return[5] & 0x01) == 0x01)
                                                {
                                                    Cur_DeviceStatus = DevicesStatus.All_Device;
                                                }
                                                else
                                                {
                                                    Cur_DeviceStatus = DevicesStatus.Ctrl_Only;
                                                }

                                                IsDemoVersion = false;
                                                IsComBusy = false;
                                                FrmMain.Show_LicenseDialogEx();
                                                IsComBusy = false;
                                                DetectDevice();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Fewer than 8 bytes after the first probe: it resends once and reads the 19-byte
                // form. In this Offline case the licence comes from bytes 5 to 16 and the status
                // bit from byte 4, one position earlier than in the retry reads above.
                B_Send = new Byte[1] { (Byte)FrmMain.CtrNum };
                Cnt_Bytes = Send_DetectDeviceCommand(B_Send);
                tmpStr = BytesToString(Cnt_Bytes);

                if (!Wait_Com_Recieve(10, 10))
                {
                    IsComBusy = false;
                }

                CRC_Cal = 0;
                if (MySerialPort.BytesToRead >= 21)
                {
                    Fix_RecievedD();
                    Wait_Com_Recieve(19, 10);
                    if (MySerialPort.BytesToRead >= 19)
                    {
                        Data_Return = new Byte[19];
                        MySerialPort.Read(Data_Return, 0, 19);
                        tmpStr = BytesToString(Data_Return);

                        if ((Data_Return[0] & 0x50) == 0x50)//离线
                        {
                            Ctr_Type = ProcessorType.Offline;

                            CRC_Cal = Check_Sum(Data_Return, 3, 17);
                            CRC_Cal = (Byte)(255 - CRC_Cal);
                            if (CRC_Cal == Data_Return[18])
                            {
                                FrmMain.HardWare_Info[0] = (Byte)(~(Data_Return[0]));
                                FrmMain.CtrAddr[0] = (Byte)(~(Data_Return[1]));
                                for (Int32 i = 0; i < 12; i++)
                                {
                                    FrmMain.Prc_License[i] = Data_Return[i + 5];
                                }

                                if (FrmMain.CtrNum == 1)
                                {
                                    FrmMain.ProcessorArrayList.Clear();
                                    String Str_temp = BytesToString(FrmMain.Prc_License);
                                    FrmMain.ProcessorArrayList.Add(Str_temp);
                                }
                                else
                                {
                                    String Str_temp = BytesToString(FrmMain.Prc_License);
                                    FrmMain.ProcessorArrayList.Add(Str_temp);
                                }

                                if ((Data_Return[4] & 0x01) == 0x01)
                                {
                                    Cur_DeviceStatus = DevicesStatus.CtrlAndBri;
                                }
                                else
                                {
                                    Cur_DeviceStatus = DevicesStatus.Ctrl_Only;
                                }

                                FrmMain.CtrNum++;
                            }
                        }
                        else if ((Data_Return[0] & 0x10) == 0x10)//同步
                        {
                            Ctr_Type = ProcessorType.Synchronization;
                            if (Data_Return[1] == B_Send[0])
                            {
                                CRC_Cal = Check_Sum(Data_Return, 3, 17);
                                CRC_Cal = (Byte)(255 - CRC_Cal);
                                if (CRC_Cal == Data_Return[18])
                                {
                                    FrmMain.HardWare_Info[0] = Data_Return[0];
                                    for (Int32 i = 0; i < 12; i++)
                                    {
                                        FrmMain.Prc_License[i] = Data_Return[i + 6];
                                    }

                                    if (FrmMain.CtrNum == 1)
                                    {
                                        FrmMain.ProcessorArrayList.Clear();
                                        String Str_temp = BytesToString(FrmMain.Prc_License);
                                        FrmMain.ProcessorArrayList.Add(Str_temp);
                                    }
                                    else
                                    {
                                        String Str_temp = BytesToString(FrmMain.Prc_License);
                                        FrmMain.ProcessorArrayList.Add(Str_temp);
                                    }


                                    FrmMain.CtrNum++;
                                    FrmMain.CtrAddr[0] = (Byte)(FrmMain.CtrNum - 1);
                                    if ((Data_Return[5] & 0x02) == 0x02)
                                    {
                                        Cur_DeviceStatus = DevicesStatus.CtrlAndDis;
                                        if ((Data_Return[5] & 0x01) == 0x01)
                                        {
                                            Cur_DeviceStatus = DevicesStatus.All_Device;
                                        }
                                    }
                                    else
                                    {
                                        Cur_DeviceStatus = DevicesStatus.Ctrl_Only;
                                        if ((Data_Return[5] & 0x01) == 0x01)
                                        {
                                            Cur_DeviceStatus = DevicesStatus.CtrlAndBri;
                                        }
                                    }

                                    IsDemoVersion = false;
                                    IsComBusy = false;
                                    FrmMain.Show_LicenseDialogEx();
                                    IsComBusy = false;
                                    DetectDevice();
                                }
                            }
                        }
                        else if ((Data_Return[0] & 0x20) == 0x20)//精简
                        {
                            Ctr_Type = ProcessorType.SimplifySynchronization;
                            if (Data_Return[1] == B_Send[0])
                            {
                                CRC_Cal = Check_Sum(Data_Return, 3, 17);
                                CRC_Cal = (Byte)(255 - CRC_Cal);
                                if (CRC_Cal == Data_Return[18])
                                {
                                    FrmMain.HardWare_Info[0] = Data_Return[0];
                                    for (Int32 i = 0; i < 12; i++)
                                    {
                                        FrmMain.Prc_License[i] = Data_Return[i + 6];
                                    }

                                    if (FrmMain.CtrNum == 1)
                                    {
                                        FrmMain.ProcessorArrayList.Clear();
                                        String Str_temp = BytesToString(FrmMain.Prc_License);
                                        FrmMain.ProcessorArrayList.Add(Str_temp);
                                    }
                                    else
                                    {
                                        String Str_temp = BytesToString(FrmMain.Prc_License);
                                        FrmMain.ProcessorArrayList.Add(Str_temp);
                                    }


                                    FrmMain.CtrNum++;
                                    FrmMain.CtrAddr[0] = (Byte)(FrmMain.CtrNum - 1);
                                    if ((Data_Return[5] & 0x01) == 0x01)
                                    {
                                        Cur_DeviceStatus = DevicesStatus.All_Device;
                                    }
                                    else
                                    {
                                        Cur_DeviceStatus = DevicesStatus.Ctrl_Only;
                                    }

                                    IsDemoVersion = false;
                                    IsComBusy = false;
                                    FrmMain.Show_LicenseDialogEx();
                                    IsComBusy = false;
                                    DetectDevice();
                                }
                            }
                        }
                    }
                }
            }

            IsComBusy = false;
        }

        /// <summary>
        /// 删除地址
        /// </summary>
        /// <returns></returns>
        public static Boolean DeleteAddr()
        {
            // Sends the fixed 0xF9 frame and reports success when, after 55 AA, byte 3 echoes 0xF9
            // and byte 4 is 0xF0; any other reply gets one resend. Each try waits about 1 second
            // in total. It returns false on a failed port or when nothing answers.
            if (Cur_DeviceStatus == DevicesStatus.Serial_Fail)
            {
                return false;
            }

            IsComBusy = true;
            Send_Detect_Device_Command();

            if (!Wait_Com_Recieve(8, 10))
            {
                IsComBusy = false;
            }

            // 8 bytes: the 2 of 55 AA plus the 6 read below.
            if (MySerialPort.BytesToRead >= 8)
            {
                Fix_RecievedD();
                Wait_Com_Recieve(6, 10);
                if (MySerialPort.BytesToRead >= 6)
                {
                    Byte[] Data_Return;
                    Data_Return = new Byte[6];

                    MySerialPort.Read(Data_Return, 0, 6);

                    if ((Data_Return[3] == 0xF9) & (Data_Return[4] == 0xF0))
                    {
                        IsComBusy = false;
                        return true;
                    }
                    else
                    {
                        Send_Detect_Device_Command();
                        if (!Wait_Com_Recieve(8, 10))
                        {
                            IsComBusy = false;
                        }

                        if (MySerialPort.BytesToRead >= 8)
                        {
                            Fix_RecievedD();
                            Wait_Com_Recieve(6, 10);
                            if (MySerialPort.BytesToRead >= 6)
                            {
                                Data_Return = new Byte[6];
                                MySerialPort.Read(Data_Return, 0, 6);
                                if ((Data_Return[3] == 0xF9) & (Data_Return[4] == 0xF0))
                                {
                                    IsComBusy = false;
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            IsComBusy = false;
            return false;
        }

        /// <summary>
        /// 字符串转字节
        /// </summary>
        /// <param name="InString">字符串（空格间隔）</param>
        /// <param name="IsHexString">是否是Hex字符串</param>
        /// <returns></returns>
        public static Byte[] StringToBytes(String InString, Boolean IsHexString)
        {
            try
            {
                // The input is trimmed first, so blank or whitespace-only text gives an empty
                // array. Hex mode splits on single spaces like the one-argument overload;
                // otherwise the text is ASCII-encoded, and .NET's ASCII encoder turns any
                // character above 0x7F into ? (0x3F). Any exception, including bad hex or a null
                // input, gives an empty array.
                InString = InString.Trim();
                if (InString == "")
                {
                    return new Byte[0];
                }


                if (IsHexString)
                {
                    String[] Str_intArr = InString.Split(" ".ToCharArray());
                    Byte[] ByteArr = new Byte[Str_intArr.Length];
                    for (Int32 i = 0; i <= Str_intArr.Length - 1; i++)
                    {
                        if (Str_intArr[i] != "")
                        {
                            ByteArr[i] = Convert.ToByte(Str_intArr[i], 16);
                        }
                    }
                    return (ByteArr);
                }
                else
                {
                    Byte[] ByteArr = System.Text.Encoding.ASCII.GetBytes(InString);
                    return ByteArr;
                }
            }
            catch
            {
                return new Byte[0];
            }
        }

        /// <summary>
        /// 通过读取的方式读取控制器参数
        /// </summary>
        /// <returns></returns>
        public static Byte[] Read_ParaFromPrcEx()
        {
            // After a one-second pause, reads the controller parameters with command 0x44 to
            // address 0xFF through SendCmd_Ex, expecting 193 bytes: the 0xF0 status, then 192
            // bytes whose last two must equal HardWare_Info[0] and CtrAddr[0]. It returns those
            // 192 bytes, the two identifying bytes included; any other size or a mismatch gives an
            // empty array.
            if (IsDemoVersion)
            {
                return new Byte[0];
            }

            System.Threading.Thread.Sleep(1000);
            Byte command_para = (Byte)0x44;
            Byte[] Data_content = new Byte[0];

            Byte[] Data_Return = SendCmd_Ex(FrmMain.HardWare_Info[0], 0xFF, command_para, Data_content, 193, 0);
            Byte[] DataReturn1;
            if ((Data_Return.Length == 193))
            {
                if ((Data_Return[191] == FrmMain.HardWare_Info[0]) && (Data_Return[192] == FrmMain.CtrAddr[0]))
                {
                    DataReturn1 = new Byte[192];
                    for (Int32 i = 0; i < DataReturn1.Length; i++)
                    {
                        DataReturn1[i] = Data_Return[i + 1];
                    }
                }
                else
                {
                    DataReturn1 = new Byte[0];
                    return DataReturn1;
                }
            }
            else
            {
                DataReturn1 = new Byte[0];
            }
            return DataReturn1;
        }

        /// <summary>
        /// 计算校验和
        /// </summary>
        /// <param name="S_bytes"></param>
        /// <param name="Start_Index"></param>
        /// <param name="End_Index"></param>
        /// <returns></returns>
        public static Byte Check_Sum(Byte[] S_bytes, Int32 Start_Index, Int32 End_Index)
        {
            // Adds S_bytes[Start_Index] through S_bytes[End_Index], both ends included, modulo
            // 256, and returns the two's-complement negation. Example: {1, 2, 3} from 0 to 2 sums
            // to 6 and returns 0xFA. DetectDevice subtracts the result from 255 to get the sum
            // minus 1.
            Int32 i = 0;
            Byte Sum = 0;
            try
            {
                i = Start_Index;
                for (; i <= End_Index; i++)
                {
                    Sum += S_bytes[i];
                }
                Sum = (byte)(-Sum);
                return Sum;
            }
            catch (Exception)
            {

                return Sum;
            }

        }
        /// <summary>
        /// 重启控制器
        /// </summary>
        /// <returns></returns>
        public static Boolean Reset_Processor()
        {
            // Command 0x08 with no content, dispatched by type as in Set_TestPattern.
            Byte Command = 0x08;
            Byte[] B_Content = new Byte[0];

            Boolean Res = false;
            if ((Ctr_Type == ProcessorType.Offline))
            {
                Res = SendCmd(FrmMain.HardWare_Info[0], FrmMain.CtrAddr[0], Command, B_Content, 8, 0);
            }

            if ((Ctr_Type == ProcessorType.Synchronization))
            {
                Res = SendUDPCmd(FrmMain.HardWare_Info[0], 0xFF, Command, B_Content, 8, 0);
            }

            if ((Ctr_Type == ProcessorType.SimplifySynchronization))
            {
                Res = SendUDPCmd(FrmMain.HardWare_Info[0], 0xFF, Command, B_Content, 8, 0);
            }

            if (Res)
            {
                return true;
            }
            else
            {
                return false;
            }

        }
        /// <summary>
        /// 重启模组
        /// </summary>
        /// <returns></returns>
        public static Boolean Reset_Module()
        {
            // Command 0x2D with no content, dispatched the same way.
            Byte Command = 0x2D;
            Byte[] B_Content = new Byte[0];

            Boolean Res = false;
            if ((Ctr_Type == ProcessorType.Offline))
            {
                Res = SendCmd(FrmMain.HardWare_Info[0], FrmMain.CtrAddr[0], Command, B_Content, 8, 0);
            }

            if ((Ctr_Type == ProcessorType.Synchronization))
            {
                Res = SendUDPCmd(FrmMain.HardWare_Info[0], 0xFF, Command, B_Content, 8, 0);
            }

            if ((Ctr_Type == ProcessorType.SimplifySynchronization))
            {
                Res = SendUDPCmd(FrmMain.HardWare_Info[0], 0xFF, Command, B_Content, 8, 0);
            }

            return Res;

        }


        /// <summary>
        /// Pushes the program's stored settings to the controller after detection. Nothing happens
        /// in demo mode, without a device, or unless FrmMain reports a valid licence with a
        /// positive count. Set_Parameter sends the first 192 bytes of FrmMain.B_Arr_Para, and on
        /// success the current input is taken from byte 0. Bytes 256 to 279 then go out through
        /// Set_Intensity_Timer, followed by a 2-second pause, so B_Arr_Para must hold at least 280
        /// bytes.
        /// </summary>
        public static void Init_HardWare()
        {
            if (IsDemoVersion)
            {
                return;
            }

            if ((Cur_DeviceStatus == DevicesStatus.None_Device) || (Cur_DeviceStatus == DevicesStatus.Serial_Fail))
            {
                return;
            }

            //授权成功后进行否则不发送
            if (FrmMain.B_LicenseValid == false || FrmMain.Prc_LicCnt <= 0)
            {
                return;
            }

            //用程序中的使用参数对控制器进行配置
            if (Set_Parameter())
            {
                FrmMain.Cur_LED_Input = FrmMain.B_Arr_Para[0];
            }

            //亮度相关的配置
            Byte[] B_Content = new Byte[24];
            for (Int32 i = 0; i < 24; i++)
            {
                B_Content[i] = FrmMain.B_Arr_Para[256 + i];
            }
            Set_Intensity_Timer(B_Content);
            System.Threading.Thread.Sleep(2000);
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// 设置License
        /// </summary>
        /// <returns></returns>
        public static Boolean Set_License(Byte[] license_bytes)
        {
            // Command 251 (0xFB) through SendCmd to FrmMain.CtrAddr[0], whatever the controller
            // type.
            Boolean Res = SendCmd(FrmMain.HardWare_Info[0], FrmMain.CtrAddr[0], 251, license_bytes, 8, 0);
            return Res;
        }

        /// <summary>
        /// 设置License
        /// </summary>
        /// <returns></returns>
        public static Boolean Authorization(String fileNmae)
        {

            // With no controller (demo mode) nothing can accept a licence.
            if (IsDemoVersion)
                return false;
            // ReadFile returns an empty array for a missing or unreadable file, showing a message
            // in the missing case. A frame with empty content and command 250 (0xFA) is then still
            // sent through SendParaCmd, which waits up to 5 seconds for its reply.
            Byte[] license_bytes = ReadFile(fileNmae);
            Boolean Res = false;
            Res = SendParaCmd(FrmMain.HardWare_Info[0], FrmMain.CtrAddr[0], 250, license_bytes, 8, 0);
            return Res;
        }
        /// <summary>
        /// 输入类型
        /// </summary>
        /// <param name="Data_bytes"></param>
        /// <returns></returns>
        public static Boolean Set_Intensity_Type(Byte[] Data_bytes)
        {
            // Command 0x06, with the standard three-way dispatch.
            Byte Command = 0x06;

            Boolean Res = false;
            if ((Ctr_Type == ProcessorType.Offline))
            {
                Res = SendCmd(FrmMain.HardWare_Info[0], FrmMain.CtrAddr[0], Command, Data_bytes, 8, 0);
            }

            if ((Ctr_Type == ProcessorType.Synchronization))
            {
                Res = SendUDPCmd(FrmMain.HardWare_Info[0], 0xFF, Command, Data_bytes, 8, 0);
            }

            if ((Ctr_Type == ProcessorType.SimplifySynchronization))
            {
                Res = SendUDPCmd(FrmMain.HardWare_Info[0], 0xFF, Command, Data_bytes, 8, 0);
            }

            return Res;
        }

        /// <summary>
        /// 相位
        /// </summary>
        /// <param name="Data_bytes"></param>
        /// <returns></returns>
        public static Boolean Set_Phase(Byte[] Data_bytes)
        {
            // Command 0x11, with the standard three-way dispatch.
            Byte Command = 0x11;

            Boolean Res = false;
            if ((Ctr_Type == ProcessorType.Offline))
            {
                Res = SendCmd(FrmMain.HardWare_Info[0], FrmMain.CtrAddr[0], Command, Data_bytes, 8, 0);
            }

            if ((Ctr_Type == ProcessorType.Synchronization))
            {
                Res = SendUDPCmd(FrmMain.HardWare_Info[0], 0xFF, Command, Data_bytes, 8, 0);
            }

            if ((Ctr_Type == ProcessorType.SimplifySynchronization))
            {
                Res = SendUDPCmd(FrmMain.HardWare_Info[0], 0xFF, Command, Data_bytes, 8, 0);
            }

            return Res;
        }

        /// <summary>
        /// 温度矫正
        /// </summary>
        /// <param name="Data_bytes"></param>
        /// <returns></returns>
        public static Boolean Set_MaxTem(Byte[] Data_bytes)
        {
            // Command 0x57, with the standard three-way dispatch.
            Byte Command = 0x57;

            Boolean Res = false;
            if ((Ctr_Type == ProcessorType.Offline))
            {
                Res = SendCmd(FrmMain.HardWare_Info[0], FrmMain.CtrAddr[0], Command, Data_bytes, 8, 0);
            }

            if ((Ctr_Type == ProcessorType.Synchronization))
            {
                Res = SendUDPCmd(FrmMain.HardWare_Info[0], 0xFF, Command, Data_bytes, 8, 0);
            }

            if ((Ctr_Type == ProcessorType.SimplifySynchronization))
            {
                Res = SendUDPCmd(FrmMain.HardWare_Info[0], 0xFF, Command, Data_bytes, 8, 0);
            }

            return Res;
        }

        /// <summary>
        /// 开启关闭端口
        /// </summary>
        /// <param name="Data_bytes"></param>
        /// <returns></returns>
        public static Boolean Set_PortOpenClose(Byte[] Data_bytes)
        {
            // Command 0x24. Offline and Synchronization pause 5 seconds after sending before they
            // poll for the reply; SimplifySynchronization does not pause.
            Byte Command = 0x24;

            Boolean Res = false;
            if ((Ctr_Type == ProcessorType.Offline))
            {
                Res = SendCmd(FrmMain.HardWare_Info[0], FrmMain.CtrAddr[0], Command, Data_bytes, 8, 5000);
            }

            if ((Ctr_Type == ProcessorType.Synchronization))
            {
                Res = SendUDPCmd(FrmMain.HardWare_Info[0], 0xFF, Command, Data_bytes, 8, 5000);
            }

            if ((Ctr_Type == ProcessorType.SimplifySynchronization))
            {
                Res = SendUDPCmd(FrmMain.HardWare_Info[0], 0xFF, Command, Data_bytes, 8, 0);
            }

            return Res;
        }

        /// <summary>
        /// 设置LED频率
        /// </summary>
        /// <param name="Data_bytes"></param>
        /// <returns></returns>
        public static Boolean Set_LED_Frequency(Byte[] Data_bytes)
        {
            // Command 0x25, with the standard three-way dispatch.
            Byte Command = 0x25;

            Boolean Res = false;
            if ((Ctr_Type == ProcessorType.Offline))
            {
                Res = SendCmd(FrmMain.HardWare_Info[0], FrmMain.CtrAddr[0], Command, Data_bytes, 8, 0);
            }

            if ((Ctr_Type == ProcessorType.Synchronization))
            {
                Res = SendUDPCmd(FrmMain.HardWare_Info[0], 0xFF, Command, Data_bytes, 8, 0);
            }

            if ((Ctr_Type == ProcessorType.SimplifySynchronization))
            {
                Res = SendUDPCmd(FrmMain.HardWare_Info[0], 0xFF, Command, Data_bytes, 8, 0);
            }

            return Res;
        }

        /// <summary>
        /// 设置扫描模式
        /// </summary>
        /// <param name="Data_bytes"></param>
        /// <returns></returns>
        public static Boolean Set_ScanMode(Byte[] Data_bytes)
        {
            // Command 0x15, with the standard three-way dispatch.
            Byte Command = 0x15;

            Boolean Res = false;
            if ((Ctr_Type == ProcessorType.Offline))
            {
                Res = SendCmd(FrmMain.HardWare_Info[0], FrmMain.CtrAddr[0], Command, Data_bytes, 8, 0);
            }

            if ((Ctr_Type == ProcessorType.Synchronization))
            {
                Res = SendUDPCmd(FrmMain.HardWare_Info[0], 0xFF, Command, Data_bytes, 8, 0);
            }

            if ((Ctr_Type == ProcessorType.SimplifySynchronization))
            {
                Res = SendUDPCmd(FrmMain.HardWare_Info[0], 0xFF, Command, Data_bytes, 8, 0);
            }

            return Res;
        }

        /// <summary>
        /// 设置参数
        /// </summary>
        /// <returns></returns>
        public static Boolean Set_Parameter()
        {
            // Sends the first 192 bytes of FrmMain.B_Arr_Para, the same size Read_ParaFromPrcEx
            // returns, with command 0xFD. All three types use SendCmd to address 0xFF; any other
            // type sends nothing and returns false.
            Byte[] Data_bytes = new Byte[192];
            for (Int32 i = 0; i < 192; i++)
            {
                Data_bytes[i] = FrmMain.B_Arr_Para[i];
            }

            Byte Command = 0xFD;

            Boolean Res = false;
            if ((Ctr_Type == ProcessorType.Offline))
            {
                Res = SendCmd(FrmMain.HardWare_Info[0], 0xFF, Command, Data_bytes, 8, 0);
            }

            if ((Ctr_Type == ProcessorType.Synchronization))
            {
                Res = SendCmd(FrmMain.HardWare_Info[0], 0xFF, Command, Data_bytes, 8, 0);
            }

            if ((Ctr_Type == ProcessorType.SimplifySynchronization))
            {
                Res = SendCmd(FrmMain.HardWare_Info[0], 0xFF, Command, Data_bytes, 8, 0);
            }

            return Res;
        }

        /// <summary>
        /// 设置LED面板
        /// </summary>
        /// <param name="Data_bytes"></param>
        /// <returns></returns>
        public static Boolean Set_LEDPanel(Byte[] Data_bytes)
        {
            // Command 0x26, with the standard three-way dispatch.
            Byte Command = 0x26;

            Boolean Res = false;
            if ((Ctr_Type == ProcessorType.Offline))
            {
                Res = SendCmd(FrmMain.HardWare_Info[0], FrmMain.CtrAddr[0], Command, Data_bytes, 8, 0);
            }

            if ((Ctr_Type == ProcessorType.Synchronization))
            {
                Res = SendUDPCmd(FrmMain.HardWare_Info[0], 0xFF, Command, Data_bytes, 8, 0);
            }

            if ((Ctr_Type == ProcessorType.SimplifySynchronization))
            {
                Res = SendUDPCmd(FrmMain.HardWare_Info[0], 0xFF, Command, Data_bytes, 8, 0);
            }

            return Res;
        }

        /// <summary>
        /// 设置智能模组屏对号模式
        /// </summary>
        /// <param name="Data_bytes"></param>
        /// <returns></returns>
        public static Boolean Set_LEDModuleRow(Byte[] Data_bytes)
        {
            // Command 0x09 through SendCmd to FrmMain.CtrAddr[0] for all three types.
            Byte Command = 0x09;


            Boolean Res = false;
            if ((Ctr_Type == ProcessorType.Offline))
            {
                Res = SendCmd(FrmMain.HardWare_Info[0], FrmMain.CtrAddr[0], Command, Data_bytes, 8, 0);
            }

            if ((Ctr_Type == ProcessorType.Synchronization))
            {
                Res = SendCmd(FrmMain.HardWare_Info[0], FrmMain.CtrAddr[0], Command, Data_bytes, 8, 0);
            }

            if ((Ctr_Type == ProcessorType.SimplifySynchronization))
            {
                Res = SendCmd(FrmMain.HardWare_Info[0], FrmMain.CtrAddr[0], Command, Data_bytes, 8, 0);
            }

            return Res;
        }

        /// <summary>
        /// Command 0x0E with the single type byte, dispatched by controller type.
        /// </summary>
        public static Boolean Set_Distributor_Pattern(Byte aType)
        {
            Byte Command = 0x0E;

            Byte[] B_Content = new Byte[1] { aType };

            Boolean Res = false;

            if ((Ctr_Type == ProcessorType.Offline))
            {
                Res = SendCmd(FrmMain.HardWare_Info[0], FrmMain.CtrAddr[0], Command, B_Content, 8, 0);
            }

            if ((Ctr_Type == ProcessorType.Synchronization))
            {
                Res = SendUDPCmd(FrmMain.HardWare_Info[0], 0xFF, Command, B_Content, 8, 0);
            }

            if ((Ctr_Type == ProcessorType.SimplifySynchronization))
            {
                Res = SendUDPCmd(FrmMain.HardWare_Info[0], 0xFF, Command, B_Content, 8, 0);
            }

            return Res;
        }

        /// <summary>
        /// 设置控箱模式
        /// </summary>
        /// <param name="aType"></param>
        /// <returns></returns>
        public static Boolean Set_Ctrl_Type(Byte aType)
        {
            // Only 0 and 1 are sent; larger values return false without sending. Command 0x01 is
            // also the one Set_Video_Parameter uses.
            if (aType > 0x01)
            {
                return false;
            }
            Byte Command = 0x01;

            Byte[] B_Content = new Byte[1] { aType };

            Boolean Res = false;
            if ((Ctr_Type == ProcessorType.Offline))
            {
                Res = SendCmd(FrmMain.HardWare_Info[0], FrmMain.CtrAddr[0], Command, B_Content, 8, 0);
            }

            if ((Ctr_Type == ProcessorType.Synchronization))
            {
                Res = SendUDPCmd(FrmMain.HardWare_Info[0], 0xFF, Command, B_Content, 8, 0);
            }

            if ((Ctr_Type == ProcessorType.SimplifySynchronization))
            {
                Res = SendUDPCmd(FrmMain.HardWare_Info[0], 0xFF, Command, B_Content, 8, 0);
            }

            return Res;
        }
        /// <summary>
        /// 发送时间
        /// </summary>
        /// <param name="Data_bytes"></param>
        /// <returns></returns>
        public static Boolean Set_Time(Byte[] Data_bytes)
        {
            // Command 0x27 with the caller's bytes, dispatched by controller type.
            Byte Command = 0x27;

            Boolean Res = false;
            if ((Ctr_Type == ProcessorType.Offline))
            {
                Res = SendCmd(FrmMain.HardWare_Info[0], FrmMain.CtrAddr[0], Command, Data_bytes, 8, 0);
            }

            if ((Ctr_Type == ProcessorType.Synchronization))
            {
                Res = SendUDPCmd(FrmMain.HardWare_Info[0], 0xFF, Command, Data_bytes, 8, 0);
            }

            if ((Ctr_Type == ProcessorType.SimplifySynchronization))
            {
                Res = SendUDPCmd(FrmMain.HardWare_Info[0], 0xFF, Command, Data_bytes, 8, 0);
            }

            return Res;
        }
        /// <summary>
        /// 亮度定时控制
        /// </summary>
        /// <param name="Data_bytes"></param>
        /// <returns></returns>
        public static Boolean Set_Intensity_Timer(Byte[] Data_bytes)
        {
            // Command 0xFC. Init_HardWare calls it with the 24 bytes of B_Arr_Para starting at
            // index 256.
            Byte Command = 0xFC;

            Boolean Res = false;
            if ((Ctr_Type == ProcessorType.Offline))
            {
                Res = SendCmd(FrmMain.HardWare_Info[0], FrmMain.CtrAddr[0], Command, Data_bytes, 8, 0);
            }

            if ((Ctr_Type == ProcessorType.Synchronization))
            {
                Res = SendUDPCmd(FrmMain.HardWare_Info[0], 0xFF, Command, Data_bytes, 8, 0);
            }

            if ((Ctr_Type == ProcessorType.SimplifySynchronization))
            {
                Res = SendUDPCmd(FrmMain.HardWare_Info[0], 0xFF, Command, Data_bytes, 8, 0);
            }

            return Res;
        }
        /// <summary>
        /// 进入自动调节亮度
        /// </summary>
        /// <param name="Data_bytes"></param>
        /// <returns></returns>
        public static Boolean Set_Intensity_AutoTime(Byte[] Data_bytes)
        {
            // Command 0x07 with the caller's bytes, dispatched by controller type.
            Byte Command = 0x07;

            Boolean Res = false;
            if ((Ctr_Type == ProcessorType.Offline))
            {
                Res = SendCmd(FrmMain.HardWare_Info[0], FrmMain.CtrAddr[0], Command, Data_bytes, 8, 0);
            }

            if ((Ctr_Type == ProcessorType.Synchronization))
            {
                Res = SendUDPCmd(FrmMain.HardWare_Info[0], 0xFF, Command, Data_bytes, 8, 0);
            }

            if ((Ctr_Type == ProcessorType.SimplifySynchronization))
            {
                Res = SendUDPCmd(FrmMain.HardWare_Info[0], 0xFF, Command, Data_bytes, 8, 0);
            }

            return Res;
        }

        /// <summary>
        /// 设置视频参数
        /// </summary>
        /// <param name="Data_bytes"></param>
        /// <returns></returns>
        public static Boolean Set_Video_Parameter(Byte[] Data_bytes)
        {
            // Command 0x01, the same as Set_Ctrl_Type, but with content of any length.
            Byte Command = 0x01;

            Boolean Res = false;
            if ((Ctr_Type == ProcessorType.Offline))
            {
                Res = SendCmd(FrmMain.HardWare_Info[0], FrmMain.CtrAddr[0], Command, Data_bytes, 8, 0);
            }

            if ((Ctr_Type == ProcessorType.Synchronization))
            {
                Res = SendUDPCmd(FrmMain.HardWare_Info[0], 0xFF, Command, Data_bytes, 8, 0);
            }

            if ((Ctr_Type == ProcessorType.SimplifySynchronization))
            {
                Res = SendUDPCmd(FrmMain.HardWare_Info[0], 0xFF, Command, Data_bytes, 8, 0);
            }

            return Res;
        }

        /// <summary>
        /// 程序中的显示模式
        /// </summary>
        /// <returns></returns>
        public static Size Get_ModuleSize()
        {
            // Bytes 13 and 14 of FrmMain.B_Arr_Para hold width and height in steps of 8, minus
            // one: a value of 15 gives 128, and 0 gives 8.
            Size tmpSize = new Size();
            tmpSize.Width = (FrmMain.B_Arr_Para[13] + 1) * 8;
            tmpSize.Height = (FrmMain.B_Arr_Para[14] + 1) * 8;
            return tmpSize;
        }

        /// <summary>
        /// 将原始比例转化为控制器内部需要的比例
        /// </summary>
        /// <param name="i_H"></param>
        /// <param name="i_V"></param>
        /// <returns></returns>
        public static Byte[] Get_Cur_Scale(Int32 i_H, Int32 i_V)
        {
            // Builds the 12-byte block Set_Video_Scale accepts: NTSC width and height, PAL width
            // and height, and the sampled source size, each as four bytes. The NTSC and PAL values
            // come from FrmMain's lookup tables, interpolated linearly between entries 8 pixels
            // apart.
            Byte[] Cur_Scale_H = new Byte[4];
            Byte[] Cur_Scale_PAL_H = new Byte[4];
            Byte[] Cur_Scale_V = new Byte[4];

            Byte[] Cur_Scale_bytes = new Byte[12];

            Int32 i_TmpIndex = 0;
            Int32 i = 0;

            Size tmpScale_H = new Size();
            Size tmpScale_PAL_H = new Size();
            Size tmpScale = new Size();

            // 水平方向
            i_TmpIndex = i_H / 8;
            // i_H splits into a table step and a remainder of 0 to 7; the step is clamped to 1 to
            // 129, and the entry at step minus 1 is the base. Example: i_H = 20 gives step 2 and
            // remainder 4, so the width is entry 1 plus half the gap to entry 2.
            i = i_H % 8;
            if (i_TmpIndex <= 0)
                i_TmpIndex = 1;
            if (i_TmpIndex > 129)
                i_TmpIndex = 129;

            tmpScale_H.Width = FrmMain.Scale_List_NTSC_Width[i_TmpIndex - 1];
            tmpScale_PAL_H.Width = FrmMain.Scale_List_PAL_Width[i_TmpIndex - 1];

            // A nonzero remainder adds that many eighths of the gap to the next entry, so at step
            // 129 entry 129 is read and each width table needs at least 130 entries. For 697 to
            // 703 the interpolation runs instead from entry 128 towards entry 87.
            if (i != 0)
            {
                if (i_H > 696 && i_H < 704)
                {
                    tmpScale_H.Width = FrmMain.Scale_List_NTSC_Width[128] + (FrmMain.Scale_List_NTSC_Width[87] - FrmMain.Scale_List_NTSC_Width[128]) * i / 8;
                    tmpScale_PAL_H.Width = FrmMain.Scale_List_PAL_Width[128] + (FrmMain.Scale_List_PAL_Width[87] - FrmMain.Scale_List_PAL_Width[128]) * i / 8;
                }
                else
                {
                    tmpScale_H.Width += (FrmMain.Scale_List_NTSC_Width[i_TmpIndex] - FrmMain.Scale_List_NTSC_Width[i_TmpIndex - 1]) * i / 8;
                    tmpScale_PAL_H.Width += (FrmMain.Scale_List_PAL_Width[i_TmpIndex] - FrmMain.Scale_List_PAL_Width[i_TmpIndex - 1]) * i / 8;
                }
            }

            // 垂直方向
            i_TmpIndex = i_V / 8;
            // Heights work the same way, with steps clamped to 1 to 97, so each height table needs
            // at least 98 entries. For 401 to 407 the interpolation runs from entry 96 towards
            // entry 0x32 (50).
            i = i_V % 8;
            if (i_TmpIndex <= 0)
                i_TmpIndex = 1;
            if (i_TmpIndex > 97)
                i_TmpIndex = 97;

            // tmpScale_H and tmpScale_PAL_H each hold a width and a height.
            tmpScale_H.Height = FrmMain.Scale_List_NTSC_Height[i_TmpIndex - 1];
            tmpScale_PAL_H.Height = FrmMain.Scale_List_PAL_Height[i_TmpIndex - 1];

            if (i != 0)
            {
                if (i_V > 400 && i_V < 408)
                {
                    tmpScale_H.Height = FrmMain.Scale_List_NTSC_Height[96] + (FrmMain.Scale_List_NTSC_Height[0x32] - FrmMain.Scale_List_NTSC_Height[96]) * i / 8;
                    tmpScale_PAL_H.Height = FrmMain.Scale_List_PAL_Height[96] + (FrmMain.Scale_List_PAL_Height[0x32] - FrmMain.Scale_List_PAL_Height[96]) * i / 8;
                }
                else
                {
                    tmpScale_H.Height += (FrmMain.Scale_List_NTSC_Height[i_TmpIndex] - FrmMain.Scale_List_NTSC_Height[i_TmpIndex - 1]) * i / 8;
                    tmpScale_PAL_H.Height += (FrmMain.Scale_List_PAL_Height[i_TmpIndex] - FrmMain.Scale_List_PAL_Height[i_TmpIndex - 1]) * i / 8;
                }
            }

            // ADV7604 - 修正放大时，显示区域取模时ADV7604内部偏多的像素问题
            if (i_H <= 696)
            {
                // Sampled size: widths up to 696 are kept and larger ones cut to two thirds, plus
                // 5 either way; heights up to 400 are kept and larger ones halved, plus 5.
                // Example: 900 by 480 gives 605 by 245.
                tmpScale.Width = i_H;
            }
            else
            {
                tmpScale.Width = i_H * 2 / 3;
            }
            tmpScale.Width = tmpScale.Width + 5;

            if (i_V <= 400)
            {
                tmpScale.Height = i_V;
            }
            else
            {
                tmpScale.Height = i_V / 2;
            }
            tmpScale.Height = tmpScale.Height + 5;


            Cur_Scale_H = LED_Scaleinfo_Tobytes(tmpScale_H);
            Cur_Scale_PAL_H = LED_Scaleinfo_Tobytes(tmpScale_PAL_H);
            Cur_Scale_V = LED_Scaleinfo_Tobytes(tmpScale);
            // 不做缩放，原始图像取样，直接发送场大小
            if (i_H > 696)
            {
                // Bit 0x80 of a high byte marks a width or height that was cut. Example: 605 is
                // 0x025D, so the width bytes 5D 02 become 5D 82.
                Cur_Scale_V[1] = (Byte)(Cur_Scale_V[1] | 0x80);

            }
            if (i_V > 400)
            {
                Cur_Scale_V[3] = (Byte)(Cur_Scale_V[3] | 0x80);
            }

            // Final layout: NTSC size in bytes 0-3, PAL size in 4-7, sampled size in 8-11.
            for (i = 0; i < 4; i++)
            {
                Cur_Scale_bytes[i] = Cur_Scale_H[i];
                Cur_Scale_bytes[i + 4] = Cur_Scale_PAL_H[i];
                Cur_Scale_bytes[i + 8] = Cur_Scale_V[i];
            }

            return Cur_Scale_bytes;
        }

        /// <summary>
        /// 读取二进制文件内容
        /// </summary>
        /// <param name="FileName"></param>
        /// <returns></returns>
        public static Byte[] ReadFile(String FileName)
        {
            // A missing file shows a message box and returns an empty array; a read error returns
            // an empty array without a message. Otherwise the whole file is read into memory at
            // once.
            if (!File.Exists(FileName))
            {
                MessageBox.Show(FileName + " is not exist ！");
                return new Byte[0];
            }
            try
            {
                System.IO.FileStream ff = new System.IO.FileStream(FileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                System.IO.BinaryReader br = new System.IO.BinaryReader(ff);
                Byte[] d = new Byte[ff.Length];
                d = br.ReadBytes((Int32)ff.Length);
                br.Close();
                ff.Close();
                return d;
            }
            catch
            {
                return new Byte[0];
            }
        }

        /// <summary>
        /// 发送文件
        /// </summary>
        /// <param name="Ctrl_Device">Ctrl_Device</param>
        /// <param name="Ctrl_Addr">Ctrl_Addr</param>
        /// <param name="Content_bytes">文件内容</param>
        /// <param name="Command">文件类型</param>
        /// <param name="Wait_Time">等待结果时间</param>
        /// <param name="IsFeedBack">是否要回复</param>
        /// <returns></returns>
        public static Boolean Send_File(Byte Ctrl_Device, Byte Ctrl_Addr, Byte[] Content_bytes, Byte Command, Int32 Wait_Time, Boolean IsFeedBack)
        {
            // Sends a file in two stages: a 10-byte framed header through SendCmdLinces giving the
            // number of 1024-byte packets, then each packet through SendBagFile, stopping at the
            // first one not acknowledged. With IsFeedBack the header needs a well-formed 0xF0
            // reply, with 8 bytes expected; without it, the header counts as accepted without any
            // reply being read.
            if (Content_bytes.Length < 1)
            {
                MessageBox.Show("文件不存在！");
                return false;
            }

            Int32 Loop_Num = 0;
            if (IsFeedBack)
            { Loop_Num = 8; }
            else { Loop_Num = 0; }

            Byte[] Cmd_bytes = new Byte[10];

            Cmd_bytes[0] = 0x55;
            Cmd_bytes[1] = 0xAA;
            Cmd_bytes[2] = Ctrl_Device;
            Cmd_bytes[3] = Ctrl_Addr;
            // The content length field is 2 because the header's content is the two packet-count
            // bytes.
            Cmd_bytes[4] = 2;
            Cmd_bytes[5] = 0;
            Cmd_bytes[6] = Command;
            Int32 Count = Content_bytes.Length;

            //自定义文件长度
            Int32 iCount = Content_bytes.Length / 1024;
            // The packet count rounds up: 2500 bytes give 2 full packets and one more, so 3, sent
            // as 03 00; more than 65535 packets would lose their upper bits.
            if (Content_bytes.Length % 1024 != 0)
                iCount++;
            Cmd_bytes[7] = (Byte)(iCount & (0x000000FF));
            Cmd_bytes[8] = (Byte)((iCount & (0x0000FF00)) >> 8);

            Byte CheckSum = 0x00;
            // The checksum runs over the command and the two count bytes, minus 1, the same rule
            // as the other frames.
            for (Int32 i = 6; i < Cmd_bytes.Length; i++)
            {
                CheckSum += Cmd_bytes[i];
            }
            CheckSum -= 1;
            Cmd_bytes[9] = CheckSum;  //文件头校验和
            if (Functions.SendCmdLinces(Cmd_bytes, Loop_Num, 0))
            {
                ///发送完数据头后，逐包发送二进制文件
                Int32 iBagnum = 0;
                Int32 iLength = 0;
                Int32 iSendoffest = 0;
                // Each packet carries 1024 bytes except the last, which carries the rest: 2500
                // bytes go as 1024, 1024 and 452, numbered 0, 1 and 2.
                while (Content_bytes.Length > iSendoffest)
                {
                    if ((Content_bytes.Length - iSendoffest) >= 1024)
                        iLength = 1024;
                    else
                        iLength = (Content_bytes.Length - iSendoffest);

                    if (SendBagFile(iBagnum, iLength, Content_bytes, iSendoffest))
                    {
                        iSendoffest += iLength;
                        iBagnum++;
                    }
                    else
                    {
                        return false;
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// 逐包发送Logo包文件
        /// </summary>
        /// <param name="bagnum">当前包序号</param>
        /// <param name="Sendlength">包长度</param>
        /// <param name="Content_bytes">待发送的数据</param>
        /// <param name="Sendoffest">包在数据中的偏移</param>
        /// <returns></returns>
        public static Boolean SendBagFile(Int32 bagnum,Int32 Sendlength,Byte[] Content_bytes, Int32 Sendoffest)
        {
            // Packet layout: number low, number high, length low, length high, the data, then one
            // check byte equal to the data sum plus the four header bytes, minus 1, modulo 256.
            // Example: packet 0 holding {0x10, 0x20} gives 0x30 + 0 + 0 + 2 + 0 - 1 = 0x31.
            Byte[] B_No = new Byte[2];
            B_No[0] = (Byte)(bagnum & 0x000000FF);
            B_No[1] = (Byte)((bagnum & 0x0000FF00) >> 8);
            Byte[] B_Length = new Byte[2];
            B_Length[0] = (Byte)(Sendlength & 0x000000FF);
            B_Length[1] = (Byte)((Sendlength & 0x0000FF00) >> 8);
            Byte[] B_FCS = new Byte[1];
            Int32 sum = 0;
            for (Int32 i = Sendoffest; i < Sendoffest + Sendlength; i++)
            {
                sum = sum + Content_bytes[i];
            }
            B_FCS[0] = (Byte)(sum + B_No[0] + B_No[1] + B_Length[0] + B_Length[1] - 1);

            Byte[] Sendbytes = new Byte[5 + Sendlength];
            Sendbytes[0] = B_No[0];
            Sendbytes[1] = B_No[1];
            Sendbytes[2] = B_Length[0];
            Sendbytes[3] = B_Length[1];
            for (Int32 i = 0; i < Sendlength; i++)
            {
                Sendbytes[4 + i] = Content_bytes[Sendoffest + i];
            }
            Sendbytes[4 + Sendlength] = B_FCS[0];
           
            // No preamble here, and IsComBusy is not touched.
            MySerialPort.Write(Sendbytes, 0, Sendbytes.Length);
            Int32 flag = 0;
            Int32 i2 = 0;
            // Waits up to 1000 turns of 1 ms plus a UI pump for exactly two bytes to be waiting;
            // F0 EF means success, and any other pair means failure.
            while ((flag != 1) && (i2 < 1000))
            {
                if (MySerialPort.BytesToRead == 2)
                {
                    Byte[] Backbytes = new Byte[2];
                    MySerialPort.Read(Backbytes, 0, 2);
                    if ((Backbytes[0] == 0xF0) && (Backbytes[1] == 0xEF))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    Thread.Sleep(1);
                    Application.DoEvents();
                    i2++;
                }
            }
            if (i2 >= 1000)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 发送文件
        /// </summary>
        /// <param name="Content_bytes">发送数据（核心内容）</param>
        /// <param name="IsFeedBack">是否等待回复</param>
        /// <returns>发送结果</returns>
        public static Boolean Send_File(Byte[] Content_bytes, Boolean IsFeedBack, ToolStripProgressBar PrgBar)
        {
            // Raw transfer with no framing: a 3-byte little-endian length, then the content one
            // byte at a time while the progress bar advances, then a checksum byte equal to the
            // sum minus 1. With IsFeedBack it waits up to 14 seconds for F0 EF. It sets the busy
            // flag without checking it first, and lengths above 16,777,215 do not fit the 3 length
            // bytes.
            if (Content_bytes.Length < 1)
            {
                return false;
            }

            if (IsDemoVersion)
            {
                return true;
            }

            // Loop_Num is reused below as the counter for UI pumping. Starting from 8 with
            // feedback, the first pump comes after 993 bytes and then one every 1001.
            Int32 Loop_Num = 0;
            if (IsFeedBack)
            { Loop_Num = 8; }
            else { Loop_Num = 0; }

            IsComBusy = true;

            Int32 Count = Content_bytes.Length;
            Byte[] Cmd_bytes = new Byte[3];

            Cmd_bytes[0] = (Byte)(Count & (0x000000FF));
            Cmd_bytes[1] = (Byte)((Count & (0x0000FF00)) >> 8);
            Cmd_bytes[2] = (Byte)((Count & (0x00FF0000)) >> 16);

            // Maximum is the byte count, so the value i + 1 marks the bytes written. Every exit
            // after this point resets the bar to 0.
            PrgBar.Maximum = Count;
            PrgBar.Value = 0;
            Byte CheckSum = 0;
            Int32 i = 0;
            for (i = 0; i < Count; i++)
            {
                CheckSum += Content_bytes[i];
            }
            CheckSum -= 1;
            // The checksum pass over the whole content finishes before the first byte is written.
            MySerialPort.Write(Cmd_bytes, 0, 3);
            Byte[] Data_Send = new Byte[1];

            for (i = 0; i < Count; i++)
            {
                Data_Send[0] = Content_bytes[i];
                MySerialPort.Write(Data_Send, 0, 1);
                Loop_Num++;
                if (Loop_Num > 1000)
                {
                    Loop_Num = 0;
                    Application.DoEvents();
                }
                PrgBar.Value = i + 1;
            }
            Data_Send[0] = CheckSum;
            MySerialPort.Write(Data_Send, 0, 1);

            if (IsFeedBack)
            {
                if (Wait_Com_Recieve(2, 140))
                {
                    Byte[] B_Recieved = new Byte[2];
                    MySerialPort.Read(B_Recieved, 0, B_Recieved.Length);
                    if ((B_Recieved[0] == 0xF0) && (B_Recieved[1] == 0xEF))
                    {
                        PrgBar.Value = 0;
                        IsComBusy = false;
                        return true;
                    }
                }
            }
            else
            {
                PrgBar.Value = 0;
                IsComBusy = false;
                return true;
            }

            PrgBar.Value = 0;
            IsComBusy = false;
            return false;
        }

        /// <summary>
        /// 发送像素文件
        /// </summary>
        /// <param name="Content_bytes">像素文件数据（核心内容）</param>
        /// <returns>发送结果</returns>
        public static Boolean Send_PixelsFile(Byte[] Content_bytes)
        {
            // Clears the buffers, sends the 3-byte length and waits for F0 EF before any data goes
            // out. It then sends each byte, waits while the output buffer is full, and ends with a
            // sum-minus-1 checksum and a final acknowledgement wait of up to 14 seconds. A missing
            // first acknowledgement returns false with no data sent.
            if (Content_bytes.Length < 1)
            {
                return false;
            }

            if (IsDemoVersion)
            {
                return true;
            }

            IsComBusy = true;
            MySerialPort.DiscardOutBuffer();
            MySerialPort.DiscardInBuffer();
            Thread.Sleep(100);

            Int32 Count = Content_bytes.Length;

            Byte[] Cmd_bytes = new Byte[3];
            Cmd_bytes[0] = (Byte)(Count & (0x000000FF));
            Cmd_bytes[1] = (Byte)((Count & (0x0000FF00)) >> 8);
            Cmd_bytes[2] = (Byte)((Count & (0x00FF0000)) >> 16);
            MySerialPort.Write(Cmd_bytes, 0, 3);

            // The first wait is Count / 65536 + 5 seconds, given as polls of 100 ms: 200,000 bytes
            // allow 3 + 5 = 8 seconds, which is 80 polls.
            Int32 Wait_Seconds = Count / 65536 + 5;
            Boolean Ack_Byte = false;
            if (Wait_Com_Recieve(2, Wait_Seconds * 10))
            {
                Byte[] B_Ack = new Byte[2];
                MySerialPort.Read(B_Ack, 0, B_Ack.Length);
                if ((B_Ack[0] == 0xF0) && (B_Ack[1] == 0xEF))
                {
                    Ack_Byte = true;
                }
            }
            if (!Ack_Byte)
            {
                IsComBusy = false;
                return false;
            }

            Thread.Sleep(100);
            Byte CheckSum = 0;
            Int32 i = 0;
            Byte[] Data_Send = new Byte[1];
            for (i = 0; i < Count; i++)
            {
                Data_Send[0] = Content_bytes[i];
                // Sleeps in 50 ms steps while BytesToWrite has reached WriteBufferSize (8192), so
                // each one-byte Write finds room in the buffer.
                while (MySerialPort.BytesToWrite >= MySerialPort.WriteBufferSize)
                {
                    Thread.Sleep(Const_Command_Delay + 0);    // 发送文件
                }
                MySerialPort.Write(Data_Send, 0, 1);
                CheckSum += Content_bytes[i];
            }
            CheckSum -= 1;
            Data_Send[0] = CheckSum;
            MySerialPort.Write(Data_Send, 0, 1);

            if (Wait_Com_Recieve(2, 140))
            {
                Byte[] B_Recieved = new Byte[2];
                MySerialPort.Read(B_Recieved, 0, B_Recieved.Length);
                if ((B_Recieved[0] == 0xF0) && (B_Recieved[1] == 0xEF))
                {
                    IsComBusy = false;
                    return true;
                }
            }
            IsComBusy = false;
            return false;
        }

        /// <summary>
        /// 获取全格式缩放信息
        /// </summary>
        /// <param name="i_H"></param>
        /// <param name="i_V"></param>
        /// <param name="CurInput_Type"></param>
        /// <returns></returns>
        public static Byte[] Get_Cur_Scale(Int32 i_H, Int32 i_V, Byte CurInput_Type)
        {
            // Same NTSC and sampled-size calculation as the two-argument version, producing the
            // 16-byte block Set_Video_Scale also accepts. The 4-byte groups this calculation does
            // not supply are copied from FrmMain.B_Arr_Para.
            Byte[] Cur_Scale_H = new Byte[4];
            Byte[] Cur_Scale_PAL_H = new Byte[4];
            Byte[] Cur_Scale_V = new Byte[4];

            Byte[] Cur_Scale_bytes = new Byte[16];

            Int32 i_TmpIndex = 0;
            Int32 i = 0;
            Size tmpScale_H = new Size();
            Size tmpScale_PAL_H = new Size();
            Size tmpScale = new Size();

            // 水平方向
            i_TmpIndex = i_H / 8;
            i = i_H % 8;
            if (i_TmpIndex <= 0)
                i_TmpIndex = 1;
            if (i_TmpIndex > 129)
                i_TmpIndex = 129;

            tmpScale_H.Width = FrmMain.Scale_List_NTSC_Width[i_TmpIndex - 1];
            tmpScale_PAL_H.Width = FrmMain.Scale_List_PAL_Width[i_TmpIndex - 1];

            if (i != 0)
            {
                if (i_H > 696 && i_H < 704)
                {
                    tmpScale_H.Width = FrmMain.Scale_List_NTSC_Width[128] + (FrmMain.Scale_List_NTSC_Width[87] - FrmMain.Scale_List_NTSC_Width[128]) * i / 8;
                    tmpScale_PAL_H.Width = FrmMain.Scale_List_PAL_Width[128] + (FrmMain.Scale_List_PAL_Width[87] - FrmMain.Scale_List_PAL_Width[128]) * i / 8;
                }
                else
                {
                    tmpScale_H.Width += (FrmMain.Scale_List_NTSC_Width[i_TmpIndex] - FrmMain.Scale_List_NTSC_Width[i_TmpIndex - 1]) * i / 8;
                    tmpScale_PAL_H.Width += (FrmMain.Scale_List_PAL_Width[i_TmpIndex] - FrmMain.Scale_List_PAL_Width[i_TmpIndex - 1]) * i / 8;
                }
            }

            // 垂直方向
            i_TmpIndex = i_V / 8;
            i = i_V % 8;
            if (i_TmpIndex <= 0)
                i_TmpIndex = 1;
            if (i_TmpIndex > 97)
                i_TmpIndex = 97;

            tmpScale_H.Height = FrmMain.Scale_List_NTSC_Height[i_TmpIndex - 1];
            tmpScale_PAL_H.Height = FrmMain.Scale_List_PAL_Height[i_TmpIndex - 1];

            if (i != 0)
            {
                if (i_V > 400 && i_V < 408)
                {
                    tmpScale_H.Height = FrmMain.Scale_List_NTSC_Height[96] + (FrmMain.Scale_List_NTSC_Height[0x32] - FrmMain.Scale_List_NTSC_Height[96]) * i / 8;
                    tmpScale_PAL_H.Height = FrmMain.Scale_List_PAL_Height[96] + (FrmMain.Scale_List_PAL_Height[0x32] - FrmMain.Scale_List_PAL_Height[96]) * i / 8;
                }
                else
                {
                    tmpScale_H.Height += (FrmMain.Scale_List_NTSC_Height[i_TmpIndex] - FrmMain.Scale_List_NTSC_Height[i_TmpIndex - 1]) * i / 8;
                    tmpScale_PAL_H.Height += (FrmMain.Scale_List_PAL_Height[i_TmpIndex] - FrmMain.Scale_List_PAL_Height[i_TmpIndex - 1]) * i / 8;
                }
            }

            // ADV7604 - 修正放大时，显示区域取模时ADV7604内部偏多的像素问题
            if (i_H <= 696)
            {
                tmpScale.Width = i_H;
            }
            else
            {
                tmpScale.Width = i_H * 2 / 3;
            }
            tmpScale.Width = tmpScale.Width + 5;

            if (i_V <= 400)
            {
                tmpScale.Height = i_V;
            }
            else
            {
                tmpScale.Height = i_V / 2;
            }
            tmpScale.Height = tmpScale.Height + 5;


            Cur_Scale_H = LED_Scaleinfo_Tobytes(tmpScale_H);
            Cur_Scale_PAL_H = LED_Scaleinfo_Tobytes(tmpScale_PAL_H);
            Cur_Scale_V = LED_Scaleinfo_Tobytes(tmpScale);
            // 不做缩放，原始图像取样，直接发送场大小
            if (i_H > 696)
            {
                Cur_Scale_V[1] = (Byte)(Cur_Scale_V[1] | 0x80);

            }
            if (i_V > 400)
            {
                Cur_Scale_V[3] = (Byte)(Cur_Scale_V[3] | 0x80);
            }

            for (i = 0; i < 4; i++)
            {
                // Input type 1 gives the computed NTSC size in bytes 0-3, B_Arr_Para[0xA4..0xA7]
                // in 4-7, the sampled size in 8-11 and B_Arr_Para[0x7C..0x7F] in 12-15. Any other
                // type gives B_Arr_Para[0xA0..0xA3], the NTSC size, B_Arr_Para[0x78..0x7B], then
                // the sampled size.
                if (CurInput_Type == 0x01)
                {
                    Cur_Scale_bytes[i] = Cur_Scale_H[i];
                    Cur_Scale_bytes[i + 4] = FrmMain.B_Arr_Para[0xA4 + i];
                    Cur_Scale_bytes[i + 8] = Cur_Scale_V[i];
                    Cur_Scale_bytes[i + 12] = FrmMain.B_Arr_Para[0x7C + i];

                }
                else
                {
                    Cur_Scale_bytes[i] = FrmMain.B_Arr_Para[0xA0 + i];
                    Cur_Scale_bytes[i + 4] = Cur_Scale_H[i];
                    Cur_Scale_bytes[i + 8] = FrmMain.B_Arr_Para[0x78 + i];
                    Cur_Scale_bytes[i + 12] = Cur_Scale_V[i];
                }

            }

            return Cur_Scale_bytes;
        }

        /// <summary>
        /// Packs a size as width low byte, width high byte, height low byte, height high byte.
        /// Example: 605 by 245 gives 5D 02 F5 00. Values above 65535 lose their upper bits when the
        /// high byte is cast.
        /// </summary>
        public static Byte[] LED_Scaleinfo_Tobytes(Size aScaleSize)
        {
            Byte[] B_ScaleInfo = new Byte[4];

            B_ScaleInfo[0] = (Byte)(aScaleSize.Width & 0xFF);
            B_ScaleInfo[1] = (Byte)(aScaleSize.Width / 0x0100);
            B_ScaleInfo[2] = (Byte)(aScaleSize.Height & 0xFF);
            B_ScaleInfo[3] = (Byte)(aScaleSize.Height / 0x0100);
            return B_ScaleInfo;
        }


        // 字符串转Base64字符串
        public static String StringToBase64Str(String s_Str)
        {
            // Encodes the text as UTF-16 little-endian before applying Base64, so A becomes bytes
            // 41 00 and the result is QQA=. Base64StrToString reverses exactly this, so Base64
            // made from UTF-8 text will not round-trip through it.
            String Str_Base64 = "";
            Byte[] B_str = System.Text.Encoding.Unicode.GetBytes(s_Str);
            Str_Base64 = Convert.ToBase64String(B_str);
            return Str_Base64;
        }

        // Base64字符串转字符串
        public static String Base64StrToString(String s_Base64Str)
        {
            // Invalid Base64 input throws FormatException, and an odd number of decoded bytes ends
            // the text with a replacement character.
            String Str_Res = "";
            Str_Res = System.Text.Encoding.Unicode.GetString(Convert.FromBase64String(s_Base64Str));
            return Str_Res;
        }

        /// <summary>
        /// 将源文件每个字节反转后保存到目标文件
        /// </summary>
        /// <param name="SrcFile"></param>
        /// <param name="ObjFile"></param>
        /// <returns></returns>
        public static Boolean Convert_File(String SrcFile, String ObjFile)
        {
            // Writes each source byte subtracted from 255, its bitwise complement, in the original
            // order: 0x0F becomes 0xF0, so running it twice restores the file. A missing source
            // returns false and leaves the target alone; otherwise the target is deleted before
            // the source is read, so a failed read leaves no target. Any exception gives false.
            try
            {
                Boolean B_Res = false;
                if (File.Exists(SrcFile))
                {
                    if (File.Exists(ObjFile))
                    {
                        File.Delete(ObjFile);
                    }
                    Byte[] B_Bytes = Read_BinaryFile(SrcFile);
                    Byte Res_Byte = 0;
                    for (Int32 i = 0; i < B_Bytes.Length; i++)
                    {
                        Res_Byte = (Byte)(255 - B_Bytes[i]);
                        B_Bytes[i] = Res_Byte;
                    }
                    B_Res = Write_BinaryFile(ObjFile, B_Bytes);
                }
                return B_Res;
            }
            catch
            {
                return false;
            }
        }

        // 读取二进制文件
        private static Byte[] Read_BinaryFile(String FileName)
        {
            Byte[] B_Bytes = new Byte[0];
            try
            {
                // Reads the file one byte at a time up to the stream's length.
                System.IO.FileStream ff = new System.IO.FileStream(FileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                System.IO.BinaryReader br = new System.IO.BinaryReader(ff);
                B_Bytes = new Byte[ff.Length];
                for (Int32 i = 0; i < ff.Length; i++)
                {
                    B_Bytes[i] = br.ReadByte();
                }

                br.Close();
                ff.Close();

                return B_Bytes;
            }
            catch
            {
                // A read error goes on to Convert_File, which then reports failure.
                throw;
            }
        }

        // 保存二进制文件
        private static Boolean Write_BinaryFile(String FileName, Byte[] Content_Bytes)
        {
            try
            {
                // FileMode.Create replaces an existing file or creates a new one; any error
                // returns false.
                FileStream F_put = new FileStream(FileName, FileMode.Create);
                BinaryWriter B_put = new BinaryWriter(F_put);

                B_put.Write(Content_Bytes);
                B_put.Close();
                F_put.Close();

                return true;
            }
            catch
            {
                return false;
            }

        }
        #endregion
    }
}
