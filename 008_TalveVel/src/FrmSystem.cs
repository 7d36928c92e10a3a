/*
 * Holds the settings form's shared state: a link to the main form, a wait count, and flags for
 * which setting groups changed.
 */
using System.Windows.Forms;
namespace TalveVel
{
    public partial class FrmSystem : Form
    {
        /// <summary>
        /// Starts null, so the main form is reachable only after a caller assigns it.
        /// </summary>
        public FrmMain myFrmMain = null;
        int i_Wait = 5;
        bool	b_UpdateOK					= false;
		bool	b_Test_Changed			= false;
		bool	b_Frequency_Changed		= false; 
		bool	b_ScanMode_Changed		= false; 
		bool	b_ModulSize_Changed		= false;
		bool	b_ElectricityPlus_Changed = false;
		bool	b_ModuleNumbers_Changed = false;
		bool	b_Bandwidth_Changed		= false; 

    }
}
