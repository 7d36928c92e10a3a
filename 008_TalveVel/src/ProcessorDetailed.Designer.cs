namespace TalveVel
{
    partial class ProcessorDetailed
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lab_ConfigureFileVer = new System.Windows.Forms.Label();
            this.lab_5 = new System.Windows.Forms.Label();
            this.MCU_ProgrammeVer = new System.Windows.Forms.Label();
            this.lab_4 = new System.Windows.Forms.Label();
            this.lab_Dis_No = new System.Windows.Forms.Label();
            this.lab_Ctrl_No = new System.Windows.Forms.Label();
            this.lab_System_Ver = new System.Windows.Forms.Label();
            this.lab_2 = new System.Windows.Forms.Label();
            this.lab_3 = new System.Windows.Forms.Label();
            this.lab_1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lab_Light_No = new System.Windows.Forms.Label();
            this.lab_Light_Ver = new System.Windows.Forms.Label();
            this.lab_6 = new System.Windows.Forms.Label();
            this.lab_7 = new System.Windows.Forms.Label();
            this.button_R = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lab_ConfigureFileVer);
            this.groupBox1.Controls.Add(this.lab_5);
            this.groupBox1.Controls.Add(this.MCU_ProgrammeVer);
            this.groupBox1.Controls.Add(this.lab_4);
            this.groupBox1.Controls.Add(this.lab_Dis_No);
            this.groupBox1.Controls.Add(this.lab_Ctrl_No);
            this.groupBox1.Controls.Add(this.lab_System_Ver);
            this.groupBox1.Controls.Add(this.lab_2);
            this.groupBox1.Controls.Add(this.lab_3);
            this.groupBox1.Controls.Add(this.lab_1);
            this.groupBox1.Location = new System.Drawing.Point(27, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(240, 201);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "控制系统";
            // 
            // lab_ConfigureFileVer
            // 
            this.lab_ConfigureFileVer.AutoSize = true;
            this.lab_ConfigureFileVer.Location = new System.Drawing.Point(170, 162);
            this.lab_ConfigureFileVer.Name = "lab_ConfigureFileVer";
            this.lab_ConfigureFileVer.Size = new System.Drawing.Size(35, 14);
            this.lab_ConfigureFileVer.TabIndex = 22;
            this.lab_ConfigureFileVer.Text = "l421";
            // 
            // lab_5
            // 
            this.lab_5.AutoSize = true;
            this.lab_5.Location = new System.Drawing.Point(26, 162);
            this.lab_5.Name = "lab_5";
            this.lab_5.Size = new System.Drawing.Size(105, 14);
            this.lab_5.TabIndex = 21;
            this.lab_5.Text = "配置文件版本：";
            // 
            // MCU_ProgrammeVer
            // 
            this.MCU_ProgrammeVer.AutoSize = true;
            this.MCU_ProgrammeVer.Location = new System.Drawing.Point(170, 128);
            this.MCU_ProgrammeVer.Name = "MCU_ProgrammeVer";
            this.MCU_ProgrammeVer.Size = new System.Drawing.Size(35, 14);
            this.MCU_ProgrammeVer.TabIndex = 20;
            this.MCU_ProgrammeVer.Text = "l210";
            // 
            // lab_4
            // 
            this.lab_4.AutoSize = true;
            this.lab_4.Location = new System.Drawing.Point(26, 128);
            this.lab_4.Name = "lab_4";
            this.lab_4.Size = new System.Drawing.Size(119, 14);
            this.lab_4.TabIndex = 19;
            this.lab_4.Text = "单片机程序版本：";
            // 
            // lab_Dis_No
            // 
            this.lab_Dis_No.AutoSize = true;
            this.lab_Dis_No.Location = new System.Drawing.Point(170, 61);
            this.lab_Dis_No.Name = "lab_Dis_No";
            this.lab_Dis_No.Size = new System.Drawing.Size(21, 14);
            this.lab_Dis_No.TabIndex = 18;
            this.lab_Dis_No.Text = "26";
            // 
            // lab_Ctrl_No
            // 
            this.lab_Ctrl_No.AutoSize = true;
            this.lab_Ctrl_No.Location = new System.Drawing.Point(170, 31);
            this.lab_Ctrl_No.Name = "lab_Ctrl_No";
            this.lab_Ctrl_No.Size = new System.Drawing.Size(21, 14);
            this.lab_Ctrl_No.TabIndex = 18;
            this.lab_Ctrl_No.Text = "12";
            // 
            // lab_System_Ver
            // 
            this.lab_System_Ver.AutoSize = true;
            this.lab_System_Ver.Location = new System.Drawing.Point(170, 96);
            this.lab_System_Ver.Name = "lab_System_Ver";
            this.lab_System_Ver.Size = new System.Drawing.Size(21, 14);
            this.lab_System_Ver.TabIndex = 17;
            this.lab_System_Ver.Text = "50";
            // 
            // lab_2
            // 
            this.lab_2.AutoSize = true;
            this.lab_2.Location = new System.Drawing.Point(26, 61);
            this.lab_2.Name = "lab_2";
            this.lab_2.Size = new System.Drawing.Size(133, 14);
            this.lab_2.TabIndex = 9;
            this.lab_2.Text = "分配器电路板编号：";
            // 
            // lab_3
            // 
            this.lab_3.AutoSize = true;
            this.lab_3.Location = new System.Drawing.Point(26, 96);
            this.lab_3.Name = "lab_3";
            this.lab_3.Size = new System.Drawing.Size(77, 14);
            this.lab_3.TabIndex = 1;
            this.lab_3.Text = "系统版本：";
            // 
            // lab_1
            // 
            this.lab_1.AutoSize = true;
            this.lab_1.Location = new System.Drawing.Point(26, 31);
            this.lab_1.Name = "lab_1";
            this.lab_1.Size = new System.Drawing.Size(133, 14);
            this.lab_1.TabIndex = 9;
            this.lab_1.Text = "控制器电路板编号：";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lab_Light_No);
            this.groupBox2.Controls.Add(this.lab_Light_Ver);
            this.groupBox2.Controls.Add(this.lab_6);
            this.groupBox2.Controls.Add(this.lab_7);
            this.groupBox2.Location = new System.Drawing.Point(30, 219);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(237, 114);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "亮度采集器";
            // 
            // lab_Light_No
            // 
            this.lab_Light_No.AutoSize = true;
            this.lab_Light_No.Location = new System.Drawing.Point(167, 35);
            this.lab_Light_No.Name = "lab_Light_No";
            this.lab_Light_No.Size = new System.Drawing.Size(21, 14);
            this.lab_Light_No.TabIndex = 18;
            this.lab_Light_No.Text = "10";
            // 
            // lab_Light_Ver
            // 
            this.lab_Light_Ver.AutoSize = true;
            this.lab_Light_Ver.Location = new System.Drawing.Point(167, 73);
            this.lab_Light_Ver.Name = "lab_Light_Ver";
            this.lab_Light_Ver.Size = new System.Drawing.Size(21, 14);
            this.lab_Light_Ver.TabIndex = 17;
            this.lab_Light_Ver.Text = "33";
            // 
            // lab_6
            // 
            this.lab_6.AutoSize = true;
            this.lab_6.Location = new System.Drawing.Point(23, 35);
            this.lab_6.Name = "lab_6";
            this.lab_6.Size = new System.Drawing.Size(91, 14);
            this.lab_6.TabIndex = 9;
            this.lab_6.Text = "电路板编号：";
            // 
            // lab_7
            // 
            this.lab_7.AutoSize = true;
            this.lab_7.Location = new System.Drawing.Point(23, 73);
            this.lab_7.Name = "lab_7";
            this.lab_7.Size = new System.Drawing.Size(91, 14);
            this.lab_7.TabIndex = 1;
            this.lab_7.Text = "程序版本号：";
            // 
            // button_R
            // 
            this.button_R.Location = new System.Drawing.Point(111, 341);
            this.button_R.Name = "button_R";
            this.button_R.Size = new System.Drawing.Size(75, 23);
            this.button_R.TabIndex = 4;
            this.button_R.Text = "刷新";
            this.button_R.UseVisualStyleBackColor = true;
            this.button_R.Click += new System.EventHandler(this.button_R_Click);
            // 
            // ProcessorDetailed
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(297, 376);
            this.Controls.Add(this.button_R);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ProcessorDetailed";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ProcessorDetailed";
            this.Load += new System.EventHandler(this.ProcessorDitail_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ProcessorDitail_FormClosed);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lab_Ctrl_No;
        private System.Windows.Forms.Label lab_1;
        private System.Windows.Forms.Label lab_Dis_No;
        private System.Windows.Forms.Label lab_System_Ver;
        private System.Windows.Forms.Label lab_2;
        private System.Windows.Forms.Label lab_3;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label lab_Light_No;
        private System.Windows.Forms.Label lab_Light_Ver;
        private System.Windows.Forms.Label lab_6;
        private System.Windows.Forms.Label lab_7;
        private System.Windows.Forms.Label lab_ConfigureFileVer;
        private System.Windows.Forms.Label lab_5;
        private System.Windows.Forms.Label MCU_ProgrammeVer;
        private System.Windows.Forms.Label lab_4;
        private System.Windows.Forms.Button button_R;
    }
}
