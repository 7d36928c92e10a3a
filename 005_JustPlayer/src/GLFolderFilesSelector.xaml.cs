/*
 * Lets the user browse folders and add selected files to the media library. Drive roots fill a
 * tree whose folders load only when expanded. Choosing a tree node, picking a folder in the dialog
 * or double-clicking a folder in the list all set model.Path. Adding copies the selected list
 * items into the folder for App.AppFileType and writes a thumbnail for each new copy. It then
 * rebuilds the application's MediasInfos from that type's thumbnail folder.
 */
namespace JustPlayer
{
    using System.Windows;
    using System.Windows.Controls;
    using System.IO;
    using System.Diagnostics;
    using System.Windows.Media.Imaging;
    using System.Windows.Media;
    using System.Collections;
    using System;
    using System.Windows.Shapes;
    using System.Windows.Input;
    using System.Windows.Controls.Primitives;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using System.Windows.Forms;

    /// <summary>
    /// Interaction logic for GLFolderFilesSelector.xaml
    /// </summary>
    public partial class GLFolderFilesSelector : Window
    {
        /// <summary>
        /// Created in the constructor with this window and set as the DataContext; every way of
        /// navigating here ends by assigning its Path.
        /// </summary>
        private Model model;

        #region Public Method

        public GLFolderFilesSelector()
        {
            this.InitializeComponent();

            model = new Model(this);
            this.DataContext = model;

            // Browsing starts in the user's Personal (Documents) folder.
            model.Path = System.Environment.GetFolderPath(
                System.Environment.SpecialFolder.Personal);

            // The converter is the window resource keyed fic; the cast assumes that resource
            // exists and has this type.
            FileToIconConverter fic = this.Resources["fic"]
                as FileToIconConverter;
            fic.DefaultSize = 200;

            // AddHandler on the preview event lets list_MouseDown see each click before the list
            // handles it itself.
            list.AddHandler(UIElement.PreviewMouseDownEvent,
                new MouseButtonEventHandler(list_MouseDown));

        }
        #endregion

        #region Private Method
        private string _selectImagePath;
        /// <summary>
        /// Set by foldersItem_SelectedItemChanged to the full folder path of the selected tree
        /// node, so it holds a folder, not an image.
        /// </summary>
        public string SelectedImagePath
        {
            get
            {
                return _selectImagePath;
            }
            set
            {
                _selectImagePath = value;
            }
        }
        /// <summary>
        /// Null placeholder child put under each unexpanded node so the tree shows an expander;
        /// folder_Expanded replaces it with the real subfolders.
        /// </summary>
        private object dummyNode = null;
        /// <summary>
        /// Read once when the window is built; btn_Add_Click copies the default thumbnails
        /// videoDefault.jpg and swfDefault.jpg from this folder.
        /// </summary>
        private string mediasDBRoot = App.mediaRootPath;
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // 获取系统驱动器名数组 
            string[] strDrivers = Directory.GetLogicalDrives();
            // Each drive root, for example "C:\", becomes a top-level node whose Tag keeps the
            // path for folder_Expanded.
            foreach (string item in strDrivers)
            {
                TreeViewItem tree = new TreeViewItem();
                tree.Header = item;
                tree.Tag = item;
                tree.FontWeight = FontWeights.Normal;
                tree.Items.Add(dummyNode);
                tree.Expanded += new RoutedEventHandler(folder_Expanded);
                this.foldersItem.Items.Add(tree);
            }
        }
        /// <summary>
        /// 获取TreeViewItem子文件夹
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void folder_Expanded(object sender, RoutedEventArgs e)
        {
            TreeViewItem item = (TreeViewItem)sender;
            // Subfolders load only while the sole child is still the placeholder, so expanding a
            // node again does not list its folders a second time.
            if (item.Items.Count == 1 && item.Items[0] == dummyNode)
            {
                item.Items.Clear();
                // Errors such as a denied folder are swallowed; the placeholder is already
                // cleared, so that node stays empty.
                try
                {
                    foreach (string subDir in Directory.GetDirectories(item.Tag.ToString()))
                    {
                        TreeViewItem subitem = new TreeViewItem();
                        // The header is the last path segment, so "C:\Users\Music" shows "Music",
                        // while Tag keeps the full path.
                        subitem.Header = subDir.Substring(subDir.LastIndexOf("\\") + 1);
                        subitem.Tag = subDir;
                        subitem.FontWeight = FontWeights.Normal;
                        subitem.Items.Add(dummyNode);
                        subitem.Expanded += new RoutedEventHandler(folder_Expanded);
                        item.Items.Add(subitem);
                    }
                }
                catch (Exception) { }
            }
        }
        /// <summary>
        /// treeview点击选中事件，获取当前路径
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void foldersItem_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            System.Windows.Controls.TreeView tree = (System.Windows.Controls.TreeView)sender;
            TreeViewItem temp = ((TreeViewItem)tree.SelectedItem);
            if (temp == null)
                return;
            // Cleared first because the loop below prepends each ancestor's header onto this
            // value.
            SelectedImagePath = "";
            // 当前选择的节点 
            string str = ""; string strSplit = "";

            // Walks from the selected node up to the root. Example: Music under Users under "C:\"
            // gives "Music", then "Users\Music", then "C:\Users\Music"; the root header already
            // ends in a backslash, so strSplit is emptied there to avoid a doubled separator.
            while (true)
            {
                str = temp.Header.ToString();
                // 如果目录项包含"\",说明是根目录 
                if (str.Contains("\\"))
                {
                    strSplit = "";
                }
                SelectedImagePath = str + strSplit + SelectedImagePath;
                // Stops at a top-level node, whose parent is the TreeView itself rather than
                // another TreeViewItem.
                if (temp.Parent.GetType().Equals(typeof(System.Windows.Controls.TreeView)))
                {
                    break;
                }
                temp = (TreeViewItem)temp.Parent;
                strSplit = "\\";
            }
            model.Path = SelectedImagePath;
        }
        /// <summary>
        /// 清除图标缓存
        /// </summary>
        public void ClearCache()
        {
            FileToIconConverter fic = this.Resources["fic"]
                as FileToIconConverter;
            fic.ClearInstanceCache();
        }

      

        private void change_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.FolderBrowserDialog dlg =
                new System.Windows.Forms.FolderBrowserDialog();
            // The dialog opens on the current folder; only OK changes model.Path, so cancelling
            // leaves the view as it was.
            dlg.SelectedPath = model.Path;
            DialogResult result = dlg.ShowDialog();
            if (result == System.Windows.Forms.DialogResult.OK)
                model.Path = dlg.SelectedPath;
        }
        private void list_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Only a left double-click reacts; because this is a preview handler, the second click
            // sees the item selected by the first.
            if (e.ClickCount == 2 && e.LeftButton == MouseButtonState.Pressed)
            {
                if (list.SelectedValue is string)
                {
                    string path = list.SelectedValue as string;
                    // Files are ignored here; a folder becomes the new path, and Handled stops the
                    // list from processing the click further.
                    if (Directory.Exists(path))
                    {
                        model.Path = path;
                        e.Handled = true;
                    }
                }
            }
        }
        #endregion

        private void btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
            // Shows the dp_MediaView panel again after this window closes; btn_Add_Click does the
            // same without closing.
            App.wm.mediaGallery1.dp_MediaView.Visibility = Visibility.Visible;
        }
        //添加到媒体库
        private void btn_Add_Click(object sender, RoutedEventArgs e)
        {
            App.wm.mediaGallery1.dp_MediaView.Visibility = Visibility.Visible;
            var fileslist = this.list.SelectedItems;
            string insertintoPath = "";
            // The picture thumbnail folder is the default, which only the Image case keeps.
            string Sourcethumbpath = App.mediaPictrueThumbnail;
            switch (App.AppFileType)
            {
                case "Video":
                    insertintoPath = App.mediaVideoPath;
                    Sourcethumbpath = App.mediaVideoThumbnail;
                    break;
                case "Image":
                    insertintoPath = App.mediaPicturePath;
                    break;
                case "Subtitle":
                    insertintoPath = App.mediaSubtitlePath;
                    Sourcethumbpath = App.mediaSubtitleThumbnail;
                    break;
                case "Other":
                    insertintoPath = App.mediaOtherPath;
                    Sourcethumbpath = App.mediaOtherThumbnail;
                    break;
            }
            // Creates the destination folder the first time a file type is added.
            if (!Directory.Exists(insertintoPath))
            {
                Directory.CreateDirectory(insertintoPath);
            }
            for (int i = 0; i < fileslist.Count; i++)
            {
                var fileBaseAddress = fileslist[i].ToString();
                var filesplit =
                    fileBaseAddress.Split(new char[] { '\\' });
                // Keeps only the text after the last backslash as the file name, so
                // "D:\clips\a.mp4" gives "a.mp4".
                var fileName = filesplit[filesplit.Length - 1].Trim();
                // A file whose name already exists in the library is skipped, thumbnail included,
                // so existing copies are never overwritten.
                if (!File.Exists(insertintoPath + "\\" + fileName))
                {
                    File.Copy(fileslist[i].ToString(), insertintoPath + "\\" + fileName);
                    //备份多媒体文件
                    if (App.AppFileType == "Video")
                    {
                        // In the Video branch the thumbnail is a copy of videoDefault.jpg named
                        // after the file plus ".jpg", such as "a.mp4.jpg", and MediasLoad later
                        // strips that ".jpg" again.
                        var files = fileName.Split(new char[] { '.' });
                        string saveName = files[files.Length - 1];
                        //视频复制默认缩略图
                        File.Copy(mediasDBRoot + "\\videoDefault.jpg", Sourcethumbpath + "\\" + fileName + ".jpg", true);
                    }
                    else if (App.AppFileType == "Other")
                    {
                        // Other files get swfDefault.jpg in the same way, named after the file
                        // plus ".jpg".
                        File.Copy(mediasDBRoot + "\\swfDefault.jpg", Sourcethumbpath + "\\" + fileName + ".jpg", true);
                    }
                    else if (App.AppFileType == "Subtitle")
                    {
                        //字幕的缩略图是字幕文件本身，同字幕编辑器保存的一样，不按图片解码
                        File.Copy(insertintoPath + "\\" + fileName, Sourcethumbpath + "\\" + fileName, true);
                    }
                    else
                    {
                        //备份缩略图
                        PictureThumb(insertintoPath + "\\" + fileName, Sourcethumbpath + "\\" + fileName);
                    }
                }
            }
            // The count covers all selected items, including any skipped because they were already
            // present.
            lb_Progress.Content = fileslist.Count.ToString() + " files completely uploaded";
            ((App)System.Windows.Application.Current).MediasInfos.Clear(); //清除缓存
            // MediasInfos has just been emptied and is refilled only from this type's thumbnail
            // folder.
            MediasLoad(insertintoPath, Sourcethumbpath);
        }
        /// <summary>
        ///上传完成后，刷新多媒体库
        /// </summary>
        /// <param name="path"></param>
        private void MediasLoad(string path, string thumbpath)
        {
            // Only thumbnails with these extensions are listed; each pattern is searched
            // separately and the results are joined.
            string filter = "*.jpg;*.png;*.bmp";
            string[] fs = filter.Split(new char[] { ';' });
            ArrayList fileArray = new ArrayList();
            DirectoryInfo root2 = new DirectoryInfo(thumbpath);
            foreach (string f in fs)
            {
                fileArray.AddRange(root2.GetFiles(f));
            }

            // ToArray with a type gives a typed FileInfo array; every element came from GetFiles,
            // so the cast holds.
            System.IO.FileInfo[] fileList = (System.IO.FileInfo[])fileArray.ToArray(typeof(System.IO.FileInfo));
            for (int i = 0; i < fileList.Length; i++)
            {
                MediasInfo mnfo = new MediasInfo();
                mnfo.FileName = fileList[i].Name;
                mnfo.FileType = App.AppFileType;
                mnfo.Provider = "Anyone";
                mnfo.Duration = null;
                // A video's or other file's thumbnail is its file name plus ".jpg".
                if (App.AppFileType == "Video" || App.AppFileType == "Other")
                {
                    // Strips the added ".jpg", so "a.mp4.jpg" becomes "a.mp4" and FileSourcePath
                    // points at the copied file; for images the thumbnail already shares the
                    // source's name.
                    mnfo.FileName = System.IO.Path.GetFileNameWithoutExtension(fileList[i].Name);
                }
                mnfo.FileSourcePath = path + "\\" + mnfo.FileName;
                mnfo.FileThumbnailPath = thumbpath + "\\" + fileList[i].Name;
                ((App)System.Windows.Application.Current).MediasInfos.Add(mnfo); //动态上传媒体文件库
            }
        }
        /// <summary>
        /// 视频文件缩略图生成
        /// </summary>
        /// <param name="sourcePath"></param>
        /// <param name="thumbPath"></param>
        private void VideoThumbnail(string sourcePath, string thumbPath)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo();
            // Runs ffmpeg.exe from the application folder: it seeks 8 seconds in, grabs one frame
            // scaled to 80x60 and overwrites (-y) thumbPath plus ".jpg". Process.Start does not
            // wait for it to finish.
            startInfo.Arguments = "-i \"" + sourcePath + "\" -y -f image2 -ss 8 -t 0.001 -s 80x60 \"" + thumbPath + ".jpg\"";
            startInfo.FileName = System.AppDomain.CurrentDomain.BaseDirectory + "ffmpeg.exe";
            startInfo.WindowStyle = ProcessWindowStyle.Hidden;
            Process.Start(startInfo);
        }
        /// <summary>
        /// 图片文件缩略图生成
        /// </summary>
        /// <param name="sourcePath"></param>
        /// <param name="thumbPath"></param>
        private void PictureThumb(string sourcePath, string thumbPath)
        {
            BitmapImage bi3 = new BitmapImage();
            bi3.BeginInit();
            bi3.UriSource = new Uri(sourcePath, UriKind.RelativeOrAbsolute);
            // Decoding at width 100 keeps memory low, and the height follows the image's aspect
            // ratio.
            bi3.DecodePixelWidth = 100;
            bi3.EndInit();

            FormatConvertedBitmap newFormatedBitmapSource = new FormatConvertedBitmap();
            newFormatedBitmapSource.BeginInit();
            newFormatedBitmapSource.Source = bi3;
            newFormatedBitmapSource.EndInit();

            //create image with wanted DPI // 
            DrawingVisual drawingVisual = new DrawingVisual();
            DrawingContext drawingContext = drawingVisual.RenderOpen();

            int width = 80;
            int height = 60;
            // The image is stretched into a fixed 80x60 box, whatever its own aspect ratio.
            System.Windows.Rect r = new System.Windows.Rect(0, 0, width, height);
            drawingContext.DrawImage(newFormatedBitmapSource, r);
            drawingContext.Close();
            // At 96 DPI, 80x60 device-independent units come out as 80x60 pixels.
            RenderTargetBitmap bmp = new RenderTargetBitmap(width, height, 96, 96, PixelFormats.Pbgra32);
            bmp.Render(drawingVisual);

            JpegBitmapEncoder encoder = new JpegBitmapEncoder();
            encoder.QualityLevel = 80;
            encoder.Frames.Add(BitmapFrame.Create(bmp));
            // FileMode.Create overwrites any existing thumbnail; the data is JPEG even when
            // thumbPath keeps the source's extension, as in "b.png".
            System.IO.FileStream filestream = new FileStream(thumbPath, FileMode.Create, FileAccess.ReadWrite);
            encoder.Save(filestream);
            filestream.Close();
        }
        #region 拖动窗体左键按下
        private void GLFolderFilesSelector_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove moves the window while the left button stays pressed.
            this.DragMove(); 
        }
        #endregion
    }
}
