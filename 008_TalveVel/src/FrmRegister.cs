/*
 * Registers a license for the controller picked in the combo box and shows that controller's
 * remaining count. When the form is shown, the box is filled. Picking an entry loads that
 * controller's stored license from FrmMain.ProcessorArrayList, derives its count with FrmMain.Key
 * and sets FrmMain.CtrAddr[0] to the entry index plus one. Register first sends the clock to the
 * device, then reads and checks a chosen .lic file, and on success writes the new license back
 * into the slot at CtrAddr[0] - 1. Load fills the prompt texts in AryList_Prompt from XML, and
 * FormClosed saves them back.
 */
using System;
using System.Windows.Forms;

namespace TalveVel
{
    public partial class FrmRegister : Form
    {
        public FrmRegister()
        {
            InitializeComponent();
        }

        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Each failure shows one message. A failed clock write or failed authorization uses prompt
        /// 2, a file that does not parse or verify uses prompt 3, and a cancelled file dialog shows
        /// nothing.
        /// </summary>
        private void btn_Register_Click(object sender, EventArgs e)
        {
            byte[] aDateTime = new byte[7];
            DateTime TimeNow = System.DateTime.Now;
            aDateTime[0] = 14;//命令码

            // The year is sent as an offset from 2000 in one byte.
            aDateTime[1] = (byte)(TimeNow.Year - 2000);

            aDateTime[2] = (byte)TimeNow.Month; ;
            aDateTime[3] = (byte)TimeNow.Day; ;
            aDateTime[4] = (byte)TimeNow.Hour; ;
            aDateTime[5] = (byte)TimeNow.Minute; ;
            aDateTime[6] = (byte)TimeNow.Second; 

            if (Functions.Set_Time(aDateTime))
            {
                if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    bool result = false;
                    byte[] Prc_LicensePCB = new byte[48];
                    byte[] Prc_LicenseProcessor = new byte[48];
                    // Both 48-byte blocks from the file are reduced to 12 bytes each. Both must
                    // verify, and the count check runs only on the block from Prc_LicensePCB.
                    if (License.Parse_FileLicense(openFileDialog1.FileName, ref Prc_LicensePCB, ref Prc_LicenseProcessor))
                    {
                        byte[] Prc_License = new byte[12];
                        byte[] Prc_LicensePro = new byte[12];

                        Prc_License = License.CompressLicFile_License(Prc_LicensePCB);
                        Prc_LicensePro = License.CompressLicFile_License(Prc_LicenseProcessor);

                        if (License.Verify_License(Prc_License)
                         && License.Verify_License(Prc_LicensePro)
                         && License.Verify_LicCnt(Prc_License))
                        {
                            // This is set before authorization, so a license that verifies but is
                            // refused by Functions.Authorization shows prompt 2 alone, not prompt
                            // 3 as well.
                            result = true;
                            if (Functions.Authorization(openFileDialog1.FileName))
                            {
                                MessageBox.Show(AryList_Prompt[1].ToString(), AryList_Prompt[0].ToString(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                // The processor license, not the PCB one, becomes the current
                                // license and is stored as a string in the selected controller's
                                // slot.
                                FrmMain.Prc_License = Prc_LicensePro;
                                FrmMain.Prc_LicCnt = FrmMain.Key(FrmMain.Prc_License);
                                this.lab_Cnt.Text = FrmMain.Prc_LicCnt.ToString();
                                string S = Functions.BytesToString(FrmMain.Prc_License);
                                FrmMain.ProcessorArrayList[FrmMain.CtrAddr[0] - 1] = S;
                                this.Close();
                            }
                            else
                                MessageBox.Show(AryList_Prompt[2].ToString(), AryList_Prompt[0].ToString(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                    }
                    if (!result)
                        MessageBox.Show(AryList_Prompt[3].ToString(), AryList_Prompt[0].ToString(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            else
                MessageBox.Show(AryList_Prompt[2].ToString(), AryList_Prompt[0].ToString(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        private void FrmRegister_Load(object sender, EventArgs e)
        {
            Xml_Process.ReadComponentFromXml(out Str_FormText,
                                                                                this,
                                                                               AryList_Prompt,
                                                                               null,
                                                                                MyToolTip);
        }

        private void FrmRegister_FormClosed(object sender, FormClosedEventArgs e)
        {
            Xml_Process.SaveComponentToXml(Str_FormText, this, AryList_Prompt, null);
        }

        private void FrmRegister_Shown(object sender, EventArgs e)
        {
            this.comboBox1.Items.Clear();
            // Lists 1 up to CtrNum - 1, so CtrNum = 4 gives entries 1, 2 and 3.
            for (int i = 1; i < FrmMain.CtrNum; i++)
                this.comboBox1.Items.Add(i);
            if (this.comboBox1.Items.Count > 0)
                this.comboBox1.Text = "1";
            else
                this.comboBox1.Text = "";
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            int Index = comboBox1.SelectedIndex;
            // Index k reads ProcessorArrayList[k], the same slot that btn_Register_Click writes
            // through CtrAddr[0] - 1 once this sets CtrAddr[0] to k + 1.
            FrmMain.Prc_License = Functions.StringToBytes(FrmMain.ProcessorArrayList[Index].ToString());
            FrmMain.Prc_LicCnt = FrmMain.Key(FrmMain.Prc_License);
            this.lab_Cnt.Text = FrmMain.Prc_LicCnt.ToString();
            FrmMain.CtrAddr[0] = (byte)(comboBox1.SelectedIndex + 1);
        }

    }

}
