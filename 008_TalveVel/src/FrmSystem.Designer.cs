namespace TalveVel
{
    partial class FrmSystem
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private System.Windows.Forms.GroupBox grb_TestPatten;
        private System.Windows.Forms.ComboBox cmb_TestPattern;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripProgressBar Prgb_Sending;
        private System.Windows.Forms.ToolStripStatusLabel tool1b_info;
        private System.Windows.Forms.Button btn_Reset;
        private System.Windows.Forms.Button btn_ResetModule;
        private System.Windows.Forms.TrackBar trb_TestSpeed;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Button btn_ReadCtrl;
        private System.Windows.Forms.Button btn_ParaFile;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.TrackBar trb_Blue;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TrackBar trb_Green;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TrackBar trb_Red;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.GroupBox grb_Bench;
        private System.Windows.Forms.RadioButton rdb_PC;
        private System.Windows.Forms.RadioButton rdb_Processor;
        private System.Windows.Forms.Button btn_UpdateCtrl;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.Timer timer_Update;
        private System.Windows.Forms.GroupBox grb_DeviceName;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txt_Dev2;
        private System.Windows.Forms.TextBox txt_Dev1;
        private System.Windows.Forms.ComboBox cmb_DevCtrl;
        private System.Windows.Forms.TextBox txt_Port4;
        private System.Windows.Forms.TextBox txt_Port3;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage6;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.GroupBox grb_frequency;
        private System.Windows.Forms.ComboBox cmb_Frequency;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.ComboBox cmb_DevCtrlPattern;
        private System.Windows.Forms.GroupBox grb_ScanMode;
        private System.Windows.Forms.ComboBox cmb_ScanMode;
        private System.Windows.Forms.CheckBox chk_Black;
        private System.Windows.Forms.NumericUpDown nud_UdpPort;
        private System.Windows.Forms.Label lab_UdpPort;
        private System.Windows.Forms.GroupBox grb_Load;
        private System.Windows.Forms.RadioButton rdb_Especial;
        private System.Windows.Forms.RadioButton rdb_Common;
        private System.Windows.Forms.GroupBox grp_PanelCount;
        private System.Windows.Forms.ComboBox cmb_Verticalggg;
        private System.Windows.Forms.Button btn_PanelCnt;
        private System.Windows.Forms.TextBox txt_PanelCnt;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.ComboBox cmb_Rowddd;
        private System.Windows.Forms.Label lab_Vertical;
        private System.Windows.Forms.Label lab_Row;
        private System.Windows.Forms.GroupBox grb_Pix;
        private System.Windows.Forms.Button btn_StartPix;
        private System.Windows.Forms.Button btn_EndPix;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label lab_4;
        private System.Windows.Forms.Label lab_3;
        private System.Windows.Forms.Label lab_2;
        private System.Windows.Forms.Label lab_G;
        private System.Windows.Forms.Label lab_B;
        private System.Windows.Forms.Label lab_R;
        private System.Windows.Forms.VScrollBar vScrollBar4;
        private System.Windows.Forms.VScrollBar vScrollBar3;
        private System.Windows.Forms.VScrollBar vScrollBar2;
        private System.Windows.Forms.CheckBox chk_RGB;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label lab_Processor;
        private System.Windows.Forms.CheckBox checkBox_AllPro;
        private System.Windows.Forms.Label label_STestPoint;
        private System.Windows.Forms.ComboBox cmb_STestPoint;
        private System.Windows.Forms.Label lab_Blue;
        private System.Windows.Forms.Label lab_Green;
        private System.Windows.Forms.Label lab_Red;
        private System.Windows.Forms.Label lab_Speed;
        private System.Windows.Forms.ComboBox cmb_Ctr;
        private System.Windows.Forms.GroupBox groupBox_Bandwidth;
        private System.Windows.Forms.ComboBox cmb_Bandwidth;
        private System.Windows.Forms.Label lab_Height;
        private System.Windows.Forms.Label label_CFN;
        private System.Windows.Forms.NumericUpDown num_ControllerNem;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.GroupBox groupBox_ares;
        private System.Windows.Forms.RadioButton radioButton_athena;
        private System.Windows.Forms.RadioButton radioButton_ares;
        private System.Windows.Forms.GroupBox groupBox_athena;
        private System.Windows.Forms.RadioButton radioButton_athena40;
        private System.Windows.Forms.RadioButton radioButton_athena24;
        private System.Windows.Forms.GroupBox groupBox_artemis;
        private System.Windows.Forms.RadioButton radioButton_artemis16;
        private System.Windows.Forms.RadioButton radioButton_artemis;
        private System.Windows.Forms.RadioButton radioButton_zeus;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox_zeus;
        private System.Windows.Forms.RadioButton radioButton_artemis20;
        private System.Windows.Forms.RadioButton radioButton_artemis16a;
        private System.Windows.Forms.RadioButton radioButton_artemis6;
        private System.Windows.Forms.RadioButton radioButton_ares25;
        private System.Windows.Forms.RadioButton radioButton_ares20;
        private System.Windows.Forms.RadioButton radioButton_zeus8;
        private System.Windows.Forms.GroupBox groupBox_ares_wh;
        private System.Windows.Forms.NumericUpDown nud_ares_h;
        private System.Windows.Forms.Label label_ares_h;
        private System.Windows.Forms.NumericUpDown nud_ares_w;
        private System.Windows.Forms.Label label_ares_w;
        private System.Windows.Forms.GroupBox groupBox_artemis_wh;
        private System.Windows.Forms.NumericUpDown nud_artemis_h;
        private System.Windows.Forms.Label label_artemis_h;
        private System.Windows.Forms.NumericUpDown nud_artemis_w;
        private System.Windows.Forms.Label label_artemis_w;
        private System.Windows.Forms.GroupBox groupBox_athena_wh;
        private System.Windows.Forms.NumericUpDown nud_athena_h;
        private System.Windows.Forms.Label label_athena_h;
        private System.Windows.Forms.NumericUpDown nud_athena_w;
        private System.Windows.Forms.Label label_athena_w;
        private System.Windows.Forms.GroupBox groupBox_zeus_wh;
        private System.Windows.Forms.NumericUpDown nud_zeus_h;
        private System.Windows.Forms.Label label_zeus_h;
        private System.Windows.Forms.NumericUpDown nud_zeus_w;
        private System.Windows.Forms.Label label_zeus_w;
        private System.Windows.Forms.RadioButton radioButton_zeus4;
        private System.Windows.Forms.RadioButton radioButton_zeus18168;
        private System.Windows.Forms.RadioButton radioButton_zeus10d;
        private System.Windows.Forms.RadioButton radioButton_zeus32;
        private System.Windows.Forms.RadioButton radioButton_zeus20;
        private System.Windows.Forms.RadioButton radioButton_zeus181616;
        private System.Windows.Forms.RadioButton radioButton_zeus6;
        private System.Windows.Forms.Label label_color;
        private System.Windows.Forms.RadioButton radioButton_zeus16;
        private System.Windows.Forms.Label label_gray;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox cmb_Row;
        private System.Windows.Forms.TextBox cmb_Vertical;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.RadioButton RadioButtonF_Zeus16;
        private System.Windows.Forms.RadioButton rbt_ares20_5030;
        private System.Windows.Forms.RadioButton rbt_zeus12;
        private System.Windows.Forms.RadioButton rbt_zeus16_R2GB;
        private System.Windows.Forms.RadioButton rbt_zeus12s;
        private System.Windows.Forms.RadioButton radioButton_artemis26;
        private System.Windows.Forms.RadioButton radioButton_artemis8;
    }
}
