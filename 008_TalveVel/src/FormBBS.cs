using System;
using System.Windows.Forms;

namespace TalveVel
{
    public partial class FormBBS : Form
    {
        public FormBBS()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Rebuilds the tree from scratch, so the designer's sample nodes never appear. The
        /// temperature group is reached by position; the pixel group is kept as it is added, after
        /// the temperature group or as the only child.
        /// </summary>
        public void AddNodes()
        {
            if (this.treeView1.Nodes.Count > 0)
            {
                this.treeView1.Nodes.Clear();
            }

            this.treeView1.BeginUpdate();

            // AryList_Prompt is filled from XML in Load, which runs before Shown, so prompt
            // indices 0 to 5 are ready here.
            this.treeView1.Nodes.Add(AryList_Prompt[0].ToString());


            if (FrmMain.TemperatureStatus == 1)
            {
                this.treeView1.Nodes[0].Nodes.Add(AryList_Prompt[1].ToString());
                // Temperature2 holds sixteenths, shown as tenths: Temperature1 = 24 and
                // Temperature2 = 8 display as "24.5 ℃". When both are nonzero, the value is
                // shown only above -55. When either is zero, it is always shown.
                if (FrmStatus.Temperature1 != 0 && FrmStatus.Temperature2 != 0)
                {
                    if (FrmStatus.Temperature1 > -55)
                    {
                        this.treeView1.Nodes[0].Nodes[0].Nodes.Add(FrmStatus.Temperature1.ToString() + "." + (FrmStatus.Temperature2 * 10 / 16).ToString() + " ℃");
                    }
                }
                else
                {

                        this.treeView1.Nodes[0].Nodes[0].Nodes.Add(FrmStatus.Temperature1.ToString() + "." + (FrmStatus.Temperature2 * 10 / 16).ToString() + " ℃");
                }
            }

            if (FrmMain.LightlessStatus == 1)
            {
                TreeNode Node_Pixel = this.treeView1.Nodes[0].Nodes.Add(AryList_Prompt[2].ToString());
                Node_Pixel.Nodes.Add(AryList_Prompt[3].ToString());

                // Each listed pixel becomes one child node. An empty list leaves the colour group
                // with no children.
                for (int i = 0; i < FrmStatus.R_AList.Count; i++)
                {
                    Node_Pixel.Nodes[0].Nodes.Add(FrmStatus.R_AList[i].ToString());
                }

                Node_Pixel.Nodes.Add(AryList_Prompt[4].ToString());
                for (int i = 0; i < FrmStatus.G_GList.Count; i++)
                {
                    Node_Pixel.Nodes[1].Nodes.Add(FrmStatus.G_GList[i].ToString());
                }

                Node_Pixel.Nodes.Add(AryList_Prompt[5].ToString());
                for (int i = 0; i < FrmStatus.B_BList.Count; i++)
                {
                    Node_Pixel.Nodes[2].Nodes.Add(FrmStatus.B_BList[i].ToString());
                }
            }
            this.treeView1.EndUpdate();
            this.treeView1.ExpandAll();
        }

        private void FormBBS_Shown(object sender, EventArgs e)
        {
            AddNodes();
        }

        private void FormBBS_Load(object sender, EventArgs e)
        {
            Xml_Process.ReadComponentFromXml(
                          out Str_FormText,
                             this,
                          AryList_Prompt,
                          null,
                          MyToolTip);
        }
    }
}
