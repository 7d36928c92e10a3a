/*
 * A window for picking media from library folders and appending them to the app's playlist. Each
 * category button refills the shared App.MediasInfos from that category's thumbnail folder, which
 * the list shows. Selecting an entry previews it. OK copies every selected entry into
 * App.ListMedias with a per-type default duration, rebinds the main window's playlist view and
 * writes the total duration of the added items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.Effects;
using System.Collections;
using System.IO;
namespace JustPlayer {
	/// <summary>
	/// Win_PlaylistAdd.xaml 的交互逻辑
	/// </summary>
	public partial class Win_PlaylistAdd : Window {
		public Win_PlaylistAdd() {
			InitializeComponent();
			// The list is bound to the shared collection only once the app reports it is ready.
			if (App.IsReady) {
				this.list_MediaList.DataContext = ((App)(App.Current)).MediasInfos;
			}
		}

		/// <summary>
		/// Unlike cancel, this leaves the window visible after adding.
		/// </summary>
		private void btnOKs_Click(object sender, RoutedEventArgs e) {
			App.wm.playListView1.plMain.Visibility = Visibility.Visible;
			App.wm.playListView1.spButtons.Visibility = Visibility.Visible;
			IList selectItems = this.list_MediaList.SelectedItems;
			int totalDuration = 0;
			for (int i = 0; i < selectItems.Count; i++) {
				MediasInfo mi = new MediasInfo();
				mi.FileType = ((MediasInfo)selectItems[i]).FileType;
				mi.FileName = ((MediasInfo)selectItems[i]).FileName;
				if (mi.FileType.ToLower() == "other") {
					// Keeps only the first two dot-separated parts, e.g. thumbnail "a.pdf.jpg"
					// becomes "a.pdf".
					string[] findName = ((MediasInfo)selectItems[i]).FileName.Split('.');
					mi.FileName = findName[0] + "." + findName[1];

				}
				mi.Provider = ((MediasInfo)selectItems[i]).Provider;
				// Images and other files get 10 seconds, subtitles 10 seconds with a rolling
				// entrance; anything else, such as video, gets no duration and adds nothing to the
				// total.
				if (mi.FileType.ToLower() == "image" || mi.FileType.ToLower() == "other") {
					mi.Duration = 10;
					totalDuration += mi.Duration.Value;
				} else if (mi.FileType.ToLower() == "subtitle") {
					mi.EnterEffect = "rolling";
					mi.Duration = 10;
					totalDuration += mi.Duration.Value;
				} else {
					mi.Duration = null;
				}
				mi.FileSourcePath = ((MediasInfo)selectItems[i]).FileSourcePath;
				mi.FileThumbnailPath = ((MediasInfo)selectItems[i]).FileThumbnailPath;
				(App.Current as App).ListMedias.Add(mi);

			}
			App.wm.playListView1.plMain.lv_List.DataContext = (App.Current as App).ListMedias;
			// The total covers only the items added in this click, e.g. 75 seconds shows as 1分15秒.
			int m = totalDuration / 60;
			int s = totalDuration % 60;
			App.wm.playListView1.plMain.lb_totalDuration.Content = m + "分" + s + "秒";
		}

		private void btnCancel_Click(object sender, RoutedEventArgs e) {
			App.wm.playListView1.plMain.Visibility = Visibility.Visible;
			App.wm.playListView1.spButtons.Visibility = Visibility.Visible;
			this.Visibility = Visibility.Hidden;
		}

		private void btnVideo_Click(object sender, RoutedEventArgs e) {
			//文件检索的目录地址
			string filePath = "";
			filePath = MediaGallery.mediasDBRoot + @"\VideoThumb";
			string realFilePath = MediaGallery.mediasDBRoot + @"\Video";
			// The entries come from the thumbnail folder, while playback paths point to the
			// matching real folder.
			MediasReLoad(realFilePath, filePath, "Video", "*.avi");
		}

		private void btnImage_Click(object sender, RoutedEventArgs e) {
			//文件检索的目录地址
			string filePath = "";
			filePath = MediaGallery.mediasDBRoot + @"\PictureThumb";
			string realFilePath = MediaGallery.mediasDBRoot + @"\Pictures";
			MediasReLoad(realFilePath, filePath, "Image", "*.jpg");
		}

		private void btnSubtitle_Click(object sender, RoutedEventArgs e) {
			//文件检索的目录地址
			string filePath = "";
			filePath = MediaGallery.mediasDBRoot + @"\SubtitleThumb";
			string realFilePath = MediaGallery.mediasDBRoot + @"\Subtitle";
			MediasReLoad(realFilePath, filePath, "Subtitle", "*.jpg");
		}

		private void btnOther_Click(object sender, RoutedEventArgs e) {
			//文件检索的目录地址
			string filePath = "";
			filePath = MediaGallery.mediasDBRoot + @"\OtherThumb";
			string realFilePath = MediaGallery.mediasDBRoot + @"\Other";
			MediasReLoad(realFilePath, filePath, "Other", "*.jpg");
		}

		private void MediasReLoad(string srcpath, string thumbpath, string fileType, string fileExtension) {
			(App.Current as App).MediasInfos.Clear();
			// Thumbnails are matched by these four patterns for every category.
			string fileFilter = "*.jpg;*.png;*.bmp;*.swf";
			string[] strFilterArray = fileFilter.Split(';');

			ArrayList allFilter = new ArrayList();
			DirectoryInfo dichk = new DirectoryInfo(thumbpath);

			foreach (string filter in strFilterArray) {
				allFilter.AddRange(dichk.GetFiles(filter));
			}

			// Files are ordered by pattern: all jpg first, then png, bmp and swf.
			FileInfo[] filesInfo = (FileInfo[])allFilter.ToArray(typeof(FileInfo));

			for (int i = 0; i < filesInfo.Length; i++) {
				MediasInfo mi = new MediasInfo();
				mi.FileName = filesInfo[i].Name;
				mi.FileType = fileType;
				mi.Provider = "Anyone";
				mi.Duration = null;
				// Source and thumbnail paths share the thumbnail's file name unless the video rule
				// below applies.
				mi.FileSourcePath = srcpath + "\\" + filesInfo[i].Name;
				mi.FileThumbnailPath = thumbpath + "\\" + filesInfo[i].Name;
				// A video thumbnail's name less its image extension is the video's own name, e.g.
				// "a.avi.jpg" points to "a.avi" in the Video folder.
				if (fileType == "Video") {
					string realName = System.IO.Path.GetFileNameWithoutExtension(filesInfo[i].Name);
					mi.FileName = realName;
					mi.FileSourcePath = srcpath + "\\" + realName;
				}
				(App.Current as App).MediasInfos.Add(mi);
			}
		}


		private void list_MediaList_SelectionChanged(object sender, SelectionChangedEventArgs e) {
			try {
				object selectItem = ((ListBox)sender).SelectedItem;
				MediasInfo mi = (MediasInfo)selectItem;
				BitmapImage bi = new BitmapImage();
				bi.BeginInit();
				// Images and subtitles preview from the source file and other types from the
				// thumbnail. The empty catch also covers a null selection after the list is
				// cleared and paths that cannot be loaded.
				if (mi.FileType.ToLower() == "image" || mi.FileType.ToLower() == "subtitle") {
					bi.UriSource = new Uri(mi.FileSourcePath);
				} else {
					bi.UriSource = new Uri(mi.FileThumbnailPath);
				}
				bi.EndInit();
				this.imgPreview.Source = bi;

			} catch (Exception) {
			}
		}

		private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
			this.DragMove();
		}


		private void btnCancel_MouseEnter(object sender, MouseEventArgs e) {
			// A red glow shows while the pointer is over the cancel button and is removed when it
			// leaves.
			OuterGlowBitmapEffect bitmapEffect = new OuterGlowBitmapEffect();
			bitmapEffect.GlowColor = (Color)System.Windows.Media.ColorConverter.ConvertFromString("Red");
			btnCancel.BitmapEffect = bitmapEffect;
		}

		private void btnCancel_MouseLeave(object sender, MouseEventArgs e) {
			btnCancel.BitmapEffect = null;
		}
	}
}
