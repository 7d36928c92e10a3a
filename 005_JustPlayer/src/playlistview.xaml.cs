/*
 * Builds, saves and publishes a playlist shown in plMain.lv_List, and drives the playback controls
 * in App.playWindow. Add fills the shared app.MediasInfos collection from a thumbnail folder and
 * opens the App.wpa window. Delete and move edit the ObservableCollection that is the list's
 * DataContext. Save writes the list's items as Playlist/MediaItem XML named after
 * plMain.lb_ListName. Publish first runs SaveList, then copies the media and the playlist into the
 * publish root and starts either the main player or a subtitle strip, chosen by
 * plMain.lb_windowType. It then records window position, size and current list in PlayerConfig.xml
 * in the application base directory.
 */
namespace JustPlayer {
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Media.Effects;
    using System.Collections;
    using System.Collections.ObjectModel;
    using System.Collections.Generic;
    using System.Linq;
    using System.IO;
    using System.Xml.Linq;
    
    public partial class PlayListView : System.Windows.Controls.UserControl {
        
        /// <summary>
        /// Both roots are read once, when the control is constructed, and end in a backslash so
        /// that folder names such as "Playlist\\" can be appended directly; later changes to
        /// App.rootPath or App.publishRootPath do not reach an existing instance.
        /// </summary>
        string sourceRoot = App.rootPath + "\\";
        string publishRoot = App.publishRootPath + "\\";
        
        public PlayListView() {
            InitializeComponent();
        }
        /// <summary>
        /// Creates the folder only when it is absent; Directory.CreateDirectory also creates any
        /// missing parent folders, so a nested playlist root works on first save.
        /// </summary>
        private void DirCheck(string path)
        {
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
        }
        //编辑添加，获取媒体
        private void btn_Add_Click(object sender, RoutedEventArgs e)
        {
            // Main mode lists picture thumbnails as "Image" items; any other window type lists
            // subtitle thumbnails as "Subtitle" items.
            if (plMain.lb_windowType.Content == "Main")
            {
                string thumbpath = "";
                thumbpath = MediaGallery.mediasDBRoot + "\\PictureThumb";//缩略图存储路径

                string srcpath = MediaGallery.mediasDBRoot + "\\Pictures"; //源媒体文件路径
                MediasReLoad(srcpath, thumbpath, "Image", "*.jpg");


                // The picker offers the Video, Image and Other buttons in main mode and only the
                // Subtitle button otherwise, so the user cannot pick a media kind the current list
                // type does not take.
                App.wpa.btnSubtitle.Visibility = Visibility.Hidden;
                App.wpa.btnVideo.Visibility = Visibility.Visible;
                App.wpa.btnImage.Visibility = Visibility.Visible;
                App.wpa.btnOther.Visibility = Visibility.Visible;
            }
            else
            {
                string thumbpath = "";
                thumbpath = MediaGallery.mediasDBRoot + "\\SubtitleThumb";//缩略图存储路径

                string srcpath = MediaGallery.mediasDBRoot + "\\Subtitle"; //源媒体文件路径
                MediasReLoad(srcpath, thumbpath, "Subtitle", "*.jpg");
                App.wpa.btnVideo.Visibility = Visibility.Hidden;
                App.wpa.btnImage.Visibility = Visibility.Hidden;
                App.wpa.btnSubtitle.Visibility = Visibility.Visible;
                App.wpa.btnOther.Visibility = Visibility.Hidden;

            }
            // Owning the picker by App.wm keeps it above the main window; it is shown by setting
            // Visibility rather than through ShowDialog, so this handler returns at once.
            App.wpa.Owner = App.wm;
            App.wpa.Visibility = Visibility.Visible;

        }
        /// <summary>
        /// Repopulates app.MediasInfos by scanning the thumbnail folder, not the source folder, and
        /// pairs each thumbnail with a source file of the same name under srcpath.
        /// </summary>
        private void MediasReLoad(string srcpath, string thumbpath, string fileType, string fileExtension)
        {
            App app = ((App)(Application.Current));

            // The collection is emptied first, so each call replaces the previous listing rather
            // than adding to it.
            app.MediasInfos.Clear();
            // The patterns scanned are fixed here, one GetFiles call per pattern, and the results
            // are gathered into a single ArrayList.
            string fileExtensions = "*.jpg;*.png;*.bmp;*.swf";
            string[] patternList = fileExtensions.Split(new char[] { ';' });
            System.Collections.ArrayList arrayList = new System.Collections.ArrayList();
            // DirectoryInfo.GetFiles throws DirectoryNotFoundException when the folder is missing,
            // so the thumbnail folder must already exist.
            System.IO.DirectoryInfo directoryInfo = new System.IO.DirectoryInfo(thumbpath);
            foreach (string item in patternList)
            {
                arrayList.AddRange(directoryInfo.GetFiles(item));
            }
            // ToArray with typeof(FileInfo) produces a typed FileInfo array; every element came
            // from GetFiles, so the cast always succeeds.
            System.IO.FileInfo[] files = (FileInfo[])arrayList.ToArray(typeof(FileInfo));
            for (int i = 0; i < files.Length; i++)
            {
                MediasInfo item = new MediasInfo();
                item.FileName = files[i].Name;
                item.FileType = fileType;
                item.Provider = "Anyone";
                item.Duration = default(int?);
                // For example, thumbnail "a.jpg" with srcpath "D:\\DB\\Pictures" gives source path
                // "D:\\DB\\Pictures\\a.jpg" and thumbnail path under thumbpath with the same name.
                item.FileSourcePath =srcpath+ "\\" + files[i].Name;
                item.FileThumbnailPath =thumbpath+ "\\" +  files[i].Name;
                // For videos, the thumbnail's extension is dropped from both the display name and
                // the source path, so thumbnail "clip.jpg" maps to source "clip".
                if(fileType=="Video")
                {
                    string newname = System.IO.Path.GetFileNameWithoutExtension(files[i].Name);
                    item.FileName = newname;
                    item.FileSourcePath = srcpath + "\\" + newname; 
                }
                app.MediasInfos.Add(item);
            }
        }
        //移除单个媒体
        private void btn_Delete_Click(object sender, RoutedEventArgs e)
        {
                // Works on whatever collection is currently the list's DataContext, which must be
                // an ObservableCollection<MediasInfo> or the cast throws.
                App app = ((App)(Application.Current));
                app.ListFileItems = (ObservableCollection<MediasInfo>)plMain.lv_List.DataContext;
                IList infos = plMain.lv_List.SelectedItems;
                for (int i = 0; i < infos.Count; i++)
                {
                    app.ListFileItems.Remove((MediasInfo)infos[i]);
                    plMain.lv_List.DataContext = app.ListFileItems;
                    // Each removal also shrinks SelectedItems, so the index is reset to -1 and the
                    // loop's increment restarts it at 0; the loop ends once the selection is
                    // empty.
                    i = -1;
                }
            // The list panel and the button strip are made visible again after the removal.
            plMain.Visibility = Visibility.Visible;
            spButtons.Visibility = Visibility.Visible;
        }
        //保存按钮
        private void btn_Save_Click(object sender, RoutedEventArgs e)
        {
            // The playlist is written before the confirmation is built, so the message appears
            // only if SaveList returns without throwing.
            SaveList(sender, e);
            Win_MessageBox msg = new Win_MessageBox();
            // Index 0 of the language combo selects the Chinese texts; any other index selects
            // English.
            if (App.wm.comb_LanguageType.SelectedIndex == 0)
            {
                msg.lb_Title.Content = "提示信息";
                msg.lb_Warning.Visibility = Visibility.Hidden;
                msg.text_Message.Text = "保存成功！";
            }
            else
            {
                msg.lb_Title.Content = "Message";
                msg.lb_Warning.Visibility = Visibility.Hidden;
                msg.text_Message.Text = "Success!";
            }
            msg.btn_NO.Visibility = Visibility.Hidden;
            msg.btn_Cancel.Visibility = Visibility.Hidden;
            msg.ShowDialog();
        }
                /// <summary>
        /// 保存列表
        /// </summary>
        private void SaveList(object sender, RoutedEventArgs e)
        {
            //得到列表项集合
            ItemCollection itemInfos = plMain.lv_List.Items;
            //创建播放项结构数组
            MediasInfo[] mediaInfo = new MediasInfo[itemInfos.Count];
            // Builds a copy of each list item holding only name, type, duration and effect,
            // because those are the only fields written to the playlist file.
            for (int i = 0; i < itemInfos.Count; i++)
            {
                //创建实例
                mediaInfo[i] = new MediasInfo();
                //得到名称
                mediaInfo[i].FileName = ((MediasInfo)itemInfos[i]).FileName;
                //得到类型
                mediaInfo[i].FileType = ((MediasInfo)itemInfos[i]).FileType;
                // XAttribute does not accept a null value, so a missing duration is stored as 0
                // and a missing effect as an empty string.
                if (((MediasInfo)itemInfos[i]).Duration != null)
                {
                    mediaInfo[i].Duration = ((MediasInfo)itemInfos[i]).Duration;
                }
                else
                {
                    mediaInfo[i].Duration = 0;
                }
                //保存进入效果
                if (((MediasInfo)itemInfos[i]).EnterEffect != null)
                {
                    mediaInfo[i].EnterEffect = ((MediasInfo)itemInfos[i]).EnterEffect;
                }
                else
                {
                    mediaInfo[i].EnterEffect = "";
                }

            }
            // The effect translation below works on this second array.
            MediasInfo[] mediaInfo1 = new MediasInfo[mediaInfo.Count()];
            Array.Copy(mediaInfo, mediaInfo1, mediaInfo.Count());

            for(int i=0;i< mediaInfo1.Length;i++)
            {
                // Maps the Chinese effect labels shown in the editor to the tokens stored in the
                // file; values not listed, including "" and any already English token, pass
                // through unchanged.
                switch (mediaInfo1[i].EnterEffect)
                {
                    case "无":
                        mediaInfo1[i].EnterEffect = "none";
                        break;
                    case "淡出":
                        mediaInfo1[i].EnterEffect = "alpha";
                        break;
                    case "左进右出":
                        mediaInfo1[i].EnterEffect = "leftEnter";
                        break;
                    case "右进左出":
                        mediaInfo1[i].EnterEffect = "rightEnter";
                        break;
                    case "上进下出":
                        mediaInfo1[i].EnterEffect = "topEnter";
                        break;
                    case "下进上出":
                        mediaInfo1[i].EnterEffect = "bottomEnter";
                        break;

                }
            }
            // Each MediaItem carries the file name twice, as fileSavedName and fileName;
            // FilesCopytoPublish reads type and fileName back from this layout.
            XDocument mediaXML = new XDocument(
                new XDeclaration("1.0", "utf-8", "yes"),
                new XElement("Playlist",
                        from c in mediaInfo1
                        select new XElement("MediaItem",
                            new XAttribute("fileSavedName", c.FileName),
                            new XAttribute("fileName", c.FileName),
                            new XAttribute("type", c.FileType),
                            new XAttribute("duration", c.Duration),
                            new XAttribute("animation", c.EnterEffect)
                           )
                            )
                     );
            // The file name is the list label's content plus ".xml", so saving a list with the
            // same label overwrites the earlier file.
            string playlistPath = App.playListRootPath;
            DirCheck(playlistPath);
            
            mediaXML.Save(playlistPath + "\\"+ plMain.lb_ListName.Content + ".xml");
        } 
        
        //发布按钮
        private void btn_Publish_Click(object sender, RoutedEventArgs e)
        {
            // SaveList must run first, because the publish step reads the saved playlist back from
            // disk.
            SaveList(sender, e);
            string listName = plMain.lb_ListName.Content.ToString();
            App.wm.screenControl.textBox_CurrentPlay.Text = listName + ".xml";
            // Source and destination differ only in their root; both use a Playlist subfolder and
            // the same list file name.
            string destPath = publishRoot + "Playlist\\" + listName + ".xml";
            string sourcePath = sourceRoot + "Playlist\\" + listName + ".xml";
            //拷贝文件至发布目录
            FilesCopytoPublish(sourcePath, App.mediaRootPath + "\\", publishRoot);
            // An existing published playlist is always deleted and then recopied from the source;
            // when the source is absent, the published copy is still removed and nothing replaces
            // it.
            if (!File.Exists(destPath))
            {
                if (File.Exists(sourcePath))
                {
                    File.Copy(sourcePath, destPath);
                }
            }
            else
            {
                File.Delete(destPath);
                if (File.Exists(sourcePath))
                {
                    File.Copy(sourcePath, destPath);
                }
            }

            //查找播放器配置信息
            string baseDir = AppDomain.CurrentDomain.BaseDirectory;

            // Main mode points the player element at the published media and log folders and plays
            // the published copy of the list, not the editor's copy.
            if (plMain.lb_windowType.Content == "Main")
            {
                App.playWindow.playElement.MediaPath = App.publishMediasPath;
                App.playWindow.playElement.LogPath = App.publishLogsPath;
                App.playWindow.playElement.saveLog = true;

                // Casting to int truncates the window size, so a width of 1280.6 becomes 1280 for
                // both the element and the saved config.
                int h = (int)App.playWindow.Height;
                int w = (int)App.playWindow.Width;
                App.playWindow.playElement.Height = h;
                App.playWindow.playElement.Width = w;
                App.playWindow.playElement.Open(destPath);
                App.playWindow.playElement.Play();

                // With no config file, a complete one is created holding this window's geometry
                // under windowMain and empty placeholders under windowSubtitle.
                if (!File.Exists(baseDir + "PlayerConfig.xml"))
                {
                    XDocument doc = new XDocument(
                      new XDeclaration("1.0", "utf-8", "yes"),
                      new XElement("playerWindow", new XElement("windowMain",
                                                     new XAttribute("left", App.playWindow.Left),
                                                     new XAttribute("top", App.playWindow.Top),
                                                     new XAttribute("width", w),
                                                     new XAttribute("height", h),
                         //App.playWindow.Topmost是获取此窗体是否应显示在所有其他窗口的顶部，未显示默认值是false。
                                                     new XAttribute("topmost", true),
                                                     new XAttribute("rollingSpeed", App.playWindow.playElement.RollingSpeed),
                                                     new XAttribute("currentList", destPath),
                                                     new XAttribute("scheduleName", ""),
                                                     new XAttribute("clockShow", false),
                                                     new XAttribute("numericClockShow", false),
                                                     new XElement("clock", new XAttribute("position", ""), new XAttribute("margin", 5), new XAttribute("size", 100)),
                                                     new XElement("numericClock", new XAttribute("position", ""), new XAttribute("margin", 5), new XAttribute("size", 16))
                                                         ),
                                                         new XElement("windowSubtitle",
                                                         new XAttribute("left", ""),
                                                     new XAttribute("top", ""),
                                                     new XAttribute("width", ""),
                                                     new XAttribute("height", ""),
                                                     new XAttribute("rollingSpeed", ""),
                                                     new XAttribute("currentList", ""),
                                                     new XAttribute("scheduleName", ""),
                                                     new XAttribute("subtitleType", "")
                                                     )
                                            )
                                   );
                    doc.Save(baseDir + "PlayerConfig.xml");
                }
                else
                {
                    // With an existing config, only left, top, width, height and currentList of
                    // windowMain are updated; topmost, speed, clock settings and the
                    // windowSubtitle section keep their stored values.
                    XDocument doc = XDocument.Load(baseDir + "PlayerConfig.xml");
                    IEnumerable<XElement> els = from c in doc.Element("playerWindow").Elements("windowMain")
                                                select c;
                    foreach (XElement el in els)
                    {
                        el.SetAttributeValue("left", App.playWindow.Left);
                        el.SetAttributeValue("top", App.playWindow.Top);
                        el.SetAttributeValue("width", w);
                        el.SetAttributeValue("height", h);
                        el.SetAttributeValue("currentList", destPath);
                    }
                    doc.Save(baseDir + "PlayerConfig.xml");
                }

                //写播放信息playerconfig.xml  Left   Top    Width   Height



            }
            // Subtitle mode first makes sure the config file exists, so the later Load of
            // PlayerConfig.xml in both strip branches always finds a file.
            if (plMain.lb_windowType.Content == "Subtitle")
            {
                // A config created from subtitle mode stores width and height 0 for windowMain,
                // because no main player is sized here.
                if (!File.Exists(baseDir + "PlayerConfig.xml"))
                {
                    XDocument doc = new XDocument(
                          new XDeclaration("1.0", "utf-8", "yes"),
                          new XElement("playerWindow", new XElement("windowMain",
                                                 new XAttribute("left", App.playWindow.Left),
                                                 new XAttribute("top", App.playWindow.Top),
                                                 new XAttribute("width", 0),
                                                 new XAttribute("height", 0),
                        //App.playWindow.Topmost是获取此窗体是否应显示在所有其他窗口的顶部，未显示默认值是false。
                                                 new XAttribute("topmost", true),
                                                 new XAttribute("rollingSpeed", App.playWindow.playElement.RollingSpeed),
                                                 new XAttribute("currentList", destPath),
                                                 new XAttribute("scheduleName", ""),
                                                 new XAttribute("clockShow", false),
                                                 new XAttribute("numericClockShow", false),
                                                 new XElement("clock", new XAttribute("position", ""), new XAttribute("margin", 5), new XAttribute("size", 100)),
                                                 new XElement("numericClock", new XAttribute("position", ""), new XAttribute("margin", 5), new XAttribute("size", 16))
                                                     ),
                                                 new XElement("windowSubtitle",
                                                             new XAttribute("left", ""),
                                                           new XAttribute("top", ""),
                                                           new XAttribute("width", ""),
                                                           new XAttribute("height", ""),
                                                           new XAttribute("rollingSpeed", ""),
                                                           new XAttribute("currentList", ""),
                                                           new XAttribute("scheduleName", ""),
                                                           new XAttribute("subtitleType", "")
                                                           )
                                                )
                                       );
                    doc.Save(baseDir + "PlayerConfig.xml");
                }


                string position = plMain.combBox_WindowPosition.Text;
                // Any position text other than the top label, in either language, is treated as
                // Bottom.
                if (position == "顶部" || position == "Top")
                {
                    position = "Top";
                }
                else
                {
                    position = "Bottom";
                }

                // Exactly one strip is left visible, which is what the pause, resume and play
                // handlers check to choose their target.
                if (position == "Top")
                {
                    App.playWindow.playSubtitleBottem.Visibility = Visibility.Hidden;
                    App.playWindow.playSubtitleTop.Visibility = Visibility.Visible;
                    // The strip height is fixed at 32 and is also the height saved for
                    // windowSubtitle.
                    App.playWindow.playSubtitleTop.Height = 32;
                    App.playWindow.playSubtitleTop.MediaPath = App.publishMediasPath;
                    App.playWindow.playSubtitleTop.LogPath = App.publishLogsPath;
                    //播放速度
                    int speed;
                    // An empty speed box keeps the strip's speed.
                    if (int.TryParse(plMain.text_Speed.Text, out speed)) App.playWindow.playSubtitleTop.RollingSpeed = speed;
                    App.playWindow.playSubtitleTop.Open(destPath);
                    App.playWindow.playSubtitleTop.Play();

                    // Only the windowSubtitle section is rewritten; windowMain keeps whatever the
                    // file already held.
                    XDocument doc = XDocument.Load(baseDir + "PlayerConfig.xml");
                    IEnumerable<XElement> els = from c in doc.Element("playerWindow").Elements("windowSubtitle")
                                                select c;
                    foreach (XElement el in els)
                    {
                        el.SetAttributeValue("left", App.playWindow.Left);
                        el.SetAttributeValue("top", App.playWindow.Top);
                        el.SetAttributeValue("width", App.playWindow.Width);
                        el.SetAttributeValue("height", App.playWindow.playSubtitleTop.Height);
                        el.SetAttributeValue("rollingSpeed", App.playWindow.playSubtitleTop.RollingSpeed);
                        el.SetAttributeValue("currentList", destPath);

                        // subtitleType stores the combo's text as displayed, such as "顶部", not the
                        // normalised "Top" or "Bottom".
                        el.SetAttributeValue("subtitleType", plMain.combBox_WindowPosition.Text);
                    }
                    doc.Save(baseDir + "PlayerConfig.xml");
                }
                else
                {
                    // Mirrors the top branch for the bottom strip, using the same height, paths,
                    // speed rule and config fields.
                    App.playWindow.playSubtitleTop.Visibility = Visibility.Hidden;
                    App.playWindow.playSubtitleBottem.Visibility = Visibility.Visible;
                    App.playWindow.playSubtitleBottem.Height = 32;
                    App.playWindow.playSubtitleBottem.MediaPath = App.publishMediasPath;
                    App.playWindow.playSubtitleBottem.LogPath = App.publishLogsPath;
                    //播放速度
                    int speed;
                    // An empty speed box keeps the strip's speed.
                    if (int.TryParse(plMain.text_Speed.Text, out speed)) App.playWindow.playSubtitleBottem.RollingSpeed = speed;

                    App.playWindow.playSubtitleBottem.Open(destPath);
                    App.playWindow.playSubtitleBottem.Play();


                    XDocument doc = XDocument.Load(baseDir + "PlayerConfig.xml");
                    IEnumerable<XElement> els = from c in doc.Element("playerWindow").Elements("windowSubtitle")
                                                select c;
                    foreach (XElement el in els)
                    {
                        el.SetAttributeValue("left", App.playWindow.Left);
                        el.SetAttributeValue("top", App.playWindow.Top);
                        el.SetAttributeValue("width", App.playWindow.Width);
                        el.SetAttributeValue("height", App.playWindow.playSubtitleBottem.Height);
                        el.SetAttributeValue("rollingSpeed", App.playWindow.playSubtitleBottem.RollingSpeed);
                        el.SetAttributeValue("currentList", destPath);
                        el.SetAttributeValue("subtitleType", plMain.combBox_WindowPosition.Text);
                    }
                    doc.Save(baseDir + "PlayerConfig.xml");

                }

                //写播放信息playerconfig.xml  Left   Top    Width   Height

            }
           
            //取消webapi共享信息
            App.sa.Suspend();
            App.sa.currentListName = "";
            // Any exception raised while building or showing the confirmation is discarded; the
            // files, playback and config have already been handled by this point.
            try
            {
                Win_MessageBox msg = new Win_MessageBox();
                if (App.wm.comb_LanguageType.SelectedIndex == 0)
                {
                    msg.lb_Title.Content = "提示信息";
                    msg.lb_Warning.Visibility = Visibility.Hidden;
                    msg.text_Message.Text = "发布成功！";
                }
                else
                {
                    msg.lb_Title.Content = "Message";
                    msg.lb_Warning.Visibility = Visibility.Hidden;
                    msg.text_Message.Text = "Publish Success!";
                }
                msg.btn_NO.Visibility = Visibility.Hidden;
                msg.btn_Cancel.Visibility = Visibility.Hidden;
                msg.ShowDialog();
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Copies every media file named in a saved playlist from its type folder under
        /// sourceRootPath into the flat Medias folder under destRootPath.
        /// </summary>
        private void FilesCopytoPublish(string path, string sourceRootPath, string destRootPath)
        {
            string mediaPath = ""; //媒体路径地址
            // A missing playlist file means there is nothing to copy, so the method returns
            // without loading anything.
            if (!File.Exists(path))
            { return; }
            //载入MidiaXML
            XDocument doc = XDocument.Load(path);
            //将XML中的数据转成IEnumerable<XElement>对象
            IEnumerable<XElement> els = from c in doc.Element("Playlist").Elements("MediaItem")
                                        select c;
            string mediaType = "";
            string destPathFile = "";
            //读取XML中的信息
            foreach (XElement el in els)
            {
                mediaType = el.Attribute("type").Value.ToString();
                // The type is compared in lower case, so "Image" and "image" both resolve to the
                // Pictures folder.
                switch (mediaType.ToLower())
                {
                    case "video":
                        mediaPath = sourceRootPath + "Video\\" + el.Attribute("fileName").Value.ToString();
                        break;
                    case "image":
                        mediaPath = sourceRootPath + "Pictures\\" + el.Attribute("fileName").Value.ToString();
                        break;
                    case "subtitle":
                        mediaPath = sourceRootPath + "Subtitle\\" + el.Attribute("fileName").Value.ToString();
                        break;
                    case "other":
                        mediaPath = sourceRootPath + "Other\\" + el.Attribute("fileName").Value.ToString();
                        break;
                }
                // All types share one Medias folder, so for example image "a.jpg" goes from
                // sourceRootPath + "Pictures\\a.jpg" to destRootPath + "Medias\\a.jpg".
                destPathFile = destRootPath + "Medias\\" + el.Attribute("fileName").Value.ToString();
                // A file already present in Medias is not overwritten, and a failed copy is
                // swallowed so the remaining items are still processed.
                try
                {
                    //判断媒体文件在发布路径下是否存在如果存在不做处理不存在进行复制操作
                    if (!File.Exists(destPathFile))
                    {
                        File.Copy(mediaPath, destPathFile);
                    }
                    else
                    {
                        continue;
                    }
                }
                catch (Exception)
                {
                }
            }
        }
        //向上移动按钮
        private void btn_MoveUp_Click(object sender, RoutedEventArgs e)
        {
            // Moves the selected item one place up in the collection bound to the list;
            // ObservableCollection.Move raises a change notification, so no rebinding is needed.
            App app = ((App)(Application.Current));
            app.ListFileItems = (ObservableCollection<MediasInfo>)plMain.lv_List.DataContext;
            int currentIndex = plMain.lv_List.SelectedIndex;
            // A negative index means nothing is selected.
            if (currentIndex < 0)
            {
                return;
            }
            int destIndex = 0;
            destIndex = plMain.lv_List.SelectedIndex - 1;
            // Index 0 is clamped to 0, making the Move a no-op; otherwise index 3, for example,
            // moves to 2.
            if (currentIndex == 0)
            {
                destIndex = 0;
            }
            app.ListFileItems.Move(currentIndex, destIndex);
        }
        //向下移动按钮
        private void btn_MoveDown_Click(object sender, RoutedEventArgs e)
        {
            // Moves the selected item one place down in the bound collection, the counterpart of
            // the move-up handler.
            App app = ((App)(Application.Current));
            app.ListFileItems = (ObservableCollection<MediasInfo>)plMain.lv_List.DataContext;
            int currentIndex = plMain.lv_List.SelectedIndex;
            int maxIndex = plMain.lv_List.Items.Count - 1;
            // Returns when nothing is selected or the index lies past the last item.
            if (currentIndex > maxIndex || currentIndex < 0)
            {
                return;
            }
            int destIndex = 0;
            destIndex = plMain.lv_List.SelectedIndex + 1;
            // The last item is clamped to maxIndex, making the Move a no-op; otherwise index 2,
            // for example, moves to 3.
            if (currentIndex == maxIndex)
            {
                destIndex = maxIndex;
            }
            app.ListFileItems.Move(currentIndex, destIndex);
        }
        /// <summary>
        /// In subtitle mode each strip is checked on its own and paused only if visible; any other
        /// window type pauses the main player element.
        /// </summary>
        private void btn_Pause_Click(object sender, RoutedEventArgs e)
        {
            if (plMain.lb_windowType.Content== "Subtitle")
            {
                if (App.playWindow.playSubtitleBottem.Visibility == Visibility.Visible)
                {
                    App.playWindow.playSubtitleBottem.Paulse();
                }
                if (App.playWindow.playSubtitleTop.Visibility == Visibility.Visible)
                {
                    App.playWindow.playSubtitleTop.Paulse();
                }

            }
            else
            {
                // The main player element is acted on only while it is visible.
                if (App.playWindow.playElement.Visibility == Visibility.Visible)
                {
                    App.playWindow.playElement.Paulse();
                }

            }
        }

        /// <summary>
        /// Resumes whichever player is visible, using the same target choice as the pause handler.
        /// </summary>
        private void btn_RePlay_Click(object sender, RoutedEventArgs e)
        {
            if (plMain.lb_windowType.Content == "Subtitle")
            {
                if (App.playWindow.playSubtitleBottem.Visibility == Visibility.Visible)
                {
                    App.playWindow.playSubtitleBottem.Resume();
                }
                if (App.playWindow.playSubtitleTop.Visibility == Visibility.Visible)
                {
                    App.playWindow.playSubtitleTop.Resume();
                }

            }
            else
            {
                if (App.playWindow.playElement.Visibility == Visibility.Visible)
                {
                    App.playWindow.playElement.Resume();
                }

            }
        }

        /// <summary>
        /// Restarts playback on the visible player, using the same target choice as pause and
        /// resume.
        /// </summary>
        private void btn_Play_Click(object sender, RoutedEventArgs e)
        {
            if (plMain.lb_windowType.Content == "Subtitle")
            {
                if (App.playWindow.playSubtitleBottem.Visibility == Visibility.Visible)
                {
                    App.playWindow.playSubtitleBottem.Play();
                }
                if (App.playWindow.playSubtitleTop.Visibility == Visibility.Visible)
                {
                    App.playWindow.playSubtitleTop.Play();
                }

            }
            else
            {
                if (App.playWindow.playElement.Visibility == Visibility.Visible)
                {
                    App.playWindow.playElement.Play();
                }

            }
        }
        /// <summary>
        /// 鼠标进入时做的特效
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Add_MouseEnter(object sender, MouseEventArgs e)
        {
            // The green outer glow shows while the pointer is over the Add button.
            OuterGlowBitmapEffect control = new OuterGlowBitmapEffect();
            control.GlowColor = (Color)ColorConverter.ConvertFromString("Green");
            btn_Add.BitmapEffect = control;
        }

        /// <summary>
        /// 离开时结束特效
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Add_MouseLeave(object sender, MouseEventArgs e)
        {
            // Setting the effect to null removes the glow that the mouse-enter handler added.
            btn_Add.BitmapEffect = null;
        }

        private void Canvas_MouseEnter(object sender, MouseEventArgs e)
        {
            // The handler assumes its sender is a Canvas; ScaleTransform scales about the point
            // (0,0), so the canvas grows 20% to the right and downward.
            Canvas c = sender as Canvas;
            c.RenderTransform = new ScaleTransform(1.2, 1.2);
        }

        private void Canvas_MouseLeave(object sender, MouseEventArgs e)
        {
            Canvas c = sender as Canvas;
            // Transform.Identity restores the canvas to its unscaled size.
            c.RenderTransform = Transform.Identity;
        }
        /// <summary>
        /// Adds a fixed Image item with a 10-second duration and the "random" effect to
        /// app.ListMedias.
        /// </summary>
        private void menu_Hythergraph_Click(object sender, RoutedEventArgs e)
        {
            App app = ((App)(Application.Current));
            MediasInfo item = new MediasInfo()
            {
                FileName = "tm.server",
                Duration = 10,
                EnterEffect = "random",
                FileSourcePath = "",
                FileThumbnailPath = "",
                FileType = "Image",
                Provider = "anyone"
            };
            app.ListMedias.Add(item);
            // Rebinding the list to app.ListMedias means the delete and move handlers, which read
            // DataContext, then act on that collection.
            plMain.lv_List.DataContext = app.ListMedias;
        }
    }
}
