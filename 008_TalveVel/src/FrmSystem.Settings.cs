/*
 * Lets a settings form read device parameters into its controls and send the edited values to the
 * hardware through Functions. FrmMain.B_Arr_Para is a shared byte array that holds the parameters.
 * Each decode routine, such as init_TestPattern or Show_paneltype, has a matching encode routine,
 * such as Save_TestPattern or Amend_parameter, that writes the opposite way. Most send routines
 * follow one sequence: show a wait cursor, call Show_Message with an empty text, pump messages,
 * run the progress bar in Marquee style, build a small byte array from the controls and call a
 * Functions method. On success they copy the sent bytes into fixed B_Arr_Para slots and report the
 * result, then call Functions.Show_Debug and restore the cursor and progress bar.
 */
using System;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using System.Threading;

namespace TalveVel
{
    public partial class FrmSystem : Form
    {
        /// <summary>
        /// Starts as an empty array rather than null, so code that reads its Length sees zero.
        /// </summary>
        byte[] File_ContentBytes = new byte[0];
        /// <summary>
        /// Each of these nine integers starts at the same value, Functions.Const_Changed_Delay.
        /// </summary>
        int i_Test_Time = Functions.Const_Changed_Delay;
        int i_Phase_Time = Functions.Const_Changed_Delay;
        int i_Frequency_Time = Functions.Const_Changed_Delay;
        int i_ScanMode_Time = Functions.Const_Changed_Delay;
        int i_Panel_Time = Functions.Const_Changed_Delay;
        int i_ModulSize_Time = Functions.Const_Changed_Delay;
        int i_ElectricityPlus_Time = Functions.Const_Changed_Delay;
        int i_ModuleNumbers_Time = Functions.Const_Changed_Delay;
        int i_Bandwidth_Time = Functions.Const_Changed_Delay;

        public FrmSystem()
        {
            InitializeComponent();
        }

        private void FrmSystem_Load(object sender, EventArgs e)
        {
            // Xml_Process runs before Init_ShowForm and returns Str_FormText through an out
            // parameter; FrmSystem_FormClosed passes that same text back when it saves.
            Xml_Process.ReadComponentFromXml(out Str_FormText,this,AryList_Prompt, null,MyToolTip);
            Init_ShowForm();
            Show_Message("", Color.Black);
        }

        private void Show_FunctionEnable()
        {
              // Turns on the reset, module reset, update and frequency controls together.
              btn_Reset.Enabled = true;
              btn_ResetModule.Enabled = true;
              btn_UpdateCtrl.Enabled = true;
              cmb_Frequency.Enabled = true;
              btn_UpdateCtrl.Enabled = true;
        }

        private void FrmSystem_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Saves the controls through Xml_Process under the Str_FormText that the load step
            // produced.
            Xml_Process.SaveComponentToXml(Str_FormText, this, AryList_Prompt, null);
        }

        private void init_TestPattern()
        {
            // The eleven test-point entries come from AryList_Prompt indexes 3, 4 and 55 through
            // 63, in that order.
            cmb_STestPoint.Items.Clear();
            cmb_STestPoint.Items.Add(AryList_Prompt[3].ToString());
            cmb_STestPoint.Items.Add(AryList_Prompt[4].ToString());
            cmb_STestPoint.Items.Add(AryList_Prompt[55].ToString());
            cmb_STestPoint.Items.Add(AryList_Prompt[56].ToString());
            cmb_STestPoint.Items.Add(AryList_Prompt[57].ToString());
            cmb_STestPoint.Items.Add(AryList_Prompt[58].ToString());
            cmb_STestPoint.Items.Add(AryList_Prompt[59].ToString());
            cmb_STestPoint.Items.Add(AryList_Prompt[60].ToString());
            cmb_STestPoint.Items.Add(AryList_Prompt[61].ToString());
            cmb_STestPoint.Items.Add(AryList_Prompt[62].ToString());
            cmb_STestPoint.Items.Add(AryList_Prompt[63].ToString());

            // Adds 22 pattern entries from AryList_Prompt indexes 5 to 26. The item order must
            // match the index ranges that the decoder below and Save_TestPattern use: 0 and 1 are
            // special, 2–9 are the first group, and 10–13, 14–17 and 18–21 are the three shifted
            // groups.
            cmb_TestPattern.Items.Clear();
            for (int i = 0; i < 22; i++)
            {
                cmb_TestPattern.Items.Add(AryList_Prompt[i + 5].ToString());

            }
            
            cmb_STestPoint.SelectedIndex = 1;
            grb_TestPatten.Enabled = true;
            // The top two bits of parameter byte 65 select the pattern kind: 0xC0 means a numbered
            // pattern, 0x40 selects index 0 and 0x80 selects index 1. If the masked value is 0x00,
            // no branch runs and the combo keeps its previous selection.
            byte bTmp = FrmMain.B_Arr_Para[65];
            bTmp &= 0xc0;
            if (bTmp == 0xc0)
            {
                bTmp = FrmMain.B_Arr_Para[65];
                // Only the low five bits carry the pattern number, so bit 5 is ignored.
                bTmp &= 0x1f;
                if (bTmp >= 0 && bTmp <= 7)
                {
                    // For codes 0–7 the index is the code plus 2; for example, code 5 selects
                    // index 7.
                    cmb_TestPattern.SelectedIndex = 2 + bTmp;
                }
                else if (bTmp >= 8 && bTmp <= 15)
                {
                    // Codes 8–15 are halved. For example, code 10 gives 10 + 5 − 4 = 11, and
                    // Save_TestPattern turns index 11 back into (1 + 4) << 1 = 10. An odd code
                    // such as 9 lands on the same index as 8, so it saves back as 8.
                    cmb_TestPattern.SelectedIndex = 10 + (byte)(bTmp >> 1) - 4;
                }
                else if (bTmp >= 16 && bTmp <= 23)
                {
                    // Example: code 20 gives 14 + 10 − 8 = 16, and index 16 saves back as (2 + 8)
                    // << 1 = 20.
                    cmb_TestPattern.SelectedIndex = 14 + (byte)(bTmp >> 1) - 8;
                }
                else if (bTmp >= 24 && bTmp <= 31)
                {
                    // Example: code 26 gives 18 + 13 − 12 = 19, and index 19 saves back as (1 +
                    // 12) << 1 = 26.
                    cmb_TestPattern.SelectedIndex = 18 + (byte)(bTmp >> 1) - 12;
                }
                else
                {
                    cmb_TestPattern.SelectedIndex = -1;
                    MessageBox.Show("-1");
                }
            }
            else if (bTmp == 0x40) //纯色
            {
                cmb_TestPattern.SelectedIndex = 0;
            }
            else if (bTmp == 0x80)//无
            {
                cmb_TestPattern.SelectedIndex = 1;
            }
            // The pattern group is usable only when parameter byte 0 equals 3. Any other value
            // forces the first test-point entry and disables the group, overriding the index 1
            // chosen above. Setup_TestPattern writes 3 into this byte.
            if (FrmMain.B_Arr_Para[0] != 0x03)
            {
                cmb_STestPoint.SelectedIndex = 0;
                grb_TestPatten.Enabled = false;
            }
            // The speed uses the low three bits of byte 66 and is stored inverted. A raw value of
            // 2 shows as 5 on the trackbar, and Save_TestPattern writes 7 minus the trackbar value
            // back.
            bTmp = FrmMain.B_Arr_Para[66];
            bTmp &= 0x07;
            trb_TestSpeed.Value = 7 - bTmp;
            

            // Bytes 67–69 hold the red, green and blue levels that Save_TestPattern places at
            // offsets 3–5 of its array.
            trb_Red.Value = FrmMain.B_Arr_Para[67];
            trb_Green.Value = FrmMain.B_Arr_Para[68];
            trb_Blue.Value = FrmMain.B_Arr_Para[69];

            lab_Speed.Text = trb_TestSpeed.Value.ToString();
            // Uses integer division to turn 0–255 into a percentage; for example, 128 × 100 / 255
            // = 50.19, which shows as 50%.
            lab_Red.Text = (trb_Red.Value * 100 / 255).ToString() + "%";
            lab_Green.Text = (trb_Green.Value * 100 / 255).ToString() + "%";
            lab_Blue.Text = (trb_Blue.Value * 100 / 255).ToString() + "%";
        }
        /// <summary>
        /// Builds the six-byte test-pattern block from the controls; it is the inverse of the
        /// decoding in init_TestPattern. Byte 0 is always 0, byte 1 holds the kind and number, byte
        /// 2 the inverted speed, and bytes 3–5 the colour levels.
        /// </summary>
        private byte[] Save_TestPattern()
        {
            byte[] TestByteArry = new byte[6];
            TestByteArry[0] = 0x00;
            // Byte 1 stays 0 when no pattern is selected (index −1) or the index is above 21,
            // because none of the branches below match.
            TestByteArry[1] = 0x00;
            if(cmb_TestPattern.SelectedIndex == 0 )//纯色
            {
                TestByteArry[1] = 0x40;
            }
            else if(cmb_TestPattern.SelectedIndex == 1)//无
            {
                TestByteArry[1] = 0x80;
            }
            else if (cmb_TestPattern.SelectedIndex >= 2 && cmb_TestPattern.SelectedIndex <= 9)//横纵向
            {
                // Indexes 2–9 store their offset in the low bits; for example, index 4 gives 0xC0
                // + 2 = 0xC2.
                TestByteArry[1] = (byte)(0xc0 + cmb_TestPattern.SelectedIndex - 2);
            }
            else if (cmb_TestPattern.SelectedIndex >= 10 && cmb_TestPattern.SelectedIndex <= 13)//RG  
            {
                // Indexes 10–13 store even codes 8–14 after the 0xC0 prefix; for example, index 13
                // gives 0xC0 + 14 = 0xCE.
                TestByteArry[1] = (byte)(0xc0 + (byte)((cmb_TestPattern.SelectedIndex - 10 + 4) << 1));
            }
            else if (cmb_TestPattern.SelectedIndex >= 14 && cmb_TestPattern.SelectedIndex <= 17)
            {
                TestByteArry[1] = (byte)(0xc0 + (byte)((cmb_TestPattern.SelectedIndex - 14 + 8) << 1));
            }
            else if (cmb_TestPattern.SelectedIndex >= 18 && cmb_TestPattern.SelectedIndex <= 21)
            {
                TestByteArry[1] = (byte)(0xc0 + (byte)((cmb_TestPattern.SelectedIndex - 18 + 12) << 1));
            }
            // Undoes the speed inversion applied when loading, so trackbar 5 is sent as 2.
            TestByteArry[2] = (byte)(7 - trb_TestSpeed.Value);
            TestByteArry[3] = (byte)trb_Red.Value ;
            TestByteArry[4] = (byte)trb_Green.Value;
            TestByteArry[5] = (byte)trb_Blue.Value;

            return TestByteArry;
        }

        private void btn_ResetModule_Click(object sender, EventArgs e)
        {
            try
            {
                // Pumping messages after setting the wait cursor and clearing the message lets
                // those UI changes repaint before Functions.Reset_Module blocks the UI thread.
                this.Cursor = Cursors.WaitCursor;
                Show_Message("", Color.Black);
                Application.DoEvents();
                Prgb_Sending.Style = ProgressBarStyle.Marquee;
                bool ret = Functions.Reset_Module();
                if (ret)
                {
                    Show_Message(true);//灯板复位成功
                }
                else
                {
                    Show_Message(false);//灯板复位失败
                }
                Functions.Show_Debug(this);
                Prgb_Sending.Style = ProgressBarStyle.Blocks;
                this.Cursor = Cursors.Default;
            }
            catch
            {
                Prgb_Sending.Style = ProgressBarStyle.Blocks;
                this.Cursor = Cursors.Default;
            }
            
        }

        
       
        
        private void cmb_TestPattern_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reacts only when the user has focus on the combo. When init_TestPattern sets
            // SelectedIndex from code, Set_Test_Changed is not called.
            if (cmb_TestPattern.Focused)
                Set_Test_Changed();
        }
        private void Setup_TestPattern()
        {
            this.Cursor = Cursors.WaitCursor;
            Show_Message("", Color.Black);
            Application.DoEvents();
            try
            {
                bool ret = false;
                Prgb_Sending.Style = ProgressBarStyle.Marquee;
                // Save_TestPattern returns a six-byte array, and that length is what this branch
                // checks for.
                byte[] byteTempAry = Save_TestPattern();
                if (byteTempAry.Length == 6)
                {
                    // Input 3 and parameter byte 0 are set to 3 before the send, whether or not it
                    // succeeds. That byte is the value init_TestPattern checks to enable the
                    // pattern group.
                    FrmMain.Cur_LED_Input = (byte)3;
                    FrmMain.B_Arr_Para[0] = (byte)3;
                    ret = Functions.Set_TestPattern(byteTempAry);
                    if (ret)
                    {
                        // Only after the device accepts the block are bytes 64–69 updated, so the
                        // next init_TestPattern shows what was actually sent.
                        FrmMain.B_Arr_Para[64] = byteTempAry[0];
                        FrmMain.B_Arr_Para[65] = byteTempAry[1];
                        FrmMain.B_Arr_Para[66] = byteTempAry[2];
                        FrmMain.B_Arr_Para[67] = byteTempAry[3];
                        FrmMain.B_Arr_Para[68] = byteTempAry[4];
                        FrmMain.B_Arr_Para[69] = byteTempAry[5];
                        Show_Message(true);
                    }
                    else
                    {
                        Show_Message(false);
                    }
                    Functions.Show_Debug(this);
                }
                Prgb_Sending.Style = ProgressBarStyle.Blocks;
            }
            catch
            {
            }
            this.Cursor = Cursors.Default;
        }
        private void Set_MaxTem()
        {
            this.Cursor = Cursors.WaitCursor;
            Show_Message("", Color.Black);
            Application.DoEvents();
            try
            {
                Prgb_Sending.Style = ProgressBarStyle.Marquee;
                byte[] byteTempAry = new byte[2]; ;//设置的温度
                // The result is reported the same way as the other senders, but no parameter byte
                // is updated here.
                bool ret = Functions.Set_MaxTem(byteTempAry);
                if (ret)
                {
                    Show_Message(true);
                }
                else
                {
                    Show_Message(false);
                }
                Functions.Show_Debug(this);
                Prgb_Sending.Style = ProgressBarStyle.Blocks;
            }
            catch
            {
            }
            this.Cursor = Cursors.Default;
        }
        private void Set_Frequency()
        {
            this.Cursor = Cursors.WaitCursor;
            Show_Message("", Color.Black);
            Application.DoEvents();
            try
            {
                Prgb_Sending.Style = ProgressBarStyle.Marquee;
                byte[] byteTempAry = new byte[1]; ;
                // The frequency byte is the combo index plus 128, so index 2 sends 130 (0x82). The
                // same byte is kept in parameter 96 after a successful send.
                byteTempAry[0] = (byte)(cmb_Frequency.SelectedIndex + 128);
                bool ret = Functions.Set_LED_Frequency(byteTempAry);
                if (ret)
                {
                    FrmMain.B_Arr_Para[96] = byteTempAry[0];
                    Show_Message(true);
                }
                else
                {
                    Show_Message(false);
                }
                Functions.Show_Debug(this);
                Prgb_Sending.Style = ProgressBarStyle.Blocks;
            }
            catch
            {
            }
            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Encodes the checked panel radio buttons into parameter byte 97 (the family: 0 artemis, 1
        /// ares, 2 athena, 3 zeus) and byte 98 (the variant code within that family).
        /// Show_paneltype decodes the same pair. Each check is a separate if, so when several are
        /// checked the last match wins; when none are checked, the old byte is kept.
        /// </summary>
        private void Amend_parameter() //修正参数
        {
            if (radioButton_artemis.Checked)
            {
                FrmMain.B_Arr_Para[97] = 0;
                if (radioButton_artemis6.Checked)
                {
                    FrmMain.B_Arr_Para[98] = 0;
                }
                if (radioButton_artemis16.Checked)
                {
                    FrmMain.B_Arr_Para[98] = 1;
                }
                if (radioButton_artemis16a.Checked)
                {
                    FrmMain.B_Arr_Para[98] = 2;
                }
                if (radioButton_artemis20.Checked)
                {
                    FrmMain.B_Arr_Para[98] = 3;
                }
                if (radioButton_artemis26.Checked)
                {
                    FrmMain.B_Arr_Para[98] = 4;
                }
                if (radioButton_artemis8.Checked)
                {
                    FrmMain.B_Arr_Para[98] = 5;
                }
            }
            // Ares variants use codes 0–2.
            if (radioButton_ares.Checked)
            {
                FrmMain.B_Arr_Para[97] = 1;
                if (radioButton_ares20.Checked)
                {
                    FrmMain.B_Arr_Para[98] = 0;
                }
                if (radioButton_ares25.Checked)
                {
                    FrmMain.B_Arr_Para[98] = 1;
                }
                if (rbt_ares20_5030.Checked)
                {
                    FrmMain.B_Arr_Para[98] = 2;
                }
            }
            if (radioButton_athena.Checked)
            {
                FrmMain.B_Arr_Para[97] = 2;
                if (radioButton_athena24.Checked)
                {
                    FrmMain.B_Arr_Para[98] = 0;
                }
                if (radioButton_athena40.Checked)
                {
                    FrmMain.B_Arr_Para[98] = 1;
                }
            }
            // Zeus variant codes are not in control order: the checks assign 16, 10, 11 and 12
            // before 7, 8 and 9. Show_paneltype must use the same code for each button.
            if (radioButton_zeus.Checked)
            {
                FrmMain.B_Arr_Para[97] = 3;
                if (radioButton_zeus4.Checked)
                {
                    FrmMain.B_Arr_Para[98] = 0;
                }
                if (radioButton_zeus6.Checked)
                {
                    FrmMain.B_Arr_Para[98] = 1;
                }
                if (radioButton_zeus8.Checked)
                {
                    FrmMain.B_Arr_Para[98] = 2;
                }
                if (radioButton1.Checked)
                {
                    FrmMain.B_Arr_Para[98] = 3;
                }
                if (radioButton_zeus10d.Checked)
                {
                    FrmMain.B_Arr_Para[98] = 4;
                }
                if (radioButton_zeus20.Checked)
                {
                    FrmMain.B_Arr_Para[98] = 5;
                }
                if (radioButton_zeus32.Checked)
                {
                    FrmMain.B_Arr_Para[98] = 6;
                }
                if (RadioButtonF_Zeus16.Checked)
                {
                    FrmMain.B_Arr_Para[98] = 16;
                }
                if (rbt_zeus16_R2GB.Checked)
                {
                    FrmMain.B_Arr_Para[98] = 10;
                }
                if (rbt_zeus12.Checked)
                {
                    FrmMain.B_Arr_Para[98] = 11;
                }
                if (rbt_zeus12s.Checked)
                {
                    FrmMain.B_Arr_Para[98] = 12;
                }
                if (radioButton_zeus16.Checked)
                {
                    FrmMain.B_Arr_Para[98] = 7;
                }
                if (radioButton_zeus18168.Checked)
                {
                    FrmMain.B_Arr_Para[98] = 8;
                }
                if (radioButton_zeus181616.Checked)
                {
                    FrmMain.B_Arr_Para[98] = 9;
                }
            }
        }
        /// <summary>
        /// Reverses Amend_parameter. It checks the family and variant buttons from bytes 97 and 98,
        /// shows only the matching family group box, and loads the module height and width boxes
        /// from FrmMain.Module_Size. When a stored size falls outside the box's range, the box's
        /// Minimum is used instead. For bytes 97 or 98 values with no branch, nothing changes.
        /// </summary>
        private void Show_paneltype()
        {
            if (FrmMain.B_Arr_Para[97] == 0)//artemis
            {
                radioButton_artemis.Checked = true;
                groupBox_artemis.Visible = true;
                groupBox_ares.Visible = false;
                groupBox_athena.Visible = false;
                groupBox_zeus.Visible = false;
                // Variants 0–2 lock the box to a single size by setting Minimum and Maximum to the
                // same value. A NumericUpDown moves the opposite limit when one limit crosses it,
                // so either assignment order leaves a range that accepts the Value set next.
                if (FrmMain.B_Arr_Para[98] == 0)
                {
                    radioButton_artemis6.Checked = true;
                    nud_artemis_w.Maximum = 64;
                    nud_artemis_w.Minimum = 64;
                    nud_artemis_w.Value = 64;
                    nud_artemis_h.Maximum = 48;
                    nud_artemis_h.Minimum = 48;
                    nud_artemis_h.Value = 48;
                }
                if (FrmMain.B_Arr_Para[98] == 1)
                {
                    radioButton_artemis16.Checked = true;
                    nud_artemis_h.Minimum = 20;
                    nud_artemis_h.Maximum = 20;
                    nud_artemis_h.Value = 20;
                    nud_artemis_w.Minimum = 80;
                    nud_artemis_w.Maximum = 80;
                    nud_artemis_w.Value = 80;
                }
                if (FrmMain.B_Arr_Para[98] == 2)
                {
                    radioButton_artemis16a.Checked = true;
                    nud_artemis_h.Minimum = 20;
                    nud_artemis_h.Maximum = 20;
                    nud_artemis_h.Value = 20;
                    nud_artemis_w.Minimum = 80;
                    nud_artemis_w.Maximum = 80;
                    nud_artemis_w.Value = 80;
                }
                // Variant 3 has a fixed height of 16 and allows a width from 64 to 80 in steps of
                // 16, so the width can only be 64 or 80. A stored width of 80 is kept, while 96
                // falls back to 64 in the size check below.
                if (FrmMain.B_Arr_Para[98] == 3)//16,64-80,64
                {
                    radioButton_artemis20.Checked = true;
                    nud_artemis_h.Minimum = 16;
                    nud_artemis_h.Maximum = 16;
                    nud_artemis_h.Value = 16;
                    nud_artemis_w.Minimum = 64;
                    nud_artemis_w.Maximum = 80;
                    nud_artemis_w.Value = 64;
                    nud_artemis_w.Increment = 16;
                }
                // Variants 4 and 5 set only Minimum and Increment, so the Maximum left from the
                // designer or an earlier call still caps the value.
                if (FrmMain.B_Arr_Para[98] == 4)
                {//12   12   12  12
                    radioButton_artemis26.Checked = true;
                    nud_artemis_h.Minimum = 12;
                    nud_artemis_h.Value = 12;
                    nud_artemis_h.Increment = 12;
                    nud_artemis_w.Minimum = 12;
                    nud_artemis_w.Value = 12;
                    nud_artemis_w.Increment = 12;
                }
                if (FrmMain.B_Arr_Para[98] == 5)
                {
                    radioButton_artemis8.Checked = true;
                    nud_artemis_h.Minimum = 36;
                    nud_artemis_h.Value = 36;
                    nud_artemis_h.Increment = 4;
                    nud_artemis_w.Minimum = 48;
                    nud_artemis_w.Value = 48;
                    nud_artemis_w.Increment = 8;
                }
                // A NumericUpDown throws when its Value is set outside Minimum–Maximum, so the
                // stored size is range-checked first and out-of-range sizes fall back to Minimum.
                if (FrmMain.Module_Size.Height > nud_artemis_h.Maximum || FrmMain.Module_Size.Height < nud_artemis_h.Minimum)
                {
                    nud_artemis_h.Value = nud_artemis_h.Minimum;
                }
                else
                {
                    nud_artemis_h.Value = FrmMain.Module_Size.Height;
                }
                if (FrmMain.Module_Size.Width > nud_artemis_w.Maximum || FrmMain.Module_Size.Width < nud_artemis_w.Minimum)
                {
                    nud_artemis_w.Value = nud_artemis_w.Minimum;
                }
                else
                {
                    nud_artemis_w.Value = FrmMain.Module_Size.Width;
                }
            }
            if (FrmMain.B_Arr_Para[97] == 1)//ares
            {
                radioButton_ares.Checked = true;
                groupBox_artemis.Visible = false;
                groupBox_ares.Visible = true;
                groupBox_athena.Visible = false;
                groupBox_zeus.Visible = false;
                if (FrmMain.B_Arr_Para[98] == 0)
                {
                    radioButton_ares20.Checked = true;
                }
                if (FrmMain.B_Arr_Para[98] == 1)
                {
                    radioButton_ares25.Checked = true;
                }
                if (FrmMain.B_Arr_Para[98] == 2)
                {
                    rbt_ares20_5030.Checked = true;
                }
                // The ares boxes keep whatever range they already had; this code sets none.
                if (FrmMain.Module_Size.Height > nud_ares_h.Maximum || FrmMain.Module_Size.Height < nud_ares_h.Minimum)
                {
                    nud_ares_h.Value = nud_ares_h.Minimum;
                }
                else
                {
                    nud_ares_h.Value = FrmMain.Module_Size.Height;
                }
                if (FrmMain.Module_Size.Width > nud_ares_w.Maximum || FrmMain.Module_Size.Width < nud_ares_w.Minimum)
                {
                    nud_ares_w.Value = nud_ares_w.Minimum;
                }
                else
                {
                    nud_ares_w.Value = FrmMain.Module_Size.Width;
                }
            }
            if (FrmMain.B_Arr_Para[97] == 2)//athena
            {
                radioButton_athena.Checked = true;
                groupBox_artemis.Visible = false;
                groupBox_ares.Visible = false;
                groupBox_athena.Visible = true;
                groupBox_zeus.Visible = false;
                // Both athena variants fix the size at 16 by 16.
                if (FrmMain.B_Arr_Para[98] == 0)
                {
                    radioButton_athena24.Checked = true;
                    nud_athena_w.Maximum = 16;
                    nud_athena_w.Minimum = 16;
                    nud_athena_w.Value = 16;
                    nud_athena_h.Maximum = 16;
                    nud_athena_h.Minimum = 16;
                    nud_athena_h.Value = 16;
                }
                if (FrmMain.B_Arr_Para[98] == 1)
                {
                    radioButton_athena40.Checked = true;
                    nud_athena_w.Maximum = 16;
                    nud_athena_w.Minimum = 16;
                    nud_athena_w.Value = 16;
                    nud_athena_h.Maximum = 16;
                    nud_athena_h.Minimum = 16;
                    nud_athena_h.Value = 16;
                }
                if (FrmMain.Module_Size.Height > nud_athena_h.Maximum || FrmMain.Module_Size.Height < nud_athena_h.Minimum)
                {
                    nud_athena_h.Value = nud_athena_h.Minimum;
                }
                else
                {
                    nud_athena_h.Value = FrmMain.Module_Size.Height;
                }
                if (FrmMain.Module_Size.Width > nud_athena_w.Maximum || FrmMain.Module_Size.Width < nud_athena_w.Minimum)
                {
                    nud_athena_w.Value = nud_athena_w.Minimum;
                }
                else
                {
                    nud_athena_w.Value = FrmMain.Module_Size.Width;
                }
            }
            // The zeus checks must mirror the codes written by Amend_parameter, including the
            // out-of-sequence 10–12 and 16.
            if (FrmMain.B_Arr_Para[97] == 3)//zeus
            {
                radioButton_zeus.Checked = true;
                groupBox_artemis.Visible = false;
                groupBox_ares.Visible = false;
                groupBox_athena.Visible = false;
                groupBox_zeus.Visible = true;
                if (FrmMain.B_Arr_Para[98] == 0)
                {
                    radioButton_zeus4.Checked = true;
                }
                if (FrmMain.B_Arr_Para[98] == 1)
                {
                    radioButton_zeus6.Checked = true;
                }
                if (FrmMain.B_Arr_Para[98] == 2)
                {
                    radioButton_zeus8.Checked = true;
                }
                if (FrmMain.B_Arr_Para[98] == 3)
                {
                    radioButton1.Checked = true;
                }
                if (FrmMain.B_Arr_Para[98] == 4)
                {
                    radioButton_zeus10d.Checked = true;
                }
                if (FrmMain.B_Arr_Para[98] == 5)
                {
                    radioButton_zeus20.Checked = true;
                }
                if (FrmMain.B_Arr_Para[98] == 6)
                {
                    radioButton_zeus32.Checked = true;
                }
                if (FrmMain.B_Arr_Para[98] == 10)
                {
                    rbt_zeus16_R2GB.Checked = true;
                }
                if (FrmMain.B_Arr_Para[98] == 11)
                {
                    rbt_zeus12.Checked = true;
                }
                if (FrmMain.B_Arr_Para[98] == 12)
                {
                    rbt_zeus12s.Checked = true;
                }

                if (FrmMain.B_Arr_Para[98] == 7)
                {
                    radioButton_zeus16.Checked = true;
                }
                if (FrmMain.B_Arr_Para[98] == 8)
                {
                    radioButton_zeus18168.Checked = true;
                }
                if (FrmMain.B_Arr_Para[98] == 9)
                {
                    radioButton_zeus181616.Checked = true;
                }
                if (FrmMain.B_Arr_Para[98] == 16)
                {
                    RadioButtonF_Zeus16.Checked = true;
                }
             
                if (FrmMain.Module_Size.Height > nud_zeus_h.Maximum || FrmMain.Module_Size.Height < nud_zeus_h.Minimum)
                {
                    nud_zeus_h.Value = nud_zeus_h.Minimum;
                }
                else
                {
                    nud_zeus_h.Value = FrmMain.Module_Size.Height;
                }
                if (FrmMain.Module_Size.Width > nud_zeus_w.Maximum || FrmMain.Module_Size.Width < nud_zeus_w.Minimum)
                {
                    nud_zeus_w.Value = nud_zeus_w.Minimum;
                }
                else
                {
                    nud_zeus_w.Value = FrmMain.Module_Size.Width;
                }
            }
        }
        /// <summary>
        /// Sends the scan-mode byte given by the caller. On success it stores that byte in
        /// parameter 3 and then calls Amend_parameter, so the panel family and variant bytes are
        /// updated only when the device accepts the scan mode.
        /// </summary>
        private void Set_ScanMode(byte S_byte)
        {
            this.Cursor = Cursors.WaitCursor;
            Show_Message("", Color.Black);
            Application.DoEvents();
            try
            {
                Prgb_Sending.Style = ProgressBarStyle.Marquee;
                byte[] byteTempAry = new byte[1];
                byteTempAry[0] = S_byte;
                bool ret = Functions.Set_ScanMode(byteTempAry);
                if (ret)
                {
                    FrmMain.B_Arr_Para[3] = byteTempAry[0];//扫描类型
                    Amend_parameter();//修正参数
                    Show_Message(true);
                }
                else
                {
                    Show_Message(false);
                }
                Functions.Show_Debug(this);
                Prgb_Sending.Style = ProgressBarStyle.Blocks;
            }
            catch
            {
            }
            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Builds the bit flags for command 0x53 and sends them to the first controller address.
        /// Unlike the other senders, it has no try/catch, and on success it does not call
        /// Show_Message, so the cleared message stays blank.
        /// </summary>
        private void Set_LoadMode()
        {
            this.Cursor = Cursors.WaitCursor;
            Show_Message("", Color.Black);
            Prgb_Sending.Style = ProgressBarStyle.Marquee;
            Application.DoEvents();
            byte bCmd = 0x53;
            byte[] byteCmdAry = new byte[1];
            byteCmdAry[0] = 0;
            // Bit 0x01 follows Led_Black_Status, and bit 0x02 is added only when that bit is set
            // and Led_Lock_Status is also 1. Bit 0x08 is added when rdb_Especial has focus. For
            // example, all three conditions true give 0x0B.
            if (FrmMain.Led_Black_Status == 1)//互锁开灯
            {
                byteCmdAry[0] = (byte)(byteCmdAry[0] + 0x01);
                if (FrmMain.Led_Lock_Status == 1)//锁灯开灯
                {
                    byteCmdAry[0] = (byte)(byteCmdAry[0] + 0x02);
                }
            }
            if (rdb_Especial.Focused)
            {
                byteCmdAry[0] = (byte)(byteCmdAry[0] + 0x08);//n提亮
            }
            bool ret = Functions.SendCmd(FrmMain.HardWare_Info[0], FrmMain.CtrAddr[0], bCmd, byteCmdAry, 8, 0);
            if (ret)
            {
                // The whole of parameter byte 7 is replaced with the new flags. Any 0x04 bit set
                // by Opened_PixelCorrection is therefore cleared, because these flags never
                // include it.
                FrmMain.B_Arr_Para[7] = byteCmdAry[0];
                // Led_Load_Status mirrors bit 0x08 of the stored byte.
                if ((FrmMain.B_Arr_Para[7] & 0x08) == 0x08)
                {
                    FrmMain.Led_Load_Status = 1;
                }
                else
                {
                    FrmMain.Led_Load_Status = 0;
                }
            }
            else
            {
                Show_Message(false);
            }
            Functions.Show_Debug(this);
            Prgb_Sending.Style = ProgressBarStyle.Blocks;
            this.Cursor = Cursors.Default;
        }
        private void Opened_PixelCorrection()
        {
            this.Cursor = Cursors.WaitCursor;
            Show_Message("", Color.Black);
            Prgb_Sending.Style = ProgressBarStyle.Marquee;
            Application.DoEvents();
            byte bCmd = 0x20;
            byte[] byteCmdAry = new byte[1];
            // Adds bit 0x04 to parameter byte 7 only when it is clear, so the addition works like
            // a bitwise OR. For example, 0x09 becomes 0x0D, and a byte that already has the bit is
            // sent unchanged.
            if ((FrmMain.B_Arr_Para[7] & 0x04) == 0x04)//已经开灯了
            {
                byteCmdAry[0] = FrmMain.B_Arr_Para[7];
            }
            else//增加校正位
            {
                byteCmdAry[0] = Convert.ToByte(FrmMain.B_Arr_Para[7] + 0x04);
            }
            // Command 0x20 goes to address 0xFF instead of FrmMain.CtrAddr[0].
            bool ret = Functions.SendCmd(FrmMain.HardWare_Info[0], 0xff, bCmd, byteCmdAry, 8, 0);
            if (ret)
            {
                FrmMain.B_Arr_Para[7] = byteCmdAry[0];
                // On success the start button is disabled and the end button enabled, so only
                // Closed_PixelCorrection can be triggered next.
                btn_StartPix.Enabled = false;
                btn_EndPix.Enabled = true;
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
        private void Closed_PixelCorrection()
        {
            this.Cursor = Cursors.WaitCursor;
            Show_Message("", Color.Black);
            Prgb_Sending.Style = ProgressBarStyle.Marquee;
            Application.DoEvents();
            byte bCmd = 0x20;
            byte[] byteCmdAry = new byte[1];
            if ((FrmMain.B_Arr_Para[7] & 0x04) == 0x04)//已经开灯了
            {
                // Subtracts 0x04 only when the bit is set, which clears just that bit; for
                // example, 0x0D becomes 0x09.
                byteCmdAry[0] = Convert.ToByte(FrmMain.B_Arr_Para[7] - 0x04);
            }
            else
            {
                byteCmdAry[0] = FrmMain.B_Arr_Para[7];
            }
            bool ret = Functions.SendCmd(FrmMain.HardWare_Info[0], 0xff, bCmd, byteCmdAry, 8, 0);
            if (ret)
            {
                FrmMain.B_Arr_Para[7] = byteCmdAry[0];
                Show_Message(true);
                // Re-enables start and disables end, reversing Opened_PixelCorrection.
                btn_StartPix.Enabled = true;
                btn_EndPix.Enabled = false;
            }
            else
            {
                Show_Message(false);
            }
            Functions.Show_Debug(this);
            Prgb_Sending.Style = ProgressBarStyle.Blocks;
            this.Cursor = Cursors.Default;
        }
        private void Set_Panel_Row()
        {
            this.Cursor = Cursors.WaitCursor;
            Show_Message("", Color.Black);
            Application.DoEvents();
            try
            {
                Prgb_Sending.Style = ProgressBarStyle.Marquee;
                byte[] byteTempAry = new byte[1];
                // Packs the row index into the low nibble and the column index into the high
                // nibble. For example, row 3 and column 2 give 0x23. Only indexes 0–15 fit in each
                // nibble.
                byteTempAry[0] = (byte)cmb_ModuleRow.SelectedIndex;//几行
                byteTempAry[0] = (byte)(byteTempAry[0] + ((cmb_ModuleVertical.SelectedIndex & 0x0f) << 4));//几列
                bool ret = Functions.Set_LEDModuleRow(byteTempAry);
                // Blocks the UI thread for 100 ms after the send, before the result is stored in
                // parameter byte 2.
                Thread.Sleep(100);
                if (ret)
                {
                    FrmMain.B_Arr_Para[2] = byteTempAry[0];
                    Show_Message(true);
                }
                else
                {
                    Show_Message(false);
                }
                Functions.Show_Debug(this);
                Prgb_Sending.Style = ProgressBarStyle.Blocks;
            }
            catch
            {
            }
            this.Cursor = Cursors.Default;
        }
        private void Set_bandwidth_height()//高刷
        {
            this.Cursor = Cursors.WaitCursor;
            Show_Message("", Color.Black);
            Application.DoEvents();
            try
            {
                Prgb_Sending.Style = ProgressBarStyle.Marquee;
                byte[] byteTempAry = new byte[1];
                // Indexes 0, 1 and 2 send the same value. Any other index, including −1, leaves
                // the byte at its default of 0.
                if (cmb_Bandwidth.SelectedIndex == 0)
                {
                    byteTempAry[0] = 0x00;
                }
                if (cmb_Bandwidth.SelectedIndex == 1)
                {
                    byteTempAry[0] = 0x01;
                }
                if (cmb_Bandwidth.SelectedIndex == 2)
                {
                    byteTempAry[0] = 0x02;
                }
                // Command 0x26 goes to the first controller. A byte the device accepts is kept in
                // parameter 5.
                bool ret = Functions.SendCmd(FrmMain.HardWare_Info[0], FrmMain.CtrAddr[0], (byte)0x26, byteTempAry, 8, 0);
                if (ret)
                {
                    FrmMain.B_Arr_Para[5] = byteTempAry[0];
                    Show_Message(true);
                }
                else
                {
                    Show_Message(false);
                }
                Functions.Show_Debug(this);
                Prgb_Sending.Style = ProgressBarStyle.Blocks;
            }
            catch
            {
            }
            this.Cursor = Cursors.Default;
        }
        private void Set_Module_XY()
        {
            this.Cursor = Cursors.WaitCursor;
            Show_Message("", Color.Black);
            Application.DoEvents();
            try
            {
                Prgb_Sending.Style = ProgressBarStyle.Marquee;
                byte[] byteTempAry = new byte[2];
                // Unlike Set_Panel_Row, this sends two separate one-based counts, column and then
                // row; for example, index 0 sends 1. They are kept in parameters 83 and 84.
                byteTempAry[0] = (byte)(cmb_ModuleVertical.SelectedIndex + 1);//几列
                byteTempAry[1] = (byte)(cmb_ModuleRow.SelectedIndex + 1);//几行                                   
                bool ret = Functions.Set_LEDModuleRow(byteTempAry);
                Thread.Sleep(100);
                if (ret)
                {
                    FrmMain.B_Arr_Para[83] = byteTempAry[0];
                    FrmMain.B_Arr_Para[84] = byteTempAry[1];
                    Show_Message(true);
                }
                else
                {
                    Show_Message(false);
                }
                Functions.Show_Debug(this);
                Prgb_Sending.Style = ProgressBarStyle.Blocks;
            }
            catch
            {
            }
            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Derives FrmMain.Module_Size from the six-byte parameter block of the current input. That
        /// block starts at 8 + 6 × Cur_LED_Input, its offset 5 holds the height and offset 4 the
        /// width. For input 3, the block starts at 26, so bytes 31 and 30 are read.
        /// </summary>
        private void Update_moduleSize()
        {
            try
            {
                if (FrmMain.B_Arr_Para[97] == 0)//artemis
                {
                    // For the artemis family, the height is (raw + 1) × 4; for example, a raw
                    // value of 11 gives 48. Other families multiply by 8.
                    FrmMain.Module_Size.Height = (FrmMain.B_Arr_Para[8 + 6 * FrmMain.Cur_LED_Input + 5] + 1) * 4;
                }
                else
                {
                    FrmMain.Module_Size.Height = (FrmMain.B_Arr_Para[8 + 6 * FrmMain.Cur_LED_Input + 5] + 1) * 8;
                }
                // The width is always (raw + 1) × 8; for example, a raw value of 7 gives 64.
                FrmMain.Module_Size.Width = (FrmMain.B_Arr_Para[8 + 6 * FrmMain.Cur_LED_Input + 4] + 1) * 8;
            }
            catch (Exception)
            {
            }
        }
    }
}
