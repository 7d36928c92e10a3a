namespace TalveVel
{
    partial class FormBBS
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public static bool b_Pwd_OK = false;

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
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("24.5C");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("温度", new System.Windows.Forms.TreeNode[] {
            treeNode1});
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("无");
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("红色", new System.Windows.Forms.TreeNode[] {
            treeNode3});
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("无");
            System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("绿色", new System.Windows.Forms.TreeNode[] {
            treeNode5});
            System.Windows.Forms.TreeNode treeNode7 = new System.Windows.Forms.TreeNode("无");
            System.Windows.Forms.TreeNode treeNode8 = new System.Windows.Forms.TreeNode("蓝色", new System.Windows.Forms.TreeNode[] {
            treeNode7});
            System.Windows.Forms.TreeNode treeNode9 = new System.Windows.Forms.TreeNode("故障单点", new System.Windows.Forms.TreeNode[] {
            treeNode4,
            treeNode6,
            treeNode8});
            System.Windows.Forms.TreeNode treeNode10 = new System.Windows.Forms.TreeNode("正常");
            System.Windows.Forms.TreeNode treeNode11 = new System.Windows.Forms.TreeNode("风机", new System.Windows.Forms.TreeNode[] {
            treeNode10});
            System.Windows.Forms.TreeNode treeNode12 = new System.Windows.Forms.TreeNode("模组控制板上的状态", new System.Windows.Forms.TreeNode[] {
            treeNode2,
            treeNode9,
            treeNode11});
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.SuspendLayout();
            // 
            // treeView1
            // 
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView1.HotTracking = true;
            this.treeView1.Location = new System.Drawing.Point(0, 0);
            this.treeView1.Name = "treeView1";
            treeNode1.Name = "Temp";
            treeNode1.Text = "24.5C";
            treeNode2.Name = "SubRoot_Temp";
            treeNode2.Text = "温度";
            treeNode3.Name = "Red";
            treeNode3.Text = "无";
            treeNode4.Name = "pixel_R";
            treeNode4.Text = "红色";
            treeNode5.Name = "Green";
            treeNode5.Text = "无";
            treeNode6.Name = "pixel_G";
            treeNode6.Text = "绿色";
            treeNode7.Name = "Blue";
            treeNode7.Text = "无";
            treeNode8.Name = "Pixel_B";
            treeNode8.Text = "蓝色";
            treeNode9.Name = "SubRoot_Pixel";
            treeNode9.Text = "故障单点";
            treeNode10.Name = "Fan";
            treeNode10.Text = "正常";
            treeNode11.Name = "SubRoot_Fan";
            treeNode11.Text = "风机";
            treeNode12.Name = "Root0";
            treeNode12.Text = "模组控制板上的状态";
            this.treeView1.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode12});
            this.treeView1.Size = new System.Drawing.Size(292, 266);
            this.treeView1.TabIndex = 1;
            // 
            // FormBBS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Controls.Add(this.treeView1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.Name = "FormBBS";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "模组状态信息";
            this.Load += new System.EventHandler(this.FormBBS_Load);
            this.Shown += new System.EventHandler(this.FormBBS_Shown);
            this.ResumeLayout(false);

        }
        #endregion
        private System.Windows.Forms.TreeView treeView1;
        public static System.Windows.Forms.ToolTip MyToolTip = new System.Windows.Forms.ToolTip();
        private string Str_FormText = "";
        private System.Collections.ArrayList AryList_Prompt = new System.Collections.ArrayList();
    }
}
