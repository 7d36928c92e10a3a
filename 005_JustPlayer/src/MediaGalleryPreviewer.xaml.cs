using System.Windows;
using System.Windows.Controls;

namespace JustPlayer
{
    /// <summary>
    /// The gallery's preview: the media of the shown category, and the chosen one at full size (a picture
    /// in the Image, a video in the MediaElement).
    /// </summary>
    public partial class MediaGalleryPreviewer : UserControl
    {
        public MediaGalleryPreviewer()
        {
            InitializeComponent();
            if (App.IsReady) this.DataContext = ((App)Application.Current).MediasInfos;
        }
    }
}
