using System;
using System.Windows.Forms;
using ZENLANIX;

namespace RenreVo
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new MainForm(BaseConfig.Load(WinTool.AppPath + "config.xml")));
        }
    }
}
