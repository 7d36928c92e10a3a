using System.Collections;

namespace TalveVel
{
    /// <summary>
    /// The module status that FormBBS shows. FrmMain fills the temperature from the controller
    /// (Functions.Get_Intensity with the temperature outputs): whole degrees and sixteenths, or
    /// -55 and 0 when no temperature came back. The faulty-pixel lists hold one entry per faulty
    /// pixel of each colour; no getter of Functions reports them, so they stay empty.
    /// </summary>
    public static class FrmStatus
    {
        public static int Temperature1 = -55;
        public static int Temperature2 = 0;
        public static ArrayList R_AList = new ArrayList();
        public static ArrayList G_GList = new ArrayList();
        public static ArrayList B_BList = new ArrayList();
    }
}
