/*
 * WPF user control that binds its DataContext to the MediasInfos collection of the current App.
 */
using System.Windows;
using System.Windows.Controls;

namespace JustPlayer
{
    /// <summary>
    /// Interaction logic for MediaGalleryList.xaml
    /// </summary>
    public partial class MediaGalleryList : UserControl
    {
        public MediaGalleryList()
        {
            InitializeComponent();
            // While App.IsReady is false, DataContext stays unset until MediasAdd assigns it.
            if (App.IsReady)
                this.DataContext = (Application.Current as App).MediasInfos;
        }
        public void MediasAdd(string path)
        {
            this.DataContext = (Application.Current as App).MediasInfos;
        }
    }
}
