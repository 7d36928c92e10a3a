/*
 * Carries two channel readings, already formatted as text, to subscribers of the ToProc data
 * event.
 */
using System;
using System.Windows.Forms;

namespace RenreVo
{
    public class InfoEvent : EventArgs
    {
        public string CH1;
        public string CH2;

        public InfoEvent(string CH1, string CH2)
        {
            this.CH1 = CH1;
            this.CH2 = CH2;
        }
    }
}
