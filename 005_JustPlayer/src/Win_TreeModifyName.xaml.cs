/*
 * Renames one entry of a tree index (a playlist, subtitle list, schedule or subtitle schedule)
 * from a small window. btn_OK_Click chooses a rename method by the text in textBox_Type and passes
 * it the old and new names. Each method loads its index XML under treePath and refuses a new name
 * that any entry already holds. It then moves the entry's stored .xml file through MoveFile, puts
 * the renamed item in the same position of the matching App collection, and rewrites the whole
 * index file from that collection. Warnings use Win_MessageBox with Cancel and NO hidden, in
 * Chinese or English by the main window's language box.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using System.Xml.Linq;
using System.IO;
using System.Windows;

namespace JustPlayer
{
    public partial class Win_TreeModifyName : Window
    {
        /// <summary>
        /// Read from App once, when the window is built; the rename methods join these folders with
        /// fixed names such as listTree.xml or oldName plus ".xml".
        /// </summary>
        string treePath = App.treesPath;
        string playListRootPath = App.playListRootPath;
        string scheduleRootPath = App.scheduleRootPath;



        /// <summary>
        /// Builds the XAML controls; btn_OK_Click reads the old name and type boxes as they stand,
        /// and nothing in this class fills them.
        /// </summary>
        public Win_TreeModifyName()
        {
            InitializeComponent();
        }

        private void btn_OK_Click(object sender, RoutedEventArgs e)
        {
            // Only the trimmed length is tested, but the untrimmed text is passed on, so a new
            // name of "  a " reaches the index and the file path with its spaces.
            if (textBox_NewName.Text.Trim().Length > 0)
            {
                // Matching is exact and case-sensitive; a type outside the four cases renames
                // nothing, and the window still closes below.
                switch (textBox_Type.Text)
                {
                    case "Playlist":
                        PlayListNameModify(textBox_OldName.Text, textBox_NewName.Text);
                        break;
                    case "SubtitleList":
                        SubtitleListNameModify(textBox_OldName.Text, textBox_NewName.Text);
                        break;
                    case "Schedule":
                        ScheduleNameModify(textBox_OldName.Text, textBox_NewName.Text);
                        break;
                    case "SubtitleSchedule":
                        SubtitleScheduleNameModify(textBox_OldName.Text, textBox_NewName.Text);
                        break;
                }

            }
            // The window closes in every case: after a rename, after a duplicate or file name
            // warning, and when the new name is blank.
            this.Close();
        }

        private void btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Renames a playlist's file under playListRootPath, then the playlist in listTree.xml and
        /// in the in-memory list. If listTree.xml does not exist, nothing happens.
        /// </summary>
        private void PlayListNameModify(string oldName, string newName)
        {
            if (File.Exists(treePath + @"\listTree.xml"))
            {
                var ltv = XDocument.Load(treePath + @"\listTree.xml");
                // A lazy query: each foreach below runs it again, both times over the same loaded
                // document.
                var listTreeValues = from c in ltv.Element("listTree").Elements("list") select c;
                foreach (var l in listTreeValues)
                {
                    // Exact, case-sensitive comparison against every entry, the old one included,
                    // so renaming "A" to "A" stops here with the duplicate warning, while "a"
                    // passes when only "A" exists.
                    if (newName == l.Attribute("name").Value.ToString())
                    {
                        Win_MessageBox wm = new Win_MessageBox();
                        // Index 0 of the main window's language box selects the Chinese text; any
                        // other index selects the English.
                        if (App.wm.comb_LanguageType.SelectedIndex == 0)
                        {
                            wm.lb_Title.Content = "名字修改";
                            wm.text_Message.Text = "名字重复";
                        }
                        else
                        {
                            wm.lb_Title.Content = "Name Modify";
                            wm.text_Message.Text = "same name";
                        }
                        // With Cancel and NO hidden the box serves as a plain notice; ShowDialog
                        // blocks until it is closed, and then the method returns with nothing
                        // changed.
                        wm.btn_Cancel.Visibility = Visibility.Collapsed;
                        wm.btn_NO.Visibility = Visibility.Collapsed;
                        wm.ShowDialog();
                        return;
                    }
                }
                // The file moves before the index changes, so when MoveFile refuses, the file,
                // listTree.xml and TreeListItems all stay as they were.
                if (!MoveFile(playListRootPath + @"\" + oldName + ".xml", playListRootPath + @"\" + newName + ".xml"))
                {
                    return;
                }
                // i counts list elements in document order and is used as a position in
                // TreeListItems, so the two must list entries in the same order; with names X, Y,
                // Z and oldName Y, i stops at 1 and TreeListItems[1] is replaced.
                int i = 0;
                foreach (var l in listTreeValues)
                {
                    TreeListItem item = new TreeListItem();
                    if (oldName == l.Attribute("name").Value.ToString())
                    {
                        item.ListName = l.Attribute("name").Value.ToString();
                        // The type comes from the XML element, not from the collection item being
                        // replaced.
                        item.ListType = l.Attribute("type").Value.ToString();
                        ((App)Application.Current).TreeListItems.RemoveAt(i);
                        // The renamed item takes its old position, so the saved listTree.xml
                        // keeps the order.
                        item.ListName = newName;
                        ((App)Application.Current).TreeListItems.Insert(i, item);
                        // Only the first entry named oldName is renamed; if no entry matches, the
                        // collection is left unchanged.
                        break;
                    }
                    i++;
                }
                // The index is rebuilt wholly from TreeListItems rather than edited in place, so
                // the saved file matches the collection; when oldName was not found, the file is
                // still rewritten from the unchanged collection.
                var newListTreeValues = new XDocument(
                           new XDeclaration("1.0", "utf-8", "yes"),
                           new XElement("listTree",
                               from c in ((App)Application.Current).TreeListItems
                               select new XElement("list",
                                   new XAttribute("name", c.ListName),
                                   new XAttribute("type", c.ListType)
                                   ))
                   );
                // Save replaces the existing listTree.xml.
                newListTreeValues.Save(treePath + @"\listTree.xml");
            }
        }

        /// <summary>
        /// Same steps as PlayListNameModify, over subtitleListTree.xml (root listTree, list
        /// elements) and TreeSubtitleListItems; the stored file is moved within playListRootPath.
        /// </summary>
        private void SubtitleListNameModify(string oldName, string newName)
        {
            if (File.Exists(treePath + @"\subtitleListTree.xml"))
            {
                var ltv = XDocument.Load(treePath + @"\subtitleListTree.xml");
                var listTreeValues = from c in ltv.Element("listTree").Elements("list") select c;
                foreach (var l in listTreeValues)
                {
                    // Same exact, case-sensitive check as for playlists, so a new name equal to
                    // the old one is reported as a duplicate.
                    if (newName == l.Attribute("name").Value.ToString())
                    {
                        Win_MessageBox wm = new Win_MessageBox();
                        if (App.wm.comb_LanguageType.SelectedIndex == 0)
                        {
                            wm.lb_Title.Content = "名字修改";
                            wm.text_Message.Text = "名字重复";
                        }
                        else
                        {
                            wm.lb_Title.Content = "Name Modify";
                            wm.text_Message.Text = "same name";
                        }
                        wm.btn_Cancel.Visibility = Visibility.Collapsed;
                        wm.btn_NO.Visibility = Visibility.Collapsed;
                        wm.ShowDialog();
                        return;
                    }
                }
                // A refused move returns before TreeSubtitleListItems or subtitleListTree.xml
                // change.
                if (!MoveFile(playListRootPath + @"\" + oldName + ".xml", playListRootPath + @"\" + newName + ".xml"))
                {
                    return;
                }
                int i = 0;
                // The element position i is used in TreeSubtitleListItems, so both must keep the
                // same order.
                foreach (var l in listTreeValues)
                {
                    TreeListItem item = new TreeListItem();
                    if (oldName == l.Attribute("name").Value.ToString())
                    {
                        item.ListName = l.Attribute("name").Value.ToString();
                        item.ListType = l.Attribute("type").Value.ToString();
                        ((App)Application.Current).TreeSubtitleListItems.RemoveAt(i);
                        item.ListName = newName;
                        ((App)Application.Current).TreeSubtitleListItems.Insert(i, item);
                        break;
                    }
                    i++;
                }

                // The whole file is rebuilt from TreeSubtitleListItems, keeping the renamed item
                // at its old position.
                var newListTreeValues = new XDocument(
                           new XDeclaration("1.0", "utf-8", "yes"),
                           new XElement("listTree",
                               from c in ((App)Application.Current).TreeSubtitleListItems
                               select new XElement("list",
                                   new XAttribute("name", c.ListName),
                                   new XAttribute("type", c.ListType)
                                   ))
                   );
                newListTreeValues.Save(treePath + @"\subtitleListTree.xml");
            }
        }


        /// <summary>
        /// Same steps for schedules, over scheduleTree.xml (root scheduleTree, schedule elements),
        /// files under scheduleRootPath, and TreeScheduleItems.
        /// </summary>
        private void ScheduleNameModify(string oldName, string newName)
        {
            if (File.Exists(treePath + @"\scheduleTree.xml"))
            {
                var ltv = XDocument.Load(treePath + @"\scheduleTree.xml");
                var scheduleValues = from c in ltv.Element("scheduleTree").Elements("schedule") select c;
                foreach (var l in scheduleValues)
                {
                    // Comparing with the old entry too means a rename to the unchanged name shows
                    // the duplicate warning.
                    if (newName == l.Attribute("name").Value.ToString())
                    {
                        Win_MessageBox wm = new Win_MessageBox();
                        if (App.wm.comb_LanguageType.SelectedIndex == 0)
                        {
                            wm.lb_Title.Content = "名字修改";
                            wm.text_Message.Text = "名字重复";
                        }
                        else
                        {
                            wm.lb_Title.Content = "Name Modify";
                            wm.text_Message.Text = "same name";
                        }
                        wm.btn_Cancel.Visibility = Visibility.Collapsed;
                        wm.btn_NO.Visibility = Visibility.Collapsed;
                        wm.ShowDialog();
                        return;
                    }
                }
                // The file is moved first, so a failure leaves scheduleTree.xml and
                // TreeScheduleItems untouched.
                if (!MoveFile(scheduleRootPath + @"\" + oldName + ".xml", scheduleRootPath + @"\" + newName + ".xml"))
                {
                    return;
                }
                // Relies on TreeScheduleItems being in the same order as the schedule elements.
                // The renamed entry keeps its place.
                int i = 0;
                foreach (var l in scheduleValues)
                {
                    TreeScheduleItem item = new TreeScheduleItem();
                    if (oldName == l.Attribute("name").Value.ToString())
                    {
                        item.ScheduleName = l.Attribute("name").Value.ToString();
                        // The type is copied from the XML element into the new item.
                        item.ScheduleType = l.Attribute("type").Value.ToString();
                        ((App)Application.Current).TreeScheduleItems.RemoveAt(i);
                        item.ScheduleName = newName;
                        ((App)Application.Current).TreeScheduleItems.Insert(i, item);
                        break;
                    }
                    i++;
                }

                // The index is written from TreeScheduleItems, not from the loaded document.
                var newScheduleTreeValues = new XDocument(
                           new XDeclaration("1.0", "utf-8", "yes"),
                           new XElement("scheduleTree",
                               from c in ((App)Application.Current).TreeScheduleItems
                               select new XElement("schedule",
                                   new XAttribute("name", c.ScheduleName),
                                   new XAttribute("type", c.ScheduleType)
                                   ))
                   );
                newScheduleTreeValues.Save(treePath + @"\scheduleTree.xml");
            }
        }

        /// <summary>
        /// Subtitle schedules use the same scheduleTree/schedule layout and scheduleRootPath folder
        /// as schedules, but keep their own index file, subtitleScheduleTree.xml, and their own
        /// collection, TreeSubtitleScheduleItems.
        /// </summary>
        private void SubtitleScheduleNameModify(string oldName, string newName)
        {
            if (File.Exists(treePath + @"\subtitleScheduleTree.xml"))
            {
                var ltv = XDocument.Load(treePath + @"\subtitleScheduleTree.xml");
                var scheduleValues = from c in ltv.Element("scheduleTree").Elements("schedule") select c;
                foreach (var l in scheduleValues)
                {
                    // Exact, case-sensitive duplicate check over every entry, the one being
                    // renamed included.
                    if (newName == l.Attribute("name").Value.ToString())
                    {
                        Win_MessageBox wm = new Win_MessageBox();
                        if (App.wm.comb_LanguageType.SelectedIndex == 0)
                        {
                            wm.lb_Title.Content = "名字修改";
                            wm.text_Message.Text = "名字重复";
                        }
                        else
                        {
                            wm.lb_Title.Content = "Name Modify";
                            wm.text_Message.Text = "same name";
                        }
                        wm.btn_Cancel.Visibility = Visibility.Collapsed;
                        wm.btn_NO.Visibility = Visibility.Collapsed;
                        wm.ShowDialog();
                        return;
                    }
                }
                // A refused move returns before the collection or subtitleScheduleTree.xml change.
                if (!MoveFile(scheduleRootPath + @"\" + oldName + ".xml", scheduleRootPath + @"\" + newName + ".xml"))
                {
                    return;
                }
                int i = 0;
                // i is the element position, used unchanged in TreeSubtitleScheduleItems; with
                // names P, Q and oldName Q, entry 1 is replaced.
                foreach (var l in scheduleValues)
                {
                    TreeScheduleItem item = new TreeScheduleItem();
                    if (oldName == l.Attribute("name").Value.ToString())
                    {
                        item.ScheduleName = l.Attribute("name").Value.ToString();
                        item.ScheduleType = l.Attribute("type").Value.ToString();
                        ((App)Application.Current).TreeSubtitleScheduleItems.RemoveAt(i);
                        item.ScheduleName = newName;
                        ((App)Application.Current).TreeSubtitleScheduleItems.Insert(i, item);
                        break;
                    }
                    i++;
                }

                // Rebuilt from TreeSubtitleScheduleItems, so the saved order is the collection's
                // order.
                var newScheduleTreeValues = new XDocument(
                           new XDeclaration("1.0", "utf-8", "yes"),
                           new XElement("scheduleTree",
                               from c in ((App)Application.Current).TreeSubtitleScheduleItems
                               select new XElement("schedule",
                                   new XAttribute("name", c.ScheduleName),
                                   new XAttribute("type", c.ScheduleType)
                                   ))
                   );
                newScheduleTreeValues.Save(treePath + @"\subtitleScheduleTree.xml");
            }
        }

        /// <summary>
        /// Moves the stored file when it exists, so a name held in the index without a file is still
        /// renamed in the index. A name the file system refuses (a character a file name can't
        /// hold, or a file of that name already there) is told to the user, and false is returned
        /// with nothing changed.
        /// </summary>
        private bool MoveFile(string oldPath, string newPath)
        {
            try
            {
                // File.Move throws when newPath already exists or either path is malformed; when
                // oldPath is missing, nothing is moved and true is still returned.
                if (File.Exists(oldPath))
                    File.Move(oldPath, newPath);
                return true;
            }
            catch (Exception)
            {
                // Every exception type lands here, access and I/O errors included, and all are
                // reported with the same message.
                Win_MessageBox wm = new Win_MessageBox();
                if (App.wm.comb_LanguageType.SelectedIndex == 0)
                {
                    wm.lb_Title.Content = "名字修改";
                    wm.text_Message.Text = "文件名无效或文件已存在";
                }
                else
                {
                    wm.lb_Title.Content = "Name Modify";
                    wm.text_Message.Text = "invalid file name, or the file already exists";
                }
                wm.btn_Cancel.Visibility = Visibility.Collapsed;
                wm.btn_NO.Visibility = Visibility.Collapsed;
                wm.ShowDialog();
                // false makes the calling rename method return before it touches its collection or
                // index file.
                return false;
            }
        }
    }
}
