/*
 * Edits a display's brightness settings and sends them to the hardware through the Functions
 * helpers. Manual, scheduled (eight time slots) and auto-window modes are selected with
 * radioButton1 to radioButton3. On load, init_setting copies FrmMain.B_Arr_Para and
 * FrmMain.Timer_Intensity_Array into the controls. Slider moves set a changed flag and reset a
 * countdown that timer1_Tick runs down, so one send follows the end of a drag. btn_Save sends
 * immediately for the current mode. Each successful send writes its values back into
 * FrmMain.B_Arr_Para, the state that this form and FrmMain share.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;

namespace TalveVel
{
    /// <summary> 亮度设置 </summary>
    public partial class FrmIntensity : Form
    {
        //字节流
        private byte[] Intensity_Array = new byte[1];
        /// <summary>
        /// Working copy of the adjust values in parameter layout: [0..2] red, green and blue
        /// brightness; [3..4] the low and high byte of the 16-bit base value; [5..7] the red, green
        /// and blue gamma codes, kept in 19..89.
        /// </summary>
        private byte[] Adjust_Array = new byte[8];

        /// <summary>
        /// Set when the main brightness slider moves in manual mode; timer1_Tick clears it when it
        /// sends.
        /// </summary>
        private bool b_Intensity1_Changed;
        /// <summary>
        /// Set by any adjust slider's Scroll event through Set_ValueChanged; timer1_Tick clears it
        /// and calls Set_Intensity_Adjust.
        /// </summary>
        private bool Adjust_infor_Changed;
        /// <summary>
        /// Countdown for the adjust send, lowered by 100 on each tick. Every new change resets it
        /// to Functions.Const_Changed_Delay, so the send waits until changes stop.
        /// </summary>
        private int Adjust_infor_Time = Functions.Const_Changed_Delay;
        /// <summary>
        /// Countdown for the manual brightness send, working the same way as Adjust_infor_Time.
        /// </summary>
        private int i_Intensity1_Time = Functions.Const_Changed_Delay;

        /// <summary>窗口名称</summary>
        public static string Str_FormText = "";
        /// <summary>语言配置流</summary>
        public static ArrayList AryList_Prompt = new ArrayList();
        /// <summary>提示窗口</summary>
        public static ToolTip MyToolTip = new ToolTip();

        #region 主界面使用
        /// <summary> 建立窗口 </summary>
        public FrmIntensity()
        {
            InitializeComponent();
        }
        #endregion

        #region 窗体连接，断开
        /// <summary> 窗口载入 </summary>
        private void FrmIntensity_Load(object sender, EventArgs e)
        {
            // Fills Str_FormText and AryList_Prompt. Show_Message(bool) later reads entries 1 and
            // 2 of that list, so it must hold at least three.
            Xml_Process.ReadComponentFromXml(out Str_FormText, this, AryList_Prompt, null, MyToolTip);
            //
            timer1.Enabled = false;
            // The timer stays off while init_setting pushes stored values into the controls, so no
            // countdown can fire halfway through loading.
            init_setting();
            // Drops any manual-send request raised during init_setting before the timer starts, so
            // opening the form sends nothing.
            b_Intensity1_Changed = false;
            timer1.Enabled = true;

            // Clears the status label.
            Show_Message("");
        }
        #endregion

        #region 更新功能

        /// <summary>
        /// Loads the adjust bytes from FrmMain.B_Arr_Para[33..40] into Adjust_Array and sets both
        /// link checkboxes from the data itself. Doing this before Show_Adjust_Setting matters:
        /// with a link box still checked, setting one slider would copy its value onto the other
        /// two.
        /// </summary>
        private void Read_Adjust_FromParameter()
        {
            for (int i = 0; i < 3; i++)
            {
                // Parameter bytes 33, 34 and 35 hold the red, green and blue brightness.
                Adjust_Array[i] = FrmMain.B_Arr_Para[33 + i];
            }
            // The colour link is checked only when all three channels are equal. Setting Checked
            // here does not re-sync the sliders, because chk_RGB_CheckedChanged acts only when the
            // box has focus.
            if (Adjust_Array[0] == Adjust_Array[1] & Adjust_Array[1] == Adjust_Array[2])
            {
                FrmMain.B_frmIntensity_Link1 = true;
                chk_RGB.Checked = FrmMain.B_frmIntensity_Link1;
            }
            else
            {
                FrmMain.B_frmIntensity_Link1 = false;
                chk_RGB.Checked = FrmMain.B_frmIntensity_Link1;
            }

            // Bytes 36 (low) and 37 (high) form the base value. For example, 16 and 39 give 16 +
            // 39*256 = 10000.
            if (FrmMain.B_Arr_Para[36] + FrmMain.B_Arr_Para[37] * 256 > 65535)
            {
                Adjust_Array[3] = 255;
                Adjust_Array[4] = 255;
            }
            else
            {
                Adjust_Array[3] = FrmMain.B_Arr_Para[36];
                Adjust_Array[4] = FrmMain.B_Arr_Para[37];
            }

            // Gamma codes in bytes 38..40 are clamped to 19..89. This matches what vScrollBar6..8
            // can reach: Minimum 19 up to Maximum 95 minus LargeChange 7 plus 1, which is 89.
            for (int i = 0; i < 3; i++)
            {
                if (FrmMain.B_Arr_Para[38 + i] < 19)
                {
                    Adjust_Array[5 + i] = 19;
                }
                else if (FrmMain.B_Arr_Para[38 + i] > 89)
                {
                    Adjust_Array[5 + i] = 89;
                }
                else
                {
                    Adjust_Array[5 + i] = FrmMain.B_Arr_Para[38 + i];
                }
            }

            // The gamma link is checked only when all three codes are equal after clamping.
            if (Adjust_Array[5] == Adjust_Array[6] & Adjust_Array[6] == Adjust_Array[7])
            {
                FrmMain.B_frmIntensity_Link2 = true;
                chk_Exp.Checked = FrmMain.B_frmIntensity_Link2;
            }
            else
            {
                FrmMain.B_frmIntensity_Link2 = false;
                chk_Exp.Checked = FrmMain.B_frmIntensity_Link2;
            }
        }
        /// <summary> 显示亮度 </summary>
        private void Show_Intensity()
        {
            // Vertical scroll bars have their minimum at the top, so the value is inverted to put
            // high brightness at the top. Intensity 200 gives Value 55. The reachable range is 285
            // - 31 + 1 = 255, which matches.
            vScrollBar1.Value = 255 - Intensity_Array[0];
        }
        /// <summary> 显示调节参数 </summary>
        private void Show_Adjust_Setting()
        {
            // Same inversion for each colour channel; the reachable top value is 265 - 11 + 1 =
            // 255.
            vScrollBar2.Value = 255 - Adjust_Array[0];
            vScrollBar3.Value = 255 - Adjust_Array[1];
            vScrollBar4.Value = 255 - Adjust_Array[2];
            // The base slider is inverted over 0..65535; its reachable range is 65735 - 201 + 1 =
            // 65535. A base of 10000 gives Value 55535.
            if (Adjust_Array[3] + Adjust_Array[4] * 256 > 65535)
            {
                vScrollBar5.Value = 0;
            }
            else
            {
                vScrollBar5.Value = 65535 - (Adjust_Array[3] + Adjust_Array[4] * 256);
            }

            // The gamma code maps onto the bar as 108 - code. Code 19 puts the thumb at 89
            // (bottom) and code 89 puts it at 19 (top); code 40 gives 68. Codes outside 19..89
            // fall to the nearest end.
            if (Adjust_Array[5] < 19)
            {
                vScrollBar6.Value = 89;
            }
            else if (Adjust_Array[5] > 89)
            {
                vScrollBar6.Value = 19;
            }
            else
            {
                vScrollBar6.Value = 89 - Adjust_Array[5] + 19;
            }

            if (Adjust_Array[6] < 19)
            {
                vScrollBar7.Value = 89;
            }
            else if (Adjust_Array[6] > 89)
            {
                vScrollBar7.Value = 19;
            }
            else
            {
                vScrollBar7.Value = 89 - Adjust_Array[6] + 19;
            }

            if (Adjust_Array[7] < 19)
            {
                vScrollBar8.Value = 89;
            }
            else if (Adjust_Array[7] > 89)
            {
                vScrollBar8.Value = 19;
            }
            else
            {
                vScrollBar8.Value = 89 - Adjust_Array[7] + 19;
            }
        }
        /// <summary> 保存调节 </summary>
        private void Save_Adjust_Setting()
        {
            // Reverses Show_Adjust_Setting to turn slider positions back into parameter bytes.
            // Set_ValueChanged and Save_Adjust call it so Adjust_Array always matches the sliders.
            Adjust_Array[0] = (byte)(255 - vScrollBar2.Value);
            Adjust_Array[1] = (byte)(255 - vScrollBar3.Value);
            Adjust_Array[2] = (byte)(255 - vScrollBar4.Value);
            // The base value is split into low and high bytes, and the double-to-byte cast
            // truncates. Value 55535 gives 10000, so the low byte is 10000 % 256 = 16 and the high
            // byte is 39 (39.06 truncated).
            Adjust_Array[3] = (byte)(Convert.ToDouble(65535 - vScrollBar5.Value) % 256);
            Adjust_Array[4] = (byte)(Convert.ToDouble(65535 - vScrollBar5.Value) / 256);
            // Gamma code = 108 - Value; a thumb at 68 stores 40.
            Adjust_Array[5] = (byte)(89 - vScrollBar6.Value + 19);
            Adjust_Array[6] = (byte)(89 - vScrollBar7.Value + 19);
            Adjust_Array[7] = (byte)(89 - vScrollBar8.Value + 19);
        }

        /// <summary>
        /// Builds the adjust payload, 1538 bytes long. It holds three 256-entry tables of 16-bit
        /// little-endian values (red, green, blue) followed by the 2-byte base value. The payload
        /// is also written to RGB_Value.bin and returned for sending.
        /// </summary>
        private byte[] Save_Adjust()
        {
            Save_Adjust_Setting();

            // A zero channel modulus is reset to 100, which means no scaling, before it is used as
            // a percentage below.
            if (FrmMain.Modulus_R == 0) //假如由于串口通讯失败的话，导致所有模式为0的情况下，进行一次恢复
            { FrmMain.Modulus_R = 100; }
            if (FrmMain.Modulus_G == 0) //假如由于串口通讯失败的话，导致所有模式为0的情况下，进行一次恢复
            { FrmMain.Modulus_G = 100; }
            if (FrmMain.Modulus_B == 0) //假如由于串口通讯失败的话，导致所有模式为0的情况下，进行一次恢复
            { FrmMain.Modulus_B = 100; }
            // Channel level is the 0..255 slider brightness scaled by the modulus percentage with
            // integer division. Brightness 200 with modulus 90 gives 180.
            int R = (255 - vScrollBar2.Value) * FrmMain.Modulus_R / 100;
            int G = (255 - vScrollBar3.Value) * FrmMain.Modulus_G / 100;
            int B = (255 - vScrollBar4.Value) * FrmMain.Modulus_B / 100;
            // The base slider's 0..65535 value scaled to 0..655.35; 10000 becomes 100.0.
            double exp = (65535 - vScrollBar5.Value) * 0.01;

            // The gamma exponent runs from 4.0 with the thumb at the top (Value 19) down to 0.5 at
            // the bottom (Value 89); Value 68 gives 1.55. The lab_6..8 labels show the same
            // formula.
            double gamma6 = (89 - vScrollBar6.Value) * 0.05 + 0.5;
            double gamma7 = (89 - vScrollBar7.Value) * 0.05 + 0.5;
            double gamma8 = (89 - vScrollBar8.Value) * 0.05 + 0.5;
            double r;
            // Indexes 0..255 hold red, 256..511 green and 512..767 blue.
            int[] Gamma_Table = new int[256 * 3];
            for (r = 0; r < 256; r++)
            {
                // Entry = (r/255)^gamma * 65535 * (R+1)/256 * (65535-exp)/65535. r is a double, so
                // r/255 is a true fraction. With r=255, R=255 and exp=0 this gives 65535. With
                // R=127 it gives 32767.5, which Convert.ToInt32 rounds half to even to 32768. For
                // r=0 the result is 0, and no entry exceeds 65535.
                Gamma_Table[(int)r] = Convert.ToInt32(Math.Pow(r / 255, gamma6) * 65535 * ((double)R + 1) / 256 * (65535 - exp) / 65535);
            }
            for (r = 0; r < 256; r++)
            {
                Gamma_Table[(int)r + 256] = Convert.ToInt32(Math.Pow(r / 255, gamma7) * 65535 * ((double)G + 1) / 256 * (65535 - exp) / 65535);
            }
            for (r = 0; r < 256; r++)
            {
                Gamma_Table[(int)r + 512] = Convert.ToInt32(Math.Pow(r / 255, gamma8) * 65535 * ((double)B + 1) / 256 * (65535 - exp) / 65535);
            }
            //
            byte[] save = new byte[256 * 3 * 2 + 2];
            // Entries are stored low byte first; 32768 becomes 0, 128.
            int bi = 0;
            for (int i = 0; i < 256; i++)
            {
                save[bi] = (byte)(Gamma_Table[i] % 256);
                save[bi + 1] = (byte)(Gamma_Table[i] / 256);
                bi += 2;
            }
            for (int i = 0; i < 256; i++)
            {
                save[bi] = (byte)(Gamma_Table[i + 256] % 256);
                save[bi + 1] = (byte)(Gamma_Table[i + 256] / 256);
                bi += 2;
            }
            for (int i = 0; i < 256; i++)
            {
                save[bi] = (byte)(Gamma_Table[i + 512] % 256);
                save[bi + 1] = (byte)(Gamma_Table[i + 512] / 256);
                bi += 2;
            }
            // The last two bytes hold the base value truncated to an integer, low byte first.
            // 655.35 becomes 655, stored as 143, 2.
            save[(256 * 3) * 2] = (byte)((int)(exp) % 256);
            save[(256 * 3) * 2 + 1] = (byte)((int)(exp) / 256);
            //
            try
            {
                // FileMode.Create overwrites any earlier file in the application's startup folder.
                string FileN = Application.StartupPath + "\\" + "RGB_Value.bin";
                FileStream _f = new FileStream(FileN, FileMode.Create);
                BinaryWriter _w = new BinaryWriter(_f);
                _w.Write(save);
                _w.Close();
                _f.Close();
            }
            catch (Exception ex)
            {
                // A file error only shows a message box; the array is still returned, so the
                // hardware send goes ahead.
                MessageBox.Show(ex.Message.ToString());
            }
            return save;
        }
        #endregion

        #region 硬件存取
        /// <summary>
        /// 保存设置
        /// </summary>
        private void Save_Setting()
        {
            // Stores the link checkbox states in FrmMain so init_setting can restore them the next
            // time the form opens.
            FrmMain.B_frmIntensity_Link1 = chk_RGB.Checked;
            FrmMain.B_frmIntensity_Link2 = chk_Exp.Checked;
        }

        /// <summary>
        /// Fills every control from shared parameters, then checks the device's brightness mode and
        /// whether auto mode is available. Date pickers and checkboxes here do not write back,
        /// because their handlers act only when the control has focus.
        /// </summary>
        private void init_setting()
        {
            chk_RGB.Checked = FrmMain.B_frmIntensity_Link1;
            chk_Exp.Checked = FrmMain.B_frmIntensity_Link2;

            //读取计划安排
            FrmMain.Read_Timer_Intensity_FromPara();
            // Moves the current moment to the stored hour and minute on today's date. From 14:37
            // with slot 06:05, AddHours(-8) gives 06:37 and AddMinutes(-32) gives 06:05. The
            // pickers show only HH:mm.
            DateTime today = DateTime.Now;
            today = today.AddHours(FrmMain.Timer_Intensity_Array[0].Hour - today.Hour);
            today = today.AddMinutes(FrmMain.Timer_Intensity_Array[0].Minute - today.Minute);
            dateTimePicker1.Value = today;
            today = DateTime.Now;
            today = today.AddHours(FrmMain.Timer_Intensity_Array[1].Hour - today.Hour);
            today = today.AddMinutes(FrmMain.Timer_Intensity_Array[1].Minute - today.Minute);
            dateTimePicker2.Value = today;
            today = DateTime.Now;
            today = today.AddHours(FrmMain.Timer_Intensity_Array[2].Hour - today.Hour);
            today = today.AddMinutes(FrmMain.Timer_Intensity_Array[2].Minute - today.Minute);
            dateTimePicker3.Value = today;
            today = DateTime.Now;
            today = today.AddHours(FrmMain.Timer_Intensity_Array[3].Hour - today.Hour);
            today = today.AddMinutes(FrmMain.Timer_Intensity_Array[3].Minute - today.Minute);
            dateTimePicker4.Value = today;
            today = DateTime.Now;
            today = today.AddHours(FrmMain.Timer_Intensity_Array[4].Hour - today.Hour);
            today = today.AddMinutes(FrmMain.Timer_Intensity_Array[4].Minute - today.Minute);
            dateTimePicker5.Value = today;
            today = DateTime.Now;
            today = today.AddHours(FrmMain.Timer_Intensity_Array[5].Hour - today.Hour);
            today = today.AddMinutes(FrmMain.Timer_Intensity_Array[5].Minute - today.Minute);
            dateTimePicker6.Value = today;
            today = DateTime.Now;
            today = today.AddHours(FrmMain.Timer_Intensity_Array[6].Hour - today.Hour);
            today = today.AddMinutes(FrmMain.Timer_Intensity_Array[6].Minute - today.Minute);
            dateTimePicker7.Value = today;
            today = DateTime.Now;
            today = today.AddHours(FrmMain.Timer_Intensity_Array[7].Hour - today.Hour);
            today = today.AddMinutes(FrmMain.Timer_Intensity_Array[7].Minute - today.Minute);
            dateTimePicker8.Value = today;
            //
            checkBox1.Checked = FrmMain.Timer_Intensity_Array[0].Enabled;
            checkBox2.Checked = FrmMain.Timer_Intensity_Array[1].Enabled;
            checkBox3.Checked = FrmMain.Timer_Intensity_Array[2].Enabled;
            checkBox4.Checked = FrmMain.Timer_Intensity_Array[3].Enabled;
            checkBox5.Checked = FrmMain.Timer_Intensity_Array[4].Enabled;
            checkBox6.Checked = FrmMain.Timer_Intensity_Array[5].Enabled;
            checkBox7.Checked = FrmMain.Timer_Intensity_Array[6].Enabled;
            checkBox8.Checked = FrmMain.Timer_Intensity_Array[7].Enabled;

            //
            byte Value = 0;
            // Parameter bytes 56/57 and 58/59 hold the auto-window start and end. Hours are capped
            // at 23 and minutes at 59 before the same shift.
            today = DateTime.Now;
            Value = FrmMain.B_Arr_Para[56];
            if (Value > 23) { Value = 23; }
            today = today.AddHours(Value - today.Hour);
            Value = FrmMain.B_Arr_Para[57];
            if (Value > 59) { Value = 59; }
            today = today.AddMinutes(Value - today.Minute);
            dtp_Start.Value = today;
            today = DateTime.Now;
            Value = FrmMain.B_Arr_Para[58];
            if (Value > 23) { Value = 23; }
            today = today.AddHours(Value - today.Hour);
            Value = FrmMain.B_Arr_Para[59];
            if (Value > 59) { Value = 59; }
            today = today.AddMinutes(Value - today.Minute);
            dtp_End.Value = today;
            //
            if (FrmMain.B_Arr_Para[1] == 1)
            {
                radioButton1.Checked = false;
                radioButton2.Checked = true;
                radioButton3.Checked = false;
                Intensity_Array[0] = FrmMain.Timer_Intensity_Array[0].Intensity;
            }
            else if (FrmMain.B_Arr_Para[1] == 0)
            {
                radioButton1.Checked = true;
                radioButton2.Checked = false;
                radioButton3.Checked = false;
                Intensity_Array[0] = FrmMain.B_Arr_Para[32];
            }
            else if (FrmMain.B_Arr_Para[1] == 2)
            {
                radioButton1.Checked = false;
                radioButton2.Checked = false;
                radioButton3.Checked = true;
                Intensity_Array[0] = FrmMain.B_Arr_Para[32];
            }
            else if (FrmMain.B_Arr_Para[1] == 3)
            {
                radioButton1.Checked = false;
                radioButton2.Checked = false;
                radioButton3.Checked = true;
                Intensity_Array[0] = FrmMain.B_Arr_Para[32];
            }
            //
            Read_Adjust_FromParameter();
            Show_Adjust_Setting();
            Show_Intensity();
            // The ValueChanged handlers are called directly because setting Value raises no event
            // when the value does not change. For example, a stored red of 95 maps to 160, the
            // designer default, and without this call the label would keep "0%".
            vScrollBar1_ValueChanged(this, new EventArgs());
            vScrollBar2_ValueChanged(this, new EventArgs());
            vScrollBar3_ValueChanged(this, new EventArgs());
            vScrollBar4_ValueChanged(this, new EventArgs());
            vScrollBar5_ValueChanged(this, new EventArgs());
            vScrollBar6_ValueChanged(this, new EventArgs());
            vScrollBar7_ValueChanged(this, new EventArgs());
            vScrollBar8_ValueChanged(this, new EventArgs());

            //获取亮度控制模式
            FrmMain.CtrAddr[0] = FrmMain.AutoCtr_num;
            byte mode = 0;
            if (Functions.Get_Intensity(out mode))
            {
                FrmMain.CtrAddr[0] = 1;
            }
            else
            {
                FrmMain.CtrAddr[0] = 1;
            }
            // The auto option is enabled only when every device is connected, as reported by
            // Functions.Cur_DeviceStatus.
            if (Functions.Cur_DeviceStatus == DevicesStatus.All_Device)
            {
                radioButton3.Enabled = true;
            }
            else
            {
                radioButton3.Enabled = false;
            }
        }
        #endregion

        #region 窗体关闭
        /// <summary> 窗口关闭 </summary>
        private void FrmIntensity_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The timer is stopped first so no countdown send fires while the form closes; any
            // change still waiting is not sent.
            timer1.Enabled = false;
            //
            Save_Setting();
            //做语言包
            Xml_Process.SaveComponentToXml(Str_FormText, this, AryList_Prompt, null);
        }
        #endregion

        #region 交互功能
        /// <summary> 数据设置 </summary>
        private void Set_TimeChanged()
        {
            // In scheduled mode, copies the current brightness into the slot whose radio button is
            // checked. That may not be the slot whose time or checkbox has just changed.
            if (radioButton2.Checked)
            {
                int i = 0;
                if (rdb_Time1.Checked)
                {
                    i = 0;
                }
                else if (rdb_Time2.Checked)
                {
                    i = 1;
                }
                else if (rdb_Time3.Checked)
                {
                    i = 2;
                }
                else if (rdb_Time4.Checked)
                {
                    i = 3;
                }
                else if (rdb_Time5.Checked)
                {
                    i = 4;
                }
                else if (rdb_Time6.Checked)
                {
                    i = 5;
                }
                else if (rdb_Time7.Checked)
                {
                    i = 6;
                }
                else if (rdb_Time8.Checked)
                {
                    i = 7;
                }
                else
                {
                    // Checking rdb_Time1 runs its handler, which reloads Intensity_Array[0] from
                    // slot 0. As a result, this branch writes slot 0's own stored brightness back.
                    rdb_Time1.Checked = true;
                    i = 0;
                }
                FrmMain.Timer_Intensity_Array[i].Intensity = Intensity_Array[0];
            }
        }
        /// <summary> 数据设置 </summary>
        private void Set_ValueChanged()
        {
            // Copies every adjust slider into Adjust_Array and restarts the countdown, so a drag
            // produces one send after it stops.
            Save_Adjust_Setting();
            Adjust_infor_Changed = true;
            Adjust_infor_Time = Functions.Const_Changed_Delay;
        }

        /// <summary> 亮度 </summary>
        private void vScrollBar1_ValueChanged(object sender, EventArgs e)
        {
            // Shows brightness as an integer percentage; Value 55 means 200, and 200*100/255 = 78,
            // shown as "78%".
            lab_1.Text = ((255 - (vScrollBar1.Value)) * 100 / 255).ToString() + "%";
        }
        /// <summary> 红色 </summary>
        private void vScrollBar2_ValueChanged(object sender, EventArgs e)
        {
            // With the link on, the other two bars follow. Their own handlers copy the value back,
            // but that assignment is no change and raises no further event, so the chain stops.
            if (chk_RGB.Checked == true)
            {
                vScrollBar3.Value = vScrollBar2.Value;
                vScrollBar4.Value = vScrollBar2.Value;
            }
            lab_2.Text = ((255 - (vScrollBar2.Value)) * 100 / 255).ToString() + "%";
        }
        /// <summary>绿色</summary>
        private void vScrollBar3_ValueChanged(object sender, EventArgs e)
        {
            if (chk_RGB.Checked == true)
            {
                vScrollBar2.Value = vScrollBar3.Value;
                vScrollBar4.Value = vScrollBar3.Value;
            }
            lab_3.Text = ((255 - (vScrollBar3.Value)) * 100 / 255).ToString() + "%";
        }
        /// <summary>蓝色</summary>
        private void vScrollBar4_ValueChanged(object sender, EventArgs e)
        {
            if (chk_RGB.Checked == true)
            {
                vScrollBar3.Value = vScrollBar4.Value;
                vScrollBar2.Value = vScrollBar4.Value;
            }
            lab_4.Text = ((255 - (vScrollBar4.Value)) * 100 / 255).ToString() + "%";
        }
        /// <summary>底色</summary>
        private void vScrollBar5_ValueChanged(object sender, EventArgs e)
        {
            // Shows the base on a 0..10 scale; Value 55535 means 10000, shown as "1.53".
            lab_5.Text = ((65535 - (vScrollBar5.Value)) * 10.0 / 65535).ToString("0.00");
        }
        /// <summary>6区Gamma</summary>
        private void vScrollBar6_ValueChanged(object sender, EventArgs e)
        {
            if (chk_Exp.Checked == true)
            {
                vScrollBar7.Value = vScrollBar6.Value;
                vScrollBar8.Value = vScrollBar6.Value;
            }
            // Shows the gamma exponent used in Save_Adjust; Value 68 shows "1.55".
            lab_6.Text = ((89 - (vScrollBar6.Value)) * 0.05 + 0.5).ToString("0.00");
        }
        /// <summary>7区Gamma</summary>
        private void vScrollBar7_ValueChanged(object sender, EventArgs e)
        {
            if (chk_Exp.Checked == true)
            {
                vScrollBar6.Value = vScrollBar7.Value;
                vScrollBar8.Value = vScrollBar7.Value;
            }
            lab_7.Text = ((89 - (vScrollBar7.Value)) * 0.05 + 0.5).ToString("0.00");
        }
        /// <summary> 8区Gamma</summary>
        private void vScrollBar8_ValueChanged(object sender, EventArgs e)
        {
            if (chk_Exp.Checked == true)
            {
                vScrollBar7.Value = vScrollBar8.Value;
                vScrollBar6.Value = vScrollBar8.Value;
            }
            lab_8.Text = ((89 - (vScrollBar8.Value)) * 0.05 + 0.5).ToString("0.00");
        }

        /// <summary> 分量同步 </summary>
        private void chk_RGB_CheckedChanged(object sender, EventArgs e)
        {
            // Syncs only when the user clicks the box; programmatic checks from
            // Read_Adjust_FromParameter leave differing channels unchanged. Green and blue take
            // red's value. No send is armed here; only a later slider Scroll arms one.
            if (chk_RGB.Checked == true && chk_RGB.Focused == true)
            {
                vScrollBar3.Value = vScrollBar2.Value;
                vScrollBar4.Value = vScrollBar2.Value;
            }
        }
        /// <summary> 指数同步 </summary>
        private void chk_Exp_CheckedChanged(object sender, EventArgs e)
        {
            // Same rule as chk_RGB_CheckedChanged, for the three gamma bars; green and blue take
            // red's position.
            if (chk_Exp.Checked == true && chk_Exp.Focused == true)
            {
                vScrollBar7.Value = vScrollBar6.Value;
                vScrollBar8.Value = vScrollBar6.Value;
            }
        }

        /// <summary> 修改调节值 </summary>
        private byte[] Modify_Adjust_Values(byte[] aValues)
        {
            // Copies a 9-byte value set: [0] brightness, [1..3] RGB, [4..5] base bytes, [6..8]
            // gamma codes clamped to 19..89. The input must have at least nine bytes.
            byte[] _Values = new byte[9];
            for (int i = 0; i < 9; i++) { _Values[i] = 0; }
            _Values[0] = aValues[0];//亮度

            for (int i = 1; i < 4; i++)//RGB
            {
                _Values[i] = aValues[i];
            }

            if (aValues[4] + aValues[5] * 256 > 65535)//底色
            {
                _Values[4] = 255;//底色
                _Values[5] = 255;//底色
            }
            else//=当前值
            {
                _Values[4] = aValues[4];//底色
                _Values[5] = aValues[5];//底色
            }

            for (int i = 6; i < 9; i++)//Gamma
            {
                if (aValues[i] < 19)
                {
                    _Values[i] = 19;
                }
                else if (aValues[i] > 89)
                {
                    _Values[i] = 89;
                }
                else
                {
                    _Values[i] = aValues[i];
                }
            }
            return _Values;
        }
        /// <summary> 提示信息，按颜色区分 </summary>
        public void Show_Message(bool b_Succeed)
        {
            // Success text is shown in black and failure text in red, both taken from the prompt
            // list loaded in FrmIntensity_Load.
            if (b_Succeed == true)
            {
                tool1b_info.Text = AryList_Prompt[1].ToString();//提示：成功
                tool1b_info.ForeColor = Color.Black;
            }
            else
            {
                tool1b_info.Text = AryList_Prompt[2].ToString();//提示：失败，请重试！
                tool1b_info.ForeColor = Color.Red;
            }
        }
        /// <summary> 提示信息 </summary>
        public void Show_Message(string str_message)
        {
            tool1b_info.Text = str_message;
        }
        #endregion

        #region 硬件操作
        /// <summary> 保存调节参数到本地 </summary>
        private void Save_Adjust_ToParameter()
        {
            // Writes Adjust_Array into parameter bytes 33..40 with the same clamps as
            // Read_Adjust_FromParameter, so reading them back restores the same sliders.
            // Set_Intensity_Adjust calls it only after a successful send.
            int i = 0;
            for (i = 0; i < 3; i++)
            {
                FrmMain.B_Arr_Para[33 + i] = Adjust_Array[i];
            }

            if (Adjust_Array[3] + Adjust_Array[4] * 256 > 65535)
            {
                FrmMain.B_Arr_Para[36] = 255;
                FrmMain.B_Arr_Para[37] = 255;
            }
            else
            {
                FrmMain.B_Arr_Para[36] = Adjust_Array[3];
                FrmMain.B_Arr_Para[37] = Adjust_Array[4];
            }

            for (i = 0; i < 3; i++)
            {
                if (Adjust_Array[5 + i] < 19)
                {
                    FrmMain.B_Arr_Para[38 + i] = 19;
                }
                else if (Adjust_Array[5 + i] > 89)
                {
                    FrmMain.B_Arr_Para[38 + i] = 89;
                }
                else
                {
                    FrmMain.B_Arr_Para[38 + i] = Adjust_Array[5 + i];
                }
            }
        }

        /// <summary> 亮度参数修改 </summary>
        private void Set_Intensity()
        {
            //
            try
            {
                // DoEvents lets the cursor and cleared status repaint before the blocking send.
                Cursor = Cursors.WaitCursor;
                Show_Message("");
                Application.DoEvents();
                //进度条
                Prgb_Sending.Style = ProgressBarStyle.Marquee;
                byte[] Send_Array = new byte[1];//定义串口发送的变量值

                if (FrmMain.Modulus_Intensity == 0)//假如由于串口通讯失败的话，导致所有模式为0的情况下，进行一次恢复
                { FrmMain.Modulus_Intensity = 100; }

                // The sent byte is the slider brightness scaled by Modulus_Intensity percent;
                // brightness 200 with modulus 80 sends 160. A result above 255 makes
                // Convert.ToByte throw, and the catch block only restores the progress bar and
                // cursor.
                Send_Array[0] = Convert.ToByte(((255 - (vScrollBar1.Value)) * FrmMain.Modulus_Intensity) / 100);//调用串口变化的亮度值
                //
                bool b_Succeed = Functions.Set_Intensity_Info(Send_Array);
                if (b_Succeed == true)//如果发送成功则执行以下语句
                {
                    // The unscaled brightness is stored, so the slider reopens where the user left
                    // it.
                    FrmMain.B_Arr_Para[32] = (byte)((255 - (vScrollBar1.Value)));//亮度参数保存

                    Show_Message(true);//提示：通讯成功

                    // Raises FrmMain's Intensity_Changed flag with a time of 1000, for FrmMain to
                    // handle.
                    FrmMain.Intensity_Changed = true;
                    FrmMain.Intensity_Time = 1000;
                }
                else
                {
                    // On failure, byte 32 keeps its old value.
                    Show_Message(false);//提示：通讯失败
                }

                //调试输出窗口
                Functions.Show_Debug(this);
                Prgb_Sending.Style = ProgressBarStyle.Blocks;

                Cursor = Cursors.Default; ;
            }
            catch
            {
                Prgb_Sending.Style = ProgressBarStyle.Blocks;
                Cursor = Cursors.Default; ;
            }
        }
        /// <summary> 调节设置 </summary>
        private void Set_Intensity_Adjust()
        {
            //
            try
            {
                // Sends the gamma table built from the current sliders. Parameter bytes 33..40 are
                // updated only on success.
                Cursor = Cursors.WaitCursor;
                Show_Message("");
                //进度条
                Application.DoEvents();
                Prgb_Sending.Style = ProgressBarStyle.Marquee;
                //
                byte[] Send_Array = new byte[0];
                // Save_Adjust also refreshes Adjust_Array, which Save_Adjust_ToParameter then
                // writes.
                Send_Array = Save_Adjust();
                //
                bool b_Succeed = Functions.Set_Adjust_Info(Send_Array);
                if (b_Succeed == true)//如果发送成功则执行以下语句
                {
                    Save_Adjust_ToParameter();

                    Show_Message(true);//提示：通讯成功
                }
                else
                {
                    Show_Message(false);//提示：通讯失败
                }

                //调试输出窗口
                Functions.Show_Debug(this);
                Prgb_Sending.Style = ProgressBarStyle.Blocks;
                Cursor = Cursors.Default; ;
            }
            catch
            {
                Prgb_Sending.Style = ProgressBarStyle.Blocks;
                Cursor = Cursors.Default; ;
            }
        }
        /// <summary> 时间表调节，按时间先后排序 </summary>
        private byte[] Sort_Intensity2(byte[] Data_bytes)
        {
            // Selection-sorts eight 3-byte schedule records by minutes since midnight, (hour byte
            // & 127)*60 + minute, ignoring the top bit of the hour byte. Hours 8 and 6 with
            // minutes 0 and 30 give 480 and 390, so the 06:30 record comes first. The input must
            // have at least 24 bytes.
            byte[] Data_new = new byte[8 * 3];
            byte[] Data_index = new byte[8];
            bool[] Data_bool = new bool[8];
            //
            byte _byte = 0;
            byte _index = 0;
            int _Old = 0;
            int _Value = 0;
            //
            for (_byte = 0; _byte < 8; _byte++)
            {
                Data_index[_byte] = 0;
                Data_bool[_byte] = false;
            }
            //
            for (_byte = 0; _byte < 8; _byte++)
            {
               // Starts each pass with the key of the first record not yet placed.
               for (_index = 0; _index < 8; _index++)
               {
                   if (Data_bool[_index] == false)
                   {
                       _Old = (Data_bytes[3 * _index] & 127) * 60 + Data_bytes[3 * _index + 1];
                       break;
                   }
               }
               
               for (_index = 0; _index < 8; _index++)
               {
                   if (Data_bool[_index] == false)
                   {
                       _Value = (Data_bytes[3 * _index] & 127) * 60 + Data_bytes[3 * _index + 1];
                       // Because the comparison is >=, the first unplaced record always matches
                       // itself, so Data_index is always set. Among equal times the later index
                       // wins and is placed first.
                       if (_Old >= _Value)
                       {
                           _Old = _Value;
                           Data_index[_byte] = _index;
                       }
                   }
               }
               //
               Data_bool[Data_index[_byte]] = true;
            }
            //
            for (_byte = 0; _byte < 8; _byte++)
            {
                for (_index = 0; _index < 3; _index++)
                {
                    Data_new[_byte * 3 + _index] = Data_bytes[Data_index[_byte] * 3 + _index];
                }
            }
            //
            return Data_new;
        }
        /// <summary> 定时亮度模式 </summary>
        private void Save_Timer_Settings()
        {
            // Copies all eight slot states and picker times into FrmMain.Timer_Intensity_Array
            // before it is converted to bytes for sending.
            FrmMain.Timer_Intensity_Array[0].Enabled = checkBox1.Checked;
            FrmMain.Timer_Intensity_Array[1].Enabled = checkBox2.Checked;
            FrmMain.Timer_Intensity_Array[2].Enabled = checkBox3.Checked;
            FrmMain.Timer_Intensity_Array[3].Enabled = checkBox4.Checked;
            FrmMain.Timer_Intensity_Array[4].Enabled = checkBox5.Checked;
            FrmMain.Timer_Intensity_Array[5].Enabled = checkBox6.Checked;
            FrmMain.Timer_Intensity_Array[6].Enabled = checkBox7.Checked;
            FrmMain.Timer_Intensity_Array[7].Enabled = checkBox8.Checked;

            FrmMain.Timer_Intensity_Array[0].Hour = (byte)dateTimePicker1.Value.Hour;
            FrmMain.Timer_Intensity_Array[0].Minute = (byte)dateTimePicker1.Value.Minute;
            FrmMain.Timer_Intensity_Array[1].Hour = (byte)dateTimePicker2.Value.Hour;
            FrmMain.Timer_Intensity_Array[1].Minute = (byte)dateTimePicker2.Value.Minute;
            FrmMain.Timer_Intensity_Array[2].Hour = (byte)dateTimePicker3.Value.Hour;
            FrmMain.Timer_Intensity_Array[2].Minute = (byte)dateTimePicker3.Value.Minute;
            FrmMain.Timer_Intensity_Array[3].Hour = (byte)dateTimePicker4.Value.Hour;
            FrmMain.Timer_Intensity_Array[3].Minute = (byte)dateTimePicker4.Value.Minute;
            FrmMain.Timer_Intensity_Array[4].Hour = (byte)dateTimePicker5.Value.Hour;
            FrmMain.Timer_Intensity_Array[4].Minute = (byte)dateTimePicker5.Value.Minute;
            FrmMain.Timer_Intensity_Array[5].Hour = (byte)dateTimePicker6.Value.Hour;
            FrmMain.Timer_Intensity_Array[5].Minute = (byte)dateTimePicker6.Value.Minute;
            FrmMain.Timer_Intensity_Array[6].Hour = (byte)dateTimePicker7.Value.Hour;
            FrmMain.Timer_Intensity_Array[6].Minute = (byte)dateTimePicker7.Value.Minute;
            FrmMain.Timer_Intensity_Array[7].Hour = (byte)dateTimePicker8.Value.Hour;
            FrmMain.Timer_Intensity_Array[7].Minute = (byte)dateTimePicker8.Value.Minute;
            //
            for (int i = 0; i < 8; i++)
            {
                if (FrmMain.Timer_Intensity_Array[i].Enabled == false)
                {
                    FrmMain.Timer_Intensity_Array[i].Hour = (byte)(FrmMain.Timer_Intensity_Array[i].Hour & 255);
                }
            }
        }
        /// <summary> 定时亮度模式 </summary>
        private void Set_Intensity2()
        {
            //
            try
            {
                Cursor = Cursors.WaitCursor;
                Show_Message("");
                //进度条
                Application.DoEvents();
                Prgb_Sending.Style = ProgressBarStyle.Marquee;
                //
                Save_Timer_Settings();
                // FrmMain.Timer_IntensityToBytes converts the slot array to bytes, and
                // Sort_Intensity2 orders them by time before sending.
                byte[] Analog_info = FrmMain.Timer_IntensityToBytes();//定义串口发送的变量值
                //
                byte[] Send_Array = new byte[8 * 3];//定义串口发送的变量值
                Send_Array = Sort_Intensity2(Analog_info);
                
                bool b_Succeed = Functions.Set_Intensity_Timer(Send_Array);
                if (b_Succeed == true)//如果发送成功则执行以下语句
                {
                    // The schedule is written to the parameters only after the device accepts it.
                    FrmMain.Save_Timer_Intersity_ToPara();

                    Show_Message(true);//提示：通讯成功
                }
                else
                {
                    Show_Message(false);//提示：通讯失败
                }

                //调试输出窗口
                Functions.Show_Debug(this);
                Prgb_Sending.Style = ProgressBarStyle.Blocks;

                Cursor = Cursors.Default; ;
            }
            catch
            {
                Prgb_Sending.Style = ProgressBarStyle.Blocks;
                Cursor = Cursors.Default; ;
            }
        }
        /// <summary> 时间段调节 </summary>
        private void Set_Intensity3()
        {
            //
            try
            {
                Cursor = Cursors.WaitCursor;
                Show_Message("");
                //进度条
                Application.DoEvents();
                Prgb_Sending.Style = ProgressBarStyle.Marquee;
                //
                byte[] Send_Array = new byte[4];//定义串口发送的变量值
                //
                Send_Array[0] = (byte)dtp_Start.Value.Hour;
                Send_Array[1] = (byte)dtp_Start.Value.Minute;
                Send_Array[2] = (byte)dtp_End.Value.Hour;
                Send_Array[3] = (byte)dtp_End.Value.Minute;

                bool b_Succeed = Functions.Set_Intensity_AutoTime(Send_Array);
                if (b_Succeed == true)//如果发送成功则执行以下语句
                {
                    // On success, bytes 56..59 receive the payload, which is where init_setting
                    // reads the window back from.
                    for (int i = 0; i < Send_Array.Length; i++)
                    {
                        FrmMain.B_Arr_Para[56 + i] = Send_Array[i];
                    }
                    Show_Message(true);//提示：通讯成功
                }
                else
                {
                    Show_Message(false);//提示：通讯失败
                }

                //调试输出窗口
                Functions.Show_Debug(this);
                Prgb_Sending.Style = ProgressBarStyle.Blocks;

                Cursor = Cursors.Default; ;
            }
            catch
            {
                Prgb_Sending.Style = ProgressBarStyle.Blocks;
                Cursor = Cursors.Default; ;
            }
        }
        #endregion

        /// <summary>
        /// Selecting a slot loads its brightness into the main slider. Setting Value does not raise
        /// Scroll, so this alone arms no send.
        /// </summary>
        private void rdb_Time1_CheckedChanged(object sender, EventArgs e)
        {
            if (rdb_Time1.Checked)
            {
                Intensity_Array[0] = FrmMain.Timer_Intensity_Array[0].Intensity;
                Show_Intensity();
            }
        }
        private void rdb_Time2_CheckedChanged(object sender, EventArgs e)
        {
            if (rdb_Time2.Checked)
            {
                Intensity_Array[0] = FrmMain.Timer_Intensity_Array[1].Intensity;
                Show_Intensity();
            }
        }
        private void rdb_Time3_CheckedChanged(object sender, EventArgs e)
        {
            if (rdb_Time3.Checked)
            {
                Intensity_Array[0] = FrmMain.Timer_Intensity_Array[2].Intensity;
                Show_Intensity();
            }
        }
        private void rdb_Time4_CheckedChanged(object sender, EventArgs e)
        {
            if (rdb_Time4.Checked)
            {
                Intensity_Array[0] = FrmMain.Timer_Intensity_Array[3].Intensity;
                Show_Intensity();
            }
        }
        private void rdb_Time5_CheckedChanged(object sender, EventArgs e)
        {
            if (rdb_Time5.Checked)
            {
                Intensity_Array[0] = FrmMain.Timer_Intensity_Array[4].Intensity;
                Show_Intensity();
            }
        }
        /// <summary>
        /// Reacts only to user edits (focus), so values loaded in init_setting are not written
        /// back. The time goes into slot 0, then Set_TimeChanged copies the slider brightness into
        /// the selected slot.
        /// </summary>
        private void dateTimePicker1_ValueChanged(object sender, EventArgs e)
        {
            if (dateTimePicker1.Focused)
            {
                FrmMain.Timer_Intensity_Array[0].Hour = (byte)dateTimePicker1.Value.Hour;
                FrmMain.Timer_Intensity_Array[0].Minute = (byte)dateTimePicker1.Value.Minute;
                Set_TimeChanged();
            }
        }
        private void dateTimePicker2_ValueChanged(object sender, EventArgs e)
        {
            if (dateTimePicker2.Focused)
            {
                FrmMain.Timer_Intensity_Array[1].Hour = (byte)dateTimePicker2.Value.Hour;
                FrmMain.Timer_Intensity_Array[1].Minute = (byte)dateTimePicker2.Value.Minute;
                Set_TimeChanged();
            }
        }
        private void dateTimePicker3_ValueChanged(object sender, EventArgs e)
        {
            if (dateTimePicker3.Focused)
            {
                FrmMain.Timer_Intensity_Array[2].Hour = (byte)dateTimePicker3.Value.Hour;
                FrmMain.Timer_Intensity_Array[2].Minute = (byte)dateTimePicker3.Value.Minute;
                Set_TimeChanged();
            }
        }
        private void dateTimePicker4_ValueChanged(object sender, EventArgs e)
        {
            if (dateTimePicker4.Focused)
            {
                FrmMain.Timer_Intensity_Array[3].Hour = (byte)dateTimePicker4.Value.Hour;
                FrmMain.Timer_Intensity_Array[3].Minute = (byte)dateTimePicker4.Value.Minute;
                Set_TimeChanged();
            }
        }
        private void dateTimePicker5_ValueChanged(object sender, EventArgs e)
        {
            if (dateTimePicker5.Focused)
            {
                FrmMain.Timer_Intensity_Array[4].Hour = (byte)dateTimePicker5.Value.Hour;
                FrmMain.Timer_Intensity_Array[4].Minute = (byte)dateTimePicker5.Value.Minute;
                Set_TimeChanged();
            }
        }
        /// <summary>
        /// Enables or disables slot 0 on user clicks only, then copies the slider brightness into
        /// the selected slot.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox1.Focused)
            {
                FrmMain.Timer_Intensity_Array[0].Enabled = checkBox1.Checked;
                Set_TimeChanged();
            }
        }
        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox2.Focused)
            {
                FrmMain.Timer_Intensity_Array[1].Enabled = checkBox2.Checked;
                Set_TimeChanged();
            }
        }
        private void checkBox3_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox3.Focused)
            {
                FrmMain.Timer_Intensity_Array[2].Enabled = checkBox3.Checked;
                Set_TimeChanged();
            }
        }
        private void checkBox4_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox4.Focused)
            {
                FrmMain.Timer_Intensity_Array[3].Enabled = checkBox4.Checked;
                Set_TimeChanged();
            }
        }
        private void checkBox5_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox5.Focused)
            {
                FrmMain.Timer_Intensity_Array[4].Enabled = checkBox5.Checked;
                Set_TimeChanged();
            }
        }
        /// <summary>
        /// In manual mode, dragging arms the debounced send. In scheduled mode the brightness only
        /// goes into the selected slot and is sent by btn_Save. In auto mode the bar is disabled.
        /// </summary>
        private void vScrollBar1_Scroll(object sender, ScrollEventArgs e)
        {
            Intensity_Array[0] = (byte)(255 - (vScrollBar1.Value));
            //
            if (radioButton1.Checked)
            {
                b_Intensity1_Changed = true;
                i_Intensity1_Time = Functions.Const_Changed_Delay;
            }
            else if (radioButton2.Checked)
            {
                Set_TimeChanged();
            }
        }
        /// <summary>
        /// Each adjust bar's Scroll handler arms the same debounced adjust send.
        /// </summary>
        private void vScrollBar2_Scroll(object sender, ScrollEventArgs e)
        {
            Set_ValueChanged();
        }
        private void vScrollBar3_Scroll(object sender, ScrollEventArgs e)
        {
            Set_ValueChanged();
        }
        private void vScrollBar4_Scroll(object sender, ScrollEventArgs e)
        {
            Set_ValueChanged();
        }
        private void vScrollBar5_Scroll(object sender, ScrollEventArgs e)
        {
            Set_ValueChanged();
        }
        private void vScrollBar6_Scroll(object sender, ScrollEventArgs e)
        {
            Set_ValueChanged();
        }
        private void vScrollBar7_Scroll(object sender, ScrollEventArgs e)
        {
            Set_ValueChanged();
        }
        private void vScrollBar8_Scroll(object sender, ScrollEventArgs e)
        {
            Set_ValueChanged();
        }

        /// <summary> 亮度与调节值随着时间变化而改变参数 </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // The designer sets no Interval, so the default of 100 ms applies and each tick
            // removes 100. With a delay of 500 the counter goes 500, 400, 300, 200, 100, and the
            // send happens on the fifth tick after the last change.
            try
            {
                if (b_Intensity1_Changed == true)
                {
                    if (i_Intensity1_Time > 100)
                    {
                        i_Intensity1_Time -= 100;
                    }
                    else
                    {
                        // The timer and btn_Save are disabled during the send because the send
                        // calls Application.DoEvents, which could otherwise run another tick or a
                        // click and start a second send.
                        timer1.Enabled = false;
                        //机器发送标志为假
                        b_Intensity1_Changed = false;
                        btn_Save.Enabled = false;
                        Set_Intensity();
                        btn_Save.Enabled = true;
                        timer1.Enabled = true;
                    }
                }

                if (Adjust_infor_Changed == true)
                {
                    if (Adjust_infor_Time > 100)
                    {
                        Adjust_infor_Time -= 100;
                    }
                    else
                    {
                        // Same guard for the adjust send.
                        timer1.Enabled = false;
                        //机器发送标志为假
                        Adjust_infor_Changed = false;
                        btn_Save.Enabled = false;
                        Set_Intensity_Adjust();
                        btn_Save.Enabled = true;
                        timer1.Enabled = true;
                    }
                }
            }
            catch { }
        }
        private void checkBox6_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox6.Focused)
            {
                FrmMain.Timer_Intensity_Array[5].Enabled = checkBox6.Checked;
                Set_TimeChanged();
            }
        }
        private void checkBox7_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox7.Focused)
            {
                FrmMain.Timer_Intensity_Array[6].Enabled = checkBox7.Checked;
                Set_TimeChanged();
            }
        }
        private void checkBox8_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox8.Focused)
            {
                FrmMain.Timer_Intensity_Array[7].Enabled = checkBox8.Checked;
                Set_TimeChanged();
            }
        }
        private void rdb_Time6_CheckedChanged(object sender, EventArgs e)
        {
            if (rdb_Time6.Checked)
            {
                Intensity_Array[0] = FrmMain.Timer_Intensity_Array[5].Intensity;
                Show_Intensity();
            }
        }
        private void rdb_Time7_CheckedChanged(object sender, EventArgs e)
        {
            if (rdb_Time7.Checked)
            {
                Intensity_Array[0] = FrmMain.Timer_Intensity_Array[6].Intensity;
                Show_Intensity();
            }
        }
        private void rdb_Time8_CheckedChanged(object sender, EventArgs e)
        {
            if (rdb_Time8.Checked)
            {
                Intensity_Array[0] = FrmMain.Timer_Intensity_Array[7].Intensity;
                Show_Intensity();
            }
        }
        private void dateTimePicker7_ValueChanged(object sender, EventArgs e)
        {
            if (dateTimePicker7.Focused)
            {
                FrmMain.Timer_Intensity_Array[6].Hour = (byte)dateTimePicker7.Value.Hour;
                FrmMain.Timer_Intensity_Array[6].Minute = (byte)dateTimePicker7.Value.Minute;
                Set_TimeChanged();
            }
        }
        private void dateTimePicker6_ValueChanged(object sender, EventArgs e)
        {
            if (dateTimePicker6.Focused)
            {
                FrmMain.Timer_Intensity_Array[5].Hour = (byte)dateTimePicker6.Value.Hour;
                FrmMain.Timer_Intensity_Array[5].Minute = (byte)dateTimePicker6.Value.Minute;
                Set_TimeChanged();
            }
        }
        private void dateTimePicker8_ValueChanged(object sender, EventArgs e)
        {
            if (dateTimePicker8.Focused)
            {
                FrmMain.Timer_Intensity_Array[7].Hour = (byte)dateTimePicker8.Value.Hour;
                FrmMain.Timer_Intensity_Array[7].Minute = (byte)dateTimePicker8.Value.Minute;
                Set_TimeChanged();
            }
        }
        /// <summary>
        /// Manual mode enables only the main slider. On a user click it restores the stored manual
        /// brightness, arms its send and sends mode byte 0. The mode is recorded in B_Arr_Para[1],
        /// and FrmMain is flagged only when the device accepts it.
        /// </summary>
        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton1.Checked)
            {
                grb_Schedule.Enabled = false;
                vScrollBar1.Enabled = true;
                grb_AutoTime.Enabled = false;
                if (radioButton1.Focused)
                {
                    //修改亮度设置
                    Intensity_Array[0] = FrmMain.B_Arr_Para[32];
                    vScrollBar1.Value = 255 - Intensity_Array[0];
                    //更新数据
                    b_Intensity1_Changed = true;
                    i_Intensity1_Time = Functions.Const_Changed_Delay;
                    //修改模式
                    byte[] Send_Array = new byte[1];
                    Send_Array[0] = (byte)0;
                    if (Functions.Set_Intensity_Type(Send_Array))
                    {
                        FrmMain.B_Arr_Para[1] = 0;
                        FrmMain.IntensityCtr_Changed = true;
                        FrmMain.IntensityCtr_Time = 1000;
                    }
                }
            }
        }
        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton2.Checked)
            {
                grb_Schedule.Enabled = true;
                vScrollBar1.Enabled = true;
                grb_AutoTime.Enabled = false;
                // The handler is called directly because setting Checked raises no event when
                // rdb_Time1 is already checked, and the slider must still show slot 0.
                rdb_Time1.Checked = true;
                rdb_Time1_CheckedChanged(sender, e);
                if (radioButton2.Focused)
                {
                    //修改模式
                    byte[] Send_Array = new byte[1];
                    // Mode byte 1 is scheduled; it is recorded and FrmMain is flagged only when
                    // the device accepts it.
                    Send_Array[0] = (byte)1;
                    if (Functions.Set_Intensity_Type(Send_Array))
                    {
                        FrmMain.B_Arr_Para[1] = 1;
                        FrmMain.IntensityCtr_Changed = true;
                        FrmMain.IntensityCtr_Time = 1000;
                    }
                }
            }
        }
        /// <summary>
        /// Sends immediately for the selected mode. The button is disabled meanwhile so a second
        /// click cannot start an overlapping send.
        /// </summary>
        private void btn_Save_Click(object sender, EventArgs e)
        {
            btn_Save.Enabled = false;
            if (radioButton2.Checked)//定时调节
            {
                Set_Intensity2();
            }
            else if (radioButton1.Checked)//手动调节
            {
                // Clears any pending debounced send so the same brightness is not sent twice.
                timer1.Enabled = false;
                b_Intensity1_Changed = false;
                Set_Intensity();
                timer1.Enabled = true;
            }
            else if (radioButton3.Checked)//时间自动调节
            {
                Set_Intensity3();
            }
            btn_Save.Enabled = true;
        }
        /// <summary>
        /// Auto mode disables the main slider and the schedule and enables only the time window.
        /// The mode byte is 2 when CtrNum - 1 equals 1, otherwise 3; init_setting maps both back to
        /// this button.
        /// </summary>
        private void radioButton3_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton3.Checked)
            {
                grb_Schedule.Enabled = false;
                vScrollBar1.Enabled = false;
                grb_AutoTime.Enabled = true;

                if (radioButton3.Focused)
                {
                    if (FrmMain.CtrNum - 1 == 1)//单控制器
                    {
                        //修改模式
                        byte[] Send_Array = new byte[1];
                        Send_Array[0] = (byte)2;
                        if (Functions.Set_Intensity_Type(Send_Array))
                        {
                            FrmMain.B_Arr_Para[1] = 2;
                            FrmMain.IntensityCtr_Changed = true;
                            FrmMain.IntensityCtr_Time = 1000;
                        }
                    }
                    else//多控制器
                    {
                        //修改模式
                        byte[] Send_Array = new byte[1];
                        Send_Array[0] = (byte)3;
                        if (Functions.Set_Intensity_Type(Send_Array))
                        {
                            FrmMain.B_Arr_Para[1] = 3;
                            FrmMain.IntensityCtr_Changed = true;
                            FrmMain.IntensityCtr_Time = 1000;
                        }
                    }
                }
            }
        }
    }
}
