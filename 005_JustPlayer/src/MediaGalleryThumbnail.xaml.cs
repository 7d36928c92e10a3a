/*
 * Gives the gallery thumbnail control and the loader class one shared media collection, taken from
 * the running App's MediasInfos, and declares flag and size enums used as bit masks or plain
 * codes.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace JustPlayer
{
	public partial class MediaGalleryThumbnail : UserControl
	{
		#region Constructor

		public MediaGalleryThumbnail()
		{
			this.InitializeComponent();
            // The control binds to the shared collection only when App.IsReady is true; otherwise
            // DataContext is left unset.
            if(App.IsReady) this.DataContext = ((App)Application.Current).MediasInfos;
		}

		#endregion
	}

    /// <summary>
    /// Values are single bits, so they combine with OR, e.g. ILS_GLOW | ILS_ALPHA gives 0x9.
    /// </summary>
    [Flags]
    public enum ImageListDrawStateConstants
    {
        ILS_NORMAL = 0x00000000,
        ILS_GLOW = 0x00000001,
        ILS_SHADOW = 0x00000002,
        ILS_SATURATE = 0x00000004,
        ILS_ALPHA = 0x00000008,
    }
    [Flags]
    public enum ShellIconStateConstants
    {
        ShellIconStateNormal = 0x000000000,
        ShellIconStateLinkOverlay = 0x000008000,
        ShellIconStateSelected = 0x000010000,
        ShellIconStateOpen = 0x000000002,
        ShellIconAddOverlays = 0x000000020
    }
    public enum SysImageListSize
    {
        largeIcons = 0x0,
        smallIcons = 0x1,
        extraLargeIcons = 0x2,
        jumbo = 0x4
    }

	public class RobotImageLoader
	{
		#region Methhods

		public ObservableCollection<MediasInfo> LoadImages()
		{
            // Returns the same collection instance that the thumbnail control uses as its
            // DataContext.
            return ((App)Application.Current).MediasInfos;
		}

		#endregion

	}
}
