/*
 * Shows the About window, owned by App.wm so it stays above that window and closes along with it.
 */
using System.Windows;
using System.Windows.Controls;

namespace JustPlayer
{
    /// <summary>
    /// Win_About.xaml 的交互逻辑
    /// </summary>
    public partial class Win_About : Window
    {
        public Win_About()
        {
            InitializeComponent();
            this.Owner = App.wm;
        }


    }

    
}
