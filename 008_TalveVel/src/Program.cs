/*
 * Starts the Windows Forms application with visual styles and GDI text rendering, then runs
 * FrmMain until that window closes.
 */
using System;
using System.Windows.Forms;

namespace TalveVel
{
    static class Program
    {
        /// <summary>
        /// Starts the main window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FrmMain());
        }
    }
}
