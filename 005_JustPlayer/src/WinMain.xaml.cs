/*
 * Code-behind for the main window of a media player. The left tree groups media folders,
 * playlists, subtitle lists, schedules and subtitle schedules. Names in each tree are kept in the
 * App's shared collections and mirrored into small index XML files under App.treesPath. Each
 * playlist or schedule also has its own XML file, which is loaded when it is selected. Clicking a
 * tree node hides the other right-hand views, shows the matching one and sets lb_Header. Menu
 * handlers drive the separate play window (App.playWindow): they stop its media and subtitle
 * players, show a presentation over it, and later restart them from PlayerConfig.xml.
 */
using GLColorSelector;
using GLDateView;
using GLLocalization;
using JElements;
using JustPlayer.Properties;
using Microsoft.Win32;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Shapes;
using System.Xml.Linq;

namespace JustPlayer
{
    public partial class WinMain : Window
    {
        /// <summary>
        /// 程序窗体类构造函数
        /// </summary>
        public WinMain()
        {
            // The steps run in a fixed order: controls exist first, then the data folders,
            // including treesPath, are created before TreeListScheduleLoad reads the index files
            // from them.
            InitializeComponent();
            // Builds every data folder and writes the two default thumbnail images before any tree
            // file is read.
            AllFoldersInitialize(); 
            // 将播放列表所有播放列表信息与列表相关联
            treePlayList.DataContext = ((App)Application.Current).TreeListItems;
            // Each tree binds to its own App collection: lists and subtitle lists here, schedules
            // and subtitle schedules next. The matching save method later writes that same
            // collection back to disk.
            treeSubtitlePlayList.DataContext = ((App)Application.Current).TreeSubtitleListItems;
            // 将播放日程数据与播放、字幕日程相关联
            treePlayerSchedule.DataContext = ((App)Application.Current).TreeScheduleItems;
            // The trees are bound while their collections are still empty. TreeListScheduleLoad
            // then adds the stored names to these same collection instances.
            treeSubtitleSchedule.DataContext = ((App)Application.Current).TreeSubtitleScheduleItems;

            // 读取左侧列表和日程信息，初始化
            TreeListScheduleLoad();
        }

        /// <summary>
        /// 程序中素材、播放列表、日程等文件保存路径
        /// </summary>
        private void AllFoldersInitialize()
        {
            // Any exception, from a folder or from an image save, is swallowed. Because creation
            // runs in array order, a failure stops the remaining folders and both default images
            // from being made.
            try
            {
                // 数据文件保存目录（包括素材，列表，日程等）
                string[] dirPath = {App.rootPath,
                                    App.mediaRootPath, App.mediaVideoPath,
                                    App.mediaVideoThumbnail, App.mediaPicturePath,
                                    App.mediaPictrueThumbnail, App.mediaSubtitlePath,
                                    App.mediaSubtitleThumbnail, App.treesPath,
                                    App.playListRootPath, App.scheduleRootPath,
                                    App.publishMediasPath, App.publishLogsPath,
                                    App.publishPlaylistPath, App.mediaOtherPath,
                                    App.mediaOtherThumbnail, App.publishSchedulePath};
                // Directory.CreateDirectory also creates missing parent folders, so the order of
                // the array does not matter for nesting. Only the first failure matters, since it
                // ends the loop.
                for (int k = 0; k < dirPath.Length; k++)
                {
                    // Folders that already exist are left alone, so calling this at every start is
                    // harmless to stored media.
                    if (!Directory.Exists(dirPath[k]))
                    {
                        Directory.CreateDirectory(dirPath[k]);
                    }
                }
                // 缩略图文件默认保存
                Properties.Resources.videoDefault.Save(dirPath[1] + @"\VideoDefault.jpg");
                // Both default images go into dirPath[1], the media root. They are written again
                // at every start, replacing any file of the same name.
                Properties.Resources.swfDefault.Save(dirPath[1] + @"\swfDefault.jpg");
            }
            // 当缩略图默认文件保存时出现异常
            catch (Exception)
            {
            }
        }

        // 对X，Y赋值时需要用变量记录左侧列表、日程文字tip旧的坐标值，为左侧列表、日程tip呈现做好准备
        private double poldListX, poldListY, poldScheduleX, poldScheduleY;
        /// <summary>
        /// 主窗口左侧tree标签Media MouseDown事件
        /// </summary>
        private void label_Media_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // The three content views and the screen control are set to Hidden, which keeps their
            // layout space, while the unused text grids below are Collapsed.
            playListView1.Visibility = Visibility.Hidden;
            mediaGallery1.Visibility = Visibility.Hidden;
            playSchedule1.Visibility = Visibility.Hidden;
            screenControl.Visibility = Visibility.Hidden;
            // The header shows the clicked label's own content, so it follows whatever localized
            // text that label holds.
            lb_Header.Content = label_Media.Content;
            // Exactly one of the five text grids is made visible by each of these label handlers.
            // This one shows the media text.
            grid_MediaText.Visibility = Visibility.Visible;
            grid_PlaylistText.Visibility = Visibility.Collapsed;
            grid_ScheduleText.Visibility = Visibility.Collapsed;
            grid_SubtitlelistText.Visibility = Visibility.Collapsed;
            grid_SubtitleScheduleText.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// 主窗口左侧tree标签PlayList MouseDown事件
        /// </summary>
        private void label_PlayList_MouseDown(object sender, MouseButtonEventArgs e)
        {
            playListView1.Visibility = Visibility.Hidden;
            mediaGallery1.Visibility = Visibility.Hidden;
            playSchedule1.Visibility = Visibility.Hidden;
            screenControl.Visibility = Visibility.Hidden;
            // Same pattern as the media label, but only the playlist text grid stays visible.
            lb_Header.Content = label_PlayList.Content;
            grid_MediaText.Visibility = Visibility.Collapsed;
            grid_PlaylistText.Visibility = Visibility.Visible;
            grid_ScheduleText.Visibility = Visibility.Collapsed;
            grid_SubtitlelistText.Visibility = Visibility.Collapsed;
            grid_SubtitleScheduleText.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// 主窗口左侧tree标签 SubtitleList MouseDown事件
        /// </summary>
        private void label_SubtitleList_MouseDown(object sender, MouseButtonEventArgs e)
        {
            playListView1.Visibility = Visibility.Hidden;
            mediaGallery1.Visibility = Visibility.Hidden;
            playSchedule1.Visibility = Visibility.Hidden;
            screenControl.Visibility = Visibility.Hidden;
            // Same pattern, but only the subtitle-list text grid stays visible.
            lb_Header.Content = label_SubtitleList.Content;
            grid_MediaText.Visibility = Visibility.Collapsed;
            grid_PlaylistText.Visibility = Visibility.Collapsed;
            grid_ScheduleText.Visibility = Visibility.Collapsed;
            grid_SubtitlelistText.Visibility = Visibility.Visible;
            grid_SubtitleScheduleText.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// 主窗口左侧tree标签Schedule MouseDown事件
        /// </summary>
        private void label_Schedule_MouseDown(object sender, MouseButtonEventArgs e)
        {
            playListView1.Visibility = Visibility.Hidden;
            mediaGallery1.Visibility = Visibility.Hidden;
            playSchedule1.Visibility = Visibility.Hidden;
            screenControl.Visibility = Visibility.Hidden;
            // Same pattern, but only the schedule text grid stays visible.
            lb_Header.Content = label_Schedule.Content;
            grid_MediaText.Visibility = Visibility.Collapsed;
            grid_PlaylistText.Visibility = Visibility.Collapsed;
            grid_ScheduleText.Visibility = Visibility.Visible;
            grid_SubtitlelistText.Visibility = Visibility.Collapsed;
            grid_SubtitleScheduleText.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// 主窗口左侧tree标签SubtitleSchedule MouseDown事件
        /// </summary>
        private void label_SubtitleSchedule_MouseDown(object sender, MouseButtonEventArgs e)
        {
            playListView1.Visibility = Visibility.Hidden;
            mediaGallery1.Visibility = Visibility.Hidden;
            playSchedule1.Visibility = Visibility.Hidden;
            screenControl.Visibility = Visibility.Hidden;
            // Same pattern, but only the subtitle-schedule text grid stays visible.
            lb_Header.Content = label_SubtitleSchedule.Content;
            grid_MediaText.Visibility = Visibility.Collapsed;
            grid_PlaylistText.Visibility = Visibility.Collapsed;
            grid_ScheduleText.Visibility = Visibility.Collapsed;
            grid_SubtitlelistText.Visibility = Visibility.Collapsed;
            grid_SubtitleScheduleText.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// 主窗口左侧tree标签Screen MouseDown事件
        /// </summary>
        private void label_TreeScreen_MouseDown(object sender, MouseButtonEventArgs e)
        {
            playListView1.Visibility = Visibility.Hidden;
            mediaGallery1.Visibility = Visibility.Hidden;
            playSchedule1.Visibility = Visibility.Hidden;
            // This is the one label handler that shows screenControl instead of hiding it. All
            // five text grids are collapsed, so only the screen control fills the area.
            screenControl.Visibility = Visibility.Visible;
            lb_Header.Content = label_TreeScreen.Content;
            grid_MediaText.Visibility = Visibility.Collapsed;
            grid_PlaylistText.Visibility = Visibility.Collapsed;
            grid_ScheduleText.Visibility = Visibility.Collapsed;
            grid_SubtitlelistText.Visibility = Visibility.Collapsed;
            grid_SubtitleScheduleText.Visibility = Visibility.Collapsed;
        }

        // 使主背景背景图隐藏
        private void BackImageHide()
        {
            // Collapses all five text grids. Every handler that shows a content view (gallery,
            // playlist view, schedule view) calls this afterwards.
            grid_MediaText.Visibility = Visibility.Collapsed;
            grid_PlaylistText.Visibility = Visibility.Collapsed;
            grid_ScheduleText.Visibility = Visibility.Collapsed;
            grid_SubtitlelistText.Visibility = Visibility.Collapsed;
            grid_SubtitleScheduleText.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// 左侧tree视频选择加载视频列表
        /// </summary>
        /// <param name="srcpath">原视频的保存地址</param>
        /// <param name="thumbpath">重命名后的视频截图保存地址</param>
        /// <param name="fileType">文件类型</param>
        /// <param name="fileExtension">视频格式列表</param>
        private void MediasReLoad(string srcpath, string thumbpath, string fileType, string fileExtension)
        {
            // Rebuilds App.MediasInfos from the thumbnail folder, so the gallery lists one entry
            // per thumbnail image.
            string[] medias;
            // 清除界面已经显示的缩略图
            ((App)Application.Current).MediasInfos.Clear(); 
            // 图片格式的信息返回
            string fileExtentionImage = "*.jpg;*.png;*.bmp";
            // The thumbnail scan always uses these three patterns, whatever extension the caller
            // passes. The gallery therefore lists all .jpg thumbnails first, then .png, then .bmp.
            medias = fileExtentionImage.Split(';');
            // A separate GetFiles call is made for each pattern, and the ArrayList gathers the
            // results in pattern order before they are turned into a typed array.
            ArrayList FileArrayList = new ArrayList();
            DirectoryInfo dir = new DirectoryInfo(thumbpath);
            foreach (string m in medias)
            {
                // GetFiles throws if thumbpath does not exist; no exception is caught here or in
                // the leaf handlers that call this method.
                FileArrayList.AddRange(dir.GetFiles(m));
            }
            // Each element in the ArrayList is a FileInfo, so this cast to FileInfo[] succeeds.
            FileInfo[] myfiles = (FileInfo[])FileArrayList.ToArray(typeof(FileInfo));

            // 返回需要显示的文件类型信息（显示到图片列表中）
            for (int i = 0; i < myfiles.Length; i++)
            {
                // Pictures and subtitles keep the thumbnail's own name as FileName and source
                // name. For these types the source file and the thumbnail share a name in
                // different folders.
                MediasInfo m = new MediasInfo();
                // 文件保存的名字
                m.FileName = myfiles[i].Name;
                // 文件的类型
                m.FileType = fileType;
                // 文件上传者
                m.Provider = "Anyone";
                // 文件时长（对图片无效）
                m.Duration = null;
                // 文件源地址（绑定到比例预览控件中的MediaElement的地址）
                m.FileSourcePath = srcpath + @"\" + myfiles[i].Name;
                // 文件显示网格的地址
                m.FileThumbnailPath = thumbpath + @"\" + myfiles[i].Name;
                // 因为视频的缩略图和视频格式不一样，需要单独处理
                if (fileType == "Video" || fileType == "Other")
                {
                    // The thumbnail name less its image extension is the source file name, so
                    // "clip.avi.jpg" gives "clip.avi" and "a.b.avi.jpg" gives "a.b.avi".
                    string mediaName = System.IO.Path.GetFileNameWithoutExtension(myfiles[i].Name);
                    // For video and other files, both the displayed name and the source path drop
                    // the thumbnail's image extension. For example, thumbnail "x.mp4.png" under
                    // VideoThumb points to Video\x.mp4.
                    m.FileName = mediaName;
                    m.FileSourcePath = srcpath + @"\" + mediaName;
                }
                ((App)Application.Current).MediasInfos.Add(m);
            }
        }

        /// <summary>
        /// 播放日程详细日程下拉列表选项初始化
        /// </summary>
        /// <param name="listType">播放列表</param>
        private void ComboBoxInit_PlaySchedule(string listType)
        {
            // 先清除一下列表名称的选项
            App.wsa.listbox_ListNames.Items.Clear();
            // 初始化时将播放列表加到列表名称中
            if (listType.ToLower() == "main")
            {
                // 读取路径下所有播放列表的文件名
                XDocument doc = XDocument.Load(App.treesPath + @"\listTree.xml");
                // Only lists whose type attribute equals listType exactly (case-sensitive) are
                // added. The type checks use "Main" and "Subtitle", the same values the add
                // buttons write.
                var vars = from c in doc.Element("listTree").Elements("list") select c;
                foreach (XElement listElement in vars)
                {
                    // The branch test lowercases listType, but this comparison does not. A caller
                    // must pass "Main" with that casing for main lists to match their stored type.
                    if (string.Equals(listType, listElement.Attribute("type").Value.ToString()))
                    {
                        App.wsa.listbox_ListNames.Items.Add(listElement.Attribute("name").Value.ToString());
                    }
                }
            }
            else
            {
                // 读取路径下所有播放列表的文件名
                XDocument doc = XDocument.Load(App.treesPath + @"\subtitleListTree.xml");
                // Subtitle lists are read from the separate subtitleListTree.xml, which has the
                // same listTree/list layout as the main index.
                var vars = from c in doc.Element("listTree").Elements("list") select c;
                foreach (XElement listElement in vars)
                {
                    // Every list in the subtitle index is tested against listType. With
                    // "Subtitle", this picks the entries that btn_SubListAdd_Click creates.
                    if (string.Equals(listType, listElement.Attribute("type").Value.ToString()))
                    {
                        App.wsa.listbox_ListNames.Items.Add(listElement.Attribute("name").Value.ToString());
                    }
                }
            }
        }

        // 列表和日程清除方法，在列表清除时服务
        private void List_Schedule_Delete(string path)
        {
            // A missing file is simply skipped, so deleting a tree entry whose XML file was never
            // written still succeeds.
            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }

        /// <summary>
        /// These type strings are passed to the rename dialog to say which tree a name came from.
        /// They differ from the ListType/ScheduleType values ("Main", "Subtitle", "Schedule",
        /// "SubSchedule") stored in the tree XML.
        /// </summary>
        private const string listType = "Playlist";
        private const string listSubtitleType = "SubtitleList";
        private const string scheduleType = "Schedule";
        private const string scheduleSubtitleType = "SubtitleSchedule";

        /// <summary>
        /// 主窗口Show后显示的播放列表和播放日程名称
        /// </summary>
        private void TreeListScheduleLoad()
        {
            // Runs once from the constructor. It appends to the App collections without clearing
            // them, and each of the four index files is optional.
            TreeListItem tli;
            // A missing listTree.xml leaves the playlist tree empty. The file is created by
            // TreeListSave the first time a playlist is added.
            if (File.Exists(App.treesPath + @"\listTree.xml"))
            {
                // 重载往App的播放列表类赋值
                XDocument doc = XDocument.Load(App.treesPath + @"\listTree.xml");
                // Each list element needs both a name and a type attribute. If either is missing,
                // Value throws, and nothing here catches it, so window construction fails.
                var vars = from c in doc.Element("listTree").Elements("list") select c;
                foreach (XElement listElement in vars)
                {
                    tli = new TreeListItem();
                    tli.ListName = listElement.Attribute("name").Value.ToString();
                    tli.ListType = listElement.Attribute("type").Value.ToString();
                    ((App)Application.Current).TreeListItems.Add(tli);
                }
            }
            // Subtitle lists use the same listTree/list layout but are kept in their own file and
            // collection.
            if (File.Exists(App.treesPath + @"\subtitleListTree.xml"))
            {
                // 重载往App的播放列表类赋值
                XDocument doc = XDocument.Load(App.treesPath + @"\subtitleListTree.xml");
                var vars = from c in doc.Element("listTree").Elements("list") select c;
                foreach (XElement listElement in vars)
                {
                    tli = new TreeListItem();
                    tli.ListName = listElement.Attribute("name").Value.ToString();
                    tli.ListType = listElement.Attribute("type").Value.ToString();
                    ((App)Application.Current).TreeSubtitleListItems.Add(tli);
                }
            }
            // 重载初始化时日程列表中应该显示的日程名（往App的日程类赋值）
            TreeScheduleItem tsi;
            // Schedule indexes use a scheduleTree root with schedule children. Both schedule kinds
            // share that layout.
            if (File.Exists(App.treesPath + @"\scheduleTree.xml"))
            {
                XDocument docSchedule = XDocument.Load(App.treesPath + @"\scheduleTree.xml");
                var varsSchedule = from c in docSchedule.Element("scheduleTree").Elements("schedule") select c;
                foreach (XElement scheduleElement in varsSchedule)
                {
                    tsi = new TreeScheduleItem();
                    tsi.ScheduleName = scheduleElement.Attribute("name").Value.ToString();
                    tsi.ScheduleType = scheduleElement.Attribute("type").Value.ToString();
                    ((App)Application.Current).TreeScheduleItems.Add(tsi);
                }
            }
            // Subtitle schedules are loaded the same way into TreeSubtitleScheduleItems.
            if (File.Exists(App.treesPath + @"\subtitleScheduleTree.xml"))
            {
                XDocument docSchedule = XDocument.Load(App.treesPath + @"\subtitleScheduleTree.xml");
                var varsSchedule = from c in docSchedule.Element("scheduleTree").Elements("schedule") select c;
                foreach (XElement scheduleElement in varsSchedule) 
                {
                    tsi = new TreeScheduleItem();
                    tsi.ScheduleName = scheduleElement.Attribute("name").Value.ToString();
                    tsi.ScheduleType = scheduleElement.Attribute("type").Value.ToString();
                    ((App)Application.Current).TreeSubtitleScheduleItems.Add(tsi);
                }
            }
        }

        // 将主窗口左侧列表更改保存下来
        private void TreeListSave()
        {
            // The whole index file is rebuilt from the collection and overwrites the old file, so
            // in-memory order and contents become the stored state. An empty collection writes an
            // empty listTree root.
            var doc = new XDocument(
                                    new XDeclaration("1.0", "utf-8", "yes"),
                                        new XElement("listTree",
                                            from c in ((App)Application.Current).TreeListItems
                                            select new XElement("list",
                                                    new XAttribute("name", c.ListName),
                                                    new XAttribute("type", c.ListType))
                                        )
                                   );
            // Makes sure the trees folder exists in case it was removed after startup, since
            // XDocument.Save does not create folders.
            DirCheck(App.treesPath);
            doc.Save(App.treesPath + @"\listTree.xml");
        }

        // 字幕列表保存
        private void TreeSubtitleListSave()
        {
            // Same rebuild-and-overwrite pattern for subtitle lists, using the listTree/list
            // layout read back by TreeListScheduleLoad.
            var doc = new XDocument(
                                    new XDeclaration("1.0", "utf-8", "yes"),
                                        new XElement("listTree",
                                            from c in ((App)Application.Current).TreeSubtitleListItems
                                            select new XElement("list",
                                                    new XAttribute("name", c.ListName),
                                                    new XAttribute("type", c.ListType))
                                        )
                                   );
            DirCheck(App.treesPath);
            doc.Save(App.treesPath + @"\subtitleListTree.xml");
        }

        // 将主窗口左测日程更改保存下来
        private void TreeScheduleSave()
        {
            // 播放日程保存
            var doc = new XDocument(
                                    new XDeclaration("1.0", "utf-8", "yes"),
                                        new XElement("scheduleTree",
                                            from c in ((App)Application.Current).TreeScheduleItems
                                            select new XElement("schedule",
                                                    new XAttribute("name", c.ScheduleName),
                                                    new XAttribute("type", c.ScheduleType))
                                        )
                                    );
            // Schedule names and types are written as scheduleTree/schedule elements, the layout
            // that TreeListScheduleLoad and the delete handlers expect.
            DirCheck(App.treesPath);
            doc.Save(App.treesPath + @"\scheduleTree.xml");
        }

        // 将主窗口左测字幕日程更改保存下来
        private void TreeSubtitleScheduleSave()
        {
            // 字幕日程保存
            var doc1 = new XDocument(
                                    new XDeclaration("1.0", "utf-8", "yes"),
                                        new XElement("scheduleTree",
                                            from c in ((App)Application.Current).TreeSubtitleScheduleItems
                                            select new XElement("schedule",
                                                    new XAttribute("name", c.ScheduleName),
                                                    new XAttribute("type", c.ScheduleType))
                                        )
                                    );
            // Subtitle schedules are saved with the same layout into their own file.
            DirCheck(App.treesPath);
            doc1.Save(App.treesPath + @"\subtitleScheduleTree.xml");
        }

        /// <summary>
        /// 目录检测
        /// </summary>
        private void DirCheck(string path)
        {
            // Creates the folder only when absent. CreateDirectory also builds any missing parent
            // folders.
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
        }

        /// <summary>
        /// 返回需要添加列表的序号
        /// </summary>
        private int Name_List_Schedule_Query(string path, string type, string name, int number)
        {
            // Returns the first suffix, starting at number, for which name+suffix is not already
            // in the index file.
            string[] listNames = null;
            // If the index file is missing, listNames stays null and the method returns 0 below,
            // whatever number was passed in.
            if (File.Exists(path))
            {
                XDocument doc = XDocument.Load(path);
                // Only the exact lowercase "playlist" selects the listTree layout. Any other type
                // string is read as a scheduleTree file.
                if (type == "playlist")
                {
                    try
                    {
                        var vars1 = from c in doc.Element("listTree").Elements("list") select c;
                        // Count() enumerates the query once to size the array, and the foreach
                        // enumerates it again to fill it.
                        listNames = new string[vars1.Count()];
                        int j = 0;
                        foreach (XElement listElement in vars1)
                        {
                            listNames[j] = listElement.Attribute("name").Value.ToString();
                            j++;
                        }
                    }
                    catch (Exception) {}
                }
                else
                {
                    // 读取path下所有列表的文件名，存入listNames字符串
                    var vars2 = from c in doc.Element("scheduleTree").Elements("schedule") select c;
                    // This branch has no try block, so a malformed schedule index throws to the
                    // caller. The playlist branch above swallows such errors and leaves listNames
                    // null.
                    listNames = new string[vars2.Count()];
                    int j = 0;
                    foreach (XElement listElement in vars2)
                    {
                        listNames[j] = listElement.Attribute("name").Value.ToString();
                        j++;
                    }
                }              
            }
            // 与返回的字符串组合（播放列表的时候）
            string nameNew = name + number;
            // listNames 已有名称比较，如果有就name加1，开始序数重算
            if (listNames == null)
                return 0;
            else
            {
                // The loop is a restart scan: each hit bumps the suffix and starts again from the
                // first name. For example, with names NewPlaylist0 and NewPlaylist1 and number 0:
                // "0" matches, restart with 1; "1" matches, restart with 2; no match, so it
                // returns 2.
                for (int i = 0; i < listNames.Length; i++)
                {
                    // compare函数如果是0表示一样，完全匹配
                    if (string.Compare(listNames[i], nameNew) == 0)
                    {
                        // Names are compared ordinally by string.Compare. Only an exact match of
                        // the same prefix and number counts as taken.
                        number++;
                        // Setting i to -1 makes the loop's i++ restart at index 0, so a name
                        // earlier in the array is checked again against the new candidate.
                        i = -1;
                        nameNew = name + number;
                    }
                }
                // Returns only the suffix. The caller adds it to its own prefix, which may be the
                // Chinese one while this scan checked the English base name.
                return number;
            }
        }
        
        /// <summary>
        /// 主窗口左侧播放列表tip MouseMove事件
        /// </summary>
        private void label_PlayList_MouseMove(object sender, MouseEventArgs e)
        {
            // 记录鼠标当前指针坐标，被记录坐标值需要与Label_PlayList_MouseLeave中的坐标值根据实际情况进行相关运算处理
            btn_PlaylistAdd.Visibility = Visibility.Visible;
            // Hovering the playlist label shows its add and delete buttons and records the pointer
            // position relative to the window.
            btn_ListDelete.Visibility = Visibility.Visible;
            // The recorded point is shared with the subtitle-list label handlers, which write the
            // same two fields.
            Point pLocation = e.GetPosition(this);
            poldListX = pLocation.X;
            poldListY = pLocation.Y;
        }

        /// <summary>
        /// 主窗口左侧播放列表tip MouseLeave事件
        /// </summary>
        private void label_PlayList_MouseLeave(object sender, MouseEventArgs e)
        {
            // The leave position is read relative to the window, the same frame as the position
            // stored on MouseMove.
            Point pLocation = e.GetPosition(this);
            double x = pLocation.X;
            double y = pLocation.Y;
            // The test holds when the pointer leaves below the recorded Y or more than one unit
            // above it. For example, with recorded Y 40: leaving at 41 or at 38 is true, at 39.5
            // false.
            if (y > poldListY || y < poldListY - 1)
            {

            }
        }


        /// <summary>
        /// 主窗口左侧播放日程MouseMove事件
        /// </summary>
        private void label_Schedule_MouseMove(object sender, MouseEventArgs e)
        {
            // 记录鼠标当前指针坐标，被记录坐标值需要与Label_PlayList_MouseLeave中的坐标值根据实际情况进行相关运算处理
            btn_ScheduleAdd.Visibility = Visibility.Visible;
            // Hovering the schedule label shows the schedule add and delete buttons and records
            // the pointer into the schedule fields, which the subtitle-schedule label also writes.
            btn_ScheduleDelete.Visibility = Visibility.Visible;
            Point pLocation = e.GetPosition(this);
            poldScheduleX = pLocation.X;
            poldScheduleY = pLocation.Y;
        }

        /// <summary>
        /// 主窗口左侧播放日程MouseLeave事件
        /// </summary>
        private void label_Schedule_MouseLeave(object sender, MouseEventArgs e)
        {
            // Uses the same window-relative frame as label_Schedule_MouseMove.
            Point pLocation = e.GetPosition(this);
            double x = pLocation.X;
            double y = pLocation.Y;
            // Same test as the playlist label, against the last Y recorded by either schedule
            // label's MouseMove.
            if (y > poldScheduleY || y < poldScheduleY - 1)
            {

            }
        }

        /// <summary>
        /// TreePlayList项目选择显示相应的详细列表（字幕和视频详细播放列表不同布局参照PlayListView.xaml中的部分标记）
        /// </summary>
        private void treePlayList_Selected(object sender, RoutedEventArgs e)
        {
            // Any failure while switching or loading is swallowed. The view may then be partly
            // filled, showing items read before the error.
            try
            {
                // Selecting a playlist collapses the screen control, the gallery and the schedule
                // view, so only the playlist view remains.
                screenControl.Visibility = Visibility.Collapsed;
                // 在显示列表之后需要先清除所有列表信息（避免再次显示相应列表的时候发生叠加现象）
                ((App)Application.Current).ListMedias.Clear();
                // The previous list is cleared first so that showing a list again does not stack
                // entries.
                mediaGallery1.Visibility = Visibility.Collapsed;
                playSchedule1.Visibility = Visibility.Collapsed;
                // 新建一个TreeView子项，用来关联项目选择
                System.Windows.Controls.TreeViewItem item = new System.Windows.Controls.TreeViewItem();
                // Selected is a routed event, so e.OriginalSource is the TreeViewItem actually
                // selected. Its Header is the bound TreeListItem, because the tree items are
                // generated from TreeListItems.
                TreeListItem selectItem = (TreeListItem)((System.Windows.Controls.TreeViewItem)e.OriginalSource).Header;
                if (selectItem != null)
                {
                    // 列表的名字
                    string listName = selectItem.ListName;
                    // 主窗口上的列表名称，标明是播放列表还是播放日程
                    lb_Header.Content = selectItem.ListName;                  
                    // 查询列表的类型（字幕或者一般媒体）
                    string playListType = selectItem.ListType;
                    // The list type decides which editor fields the playlist view shows. Main
                    // lists show the enter-effect controls and hide speed and position; subtitle
                    // lists do the reverse. Any other type leaves the controls as they were.
                    switch (playListType)
                    {
                        // "Main" is the ListType that btn_PlaylistAdd_Click writes.
                        case "Main":
                            playListView1.plMain.lb_windowType.Content = "Main";
                            playListView1.plMain.lb_Speed.Visibility = Visibility.Collapsed;
                            playListView1.plMain.text_Speed.Visibility = Visibility.Collapsed;
                            playListView1.plMain.lb_position.Visibility = Visibility.Collapsed;
                            playListView1.plMain.combBox_WindowPosition.Visibility = Visibility.Collapsed;
                            playListView1.plMain.comb_Effect.Visibility = Visibility.Visible;
                            playListView1.plMain.lb_Effect.Visibility = Visibility.Visible;
                            break;
                        // "Subtitle" is the ListType that btn_SubListAdd_Click writes. Both list
                        // kinds share playListRootPath for their files.
                        case "Subtitle":
                            playListView1.plMain.lb_windowType.Content = "Subtitle";
                            playListView1.plMain.lb_Speed.Visibility = Visibility.Visible;
                            playListView1.plMain.text_Speed.Visibility = Visibility.Visible;
                            playListView1.plMain.lb_position.Visibility = Visibility.Visible;
                            playListView1.plMain.combBox_WindowPosition.Visibility = Visibility.Visible;
                            playListView1.plMain.comb_Effect.Visibility = Visibility.Collapsed;
                            playListView1.plMain.lb_Effect.Visibility = Visibility.Collapsed;
                            break;
                        default:
                            break;
                    }
                    // The list name is shown in the view even if its file does not exist yet, as
                    // is the case for a newly added, still-empty list.
                    playListView1.plMain.lb_ListName.Content = selectItem.ListName;
                    // Each list's contents live in a file named after the list, so renaming a list
                    // must also rename this file.
                    string filePath = App.playListRootPath + @"\" + selectItem.ListName + ".xml";
                    int medisDuration = 0;
                    // 当选择的项目是TreeView中存在的列表名称时
                    if (File.Exists(filePath))
                    {
                        // The binding is cleared before a new collection instance is put in
                        // App.ListMedias. The view is then bound again to that instance at the end
                        // of loading.
                        playListView1.plMain.lv_List.DataContext = null;
                        ((App)Application.Current).ListMedias = new ObservableCollection<MediasInfo>();
                        // 重载主窗口添加内容的播放列表以前的记录
                        XDocument docForList = XDocument.Load(filePath);
                        // Each MediaItem needs fileSavedName, type, duration and animation
                        // attributes. A missing one throws and ends loading early.
                        var vars = from c in docForList.Element("Playlist").Elements("MediaItem") select c;
                        foreach (var mediaItem in vars)
                        {
                            MediasInfo listMedias = new MediasInfo();
                            listMedias.FileName = mediaItem.Attribute("fileSavedName").Value.ToString();
                            listMedias.FileType = mediaItem.Attribute("type").Value.ToString();
                            // Duration must be a whole number; int.Parse throws on any other text,
                            // which stops the load.
                            listMedias.Duration = int.Parse(mediaItem.Attribute("duration").Value.ToString());
                            // Index 0 of the language box is Chinese (see
                            // comb_LanguageType_SelectionChanged), so the stored effect key is
                            // shown as its Chinese label. Otherwise the raw key is shown.
                            if (comb_LanguageType.SelectedIndex == 0)
                            {
                                listMedias.EnterEffect = EnterEffectConvert(mediaItem.Attribute("animation").Value.ToString());
                            }
                            else
                            {
                                listMedias.EnterEffect = mediaItem.Attribute("animation").Value.ToString();
                            }
                            // The total is summed as whole seconds from every item's duration,
                            // including items of any type.
                            medisDuration = medisDuration + listMedias.Duration.Value;
                            ((App)Application.Current).ListMedias.Add(listMedias);
                        }
                        // Rebinds the list view to the filled collection and shows the playlist
                        // view over the hidden text grids.
                        playListView1.plMain.lv_List.DataContext = ((App)Application.Current).ListMedias;
                        playListView1.Visibility = Visibility.Visible;
                        BackImageHide();
                    }
                    else
                    {
                        // A list with no file yet shows an empty view. Its total duration stays 0,
                        // shown as 0 minutes 0 seconds.
                        playListView1.plMain.lv_List.DataContext = null;
                        playListView1.Visibility = Visibility.Visible;
                        BackImageHide();
                    }
                    // Splits the total seconds into minutes and remaining seconds. For example,
                    // 125 seconds gives 2 and 5, shown with the Chinese minute and second units.
                    int minutue = medisDuration / 60;
                    int second = medisDuration % 60;
                    playListView1.plMain.lb_totalDuration.Content = minutue + "分" + second + "秒";
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// 当前语言类型转换
        /// </summary>
        /// <param name="enterEffect"></param>
        /// <returns></returns>
        private string EnterEffectConvert(string enterEffect)
        {
            // Maps stored effect keys to Chinese display labels. Any key not listed, including an
            // empty one, is returned unchanged by the default case.
            string enterEffectResult = "";
            // Matching is exact and case-sensitive, so "Alpha" would pass through untranslated.
            switch (enterEffect)
            {
                case "none":
                    enterEffectResult = "无";
                    break;
                case "alpha":
                    enterEffectResult = "淡出";
                    break;
                case "leftEnter":
                    enterEffectResult = "左进右出";
                    break;
                case "rightEnter":
                    enterEffectResult = "右进左出";
                    break;
                case "topEnter":
                    enterEffectResult = "上进下出";
                    break;
                case "bottomEnter":
                    enterEffectResult = "下进上出";
                    break;
                default:
                    enterEffectResult = enterEffect;
                    break;
            }
            return enterEffectResult;
        }

        /// <summary>
        /// 左侧tree播放列表修改与选择选择
        /// </summary>
        private void treePlayList_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The handler only opens the rename dialog; any renaming is done inside
            // Win_TreeModifyName. A right-click that is not on a TextBlock makes the cast throw,
            // and the catch shows nothing.
            try
            {
                // The click position is taken relative to the whole window.
                Point p = e.GetPosition(this);
                // The old name is read from the clicked TextBlock's text, so the click must land
                // on a node's label.
                string oldName = ((TextBlock)e.OriginalSource).Text;
                Win_TreeModifyName wtmn = new Win_TreeModifyName();
                wtmn.textBox_OldName.Text = oldName;
                wtmn.textBox_Type.Text = listType;
                // The dialog's X comes from the click, while its Y is a fixed 100. The point is
                // mapped to screen coordinates through treePlayList, and the other three trees'
                // right-click handlers use the same control.
                Point p2 = treePlayList.PointToScreen(new Point(p.X, 100));
                wtmn.Left = p2.X;
                wtmn.Top = p2.Y;
                // ShowDialog blocks until the rename dialog closes, so the tree is not refreshed
                // here.
                wtmn.ShowDialog();
            }
            catch (Exception){ }
        }

        /// <summary>
        /// Per-window counters used as the starting suffix for new names. They begin at 0 at each
        /// launch and go up by one per add, while Name_List_Schedule_Query skips any suffix already
        /// stored in the matching index file.
        /// </summary>
        private int treeListN = 0, treeSubListN = 0;
        private int treeScheduleN = 0, treeSubScheduleN = 0;

        /// <summary>
        /// 播放列表删除（右侧播放日程不能删除此播放列表日程保留，需要用户手动删除）
        /// </summary>
        private void btn_ListDelete_Click(object sender, RoutedEventArgs e)
        {
            // All errors in the delete flow, such as a missing or malformed listTree.xml, are
            // swallowed, leaving the tree and files as they were at that point.
            try
            {
                System.Windows.Controls.TreeViewItem item = new System.Windows.Controls.TreeViewItem();
                int index = treePlayList.Items.CurrentPosition;
                // The selection is read from the TreeView that contains the playlist node, so
                // whatever item is selected anywhere in that TreeView is what gets cast below.
                System.Windows.Controls.TreeView listSelect = (System.Windows.Controls.TreeView)treePlayList.Parent;
                // With nothing selected, an OK-only message says so and the handler returns before
                // the confirmation step.
                if (listSelect.SelectedItem == null)
                {
                    Win_MessageBox wm = new Win_MessageBox();
                    if (App.wm.comb_LanguageType.SelectedIndex == 0)
                    {
                        wm.lb_Title.Content = "列表删除";
                        wm.text_Message.Text = "请选择列表";
                    }
                    else
                    {
                        wm.lb_Title.Content = "List Delete";
                        wm.text_Message.Text = "Please select the list";
                    }
                    wm.btn_Cancel.Visibility = Visibility.Collapsed;
                    wm.btn_NO.Visibility = Visibility.Collapsed;

                    wm.ShowDialog();
                    return;
                }
                // A confirmation with Yes and No; only the Cancel button is hidden.
                Win_MessageBox win = new Win_MessageBox();
                if (App.wm.comb_LanguageType.SelectedIndex == 0)
                {
                    win.lb_Title.Content = "列表删除";
                    win.text_Message.Text = "确认删除列表吗？";
                }
                else
                {
                    win.lb_Title.Content = "List Delete";
                    win.text_Message.Text = "Do you want to delete this list?";
                }
                win.btn_Cancel.Visibility = Visibility.Collapsed;
                win.ShowDialog();
                // The dialog reports its answer as a string, so the result is compared with the
                // enum name "YES".
                if (win.messageType == MessageType.YES.ToString())
                {
                    // 删除选择的列表(要删除的列表记住先删除)
                    TreeListItem item1 = (TreeListItem)listSelect.SelectedItem;
                    // The name is copied before anything is removed, because it is needed both to
                    // find the XML element and to build the playlist file path.
                    string fileName = item1.ListName;
                    // 从配置xml中删除列表名称（由于删除SelectItem之后SelectItm会意外改变，因此在删除之前记录要删除的列表项目）
                    XDocument docForList = XDocument.Load(App.treesPath + @"\listTree.xml");
                    // The selected name is searched in the stored index, not only in memory. A
                    // name missing from the file leaves both the collection and the files
                    // unchanged.
                    var vars = from c in docForList.Element("listTree").Elements("list") select c;
                    foreach (XElement listElement in vars)
                    {
                        string fileNameHave = listElement.Attribute("name").Value.ToString();
                        // Names are matched exactly, so only an entry with the identical name is
                        // removed.
                        if (fileName == fileNameHave)
                        {
                            // The index entry, the tree item and the list's own XML file are
                            // removed together, and then the updated index is saved.
                            listElement.Remove();
                            ((App)Application.Current).TreeListItems.Remove(item1);
                            // 删除指定播放列表
                            string playListName = App.playListRootPath + @"\" + fileName + ".xml";
                            List_Schedule_Delete(playListName);
                            docForList.Save(App.treesPath + @"\listTree.xml");
                            // The loop stops at the first match. Only one entry is removed even if
                            // the index holds the same name twice, and removing an element while
                            // still iterating its siblings is avoided.
                            break;
                        }
                    }
                }
               
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 主窗口左侧播放列表添加
        /// </summary>
        private void btn_PlaylistAdd_Click(object sender, RoutedEventArgs e)
        {
            // Creates a main playlist with the first free number, adds it to the tree and saves
            // the index at once. The list's own content file does not exist until the list is
            // edited.
            TreeListItem item = new TreeListItem();
            string queryList = App.treesPath + @"\listTree.xml";
            // The free number is searched using the English base name, whichever prefix is shown.
            // For example, with counter 0 and NewPlaylist0 already stored, it returns 1.
            int listName = Name_List_Schedule_Query(queryList, "playlist", "NewPlaylist", treeListN);
            string playListName = "NewPlaylist" + listName;
            // Under Chinese (index 0), the number is kept and only the prefix is swapped for the
            // Chinese label.
            if (comb_LanguageType.SelectedIndex == 0)
            {
                playListName = "播放列表" + listName;
            }
            item.ListName = playListName;
            // "Main" is the type that treePlayList_Selected and ComboBoxInit_PlaySchedule expect
            // for ordinary playlists.
            item.ListType = "Main";
            ((App)Application.Current).TreeListItems.Add(item);
            // The counter goes up by one only. It is not set to the number just used, so the next
            // add starts its search just above the old counter.
            treeListN++;
            // If the node is already open, the new item's generated container is focused.
            // Otherwise expanding the node brings the new entry into view.
            if (treePlayList.IsExpanded)
            {
                System.Windows.Controls.TreeViewItem tvi = treePlayList.ItemContainerGenerator.ContainerFromItem(item) as System.Windows.Controls.TreeViewItem;
                tvi.Focus();
            }
            else
            {
                treePlayList.IsExpanded = true;
            }
            // The whole index is written out, so the new name survives even if the list is never
            // opened.
            TreeListSave();
        }

        /// <summary>
        /// 主窗口tree列表添加字幕播放列表
        /// </summary>
        private void btn_SubListAdd_Click(object sender, RoutedEventArgs e)
        {
            // Same steps as btn_PlaylistAdd_Click, but for subtitle lists, with their own index
            // file, counter and collection.
            TreeListItem item = new TreeListItem();
            string queryList = App.treesPath + @"\subtitleListTree.xml";
            // The subtitle counter and the English base name NewSubtitlelist are checked against
            // subtitleListTree.xml.
            int listName = Name_List_Schedule_Query(queryList, "playlist", "NewSubtitlelist", treeSubListN);
            string playListName = "NewSubtitlelist" + listName;
            if (comb_LanguageType.SelectedIndex == 0)
            {
                playListName = "字幕列表" + listName;
            }
            item.ListName = playListName;
            // "Subtitle" makes treePlayList_Selected show the speed and position fields for this
            // list.
            item.ListType = "Subtitle";
            ((App)Application.Current).TreeSubtitleListItems.Add(item);
            treeSubListN++;
            // The new item is focused or revealed in the subtitle tree in the same way as for
            // playlists.
            if (treeSubtitlePlayList.IsExpanded)
            {
                System.Windows.Controls.TreeViewItem tvi = treeSubtitlePlayList.ItemContainerGenerator.ContainerFromItem(item) as System.Windows.Controls.TreeViewItem;
                tvi.Focus();
            }
            else
            {
                treeSubtitlePlayList.IsExpanded = true;
            }
            TreeSubtitleListSave();
        }

        /// <summary>
        /// 主窗口tree列表字幕MouseMove
        /// </summary>
        private void label_SubtitleList_MouseMove(object sender, MouseEventArgs e)
        {
            // Hovering the subtitle-list label shows its buttons and writes the same recorded
            // point as the playlist label.
            btn_SubListAdd.Visibility = Visibility.Visible;
            btn_SubListDelete.Visibility = Visibility.Visible;
            Point pLocation = e.GetPosition(this);
            poldListX = pLocation.X;
            poldListY = pLocation.Y;
        }

        /// <summary>
        /// 主窗口tree列表字幕MouseLeave
        /// </summary>
        private void label_SubtitleList_MouseLeave(object sender, MouseEventArgs e)
        {
            // Compares the leave position with the point recorded by either list label's
            // MouseMove.
            Point pLocation = e.GetPosition(this);
            //该处用了两个double临时变量x、y，借此不断更新X、Y记录的数值
            double x = pLocation.X;
            double y = pLocation.Y;
            // 删除按钮&&添加按钮隐藏触发条件
            if (y > poldListY || y < poldListY - 1)
            {

            }
        }

        /// <summary>
        /// 删除主窗口字幕播放列表
        /// </summary>
        private void btn_SubListDelete_Click(object sender, RoutedEventArgs e)
        {
            // Same delete flow as btn_ListDelete_Click, for subtitle lists. Errors are swallowed.
            try
            {
                // Unlike the playlist delete, this first collapses the five text grids.
                BackImageHide();
                System.Windows.Controls.TreeViewItem item = new System.Windows.Controls.TreeViewItem();
                int index = treeSubtitlePlayList.Items.CurrentPosition;
                // The selection comes from the TreeView that contains the subtitle-list node.
                System.Windows.Controls.TreeView listSelect = (System.Windows.Controls.TreeView)treeSubtitlePlayList.Parent;
                if (listSelect.SelectedItem == null)
                {
                    Win_MessageBox wm = new Win_MessageBox();
                    if (App.wm.comb_LanguageType.SelectedIndex == 0)
                    {
                        wm.lb_Title.Content = "列表删除";
                        wm.text_Message.Text = "请选择列表";
                    }
                    else
                    {
                        wm.lb_Title.Content = "List Delete";
                        wm.text_Message.Text = "Please select the list";
                    }
                    wm.btn_Cancel.Visibility = Visibility.Collapsed;
                    wm.btn_NO.Visibility = Visibility.Collapsed;

                    wm.ShowDialog();
                    return;
                }
                Win_MessageBox win = new Win_MessageBox();
                if (App.wm.comb_LanguageType.SelectedIndex == 0)
                {
                    win.lb_Title.Content = "列表删除";
                    win.text_Message.Text = "确认删除列表吗？";
                }
                else
                {
                    win.lb_Title.Content = "List Delete";
                    win.text_Message.Text = "Do you want to delete this list?";
                }
                win.btn_Cancel.Visibility = Visibility.Collapsed;
                win.ShowDialog();
                // On Yes, the name is looked up in subtitleListTree.xml, and the list file under
                // playListRootPath is deleted together with the tree item.
                if (win.messageType == MessageType.YES.ToString())
                {
                    // 删除选择的列表(要删除的列表记住先删除)
                    TreeListItem item1 = (TreeListItem)listSelect.SelectedItem;
                    string fileName = item1.ListName;
                    // 从配置xml中删除列表名称
                    XDocument docForList = XDocument.Load(App.treesPath + @"\subtitleListTree.xml");
                    var vars = from c in docForList.Element("listTree").Elements("list") select c;
                    foreach (XElement listElement in vars)
                    {
                        string fileNameHave = listElement.Attribute("name").Value.ToString();
                        if (fileName == fileNameHave)
                        {
                            listElement.Remove();
                            ((App)Application.Current).TreeSubtitleListItems.Remove(item1);
                            // 删除指定播放列表
                            string playListName = App.playListRootPath + @"\" + fileName + ".xml";
                            List_Schedule_Delete(playListName);
                            docForList.Save(App.treesPath + @"\subtitleListTree.xml");
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 字幕播放列表修改与删除选择
        /// </summary>
        private void treeSubtitlePlayList_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Opens the rename dialog for a subtitle list, in the same way as for playlists. A
            // click off a TextBlock is ignored through the catch.
            try
            {
                Point p = e.GetPosition(this);
                string oldName = ((TextBlock)e.OriginalSource).Text;
                Win_TreeModifyName wtmn = new Win_TreeModifyName();
                wtmn.textBox_OldName.Text = oldName;
                // Tells the dialog the name belongs to a subtitle list.
                wtmn.textBox_Type.Text = listSubtitleType;
                // Placed through treePlayList, as in the other three right-click handlers.
                Point p2 = treePlayList.PointToScreen(new Point(p.X, 100));
                wtmn.Left = p2.X;
                wtmn.Top = p2.Y;
                wtmn.ShowDialog();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// 播放日程选择
        /// </summary>
        private void treePlayerSchedule_Selected(object sender, RoutedEventArgs e)
        {
            // Errors while loading the schedule are swallowed. The schedule view is shown only if
            // nothing throws before the end.
            try
            {
                // Collapses the screen control and clears the previous schedule entries so they do
                // not stack.
                screenControl.Visibility = Visibility.Collapsed;
                ((App)Application.Current).ScheduleItems.Clear();
                // 显示日程时将两个播放界面隐藏
                playListView1.Visibility = Visibility.Collapsed;
                mediaGallery1.Visibility = Visibility.Collapsed;
                // As in treePlayList_Selected, the Header of the routed source is the bound
                // TreeScheduleItem.
                TreeScheduleItem selectItem = (TreeScheduleItem)((System.Windows.Controls.TreeViewItem)e.OriginalSource).Header;
                if (selectItem != null)
                {
                    // 日程的名字
                    string scheduleName = selectItem.ScheduleName;
                    // 显示日程名称
                    lb_Header.Content = selectItem.ScheduleName;
                    // 查询日程的类型（字幕日程或者一般播放日程）
                    string scheduleType = selectItem.ScheduleType;
                    // Inside this method, scheduleType is the local copy of the item's type, not
                    // the class constant of the same name. "Schedule" fills the list picker with
                    // main lists, "SubSchedule" with subtitle lists, and any other type leaves the
                    // picker cleared.
                    switch (scheduleType)
                    {
                        case "Schedule":
                            ComboBoxInit_PlaySchedule("Main");
                            break;
                        case "SubSchedule":
                            ComboBoxInit_PlaySchedule("Subtitle");
                            break;
                        default:
                            break;
                    }
                    // The schedule name is shown even when its file does not exist yet.
                    playSchedule1.lb_ScheduleName.Content = selectItem.ScheduleName;
                    // 当被选择的日程存在的时候可以切换成功，对TreeListView赋值
                    string filePath = App.scheduleRootPath + @"\" + selectItem.ScheduleName + ".xml";
                    // Both schedule kinds keep their files under scheduleRootPath, named after the
                    // schedule.
                    if (File.Exists(filePath))
                    {
                        playSchedule1.lv_Schedule.DataContext = null;
                        ((App)Application.Current).ScheduleItems = new ObservableCollection<MediasInfo>();
                        XDocument docForSchedule = XDocument.Load(filePath);
                        // Schedule elements are sorted by their startDate attribute read as
                        // DateTime. A missing or unreadable date throws, and the view is then not
                        // shown.
                        var vars = from c in docForSchedule.Element("playSchedule").Elements("schedule")
                                   select new { c, date = (DateTime)c.Attribute("startDate") }
                            into b
                                   orderby b.date
                                   select b.c;
                        // Counting runs the sorted query once; the foreach runs it again.
                        int sums = vars.Count();
                        foreach (var scheduleElement in vars)
                        {
                            // Only schedules whose start date falls on today's calendar day are
                            // used; the time of day is ignored. Schedules for other days add
                            // nothing, even if they are in the file.
                            string starDate = scheduleElement.Attribute("startDate").Value.ToString();
                            DateTime prjStarTime = DateTime.Parse(starDate);
                            int starDay = prjStarTime.Day;    // 日程起始的某日
                            int starMonth = prjStarTime.Month;
                            int starYear = prjStarTime.Year; // 日程起始的年份
                            int nowDay = DateTime.Now.Day;   // 当前时间的某一日
                            int nowMonth = DateTime.Now.Month;
                            int nowYear = DateTime.Now.Year;
                            // Day, month and year are compared separately, which amounts to
                            // comparing prjStarTime.Date with DateTime.Now.Date.
                            if (starDay == nowDay && starMonth == nowMonth && starYear == nowYear)
                            {
                                // Within a matching schedule, listItems are added in document
                                // order, after the items of earlier-starting schedules for today.
                                foreach (var listItem in scheduleElement.Elements("listItem"))
                                {
                                    MediasInfo mediaSchedule = new MediasInfo();
                                    // The MediasInfo fields are reused: Provider holds the item's
                                    // start time text and FileName holds the list name to play.
                                    mediaSchedule.Provider = listItem.Attribute("startTime").Value.ToString();
                                    mediaSchedule.FileName = listItem.Attribute("listName").Value.ToString();
                                    ((App)Application.Current).ScheduleItems.Add(mediaSchedule);
                                }
                            }
                        }
                        // Binds the view to the newly built collection, which is empty if no
                        // schedule starts today.
                        playSchedule1.lv_Schedule.DataContext = ((App)Application.Current).ScheduleItems;
                    }
                    else
                    {
                        // A schedule without a file shows an empty view.
                        playSchedule1.lv_Schedule.DataContext = null;
                    }
                }
                // 将播放日程进行显示，静态布局，只需要设置Visbility属性
                playSchedule1.Visibility = Visibility.Visible;
                // Reached for any selection, even when the Header is not a schedule item, so the
                // schedule view always replaces the text grids here.
                BackImageHide();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// 左侧tree播放日程修改与删除选择
        /// </summary>
        private void treePlayerSchedule_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Opens the rename dialog for a play schedule; as with lists, a click off a TextBlock
            // is ignored.
            try
            {
                Point p = e.GetPosition(this);
                string oldName = ((TextBlock)e.OriginalSource).Text;
                Win_TreeModifyName wtmn = new Win_TreeModifyName();
                wtmn.textBox_OldName.Text = oldName;
                // Here the name refers to the class constant "Schedule", because no local of that
                // name is declared in this method.
                wtmn.textBox_Type.Text = scheduleType;
                Point p2 = treePlayList.PointToScreen(new Point(p.X, 100));
                wtmn.Left = p2.X;
                wtmn.Top = p2.Y;
                wtmn.ShowDialog();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// 播放日程清除
        /// </summary>
        private void btn_ScheduleDelete_Click(object sender, RoutedEventArgs e)
        {
            // Deletes the selected play schedule after confirmation. Unlike list deletion, an
            // empty selection returns silently with no message.
            try
            {
                System.Windows.Controls.TreeViewItem item = new System.Windows.Controls.TreeViewItem();
                int index = treePlayList.Items.CurrentPosition;
                // The selection is read from the TreeView that contains the play-schedule node.
                System.Windows.Controls.TreeView scheduleSelect = (System.Windows.Controls.TreeView)treePlayerSchedule.Parent;
                if (scheduleSelect.SelectedItem == null)
                {
                    return;
                }           
                // The confirmation keeps Yes and No and hides Cancel.
                Win_MessageBox win = new Win_MessageBox();
                if (App.wm.comb_LanguageType.SelectedIndex == 0)
                {
                    win.lb_Title.Content = "日程删除";
                    win.text_Message.Text = "确认删除日程吗？";
                }
                else
                {
                    win.lb_Title.Content = "Schedule Delete";
                    win.text_Message.Text = "Do you want to delete this schedule?";
                }
                win.btn_Cancel.Visibility = Visibility.Collapsed;
                win.ShowDialog();
                // On Yes, the schedule's index entry, its tree item and its XML file are removed,
                // and scheduleTree.xml is saved.
                if (win.messageType == MessageType.YES.ToString())
                {
                    // 删除选择的日程(要删除的日程记住先删除)
                    TreeScheduleItem item1 = (TreeScheduleItem)scheduleSelect.SelectedItem;
                    string fileName = item1.ScheduleName;
                    // 从配置xml中删除日程名称
                    XDocument docForList = XDocument.Load(App.treesPath + @"\scheduleTree.xml");
                    // The name is matched exactly, and the loop stops at the first match, as in
                    // the list deletes.
                    var vars = from c in docForList.Element("scheduleTree").Elements("schedule") select c;
                    foreach (XElement scheduleElement in vars)
                    {
                        string fileNameHave = scheduleElement.Attribute("name").Value.ToString();
                        if (fileName == fileNameHave)
                        {
                            // The XML entry is removed before the collection item, and the index
                            // is saved after the file is deleted. An exception in between leaves
                            // the index file unsaved.
                            scheduleElement.Remove();
                            ((App)Application.Current).TreeScheduleItems.Remove(item1);
                            // 删除指定播放日程
                            string scheduleName = App.scheduleRootPath + @"\" + fileName + ".xml";
                            List_Schedule_Delete(scheduleName);
                            docForList.Save(App.treesPath + @"\scheduleTree.xml");
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {
                return;
            }
        }

        /// <summary>
        /// 主窗口tree列表日程添加
        /// </summary>
        private void btn_ScheduleAdd_Click(object sender, RoutedEventArgs e)
        {
            // Same flow as playlist creation, for play schedules. The schedule file itself is
            // created elsewhere when the schedule is edited.
            TreeScheduleItem item = new TreeScheduleItem();
            string queryPath = App.treesPath + @"\scheduleTree.xml";
            // Any type string other than "playlist" makes the query read scheduleTree/schedule
            // elements, so "schedule" works here.
            int listName = Name_List_Schedule_Query(queryPath, "schedule", "NewPlaySchedule", treeScheduleN);
            string scheduleName = "NewPlaySchedule" + listName;
            if (comb_LanguageType.SelectedIndex == 0)
            {
                scheduleName = "播放日程" + listName;
            }
            item.ScheduleName = scheduleName;
            // "Schedule" is the type that treePlayerSchedule_Selected maps to main lists.
            item.ScheduleType = "Schedule";
            ((App)Application.Current).TreeScheduleItems.Add(item);
            // Increments the schedule counter by one for the next add.
            treeScheduleN++;
            if (treePlayerSchedule.IsExpanded)
            {
                System.Windows.Controls.TreeViewItem tvi = treePlayerSchedule.ItemContainerGenerator.ContainerFromItem(item) as System.Windows.Controls.TreeViewItem;
                tvi.Focus();
            }
            else
            {
                treePlayerSchedule.IsExpanded = true;
            }
            TreeScheduleSave();
        }

        /// <summary>
        /// 字幕日程添加
        /// </summary>
        private void btn_SubtitleScheduleAdd_Click(object sender, RoutedEventArgs e)
        {
            // Same flow for subtitle schedules, with their own index file, counter and collection.
            TreeScheduleItem item = new TreeScheduleItem();
            string queryPath = App.treesPath + @"\subtitleScheduleTree.xml";
            // The English base name NewSubtitleSchedule is checked against
            // subtitleScheduleTree.xml.
            int listName = Name_List_Schedule_Query(queryPath, "schedule", "NewSubtitleSchedule", treeSubScheduleN);
            string scheduleName = "NewSubtitleSchedule" + listName;
            if (comb_LanguageType.SelectedIndex == 0)
            {
                scheduleName = "字幕日程" + listName;
            }
            item.ScheduleName = scheduleName;
            // "SubSchedule" is the type that treePlayerSchedule_Selected maps to subtitle lists.
            item.ScheduleType = "SubSchedule";
            ((App)Application.Current).TreeSubtitleScheduleItems.Add(item);
            treeSubScheduleN++;
            if (treeSubtitleSchedule.IsExpanded)
            {
                System.Windows.Controls.TreeViewItem tvi = treeSubtitleSchedule.ItemContainerGenerator.ContainerFromItem(item) as System.Windows.Controls.TreeViewItem;
                tvi.Focus();
            }
            else
            {
                treeSubtitleSchedule.IsExpanded = true;
            }
            TreeSubtitleScheduleSave();
        }

        /// <summary>
        /// 清除左侧tree字幕播放日程
        /// </summary>
        private void btn_SubtitleScheduleDelete_Click(object sender, RoutedEventArgs e)
        {
            // Deletes the selected subtitle schedule after confirmation, returning silently if
            // nothing is selected. Errors are swallowed.
            try
            {
                System.Windows.Controls.TreeViewItem item = new System.Windows.Controls.TreeViewItem();
                int index = treePlayList.Items.CurrentPosition;
                // The selection comes from the TreeView that contains the subtitle-schedule node.
                System.Windows.Controls.TreeView scheduleSelect = (System.Windows.Controls.TreeView)treeSubtitleSchedule.Parent;
                // With no selection, nothing is shown and nothing is removed.
                if (scheduleSelect.SelectedItem == null)
                {
                    return;
                }
                Win_MessageBox win = new Win_MessageBox();
                if (App.wm.comb_LanguageType.SelectedIndex == 0)
                {
                    win.lb_Title.Content = "日程删除";
                    win.text_Message.Text = "确认删除日程吗？";
                }
                else
                {
                    win.lb_Title.Content = "Schedule Delete";
                    win.text_Message.Text = "Do you want to delete this schedule?";
                }
                win.btn_Cancel.Visibility = Visibility.Collapsed;
                win.ShowDialog();
                if (win.messageType == MessageType.YES.ToString())
                {
                    // 删除选择的日程(要删除的日程记住先删除)
                    TreeScheduleItem item1 = (TreeScheduleItem)scheduleSelect.SelectedItem;
                    string fileName = item1.ScheduleName;
                    // 从配置xml中删除日程名称
                    XDocument docForList = XDocument.Load(App.treesPath + @"\subtitleScheduleTree.xml");
                    var vars = from c in docForList.Element("scheduleTree").Elements("schedule") select c;
                    foreach (XElement scheduleElement in vars)
                    {
                        string fileNameHave = scheduleElement.Attribute("name").Value.ToString();
                        if (fileName == fileNameHave)
                        {
                            scheduleElement.Remove();
                            ((App)Application.Current).TreeSubtitleScheduleItems.Remove(item1);
                            // 删除指定字幕日程
                            string scheduleName = App.scheduleRootPath + @"\" + fileName + ".xml";
                            // The file is deleted from scheduleRootPath, the same folder used for
                            // play schedules. The subtitle index is then saved.
                            List_Schedule_Delete(scheduleName);
                            docForList.Save(App.treesPath + @"\subtitleScheduleTree.xml");
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// 左侧tree字幕播放日程修改与删除选择
        /// </summary>
        private void treeSubtitleSchedule_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Opens the rename dialog for a subtitle schedule, positioned through treePlayList
            // like the others.
            try
            {
                Point p = e.GetPosition(this);
                string oldName = ((TextBlock)e.OriginalSource).Text;
                Win_TreeModifyName wtmn = new Win_TreeModifyName();
                wtmn.textBox_OldName.Text = oldName;
                // Tells the dialog the name belongs to a subtitle schedule.
                wtmn.textBox_Type.Text = scheduleSubtitleType;
                Point p2 = treePlayList.PointToScreen(new Point(p.X, 100));
                wtmn.Left = p2.X;
                wtmn.Top = p2.Y;
                wtmn.ShowDialog();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// 左侧tree字幕播放日程MouseLeave
        /// </summary>
        private void label_SubtitleSchedule_MouseLeave(object sender, MouseEventArgs e)
        {
            // Compares the leave position with the schedule point shared by both schedule labels.
            Point pLocation = e.GetPosition(this);
            //该处用了两个double临时变量x、y，借此不断更新X、Y记录的数值
            double x = pLocation.X;
            double y = pLocation.Y;
            // 删除按钮&&添加按钮隐藏触发条件
            if (y > poldScheduleY || y < poldScheduleY - 1)
            {

            }
        }

        /// <summary>
        /// 左侧tree字幕播放日程MouseMove
        /// </summary>
        private void label_SubtitleSchedule_MouseMove(object sender, MouseEventArgs e)
        {
            // 记录鼠标当前指针坐标，被记录坐标值需要与Label_PlayList_MouseLeave中的坐标值根据实际情况进行相关运算处理
            btn_SubtitleScheduleAdd.Visibility = Visibility.Visible;
            // Shows the subtitle schedule's buttons and records the pointer into the same schedule
            // fields as label_Schedule_MouseMove.
            btn_SubtitleScheduleDelete.Visibility = Visibility.Visible;
            Point pLocation = e.GetPosition(this);
            poldScheduleX = pLocation.X;
            poldScheduleY = pLocation.Y;
        }

        /// <summary>
        /// 主窗口menu按钮关于点击
        /// </summary>
        private void menu_About_Click(object sender, RoutedEventArgs e)
        {
            // Opens the About window modally over the main window.
            Win_About ab = new Win_About();
            ab.ShowDialog();
        }

        /// <summary>
        /// 主窗口文件右键菜单ppt播放点击事件
        /// </summary>
        private void menu_PPTPlaying_Click(object sender, RoutedEventArgs e)
        {
            // Any failure, such as an invalid file path for the Uri, is swallowed. The menu states
            // then stay as they were.
            try
            {
                // The file picker is owned by App.wm and shown modally. Its list's selected item
                // is the path to open.
                GLFilesSelect filesSelect = new GLFilesSelect();
                filesSelect.Owner = App.wm;
                filesSelect.ShowDialog();
                // Nothing is stopped or opened unless the picker returns a selection.
                if (filesSelect.list.SelectedItem != null && filesSelect.list.SelectedItem != "")
                {
                    // Main playback stops before the presentation opens. Each subtitle band that
                    // is visible is stopped and its flag set (the others' cleared), so
                    // menu_PPTStop_Click restarts only those bands.
                    App.playWindow.playElement.Stop();
                    // Both flags are reset first, so they reflect only the bands that are visible
                    // right now.
                    IsSubtitleTopVisible = false;
                    IsSubtitleBottemVisible = false;
                    if (App.playWindow.playSubtitleTop.Visibility == Visibility.Visible)
                    { 
                        App.playWindow.playSubtitleTop.Stop();
                        IsSubtitleTopVisible = true;
                    }
                    if (App.playWindow.playSubtitleBottem.Visibility == Visibility.Visible)
                    { 
                        App.playWindow.playSubtitleBottem.Stop();
                        IsSubtitleBottemVisible = true;
                    }
                    // The selected item's text is used as an absolute path. A relative path makes
                    // the Uri constructor throw, and the catch ends the handler.
                    string pptPath = filesSelect.list.SelectedItem.ToString();
                    // The presentation is shown in a WebBrowser hosted in the play window through
                    // winFormHost.
                    App.playWindow.webBrowserPPT.Navigate(new Uri(pptPath));
                    // Negative offsets of pptBorder push the browser's edges past the host, so a
                    // border of that width is cut off on each side.
                    App.playWindow.webBrowserPPT.Left = -pptBorder;
                    App.playWindow.webBrowserPPT.Top = -pptBorder;
                    // Size grows by twice the border, plus 20 extra in width. For example, with
                    // pptBorder 10 and a 1920×1080 play window: Left and Top -10, Width 1960,
                    // Height 1100.
                    App.playWindow.webBrowserPPT.Width = (int)App.playWindow.Width + 20 + 2 * pptBorder;
                    App.playWindow.webBrowserPPT.Height = (int)App.playWindow.Height + 2 * pptBorder;
                    // Shows the hosted browser over the play window's own content.
                    App.playWindow.winFormHost.Visibility = Visibility.Visible;
                    ((MenuItem)sender).IsEnabled = false;
                    // The play and stop items alternate, so a presentation cannot be started twice
                    // without being stopped.
                    menu_PPTStop.IsEnabled = true;
                }
            }
            catch { }        
        }
        /// <summary>
        /// Set by menu_PPTPlaying_Click to record which subtitle bands were visible.
        /// menu_PPTStop_Click reads them to decide which bands to restart.
        /// </summary>
        private bool IsSubtitleTopVisible = false;
        private bool IsSubtitleBottemVisible = false;

        /// <summary>
        /// 主窗口文件右键菜单ppt播放结束点击事件
        /// </summary>
        private void menu_PPTStop_Click(object sender, RoutedEventArgs e)
        {
            // Navigating to about:blank unloads the presentation before the host is hidden.
            App.playWindow.webBrowserPPT.Navigate("about:blank");
            App.playWindow.winFormHost.Visibility = Visibility.Collapsed;
            ((MenuItem)sender).IsEnabled = false;
            // Re-enables the play item and disables this one, the reverse of
            // menu_PPTPlaying_Click.
            menu_PPTPlaying.IsEnabled = true;

            // 重新载入媒体和字幕，直接读取配置文件，如果没有那就为空
            string currentPath = AppDomain.CurrentDomain.BaseDirectory;
            // Playback resumes only from PlayerConfig.xml in the application's base folder. If
            // that file is absent, both the main player and the subtitle bands stay stopped.
            if (File.Exists(currentPath + @"PlayerConfig.xml"))
            {
                XDocument doc = XDocument.Load(currentPath + @"PlayerConfig.xml");
                // Each windowMain element resets the main player's media and log folders, turns
                // logging on, and reopens its currentList if that file exists.
                var vars = from c in doc.Element("playerWindow").Elements("windowMain") select c;
                foreach (XElement e1 in vars)
                {
                    // currentList must be a full path: it is checked with File.Exists and passed
                    // to Open as it is.
                    string currentList = e1.Attribute("currentList").Value;
                    App.playWindow.playElement.MediaPath = App.publishMediasPath;
                    App.playWindow.playElement.LogPath = App.publishLogsPath;
                    App.playWindow.playElement.saveLog = true; 
                    // A list path that no longer exists leaves the player configured but not
                    // playing.
                    if (File.Exists(currentList))
                    {
                        App.playWindow.playElement.Open(currentList);
                        App.playWindow.playElement.Play();
                    }
                }
                // Each windowSubtitle element is applied to whichever bands were visible when the
                // presentation started.
                var vars1 = from c in doc.Element("playerWindow").Elements("windowSubtitle") select c;
                foreach (XElement element in vars1)
                {
                    string currentList = element.Attribute("currentList").Value;
                    string subtitleType = element.Attribute("subtitleType").Value;
                    // If both flags are set, this band is opened first, and the bottom branch
                    // below then collapses it. The bottom band ends up as the visible one.
                    if (IsSubtitleTopVisible)
                    {
                        App.playWindow.playSubtitleBottem.Visibility = Visibility.Collapsed;
                        App.playWindow.playSubtitleTop.Visibility = Visibility.Visible;
                        App.playWindow.playSubtitleTop.MediaPath = App.publishMediasPath;
                        App.playWindow.playSubtitleTop.LogPath = App.publishLogsPath;
                        if (File.Exists(currentList))
                        {
                            App.playWindow.playSubtitleTop.Open(currentList);
                            App.playWindow.playSubtitleTop.Play();
                        }
                    }
                    // Both bands use the same currentList from the config element; only the band's
                    // visibility differs.
                    if (IsSubtitleBottemVisible)
                    {
                        App.playWindow.playSubtitleBottem.Visibility = Visibility.Visible;
                        App.playWindow.playSubtitleTop.Visibility = Visibility.Collapsed;
                        App.playWindow.playSubtitleBottem.MediaPath = App.publishMediasPath;
                        App.playWindow.playSubtitleBottem.LogPath = App.publishLogsPath;
                        if (File.Exists(currentList))
                        {
                            App.playWindow.playSubtitleBottem.Open(currentList);
                            App.playWindow.playSubtitleBottem.Play();
                        }
                    }
                } 
            } 
        }

        /// <summary>
        /// PPT边框菜单项点击
        /// </summary>
        private void menu_PPTEnlarge_Click(object sender, RoutedEventArgs e) { }

        /// <summary>
        /// 键盘事件，判定输入为数字和回退键
        /// </summary>
        private void textBox_PPTEnlarge_KeyDown(object sender, KeyEventArgs e)
        {
            // Key filtering is delegated to the shared TextBoxNumeric helper.
            TextBoxNumeric.textBoxKeyDown(sender, e);
        }

        /// <summary>
        /// 输入后对数字的要求：判定范围是否在0-500内
        /// </summary>
        private void textBox_PPTEnlarge_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The helper receives 500 as the upper limit for the border value.
            TextBoxNumeric.textBoxTextChanged(sender, e, 500);
        }
        /// <summary>
        /// 调整相应窗口的大小
        /// </summary>
        private void btn_PPTEnlargeEnable_Click(object sender, RoutedEventArgs e)
        {
            // Unchecks the option box and takes the typed value as the border for the next
            // presentation. The box must hold a whole number, or int.Parse throws.
            checkBox_PPTEnlarge.IsChecked = false;
            // Takes effect only when menu_PPTPlaying_Click next runs; a presentation already on
            // screen keeps its size.
            pptBorder = int.Parse(textBox_PPTEnlarge.Text);
        }

        /// <summary>
        /// 窗口还原按钮事件函数
        /// </summary>
        private void btn_NormalWindow_Click(object sender, RoutedEventArgs e)
        {
            // Acts only on a maximized window. In any other state the click does nothing.
            if (WindowState == WindowState.Maximized)
            {
                WindowState = WindowState.Normal;
                Rectangle rect = new Rectangle();
                System.Windows.Forms.Screen s = System.Windows.Forms.Screen.PrimaryScreen;
                System.Drawing.Rectangle r = s.Bounds;
                // Places the restored window 400 left and 300 up from the primary screen's
                // bottom-right corner. For example, on a 1920×1080 screen, Left is 1520 and Top is
                // 780.
                Left = r.Width - 400;
                Top = r.Height - 300;
            } 
        }      
        /// <summary>
        /// Border width in units trimmed from each side of the presentation. It starts at 0, so by
        /// default the browser only adds 20 to the width.
        /// </summary>
        private int pptBorder = 0;
        // 关闭按钮样式初始化
        private void btn_windowColse_MouseEnter(object sender, MouseEventArgs e)
        {
            // A red outer glow marks the close button while the pointer is over it; MouseLeave
            // removes it.
            OuterGlowBitmapEffect outerEffect = new OuterGlowBitmapEffect();
            outerEffect.GlowColor = (System.Windows.Media.Color)ColorConverter.ConvertFromString("Red");
            btn_windowColse.BitmapEffect = outerEffect;
        }

        // 关闭按钮样式初始化
        private void btn_windowColse_MouseLeave(object sender, MouseEventArgs e)
        {
            // Setting the effect to null removes the glow completely.
            btn_windowColse.BitmapEffect = null;
        }
        // 关闭按钮绑定事件
        private void btn_windowColse_Click(object sender, RoutedEventArgs e)
        {
            // Closing fires Window_Closed, which also ends the helper process and the play window.
            this.Close();
        }

        // 主窗口移动按钮点击事件函数，切换是否可以重设界面大小
        private void btn_windowMove_Click(object sender, RoutedEventArgs e)
        {
            // Only NoResize and CanResize are swapped; any other ResizeMode is left unchanged by
            // the click.
            if (ResizeMode == ResizeMode.NoResize)
            {
                ResizeMode = ResizeMode.CanResize;
            }
            else if (ResizeMode == ResizeMode.CanResize)
            {
                ResizeMode = ResizeMode.NoResize;
            }
        }

        // 英文||中文切换语言
        private void comb_LanguageType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The same index 0 means Chinese throughout this window: new names, effect labels and
            // message texts all test SelectedIndex == 0.
            string controlStyleLanguage = "";
            if (comb_LanguageType.SelectedIndex == 0)
            {
                controlStyleLanguage = "zh-CN";
            }
            else
            { 
                controlStyleLanguage = "en-US";
            }
            // Sets the UI culture on the GLLocalization manager used for localized text.
            LocalizationManager.UICulture = new CultureInfo(controlStyleLanguage);
        }

        // Window鼠标按下拖动
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove must run while the left button is down, which holds because only this
            // MouseLeftButtonDown handler calls it.
            DragMove();
        }

        // 窗口关闭时关闭子窗口
        private void Window_Closed(object sender, EventArgs e)
        {
            // Ends App.process only if it is still running, then closes the play window so nothing
            // stays open after the main window closes.
            if (!App.process.HasExited)
            {
                App.process.Kill();
            }
            // Closing the play window is done unconditionally, so App.playWindow must exist at
            // this point.
            App.playWindow.Close();
        }

        // 视频选择函数（通过重载MediaGallery中显示的视频缩略图来实现，并且保证路径现在视频缩略图中的视频源文件路径）
        private void leaf_Media_Video_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Video thumbnails and sources sit in parallel folders under
            // MediaGallery.mediasDBRoot. MediasReLoad strips the thumbnail extension to find each
            // source.
            string thumbpath = "";
            thumbpath = MediaGallery.mediasDBRoot + @"\VideoThumb";
            string srcpath = MediaGallery.mediasDBRoot + @"\Video";
            // The gallery is refilled before it is shown. The add button is shown and the subtitle
            // editor button hidden.
            MediasReLoad(srcpath, thumbpath, "Video", "*.avi");
            mediaGallery1.Visibility = Visibility.Visible;
            playListView1.Visibility = Visibility.Hidden;
            playSchedule1.Visibility = Visibility.Hidden;
            mediaGallery1.btn_MediaAdd.Visibility = Visibility.Visible;
            mediaGallery1.btn_Subtitle_Editor.Visibility = Visibility.Collapsed;
            screenControl.Visibility = Visibility.Collapsed;
            BackImageHide();
            // App.AppFileType records which media kind the gallery currently shows, for code that
            // adds media.
            App.AppFileType = "Video";
            lb_Header.Content = leaf_Media_Video.Header;
        }

        // 图片选择函数（通过重载MediaGallery中显示的缩略图来实现）
        private void leaf_Media_Picture_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Picture sources live in the "Pictures" folder, and their thumbnails keep the same
            // file names as the sources.
            string thumbpath = "";
            thumbpath = MediaGallery.mediasDBRoot + @"\PictureThumb";
            string srcpath = MediaGallery.mediasDBRoot + @"\Pictures";
            // Reloads the gallery as "Image"; the type string sets each entry's FileType.
            MediasReLoad(srcpath, thumbpath, "Image", "*.jpg");
            mediaGallery1.Visibility = Visibility.Visible;
            playListView1.Visibility = Visibility.Hidden;
            playSchedule1.Visibility = Visibility.Hidden;
            mediaGallery1.btn_MediaAdd.Visibility = Visibility.Visible;
            mediaGallery1.btn_Subtitle_Editor.Visibility = Visibility.Collapsed;
            screenControl.Visibility = Visibility.Collapsed;
            BackImageHide();
            App.AppFileType = "Image";
            lb_Header.Content = leaf_Media_Picture.Header;
        }

        // 字幕添加
        private void leaf_Media_Subtitle_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Subtitles use their own thumbnail and source folders. This is the only media kind
            // that shows the subtitle editor button.
            string thumbpath = "";
            thumbpath = MediaGallery.mediasDBRoot + @"\SubtitleThumb";
            string srcpath = MediaGallery.mediasDBRoot + @"\Subtitle";
            MediasReLoad(srcpath, thumbpath, "Subtitle", "*.jpg");
            mediaGallery1.Visibility = Visibility.Visible;
            playListView1.Visibility = Visibility.Hidden;
            playSchedule1.Visibility = Visibility.Hidden;
            mediaGallery1.btn_MediaAdd.Visibility = Visibility.Visible;
            // 当右窗口是字幕的时候需要再显示字幕编辑器图标
            mediaGallery1.btn_Subtitle_Editor.Visibility = Visibility.Visible;
            screenControl.Visibility = Visibility.Collapsed;
            BackImageHide();
            App.AppFileType = "Subtitle";
            lb_Header.Content = leaf_Media_Subtitle.Header;
        }

        // 其他选择函数（通过重载MediaGallery中显示的缩略图来实现，并且保证路径现在缩略图中的源文件路径）
        private void leaf_Media_Other_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // "Other" files are handled like video: each thumbnail name minus its image extension
            // gives the source file in the Other folder.
            string thumbpath = "";
            thumbpath = MediaGallery.mediasDBRoot + @"\OtherThumb";
            string srcpath = MediaGallery.mediasDBRoot + @"\Other";
            // Passing "Other" makes MediasReLoad strip the thumbnail extension, as it does for
            // video.
            MediasReLoad(srcpath, thumbpath, "Other", "*.jpg");
            mediaGallery1.Visibility = Visibility.Visible;
            playListView1.Visibility = Visibility.Hidden;
            playSchedule1.Visibility = Visibility.Hidden;
            mediaGallery1.btn_MediaAdd.Visibility = Visibility.Visible;
            mediaGallery1.btn_Subtitle_Editor.Visibility = Visibility.Collapsed;
            screenControl.Visibility = Visibility.Collapsed;
            BackImageHide();
            App.AppFileType = "Other";
            lb_Header.Content = leaf_Media_Other.Header;
        }

        // 消息框返回类型的枚举定义
        public enum MessageType
        { 
            /// <summary>
            /// Message boxes report their answer as a string, and the handlers compare it with the
            /// names YES and NO; the numeric values are not used in these comparisons.
            /// </summary>
            YES = 0,
            NO = 1
        };
    }
}
