namespace TalveVel
{
    partial class FrmMain
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btn_Detect_Processor = new System.Windows.Forms.Button();
            this.btn_System = new System.Windows.Forms.Button();
            this.btn_Intensity = new System.Windows.Forms.Button();
            this.btn_Register = new System.Windows.Forms.Button();
            this.btn_Detailed = new System.Windows.Forms.Button();
            this.btn_Status = new System.Windows.Forms.Button();
            this.grb_Controller = new System.Windows.Forms.GroupBox();
            this.label_Port = new System.Windows.Forms.Label();
            this.lab_Port = new System.Windows.Forms.Label();
            this.label_Type = new System.Windows.Forms.Label();
            this.lab_Type = new System.Windows.Forms.Label();
            this.label_Status = new System.Windows.Forms.Label();
            this.lab_Status = new System.Windows.Forms.Label();
            this.label_License = new System.Windows.Forms.Label();
            this.lab_License = new System.Windows.Forms.Label();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tool1b_info = new System.Windows.Forms.ToolStripStatusLabel();
            this.grb_Controller.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttons
            // 
            this.btn_Detect_Processor.Location = new System.Drawing.Point(12, 12);
            this.btn_Detect_Processor.Name = "btn_Detect_Processor";
            this.btn_Detect_Processor.Size = new System.Drawing.Size(170, 36);
            this.btn_Detect_Processor.Text = "Detect controller";
            this.btn_Detect_Processor.Click += new System.EventHandler(this.btn_Detect_Processor_Click);
            this.btn_System.Location = new System.Drawing.Point(12, 54);
            this.btn_System.Name = "btn_System";
            this.btn_System.Size = new System.Drawing.Size(170, 36);
            this.btn_System.Text = "System settings";
            this.btn_System.Click += new System.EventHandler(this.btn_System_Click);
            this.btn_Intensity.Location = new System.Drawing.Point(12, 96);
            this.btn_Intensity.Name = "btn_Intensity";
            this.btn_Intensity.Size = new System.Drawing.Size(170, 36);
            this.btn_Intensity.Text = "Intensity";
            this.btn_Intensity.Click += new System.EventHandler(this.btn_Intensity_Click);
            this.btn_Register.Location = new System.Drawing.Point(12, 138);
            this.btn_Register.Name = "btn_Register";
            this.btn_Register.Size = new System.Drawing.Size(170, 36);
            this.btn_Register.Text = "Register";
            this.btn_Register.Click += new System.EventHandler(this.btn_Register_Click);
            this.btn_Detailed.Location = new System.Drawing.Point(12, 180);
            this.btn_Detailed.Name = "btn_Detailed";
            this.btn_Detailed.Size = new System.Drawing.Size(170, 36);
            this.btn_Detailed.Text = "Controller details";
            this.btn_Detailed.Click += new System.EventHandler(this.btn_Detailed_Click);
            this.btn_Status.Location = new System.Drawing.Point(12, 222);
            this.btn_Status.Name = "btn_Status";
            this.btn_Status.Size = new System.Drawing.Size(170, 36);
            this.btn_Status.Text = "Module status";
            this.btn_Status.Click += new System.EventHandler(this.btn_Status_Click);
            // 
            // grb_Controller
            // 
            this.grb_Controller.Controls.Add(this.label_Port);
            this.grb_Controller.Controls.Add(this.lab_Port);
            this.grb_Controller.Controls.Add(this.label_Type);
            this.grb_Controller.Controls.Add(this.lab_Type);
            this.grb_Controller.Controls.Add(this.label_Status);
            this.grb_Controller.Controls.Add(this.lab_Status);
            this.grb_Controller.Controls.Add(this.label_License);
            this.grb_Controller.Controls.Add(this.lab_License);
            this.grb_Controller.Location = new System.Drawing.Point(196, 8);
            this.grb_Controller.Name = "grb_Controller";
            this.grb_Controller.Size = new System.Drawing.Size(420, 250);
            this.grb_Controller.Text = "Controller";
            this.label_Port.Location = new System.Drawing.Point(12, 30);
            this.label_Port.Name = "label_Port";
            this.label_Port.Size = new System.Drawing.Size(140, 24);
            this.label_Port.Text = "Port";
            this.lab_Port.Location = new System.Drawing.Point(160, 30);
            this.lab_Port.Name = "lab_Port";
            this.lab_Port.Size = new System.Drawing.Size(250, 24);
            this.label_Type.Location = new System.Drawing.Point(12, 70);
            this.label_Type.Name = "label_Type";
            this.label_Type.Size = new System.Drawing.Size(140, 24);
            this.label_Type.Text = "Type";
            this.lab_Type.Location = new System.Drawing.Point(160, 70);
            this.lab_Type.Name = "lab_Type";
            this.lab_Type.Size = new System.Drawing.Size(250, 24);
            this.label_Status.Location = new System.Drawing.Point(12, 110);
            this.label_Status.Name = "label_Status";
            this.label_Status.Size = new System.Drawing.Size(140, 24);
            this.label_Status.Text = "Status";
            this.lab_Status.Location = new System.Drawing.Point(160, 110);
            this.lab_Status.Name = "lab_Status";
            this.lab_Status.Size = new System.Drawing.Size(250, 36);
            this.label_License.Location = new System.Drawing.Point(12, 150);
            this.label_License.Name = "label_License";
            this.label_License.Size = new System.Drawing.Size(140, 24);
            this.label_License.Text = "Licence days";
            this.lab_License.Location = new System.Drawing.Point(160, 150);
            this.lab_License.Name = "lab_License";
            this.lab_License.Size = new System.Drawing.Size(250, 24);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tool1b_info});
            this.statusStrip1.Name = "statusStrip1";
            this.tool1b_info.Name = "tool1b_info";
            this.tool1b_info.Spring = true;
            this.tool1b_info.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FrmMain
            // 
            this.ClientSize = new System.Drawing.Size(630, 296);
            this.Controls.Add(this.btn_Detect_Processor);
            this.Controls.Add(this.btn_System);
            this.Controls.Add(this.btn_Intensity);
            this.Controls.Add(this.btn_Register);
            this.Controls.Add(this.btn_Detailed);
            this.Controls.Add(this.btn_Status);
            this.Controls.Add(this.grb_Controller);
            this.Controls.Add(this.statusStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FrmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "TalveVel";
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.Shown += new System.EventHandler(this.FrmMain_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmMain_FormClosed);
            this.grb_Controller.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btn_Detect_Processor;
        private System.Windows.Forms.Button btn_System;
        private System.Windows.Forms.Button btn_Intensity;
        private System.Windows.Forms.Button btn_Register;
        private System.Windows.Forms.Button btn_Detailed;
        private System.Windows.Forms.Button btn_Status;
        private System.Windows.Forms.GroupBox grb_Controller;
        private System.Windows.Forms.Label label_Port;
        private System.Windows.Forms.Label lab_Port;
        private System.Windows.Forms.Label label_Type;
        private System.Windows.Forms.Label lab_Type;
        private System.Windows.Forms.Label label_Status;
        private System.Windows.Forms.Label lab_Status;
        private System.Windows.Forms.Label label_License;
        private System.Windows.Forms.Label lab_License;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel tool1b_info;
    }
}
