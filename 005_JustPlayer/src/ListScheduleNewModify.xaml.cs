/*
 * Code-behind for a WPF user control whose constructor only loads its XAML-defined content through
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace JustPlayer
{
    /// <summary>
    /// Interaction logic for ListScheduleNewModify.xaml
    /// </summary>
    public partial class ListScheduleNewModify : UserControl
    {
        public ListScheduleNewModify()
        {
            InitializeComponent();
        }
    }
}
