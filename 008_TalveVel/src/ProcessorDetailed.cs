/*
 * Shows board numbers and version bytes read from the controller at address FrmMain.CtrAddr[0].
 * Load applies the XML texts and then queries once, the refresh button repeats the query, and the
 * XML data is saved on close. The form text, prompt list and tooltip are static, so every instance
 * shares them.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace TalveVel
{
    public partial class ProcessorDetailed : Form
    {
        public static string Str_FormText = "";
        public static ArrayList AryList_Prompt = new ArrayList();
        public static ToolTip MyToolTip = new ToolTip();
        public ProcessorDetailed()
        {
            InitializeComponent();
        }

        private void ProcessorDitail_Load(object sender, EventArgs e)
        {
            Xml_Process.ReadComponentFromXml(out Str_FormText,
                                                                                this,
                                                                               AryList_Prompt,
                                                                               null,
                                                                                MyToolTip);
            Display_ProcessorDetailed();
        }

        private void ProcessorDitail_FormClosed(object sender, FormClosedEventArgs e)
        {
            Xml_Process.SaveComponentToXml(Str_FormText, this, AryList_Prompt, null);
        }

        private void Display_ProcessorDetailed()
        {
            // Command 64 goes out with an empty payload. The reply counts only if it holds more
            // than seven bytes and starts with 240; otherwise every label keeps its previous text.
            byte CmdCode = 64;
            byte[] nullData = new byte[0];
            byte[] status;
            status = Functions.SendCmd_Byte(FrmMain.HardWare_Info[0], FrmMain.CtrAddr[0], CmdCode, nullData, 0);
            if ((status.Length > 7) && (status[0] == 240))
            {
                // Bytes 1 to 7 are each shown as two hex digits, so a byte of 26 shows as "1A".
                lab_Ctrl_No.Text = status[1].ToString("X2");
                lab_Dis_No.Text = status[2].ToString("X2");
                lab_System_Ver.Text = status[3].ToString("X2");
                MCU_ProgrammeVer.Text = status[4].ToString("X2");
                lab_ConfigureFileVer.Text = status[5].ToString("X2");
                lab_Light_No.Text = status[6].ToString("X2");
                lab_Light_Ver.Text = status[7].ToString("X2");
            }
        }

        private void button_R_Click(object sender, EventArgs e)
        {
            Display_ProcessorDetailed();
        }
    }
}
