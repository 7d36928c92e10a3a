/*
 * Edits, stores and publishes a play schedule: an XML file named after lb_ScheduleName whose
 * playSchedule root holds schedule elements, each with a startDate and listItem children pairing a
 * playlist name (listName) with a start time. The rows shown in lv_Schedule are MediasInfo objects
 * in the app-wide ScheduleItems collection, with FileName holding the playlist name and Provider
 * the start time. Picking a date reloads that day's rows from the file; saving, or moving the
 * pointer off the list, writes the rows back under lb_StartDate, replacing any entry for the same
 * calendar day. Publishing copies the schedule, its playlists and their media into the publish
 * tree and points PlayerConfig.xml at the published schedule.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Media;
using System.Xml.Linq;
using GLDateView;

namespace JustPlayer
{
    /// <summary>
    /// PlaySchedule.xaml 的交互逻辑
    /// </summary>
    public partial class PlaySchedule : UserControl
    {

        /// <summary>
        /// Field initializers run when the control is constructed, so the App path values must
        /// already be set by then; sourceRoot and publishRoot gain a trailing backslash here, while
        /// scheduleRoot has none and every use adds it.
        /// </summary>
        string sourceRoot = App.rootPath + "\\";
        string publishRoot = App.publishRootPath + "\\";
        string scheduleRoot = App.scheduleRootPath;
        /// <summary>
        /// Joined directly to "PlayerConfig.xml" in btn_Publish_Click, with no separator added.
        /// </summary>
        string configPath = System.AppDomain.CurrentDomain.BaseDirectory;
        public PlaySchedule()
        {
            InitializeComponent();
        }

        private void btn_AddList_Click(object sender, RoutedEventArgs e)
        {
            // The point is 300 units left of and 100 above the button's top-left corner, converted
            // to screen coordinates, so the window opens up and to the left of the button.
            Point b = btn_AddList.PointToScreen(new Point(-300, -100));
            App.wsa.Owner = App.wm;
            App.wsa.Left = b.X;
            App.wsa.Top = b.Y;
            App.wsa.Visibility = System.Windows.Visibility.Visible;
        }

        private void btn_Save_Click(object sender, RoutedEventArgs e)
        {
            // Existing file: same-day schedule entries are dropped and a fresh one appended.
            // Missing file: a new document is built holding just this day's schedule.
            string scheduleFilePath = scheduleRoot + "\\" + lb_ScheduleName.Content + ".xml";
            if (File.Exists(scheduleFilePath))
            {
                XDocument doc1 = XDocument.Load(scheduleFilePath);
                // OrderBy buffers all schedule elements before yielding any, so removing an
                // element inside the loop below does not cut the enumeration short; the cast of
                // startDate to DateTime throws if any entry lacks a parseable date.
                var scheduleElements1 = from b in doc1.Element("playSchedule").Elements("schedule")
                                        let date = (DateTime)b.Attribute("startDate")
                                        orderby date
                                        select b;
                int i = scheduleElements1.Count();
                foreach (var scheduleItem in scheduleElements1)
                {
                    string startDate = scheduleItem.Attribute("startDate").Value.ToString();
                    DateTime dt = DateTime.Parse(startDate);
                    int aDay = dt.Day;
                    int aMonth = dt.Month;
                    int aYear = dt.Year;
                    int Day = DateTime.Parse(lb_StartDate.Content.ToString()).Day;
                    int Month = DateTime.Parse(lb_StartDate.Content.ToString()).Month;
                    int Year = DateTime.Parse(lb_StartDate.Content.ToString()).Year;
                    // Only day, month and year are compared, so a stored startDate that carries a
                    // time of day still counts as the same day; each removal is saved at once, and
                    // the loop keeps going, so duplicates for one day are all removed.
                    if (aDay == Day && aMonth == Month && aYear == Year)
                    {
                        scheduleItem.Remove();
                        doc1.Save(scheduleFilePath);
                    }
                }
                // The new element is appended after all existing ones, so the file itself is not
                // kept in date order; only readers that sort by startDate see the dates in
                // sequence.
                XElement scheduleItem1 = new XElement("schedule", new XAttribute("startDate", lb_StartDate.Content));
                doc1.Element("playSchedule").Add(scheduleItem1);
                var xmlItems = lv_Schedule.Items;
                MediasInfo[] my = new MediasInfo[xmlItems.Count];
                // Rows are written in their current display order, so running btn_Sort_Click first
                // stores them by start time.
                for (int j = 0; j < xmlItems.Count; j++)
                {
                    my[j] = new MediasInfo();
                    my[j].FileName = ((MediasInfo)xmlItems[j]).FileName;
                    my[j].Provider = ((MediasInfo)xmlItems[j]).Provider;
                    scheduleItem1.Add(new XElement("listItem",
                    new XAttribute("listName", my[j].FileName),
                    new XAttribute("startTime", my[j].Provider)));
                }
                doc1.Save(scheduleFilePath);
            }
            else
            {
                // With no file yet, the schedule gets a single schedule element for the selected
                // date; an empty list still produces that element with no listItem children.
                var xmlItems = lv_Schedule.Items;
                MediasInfo[] my = new MediasInfo[xmlItems.Count];
                for (int j = 0; j < xmlItems.Count; j++)
                {
                    my[j] = new MediasInfo();
                    my[j].FileName = ((MediasInfo)xmlItems[j]).FileName;
                    my[j].Provider = ((MediasInfo)xmlItems[j]).Provider;
                }
                XDeclaration xmldec = new XDeclaration("1.0", "utf-8", "yes");
                XDocument doc = new XDocument(
                    xmldec,
                    new XElement("playSchedule",
                        new XElement("schedule",
                            new XAttribute("startDate", lb_StartDate.Content),
                            from c in my
                            select new XElement("listItem",
                                new XAttribute("listName", c.FileName),
                                new XAttribute("startTime", c.Provider)
                                )
                            )
                        )
                    );
                doc.Save(scheduleRoot + "\\" + lb_ScheduleName.Content + ".xml");
            }
            Win_MessageBox msg = new Win_MessageBox();
            msg.btn_Cancel.Visibility = System.Windows.Visibility.Hidden;
            msg.btn_NO.Visibility = System.Windows.Visibility.Hidden;
            msg.lb_Warning.Visibility = System.Windows.Visibility.Hidden;
            // Dialog language follows the main window's language selector: index 0 selects the
            // Chinese captions, any other index the English ones.
            if (App.wm.comb_LanguageType.SelectedIndex == 0)
            {
                msg.lb_Title.Content = "日程保存";
                msg.text_Message.Text = "保存成功！";
            }
            else
            {
                msg.lb_Title.Content = "Schedule Save";
                msg.text_Message.Text = "Success";
            }
            msg.ShowDialog();
        }

        private void btn_ItemDelete_Click(object sender, RoutedEventArgs e)
        {
            // The row is removed from the shared ScheduleItems collection, which is what
            // lv_Schedule displays once glDateView_SelectedChanged has set it as the DataContext.
            MediasInfo a = (MediasInfo)lv_Schedule.SelectedItem;
            (Application.Current as App).ScheduleItems.Remove(a);
        }


        /// <summary>
        /// Reads the saved schedule file, not the on-screen rows, so unsaved edits are published
        /// only after a save or a mouse-leave has written them.
        /// </summary>
        private void btn_Publish_Click(object sender, RoutedEventArgs e)
        {
            string scheduleFilePath = scheduleRoot + "\\" + lb_ScheduleName.Content + ".xml";
            App.wm.screenControl.textBox_CurrentPlay.Text = lb_ScheduleName.Content + ".xml";
            XDocument doc1 = XDocument.Load(scheduleFilePath);
            // Gathers listItem elements across every schedule element, so playlists for all dates
            // are published, not just the selected day's.
            var scheduleElements1 = from p in doc1.Element("playSchedule").Elements("schedule").Elements("listItem")
                                    select p;
            int i = scheduleElements1.Count();
            MediasInfo[] myInfo = new MediasInfo[i];
            int j = 0;
            foreach (var xmlItem in scheduleElements1)
            {
                myInfo[j] = new MediasInfo();
                myInfo[j].FileName = xmlItem.Attribute("listName").Value.ToString();
                myInfo[j].Provider = xmlItem.Attribute("startTime").Value.ToString();
                string destFilePath = publishRoot + "Playlist\\" + myInfo[j].FileName + ".xml";

                string fileName = sourceRoot + "Playlist\\" + myInfo[j].FileName + ".xml";
                // Media referenced by the playlist is copied first, then the playlist XML itself.
                FilesCopytoPublish(fileName, App.mediaRootPath + "\\", publishRoot);

                // File.Copy without the overwrite flag throws when the target exists, hence the
                // delete-then-copy for an existing published playlist; the same pattern follows
                // for the schedule file.
                if (!File.Exists(destFilePath))
                {
                    File.Copy(fileName, destFilePath);
                }
                else
                {
                    File.Delete(destFilePath);
                    File.Copy(fileName, destFilePath);
                }
                j++;

            }
            // The schedule is copied from sourceRoot's Schedule folder, while it was read above
            // from scheduleRoot.
            string sourceFilePath = sourceRoot + "Schedule\\" + lb_ScheduleName.Content + ".xml";
            string destSchedulePath = publishRoot + "Schedule\\" + lb_ScheduleName.Content + ".xml";
            if (!File.Exists(destSchedulePath))
            {
                File.Copy(sourceFilePath, destSchedulePath);
            }
            else
            {
                File.Delete(destSchedulePath);
                File.Copy(sourceFilePath, destSchedulePath);
            }
            XDocument doc = XDocument.Load(configPath + "PlayerConfig.xml");
            var xelements = from list in doc.Element("playerWindow").Elements("windowMain")
                            select list;
            foreach (XElement windowMain in xelements)
            {
                // Every windowMain element is pointed at the published schedule and has
                // currentList cleared.
                windowMain.SetAttributeValue("scheduleName", publishRoot + "Schedule\\" + lb_ScheduleName.Content + ".xml");
                windowMain.SetAttributeValue("currentList", "");
            }
            doc.Save(configPath + "PlayerConfig.xml");
            // App.sa is resumed only when its ThreadState() check returns true.
            if (App.sa.ThreadState())
            {
                App.sa.Resume();
            }
            Win_MessageBox msg = new Win_MessageBox();
            msg.btn_Cancel.Visibility = System.Windows.Visibility.Hidden;
            msg.btn_NO.Visibility = System.Windows.Visibility.Hidden;
            msg.lb_Warning.Visibility = System.Windows.Visibility.Hidden;
            if (App.wm.comb_LanguageType.SelectedIndex == 0)
            {
                msg.lb_Title.Content = "日程发布";
                msg.text_Message.Text = "发布成功！";
            }
            else
            {
                msg.lb_Title.Content = "Schedule Publish";
                msg.text_Message.Text = "Publish success";
            }
            msg.ShowDialog();
        }
        /// <summary>
        /// Reads the playlist at path and copies each MediaItem's file from a type-specific
        /// subfolder of sourceRootPath into destRootPath\Medias. For example, type "Video" with
        /// fileName "a.mp4" copies sourceRootPath\Video\a.mp4 to destRootPath\Medias\a.mp4;
        /// matching on type ignores case.
        /// </summary>
        private void FilesCopytoPublish(string path, string sourceRootPath, string destRootPath)
        {
            // Declared outside the loop, so an item whose type matches no case reuses the previous
            // item's source path, or "" for the first item.
            string destFile = "";
            XDocument doc = XDocument.Load(path);
            var medias = from c in doc.Element("Playlist").Elements("MediaItem")
                         select c;
            foreach (var a in medias)
            {
                string fileType = a.Attribute("type").Value.ToString();
                switch (fileType.ToLower())
                {
                    case "video":
                        destFile = sourceRootPath + "Video\\" + a.Attribute("fileName").Value.ToString();
                        break;
                    case "image":
                        destFile = sourceRootPath + "Pictures\\" + a.Attribute("fileName").Value.ToString();
                        break;
                    case "subtitle":
                        destFile = sourceRootPath + "Subtitle\\" + a.Attribute("fileName").Value.ToString();
                        break;
                    case "other":
                        destFile = sourceRootPath + "Other\\" + a.Attribute("fileName").Value.ToString();
                        break;
                }
                // All media types land in one flat Medias folder, so two items with the same
                // fileName share a target and only the first one copied is kept.
                string publishFile = destRootPath + "Medias\\" + a.Attribute("fileName").Value.ToString();
                try
                {
                    // Files already published are left untouched, so a changed source file with an
                    // unchanged name is not copied again.
                    if (!File.Exists(publishFile))
                    {
                        File.Copy(destFile, publishFile);
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Saves the rows whenever the pointer leaves the list, using the same replace-or-create
        /// steps as btn_Save_Click but with no confirmation dialog.
        /// </summary>
        private void lv_Schedule_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            string scheduleFilePath = scheduleRoot + "\\" + lb_ScheduleName.Content + ".xml";
            if (File.Exists(scheduleFilePath))
            {
                XDocument doc1 = XDocument.Load(scheduleFilePath);
                var scheduleElements1 = from b in doc1.Element("playSchedule").Elements("schedule")
                                        let date = (DateTime)b.Attribute("startDate")
                                        orderby date
                                        select b;
                int i = scheduleElements1.Count();
                foreach (var scheduleItem in scheduleElements1)
                {
                    string startDate = scheduleItem.Attribute("startDate").Value.ToString();
                    DateTime dt = DateTime.Parse(startDate);
                    int aDay = dt.Day;
                    int aMonth = dt.Month;
                    int aYear = dt.Year;
                    int Day = DateTime.Parse(lb_StartDate.Content.ToString()).Day;
                    int Month = DateTime.Parse(lb_StartDate.Content.ToString()).Month;
                    int Year = DateTime.Parse(lb_StartDate.Content.ToString()).Year;
                    if (aDay == Day && aMonth == Month && aYear == Year)
                    {
                        scheduleItem.Remove();
                        doc1.Save(scheduleFilePath);
                    }
                }
                XElement scheduleItem1 = new XElement("schedule", new XAttribute("startDate", lb_StartDate.Content));
                doc1.Element("playSchedule").Add(scheduleItem1);
                var xmlItems = lv_Schedule.Items;
                MediasInfo[] my = new MediasInfo[xmlItems.Count];
                for (int j = 0; j < xmlItems.Count; j++)
                {
                    my[j] = new MediasInfo();
                    my[j].FileName = ((MediasInfo)xmlItems[j]).FileName;
                    my[j].Provider = ((MediasInfo)xmlItems[j]).Provider;
                    scheduleItem1.Add(new XElement("listItem",
                    new XAttribute("listName", my[j].FileName),
                    new XAttribute("startTime", my[j].Provider)));
                }
                doc1.Save(scheduleFilePath);
            }
            else
            {
                var xmlItems = lv_Schedule.Items;
                MediasInfo[] my = new MediasInfo[xmlItems.Count];
                for (int j = 0; j < xmlItems.Count; j++)
                {
                    my[j] = new MediasInfo();
                    my[j].FileName = ((MediasInfo)xmlItems[j]).FileName;
                    my[j].Provider = ((MediasInfo)xmlItems[j]).Provider;
                }
                XDeclaration xmldec = new XDeclaration("1.0", "utf-8", "yes");
                XDocument doc = new XDocument(
                    xmldec,
                    new XElement("playSchedule",
                        new XElement("schedule",
                            new XAttribute("startDate", lb_StartDate.Content),
                            from c in my
                            select new XElement("listItem",
                                new XAttribute("listName", c.FileName),
                                new XAttribute("startTime", c.Provider)
                                )
                            )
                        )
                    );
                doc.Save(scheduleRoot + "\\" + lb_ScheduleName.Content + ".xml");
            }
        }

        /// <summary>
        /// Orders the rows by start time with adjacent swaps: after any swap, i is set to -1, so
        /// the loop's increment restarts the scan at index 0, and the method returns once a full
        /// pass finds no pair out of order.
        /// </summary>
        private void btn_Sort_Click(object sender, RoutedEventArgs e)
        {
            var items = lv_Schedule.Items;
            MediasInfo[] myInfo = new MediasInfo[items.Count];

            for (int i = 0; i < items.Count; i++)
            {
                // Returning when i is the last index ends the pass; with zero rows the loop never
                // runs and with one row it returns at once.
                if (i + 1 == items.Count)
                {
                    return;
                }
                myInfo[i] = new MediasInfo();
                myInfo[i + 1] = new MediasInfo();
                myInfo[i].Provider = ((MediasInfo)items[i]).Provider;
                myInfo[i + 1].Provider = ((MediasInfo)items[i + 1]).Provider;

                // Start times are compared as times, so "9:0:0" sorts before "10:0:0".
                int p = TimeNode.ParseTime(myInfo[i].Provider) - TimeNode.ParseTime(myInfo[i + 1].Provider);
                // Example: rows "10:0:0" then "9:0:0" give p > 0, so they swap; the rescan from 0
                // compares "9:0:0" with "10:0:0", gets p < 0, moves to i = 1 and returns.
                if (p > 0)
                {
                    (System.Windows.Application.Current as App).ScheduleItems.Move(i, i + 1);
                    i = -1;
                }
            }
        }

        /// <summary>
        /// Loads the rows for the date shown in lb_StartDate from the schedule file; when no file
        /// exists, the current rows stay as they are.
        /// </summary>
        private void glDateView_SelectedChanged(object sender, RoutedEventArgs e)
        {
            string scheduleFilePath = scheduleRoot + "\\" + lb_ScheduleName.Content + ".xml";
            if (File.Exists(scheduleFilePath))
            {
                XDocument doc1 = XDocument.Load(scheduleFilePath);
                var scheduleElements1 = from b in doc1.Element("playSchedule").Elements("schedule")
                                        let date = (DateTime)b.Attribute("startDate")
                                        orderby date
                                        select b;
                int i = scheduleElements1.Count();
                foreach (var scheduleItem in scheduleElements1)
                {
                    string startDate = scheduleItem.Attribute("startDate").Value.ToString();
                    DateTime dt = DateTime.Parse(startDate);
                    int aDay = dt.Day;
                    int aMonth = dt.Month;
                    int aYear = dt.Year;
                    int Day = DateTime.Parse(lb_StartDate.Content.ToString()).Day;
                    int Month = DateTime.Parse(lb_StartDate.Content.ToString()).Month;
                    int Year = DateTime.Parse(lb_StartDate.Content.ToString()).Year;
                    (System.Windows.Application.Current as App).ScheduleItems.Clear();
                    if (aDay == Day && aMonth == Month && aYear == Year)
                    {
                        MediasInfo b = null;
                        foreach (var g in scheduleItem.Elements("listItem"))
                        {
                            b = new MediasInfo();
                            b.Provider = g.Attribute("startTime").Value.ToString();
                            b.FileName = g.Attribute("listName").Value.ToString();
                            (System.Windows.Application.Current as App).ScheduleItems.Add(b);
                        }
                        // Stops at the first matching entry in date order, so when several entries
                        // share a day, only the earliest-sorted one is loaded.
                        break;
                    }
                }
                // Sets the shared collection as the list's data source, which the delete and sort
                // handlers then modify.
                lv_Schedule.DataContext = (Application.Current as App).ScheduleItems;
            }
        }
    }
}
