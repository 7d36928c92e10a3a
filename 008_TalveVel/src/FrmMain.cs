using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace TalveVel
{
    /// <summary>
    /// The main window: it detects the LED controller at start and on demand, shows its type,
    /// status and licence, and opens the other forms. Its statics are the program's shared state.
    /// </summary>
    public partial class FrmMain : Form
    {
        #region Shared state
        /// <summary>
        /// The parameter block: bytes 0-255 come from the parameter file (Set_Parameter sends the
        /// first 192 to the controller), the PC-side settings from its companion start at byte 256
        /// with the eight intensity timers (3 bytes each).
        /// </summary>
        public static byte[] B_Arr_Para = new byte[512];
        /// <summary>
        /// (device id, address) pairs; [0] is the type byte of the detected controller.
        /// </summary>
        public static byte[] HardWare_Info = new byte[4];
        public static byte[] CtrAddr = new byte[1];
        /// <summary>
        /// One past the number of controllers found: detection starts at 1 and counts up.
        /// </summary>
        public static int CtrNum = 1;
        public static byte[] Prc_License = new byte[12];
        /// <summary>
        /// Days left of the selected controller's licence (Key), and whether it allows sending
        /// the parameters.
        /// </summary>
        public static int Prc_LicCnt = 0;
        public static bool B_LicenseValid = false;
        /// <summary>
        /// The licence bytes of each controller found, as hex text, by address - 1.
        /// </summary>
        public static ArrayList ProcessorArrayList = new ArrayList();
        public static Size Module_Size = new Size();
        public static LED_Input[] LED_Input_Array = new LED_Input[4];
        public static byte Cur_LED_Input = 0;
        public static Timer_Intensity[] Timer_Intensity_Array = new Timer_Intensity[8];
        public static ArrayList AryList_Prompt = new ArrayList();
        /// <summary>
        /// Device and port names: 0-5 for language 1, 6-11 for the other language.
        /// </summary>
        public static string[] Ary_DeviceName = new string[] { "", "", "", "", "", "", "", "", "", "", "", "" };
        /// <summary>
        /// Scale tables of Functions.Get_Cur_Scale (8-pixel steps).
        /// </summary>
        public static int[] Scale_List_NTSC_Width = new int[129];
        public static int[] Scale_List_NTSC_Height = new int[97];
        public static int[] Scale_List_PAL_Width = new int[129];
        public static int[] Scale_List_PAL_Height = new int[97];
        /// <summary>
        /// 1 is English (Arial), 2 Chinese.
        /// </summary>
        public static int Cur_LanguageIndex = 1;
        public static string s_LanguageFile = Path.Combine(Application.StartupPath, "Language.xml");
        public static bool B_ReadLanguage = true;
        public static bool B_SaveLanguage = false;
        public static bool B_Debug = false;
        /// <summary>
        /// The serial port of the controller: the PortName setting (TalveVel.exe.config). When it
        /// does not open, Functions tries every port and keeps the first that opens.
        /// </summary>
        public static string S_PortName = Properties.Settings.Default.PortName;
        public static int ElectricityPlus = 0;
        public static int Modulus_R = 100;
        public static int Modulus_G = 100;
        public static int Modulus_B = 100;
        public static int Modulus_Intensity = 100;
        public static int Led_Load_Status = 0;
        public static int Led_Black_Status = 0;
        public static int Led_Lock_Status = 0;
        public static int ControllerNumber = 1;
        public static byte AutoCtr_num = 1;
        /// <summary>
        /// The port of the remote control (set in FrmSystem): LEDPANEL messages of Xml_Process.
        /// </summary>
        public static int i_UdpPort = 8000;
        public static int i_DetectModuleCnt = 0;
        /// <summary>
        /// 1 when the controller reported a temperature, shown by FormBBS; FormBBS shows the
        /// faulty pixels when LightlessStatus is 1.
        /// </summary>
        public static int TemperatureStatus = 0;
        public static int LightlessStatus = 0;
        public static bool Intensity_Changed = false;
        public static int Intensity_Time = 0;
        public static bool IntensityCtr_Changed = false;
        public static int IntensityCtr_Time = 0;
        public static bool B_frmIntensity_Link1 = false;
        public static bool B_frmIntensity_Link2 = false;
        /// <summary>
        /// true: parameters come from a file on the PC, false: from the controller.
        /// </summary>
        public static bool b_ParaBenchMark = true;
        public static bool b_InPut_Changed = false;
        /// <summary>
        /// cancle stops the detection; auto widens a search that found nothing to every port.
        /// </summary>
        public static bool cancle = false;
        public static bool auto = false;

        public static string Str_FormText = "";
        public static ToolTip MyToolTip = new ToolTip();

        /// <summary>
        /// Position (InputX, InputY) and module size (width and height in steps, minus one) of one
        /// video input, as kept at B_Arr_Para[8 + 6 × input].
        /// </summary>
        public struct LED_Input
        {
            public int InputX;
            public int InputY;
            public byte LED_Width;
            public byte LED_Height;
        }

        /// <summary>
        /// One intensity timer: from Hour:Minute on, the brightness is Intensity.
        /// </summary>
        public struct Timer_Intensity
        {
            public byte Hour;
            public byte Minute;
            public byte Intensity;
            public bool Enabled;
        }
        #endregion

        public FrmMain()
        {
            InitializeComponent();
        }

        private void FrmMain_Load(object sender, EventArgs e)
        {
            Xml_Process.ReadComponentFromXml(out Str_FormText, this, AryList_Prompt, null, MyToolTip);
            if (File.Exists(Path.Combine(Application.StartupPath, "para.bin")) && File.Exists(Path.Combine(Application.StartupPath, "file0.dll")))
            {
                ReadParaInfo(Path.Combine(Application.StartupPath, "para.bin"));
                ReadConfig(Path.Combine(Application.StartupPath, "file0.dll"));
            }
            FrmSystem.loadPara();
            Functions.set_Value();
        }

        private void FrmMain_Shown(object sender, EventArgs e)
        {
            btn_Detect_Processor_Click(sender, e);
            Start_UdpListener();
        }

        private void FrmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            Stop_UdpListener();
            Xml_Process.SaveComponentToXml(Str_FormText, this, AryList_Prompt, null);
            Functions.DisposeSerialPort();
        }

        #region Detection and status
        /// <summary>
        /// Opens the port, searches the controllers (each one found shows the licence dialog when
        /// its licence has no days left), configures them when the licence allows it, reads their
        /// status and shows what was found. With no controller the program runs in demo mode.
        /// </summary>
        public void btn_Detect_Processor_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            this.Enabled = false;
            Show_Message(AryList_Prompt[0].ToString());
            Application.DoEvents();

            new Functions();
            if (Functions.Cur_DeviceStatus == DevicesStatus.Serial_Fail)
            {
                // No port opened: nothing can be searched, so demo mode as for no reply.
                Functions.IsDemoVersion = true;
            }
            else
            {
                Functions.SearchProcessor();
            }
            if (!Functions.IsDemoVersion)
            {
                Functions.Init_HardWare();
                Read_Status();
            }
            Show_Controller();

            this.Enabled = true;
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Reads the temperature of the selected controller into FrmStatus.
        /// </summary>
        private void Read_Status()
        {
            byte Brightness;
            int Temperature1;
            int Temperature2;
            TemperatureStatus = 0;
            if (Functions.Get_Intensity(out Brightness, out Temperature1, out Temperature2) && (Temperature1 != -55))
            {
                FrmStatus.Temperature1 = Temperature1;
                FrmStatus.Temperature2 = Temperature2;
                TemperatureStatus = 1;
            }
        }

        private void Show_Controller()
        {
            lab_Port.Text = S_PortName;
            lab_Status.Text = AryList_Prompt[8 + (int)Functions.Cur_DeviceStatus].ToString();
            lab_License.Text = Prc_LicCnt.ToString();
            if (Functions.IsDemoVersion)
            {
                lab_Type.Text = "";
                Show_Message(AryList_Prompt[1].ToString());
            }
            else
            {
                lab_Type.Text = AryList_Prompt[4 + (int)Functions.Ctr_Type].ToString() + " × " + (CtrNum - 1).ToString();
                if (B_LicenseValid)
                {
                    Show_Message(AryList_Prompt[2].ToString());
                }
                else
                {
                    Show_Message(AryList_Prompt[3].ToString());
                }
            }
        }

        private void Show_Message(string str_message)
        {
            tool1b_info.Text = str_message;
        }
        #endregion

        #region Licence
        /// <summary>
        /// Days left of a licence (12 bytes, layout in License): the days until its expiry date, or
        /// 0 when it has expired or its checksum fails.
        /// </summary>
        public static int Key(byte[] License_Bytes)
        {
            if (!License.Verify_License(License_Bytes))
            {
                return 0;
            }
            try
            {
                DateTime Expiry = new DateTime(2000 + License_Bytes[8], License_Bytes[9], License_Bytes[10]);
                int Days = (Expiry - DateTime.Today).Days;
                return Days > 0 ? Days : 0;
            }
            catch (ArgumentOutOfRangeException)
            {
                return 0;
            }
        }

        /// <summary>
        /// Takes the licence of the controller just found: with no days left the register dialog
        /// opens. The licence is valid only with days left.
        /// </summary>
        public static void Show_LicenseDialogEx()
        {
            Prc_LicCnt = Key(Prc_License);
            if (Prc_LicCnt <= 0)
            {
                using (FrmRegister MyFrmRegister = new FrmRegister())
                {
                    MyFrmRegister.ShowDialog();
                }
            }
            B_LicenseValid = Prc_LicCnt > 0;
        }
        #endregion

        #region Forms
        private void btn_System_Click(object sender, EventArgs e)
        {
            using (FrmSystem MyFrmSystem = new FrmSystem())
            {
                MyFrmSystem.myFrmMain = this;
                MyFrmSystem.ShowDialog();
            }
            // A port changed in FrmSystem takes effect here.
            if ((MyUdpClient == null) || (((IPEndPoint)MyUdpClient.Client.LocalEndPoint).Port != i_UdpPort))
            {
                Start_UdpListener();
            }
        }

        private void btn_Intensity_Click(object sender, EventArgs e)
        {
            using (FrmIntensity MyFrmIntensity = new FrmIntensity())
            {
                MyFrmIntensity.ShowDialog();
            }
        }

        private void btn_Register_Click(object sender, EventArgs e)
        {
            using (FrmRegister MyFrmRegister = new FrmRegister())
            {
                MyFrmRegister.ShowDialog();
            }
            B_LicenseValid = Prc_LicCnt > 0;
            Show_Controller();
        }

        private void btn_Detailed_Click(object sender, EventArgs e)
        {
            using (ProcessorDetailed MyProcessorDetailed = new ProcessorDetailed())
            {
                MyProcessorDetailed.ShowDialog();
            }
        }

        private void btn_Status_Click(object sender, EventArgs e)
        {
            Read_Status();
            using (FormBBS MyFormBBS = new FormBBS())
            {
                MyFormBBS.ShowDialog();
            }
        }
        #endregion

        #region Remote control
        private UdpClient MyUdpClient;

        /// <summary>
        /// Listens on i_UdpPort, every address of this machine; a port that cannot be had leaves the
        /// remote control off, with the reason in the status bar.
        /// </summary>
        private void Start_UdpListener()
        {
            Stop_UdpListener();
            try
            {
                MyUdpClient = new UdpClient(i_UdpPort);
            }
            catch (SocketException ex)
            {
                Show_Message(ex.Message);
                return;
            }
            UdpClient Listener = MyUdpClient;
            Thread ListenThread = new Thread(() => Udp_Listen(Listener));
            ListenThread.IsBackground = true;
            ListenThread.Start();
        }

        private void Stop_UdpListener()
        {
            if (MyUdpClient != null)
            {
                MyUdpClient.Close();
                MyUdpClient = null;
            }
        }

        /// <summary>
        /// Hands each message to the window's thread, which talks to the controller as the forms do;
        /// ends when the listener is closed or the window is gone.
        /// </summary>
        private void Udp_Listen(UdpClient Listener)
        {
            try
            {
                while (true)
                {
                    IPEndPoint Sender = new IPEndPoint(IPAddress.Any, 0);
                    byte[] Received = Listener.Receive(ref Sender);
                    this.BeginInvoke(new Action(() => Answer_UdpMessage(Listener, Encoding.UTF8.GetString(Received), Sender)));
                }
            }
            catch (SocketException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            catch (InvalidOperationException)
            {
            }
        }

        private void Answer_UdpMessage(UdpClient Listener, string Str_Message, IPEndPoint Sender)
        {
            XmlDocument FeedBack = new XmlDocument();
            Do_UdpMessage(FeedBack, Str_Message);
            byte[] FeedBack_Bytes = Encoding.UTF8.GetBytes(FeedBack.OuterXml);
            try
            {
                Listener.Send(FeedBack_Bytes, FeedBack_Bytes.Length, Sender);
            }
            catch (ObjectDisposedException)
            {
            }
        }

        /// <summary>
        /// Builds the feedback of one message. A request gets the values asked for (none when the
        /// controller does not answer); a control is done as the form of that setting does it and
        /// gets SUCCESS or FAIL with the values it set; anything else gets ERROR. The values of a
        /// control may come as several value elements or as one, separated by commas.
        /// </summary>
        private void Do_UdpMessage(XmlDocument FeedBack, string Str_Message)
        {
            Xml_Process MyXml_Process = new Xml_Process();
            string Msg_Type = MyXml_Process.Parse_MsgType(Str_Message);
            switch (Msg_Type)
            {
                case Xml_Process.Csn_R_Input:
                    MyXml_Process.Create_R_FeedBack(FeedBack, Msg_Type, Cur_LED_Input.ToString());
                    return;
                case Xml_Process.Csn_R_Intensity:
                    byte Brightness;
                    MyXml_Process.Create_R_FeedBack(FeedBack, Msg_Type, Functions.Get_Intensity(out Brightness) ? new string[] { Brightness.ToString() } : new string[0]);
                    return;
                case Xml_Process.Csn_R_Black:
                    MyXml_Process.Create_R_FeedBack(FeedBack, Msg_Type, Led_Black_Status.ToString());
                    return;
                case Xml_Process.Csn_R_Lock:
                    MyXml_Process.Create_R_FeedBack(FeedBack, Msg_Type, Led_Lock_Status.ToString());
                    return;
                case Xml_Process.Csn_R_VideoPara:
                    LED_Input Input = LED_Input_Array[Cur_LED_Input];
                    MyXml_Process.Create_R_FeedBack(FeedBack, Msg_Type, new string[] { Input.InputX.ToString(), Input.InputY.ToString(), Input.LED_Width.ToString(), Input.LED_Height.ToString() });
                    return;
                case Xml_Process.Csn_R_Device:
                    // Bit 0: device control on, bit 1: the second pattern (FrmSystem's two lists).
                    byte[] DevCtrlState = Functions.Get_DevCtrlState();
                    MyXml_Process.Create_R_FeedBack(FeedBack, Msg_Type, DevCtrlState.Length == 1 ? new string[] { (DevCtrlState[0] & 1).ToString(), ((DevCtrlState[0] >> 1) & 1).ToString() } : new string[0]);
                    return;
                case Xml_Process.Csn_R_Temperature:
                    Read_Status();
                    MyXml_Process.Create_R_FeedBack(FeedBack, Msg_Type, TemperatureStatus == 1 ? new string[] { FrmStatus.Temperature1.ToString(), FrmStatus.Temperature2.ToString() } : new string[0]);
                    return;
                case Xml_Process.ERROR_MESSAGE:
                    MyXml_Process.Create_C_FeedBack(FeedBack, Msg_Type, false, "");
                    return;
            }
            string[] Values = string.Join(",", MyXml_Process.Parse_Control_Content(Str_Message)).Split(',');
            bool Result;
            try
            {
                Result = Do_Control(Msg_Type, Values);
            }
            catch
            {
                // A value missing or out of range: nothing was sent.
                Result = false;
            }
            MyXml_Process.Create_C_FeedBack(FeedBack, Msg_Type, Result, string.Join(",", Values));
        }

        /// <summary>
        /// Does one control through the Functions call and the fields of the form that has it:
        /// input (FrmSystem's test point list), intensity 0-255 (FrmIntensity), black and lock
        /// 0/1 (FrmSystem's load mode), position and module size of the current input (FrmSystem),
        /// device control and pattern 0/1 (FrmSystem).
        /// </summary>
        private bool Do_Control(string Msg_Type, string[] Values)
        {
            switch (Msg_Type)
            {
                case Xml_Process.Csn_C_Input:
                    byte Cur_Input = byte.Parse(Values[0]);
                    if (!Functions.Set_LED_Input(Cur_Input))
                    {
                        return false;
                    }
                    b_InPut_Changed = true;
                    B_Arr_Para[0] = Cur_Input;
                    Cur_LED_Input = Cur_Input;
                    return true;
                case Xml_Process.Csn_C_Intensity:
                    byte Intensity = byte.Parse(Values[0]);
                    if (!Functions.Set_Intensity_Info(new byte[] { Convert.ToByte(Intensity * Modulus_Intensity / 100) }))
                    {
                        return false;
                    }
                    B_Arr_Para[32] = Intensity;
                    Intensity_Changed = true;
                    Intensity_Time = 1000;
                    return true;
                case Xml_Process.Csn_C_Black:
                    return Set_LoadMode(int.Parse(Values[0]), Led_Lock_Status);
                case Xml_Process.Csn_C_Lock:
                    return Set_LoadMode(Led_Black_Status, int.Parse(Values[0]));
                case Xml_Process.Csn_C_VideoPara:
                    int InputX = int.Parse(Values[0]);
                    int InputY = int.Parse(Values[1]);
                    byte[] b_SendPara = new byte[] { (byte)(InputX % 256), (byte)(InputX / 256), (byte)(InputY % 256), (byte)(InputY / 256), byte.Parse(Values[2]), byte.Parse(Values[3]) };
                    if (!Functions.Set_Position(b_SendPara))
                    {
                        return false;
                    }
                    Array.Copy(b_SendPara, 0, B_Arr_Para, 8 + 6 * Cur_LED_Input, 6);
                    init_LED_Input_Info();
                    return true;
                case Xml_Process.Csn_C_Device:
                    byte b_Send = (byte)((int.Parse(Values[0]) > 0 ? 1 : 0) + (int.Parse(Values[1]) > 0 ? 2 : 0));
                    if (!Functions.Set_DevCtrlState(b_Send))
                    {
                        return false;
                    }
                    B_Arr_Para[63] = b_Send;
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The load mode byte of FrmSystem (command 0x53): 0x01 black, 0x02 lock (only with black),
        /// 0x08 the special load mode, which stays as it is.
        /// </summary>
        private static bool Set_LoadMode(int Black_Status, int Lock_Status)
        {
            byte[] byteCmdAry = new byte[1];
            if (Black_Status == 1)
            {
                byteCmdAry[0] += 0x01;
                if (Lock_Status == 1)
                {
                    byteCmdAry[0] += 0x02;
                }
            }
            if (Led_Load_Status == 1)
            {
                byteCmdAry[0] += 0x08;
            }
            if (!Functions.SendCmd(HardWare_Info[0], CtrAddr[0], 0x53, byteCmdAry, 8, 0))
            {
                return false;
            }
            B_Arr_Para[7] = byteCmdAry[0];
            Led_Black_Status = Black_Status;
            Led_Lock_Status = Lock_Status;
            return true;
        }
        #endregion

        #region Files
        /// <summary>
        /// Loads the parameter file (bytes 0-255 of B_Arr_Para) and the input blocks it holds.
        /// Throws when the file cannot be read.
        /// </summary>
        public static void ReadParaInfo(string FileName)
        {
            byte[] Para_Bytes = File.ReadAllBytes(FileName);
            Array.Copy(Para_Bytes, B_Arr_Para, Math.Min(Para_Bytes.Length, 256));
            Cur_LED_Input = B_Arr_Para[0];
            init_LED_Input_Info();
        }

        /// <summary>
        /// Loads the companion of the parameter file (B_Arr_Para from byte 256: the intensity
        /// timers first). Throws when the file cannot be read.
        /// </summary>
        public static void ReadConfig(string FileName)
        {
            byte[] Config_Bytes = File.ReadAllBytes(FileName);
            Array.Copy(Config_Bytes, 0, B_Arr_Para, 256, Math.Min(Config_Bytes.Length, B_Arr_Para.Length - 256));
            Read_Timer_Intensity_FromPara();
        }

        /// <summary>
        /// Keeps parameters read from the controller, for debugging.
        /// </summary>
        public static void WriteBinaryFile(byte[] Content_Bytes)
        {
            File.WriteAllBytes(Path.Combine(Application.StartupPath, "para_read.bin"), Content_Bytes);
        }

        /// <summary>
        /// Fills LED_Input_Array from the 6-byte input blocks at B_Arr_Para[8 + 6 × input]: X and Y
        /// low byte first, then width and height.
        /// </summary>
        public static void init_LED_Input_Info()
        {
            for (int i = 0; i < LED_Input_Array.Length; i++)
            {
                int Start = 8 + 6 * i;
                LED_Input_Array[i].InputX = B_Arr_Para[Start] + B_Arr_Para[Start + 1] * 256;
                LED_Input_Array[i].InputY = B_Arr_Para[Start + 2] + B_Arr_Para[Start + 3] * 256;
                LED_Input_Array[i].LED_Width = B_Arr_Para[Start + 4];
                LED_Input_Array[i].LED_Height = B_Arr_Para[Start + 5];
            }
        }

        /// <summary>
        /// The eight timers as 24 bytes: hour (bit 7 set when enabled), minute, intensity.
        /// </summary>
        public static byte[] Timer_IntensityToBytes()
        {
            byte[] Timer_Bytes = new byte[24];
            for (int i = 0; i < 8; i++)
            {
                Timer_Bytes[3 * i] = (byte)((Timer_Intensity_Array[i].Hour & 0x7F) | (Timer_Intensity_Array[i].Enabled ? 0x80 : 0));
                Timer_Bytes[3 * i + 1] = Timer_Intensity_Array[i].Minute;
                Timer_Bytes[3 * i + 2] = Timer_Intensity_Array[i].Intensity;
            }
            return Timer_Bytes;
        }

        public static void Save_Timer_Intersity_ToPara()
        {
            Array.Copy(Timer_IntensityToBytes(), 0, B_Arr_Para, 256, 24);
        }

        public static void Read_Timer_Intensity_FromPara()
        {
            for (int i = 0; i < 8; i++)
            {
                Timer_Intensity_Array[i].Hour = (byte)(B_Arr_Para[256 + 3 * i] & 0x7F);
                Timer_Intensity_Array[i].Enabled = (B_Arr_Para[256 + 3 * i] & 0x80) == 0x80;
                Timer_Intensity_Array[i].Minute = B_Arr_Para[256 + 3 * i + 1];
                Timer_Intensity_Array[i].Intensity = B_Arr_Para[256 + 3 * i + 2];
            }
        }

        /// <summary>
        /// Reads the module columns and rows (parameter bytes 83 and 84) of the selected controller.
        /// </summary>
        public static bool Get_Module_C_R(out int Module_C, out int Module_R)
        {
            Module_C = 0;
            Module_R = 0;
            byte[] Para_Bytes = Functions.Read_ParaFromPrcEx();
            if (Para_Bytes.Length != 192)
            {
                return false;
            }
            Module_C = Para_Bytes[83];
            Module_R = Para_Bytes[84];
            return true;
        }

        /// <summary>
        /// Window positions are kept in Para.xml under FormPosition, one element per form with X and
        /// Y; without Para.xml they are not kept.
        /// </summary>
        public static void GetFormPosition(Form aForm)
        {
            string Str_Para = Path.Combine(Application.StartupPath, "Para.xml");
            if (!File.Exists(Str_Para))
            {
                return;
            }
            XmlDocument doc = new XmlDocument();
            doc.Load(Str_Para);
            XmlNode xn = doc.DocumentElement.SelectSingleNode("FormPosition/" + aForm.Name);
            if (xn != null)
            {
                aForm.StartPosition = FormStartPosition.Manual;
                aForm.Location = new Point(Convert.ToInt32(xn.ChildNodes[0].InnerText), Convert.ToInt32(xn.ChildNodes[1].InnerText));
            }
        }

        public static void SaveFormPosition(Form aForm)
        {
            string Str_Para = Path.Combine(Application.StartupPath, "Para.xml");
            if (!File.Exists(Str_Para))
            {
                return;
            }
            XmlDocument doc = new XmlDocument();
            doc.Load(Str_Para);
            XmlNode xn = doc.DocumentElement.SelectSingleNode("FormPosition");
            if (xn == null)
            {
                xn = doc.DocumentElement.AppendChild(doc.CreateElement("FormPosition"));
            }
            XmlNode xnForm = xn.SelectSingleNode(aForm.Name);
            if (xnForm != null)
            {
                xn.RemoveChild(xnForm);
            }
            xnForm = xn.AppendChild(doc.CreateElement(aForm.Name));
            xnForm.AppendChild(doc.CreateElement("X")).InnerText = aForm.Location.X.ToString();
            xnForm.AppendChild(doc.CreateElement("Y")).InnerText = aForm.Location.Y.ToString();
            doc.Save(Str_Para);
        }
        #endregion
    }
}
