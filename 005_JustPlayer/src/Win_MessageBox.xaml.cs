/*
 * Prompt window owned by App.wm that records in messageType which button closed it: "YES", "NO",
 * or the default "Cancel" for cancelling or any other way of closing.
 */
namespace JustPlayer
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    /// <summary>
    /// Win_MessageBox.xaml 的交互逻辑
    /// </summary>
    public partial class Win_MessageBox : Window
    {
        /// <summary>
        /// Read by the caller once the window has closed; it stays "Cancel" unless OK or NO was
        /// clicked.
        /// </summary>
        public string messageType = "Cancel";
       
        public Win_MessageBox()
        {
            Owner = App.wm;
            InitializeComponent();
        }

        private void btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void btn_OK_Click(object sender, RoutedEventArgs e)
        {
            messageType = "YES";
            Close();
        }

        private void btn_NO_Click(object sender, RoutedEventArgs e)
        {
            messageType = "NO";
            Close();
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

       
    }


}
