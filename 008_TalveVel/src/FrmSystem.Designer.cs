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

        /// <summary>
        /// Places a control on its container with its name, caption and bounds; the captions are
        /// replaced from the language file when the form loads.
        /// </summary>
        private static void Place(System.Windows.Forms.Control aParent, System.Windows.Forms.Control aCtrl, string aName, string aText, int x, int y, int w, int h)
        {
            aCtrl.Name = aName;
            aCtrl.Text = aText;
            aCtrl.SetBounds(x, y, w, h);
            aParent.Controls.Add(aCtrl);
        }

        private static void Set_Range(System.Windows.Forms.NumericUpDown aBox, int aMin, int aMax, int aStep)
        {
            aBox.Minimum = aMin;
            aBox.Maximum = aMax;
            aBox.Increment = aStep;
            aBox.Value = aMin;
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.Prgb_Sending = new System.Windows.Forms.ToolStripProgressBar();
            this.tool1b_info = new System.Windows.Forms.ToolStripStatusLabel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer_Update = new System.Windows.Forms.Timer(this.components);
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            Place(this, this.tabControl1, nameof(tabControl1), "", 8, 8, 640, 470);
            Place(this.tabControl1, this.tabPage1, nameof(tabPage1), "Test", 0, 0, 632, 440);
            Place(this.tabControl1, this.tabPage2, nameof(tabPage2), "Parameters", 0, 0, 632, 440);
            Place(this.tabControl1, this.tabPage3, nameof(tabPage3), "Panel", 0, 0, 632, 440);
            Place(this.tabControl1, this.tabPage4, nameof(tabPage4), "Modules", 0, 0, 632, 440);
            Place(this.tabControl1, this.tabPage5, nameof(tabPage5), "Output", 0, 0, 632, 440);
            Place(this.tabControl1, this.tabPage6, nameof(tabPage6), "Devices", 0, 0, 632, 440);
            // 
            // tabPage1: test point, test pattern (speed 0-7, colour bars 0-255), pixel correction
            // 
            Place(this.tabPage1, this.label_STestPoint = new System.Windows.Forms.Label(), nameof(label_STestPoint), "Test point", 12, 14, 110, 24);
            Place(this.tabPage1, this.cmb_STestPoint = new System.Windows.Forms.ComboBox(), nameof(cmb_STestPoint), "", 130, 12, 240, 24);
            Place(this.tabPage1, this.grb_TestPatten = new System.Windows.Forms.GroupBox(), nameof(grb_TestPatten), "Test pattern", 12, 48, 600, 270);
            Place(this.grb_TestPatten, this.label1 = new System.Windows.Forms.Label(), nameof(label1), "Pattern", 12, 30, 100, 24);
            Place(this.grb_TestPatten, this.cmb_TestPattern = new System.Windows.Forms.ComboBox(), nameof(cmb_TestPattern), "", 120, 26, 240, 24);
            Place(this.grb_TestPatten, this.label2 = new System.Windows.Forms.Label(), nameof(label2), "Speed", 12, 70, 100, 24);
            Place(this.grb_TestPatten, this.trb_TestSpeed = new System.Windows.Forms.TrackBar(), nameof(trb_TestSpeed), "", 120, 62, 300, 45);
            Place(this.grb_TestPatten, this.lab_Speed = new System.Windows.Forms.Label(), nameof(lab_Speed), "", 430, 70, 70, 24);
            Place(this.grb_TestPatten, this.label6 = new System.Windows.Forms.Label(), nameof(label6), "Red", 12, 120, 100, 24);
            Place(this.grb_TestPatten, this.trb_Red = new System.Windows.Forms.TrackBar(), nameof(trb_Red), "", 120, 112, 300, 45);
            Place(this.grb_TestPatten, this.lab_Red = new System.Windows.Forms.Label(), nameof(lab_Red), "", 430, 120, 70, 24);
            Place(this.grb_TestPatten, this.label7 = new System.Windows.Forms.Label(), nameof(label7), "Green", 12, 170, 100, 24);
            Place(this.grb_TestPatten, this.trb_Green = new System.Windows.Forms.TrackBar(), nameof(trb_Green), "", 120, 162, 300, 45);
            Place(this.grb_TestPatten, this.lab_Green = new System.Windows.Forms.Label(), nameof(lab_Green), "", 430, 170, 70, 24);
            Place(this.grb_TestPatten, this.label8 = new System.Windows.Forms.Label(), nameof(label8), "Blue", 12, 220, 100, 24);
            Place(this.grb_TestPatten, this.trb_Blue = new System.Windows.Forms.TrackBar(), nameof(trb_Blue), "", 120, 212, 300, 45);
            Place(this.grb_TestPatten, this.lab_Blue = new System.Windows.Forms.Label(), nameof(lab_Blue), "", 430, 220, 70, 24);
            Place(this.tabPage1, this.grb_Pix = new System.Windows.Forms.GroupBox(), nameof(grb_Pix), "Pixel correction", 12, 328, 600, 70);
            Place(this.grb_Pix, this.btn_StartPix = new System.Windows.Forms.Button(), nameof(btn_StartPix), "Start", 12, 26, 150, 32);
            Place(this.grb_Pix, this.btn_EndPix = new System.Windows.Forms.Button(), nameof(btn_EndPix), "End", 170, 26, 150, 32);
            this.cmb_STestPoint.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_TestPattern.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.trb_TestSpeed.Maximum = 7;
            this.trb_Red.Maximum = 255;
            this.trb_Red.TickFrequency = 16;
            this.trb_Green.Maximum = 255;
            this.trb_Green.TickFrequency = 16;
            this.trb_Blue.Maximum = 255;
            this.trb_Blue.TickFrequency = 16;
            // 
            // tabPage2: parameter source, controller choice, resets, firmware update
            // 
            Place(this.tabPage2, this.grb_Bench = new System.Windows.Forms.GroupBox(), nameof(grb_Bench), "Parameter source", 12, 10, 600, 100);
            Place(this.grb_Bench, this.rdb_PC = new System.Windows.Forms.RadioButton(), nameof(rdb_PC), "PC file", 12, 28, 200, 24);
            Place(this.grb_Bench, this.rdb_Processor = new System.Windows.Forms.RadioButton(), nameof(rdb_Processor), "Controller", 12, 62, 200, 24);
            Place(this.grb_Bench, this.btn_ParaFile = new System.Windows.Forms.Button(), nameof(btn_ParaFile), "Open file", 240, 24, 180, 32);
            Place(this.grb_Bench, this.btn_ReadCtrl = new System.Windows.Forms.Button(), nameof(btn_ReadCtrl), "Read controller", 240, 58, 180, 32);
            Place(this.tabPage2, this.groupBox5 = new System.Windows.Forms.GroupBox(), nameof(groupBox5), "Controller", 12, 120, 600, 70);
            Place(this.groupBox5, this.lab_Processor = new System.Windows.Forms.Label(), nameof(lab_Processor), "Address", 12, 30, 100, 24);
            Place(this.groupBox5, this.cmb_Ctr = new System.Windows.Forms.ComboBox(), nameof(cmb_Ctr), "", 120, 28, 100, 24);
            Place(this.groupBox5, this.checkBox_AllPro = new System.Windows.Forms.CheckBox(), nameof(checkBox_AllPro), "All", 240, 28, 150, 24);
            Place(this.tabPage2, this.label_CFN = new System.Windows.Forms.Label(), nameof(label_CFN), "Controllers", 12, 208, 150, 24);
            Place(this.tabPage2, this.num_ControllerNem = new System.Windows.Forms.NumericUpDown(), nameof(num_ControllerNem), "", 170, 206, 80, 24);
            Place(this.tabPage2, this.btn_Reset = new System.Windows.Forms.Button(), nameof(btn_Reset), "Reset controller", 12, 252, 190, 36);
            Place(this.tabPage2, this.btn_ResetModule = new System.Windows.Forms.Button(), nameof(btn_ResetModule), "Reset modules", 210, 252, 190, 36);
            Place(this.tabPage2, this.btn_UpdateCtrl = new System.Windows.Forms.Button(), nameof(btn_UpdateCtrl), "Update firmware", 408, 252, 190, 36);
            this.cmb_Ctr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            Set_Range(this.num_ControllerNem, 1, 255, 1);
            // 
            // tabPage3: panel family and model (each model sets the scan mode), module size
            // 
            Place(this.tabPage3, this.groupBox1 = new System.Windows.Forms.GroupBox(), nameof(groupBox1), "Panel family", 12, 6, 600, 58);
            Place(this.groupBox1, this.radioButton_artemis = new System.Windows.Forms.RadioButton(), nameof(radioButton_artemis), "artemis", 12, 24, 130, 24);
            Place(this.groupBox1, this.radioButton_ares = new System.Windows.Forms.RadioButton(), nameof(radioButton_ares), "ares", 150, 24, 130, 24);
            Place(this.groupBox1, this.radioButton_athena = new System.Windows.Forms.RadioButton(), nameof(radioButton_athena), "athena", 290, 24, 130, 24);
            Place(this.groupBox1, this.radioButton_zeus = new System.Windows.Forms.RadioButton(), nameof(radioButton_zeus), "zeus", 430, 24, 130, 24);
            Place(this.tabPage3, this.groupBox_artemis = new System.Windows.Forms.GroupBox(), nameof(groupBox_artemis), "artemis", 12, 70, 600, 260);
            Place(this.groupBox_artemis, this.radioButton_artemis6 = new System.Windows.Forms.RadioButton(), nameof(radioButton_artemis6), "artemis 6", 12, 26, 250, 24);
            Place(this.groupBox_artemis, this.radioButton_artemis16 = new System.Windows.Forms.RadioButton(), nameof(radioButton_artemis16), "artemis 16", 12, 56, 250, 24);
            Place(this.groupBox_artemis, this.radioButton_artemis16a = new System.Windows.Forms.RadioButton(), nameof(radioButton_artemis16a), "artemis 16a", 12, 86, 250, 24);
            Place(this.groupBox_artemis, this.radioButton_artemis20 = new System.Windows.Forms.RadioButton(), nameof(radioButton_artemis20), "artemis 20", 12, 116, 250, 24);
            Place(this.groupBox_artemis, this.radioButton_artemis26 = new System.Windows.Forms.RadioButton(), nameof(radioButton_artemis26), "artemis 26", 12, 146, 250, 24);
            Place(this.groupBox_artemis, this.radioButton_artemis8 = new System.Windows.Forms.RadioButton(), nameof(radioButton_artemis8), "artemis 8", 12, 176, 250, 24);
            Place(this.groupBox_artemis, this.groupBox_artemis_wh = new System.Windows.Forms.GroupBox(), nameof(groupBox_artemis_wh), "Module size", 300, 22, 280, 100);
            Place(this.groupBox_artemis_wh, this.label_artemis_w = new System.Windows.Forms.Label(), nameof(label_artemis_w), "Width", 12, 30, 90, 24);
            Place(this.groupBox_artemis_wh, this.nud_artemis_w = new System.Windows.Forms.NumericUpDown(), nameof(nud_artemis_w), "", 110, 28, 100, 24);
            Place(this.groupBox_artemis_wh, this.label_artemis_h = new System.Windows.Forms.Label(), nameof(label_artemis_h), "Height", 12, 64, 90, 24);
            Place(this.groupBox_artemis_wh, this.nud_artemis_h = new System.Windows.Forms.NumericUpDown(), nameof(nud_artemis_h), "", 110, 62, 100, 24);
            Set_Range(this.nud_artemis_w, 8, 256, 8);
            Set_Range(this.nud_artemis_h, 4, 256, 4);
            Place(this.tabPage3, this.groupBox_ares = new System.Windows.Forms.GroupBox(), nameof(groupBox_ares), "ares", 12, 70, 600, 260);
            Place(this.groupBox_ares, this.radioButton_ares20 = new System.Windows.Forms.RadioButton(), nameof(radioButton_ares20), "ares 20", 12, 26, 250, 24);
            Place(this.groupBox_ares, this.radioButton_ares25 = new System.Windows.Forms.RadioButton(), nameof(radioButton_ares25), "ares 25", 12, 56, 250, 24);
            Place(this.groupBox_ares, this.rbt_ares20_5030 = new System.Windows.Forms.RadioButton(), nameof(rbt_ares20_5030), "ares 20 (5030)", 12, 86, 250, 24);
            Place(this.groupBox_ares, this.groupBox_ares_wh = new System.Windows.Forms.GroupBox(), nameof(groupBox_ares_wh), "Module size", 300, 22, 280, 100);
            Place(this.groupBox_ares_wh, this.label_ares_w = new System.Windows.Forms.Label(), nameof(label_ares_w), "Width", 12, 30, 90, 24);
            Place(this.groupBox_ares_wh, this.nud_ares_w = new System.Windows.Forms.NumericUpDown(), nameof(nud_ares_w), "", 110, 28, 100, 24);
            Place(this.groupBox_ares_wh, this.label_ares_h = new System.Windows.Forms.Label(), nameof(label_ares_h), "Height", 12, 64, 90, 24);
            Place(this.groupBox_ares_wh, this.nud_ares_h = new System.Windows.Forms.NumericUpDown(), nameof(nud_ares_h), "", 110, 62, 100, 24);
            Set_Range(this.nud_ares_w, 8, 256, 8);
            Set_Range(this.nud_ares_h, 8, 256, 8);
            Place(this.tabPage3, this.groupBox_athena = new System.Windows.Forms.GroupBox(), nameof(groupBox_athena), "athena", 12, 70, 600, 260);
            Place(this.groupBox_athena, this.radioButton_athena24 = new System.Windows.Forms.RadioButton(), nameof(radioButton_athena24), "athena 24", 12, 26, 250, 24);
            Place(this.groupBox_athena, this.radioButton_athena40 = new System.Windows.Forms.RadioButton(), nameof(radioButton_athena40), "athena 40", 12, 56, 250, 24);
            Place(this.groupBox_athena, this.groupBox_athena_wh = new System.Windows.Forms.GroupBox(), nameof(groupBox_athena_wh), "Module size", 300, 22, 280, 100);
            Place(this.groupBox_athena_wh, this.label_athena_w = new System.Windows.Forms.Label(), nameof(label_athena_w), "Width", 12, 30, 90, 24);
            Place(this.groupBox_athena_wh, this.nud_athena_w = new System.Windows.Forms.NumericUpDown(), nameof(nud_athena_w), "", 110, 28, 100, 24);
            Place(this.groupBox_athena_wh, this.label_athena_h = new System.Windows.Forms.Label(), nameof(label_athena_h), "Height", 12, 64, 90, 24);
            Place(this.groupBox_athena_wh, this.nud_athena_h = new System.Windows.Forms.NumericUpDown(), nameof(nud_athena_h), "", 110, 62, 100, 24);
            Set_Range(this.nud_athena_w, 8, 256, 8);
            Set_Range(this.nud_athena_h, 8, 256, 8);
            Place(this.tabPage3, this.groupBox_zeus = new System.Windows.Forms.GroupBox(), nameof(groupBox_zeus), "zeus", 12, 70, 600, 260);
            Place(this.groupBox_zeus, this.radioButton_zeus4 = new System.Windows.Forms.RadioButton(), nameof(radioButton_zeus4), "zeus 4", 12, 24, 140, 24);
            Place(this.groupBox_zeus, this.radioButton_zeus6 = new System.Windows.Forms.RadioButton(), nameof(radioButton_zeus6), "zeus 6", 12, 56, 140, 24);
            Place(this.groupBox_zeus, this.radioButton_zeus8 = new System.Windows.Forms.RadioButton(), nameof(radioButton_zeus8), "zeus 8", 12, 88, 140, 24);
            Place(this.groupBox_zeus, this.radioButton1 = new System.Windows.Forms.RadioButton(), nameof(radioButton1), "zeus 10", 12, 120, 140, 24);
            Place(this.groupBox_zeus, this.radioButton_zeus10d = new System.Windows.Forms.RadioButton(), nameof(radioButton_zeus10d), "zeus 10d", 12, 152, 140, 24);
            Place(this.groupBox_zeus, this.radioButton_zeus20 = new System.Windows.Forms.RadioButton(), nameof(radioButton_zeus20), "zeus 20", 12, 184, 140, 24);
            Place(this.groupBox_zeus, this.radioButton_zeus32 = new System.Windows.Forms.RadioButton(), nameof(radioButton_zeus32), "zeus 32", 12, 216, 140, 24);
            Place(this.groupBox_zeus, this.radioButton_zeus16 = new System.Windows.Forms.RadioButton(), nameof(radioButton_zeus16), "zeus 16", 156, 24, 140, 24);
            Place(this.groupBox_zeus, this.radioButton_zeus18168 = new System.Windows.Forms.RadioButton(), nameof(radioButton_zeus18168), "zeus 18 16x8", 156, 56, 140, 24);
            Place(this.groupBox_zeus, this.radioButton_zeus181616 = new System.Windows.Forms.RadioButton(), nameof(radioButton_zeus181616), "zeus 18 16x16", 156, 88, 140, 24);
            Place(this.groupBox_zeus, this.RadioButtonF_Zeus16 = new System.Windows.Forms.RadioButton(), nameof(RadioButtonF_Zeus16), "zeus F16", 156, 120, 140, 24);
            Place(this.groupBox_zeus, this.rbt_zeus16_R2GB = new System.Windows.Forms.RadioButton(), nameof(rbt_zeus16_R2GB), "zeus 16 R2GB", 156, 152, 140, 24);
            Place(this.groupBox_zeus, this.rbt_zeus12 = new System.Windows.Forms.RadioButton(), nameof(rbt_zeus12), "zeus 12", 156, 184, 140, 24);
            Place(this.groupBox_zeus, this.rbt_zeus12s = new System.Windows.Forms.RadioButton(), nameof(rbt_zeus12s), "zeus 12s", 156, 216, 140, 24);
            Place(this.groupBox_zeus, this.groupBox_zeus_wh = new System.Windows.Forms.GroupBox(), nameof(groupBox_zeus_wh), "Module size", 300, 22, 280, 100);
            Place(this.groupBox_zeus_wh, this.label_zeus_w = new System.Windows.Forms.Label(), nameof(label_zeus_w), "Width", 12, 30, 90, 24);
            Place(this.groupBox_zeus_wh, this.nud_zeus_w = new System.Windows.Forms.NumericUpDown(), nameof(nud_zeus_w), "", 110, 28, 100, 24);
            Place(this.groupBox_zeus_wh, this.label_zeus_h = new System.Windows.Forms.Label(), nameof(label_zeus_h), "Height", 12, 64, 90, 24);
            Place(this.groupBox_zeus_wh, this.nud_zeus_h = new System.Windows.Forms.NumericUpDown(), nameof(nud_zeus_h), "", 110, 62, 100, 24);
            Set_Range(this.nud_zeus_w, 8, 256, 8);
            Set_Range(this.nud_zeus_h, 8, 256, 8);
            this.groupBox_ares.Visible = false;
            this.groupBox_athena.Visible = false;
            this.groupBox_zeus.Visible = false;
            Place(this.tabPage3, this.label_color = new System.Windows.Forms.Label(), nameof(label_color), "Colour", 12, 346, 140, 24);
            Place(this.tabPage3, this.label_gray = new System.Windows.Forms.Label(), nameof(label_gray), "Gray scale", 160, 346, 140, 24);
            Place(this.tabPage3, this.grb_ScanMode = new System.Windows.Forms.GroupBox(), nameof(grb_ScanMode), "Scan mode", 312, 336, 300, 60);
            Place(this.grb_ScanMode, this.cmb_ScanMode = new System.Windows.Forms.ComboBox(), nameof(cmb_ScanMode), "", 12, 24, 200, 24);
            // 
            // tabPage4: module grid (columns and rows 1-16), module count
            // 
            Place(this.tabPage4, this.grp_PanelCount = new System.Windows.Forms.GroupBox(), nameof(grp_PanelCount), "Module grid", 12, 10, 600, 170);
            Place(this.grp_PanelCount, this.lab_Vertical = new System.Windows.Forms.Label(), nameof(lab_Vertical), "Columns", 12, 30, 120, 24);
            Place(this.grp_PanelCount, this.cmb_ModuleVertical = new System.Windows.Forms.ComboBox(), nameof(cmb_ModuleVertical), "", 140, 28, 80, 24);
            Place(this.grp_PanelCount, this.lab_Row = new System.Windows.Forms.Label(), nameof(lab_Row), "Rows", 12, 66, 120, 24);
            Place(this.grp_PanelCount, this.cmb_ModuleRow = new System.Windows.Forms.ComboBox(), nameof(cmb_ModuleRow), "", 140, 64, 80, 24);
            Place(this.grp_PanelCount, this.label25 = new System.Windows.Forms.Label(), nameof(label25), "Controller", 260, 30, 200, 24);
            Place(this.grp_PanelCount, this.cmb_Vertical = new System.Windows.Forms.TextBox(), nameof(cmb_Vertical), "", 470, 28, 60, 24);
            Place(this.grp_PanelCount, this.cmb_Row = new System.Windows.Forms.TextBox(), nameof(cmb_Row), "", 470, 64, 60, 24);
            Place(this.grp_PanelCount, this.label17 = new System.Windows.Forms.Label(), nameof(label17), "Modules", 12, 120, 120, 24);
            Place(this.grp_PanelCount, this.txt_PanelCnt = new System.Windows.Forms.TextBox(), nameof(txt_PanelCnt), "", 140, 118, 80, 24);
            Place(this.grp_PanelCount, this.btn_PanelCnt = new System.Windows.Forms.Button(), nameof(btn_PanelCnt), "Count", 260, 114, 150, 32);
            for (int i = 1; i <= 16; i++)
            {
                this.cmb_ModuleVertical.Items.Add(i.ToString());
                this.cmb_ModuleRow.Items.Add(i.ToString());
            }
            // 
            // tabPage5: frequency (8 steps), bandwidth (3), RGB current gain (0-255), load mode, black screen
            // 
            Place(this.tabPage5, this.grb_frequency = new System.Windows.Forms.GroupBox(), nameof(grb_frequency), "Frequency", 12, 10, 290, 64);
            Place(this.grb_frequency, this.cmb_Frequency = new System.Windows.Forms.ComboBox(), nameof(cmb_Frequency), "", 12, 26, 200, 24);
            Place(this.tabPage5, this.groupBox_Bandwidth = new System.Windows.Forms.GroupBox(), nameof(groupBox_Bandwidth), "Bandwidth", 312, 10, 300, 64);
            Place(this.groupBox_Bandwidth, this.lab_Height = new System.Windows.Forms.Label(), nameof(lab_Height), "Refresh", 12, 28, 90, 24);
            Place(this.groupBox_Bandwidth, this.cmb_Bandwidth = new System.Windows.Forms.ComboBox(), nameof(cmb_Bandwidth), "", 110, 26, 150, 24);
            this.cmb_Frequency.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_Bandwidth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            for (int i = 0; i < 8; i++)
            {
                this.cmb_Frequency.Items.Add(i.ToString());
            }
            this.cmb_Bandwidth.Items.AddRange(new object[] { "0", "1", "2" });
            Place(this.tabPage5, this.groupBox4 = new System.Windows.Forms.GroupBox(), nameof(groupBox4), "RGB current gain", 12, 84, 360, 260);
            Place(this.groupBox4, this.chk_RGB = new System.Windows.Forms.CheckBox(), nameof(chk_RGB), "Link R, G and B", 12, 24, 250, 24);
            Place(this.groupBox4, this.lab_R = new System.Windows.Forms.Label(), nameof(lab_R), "R", 24, 56, 40, 24);
            Place(this.groupBox4, this.vScrollBar2 = new System.Windows.Forms.VScrollBar(), nameof(vScrollBar2), "", 28, 82, 24, 130);
            Place(this.groupBox4, this.lab_2 = new System.Windows.Forms.Label(), nameof(lab_2), "", 12, 220, 70, 24);
            Place(this.groupBox4, this.lab_G = new System.Windows.Forms.Label(), nameof(lab_G), "G", 124, 56, 40, 24);
            Place(this.groupBox4, this.vScrollBar3 = new System.Windows.Forms.VScrollBar(), nameof(vScrollBar3), "", 128, 82, 24, 130);
            Place(this.groupBox4, this.lab_3 = new System.Windows.Forms.Label(), nameof(lab_3), "", 112, 220, 70, 24);
            Place(this.groupBox4, this.lab_B = new System.Windows.Forms.Label(), nameof(lab_B), "B", 224, 56, 40, 24);
            Place(this.groupBox4, this.vScrollBar4 = new System.Windows.Forms.VScrollBar(), nameof(vScrollBar4), "", 228, 82, 24, 130);
            Place(this.groupBox4, this.lab_4 = new System.Windows.Forms.Label(), nameof(lab_4), "", 212, 220, 70, 24);
            this.vScrollBar2.Maximum = 255;
            this.vScrollBar2.LargeChange = 1;
            this.vScrollBar3.Maximum = 255;
            this.vScrollBar3.LargeChange = 1;
            this.vScrollBar4.Maximum = 255;
            this.vScrollBar4.LargeChange = 1;
            Place(this.tabPage5, this.grb_Load = new System.Windows.Forms.GroupBox(), nameof(grb_Load), "Load mode", 382, 84, 230, 100);
            Place(this.grb_Load, this.rdb_Common = new System.Windows.Forms.RadioButton(), nameof(rdb_Common), "Common", 12, 28, 200, 24);
            Place(this.grb_Load, this.rdb_Especial = new System.Windows.Forms.RadioButton(), nameof(rdb_Especial), "Special", 12, 62, 200, 24);
            Place(this.tabPage5, this.chk_Black = new System.Windows.Forms.CheckBox(), nameof(chk_Black), "Black screen", 382, 200, 230, 24);
            // 
            // tabPage6: device names, device control, UDP port
            // 
            Place(this.tabPage6, this.grb_DeviceName = new System.Windows.Forms.GroupBox(), nameof(grb_DeviceName), "Device names", 12, 10, 600, 180);
            Place(this.grb_DeviceName, this.label9 = new System.Windows.Forms.Label(), nameof(label9), "Device 1", 12, 30, 120, 24);
            Place(this.grb_DeviceName, this.txt_Dev1 = new System.Windows.Forms.TextBox(), nameof(txt_Dev1), "", 140, 28, 200, 24);
            Place(this.grb_DeviceName, this.label10 = new System.Windows.Forms.Label(), nameof(label10), "Device 2", 12, 64, 120, 24);
            Place(this.grb_DeviceName, this.txt_Dev2 = new System.Windows.Forms.TextBox(), nameof(txt_Dev2), "", 140, 62, 200, 24);
            Place(this.grb_DeviceName, this.label13 = new System.Windows.Forms.Label(), nameof(label13), "Port 3", 12, 98, 120, 24);
            Place(this.grb_DeviceName, this.txt_Port3 = new System.Windows.Forms.TextBox(), nameof(txt_Port3), "", 140, 96, 200, 24);
            Place(this.grb_DeviceName, this.label14 = new System.Windows.Forms.Label(), nameof(label14), "Port 4", 12, 132, 120, 24);
            Place(this.grb_DeviceName, this.txt_Port4 = new System.Windows.Forms.TextBox(), nameof(txt_Port4), "", 140, 130, 200, 24);
            Place(this.grb_DeviceName, this.label11 = new System.Windows.Forms.Label(), nameof(label11), "Device control", 360, 30, 220, 24);
            Place(this.grb_DeviceName, this.cmb_DevCtrl = new System.Windows.Forms.ComboBox(), nameof(cmb_DevCtrl), "", 360, 56, 220, 24);
            Place(this.grb_DeviceName, this.label16 = new System.Windows.Forms.Label(), nameof(label16), "Pattern", 360, 98, 220, 24);
            Place(this.grb_DeviceName, this.cmb_DevCtrlPattern = new System.Windows.Forms.ComboBox(), nameof(cmb_DevCtrlPattern), "", 360, 124, 220, 24);
            this.cmb_DevCtrl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_DevCtrlPattern.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            Place(this.tabPage6, this.lab_UdpPort = new System.Windows.Forms.Label(), nameof(lab_UdpPort), "UDP port", 12, 210, 120, 24);
            Place(this.tabPage6, this.nud_UdpPort = new System.Windows.Forms.NumericUpDown(), nameof(nud_UdpPort), "", 140, 208, 100, 24);
            Set_Range(this.nud_UdpPort, 1, 65535, 1);
            this.nud_UdpPort.Value = 8000;
            // 
            // statusStrip1, timers, worker, file dialog
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.Prgb_Sending, this.tool1b_info });
            this.statusStrip1.Name = nameof(statusStrip1);
            this.Prgb_Sending.Name = nameof(Prgb_Sending);
            this.tool1b_info.Name = nameof(tool1b_info);
            this.tool1b_info.Spring = true;
            this.tool1b_info.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Controls.Add(this.statusStrip1);
            // The delayed sends count down 100 per tick; the firmware progress moves one step a second.
            this.timer1.Interval = 100;
            this.timer_Update.Interval = 1000;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.openFileDialog1.FileName = "";
            // 
            // handlers
            // 
            this.Load += new System.EventHandler(this.FrmSystem_Load);
            this.Shown += new System.EventHandler(this.FrmSystem_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmSystem_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmSystem_FormClosed);
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            this.timer_Update.Tick += new System.EventHandler(this.timer_Update_Tick);
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            this.cmb_STestPoint.SelectedIndexChanged += new System.EventHandler(this.cmb_STestPoint_SelectedIndexChanged);
            this.cmb_TestPattern.SelectedIndexChanged += new System.EventHandler(this.cmb_TestPattern_SelectedIndexChanged);
            this.trb_TestSpeed.Scroll += new System.EventHandler(this.trb_TestSpeed_Scroll);
            this.trb_TestSpeed.ValueChanged += new System.EventHandler(this.trb_TestSpeed_ValueChanged);
            this.trb_Red.Scroll += new System.EventHandler(this.trb_Red_Scroll);
            this.trb_Red.ValueChanged += new System.EventHandler(this.trb_Red_ValueChanged);
            this.trb_Green.Scroll += new System.EventHandler(this.trb_Green_Scroll);
            this.trb_Green.ValueChanged += new System.EventHandler(this.trb_Green_ValueChanged);
            this.trb_Blue.Scroll += new System.EventHandler(this.trb_Blue_Scroll);
            this.trb_Blue.ValueChanged += new System.EventHandler(this.trb_Blue_ValueChanged);
            this.btn_StartPix.Click += new System.EventHandler(this.btn_StartPix_Click);
            this.btn_EndPix.Click += new System.EventHandler(this.btn_EndPix_Click);
            this.rdb_PC.CheckedChanged += new System.EventHandler(this.rdb_PC_CheckedChanged);
            this.rdb_Processor.CheckedChanged += new System.EventHandler(this.rdb_Processor_CheckedChanged);
            this.btn_ParaFile.Click += new System.EventHandler(this.btn_ParaFile_Click);
            this.btn_ReadCtrl.Click += new System.EventHandler(this.btn_ReadCtrl_Click);
            this.cmb_Ctr.SelectedIndexChanged += new System.EventHandler(this.cmb_Ctr_SelectedIndexChanged);
            this.checkBox_AllPro.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            this.num_ControllerNem.ValueChanged += new System.EventHandler(this.num_ControllerNem_ValueChanged);
            this.btn_Reset.Click += new System.EventHandler(this.btn_Reset_Click);
            this.btn_ResetModule.Click += new System.EventHandler(this.btn_ResetModule_Click);
            this.btn_UpdateCtrl.Click += new System.EventHandler(this.btn_UpdateCtrl_Click);
            this.radioButton_artemis.CheckedChanged += new System.EventHandler(this.radioButton_artemis_CheckedChanged);
            this.radioButton_ares.CheckedChanged += new System.EventHandler(this.radioButton_ares_CheckedChanged);
            this.radioButton_athena.CheckedChanged += new System.EventHandler(this.radioButton_athena_CheckedChanged);
            this.radioButton_zeus.CheckedChanged += new System.EventHandler(this.radioButton_zeus_CheckedChanged);
            this.radioButton_artemis6.CheckedChanged += new System.EventHandler(this.radioButton_artemis6_CheckedChanged);
            this.radioButton_artemis16.CheckedChanged += new System.EventHandler(this.radioButton_artemis16_CheckedChanged);
            this.radioButton_artemis16a.CheckedChanged += new System.EventHandler(this.radioButton_artemis16a_CheckedChanged);
            this.radioButton_artemis20.CheckedChanged += new System.EventHandler(this.radioButton_artemis20_CheckedChanged);
            this.radioButton_artemis26.CheckedChanged += new System.EventHandler(this.radioButton_artemis26_CheckedChanged);
            this.radioButton_artemis8.CheckedChanged += new System.EventHandler(this.radioButton_artemis8_CheckedChanged);
            this.radioButton_ares20.CheckedChanged += new System.EventHandler(this.radioButton_ares20_CheckedChanged);
            this.radioButton_ares25.CheckedChanged += new System.EventHandler(this.radioButton_ares25_CheckedChanged);
            this.rbt_ares20_5030.CheckedChanged += new System.EventHandler(this.rbt_ares20_5030_CheckedChanged);
            this.radioButton_athena24.CheckedChanged += new System.EventHandler(this.radioButton_athena24_CheckedChanged);
            this.radioButton_athena40.CheckedChanged += new System.EventHandler(this.radioButton_athena40_CheckedChanged);
            this.radioButton_zeus4.CheckedChanged += new System.EventHandler(this.radioButton_zeus4_CheckedChanged);
            this.radioButton_zeus6.CheckedChanged += new System.EventHandler(this.radioButton_zeus6_CheckedChanged);
            this.radioButton_zeus8.CheckedChanged += new System.EventHandler(this.radioButton_zeus8_CheckedChanged);
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            this.radioButton_zeus10d.CheckedChanged += new System.EventHandler(this.radioButton_zeus10d_CheckedChanged);
            this.radioButton_zeus20.CheckedChanged += new System.EventHandler(this.radioButton_zeus20_CheckedChanged);
            this.radioButton_zeus32.CheckedChanged += new System.EventHandler(this.radioButton_zeus32_CheckedChanged);
            this.radioButton_zeus16.CheckedChanged += new System.EventHandler(this.radioButton_zeus16_CheckedChanged);
            this.radioButton_zeus18168.CheckedChanged += new System.EventHandler(this.radioButton_zeus18168_CheckedChanged);
            this.radioButton_zeus181616.CheckedChanged += new System.EventHandler(this.radioButton_zeus181616_CheckedChanged);
            this.RadioButtonF_Zeus16.CheckedChanged += new System.EventHandler(this.RadioButtonF_Zeus16_CheckedChanged);
            this.rbt_zeus16_R2GB.CheckedChanged += new System.EventHandler(this.rbt_zeus16_R2GB_CheckedChanged);
            this.rbt_zeus12.CheckedChanged += new System.EventHandler(this.rbt_zeus12_CheckedChanged);
            this.rbt_zeus12s.CheckedChanged += new System.EventHandler(this.rbt_zeus12s_CheckedChanged);
            this.nud_ares_h.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
            this.nud_ares_w.ValueChanged += new System.EventHandler(this.numericUpDown2_ValueChanged);
            this.nud_athena_h.ValueChanged += new System.EventHandler(this.numericUpDown3_ValueChanged);
            this.nud_athena_w.ValueChanged += new System.EventHandler(this.numericUpDown4_ValueChanged);
            this.nud_artemis_h.ValueChanged += new System.EventHandler(this.numericUpDown5_ValueChanged);
            this.nud_artemis_w.ValueChanged += new System.EventHandler(this.numericUpDown6_ValueChanged);
            this.nud_zeus_h.ValueChanged += new System.EventHandler(this.numericUpDown7_ValueChanged);
            this.nud_zeus_w.ValueChanged += new System.EventHandler(this.numericUpDown8_ValueChanged);
            // The row and column handlers act on the lists they test for focus.
            this.cmb_ModuleRow.SelectedIndexChanged += new System.EventHandler(this.cmb_Row_SelectedIndexChanged);
            this.cmb_ModuleRow.TextChanged += new System.EventHandler(this.cmb_Row_TextChanged);
            this.cmb_ModuleVertical.SelectedIndexChanged += new System.EventHandler(this.cmb_Vertical_SelectedIndexChanged);
            this.cmb_ModuleVertical.TextChanged += new System.EventHandler(this.cmb_Vertical_TextChanged);
            this.btn_PanelCnt.Click += new System.EventHandler(this.btn_PanelCnt_Click);
            this.cmb_Frequency.SelectedIndexChanged += new System.EventHandler(this.cmb_Frequency_SelectedIndexChanged);
            this.cmb_Bandwidth.SelectedIndexChanged += new System.EventHandler(this.cmb_Bandwidth_SelectedIndexChanged);
            this.chk_RGB.CheckedChanged += new System.EventHandler(this.chk_RGB_CheckedChanged);
            this.vScrollBar2.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBar2_Scroll);
            this.vScrollBar2.ValueChanged += new System.EventHandler(this.vScrollBar2_ValueChanged);
            this.vScrollBar3.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBar3_Scroll);
            this.vScrollBar3.ValueChanged += new System.EventHandler(this.vScrollBar3_ValueChanged);
            this.vScrollBar4.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBar4_Scroll);
            this.vScrollBar4.ValueChanged += new System.EventHandler(this.vScrollBar4_ValueChanged);
            this.rdb_Common.CheckedChanged += new System.EventHandler(this.rdb_Common_CheckedChanged);
            this.rdb_Especial.CheckedChanged += new System.EventHandler(this.rdb_Especial_CheckedChanged);
            this.chk_Black.CheckedChanged += new System.EventHandler(this.chk_Black_CheckedChanged);
            this.cmb_DevCtrl.SelectedIndexChanged += new System.EventHandler(this.cmb_DevCtrl_SelectedIndexChanged);
            this.cmb_DevCtrlPattern.SelectedIndexChanged += new System.EventHandler(this.cmb_DevCtrlPattern_SelectedIndexChanged);
            this.nud_UdpPort.ValueChanged += new System.EventHandler(this.nud_UdpPort_ValueChanged);
            // 
            // FrmSystem
            // 
            this.ClientSize = new System.Drawing.Size(656, 512);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FrmSystem";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "System";
            this.ResumeLayout(false);
            this.PerformLayout();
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
        private System.Windows.Forms.ComboBox cmb_ModuleVertical;
        private System.Windows.Forms.Button btn_PanelCnt;
        private System.Windows.Forms.TextBox txt_PanelCnt;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.ComboBox cmb_ModuleRow;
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
