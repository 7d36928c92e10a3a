/*
 * Builds the gallery of picture files for the media browser and handles its toolbar actions. When
 * the app reports it is ready, the constructor scans the Pictures folder under the media root and
 * adds one MediasInfo per image to the app-wide MediasInfos collection. The list, thumbnail and
 * preview panels are switched by three mouse handlers, and the delete handler removes the selected
 * files, their thumbnails and their entries from that same collection. MediasInfo carries each
 * item's metadata, raises change notifications for binding and loads its thumbnail image lazily.
 * Two helpers can produce 80x60 thumbnails, one through ffmpeg for video and one through WPF
 * imaging for pictures.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.ComponentModel;
using System.Windows.Input;
using System.Collections;
using System.IO;
using System.Diagnostics;


namespace JustPlayer
{
    /// <summary>
    /// Interaction logic for MediaGallery.xaml
    /// </summary>

    //MediaGallery 主界面类
    public partial class MediaGallery : UserControl
    {
         public MediaGallery()
        {
            // The named panels and buttons exist only after InitializeComponent, so it must run
            // before anything else; loading is skipped when the app is not ready or when the
            // Pictures folder is missing, which leaves the collection unchanged.
            InitializeComponent();
            if (App.IsReady)
            {
                if (System.IO.Directory.Exists(mediasDBRoot + "\\Pictures"))
                {
                    // Thumbnails are expected in a sibling PictureThumb folder under the same file
                    // names; that folder is not checked here.
                    MediasLoad(mediasDBRoot + "\\Pictures" , mediasDBRoot + "\\PictureThumb");
                }
            }
        }

        /// <summary>
        /// A static initializer runs before the first constructor call, so the root path is already
        /// set when the constructor reads it.
        /// </summary>
        public static string mediasDBRoot = App.mediaRootPath;
        string tempSourceFolderPath = "";

        /// <summary>
        /// 列出本地文件夹的文件
        /// </summary>
        /// <param name="path"></param>
        /// <param name="thumbpath"></param>
        void MediasLoad(string path, string thumbpath)
        {
            // The pattern list is split on ';' into three separate searches, because GetFiles
            // takes only one pattern per call.
            string fileExt  = "*.jpg;*.png;*.bmp";
            char[] splt = new char[1] {';'};
            string[] filters = fileExt.Split(splt);
            ArrayList Files = new ArrayList(); // 将文件名保存至ArrayList
            DirectoryInfo dir = new DirectoryInfo(path);
            foreach (string extName in filters)
            {
                Files.AddRange(dir.GetFiles(extName));
            }

            // The ArrayList holds FileInfo objects, so it converts to a typed array. For example,
            // a folder holding a.jpg and b.png yields two entries, in pattern order: jpg files
            // first, then png, then bmp.
            FileInfo[] fileCols = (FileInfo[])Files.ToArray(typeof(FileInfo));
            for (int i = 0; i < fileCols.Length; i++)
            {
                MediasInfo mediaInfo = new MediasInfo();
                mediaInfo.FileName = fileCols[i].Name;
                // Every scanned file is recorded as an image with no duration; the thumbnail path
                // is built the same way as the source path, but inside the thumbnail folder.
                mediaInfo.FileType = "image";
                mediaInfo.Provider =  "Anyone";
                mediaInfo.Duration = null;
                mediaInfo.FileSourcePath = path + "\\" + fileCols[i].Name;
                mediaInfo.FileThumbnailPath = thumbpath + "\\" + fileCols[i].Name;

                (App.Current as App).MediasInfos.Add(mediaInfo);
            }
        }

        #region 媒体浏览时的三种显示方式

        private void rb_List_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Exactly one of the three panels is visible at a time. The delete button appears only
            // in list view, because deletion reads the selection of MGList.
            MGList.Visibility = Visibility.Visible;
            MGPreview.Visibility = Visibility.Hidden;
            MGThumb.Visibility = Visibility.Hidden;
            btn_MediaDelete.Visibility = Visibility.Visible;
        }

        private void rb_Thumb_MouseDown(object sender, MouseButtonEventArgs e)
        {
            MGThumb.Visibility = Visibility.Visible;
            MGList.Visibility = Visibility.Hidden;
            MGPreview.Visibility = Visibility.Hidden;
            btn_MediaDelete.Visibility = Visibility.Hidden;
        }

        private void rb_Preview_MouseDown(object sender, MouseButtonEventArgs e)
        {
            MGPreview.Visibility = Visibility.Visible;
            MGList.Visibility = Visibility.Hidden;
            MGThumb.Visibility = Visibility.Hidden;
            btn_MediaDelete.Visibility = Visibility.Hidden;
        }

        #endregion
        #region 媒体工具条的按钮单击事件

        private void btn_MediaAdd_Click(object sender, RoutedEventArgs e)   //添加媒体 
        {
            // The media view is hidden while the modal selector is open. ShowDialog blocks until
            // the selector closes, and this handler does not make the view visible again.
            dp_MediaView.Visibility = Visibility.Hidden;
            Window wnd = new GLFolderFilesSelector();
            wnd.Left = 712;
            wnd.Top = 400;
            wnd.Owner = App.wm;
            wnd.ShowDialog();
        }

        private void btn_Subtitle_Editor_Click(object sender, RoutedEventArgs e)   //字幕编辑器
        {
            // PointToScreen(0,0) gives the button's top-left corner in screen coordinates, so the
            // subtitle editor opens with its corner on the button.
            Point clickP = btn_Subtitle_Editor.PointToScreen(new Point(0, 0));
          
            Window wnd = new Win_Subtitle();
            wnd.Owner = App.wm;
            wnd.Left = clickP.X;
            wnd.Top = clickP.Y;
            wnd.ShowDialog();
        }

        private void btn_MediaDelete_Click(object sender, RoutedEventArgs e)  //删除在媒体浏览列表中被select的媒体
        {
            int count = MGList.MediaList.SelectedItems.Count;
            if (count > 0)
            {
                Win_MessageBox wnd = new Win_MessageBox();
                // Language index 0 selects the Chinese texts; any other index selects English.
                if (App.wm.comb_LanguageType.SelectedIndex == 0)
                {
                    wnd.lb_Title.Content = "媒体删除";
                    wnd.text_Message.Text = "确定删除这（些）文件吗？";
                }
                else
                {
                    wnd.lb_Title.Content = "Media Delete";
                    wnd.text_Message.Text = "Do you want to delete file(s)?";
                }
                // Cancel is hidden, leaving the yes and no buttons, and only the YES result goes
                // on to delete.
                wnd.btn_Cancel.Visibility = Visibility.Hidden;
                wnd.ShowDialog();
                if (wnd.messageType == WinMain.MessageType.YES.ToString())
                {
                    IList SelectedMedias = MGList.MediaList.SelectedItems;
                    MediasInfo mInfo;
                    for (int i = 0; i < SelectedMedias.Count; i++)      
                    {
                        mInfo = new MediasInfo();
                        // Only the two paths are copied, which is all that the file deletions
                        // need.
                        mInfo.FileSourcePath = (SelectedMedias[i] as MediasInfo).FileSourcePath;
                        mInfo.FileThumbnailPath = (SelectedMedias[i] as MediasInfo).FileThumbnailPath;
                        // The existence checks skip files that are already gone, so a missing
                        // thumbnail does not stop the removal of the list entry.
                        if (File.Exists(mInfo.FileSourcePath))
                        {
                            File.Delete(mInfo.FileSourcePath);
                        }
                        if (File.Exists(mInfo.FileThumbnailPath))
                        {
                            File.Delete(mInfo.FileThumbnailPath);
                        }
                        (App.Current as App).MediasInfos.Remove((SelectedMedias[i] as MediasInfo)); //在列表中删除选中的媒体的名称
                        // Setting i to -1 makes the loop restart at index 0 after each removal,
                        // and the loop re-reads SelectedItems.Count on every pass.
                        i = -1;
                    }
                }
            }
            else  //如果没有选择媒体，则提示选择媒体
            {
                Win_MessageBox window = new Win_MessageBox();
                if (App.wm.comb_LanguageType.SelectedIndex == 0)
                {
                    window.lb_Title.Content = "媒体删除";
                    window.text_Message.Text = "请选择文件";
                }
                else
                {
                    window.lb_Title.Content = "Media Delete";
                    window.text_Message.Text = "Pleas select file(s)";
                }
                // With NO and Cancel hidden, the box acts as a plain notice with a single button.
                window.btn_NO.Visibility = Visibility.Hidden;
                window.btn_Cancel.Visibility = Visibility.Hidden;
                window.ShowDialog();
            }
            // Both branches end here, so the media view is shown again after any outcome of the
            // delete.
            dp_MediaView.Visibility = Visibility.Visible;
        }

        #endregion
       
        //视频缩略图
        void VideoThumbnail(string sourcePath, string thumbPath)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo();
            // Quotes are removed from both paths so they cannot break the quoted arguments. ffmpeg
            // overwrites the output (-y), seeks to 8 seconds, takes a 0.001-second span and writes
            // one 80x60 image to thumbPath with ".jpg" appended.
            startInfo.Arguments = "-i \"" + (sourcePath ?? "").Replace("\"", "") + "\" -y -f image2 -ss 8 -t 0.001 -s 80x60 \"" + (thumbPath ?? "").Replace("\"", "") + ".jpg\"";
            startInfo.FileName = AppDomain.CurrentDomain.BaseDirectory + "ffmpeg.exe";
            startInfo.WindowStyle = ProcessWindowStyle.Hidden;

            // The process starts without being waited on, so the thumbnail may not exist yet when
            // this method returns.
            Process proc = Process.Start(startInfo);
        }

        //图片缩略图
        void PictureThumb(string sourcePath, string thumbPath)
        {
            BitmapImage sourceBitmap = new BitmapImage();
            sourceBitmap.BeginInit();
            sourceBitmap.UriSource = new Uri(sourcePath, UriKind.RelativeOrAbsolute);
            // Decoding at a width of 100 keeps memory low; the height scales with the aspect
            // ratio, so a 400x300 source decodes to 100x75.
            sourceBitmap.DecodePixelWidth = 100;
            sourceBitmap.EndInit();
            FormatConvertedBitmap newBmp = new FormatConvertedBitmap();
            newBmp.BeginInit();
            newBmp.Source = sourceBitmap;
            newBmp.EndInit();
            DrawingVisual drawVisual = new DrawingVisual();
            DrawingContext drawContext = drawVisual.RenderOpen();
            // Drawing into a fixed 80x60 rectangle stretches the decoded image to that size
            // whatever its aspect ratio, so 100x75 becomes 80x60 and a 100x100 square is squashed.
            int width = 80;
            int height = 60;
            System.Windows.Rect rect = new System.Windows.Rect(0, 0, width, height);
            //把原始图像数据写入上下文
            drawContext.DrawImage(newBmp, rect);
            drawContext.Close();
            //创建渲染缩略图
            RenderTargetBitmap rendeBmp = new RenderTargetBitmap(width, height, 96, 96, PixelFormats.Pbgra32);
            //渲染DrawingVisual
            rendeBmp.Render(drawVisual);
            //创建缩略图编码器
            JpegBitmapEncoder thumbEncoder = new JpegBitmapEncoder();
            thumbEncoder.QualityLevel = 80;
            thumbEncoder.Frames.Add(BitmapFrame.Create(rendeBmp));
            // FileMode.Create overwrites any existing thumbnail at thumbPath.
            FileStream fs = new FileStream(thumbPath, FileMode.Create, FileAccess.ReadWrite);
            thumbEncoder.Save(fs);
            fs.Close();
        }

        /// <summary>
        /// PlayShcedule 菜单
        /// </summary>
        private void menu_Load_Click(object sender, RoutedEventArgs e)
        {
            // Only hides the media view; nothing here shows it again.
            dp_MediaView.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// 媒体添加时的光效
        /// </summary>
        #region
        private void btn_MediaAdd_MouseEnter(object sender, MouseEventArgs e)
        {
            // The glow exists only while the pointer is over the button, and the leave handler
            // clears it.
            System.Windows.Media.Effects.OuterGlowBitmapEffect outerglow = new System.Windows.Media.Effects.OuterGlowBitmapEffect();
            outerglow.GlowColor = (Color)ColorConverter.ConvertFromString("Green");
            btn_MediaAdd.BitmapEffect = outerglow;
        }

        private void btn_MediaAdd_MouseLeave(object sender, MouseEventArgs e)
        {
            btn_MediaAdd.BitmapEffect = null;
        }
        #endregion
    }

    /// <summary>
    /// Holds one gallery item's metadata. Each setter raises PropertyChanged with its property
    /// name, even when the value does not change, so bound views refresh.
    /// </summary>
    public class MediasInfo : INotifyPropertyChanged
    {
        string fileNameValue;
        string fileTypeValue;
        string provider;
        int? durationValue;
        string fileSourcePath;
        string fileThumbnailPath;
        string enterEffect;
        BitmapFrame bmpSource;
        #region 构造函数

        public MediasInfo() 
        {
        }
        /// <summary>
        /// Assigns the fields directly, so no change notifications are raised during construction.
        /// </summary>
        public MediasInfo(string fileName, string fileType, string provider, int? duration, string filesrcPath, string filethumbPath, string entereffect)
        {
            fileNameValue = fileName;
            fileTypeValue = fileType;
            this.provider = provider;
            durationValue = duration;
            fileSourcePath = filesrcPath;
            fileThumbnailPath = filethumbPath;
            enterEffect = entereffect;
        }
        #endregion

        #region 以下为 INotifyPropertyChanged 的方法，当属性的值发生了变化时，将通过利性的 Set( ) 方法通知绑定数据的其他对象

        /// <summary>
        /// 属性的值发生了变化时触发的事件
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 该方法引发PropertyChanged事件！PropertyChanged事件是涉及反射(Reflection)的绑定过程中的必要条件。
        /// </summary>
        /// <param name="name">发生变化的属性名称</param>
        protected void OnPropertyChanged(string name)
        {
            // The event is null when no binding has subscribed, so the check avoids a null
            // invocation.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion 以上为 INotifyPropertyChanged 的方法，当属性的值发生了变化时，将通过利性的 Set( ) 方法通知绑定数据的其他对象

        #region 属性
        public string FileName        //媒体名称
        {
            get { return fileNameValue; }
            set
            {
                fileNameValue = value;
                OnPropertyChanged("FileName");        
            }
        }

        public string FileType      //媒体类型
        {
            get { return fileTypeValue ; }
            set
            {
                fileTypeValue = value;
                this.OnPropertyChanged("FileType");
            }
        }

        public string Provider   //媒体作者
        {
            get { return provider; }
            set
            {
                provider = value;
                this.OnPropertyChanged("Provider");
            }
        }

        public int? Duration    //媒体时长
        {
            get { return durationValue; }
            set
            {
                durationValue = value;
                this.OnPropertyChanged("Duration");
            }
        }

        public string FileSourcePath   //媒体路径
        {
            get { return fileSourcePath; }
            set
            {
                fileSourcePath = value;
                this.OnPropertyChanged("FileSourcePath");
            }
        }

        public string FileThumbnailPath   // 媒体路径（缩略图）
        {
            get { return fileThumbnailPath; }
            set
            {
                fileThumbnailPath = value;
                this.OnPropertyChanged("FileThumbnailPath");
            }
        }

        public string EnterEffect   //载入效果（预留）
        {
            get { return enterEffect; }
            set
            {
                enterEffect = value;
                this.OnPropertyChanged("EnterEffect");
            }
        }

        public BitmapFrame BmpSource
        {
            get
            {
                // The frame is loaded on first access and then cached, so a later change to
                // FileThumbnailPath does not reload it; there is no setter.
                if (bmpSource == null)
                {
                    // OnLoad decodes the whole image before the stream is closed, so the thumbnail
                    // file is not held open and the delete handler can remove it later; a file
                    // that does not decode is closed too.
                    using (FileStream fileStream = File.Open(FileThumbnailPath, FileMode.Open))
                    {
                        BitmapDecoder decoder = BitmapDecoder.Create(fileStream, BitmapCreateOptions.None, BitmapCacheOption.OnLoad);
                        fileStream.Close();
                        // Only the first frame of the decoded file is kept.
                        bmpSource = decoder.Frames[0];
                    }
                }
                return bmpSource;
            }
        }


        #endregion 属性


        /// <summary>
        /// 在TextBlock显示类的内容时，以字符串的形式显示该类实例
        /// </summary>
        /// <returns>该类实例的字符串</returns>
        public override string ToString()
        {
            // A null Duration prints as empty text, so an item from MediasLoad reads "a.jpg,
            // image", then "Provider:Anyone" and "Duration:" on separate lines.
            return FileName + ", " + FileType + "\nProvider:" + provider + "\nDuration:" + durationValue ;
        }
    }
}
