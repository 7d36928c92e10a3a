/*
 * Lets the user change an LED controller's settings and sends them to the hardware through
 * Functions. Most edits are debounced: a handler sets a changed flag and restarts a countdown at
 * Functions.Const_Changed_Delay, and timer1_Tick calls the matching setter once the countdown runs
 * out. After a successful send, the value is copied into the shared FrmMain.B_Arr_Para byte array,
 * and Init_ShowForm reads that array to refill the controls. Parameters can also come from
 * Para.xml, from a pair of parameter files, or from the processors themselves. A firmware update
 * runs on backgroundWorker1 while timer_Update moves the progress bar.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.IO;

namespace TalveVel
{
    public partial class FrmSystem : Form
    {
        #region Send All
        /// <summary>
        /// Packs the current input's X and Y as low byte then high byte, followed by LED width and
        /// height, into six bytes and sends them with Functions.Set_Position. Only on success are
        /// the bytes copied into that input's block of B_Arr_Para. For example, InputX 300 becomes
        /// 44 then 1. timer1_Tick calls this once the module-size countdown has run out.
        /// </summary>
        private void Set_ModulSize()
        {
            this.Cursor = Cursors.WaitCursor;
            Show_Message("");            
            try
            {
                Prgb_Sending.Style = ProgressBarStyle.Marquee;
                // 1.data parser
                byte[] b_SendPara = new byte[6];
                int i_InputX = FrmMain.LED_Input_Array[FrmMain.Cur_LED_Input].InputX;
                int i_InputY = FrmMain.LED_Input_Array[FrmMain.Cur_LED_Input].InputY;                
                // Division and modulo by 256 split the value into two bytes. For X above 65535,
                // the high byte keeps only its low 8 bits.
                b_SendPara[0] = (byte)(i_InputX % 256);
                b_SendPara[1] = (byte)(i_InputX / 256);
                b_SendPara[2] = (byte)(i_InputY % 256);
                b_SendPara[3] = (byte)(i_InputY / 256);
                b_SendPara[4] = FrmMain.LED_Input_Array[FrmMain.Cur_LED_Input].LED_Width;
                b_SendPara[5] = FrmMain.LED_Input_Array[FrmMain.Cur_LED_Input].LED_Height;
                // 2.assign the value
                if (Functions.Set_Position(b_SendPara))
                {
                    for (int i = 0; i < b_SendPara.Length; i++)
                    {
                        // The block for input n starts at 8 + 6n, the same layout loadPara writes.
                        // Input 1 fills offsets 14 to 19.
                        FrmMain.B_Arr_Para[8 + 6 * FrmMain.Cur_LED_Input + i] = b_SendPara[i];
                    }
                    Show_Message(true);
                }
                else
                {
                    Show_Message(false);
                }
                Functions.Show_Debug(this);                
                Prgb_Sending.Style = ProgressBarStyle.Blocks;
            }
            catch { }            
            // This runs both after a normal finish and after an exception the catch swallows, so
            // the wait cursor is always cleared. The progress bar goes back to Blocks only on the
            // path without an exception.
            this.Cursor = Cursors.Default;
        }
        #endregion
        #region Others

        /// <summary>
        /// Shows prompt 1 in black on success or prompt 2 in red on failure. Every send result in
        /// this form is reported through this overload.
        /// </summary>
        public void Show_Message(bool b_Succeed)
        {
            if (b_Succeed)
            {
                tool1b_info.Text = AryList_Prompt[1].ToString();
                tool1b_info.ForeColor = Color.Black;
            }
            else
            {
                tool1b_info.Text = AryList_Prompt[2].ToString();
                tool1b_info.ForeColor = Color.Red;
            }
        }

        public void Show_Message(string str_message, Color FontColor)
        {
            tool1b_info.ForeColor = FontColor;
            tool1b_info.Text = str_message;
        }

        /// <summary>
        /// Each block below is one debounce countdown. A handler sets the flag and resets the time
        /// to Const_Changed_Delay, and each tick subtracts 100 while the time is above 100. The
        /// next tick sends. With a delay of 500 the time goes 400, 300, 200, 100, and the send
        /// happens on the fifth tick. Any edit during the countdown restarts it, so the send waits
        /// until the edits stop.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // TestPattern
            if (b_Test_Changed)
            {
                if (i_Test_Time > 100)
                {
                    i_Test_Time -= 100;
                }
                else
                {
                    // timer1 stays off while the setter runs, because setters such as
                    // Set_ElectricityPlus call Application.DoEvents, which could otherwise run
                    // another tick inside this one. The flag is cleared before the call, so an
                    // edit made during the send queues a fresh send.
                    timer1.Enabled = false;
                    b_Test_Changed = false;
                    this.Setup_TestPattern();
                    timer1.Enabled = true;
                }
            }
            // Frequency
            if (b_Frequency_Changed)
            {
                if (i_Frequency_Time > 100)
                {
                    i_Frequency_Time -= 100;
                }
                else
                {
                    timer1.Enabled = false;
                    b_Frequency_Changed = false;
                    Set_Frequency();
                    timer1.Enabled = true;
                }
            }
            // Size
            if (b_ModulSize_Changed)
            {
                if (i_ModulSize_Time > 100)
                {
                    i_ModulSize_Time -= 100;
                }
                else
                {
                    timer1.Enabled = false;
                    b_ModulSize_Changed = false;
                    Set_ModulSize();
                    timer1.Enabled = true;
                }
            }
            // ElectricityPlus
            if (b_ElectricityPlus_Changed)
            {
                if (i_ElectricityPlus_Time > 100)
                {
                    i_ElectricityPlus_Time -= 100;
                }
                else
                {
                    timer1.Enabled = false;
                    b_ElectricityPlus_Changed = false;
                    Set_ElectricityPlus();
                    timer1.Enabled = true;
                }
            }
            // ModuleNumbers_C,R
            if (b_ModuleNumbers_Changed)
            {
                if (i_ModuleNumbers_Time > 100)
                {
                    i_ModuleNumbers_Time -= 100;
                }
                else
                {                    
                    timer1.Enabled = false;
                    b_ModuleNumbers_Changed = false;
                    Set_Module_XY();
                    timer1.Enabled = true;
                }
            }
            //Bandwidth
            if (b_Bandwidth_Changed)
            {
                if (i_Bandwidth_Time > 100)
                {
                    i_Bandwidth_Time -= 100;
                }
                else
                {
                    timer1.Enabled = false;
                    b_Bandwidth_Changed = false;
                    Set_bandwidth_height();
                    timer1.Enabled = true;
                }
            }
        }
        
        /// <summary>
        /// Asks Functions.Reset_Processor to reset the processor and reports the result in the
        /// status strip.
        /// </summary>
        private void btn_Reset_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                Show_Message("",Color.Black);
                // DoEvents repaints the cleared status text before the blocking reset call.
                Application.DoEvents();
                Prgb_Sending.Style = ProgressBarStyle.Marquee;

                if (Functions.Reset_Processor())
                {
                    Show_Message(true);
                }                
                else
                {
                    Show_Message(false);
                }                
                Functions.Show_Debug(this);              
                Prgb_Sending.Style = ProgressBarStyle.Blocks;
                this.Cursor = Cursors.Default;
            }
            catch
            {
                // The resets at the end of the try are skipped when an exception is thrown, so the
                // progress bar and cursor are restored here as well.
                Prgb_Sending.Style = ProgressBarStyle.Blocks;
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Loads settings for the current input from Para.xml in the application's startup folder.
        /// It sets CtrAddr[0] to 1 first, so it always reads the Controller1 node and leaves the
        /// address at 1. From there it goes to the input's child node and then reads Position,
        /// Module and Bandwidth. When a level is missing, the lookups continue from the node
        /// reached so far. Any exception, such as a missing file or a non-numeric value, returns
        /// early without calling init_LED_Input_Info.
        /// </summary>
        public static void loadPara()
        {
            FrmMain.CtrAddr[0] = 1;
            XmlNode xn;
            try
            {                
                string strPropPath = System.Windows.Forms.Application.StartupPath + "\\Para.xml";
                Xml_Process XProce = new Xml_Process();
                XmlDocument doc = new XmlDocument();
                doc.Load(strPropPath);
                XmlElement root = doc.DocumentElement;
                xn = root.SelectSingleNode("FormPosition");
                root = doc.DocumentElement;
                // With CtrAddr[0] set to 1, this looks up the node named Controller1.
                xn = root.SelectSingleNode("Controller" + FrmMain.CtrAddr[0].ToString());
                if (xn != null)
                {
                    root = (XmlElement)xn;
                }
                // Inputs 0 to 3 map to VIDEO, LCD, DVI and Test. For any other value, xn still
                // holds the controller lookup result, so root does not move.
                if (FrmMain.Cur_LED_Input == 0)
                {
                    xn = root.SelectSingleNode("VIDEO");
                }
                if (FrmMain.Cur_LED_Input == 1)
                {
                    xn = root.SelectSingleNode("LCD");
                }
                if (FrmMain.Cur_LED_Input == 2)
                {
                    xn = root.SelectSingleNode("DVI");
                }
                if (FrmMain.Cur_LED_Input == 3)
                {
                    xn = root.SelectSingleNode("Test");
                }
                // If the input node is missing, root stays at the controller element (or the
                // document element) and Position, Module and Bandwidth are read from there.
                if (xn != null)
                {
                    root = (XmlElement)xn;
                }
                // Position
                xn = root.SelectSingleNode("Position");
                if (xn != null)
                {
                    // The first child of Position is X and the second is Y; each is stored as low
                    // byte then high byte at the start of the current input's block (offset 8 + 6 ×
                    // input, so 20 to 23 for input 2).
                    int positionX = Convert.ToInt32((xn.ChildNodes[0]).InnerText);
                    // A missing or non-numeric child throws and lands in the catch, which also
                    // skips every later section.
                    int PositionY = Convert.ToInt32((xn.ChildNodes[1]).InnerText);
                    // These values are written straight into B_Arr_Para without being sent. X =
                    // 1000 gives 232 at the first offset and 3 at the next.
                    FrmMain.B_Arr_Para[8 + 6 * FrmMain.Cur_LED_Input] = (byte)(positionX % 256);//positionX                    
                    FrmMain.B_Arr_Para[9 + 6 * FrmMain.Cur_LED_Input] = (byte)(positionX / 256);//positionX
                    FrmMain.B_Arr_Para[10 + 6 * FrmMain.Cur_LED_Input] = (byte)(PositionY % 256);//PositionY                    
                    FrmMain.B_Arr_Para[11 + 6 * FrmMain.Cur_LED_Input] = (byte)(PositionY / 256);//PositionY
                }
                // Module
                xn = root.SelectSingleNode("Module");
                if (xn != null)
                {
                    int module_C = Convert.ToInt32((xn.ChildNodes[0]).InnerText);                    
                    int module_R = Convert.ToInt32((xn.ChildNodes[1]).InnerText);
                    // Columns are stored at offset 83 and rows at offset 84. The (byte) casts keep
                    // only the low 8 bits, so 300 becomes 44.
                    FrmMain.B_Arr_Para[83] = (byte)(module_C);//Module_C    
                    FrmMain.B_Arr_Para[84] = (byte)(module_R);//Module_R
                }
                //data_Bus
                xn = root.SelectSingleNode("Bandwidth");
                if (xn != null)
                {
                    // Convert.ToByte throws for text outside 0 to 255, which ends the load in the
                    // catch. Init_ShowForm maps the values 0, 1 and 2 stored here to bandwidth
                    // combo indexes.
                    FrmMain.B_Arr_Para[5] = Convert.ToByte((xn.ChildNodes[0]).InnerText);                    
                }
            }
            catch (Exception)
            {
                // Bytes already written into B_Arr_Para before the exception stay written.
                return;
            }
            // This is reached only when every section present in the file parsed without an
            // exception.
            FrmMain.init_LED_Input_Info();
        }

        /// <summary>
        /// Fills the controls from FrmMain state and B_Arr_Para, and is called again after new
        /// parameters are loaded. timer1 is off while the controls are set, and the change flags
        /// set here are cleared, so the refresh itself leaves no debounced send pending. Many
        /// handlers check Focused, so these programmatic assignments do not queue sends.
        /// </summary>
        private void Init_ShowForm()
        {
            timer1.Enabled = false;
            // 1.Test Point
            init_TestPattern();
            // Cleared after init_TestPattern so that no test-pattern send is left pending from the
            // refresh.
            b_Test_Changed = false;
            // 2.Paramater Source
            if (FrmMain.b_ParaBenchMark)
            {
                this.rdb_PC.Checked = true;
                this.rdb_Processor.Checked = false;
                this.btn_ParaFile.Enabled = true;
                this.btn_ReadCtrl.Enabled = false;
            }
            else
            {
                this.rdb_PC.Checked = false;
                this.rdb_Processor.Checked = true;
                this.btn_ParaFile.Enabled = false;
                this.btn_ReadCtrl.Enabled = true;
            }
            // 3.Modul Size            
            num_ControllerNem.Value = FrmMain.ControllerNumber;
            this.Update_moduleSize();
            this.Show_paneltype();            
            b_ModulSize_Changed = false;
            // 4.Electricity/Frequecy/ReceivePort
            this.cmb_Frequency.SelectedIndex = FrmMain.B_Arr_Para[96] & 0x07;
            this.nud_UdpPort.Value = FrmMain.i_UdpPort;
            // The items are rebuilt on every call so that repeated refreshes do not add duplicate
            // entries.
            this.cmb_DevCtrl.Items.Clear();
            this.cmb_DevCtrl.Items.Add(AryList_Prompt[41].ToString());
            this.cmb_DevCtrl.Items.Add(AryList_Prompt[42].ToString());
            this.cmb_DevCtrlPattern.Items.Clear();
            this.cmb_DevCtrlPattern.Items.Add(AryList_Prompt[43].ToString());
            this.cmb_DevCtrlPattern.Items.Add(AryList_Prompt[44].ToString());
            // Language index 1 uses name slots 0, 1, 4 and 5; other languages use 6, 7, 10 and 11.
            // FrmSystem_FormClosing writes back to the same slots.
            if (FrmMain.Cur_LanguageIndex == 1)
            {
                this.txt_Dev1.Text = FrmMain.Ary_DeviceName[0];
                this.txt_Dev2.Text = FrmMain.Ary_DeviceName[1];
                this.txt_Port3.Text = FrmMain.Ary_DeviceName[4];
                this.txt_Port4.Text = FrmMain.Ary_DeviceName[5];
            }
            else
            {
                this.txt_Dev1.Text = FrmMain.Ary_DeviceName[6];
                this.txt_Dev2.Text = FrmMain.Ary_DeviceName[7];
                this.txt_Port3.Text = FrmMain.Ary_DeviceName[10];
                this.txt_Port4.Text = FrmMain.Ary_DeviceName[11];
            }
            // Bit 0 of byte 63 drives cmb_DevCtrl and bit 1 drives cmb_DevCtrlPattern, the same
            // bits Set_DeviceCtrlPattern builds. A value of 3 selects index 1 in both combos.
            if ((FrmMain.B_Arr_Para[63] & 0x01) == 0x01)
            {
                this.cmb_DevCtrl.SelectedIndex = 1;
            }
            else
            {
                this.cmb_DevCtrl.SelectedIndex = 0;
            }
            if ((FrmMain.B_Arr_Para[63] & 2) == 2)
            {
                this.cmb_DevCtrlPattern.SelectedIndex = 1;
            }
            else
            {
                this.cmb_DevCtrlPattern.SelectedIndex = 0;
            }
            // Byte 84 holds the row count and byte 83 the column count, and each is shown in two
            // combos.
            cmb_Row.Text = FrmMain.B_Arr_Para[84].ToString();
            cmb_Vertical.Text = FrmMain.B_Arr_Para[83].ToString();
            cmb_ModuleRow.Text = FrmMain.B_Arr_Para[84].ToString();
            cmb_ModuleVertical.Text = FrmMain.B_Arr_Para[83].ToString();
            this.txt_PanelCnt.Text = FrmMain.i_DetectModuleCnt.ToString();
            // Byte 7 holds flags. Bit 0 is the black option, bit 3 chooses the Especial or Common
            // load mode, and bit 2 means pixel correction has started.
            this.chk_Black.Checked = ((FrmMain.B_Arr_Para[7] & 0x01) == 0x01);
            Show_FunctionEnable();
            // timer1 is re-enabled before the rest of the controls are set. The handlers behind
            // those controls check Focused, so these assignments still do not queue sends.
            timer1.Enabled = true;
            if ((FrmMain.B_Arr_Para[7] & 0x08) == 0x08)
            {
                rdb_Especial.Checked = true;
            }
            else
            {
                rdb_Common.Checked = true;
            }
            if ((Functions.Ctr_Type == ProcessorType.BX) || (Functions.Ctr_Type == ProcessorType.SimplifySynchronization))
            {
                grb_Load.Visible = false;
            }
            // When bit 2 is set, only the end button is enabled; otherwise only the start button
            // is enabled.
            if ((FrmMain.B_Arr_Para[7] & 0x04) == 0x04)
            {
                btn_StartPix.Enabled = false;
                btn_EndPix.Enabled = true;
            }
            else
            {
                btn_EndPix.Enabled = false;
                btn_StartPix.Enabled = true;
            }
            // Stored values other than 0, 1 and 2 leave the bandwidth selection as it was.
            if (FrmMain.B_Arr_Para[5] == 0)
            {
                cmb_Bandwidth.SelectedIndex = 0;
            }
            if (FrmMain.B_Arr_Para[5] == 1)
            {
                cmb_Bandwidth.SelectedIndex = 1;
            }
            if (FrmMain.B_Arr_Para[5] == 2)
            {
                cmb_Bandwidth.SelectedIndex = 2;
            }
            if (FrmMain.ElectricityPlus == 0)
            {
                groupBox4.Enabled = false;
            }
            else
            {
                groupBox4.Enabled = true;
                // The bars are inverted: bar value = 255 − stored gain. A stored 200 puts the bar
                // at 55, and the label shows 200 × 100 / 255 = 78%.
                this.vScrollBar2.Value = 255 - FrmMain.B_Arr_Para[85];
                this.vScrollBar3.Value = 255 - FrmMain.B_Arr_Para[86];
                this.vScrollBar4.Value = 255 - FrmMain.B_Arr_Para[87];
                lab_2.Text = (((255 - vScrollBar2.Value) * 100) / 255).ToString() + "%";
                lab_3.Text = (((255 - vScrollBar3.Value) * 100) / 255).ToString() + "%";
                lab_4.Text = (((255 - vScrollBar4.Value) * 100) / 255).ToString() + "%";
            }
            // SimplifySynchronization and BX disable the device-name group, and Offline enables it
            // and hides the bandwidth group. Other types leave both groups as they were.
            if (Functions.Ctr_Type == ProcessorType.SimplifySynchronization)
            {
                grb_DeviceName.Enabled = false;
            }
            if (Functions.Ctr_Type == ProcessorType.BX)
            {
                grb_DeviceName.Enabled = false;
            }
            if (Functions.Ctr_Type == ProcessorType.Offline)
            {
                grb_DeviceName.Enabled = true;
                this.groupBox_Bandwidth.Visible = false;
            }
        }
        #endregion
        #region SystemControl
        /// <summary>
        /// Needs both the chosen file and a companion whose name is the chosen name plus "1", for
        /// example a.bin and a.bin1. If either is missing, prompt 27 is shown and nothing is
        /// loaded.
        /// </summary>
        private void btn_ParaFile_Click(object sender, EventArgs e)
        {
            if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                if (File.Exists(this.openFileDialog1.FileName) && File.Exists(this.openFileDialog1.FileName + "1"))
                {
                    try
                    {
                        FrmMain.ReadParaInfo(this.openFileDialog1.FileName);
                        FrmMain.ReadConfig(this.openFileDialog1.FileName + "1");
                        this.Show_Message(AryList_Prompt[31].ToString(), Color.Black);
                    }
                    catch
                    {
                        // If reading the chosen files throws, the defaults para.bin and file0.dll
                        // from the startup folder are loaded instead. Exceptions thrown by these
                        // fallback reads are not caught here.
                        FrmMain.ReadParaInfo(System.Windows.Forms.Application.StartupPath + "\\para.bin");
                        FrmMain.ReadConfig(System.Windows.Forms.Application.StartupPath + "\\file0.dll");
                        this.Show_Message(AryList_Prompt[30].ToString(), Color.Red);
                    }
                    // The changed flag is set and the form is refreshed whether the chosen files
                    // or the defaults were loaded.
                    b_Paramater_Changed = true;
                    Prgb_Sending.Style = ProgressBarStyle.Marquee;
                    this.Init_ShowForm();
                    Prgb_Sending.Style = ProgressBarStyle.Blocks;
                }
                else
                {
                    this.Show_Message(AryList_Prompt[27].ToString(), Color.Red);
                }
            }
        }

        /// <summary>
        /// Reads parameters from each controller address, counting down from CtrNum − 1 to 1. With
        /// CtrNum 4 it reads 3, 2 and then 1, leaving CtrAddr[0] at 1. Each 192-byte reply
        /// overwrites the first 192 bytes of B_Arr_Para and refreshes the form, so the last valid
        /// reply is the one that remains. When CtrNum is 1 or less, nothing is read.
        /// </summary>
        private void btn_ReadCtrl_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                Prgb_Sending.Style = ProgressBarStyle.Marquee;
                for (int i = FrmMain.CtrNum - 1; i > 0; i--)
                {
                    FrmMain.CtrAddr[0] = (byte)i;
                    byte[] read_ParaBytes = Functions.Read_ParaFromPrcEx();
                    // In debug mode every raw reply is written to a file, even one with the wrong
                    // length.
                    if (FrmMain.B_Debug)
                    {
                        FrmMain.WriteBinaryFile(read_ParaBytes);
                    }

                    this.Show_Message("",Color.Black);
                    // DoEvents lets the cleared status text paint between controllers.
                    Application.DoEvents();
                    if (read_ParaBytes.Length == 192)
                    {
                        for (int j = 0; j < 192; j++)
                        {
                            FrmMain.B_Arr_Para[j] = read_ParaBytes[j];
                        }
                        b_Paramater_Changed = true;
                        this.Init_ShowForm();
                        this.Show_Message(AryList_Prompt[29].ToString(), Color.Black);
                    }
                    else
                    {
                        this.Show_Message(AryList_Prompt[28].ToString(), Color.Red);
                    }
                }              
                Prgb_Sending.Style = ProgressBarStyle.Blocks;
                this.Cursor = Cursors.Default;
            }
            catch 
            {
                Prgb_Sending.Style = ProgressBarStyle.Blocks;
                this.Cursor = Cursors.Default;
            }
        }

        private void trb_TestSpeed_Scroll(object sender, EventArgs e)
        {
            Set_Test_Changed();
        }

        /// <summary>
        /// The speed trackbar and all three colour trackbars share this countdown, so moving any of
        /// them restarts it.
        /// </summary>
        private void Set_Test_Changed()
        {
            b_Test_Changed = true;
            i_Test_Time = Functions.Const_Changed_Delay;
        }

        public void Show_Message(string str_message)
        {
            tool1b_info.Text = str_message;
        }

        /// <summary>
        /// Reads the EPROM file from the startup folder and starts the update on backgroundWorker1.
        /// The form and timer1 are disabled until the worker completes. The progress maximum is
        /// only an estimate: a 200000-byte file gives i_Wait = (200000 &gt;&gt; 16) + 1 = 4 and a
        /// maximum of 4 + 200000 / 11520 = 21.
        /// </summary>
        private void btn_UpdateCtrl_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            this.Enabled = false;
            timer1.Enabled = false;            
            Show_Message(AryList_Prompt[32].ToString());
            Application.DoEvents();
            System.Threading.Thread.Sleep(1000);
            File_ContentBytes = Functions.ReadFile(System.Windows.Forms.Application.StartupPath + "\\EPROM");
            i_Wait = (File_ContentBytes.Length >> 16) + 1;
            int i_MaxValue = i_Wait + File_ContentBytes.Length / 11520;
            Prgb_Sending.Maximum = i_MaxValue;
            Prgb_Sending.Minimum = 0;
            Prgb_Sending.Value = 0;
            // timer_Update moves the bar one step per tick, independent of how far the send has
            // actually got.
            timer_Update.Start();
            // Cleared before the worker starts, so the completion handler reads this run's result.
            b_UpdateOK = false;
            backgroundWorker1.RunWorkerAsync();
        }

        /// <summary>
        /// Runs only on a user click (the Focused check). Both radio handlers read rdb_PC.Checked,
        /// so either event produces the same setting. PC enables loading a file, and Processor
        /// enables reading from the controller.
        /// </summary>
        private void rdb_Processor_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rdb_Processor.Focused)
            {
                FrmMain.b_ParaBenchMark = this.rdb_PC.Checked;
                if (FrmMain.b_ParaBenchMark)
                {
                    this.btn_ParaFile.Enabled = true;
                    this.btn_ReadCtrl.Enabled = false;
                }
                else
                {
                    this.btn_ParaFile.Enabled = false;
                    this.btn_ReadCtrl.Enabled = true;
                }          
            }
        }

        private void rdb_PC_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rdb_PC.Focused)
            {
                FrmMain.b_ParaBenchMark = this.rdb_PC.Checked;
                if (FrmMain.b_ParaBenchMark)
                {
                    this.btn_ParaFile.Enabled = true;
                    this.btn_ReadCtrl.Enabled = false;
                }
                else
                {
                    this.btn_ParaFile.Enabled = false;
                    this.btn_ReadCtrl.Enabled = true;
                }  
            }
        }

        private void trb_Red_Scroll(object sender, EventArgs e)
        {
            Set_Test_Changed();
        }

        private void trb_Green_Scroll(object sender, EventArgs e)
        {
            Set_Test_Changed();
        }

        private void trb_Blue_Scroll(object sender, EventArgs e)
        {
            Set_Test_Changed();
        }

        private void cmb_Frequency_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex −1, which means no item is selected, is ignored.
            if ((cmb_Frequency.Focused) && (cmb_Frequency.SelectedIndex != -1))
            {
                b_Frequency_Changed = true;
                i_Frequency_Time = Functions.Const_Changed_Delay;
            }
        }

        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Runs on the worker thread and writes only b_UpdateOK, which the completion handler
            // reads on the UI thread. It passes the i_Wait value computed in the click handler.
            b_UpdateOK = Functions.Send_File(FrmMain.HardWare_Info[0], FrmMain.CtrAddr[0], File_ContentBytes, 0xF0 ,i_Wait,true);
        }

        /// <summary>
        /// Runs on the UI thread after DoWork. On success it asks the main form to detect
        /// processors again and closes this form. In every case it stops the progress timer, resets
        /// the bar, and re-enables timer1 and the form.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (b_UpdateOK)
            {
                this.Show_Message(true);
                if (b_UpdateOK)
                {
                    this.myFrmMain.btn_Detect_Processor_Click(null,null);
                    // Mono ignores Close on a disabled form, and the form stays disabled until the end of this handler.
                    this.Enabled = true;
                    this.Close(); 
                }
            }
            else
            {
                Show_Message(false);
            }
            timer_Update.Stop();
            timer1.Enabled = true;
            Prgb_Sending.Value = 0;
            Functions.Show_Debug(this);
            this.Cursor = Cursors.Default;
            this.Enabled = true;
        }

        private void timer_Update_Tick(object sender, EventArgs e)
        {
            // The cap keeps Value within range, because setting a ProgressBar value above Maximum
            // throws.
            if (Prgb_Sending.Value < Prgb_Sending.Maximum)
            {
                Prgb_Sending.Value += 1;
            }
        }

        /// <summary>
        /// Selecting index 1 disables the pattern combo. The send happens only if one of the two
        /// combos has focus, so the selections made by Init_ShowForm do not send.
        /// </summary>
        private void cmb_DevCtrl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cmb_DevCtrl.SelectedIndex == 1)
            {
                this.cmb_DevCtrlPattern.Enabled = false;
            }
            else
            {
                this.cmb_DevCtrlPattern.Enabled = true;
            }
            Set_DeviceCtrlPattern();
        }

        /// <summary>
        /// Adds 1 when device control is on and 2 for the second pattern, so both give 3. The
        /// pattern bit is still included while the pattern combo is disabled. The form is disabled
        /// during the blocking send, and byte 63 is updated only on success.
        /// </summary>
        private void Set_DeviceCtrlPattern()
        {
            if ((cmb_DevCtrl.Focused) || (cmb_DevCtrlPattern.Focused))
            {
                this.Enabled = false;
                byte b_Send = 0;
                if (cmb_DevCtrl.SelectedIndex > 0)
                {
                    b_Send += 1;
                }
                if (cmb_DevCtrlPattern.SelectedIndex > 0)
                {
                    b_Send += 2;
                }
                if (Functions.Set_DevCtrlState(b_Send))
                {
                    FrmMain.B_Arr_Para[63] = b_Send;
                    this.Show_Message(true);
                }
                else
                {
                    this.Show_Message(false);
                }
                this.Enabled = true;
            }
        }

        /// <summary>
        /// Writes the trimmed names back into the slots Init_ShowForm read them from, chosen by
        /// language in the same way.
        /// </summary>
        private void FrmSystem_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (FrmMain.Cur_LanguageIndex == 1)
            {
                FrmMain.Ary_DeviceName[0] = this.txt_Dev1.Text.Trim();
                FrmMain.Ary_DeviceName[1] = this.txt_Dev2.Text.Trim();
                FrmMain.Ary_DeviceName[4] = this.txt_Port3.Text.Trim();
                FrmMain.Ary_DeviceName[5] = this.txt_Port4.Text.Trim();
            }
            else
            {
                FrmMain.Ary_DeviceName[6] = this.txt_Dev1.Text.Trim();
                FrmMain.Ary_DeviceName[7] = this.txt_Dev2.Text.Trim();
                FrmMain.Ary_DeviceName[10] = this.txt_Port3.Text.Trim();
                FrmMain.Ary_DeviceName[11] = this.txt_Port4.Text.Trim();
            }
        }

        private void cmb_DevCtrlPattern_SelectedIndexChanged(object sender, EventArgs e)
        {
            Set_DeviceCtrlPattern();
        }

        private void btn_PanelCnt_Click(object sender, EventArgs e)
        {
            byte[] ary = Functions.Get_LEDModuleCount();
            // Accepts only a 3-byte reply that starts with 0xF0. The count is little-endian, so
            // 0xF0, 0x2C, 0x01 gives 44 + 256 = 300. Any other reply leaves the text box
            // unchanged.
            if ((ary.Length == 3) && (ary[0] == 0xF0))
            {
                int i_LedPanelCount = ary[1] + ary[2] * 256;
                this.txt_PanelCnt.Text = i_LedPanelCount.ToString();
            }
        }

        /// <summary>
        /// Sets or clears bit 0 of byte 7 by adding or subtracting 1, but only when the bit
        /// differs, so the other flag bits are kept. Checking with 0x08 stored gives 0x09. Nothing
        /// is sent here.
        /// </summary>
        private void chk_Black_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chk_Black.Focused)
            {
                if (this.chk_Black.Checked)
                {
                    if ((FrmMain.B_Arr_Para[7] & 0x01) == 0x00)
                    {
                        FrmMain.B_Arr_Para[7] = Convert.ToByte(FrmMain.B_Arr_Para[7] + 1);
                    }
                }
                else
                {
                    if ((FrmMain.B_Arr_Para[7] & 0x01) == 0x01)
                    {
                        FrmMain.B_Arr_Para[7] = Convert.ToByte(FrmMain.B_Arr_Para[7] - 1);
                    }
                }
            }
        }

        private void nud_UdpPort_ValueChanged(object sender, EventArgs e)
        {
            if (this.nud_UdpPort.Focused)
            {
                // The port is updated only on a user edit, not when Init_ShowForm assigns the
                // value.
                FrmMain.i_UdpPort =(int) this.nud_UdpPort.Value;
            }
        }

        private void rdb_Common_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rdb_Common.Focused)
            {
                this.backgroundWorker1.CancelAsync();
                this.Set_LoadMode();
            }
        }

        private void rdb_Especial_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rdb_Especial.Focused)
            {
                this.backgroundWorker1.CancelAsync();
                this.Set_LoadMode();
            }
        }

        private void cmb_Row_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Checks the cmb_ModuleRow and cmb_ModuleVertical controls rather than the control that
            // raised the event, so a send is queued only when one of those controls has focus.
            if ((cmb_ModuleRow.Focused) && (cmb_ModuleRow.SelectedIndex != -1))
            {
                b_ModuleNumbers_Changed = true;
                i_ModuleNumbers_Time = Functions.Const_Changed_Delay;
            }
        }

        /// <summary>
        /// Choosing an item can also change the text, so Set_MaxTem may run twice for one
        /// selection.
        /// </summary>
        private void cmb_Tem_SelectedIndexChanged(object sender, EventArgs e)
        {
            Set_MaxTem();
        }

        private void cmb_Tem_TextChanged(object sender, EventArgs e)
        {
            Set_MaxTem();
        }

        private void cmb_Vertical_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The guard checks cmb_ModuleVertical rather than the sender, the same pattern as the
            // row handler, and uses the same module-count countdown.
            if ((cmb_ModuleVertical.Focused) && (cmb_ModuleVertical.SelectedIndex != -1))
            {
                b_ModuleNumbers_Changed = true;
                i_ModuleNumbers_Time = Functions.Const_Changed_Delay;
            }
        }

        private void btn_StartPix_Click(object sender, EventArgs e)
        {
            Opened_PixelCorrection();
        }

        private void btn_EndPix_Click(object sender, EventArgs e)
        {
            Closed_PixelCorrection();
        }

        /// <summary>
        /// Scroll is raised only by user interaction. The programmatic Value changes in
        /// Init_ShowForm and the RGB linking therefore do not queue a gain send.
        /// </summary>
        private void vScrollBar2_Scroll(object sender, ScrollEventArgs e)
        {
            b_ElectricityPlus_Changed = true;
            i_ElectricityPlus_Time = Functions.Const_Changed_Delay;
        }

        private void vScrollBar2_ValueChanged(object sender, EventArgs e)
        {
            // Setting the other bars raises their ValueChanged, which sets this bar to the value
            // it already has. An unchanged value raises no further event, so the linking stops.
            if (chk_RGB.Checked)
            {
                vScrollBar3.Value = vScrollBar2.Value;
                vScrollBar4.Value = vScrollBar2.Value;
            }
            // The label shows the inverted value as a percentage, so a bar at 55 reads 78%.
            lab_2.Text = (((255 - vScrollBar2.Value) * 100) / 255).ToString() + "%";
        }

        private void vScrollBar3_Scroll(object sender, ScrollEventArgs e)
        {
            b_ElectricityPlus_Changed = true;
            i_ElectricityPlus_Time = Functions.Const_Changed_Delay;
        }

        private void vScrollBar3_ValueChanged(object sender, EventArgs e)
        {
            if (chk_RGB.Checked)
            {
                vScrollBar2.Value = vScrollBar3.Value;
                vScrollBar4.Value = vScrollBar3.Value;
            }
            lab_3.Text = (((255 - vScrollBar3.Value) * 100) / 255).ToString() + "%";
        }

        private void vScrollBar4_Scroll(object sender, ScrollEventArgs e)
        {
            b_ElectricityPlus_Changed = true;
            i_ElectricityPlus_Time = Functions.Const_Changed_Delay;
        }

        private void vScrollBar4_ValueChanged(object sender, EventArgs e)
        {
            if (chk_RGB.Checked)
            {
                vScrollBar3.Value = vScrollBar4.Value;
                vScrollBar2.Value = vScrollBar4.Value;
            }
            lab_4.Text = (((255 - vScrollBar4.Value) * 100) / 255).ToString() + "%";
        }

        private void Set_ElectricityPlus()
        {
            this.Cursor = Cursors.WaitCursor;
            Show_Message("",Color.Black);
            Prgb_Sending.Style = ProgressBarStyle.Marquee;
            Application.DoEvents();
            // Sends command 0x50 with three gains, each equal to 255 minus its bar value.
            // B_Arr_Para offsets 85 to 87 are updated only after the send succeeds, and
            // Init_ShowForm inverts them back into the bars.
            byte b_Command = 0x50;
            byte[] b_Send = new byte[3];
            b_Send[0] = (byte)(255 - vScrollBar2.Value);
            b_Send[1] = (byte)(255 - vScrollBar3.Value);
            b_Send[2] = (byte)(255 - vScrollBar4.Value);
            bool resu = Functions.SendCmd(FrmMain.HardWare_Info[0], FrmMain.CtrAddr[0], b_Command, b_Send, 8, 0);
            if (resu)
            {
                FrmMain.B_Arr_Para[85] = b_Send[0];
                FrmMain.B_Arr_Para[86] = b_Send[1];
                FrmMain.B_Arr_Para[87] = b_Send[2];
                Show_Message(true);
            }
            else
            {
                Show_Message(false);
            }
            Functions.Show_Debug(this);
            Prgb_Sending.Style = ProgressBarStyle.Blocks;
            this.Cursor = Cursors.Default;
        }

        private void chk_RGB_CheckedChanged(object sender, EventArgs e)
        {
            // Aligns bars 3 and 4 to bar 2 only when the user checks the box. The bars are not
            // sent until one of them is scrolled.
            if ((chk_RGB.Checked) && (chk_RGB.Focused))
            {
                vScrollBar3.Value = vScrollBar2.Value;
                vScrollBar4.Value = vScrollBar2.Value;
            }
        }

        /// <summary>
        /// With all processors selected, address 255 is used and the list is disabled. Otherwise
        /// the text is set to "1" before SelectedIndex is read, and the address becomes the index
        /// plus 1.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_AllPro.Checked)
            {
                cmb_Ctr.Enabled = false;
                cmb_Ctr.Text = "";
                FrmMain.CtrAddr[0] = (byte)255;
            }
            else
            {
                cmb_Ctr.Enabled = true;
                cmb_Ctr.Text = "1";
                FrmMain.CtrAddr[0] = Convert.ToByte(cmb_Ctr.SelectedIndex + 1);
            }
        }

        /// <summary>
        /// Index 0 switches to input 2 and index 1 to input 3, and only index 1 enables the
        /// test-pattern group. On success the main form's input state and byte 0 are updated.
        /// Indexes 2 to 10 instead send command 0x30 with a one-byte pattern code; index 6 sends
        /// 0x11.
        /// </summary>
        private void cmb_STestPoint_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmb_STestPoint.Focused)
            {
                if (cmb_STestPoint.SelectedIndex == 0)
                {
                    grb_TestPatten.Enabled = false;
                    bool b = Functions.Set_LED_Input(2);
                    if (b)
                    {
                        FrmMain.b_InPut_Changed = true;
                        FrmMain.B_Arr_Para[0] = 2;
                        FrmMain.Cur_LED_Input = 2;
                        this.Show_Message(true);
                    }
                    else
                    {
                        this.Show_Message(false);
                    }
                    Functions.Show_Debug(this);
                }
                else if (cmb_STestPoint.SelectedIndex == 1)
                {
                    grb_TestPatten.Enabled = true;
                    bool b = Functions.Set_LED_Input(3);
                    if (b)
                    {
                        FrmMain.b_InPut_Changed = true;
                        FrmMain.B_Arr_Para[0] = 3;
                        FrmMain.Cur_LED_Input = 3;
                        this.Show_Message(true);
                    }
                    else
                    {
                        this.Show_Message(false);
                    }
                    Functions.Show_Debug(this);
                }
                else
                {
                    grb_TestPatten.Enabled = false;
                    // An index not in the table below sends the code 0.
                    byte[] sendPattern = new byte[1];
                    if (cmb_STestPoint.SelectedIndex == 2)
                    {
                        sendPattern[0] = 2;
                    }
                    if (cmb_STestPoint.SelectedIndex == 3)
                    {
                        sendPattern[0] = 3;
                    }
                    if (cmb_STestPoint.SelectedIndex == 4)
                    {
                        sendPattern[0] = 4;
                    }
                    if (cmb_STestPoint.SelectedIndex == 5)
                    {
                        sendPattern[0] = 0x10;
                    }
                    if (cmb_STestPoint.SelectedIndex == 6)
                    {
                        sendPattern[0] = 0x11;
                    }
                    if (cmb_STestPoint.SelectedIndex == 7)
                    {
                        sendPattern[0] = 0x12;
                    }
                    if (cmb_STestPoint.SelectedIndex == 8)
                    {
                        sendPattern[0] = 0x20;
                    }
                    if (cmb_STestPoint.SelectedIndex == 9)
                    {
                        sendPattern[0] = 0x21;
                    }
                    if (cmb_STestPoint.SelectedIndex == 10)
                    {
                        sendPattern[0] = 0x22;
                    }
                    byte b_sendCmd = 0x30;
                    // Only the result is shown; nothing is stored in B_Arr_Para and Show_Debug is
                    // not called.
                    bool resu = Functions.SendCmd(FrmMain.HardWare_Info[0], FrmMain.CtrAddr[0], b_sendCmd, sendPattern, 8, 0);                   
                    this.Show_Message(resu);
                }
            }
        }

        private void trb_TestSpeed_ValueChanged(object sender, EventArgs e)
        {
            lab_Speed.Text = trb_TestSpeed.Value.ToString();
        }

        private void trb_Red_ValueChanged(object sender, EventArgs e)
        {
            // Integer percentage of 255, so a value of 128 shows 50%.
            lab_Red.Text = ((trb_Red.Value * 100) / 255).ToString() + "%";
        }

        private void trb_Green_ValueChanged(object sender, EventArgs e)
        {
            lab_Green.Text = ((trb_Green.Value * 100) / 255).ToString() + "%";
        }

        private void trb_Blue_ValueChanged(object sender, EventArgs e)
        {
            lab_Blue.Text = ((trb_Blue.Value * 100) / 255).ToString() + "%";
        }

        private void cmb_Ctr_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The address is the list index plus 1, matching the 1-based numbers FrmSystem_Shown
            // puts in the list.
            FrmMain.CtrAddr[0] = Convert.ToByte(cmb_Ctr.SelectedIndex + 1);
            FrmMain.CtrAddr[0] = (byte)(cmb_Ctr.SelectedIndex + 1);
            int i_R;
            int i_C;
            // On success the column and row counts go into cmb_Vertical and cmb_Row. The text
            // handlers on those controls queue a send only when cmb_ModuleRow or
            // cmb_ModuleVertical has focus.
            if (FrmMain.Get_Module_C_R(out i_C, out i_R))
            {
                cmb_Vertical.Text = i_C.ToString();
                cmb_Row.Text = i_R.ToString();
            }
        }

        private void FrmSystem_Shown(object sender, EventArgs e)
        {
            if (Functions.IsDemoVersion)
                return;

            // The list holds addresses 1 to CtrNum − 1, the same range btn_ReadCtrl_Click reads.
            // Selecting index 0 raises cmb_Ctr_SelectedIndexChanged, which sets address 1.
            this.cmb_Ctr.Items.Clear();
            for (int i = 1; i < FrmMain.CtrNum; i++)
            {
                this.cmb_Ctr.Items.Add(i.ToString());
            }
            cmb_Ctr.SelectedIndex = 0;
        }

        private void cmb_Row_TextChanged(object sender, EventArgs e)
        {
            // Typed text counts only when it matches an item, because a text with no matching item
            // leaves SelectedIndex at −1.
            if ((cmb_ModuleRow.Focused) && (cmb_ModuleRow.SelectedIndex != -1))
            {
                b_ModuleNumbers_Changed = true;
                i_ModuleNumbers_Time = Functions.Const_Changed_Delay;
            }
        }

        private void cmb_Vertical_TextChanged(object sender, EventArgs e)
        {
            if ((cmb_ModuleVertical.Focused) && (cmb_ModuleVertical.SelectedIndex != -1))
            {
                b_ModuleNumbers_Changed = true;
                i_ModuleNumbers_Time = Functions.Const_Changed_Delay;
            }
        }

        private void cmb_Bandwidth_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Queues the bandwidth send, which timer1_Tick carries out through
            // Set_bandwidth_height once the countdown runs out.
            if ((cmb_Bandwidth.Focused) && (cmb_Bandwidth.SelectedIndex != -1))
            {
                b_Bandwidth_Changed = true;
                i_Bandwidth_Time = Functions.Const_Changed_Delay;
            }
        }

        private void num_ControllerNem_ValueChanged(object sender, EventArgs e)
        {
            // There is no Focused guard here, so the assignment in Init_ShowForm also runs this
            // handler.
            FrmMain.ControllerNumber = Convert.ToInt32(num_ControllerNem.Value);
        }
        #endregion
    }
}
