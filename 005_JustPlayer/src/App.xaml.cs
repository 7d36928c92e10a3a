using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Windows;

namespace JustPlayer
{
    /// <summary>
    /// The program: its data folders, its windows, the collections the views share, and the schedule agent.
    /// </summary>
    public partial class App : Application
    {
        // Static, so they are set before any view's static or instance field copies one
        // (MediaGallery.mediasDBRoot, Win_Subtitle.mediasDBRoot, PlayListView's roots).
        public static string rootPath = AppDomain.CurrentDomain.BaseDirectory + "Data";
        public static string mediaRootPath = rootPath + "\\Medias";
        public static string mediaVideoPath = mediaRootPath + "\\Video";
        public static string mediaVideoThumbnail = mediaRootPath + "\\VideoThumb";
        public static string mediaPicturePath = mediaRootPath + "\\Pictures";
        public static string mediaPictrueThumbnail = mediaRootPath + "\\PictureThumb";
        public static string mediaSubtitlePath = mediaRootPath + "\\Subtitle";
        public static string mediaSubtitleThumbnail = mediaRootPath + "\\SubtitleThumb";
        public static string mediaOtherPath = mediaRootPath + "\\Other";
        public static string mediaOtherThumbnail = mediaRootPath + "\\OtherThumb";
        public static string treesPath = rootPath + "\\Trees";
        public static string playListRootPath = rootPath + "\\Playlist";
        public static string scheduleRootPath = rootPath + "\\Schedule";
        public static string publishRootPath = AppDomain.CurrentDomain.BaseDirectory + "Publish";
        public static string publishMediasPath = publishRootPath + "\\Medias";
        public static string publishLogsPath = publishRootPath + "\\Logs";
        public static string publishPlaylistPath = publishRootPath + "\\Playlist";
        public static string publishSchedulePath = publishRootPath + "\\Schedule";

        /// <summary>The media category the gallery shows: Video, Image, Subtitle or Other.</summary>
        public static string AppFileType;
        /// <summary>True once the collections exist; the views bind to them only then.</summary>
        public static bool IsReady;
        public static WinMain wm;
        public static PlayWindow playWindow;
        public static Win_ScheduleAdd wsa;
        public static Win_PlaylistAdd wpa;
        public static ChildProcess process = new ChildProcess();
        public static ScheduleAgent sa;

        public ObservableCollection<MediasInfo> MediasInfos = new ObservableCollection<MediasInfo>();
        public ObservableCollection<MediasInfo> ListMedias = new ObservableCollection<MediasInfo>();
        public ObservableCollection<MediasInfo> ListFileItems = new ObservableCollection<MediasInfo>();
        public ObservableCollection<MediasInfo> ScheduleItems = new ObservableCollection<MediasInfo>();
        public ObservableCollection<TreeListItem> TreeListItems = new ObservableCollection<TreeListItem>();
        public ObservableCollection<TreeListItem> TreeSubtitleListItems = new ObservableCollection<TreeListItem>();
        public ObservableCollection<TreeScheduleItem> TreeScheduleItems = new ObservableCollection<TreeScheduleItem>();
        public ObservableCollection<TreeScheduleItem> TreeSubtitleScheduleItems = new ObservableCollection<TreeScheduleItem>();

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            IsReady = true;
            // The play window first: its constructor plays what PlayerConfig.xml names, and the
            // console's ScreenControl reads its placement.
            playWindow = new PlayWindow();
            playWindow.Show();
            wm = new WinMain();
            MainWindow = wm;
            wm.Show();
            // The two pickers are made once, hidden, and shown by their callers.
            wsa = new Win_ScheduleAdd();
            wpa = new Win_PlaylistAdd();
            sa = new ScheduleAgent(AppDomain.CurrentDomain.BaseDirectory + "PlayerConfig.xml");
            sa.Start();
        }

        /// <summary>
        /// The outside process the console started, killed when it closes (WinMain.Window_Closed). The
        /// console starts none, so it holds nothing and counts as exited.
        /// </summary>
        public class ChildProcess
        {
            public Process Process;

            public bool HasExited
            {
                get { return Process == null || Process.HasExited; }
            }

            public void Kill()
            {
                Process.Kill();
            }
        }
    }
}
