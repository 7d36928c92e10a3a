namespace TalveVel
{
    partial class FrmIntensity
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label21 = new System.Windows.Forms.Label();
            this.lab_5 = new System.Windows.Forms.Label();
            this.vScrollBar5 = new System.Windows.Forms.VScrollBar();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.lab_8 = new System.Windows.Forms.Label();
            this.lab_7 = new System.Windows.Forms.Label();
            this.chk_Exp = new System.Windows.Forms.CheckBox();
            this.lab_6 = new System.Windows.Forms.Label();
            this.vScrollBar8 = new System.Windows.Forms.VScrollBar();
            this.vScrollBar7 = new System.Windows.Forms.VScrollBar();
            this.vScrollBar6 = new System.Windows.Forms.VScrollBar();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.lab_4 = new System.Windows.Forms.Label();
            this.lab_3 = new System.Windows.Forms.Label();
            this.lab_2 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.chk_RGB = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.vScrollBar4 = new System.Windows.Forms.VScrollBar();
            this.vScrollBar3 = new System.Windows.Forms.VScrollBar();
            this.vScrollBar2 = new System.Windows.Forms.VScrollBar();
            this.label20 = new System.Windows.Forms.Label();
            this.lab_1 = new System.Windows.Forms.Label();
            this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
            this.grb_Schedule = new System.Windows.Forms.GroupBox();
            this.checkBox8 = new System.Windows.Forms.CheckBox();
            this.checkBox7 = new System.Windows.Forms.CheckBox();
            this.rdb_Time8 = new System.Windows.Forms.RadioButton();
            this.dateTimePicker8 = new System.Windows.Forms.DateTimePicker();
            this.rdb_Time7 = new System.Windows.Forms.RadioButton();
            this.dateTimePicker7 = new System.Windows.Forms.DateTimePicker();
            this.rdb_Time6 = new System.Windows.Forms.RadioButton();
            this.checkBox6 = new System.Windows.Forms.CheckBox();
            this.dateTimePicker6 = new System.Windows.Forms.DateTimePicker();
            this.rdb_Time5 = new System.Windows.Forms.RadioButton();
            this.rdb_Time4 = new System.Windows.Forms.RadioButton();
            this.rdb_Time3 = new System.Windows.Forms.RadioButton();
            this.rdb_Time2 = new System.Windows.Forms.RadioButton();
            this.rdb_Time1 = new System.Windows.Forms.RadioButton();
            this.checkBox5 = new System.Windows.Forms.CheckBox();
            this.dateTimePicker5 = new System.Windows.Forms.DateTimePicker();
            this.checkBox4 = new System.Windows.Forms.CheckBox();
            this.dateTimePicker4 = new System.Windows.Forms.DateTimePicker();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.dateTimePicker3 = new System.Windows.Forms.DateTimePicker();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.btn_Save = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.Prgb_Sending = new System.Windows.Forms.ToolStripProgressBar();
            this.tool1b_info = new System.Windows.Forms.ToolStripStatusLabel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.grb_AutoTime = new System.Windows.Forms.GroupBox();
            this.dtp_End = new System.Windows.Forms.DateTimePicker();
            this.dtp_Start = new System.Windows.Forms.DateTimePicker();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.grb_Schedule.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.grb_AutoTime.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label21);
            this.groupBox1.Controls.Add(this.lab_5);
            this.groupBox1.Controls.Add(this.vScrollBar5);
            this.groupBox1.Controls.Add(this.groupBox5);
            this.groupBox1.Controls.Add(this.groupBox4);
            this.groupBox1.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(7, 136);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(495, 261);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // label21
            // 
            this.label21.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.label21.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.label21.Location = new System.Drawing.Point(410, 42);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(77, 23);
            this.label21.TabIndex = 16;
            this.label21.Text = "底色";
            this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lab_5
            // 
            this.lab_5.AutoSize = true;
            this.lab_5.Location = new System.Drawing.Point(430, 210);
            this.lab_5.Name = "lab_5";
            this.lab_5.Size = new System.Drawing.Size(28, 16);
            this.lab_5.TabIndex = 12;
            this.lab_5.Text = "0%";
            // 
            // vScrollBar5
            // 
            this.vScrollBar5.LargeChange = 201;
            this.vScrollBar5.Location = new System.Drawing.Point(421, 71);
            this.vScrollBar5.Maximum = 65735;
            this.vScrollBar5.Name = "vScrollBar5";
            this.vScrollBar5.Size = new System.Drawing.Size(50, 130);
            this.vScrollBar5.SmallChange = 100;
            this.vScrollBar5.TabIndex = 5;
            this.vScrollBar5.ValueChanged += new System.EventHandler(this.vScrollBar5_ValueChanged);
            this.vScrollBar5.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBar5_Scroll);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.label15);
            this.groupBox5.Controls.Add(this.label18);
            this.groupBox5.Controls.Add(this.label19);
            this.groupBox5.Controls.Add(this.lab_8);
            this.groupBox5.Controls.Add(this.lab_7);
            this.groupBox5.Controls.Add(this.chk_Exp);
            this.groupBox5.Controls.Add(this.lab_6);
            this.groupBox5.Controls.Add(this.vScrollBar8);
            this.groupBox5.Controls.Add(this.vScrollBar7);
            this.groupBox5.Controls.Add(this.vScrollBar6);
            this.groupBox5.Location = new System.Drawing.Point(213, 17);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(191, 237);
            this.groupBox5.TabIndex = 1;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "校正指数";
            // 
            // label15
            // 
            this.label15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.label15.Location = new System.Drawing.Point(70, 24);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(50, 23);
            this.label15.TabIndex = 15;
            this.label15.Text = "绿";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label18
            // 
            this.label18.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.label18.Location = new System.Drawing.Point(129, 24);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(50, 23);
            this.label18.TabIndex = 14;
            this.label18.Text = "兰";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label19
            // 
            this.label19.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.label19.Location = new System.Drawing.Point(12, 24);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(50, 23);
            this.label19.TabIndex = 13;
            this.label19.Text = "红";
            this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lab_8
            // 
            this.lab_8.AutoSize = true;
            this.lab_8.Location = new System.Drawing.Point(141, 190);
            this.lab_8.Name = "lab_8";
            this.lab_8.Size = new System.Drawing.Size(28, 16);
            this.lab_8.TabIndex = 12;
            this.lab_8.Text = "0%";
            // 
            // lab_7
            // 
            this.lab_7.AutoSize = true;
            this.lab_7.Location = new System.Drawing.Point(80, 189);
            this.lab_7.Name = "lab_7";
            this.lab_7.Size = new System.Drawing.Size(28, 16);
            this.lab_7.TabIndex = 11;
            this.lab_7.Text = "0%";
            // 
            // chk_Exp
            // 
            this.chk_Exp.AutoSize = true;
            this.chk_Exp.Location = new System.Drawing.Point(12, 211);
            this.chk_Exp.Name = "chk_Exp";
            this.chk_Exp.Size = new System.Drawing.Size(55, 20);
            this.chk_Exp.TabIndex = 2;
            this.chk_Exp.Text = "同步";
            this.chk_Exp.UseVisualStyleBackColor = true;
            this.chk_Exp.CheckedChanged += new System.EventHandler(this.chk_Exp_CheckedChanged);
            // 
            // lab_6
            // 
            this.lab_6.AutoSize = true;
            this.lab_6.Location = new System.Drawing.Point(22, 189);
            this.lab_6.Name = "lab_6";
            this.lab_6.Size = new System.Drawing.Size(28, 16);
            this.lab_6.TabIndex = 10;
            this.lab_6.Text = "0%";
            // 
            // vScrollBar8
            // 
            this.vScrollBar8.LargeChange = 7;
            this.vScrollBar8.Location = new System.Drawing.Point(129, 56);
            this.vScrollBar8.Maximum = 95;
            this.vScrollBar8.Minimum = 19;
            this.vScrollBar8.Name = "vScrollBar8";
            this.vScrollBar8.Size = new System.Drawing.Size(50, 130);
            this.vScrollBar8.TabIndex = 6;
            this.vScrollBar8.Value = 19;
            this.vScrollBar8.ValueChanged += new System.EventHandler(this.vScrollBar8_ValueChanged);
            this.vScrollBar8.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBar8_Scroll);
            // 
            // vScrollBar7
            // 
            this.vScrollBar7.LargeChange = 7;
            this.vScrollBar7.Location = new System.Drawing.Point(70, 56);
            this.vScrollBar7.Maximum = 95;
            this.vScrollBar7.Minimum = 19;
            this.vScrollBar7.Name = "vScrollBar7";
            this.vScrollBar7.Size = new System.Drawing.Size(50, 130);
            this.vScrollBar7.TabIndex = 5;
            this.vScrollBar7.Value = 19;
            this.vScrollBar7.ValueChanged += new System.EventHandler(this.vScrollBar7_ValueChanged);
            this.vScrollBar7.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBar7_Scroll);
            // 
            // vScrollBar6
            // 
            this.vScrollBar6.LargeChange = 7;
            this.vScrollBar6.Location = new System.Drawing.Point(12, 56);
            this.vScrollBar6.Maximum = 95;
            this.vScrollBar6.Minimum = 19;
            this.vScrollBar6.Name = "vScrollBar6";
            this.vScrollBar6.Size = new System.Drawing.Size(50, 130);
            this.vScrollBar6.TabIndex = 4;
            this.vScrollBar6.Value = 19;
            this.vScrollBar6.ValueChanged += new System.EventHandler(this.vScrollBar6_ValueChanged);
            this.vScrollBar6.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBar6_Scroll);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.lab_4);
            this.groupBox4.Controls.Add(this.lab_3);
            this.groupBox4.Controls.Add(this.lab_2);
            this.groupBox4.Controls.Add(this.label8);
            this.groupBox4.Controls.Add(this.label7);
            this.groupBox4.Controls.Add(this.chk_RGB);
            this.groupBox4.Controls.Add(this.label6);
            this.groupBox4.Controls.Add(this.vScrollBar4);
            this.groupBox4.Controls.Add(this.vScrollBar3);
            this.groupBox4.Controls.Add(this.vScrollBar2);
            this.groupBox4.Location = new System.Drawing.Point(12, 17);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(191, 237);
            this.groupBox4.TabIndex = 0;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "分量亮度";
            // 
            // lab_4
            // 
            this.lab_4.AutoSize = true;
            this.lab_4.Location = new System.Drawing.Point(126, 190);
            this.lab_4.Name = "lab_4";
            this.lab_4.Size = new System.Drawing.Size(28, 16);
            this.lab_4.TabIndex = 11;
            this.lab_4.Text = "0%";
            // 
            // lab_3
            // 
            this.lab_3.AutoSize = true;
            this.lab_3.Location = new System.Drawing.Point(72, 188);
            this.lab_3.Name = "lab_3";
            this.lab_3.Size = new System.Drawing.Size(28, 16);
            this.lab_3.TabIndex = 10;
            this.lab_3.Text = "0%";
            // 
            // lab_2
            // 
            this.lab_2.AutoSize = true;
            this.lab_2.Location = new System.Drawing.Point(21, 188);
            this.lab_2.Name = "lab_2";
            this.lab_2.Size = new System.Drawing.Size(28, 16);
            this.lab_2.TabIndex = 9;
            this.lab_2.Text = "0%";
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.Green;
            this.label8.Location = new System.Drawing.Point(72, 25);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(50, 23);
            this.label8.TabIndex = 8;
            this.label8.Text = "绿";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.Blue;
            this.label7.Location = new System.Drawing.Point(131, 25);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(50, 23);
            this.label7.TabIndex = 7;
            this.label7.Text = "兰";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // chk_RGB
            // 
            this.chk_RGB.AutoSize = true;
            this.chk_RGB.Location = new System.Drawing.Point(8, 211);
            this.chk_RGB.Name = "chk_RGB";
            this.chk_RGB.Size = new System.Drawing.Size(55, 20);
            this.chk_RGB.TabIndex = 2;
            this.chk_RGB.Text = "同步";
            this.chk_RGB.UseVisualStyleBackColor = true;
            this.chk_RGB.CheckedChanged += new System.EventHandler(this.chk_RGB_CheckedChanged);
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.Red;
            this.label6.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(13, 25);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(50, 23);
            this.label6.TabIndex = 6;
            this.label6.Text = "红";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // vScrollBar4
            // 
            this.vScrollBar4.LargeChange = 11;
            this.vScrollBar4.Location = new System.Drawing.Point(131, 56);
            this.vScrollBar4.Maximum = 265;
            this.vScrollBar4.Name = "vScrollBar4";
            this.vScrollBar4.Size = new System.Drawing.Size(50, 130);
            this.vScrollBar4.TabIndex = 5;
            this.vScrollBar4.Value = 160;
            this.vScrollBar4.ValueChanged += new System.EventHandler(this.vScrollBar4_ValueChanged);
            this.vScrollBar4.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBar4_Scroll);
            // 
            // vScrollBar3
            // 
            this.vScrollBar3.LargeChange = 11;
            this.vScrollBar3.Location = new System.Drawing.Point(72, 56);
            this.vScrollBar3.Maximum = 265;
            this.vScrollBar3.Name = "vScrollBar3";
            this.vScrollBar3.Size = new System.Drawing.Size(50, 130);
            this.vScrollBar3.TabIndex = 4;
            this.vScrollBar3.Value = 160;
            this.vScrollBar3.ValueChanged += new System.EventHandler(this.vScrollBar3_ValueChanged);
            this.vScrollBar3.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBar3_Scroll);
            // 
            // vScrollBar2
            // 
            this.vScrollBar2.LargeChange = 11;
            this.vScrollBar2.Location = new System.Drawing.Point(13, 56);
            this.vScrollBar2.Maximum = 265;
            this.vScrollBar2.Name = "vScrollBar2";
            this.vScrollBar2.Size = new System.Drawing.Size(50, 130);
            this.vScrollBar2.TabIndex = 3;
            this.vScrollBar2.Value = 160;
            this.vScrollBar2.ValueChanged += new System.EventHandler(this.vScrollBar2_ValueChanged);
            this.vScrollBar2.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBar2_Scroll);
            // 
            // label20
            // 
            this.label20.BackColor = System.Drawing.Color.White;
            this.label20.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label20.Location = new System.Drawing.Point(10, 42);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(85, 23);
            this.label20.TabIndex = 17;
            this.label20.Text = "亮度";
            this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lab_1
            // 
            this.lab_1.AutoSize = true;
            this.lab_1.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lab_1.Location = new System.Drawing.Point(36, 210);
            this.lab_1.Name = "lab_1";
            this.lab_1.Size = new System.Drawing.Size(28, 16);
            this.lab_1.TabIndex = 11;
            this.lab_1.Text = "0%";
            // 
            // vScrollBar1
            // 
            this.vScrollBar1.LargeChange = 31;
            this.vScrollBar1.Location = new System.Drawing.Point(27, 72);
            this.vScrollBar1.Maximum = 285;
            this.vScrollBar1.Name = "vScrollBar1";
            this.vScrollBar1.Size = new System.Drawing.Size(50, 130);
            this.vScrollBar1.TabIndex = 4;
            this.vScrollBar1.ValueChanged += new System.EventHandler(this.vScrollBar1_ValueChanged);
            this.vScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBar1_Scroll);
            // 
            // grb_Schedule
            // 
            this.grb_Schedule.Controls.Add(this.checkBox8);
            this.grb_Schedule.Controls.Add(this.checkBox7);
            this.grb_Schedule.Controls.Add(this.rdb_Time8);
            this.grb_Schedule.Controls.Add(this.dateTimePicker8);
            this.grb_Schedule.Controls.Add(this.rdb_Time7);
            this.grb_Schedule.Controls.Add(this.dateTimePicker7);
            this.grb_Schedule.Controls.Add(this.rdb_Time6);
            this.grb_Schedule.Controls.Add(this.checkBox6);
            this.grb_Schedule.Controls.Add(this.dateTimePicker6);
            this.grb_Schedule.Controls.Add(this.rdb_Time5);
            this.grb_Schedule.Controls.Add(this.rdb_Time4);
            this.grb_Schedule.Controls.Add(this.rdb_Time3);
            this.grb_Schedule.Controls.Add(this.rdb_Time2);
            this.grb_Schedule.Controls.Add(this.rdb_Time1);
            this.grb_Schedule.Controls.Add(this.checkBox5);
            this.grb_Schedule.Controls.Add(this.dateTimePicker5);
            this.grb_Schedule.Controls.Add(this.checkBox4);
            this.grb_Schedule.Controls.Add(this.dateTimePicker4);
            this.grb_Schedule.Controls.Add(this.checkBox3);
            this.grb_Schedule.Controls.Add(this.dateTimePicker3);
            this.grb_Schedule.Controls.Add(this.checkBox2);
            this.grb_Schedule.Controls.Add(this.dateTimePicker2);
            this.grb_Schedule.Controls.Add(this.checkBox1);
            this.grb_Schedule.Controls.Add(this.dateTimePicker1);
            this.grb_Schedule.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grb_Schedule.Location = new System.Drawing.Point(102, 4);
            this.grb_Schedule.Name = "grb_Schedule";
            this.grb_Schedule.Size = new System.Drawing.Size(344, 134);
            this.grb_Schedule.TabIndex = 1;
            this.grb_Schedule.TabStop = false;
            this.grb_Schedule.Text = "时间表";
            // 
            // checkBox8
            // 
            this.checkBox8.AutoSize = true;
            this.checkBox8.Location = new System.Drawing.Point(316, 105);
            this.checkBox8.Name = "checkBox8";
            this.checkBox8.Size = new System.Drawing.Size(15, 14);
            this.checkBox8.TabIndex = 28;
            this.checkBox8.UseVisualStyleBackColor = true;
            this.checkBox8.CheckedChanged += new System.EventHandler(this.checkBox8_CheckedChanged);
            // 
            // checkBox7
            // 
            this.checkBox7.AutoSize = true;
            this.checkBox7.Location = new System.Drawing.Point(316, 78);
            this.checkBox7.Name = "checkBox7";
            this.checkBox7.Size = new System.Drawing.Size(15, 14);
            this.checkBox7.TabIndex = 27;
            this.checkBox7.UseVisualStyleBackColor = true;
            this.checkBox7.CheckedChanged += new System.EventHandler(this.checkBox7_CheckedChanged);
            // 
            // rdb_Time8
            // 
            this.rdb_Time8.AutoSize = true;
            this.rdb_Time8.Location = new System.Drawing.Point(179, 100);
            this.rdb_Time8.Name = "rdb_Time8";
            this.rdb_Time8.Size = new System.Drawing.Size(62, 20);
            this.rdb_Time8.TabIndex = 26;
            this.rdb_Time8.TabStop = true;
            this.rdb_Time8.Text = "时间8";
            this.rdb_Time8.UseVisualStyleBackColor = true;
            this.rdb_Time8.CheckedChanged += new System.EventHandler(this.rdb_Time8_CheckedChanged);
            // 
            // dateTimePicker8
            // 
            this.dateTimePicker8.CustomFormat = "HH:mm";
            this.dateTimePicker8.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker8.Location = new System.Drawing.Point(247, 98);
            this.dateTimePicker8.Name = "dateTimePicker8";
            this.dateTimePicker8.ShowUpDown = true;
            this.dateTimePicker8.Size = new System.Drawing.Size(62, 24);
            this.dateTimePicker8.TabIndex = 25;
            this.dateTimePicker8.ValueChanged += new System.EventHandler(this.dateTimePicker8_ValueChanged);
            // 
            // rdb_Time7
            // 
            this.rdb_Time7.AutoSize = true;
            this.rdb_Time7.Location = new System.Drawing.Point(179, 73);
            this.rdb_Time7.Name = "rdb_Time7";
            this.rdb_Time7.Size = new System.Drawing.Size(62, 20);
            this.rdb_Time7.TabIndex = 24;
            this.rdb_Time7.TabStop = true;
            this.rdb_Time7.Text = "时间7";
            this.rdb_Time7.UseVisualStyleBackColor = true;
            this.rdb_Time7.CheckedChanged += new System.EventHandler(this.rdb_Time7_CheckedChanged);
            // 
            // dateTimePicker7
            // 
            this.dateTimePicker7.CustomFormat = "HH:mm";
            this.dateTimePicker7.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker7.Location = new System.Drawing.Point(247, 71);
            this.dateTimePicker7.Name = "dateTimePicker7";
            this.dateTimePicker7.ShowUpDown = true;
            this.dateTimePicker7.Size = new System.Drawing.Size(62, 24);
            this.dateTimePicker7.TabIndex = 23;
            this.dateTimePicker7.ValueChanged += new System.EventHandler(this.dateTimePicker7_ValueChanged);
            // 
            // rdb_Time6
            // 
            this.rdb_Time6.AutoSize = true;
            this.rdb_Time6.Location = new System.Drawing.Point(179, 46);
            this.rdb_Time6.Name = "rdb_Time6";
            this.rdb_Time6.Size = new System.Drawing.Size(62, 20);
            this.rdb_Time6.TabIndex = 22;
            this.rdb_Time6.TabStop = true;
            this.rdb_Time6.Text = "时间6";
            this.rdb_Time6.UseVisualStyleBackColor = true;
            this.rdb_Time6.CheckedChanged += new System.EventHandler(this.rdb_Time6_CheckedChanged);
            // 
            // checkBox6
            // 
            this.checkBox6.AutoSize = true;
            this.checkBox6.Location = new System.Drawing.Point(316, 51);
            this.checkBox6.Name = "checkBox6";
            this.checkBox6.Size = new System.Drawing.Size(15, 14);
            this.checkBox6.TabIndex = 21;
            this.checkBox6.UseVisualStyleBackColor = true;
            this.checkBox6.CheckedChanged += new System.EventHandler(this.checkBox6_CheckedChanged);
            // 
            // dateTimePicker6
            // 
            this.dateTimePicker6.CustomFormat = "HH:mm";
            this.dateTimePicker6.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker6.Location = new System.Drawing.Point(247, 44);
            this.dateTimePicker6.Name = "dateTimePicker6";
            this.dateTimePicker6.ShowUpDown = true;
            this.dateTimePicker6.Size = new System.Drawing.Size(62, 24);
            this.dateTimePicker6.TabIndex = 20;
            this.dateTimePicker6.ValueChanged += new System.EventHandler(this.dateTimePicker6_ValueChanged);
            // 
            // rdb_Time5
            // 
            this.rdb_Time5.AutoSize = true;
            this.rdb_Time5.Location = new System.Drawing.Point(179, 19);
            this.rdb_Time5.Name = "rdb_Time5";
            this.rdb_Time5.Size = new System.Drawing.Size(62, 20);
            this.rdb_Time5.TabIndex = 19;
            this.rdb_Time5.TabStop = true;
            this.rdb_Time5.Text = "时间5";
            this.rdb_Time5.UseVisualStyleBackColor = true;
            this.rdb_Time5.CheckedChanged += new System.EventHandler(this.rdb_Time5_CheckedChanged);
            // 
            // rdb_Time4
            // 
            this.rdb_Time4.AutoSize = true;
            this.rdb_Time4.Location = new System.Drawing.Point(10, 100);
            this.rdb_Time4.Name = "rdb_Time4";
            this.rdb_Time4.Size = new System.Drawing.Size(62, 20);
            this.rdb_Time4.TabIndex = 18;
            this.rdb_Time4.TabStop = true;
            this.rdb_Time4.Text = "时间4";
            this.rdb_Time4.UseVisualStyleBackColor = true;
            this.rdb_Time4.CheckedChanged += new System.EventHandler(this.rdb_Time4_CheckedChanged);
            // 
            // rdb_Time3
            // 
            this.rdb_Time3.AutoSize = true;
            this.rdb_Time3.Location = new System.Drawing.Point(10, 73);
            this.rdb_Time3.Name = "rdb_Time3";
            this.rdb_Time3.Size = new System.Drawing.Size(62, 20);
            this.rdb_Time3.TabIndex = 17;
            this.rdb_Time3.TabStop = true;
            this.rdb_Time3.Text = "时间3";
            this.rdb_Time3.UseVisualStyleBackColor = true;
            this.rdb_Time3.CheckedChanged += new System.EventHandler(this.rdb_Time3_CheckedChanged);
            // 
            // rdb_Time2
            // 
            this.rdb_Time2.AutoSize = true;
            this.rdb_Time2.Location = new System.Drawing.Point(10, 46);
            this.rdb_Time2.Name = "rdb_Time2";
            this.rdb_Time2.Size = new System.Drawing.Size(62, 20);
            this.rdb_Time2.TabIndex = 16;
            this.rdb_Time2.TabStop = true;
            this.rdb_Time2.Text = "时间2";
            this.rdb_Time2.UseVisualStyleBackColor = true;
            this.rdb_Time2.CheckedChanged += new System.EventHandler(this.rdb_Time2_CheckedChanged);
            // 
            // rdb_Time1
            // 
            this.rdb_Time1.AutoSize = true;
            this.rdb_Time1.Location = new System.Drawing.Point(10, 19);
            this.rdb_Time1.Name = "rdb_Time1";
            this.rdb_Time1.Size = new System.Drawing.Size(62, 20);
            this.rdb_Time1.TabIndex = 15;
            this.rdb_Time1.TabStop = true;
            this.rdb_Time1.Text = "时间1";
            this.rdb_Time1.UseVisualStyleBackColor = true;
            this.rdb_Time1.CheckedChanged += new System.EventHandler(this.rdb_Time1_CheckedChanged);
            // 
            // checkBox5
            // 
            this.checkBox5.AutoSize = true;
            this.checkBox5.Location = new System.Drawing.Point(316, 24);
            this.checkBox5.Name = "checkBox5";
            this.checkBox5.Size = new System.Drawing.Size(15, 14);
            this.checkBox5.TabIndex = 13;
            this.checkBox5.UseVisualStyleBackColor = true;
            this.checkBox5.CheckedChanged += new System.EventHandler(this.checkBox5_CheckedChanged);
            // 
            // dateTimePicker5
            // 
            this.dateTimePicker5.CustomFormat = "HH:mm";
            this.dateTimePicker5.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker5.Location = new System.Drawing.Point(247, 17);
            this.dateTimePicker5.Name = "dateTimePicker5";
            this.dateTimePicker5.ShowUpDown = true;
            this.dateTimePicker5.Size = new System.Drawing.Size(62, 24);
            this.dateTimePicker5.TabIndex = 12;
            this.dateTimePicker5.ValueChanged += new System.EventHandler(this.dateTimePicker5_ValueChanged);
            // 
            // checkBox4
            // 
            this.checkBox4.AutoSize = true;
            this.checkBox4.Location = new System.Drawing.Point(145, 105);
            this.checkBox4.Name = "checkBox4";
            this.checkBox4.Size = new System.Drawing.Size(15, 14);
            this.checkBox4.TabIndex = 10;
            this.checkBox4.UseVisualStyleBackColor = true;
            this.checkBox4.CheckedChanged += new System.EventHandler(this.checkBox4_CheckedChanged);
            // 
            // dateTimePicker4
            // 
            this.dateTimePicker4.CustomFormat = "HH:mm";
            this.dateTimePicker4.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker4.Location = new System.Drawing.Point(76, 98);
            this.dateTimePicker4.Name = "dateTimePicker4";
            this.dateTimePicker4.ShowUpDown = true;
            this.dateTimePicker4.Size = new System.Drawing.Size(62, 24);
            this.dateTimePicker4.TabIndex = 9;
            this.dateTimePicker4.ValueChanged += new System.EventHandler(this.dateTimePicker4_ValueChanged);
            // 
            // checkBox3
            // 
            this.checkBox3.AutoSize = true;
            this.checkBox3.Location = new System.Drawing.Point(145, 78);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Size = new System.Drawing.Size(15, 14);
            this.checkBox3.TabIndex = 7;
            this.checkBox3.UseVisualStyleBackColor = true;
            this.checkBox3.CheckedChanged += new System.EventHandler(this.checkBox3_CheckedChanged);
            // 
            // dateTimePicker3
            // 
            this.dateTimePicker3.CustomFormat = "HH:mm";
            this.dateTimePicker3.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker3.Location = new System.Drawing.Point(76, 71);
            this.dateTimePicker3.Name = "dateTimePicker3";
            this.dateTimePicker3.ShowUpDown = true;
            this.dateTimePicker3.Size = new System.Drawing.Size(62, 24);
            this.dateTimePicker3.TabIndex = 6;
            this.dateTimePicker3.ValueChanged += new System.EventHandler(this.dateTimePicker3_ValueChanged);
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.Location = new System.Drawing.Point(145, 51);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(15, 14);
            this.checkBox2.TabIndex = 4;
            this.checkBox2.UseVisualStyleBackColor = true;
            this.checkBox2.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
            // 
            // dateTimePicker2
            // 
            this.dateTimePicker2.CustomFormat = "HH:mm";
            this.dateTimePicker2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker2.Location = new System.Drawing.Point(76, 44);
            this.dateTimePicker2.Name = "dateTimePicker2";
            this.dateTimePicker2.ShowUpDown = true;
            this.dateTimePicker2.Size = new System.Drawing.Size(62, 24);
            this.dateTimePicker2.TabIndex = 3;
            this.dateTimePicker2.ValueChanged += new System.EventHandler(this.dateTimePicker2_ValueChanged);
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(145, 24);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(15, 14);
            this.checkBox1.TabIndex = 1;
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.CustomFormat = "HH:mm";
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker1.Location = new System.Drawing.Point(76, 17);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.ShowUpDown = true;
            this.dateTimePicker1.Size = new System.Drawing.Size(62, 24);
            this.dateTimePicker1.TabIndex = 0;
            this.dateTimePicker1.ValueChanged += new System.EventHandler(this.dateTimePicker1_ValueChanged);
            // 
            // btn_Save
            // 
            this.btn_Save.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_Save.Location = new System.Drawing.Point(466, 95);
            this.btn_Save.Name = "btn_Save";
            this.btn_Save.Size = new System.Drawing.Size(116, 40);
            this.btn_Save.TabIndex = 29;
            this.btn_Save.Text = "保存";
            this.btn_Save.UseVisualStyleBackColor = true;
            this.btn_Save.Click += new System.EventHandler(this.btn_Save_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.radioButton3);
            this.groupBox3.Controls.Add(this.radioButton2);
            this.groupBox3.Controls.Add(this.radioButton1);
            this.groupBox3.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox3.Location = new System.Drawing.Point(7, 5);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(87, 133);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "调节方式";
            // 
            // radioButton3
            // 
            this.radioButton3.AutoSize = true;
            this.radioButton3.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButton3.Location = new System.Drawing.Point(13, 99);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(54, 20);
            this.radioButton3.TabIndex = 2;
            this.radioButton3.TabStop = true;
            this.radioButton3.Text = "自动";
            this.radioButton3.UseVisualStyleBackColor = true;
            this.radioButton3.CheckedChanged += new System.EventHandler(this.radioButton3_CheckedChanged);
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButton2.Location = new System.Drawing.Point(13, 68);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(54, 20);
            this.radioButton2.TabIndex = 1;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "定时";
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButton1.Location = new System.Drawing.Point(12, 37);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(54, 20);
            this.radioButton1.TabIndex = 0;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "手动";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Font = new System.Drawing.Font("SimSun", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Prgb_Sending,
            this.tool1b_info});
            this.statusStrip1.Location = new System.Drawing.Point(0, 407);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Padding = new System.Windows.Forms.Padding(1, 0, 16, 0);
            this.statusStrip1.Size = new System.Drawing.Size(621, 24);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 18;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // Prgb_Sending
            // 
            this.Prgb_Sending.Font = new System.Drawing.Font("SimSun", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Prgb_Sending.Name = "Prgb_Sending";
            this.Prgb_Sending.Size = new System.Drawing.Size(200, 18);
            // 
            // tool1b_info
            // 
            this.tool1b_info.Name = "tool1b_info";
            this.tool1b_info.Size = new System.Drawing.Size(0, 19);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // grb_AutoTime
            // 
            this.grb_AutoTime.Controls.Add(this.dtp_End);
            this.grb_AutoTime.Controls.Add(this.dtp_Start);
            this.grb_AutoTime.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grb_AutoTime.Location = new System.Drawing.Point(455, 8);
            this.grb_AutoTime.Name = "grb_AutoTime";
            this.grb_AutoTime.Size = new System.Drawing.Size(153, 76);
            this.grb_AutoTime.TabIndex = 19;
            this.grb_AutoTime.TabStop = false;
            this.grb_AutoTime.Text = "自动亮度时间";
            // 
            // dtp_End
            // 
            this.dtp_End.CustomFormat = "HH:mm";
            this.dtp_End.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtp_End.Location = new System.Drawing.Point(78, 37);
            this.dtp_End.Name = "dtp_End";
            this.dtp_End.ShowUpDown = true;
            this.dtp_End.Size = new System.Drawing.Size(65, 24);
            this.dtp_End.TabIndex = 5;
            // 
            // dtp_Start
            // 
            this.dtp_Start.CustomFormat = "HH:mm";
            this.dtp_Start.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtp_Start.Location = new System.Drawing.Point(6, 37);
            this.dtp_Start.Name = "dtp_Start";
            this.dtp_Start.ShowUpDown = true;
            this.dtp_Start.Size = new System.Drawing.Size(65, 24);
            this.dtp_Start.TabIndex = 4;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label20);
            this.groupBox2.Controls.Add(this.vScrollBar1);
            this.groupBox2.Controls.Add(this.lab_1);
            this.groupBox2.Location = new System.Drawing.Point(508, 136);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(101, 261);
            this.groupBox2.TabIndex = 30;
            this.groupBox2.TabStop = false;
            // 
            // FrmIntensity
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(621, 431);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.btn_Save);
            this.Controls.Add(this.grb_AutoTime);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.grb_Schedule);
            this.Controls.Add(this.groupBox1);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmIntensity";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "亮度设置";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmIntensity_FormClosed);
            this.Load += new System.EventHandler(this.FrmIntensity_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.grb_Schedule.ResumeLayout(false);
            this.grb_Schedule.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.grb_AutoTime.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox grb_Schedule;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.CheckBox checkBox5;
        private System.Windows.Forms.DateTimePicker dateTimePicker5;
        private System.Windows.Forms.CheckBox checkBox4;
        private System.Windows.Forms.DateTimePicker dateTimePicker4;
        private System.Windows.Forms.CheckBox checkBox3;
        private System.Windows.Forms.DateTimePicker dateTimePicker3;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.DateTimePicker dateTimePicker2;
        private System.Windows.Forms.VScrollBar vScrollBar5;
        private System.Windows.Forms.VScrollBar vScrollBar1;
        private System.Windows.Forms.VScrollBar vScrollBar8;
        private System.Windows.Forms.VScrollBar vScrollBar7;
        private System.Windows.Forms.VScrollBar vScrollBar6;
        private System.Windows.Forms.CheckBox chk_Exp;
        private System.Windows.Forms.Label lab_2;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.VScrollBar vScrollBar4;
        private System.Windows.Forms.VScrollBar vScrollBar3;
        private System.Windows.Forms.VScrollBar vScrollBar2;
        private System.Windows.Forms.CheckBox chk_RGB;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripProgressBar Prgb_Sending;
        private System.Windows.Forms.ToolStripStatusLabel tool1b_info;
        private System.Windows.Forms.Label lab_5;
        private System.Windows.Forms.Label lab_1;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label lab_8;
        private System.Windows.Forms.Label lab_7;
        private System.Windows.Forms.Label lab_6;
        private System.Windows.Forms.Label lab_4;
        private System.Windows.Forms.Label lab_3;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.RadioButton rdb_Time3;
        private System.Windows.Forms.RadioButton rdb_Time2;
        private System.Windows.Forms.RadioButton rdb_Time1;
        private System.Windows.Forms.RadioButton rdb_Time5;
        private System.Windows.Forms.RadioButton rdb_Time4;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.CheckBox checkBox8;
        private System.Windows.Forms.CheckBox checkBox7;
        private System.Windows.Forms.RadioButton rdb_Time8;
        private System.Windows.Forms.DateTimePicker dateTimePicker8;
        private System.Windows.Forms.RadioButton rdb_Time7;
        private System.Windows.Forms.DateTimePicker dateTimePicker7;
        private System.Windows.Forms.RadioButton rdb_Time6;
        private System.Windows.Forms.CheckBox checkBox6;
        private System.Windows.Forms.DateTimePicker dateTimePicker6;
        private System.Windows.Forms.Button btn_Save;
        private System.Windows.Forms.RadioButton radioButton3;
        private System.Windows.Forms.GroupBox grb_AutoTime;
        private System.Windows.Forms.DateTimePicker dtp_End;
        private System.Windows.Forms.DateTimePicker dtp_Start;
        private System.Windows.Forms.GroupBox groupBox2;
    }
}
