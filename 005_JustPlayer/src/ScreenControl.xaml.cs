/*
 * Code-behind for a WPF user control that drives the player window held in App.playWindow. Its
 * buttons play, pause, resume and stop that window's main media element, its top and bottom
 * subtitle bars and a capture element, and its other controls move and resize the window, place an
 * analog and a numeric clock in a corner, and set subtitle height and topmost. Most handlers
 * change the live window first and then persist the value to PlayerConfig.xml in the application
 * base directory; each save loads the whole file, sets attributes under windowMain or
 * windowSubtitle and writes it back. The constructor creates that file with defaults when it is
 * absent and reads both clocks into two four-slot string arrays. The clock handlers update those
 * arrays and pass them to clockSettingSave or clockSettingSaveN, so a save always writes all four
 * values of one clock.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Timers;
using System.Xml.Linq;
using System.IO;
using System.Linq;
using System.IO.IsolatedStorage;

namespace JustPlayer
{
    public partial class ScreenControl : UserControl
    {
        /// <summary>
        /// Directory prefix for every PlayerConfig.xml path here; the file name is appended
        /// directly to it.
        /// </summary>
        private string configPath = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// Attribute names for the analog clock: slot 0 is an attribute of windowMain itself, and
        /// slots 1 to 3 are attributes of its clock child. Slot i here pairs with slot i of
        /// nodeValueList.
        /// </summary>
        private string[] nodeNameList;
        /// <summary>
        /// Same layout for the numeric clock: slot 0 is an attribute of windowMain, and slots 1 to
        /// 3 belong to the numericClock child.
        /// </summary>
        private string[] nodeNameListN;
        /// <summary>
        /// The analog clock's values (nodeValueList) and the numeric clock's (nodeValueListN), read
        /// from PlayerConfig.xml at start. Each save writes all four entries of its clock as they
        /// stand.
        /// </summary>
        private string[] nodeValueList;
        private string[] nodeValueListN;
        /// <summary>
        /// Fills the name and value arrays with defaults, then, only when App.IsReady, mirrors the
        /// window's bounds into the position boxes, creates the config file if needed and loads
        /// both clocks' saved values over the defaults. If App.IsReady is false, the arrays keep
        /// "false" and empty strings, and a later clock save writes those for every slot its
        /// handler does not set.
        /// </summary>
        public ScreenControl()
        {
            nodeNameList = new string[4];
            nodeNameListN = new string[4];
            nodeValueList = new string[4];
            nodeValueListN = new string[4];
            //时间及其他相关的节点名
            nodeNameList[0] = "clockShow";
            nodeNameList[1] = "position";
            nodeNameList[2] = "margin";
            nodeNameList[3] = "size";
            nodeNameListN[0] = "numericClockShow";
            nodeNameListN[1] = "position";
            nodeNameListN[2] = "margin";
            nodeNameListN[3] = "size";
            nodeValueList[0] = "false";
            nodeValueList[1] = "";
            nodeValueList[2] = "";
            nodeValueList[3] = "";
            // The numeric clock's values start as a separate copy of the same defaults, so later
            // writes to one array never affect the other.
            nodeValueList.CopyTo(nodeValueListN, 0);

            // The named text boxes only exist after InitializeComponent, so it must run before any
            // of them is filled.
            InitializeComponent();
            if (App.IsReady)
            {
                if (App.playWindow != null)
                {
                    textbox_X.Text = App.playWindow.Left.ToString();
                    textbox_Y.Text = App.playWindow.Top.ToString();
                    textbox_W.Text = App.playWindow.Width.ToString();
                    textbox_H.Text = App.playWindow.Height.ToString();
                }

                // A missing file is written with defaults, so the load just below always finds the
                // structure it reads: clockShow and numericClockShow on windowMain, and position,
                // margin and size on both clock children.
                if (!File.Exists(this.configPath + "PlayerConfig.xml"))
                {
                    XDeclaration dec = new XDeclaration("1.0", "utf-8", "yes");
                    // The defaults put a margin of 5 on both clocks, a size of 100 on the analog
                    // clock and 16 on the numeric one, both show flags false, topmost true, and
                    // empty strings elsewhere. The window's left and top are used only when
                    // playWindow exists.
                    XDocument doc = new XDocument(dec, new XElement("playerWindow",
                                                    new XElement("windowMain",
                                                        new XAttribute("left", App.playWindow != null ? (object)App.playWindow.Left : ""),
                                                        new XAttribute("top", App.playWindow != null ? (object)App.playWindow.Top : ""),
                                                        new XAttribute("width", ""),
                                                        new XAttribute("height", ""),
                                                        new XAttribute("topmost", true),
                                                        new XAttribute("rollingSpeed", ""),
                                                        new XAttribute("currentList", ""),
                                                        new XAttribute("scheduleName", ""),
                                                        new XAttribute("clockShow", false),
                                                        new XAttribute("numericClockShow", false),
                                                        new XElement("clock",
                                                            new XAttribute("position", ""),
                                                            new XAttribute("margin", 5),
                                                            new XAttribute("size", 100)),
                                                        new XElement("numericClock",
                                                            new XAttribute("position", ""),
                                                            new XAttribute("margin", 5),
                                                            new XAttribute("size", 16))),
                                                    new XElement("windowSubtitle",
                                                        new XAttribute("left", ""),
                                                        new XAttribute("top", ""),
                                                        new XAttribute("width", ""),
                                                        new XAttribute("height", ""),
                                                        new XAttribute("rollingSpeed", ""),
                                                        new XAttribute("currentList", ""),
                                                        new XAttribute("scheduleName", ""),
                                                        new XAttribute("subtitleType", ""))));


                    doc.Save(this.configPath + "PlayerConfig.xml");
                }
                // The clocks start as saved, so a save from a box or a corner button keeps what it
                // does not change.
                foreach (XElement item in XDocument.Load(this.configPath + "PlayerConfig.xml").Element("playerWindow").Elements("windowMain"))
                {
                    // Reading expects every one of these attributes and children to be present. If
                    // several windowMain elements exist, the last one's values remain in the
                    // arrays.
                    nodeValueList[0] = item.Attribute(nodeNameList[0]).Value;
                    nodeValueListN[0] = item.Attribute(nodeNameListN[0]).Value;
                    for (int i = 1; i < nodeValueList.Length; i++)
                    {
                        nodeValueList[i] = item.Element("clock").Attribute(nodeNameList[i]).Value;
                        nodeValueListN[i] = item.Element("numericClock").Attribute(nodeNameListN[i]).Value;
                    }
                }
                // Only margin and size get boxes; the saved position stays in slot 1 of the arrays
                // and is written back unchanged until a corner button replaces it.
                textBox_Margin.Text = nodeValueList[2];
                textBox_Size.Text = nodeValueList[3];
                textBox_NMargin.Text = nodeValueListN[2];
                textBox_NSize.Text = nodeValueListN[3];
            }
        }
        #region "MediaControl"
        /// <summary>
        /// Acts only while the main media element is visible. It takes currentList from the last
        /// windowMain element in the file and hands the publish media and log folders to the
        /// element before opening.
        /// </summary>
        private void btn_Play_Click(object sender, RoutedEventArgs e)
        {
            if (App.playWindow.playElement.Visibility == Visibility.Visible)
            {
                XDocument loadXml = XDocument.Load(this.configPath + "PlayerConfig.xml");
                string pathList = "";
                var infos = from info in loadXml.Element("playerWindow").Elements("windowMain")
                            select info;
                foreach (XElement item in infos)
                {
                    pathList = item.Attribute("currentList").Value;
                }
                // The media and log paths are set even when the list below is not opened.
                App.playWindow.playElement.MediaPath = App.publishMediasPath;
                App.playWindow.playElement.LogPath = App.publishLogsPath;
                // A list path of four characters or fewer opens nothing. The default empty
                // currentList has length 0, so a fresh config starts no playback.
                if (pathList.Length > 4)
                {
                    App.playWindow.playElement.Open(pathList);
                    App.playWindow.playElement.Play();
                }

            }
        }
        /// <summary>
        /// Pause and resume act only on a visible main element; a hidden one is left alone.
        /// </summary>
        private void btn_Pause_Click(object sender, RoutedEventArgs e)
        {
            if (App.playWindow.playElement.Visibility == Visibility.Visible)
            {
                App.playWindow.playElement.Paulse();
            }
        }

        private void btn_Resume_Click(object sender, RoutedEventArgs e)
        {
            if (App.playWindow.playElement.Visibility == Visibility.Visible)
            {
                App.playWindow.playElement.Resume();
            }
        }

        /// <summary>
        /// Asks for confirmation before stopping the main element. Language index 0 selects the
        /// Chinese title and message, and any other index selects the English ones.
        /// </summary>
        private void btn_Stop_Click(object sender, RoutedEventArgs e)
        {
            Win_MessageBox wmb = new Win_MessageBox();
            if(App.wm.comb_LanguageType.SelectedIndex == 0)
            {
                wmb.lb_Title.Content = "屏幕控制";
                wmb.text_Message.Text = "此操作将会终止前端的播放画面，确认执行吗？";
            }
            else
            {
                wmb.lb_Title.Content = "Screen Control";
                wmb.text_Message.Text = "The operation will terminate playing, do you want?";
            }
            // With the cancel button collapsed, any result other than the YES text leaves playback
            // running.
            wmb.btn_Cancel.Visibility = Visibility.Collapsed;
            wmb.ShowDialog();
            if (wmb.messageType == WinMain.MessageType.YES.ToString())
            {
                if (App.playWindow.playElement.Visibility == Visibility.Visible)
                {
                    App.playWindow.playElement.Stop();
                }
            }
        }

        /// <summary>
        /// Reads currentList from windowSubtitle on every click, even if neither bar is visible. It
        /// then gives the same list and folders to each visible bar, bottom first, then top.
        /// </summary>
        private void btn_SubtitlePlay_Click(object sender, RoutedEventArgs e)
        {
            XDocument loadXml = XDocument.Load(this.configPath + "PlayerConfig.xml");
            string pathList = "";
            var infos = from info in loadXml.Element("playerWindow").Elements("windowSubtitle")
                        select info;
            foreach (XElement item in infos)
            {
                pathList = item.Attribute("currentList").Value;
            }
            if (App.playWindow.playSubtitleBottem.Visibility == Visibility.Visible)
            {
                App.playWindow.playSubtitleBottem.MediaPath = App.publishMediasPath;
                App.playWindow.playSubtitleBottem.LogPath = App.publishLogsPath;
                // Same length rule as the main player: a list of four characters or fewer,
                // including an empty one, is not opened on either bar.
                if (pathList.Length > 4)
                {
                    App.playWindow.playSubtitleBottem.Open(pathList);
                    App.playWindow.playSubtitleBottem.Play();
                }

            }
            if (App.playWindow.playSubtitleTop.Visibility == Visibility.Visible)
            {
                App.playWindow.playSubtitleTop.MediaPath = App.publishMediasPath;
                App.playWindow.playSubtitleTop.LogPath = App.publishLogsPath;
                if (pathList.Length > 4)
                {
                    App.playWindow.playSubtitleTop.Open(pathList);
                    App.playWindow.playSubtitleTop.Play();
                }

            }
        }

        /// <summary>
        /// Each bar is checked on its own, so a click pauses only the bars that are currently
        /// visible.
        /// </summary>
        private void btn_SubtitlePause_Click(object sender, RoutedEventArgs e)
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

        private void btn_SubtitleResume_Click(object sender, RoutedEventArgs e)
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

        /// <summary>
        /// Same confirmation dialog as the main stop, then each visible subtitle bar is stopped on
        /// its own.
        /// </summary>
        private void btn_SubtitleStop_Click(object sender, RoutedEventArgs e)
        {
            Win_MessageBox wmb = new Win_MessageBox();
            if(App.wm.comb_LanguageType.SelectedIndex == 0)
            {
                wmb.lb_Title.Content = "屏幕控制";
                wmb.text_Message.Text = "此操作将会终止前端播放，确认执行吗？";
            }
            else
            {
                wmb.lb_Title.Content = "Screen Control";
                wmb.text_Message.Text = "The operation will terminate playing, do you want?";
            }
            wmb.btn_Cancel.Visibility = Visibility.Collapsed;
            wmb.ShowDialog();
            if (wmb.messageType == WinMain.MessageType.YES.ToString())
            {
                if (App.playWindow.playSubtitleBottem.Visibility == Visibility.Visible)
                {
                    App.playWindow.playSubtitleBottem.Stop();
                }
                if (App.playWindow.playSubtitleTop.Visibility == Visibility.Visible)
                {
                    App.playWindow.playSubtitleTop.Stop();
                }
            }
        }

        #endregion

        #region "ScreenControl"
        private void textbox_X_LostFocus(object sender, RoutedEventArgs e)
        {
            // The window moves before the save. Text that is not a number changes neither.
            double value;
            if (!double.TryParse(textbox_X.Text, out value)) return;
            App.playWindow.Left = value;
            // The saved value is the box's text rather than the parsed number; typing "100.0"
            // stores "100.0" in the left attribute.
            this.ScreenSettingSave("left", textbox_X.Text);
        }

        private void textbox_Y_LostFocus(object sender, RoutedEventArgs e)
        {
            double value;
            if (!double.TryParse(textbox_Y.Text, out value)) return;
            App.playWindow.Top = value;
            this.ScreenSettingSave("top", textbox_Y.Text);
        }

        private void textbox_W_LostFocus(object sender, RoutedEventArgs e)
        {
            double value;
            if (!double.TryParse(textbox_W.Text, out value)) return;
            App.playWindow.Width = value;
            this.ScreenSettingSave("width", textbox_W.Text);
        }

        private void textbox_H_LostFocus(object sender, RoutedEventArgs e)
        {
            double value;
            if (!double.TryParse(textbox_H.Text, out value)) return;
            App.playWindow.Height = value;
            this.ScreenSettingSave("height", textbox_H.Text);
        }

        /// <summary>
        /// The event's key states are compared with the Return key's states. When they match, the
        /// same parse, move and save runs as when the box loses focus.
        /// </summary>
        private void textbox_X_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.KeyStates == System.Windows.Input.Keyboard.GetKeyStates(System.Windows.Input.Key.Return))
            {
                double value;
                if (!double.TryParse(textbox_X.Text, out value)) return;
                App.playWindow.Left = value;
                this.ScreenSettingSave("left", textbox_X.Text);
            }
        }

        /// <summary>
        /// Same key check as the X box, applied to the window's top.
        /// </summary>
        private void textbox_Y_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.KeyStates == System.Windows.Input.Keyboard.GetKeyStates(System.Windows.Input.Key.Return))
            {
                double value;
                if (!double.TryParse(textbox_Y.Text, out value)) return;
                App.playWindow.Top = value;
                this.ScreenSettingSave("top", textbox_Y.Text);
            }
        }

        /// <summary>
        /// Same key check, applied to the window's width.
        /// </summary>
        private void textbox_W_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.KeyStates == System.Windows.Input.Keyboard.GetKeyStates(System.Windows.Input.Key.Return))
            {
                double value;
                if (!double.TryParse(textbox_W.Text, out value)) return;
                App.playWindow.Width = value;
                this.ScreenSettingSave("width", textbox_W.Text);
            }
        }

        /// <summary>
        /// Same key check, applied to the window's height.
        /// </summary>
        private void textbox_H_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.KeyStates == System.Windows.Input.Keyboard.GetKeyStates(System.Windows.Input.Key.Return))
            {
                double value;
                if (!double.TryParse(textbox_H.Text, out value)) return;
                App.playWindow.Height = value;
                this.ScreenSettingSave("height", textbox_H.Text);
            }
        }
        #endregion

        #region "clockSettting"
        private void rb_LeftTop_Click(object sender, RoutedEventArgs e)
        {
            // The boxes are read in the current culture. Empty or non-numeric text leaves the clock
            // and the file as they are.
            Double clockMargin, clockSize;
            if (!double.TryParse(this.textBox_Margin.Text, out clockMargin) || !double.TryParse(this.textBox_Size.Text, out clockSize)) return;
            App.playWindow.clockElement.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            App.playWindow.clockElement.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            App.playWindow.clockElement.Width = clockSize;
            // The Thickness order is left, top, right, bottom. The two sides facing the corner get
            // the margin and the two opposite sides get the size. For example, margin 5 and size
            // 100 give (5, 5, 100, 100).
            App.playWindow.clockElement.Margin = new Thickness(clockMargin, clockMargin, clockSize, clockSize);
            App.playWindow.clockElement.Visibility = Visibility.Visible;
            // Showing the clock in a corner sets the flag to "true" and records the corner name in
            // slot 1. All four slots then go to the file together.
            nodeValueList[0] = "true";
            nodeValueList[1] = "lefttop";
            // The stored text comes from the parsed number, not the box, so " 05" becomes "5".
            nodeValueList[2] = clockMargin.ToString();
            nodeValueList[3] = clockSize.ToString();
            clockSettingSave(nodeNameList, nodeValueList);
        }

        private void rb_RightTop_Click(object sender, RoutedEventArgs e)
        {
            Double clockMargin, clockSize;
            if (!double.TryParse(this.textBox_Margin.Text, out clockMargin) || !double.TryParse(this.textBox_Size.Text, out clockSize)) return;
            App.playWindow.clockElement.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
            App.playWindow.clockElement.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            App.playWindow.clockElement.Width = clockSize;
            // For the right-top corner, right and top get the margin: margin 5 and size 100 give
            // (100, 5, 5, 100).
            App.playWindow.clockElement.Margin = new Thickness(clockSize, clockMargin, clockMargin, clockSize);
            App.playWindow.clockElement.Visibility = Visibility.Visible;
            nodeValueList[0] = "true";
            nodeValueList[1] = "righttop";
            nodeValueList[2] = clockMargin.ToString();
            nodeValueList[3] = clockSize.ToString();
            clockSettingSave(nodeNameList, nodeValueList);
        }

        private void rb_LeftBottom_Click(object sender, RoutedEventArgs e)
        {
            Double clockMargin, clockSize;
            if (!double.TryParse(this.textBox_Margin.Text, out clockMargin) || !double.TryParse(this.textBox_Size.Text, out clockSize)) return;
            App.playWindow.clockElement.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            App.playWindow.clockElement.VerticalAlignment = System.Windows.VerticalAlignment.Bottom;
            App.playWindow.clockElement.Width = clockSize;
            // For the left-bottom corner, left and bottom get the margin: margin 5 and size 100
            // give (5, 100, 100, 5).
            App.playWindow.clockElement.Margin = new Thickness(clockMargin, clockSize, clockSize, clockMargin);
            App.playWindow.clockElement.Visibility = Visibility.Visible;
            nodeValueList[0] = "true";
            nodeValueList[1] = "leftbottom";
            nodeValueList[2] = clockMargin.ToString();
            nodeValueList[3] = clockSize.ToString();
            clockSettingSave(nodeNameList, nodeValueList);
        }

        private void rb_RightBottom_Click(object sender, RoutedEventArgs e)
        {
            Double clockMargin, clockSize;
            if (!double.TryParse(this.textBox_Margin.Text, out clockMargin) || !double.TryParse(this.textBox_Size.Text, out clockSize)) return;
            App.playWindow.clockElement.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
            App.playWindow.clockElement.VerticalAlignment = System.Windows.VerticalAlignment.Bottom;
            App.playWindow.clockElement.Width = clockSize;
            // For the right-bottom corner, right and bottom get the margin: margin 5 and size 100
            // give (100, 100, 5, 5).
            App.playWindow.clockElement.Margin = new Thickness(clockSize, clockSize, clockMargin, clockMargin);
            App.playWindow.clockElement.Visibility = Visibility.Visible;
            nodeValueList[0] = "true";
            nodeValueList[1] = "rightbottom";
            nodeValueList[2] = clockMargin.ToString();
            nodeValueList[3] = clockSize.ToString();
            clockSettingSave(nodeNameList, nodeValueList);
        }

        private void rb_Cancel_Click(object sender, RoutedEventArgs e)
        {
            if (App.playWindow.clockElement.Visibility == Visibility.Visible)
            {
                // Saves only when the clock was showing. If the clock is already hidden, the click
                // leaves the file untouched. Only the flag changes; position, margin and size are
                // written back as the clock's array holds them.
                App.playWindow.clockElement.Visibility = Visibility.Collapsed;
                nodeValueList[0] = "false";
                clockSettingSave(nodeNameList, nodeValueList);
            }
        }

        /// <summary>
        /// Losing focus in either the size or the margin box reapplies both values through
        /// ClockLostfocus.
        /// </summary>
        private void textBox_Size_LostFocus(object sender, RoutedEventArgs e)
        {
            this.ClockLostfocus();
        }

        private void textBox_Margin_LostFocus(object sender, RoutedEventArgs e)
        {
            this.ClockLostfocus();
        }

        /// <summary>
        /// Return is detected by the same key-state comparison as the position boxes.
        /// </summary>
        private void textBox_Margin_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.KeyStates == System.Windows.Input.Keyboard.GetKeyStates(System.Windows.Input.Key.Return))
            {
                this.ClockLostfocus();
            }
        }

        private void textBox_Size_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.KeyStates == System.Windows.Input.Keyboard.GetKeyStates(System.Windows.Input.Key.Return))
            {
                this.ClockLostfocus();
            }
        }
        #endregion

        #region "NumericClockSetting"
        private void rb_NLeftTop_Click(object sender, RoutedEventArgs e)
        {
            Double clockMargin, clockSize;
            if (!double.TryParse(this.textBox_NMargin.Text, out clockMargin) || !double.TryParse(this.textBox_NSize.Text, out clockSize)) return;
            App.playWindow.lb_clockNumeric.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            App.playWindow.lb_clockNumeric.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            // The numeric clock's size is a font size, whereas the analog clock's size is an
            // element width.
            App.playWindow.lb_clockNumeric.FontSize = clockSize;
            // Uses the same corner pattern as the analog clock: margin 5 and size 16 give (5, 5,
            // 16, 16).
            App.playWindow.lb_clockNumeric.Margin = new Thickness(clockMargin, clockMargin, clockSize, clockSize);
            App.playWindow.lb_clockNumeric.Visibility = Visibility.Visible;
            // Slot 0 here is numericClockShow on windowMain; slots 1 to 3 go to the numericClock
            // child.
            nodeValueListN[0] = "true";
            nodeValueListN[1] = "lefttop";
            nodeValueListN[2] = clockMargin.ToString();
            nodeValueListN[3] = clockSize.ToString();
            clockSettingSaveN(nodeNameListN, nodeValueListN);
        }

        private void rb_NRightTop_Click(object sender, RoutedEventArgs e)
        {
            Double clockMargin, clockSize;
            if (!double.TryParse(this.textBox_NMargin.Text, out clockMargin) || !double.TryParse(this.textBox_NSize.Text, out clockSize)) return;
            App.playWindow.lb_clockNumeric.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
            App.playWindow.lb_clockNumeric.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            App.playWindow.lb_clockNumeric.FontSize = clockSize;
            // Right-top corner: margin 5 and size 16 give (16, 5, 5, 16).
            App.playWindow.lb_clockNumeric.Margin = new Thickness(clockSize, clockMargin, clockMargin, clockSize);
            App.playWindow.lb_clockNumeric.Visibility = Visibility.Visible;
            nodeValueListN[0] = "true";
            nodeValueListN[1] = "righttop";
            nodeValueListN[2] = clockMargin.ToString();
            nodeValueListN[3] = clockSize.ToString();
            clockSettingSaveN(nodeNameListN, nodeValueListN);
        }

        private void rb_NLeftBottom_Click(object sender, RoutedEventArgs e)
        {
            Double clockMargin, clockSize;
            if (!double.TryParse(this.textBox_NMargin.Text, out clockMargin) || !double.TryParse(this.textBox_NSize.Text, out clockSize)) return;
            App.playWindow.lb_clockNumeric.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            App.playWindow.lb_clockNumeric.VerticalAlignment = System.Windows.VerticalAlignment.Bottom;
            App.playWindow.lb_clockNumeric.FontSize = clockSize;
            // Left-bottom corner: margin 5 and size 16 give (5, 16, 16, 5).
            App.playWindow.lb_clockNumeric.Margin = new Thickness(clockMargin, clockSize, clockSize, clockMargin);
            App.playWindow.lb_clockNumeric.Visibility = Visibility.Visible;
            nodeValueListN[0] = "true";
            nodeValueListN[1] = "leftbottom";
            nodeValueListN[2] = clockMargin.ToString();
            nodeValueListN[3] = clockSize.ToString();
            clockSettingSaveN(nodeNameListN, nodeValueListN);
        }

        private void rb_NRightBottom_Click(object sender, RoutedEventArgs e)
        {
            Double clockMargin, clockSize;
            if (!double.TryParse(this.textBox_NMargin.Text, out clockMargin) || !double.TryParse(this.textBox_NSize.Text, out clockSize)) return;
            App.playWindow.lb_clockNumeric.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
            App.playWindow.lb_clockNumeric.VerticalAlignment = System.Windows.VerticalAlignment.Bottom;
            App.playWindow.lb_clockNumeric.FontSize = clockSize;
            // Right-bottom corner: margin 5 and size 16 give (16, 16, 5, 5).
            App.playWindow.lb_clockNumeric.Margin = new Thickness(clockSize, clockSize, clockMargin, clockMargin);
            App.playWindow.lb_clockNumeric.Visibility = Visibility.Visible;
            nodeValueListN[0] = "true";
            nodeValueListN[1] = "rightbottom";
            nodeValueListN[2] = clockMargin.ToString();
            nodeValueListN[3] = clockSize.ToString();
            clockSettingSaveN(nodeNameListN, nodeValueListN);
        }

        /// <summary>
        /// The date flag is kept in isolated storage rather than PlayerConfig.xml, as a single line
        /// of text.
        /// </summary>
        private void checkBox_IsDateShow_Checked(object sender, RoutedEventArgs e)
        {
            App.playWindow.IsDateShow = true;

            // FileMode.Create replaces any earlier content, so the file holds only the latest
            // "true" or "false".
            IsolatedStorageFileStream MyFileStream = new IsolatedStorageFileStream("JustPlayer.Settings", FileMode.Create);
            StreamWriter MyStreamWriter = new StreamWriter(MyFileStream);
            MyStreamWriter.WriteLine("true");
            // The writer is closed first so its buffered line is flushed before the stream closes.
            MyStreamWriter.Close();
            MyFileStream.Close();
        }

        private void checkBox_IsDateShow_Unchecked(object sender, RoutedEventArgs e)
        {
            App.playWindow.IsDateShow = false;

            // Same write as the checked handler, recording "false".
            IsolatedStorageFileStream MyFileStream = new IsolatedStorageFileStream("JustPlayer.Settings", FileMode.Create);
            StreamWriter MyStreamWriter = new StreamWriter(MyFileStream);
            MyStreamWriter.WriteLine("false");
            MyStreamWriter.Close();
            MyFileStream.Close();
        }

        private void rb_NCancel_Click(object sender, RoutedEventArgs e)
        {
            // Saves only when the numeric clock was visible, and it writes just the flag change
            // along with the numeric clock's values.
            if (App.playWindow.lb_clockNumeric.Visibility == Visibility.Visible)
            {
                App.playWindow.lb_clockNumeric.Visibility = Visibility.Collapsed;
                nodeValueListN[0] = "false";
                clockSettingSaveN(nodeNameListN, nodeValueListN);
            }
        }

        /// <summary>
        /// The numeric clock's boxes mirror the analog ones, reapplying both values through
        /// NumericClockLostfocus.
        /// </summary>
        private void textBox_NSize_LostFocus(object sender, RoutedEventArgs e)
        {
            this.NumericClockLostfocus();
        }

        private void textBox_NMargin_LostFocus(object sender, RoutedEventArgs e)
        {
            this.NumericClockLostfocus();
        }

        private void textBox_NMargin_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.KeyStates == System.Windows.Input.Keyboard.GetKeyStates(System.Windows.Input.Key.Return))
            {
                this.NumericClockLostfocus();
            }
        }

        private void textBox_NSize_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.KeyStates == System.Windows.Input.Keyboard.GetKeyStates(System.Windows.Input.Key.Return))
            {
                this.NumericClockLostfocus();
            }
        }
        #endregion

        #region "ScreenControlMethod"
        /// <summary>
        /// Applies edited margin and size to the analog clock without touching its alignment,
        /// visibility or saved corner. Text that fails to parse in either box changes nothing.
        /// </summary>
        private void ClockLostfocus()
        {
            Double clockMargin, clockSize;
            if (!double.TryParse(this.textBox_Margin.Text, out clockMargin) || !double.TryParse(this.textBox_Size.Text, out clockSize)) return;
            App.playWindow.clockElement.Width = clockSize;
            // Unlike the corner buttons, all four sides get the margin here; margin 5 gives (5, 5,
            // 5, 5) whatever the corner.
            App.playWindow.clockElement.Margin = new Thickness(clockMargin, clockMargin, clockMargin, clockMargin);
            nodeValueList[2] = clockMargin.ToString();
            nodeValueList[3] = clockSize.ToString();
            // Slots 0 and 1 are written back as the array holds them, so the show flag and corner
            // in the file stay as they were.
            clockSettingSave(nodeNameList, nodeValueList);
        }

        /// <summary>
        /// Numeric counterpart of ClockLostfocus: it sets the font size and a uniform margin and
        /// writes slots 2 and 3 along with the unchanged flag and corner.
        /// </summary>
        private void NumericClockLostfocus()
        {
            Double clockMargin, clockSize;
            if (!double.TryParse(this.textBox_NMargin.Text, out clockMargin) || !double.TryParse(this.textBox_NSize.Text, out clockSize)) return;
            App.playWindow.lb_clockNumeric.FontSize = clockSize;
            App.playWindow.lb_clockNumeric.Margin = new Thickness(clockMargin, clockMargin, clockMargin, clockMargin);
            nodeValueListN[2] = clockMargin.ToString();
            nodeValueListN[3] = clockSize.ToString();
            clockSettingSaveN(nodeNameListN, nodeValueListN);
        }

        /// <summary>
        /// Writes one attribute on every windowMain element, adding it if it is missing. If the
        /// file is absent nothing is saved, although the caller has already changed the window.
        /// </summary>
        private void ScreenSettingSave(string nodeName,string nodeValue)
        {
            if (File.Exists(this.configPath + "PlayerConfig.xml"))
            {
                XDocument loadXml = XDocument.Load(this.configPath + "PlayerConfig.xml");
                var infos = from info in loadXml.Element("playerWindow").Elements("windowMain")
                            select info;
                foreach (XElement item in infos)
                {
                    item.SetAttributeValue(nodeName, nodeValue);
                }

                loadXml.Save(this.configPath + "PlayerConfig.xml");
            }
        }

        /// <summary>
        /// Slot 0 is written on windowMain, and slots 1 to 3 on each of its clock children. Both
        /// arrays must hold at least four entries.
        /// </summary>
        private void clockSettingSave(string[] nodeNames, string[] nodeValues)
        {
            // A missing file skips the save silently; the clock on screen keeps whatever the
            // caller already applied.
            if (File.Exists(this.configPath + "PlayerConfig.xml"))
            {
                XDocument loadXml = XDocument.Load(this.configPath + "PlayerConfig.xml");
                var infos = from info in loadXml.Element("playerWindow").Elements("windowMain")
                            select info;
                foreach (XElement item in infos)
                {
                    item.SetAttributeValue(nodeNames[0], nodeValues[0]);
                    foreach (XElement item1 in item.Elements("clock"))
                    {
                        item1.SetAttributeValue(nodeNames[1], nodeValues[1]);
                        item1.SetAttributeValue(nodeNames[2], nodeValues[2]);
                        item1.SetAttributeValue(nodeNames[3], nodeValues[3]);
                    }
                }

                loadXml.Save(this.configPath + "PlayerConfig.xml");
            }
        }

        /// <summary>
        /// Same as clockSettingSave, but slots 1 to 3 go to each numericClock child.
        /// </summary>
        private void clockSettingSaveN(string[] nodeNames, string[] nodeValues)
        {
            if (File.Exists(this.configPath + "PlayerConfig.xml"))
            {
                XDocument loadXml = XDocument.Load(this.configPath + "PlayerConfig.xml");
                var infos = from info in loadXml.Element("playerWindow").Elements("windowMain")
                            select info;
                foreach (XElement item in infos)
                {
                    item.SetAttributeValue(nodeNames[0], nodeValues[0]);
                    foreach (XElement item1 in item.Elements("numericClock"))
                    {
                        item1.SetAttributeValue(nodeNames[1], nodeValues[1]);
                        item1.SetAttributeValue(nodeNames[2], nodeValues[2]);
                        item1.SetAttributeValue(nodeNames[3], nodeValues[3]);
                    }
                }

                loadXml.Save(this.configPath + "PlayerConfig.xml");
            }
        }

        /// <summary>
        /// The capture element is made visible before Play is called.
        /// </summary>
        private void btn_CaptureStart_Click(object sender, RoutedEventArgs e)
        {
            App.playWindow.activeElement.Visibility = Visibility.Visible;
            App.playWindow.activeElement.Play();
        }

        private void btn_CaptureStop_Click(object sender, RoutedEventArgs e)
        {
            App.playWindow.activeElement.Stop();
            // After stopping, the capture element is Hidden rather than Collapsed, so it keeps its
            // layout space.
            App.playWindow.activeElement.Visibility = Visibility.Hidden;
        }

       
        /// <summary>
        /// Sets topmost on the live window and records it on every windowMain element; the bool is
        /// stored as the text "true".
        /// </summary>
        private void rb_PlayTopMost_Click(object sender, RoutedEventArgs e)
        {
            App.playWindow.Topmost = true;
            // This path is built straight from the base directory, which has the same value as
            // configPath. There is no existence check here, unlike the other save methods.
            XDocument loadXml = XDocument.Load(AppDomain.CurrentDomain.BaseDirectory + "PlayerConfig.xml");
            var infos = from info in loadXml.Element("playerWindow").Elements("windowMain")
                        select info;
            foreach (XElement item in infos)
            {
                item.SetAttributeValue("topmost", true);
            }

            loadXml.Save(AppDomain.CurrentDomain.BaseDirectory + "PlayerConfig.xml");
        }

        private void rb_PlayNormal_Click(object sender, RoutedEventArgs e)
        {
            // Counterpart of rb_PlayTopMost_Click, storing "false".
            App.playWindow.Topmost = false;
            XDocument loadXml = XDocument.Load(AppDomain.CurrentDomain.BaseDirectory + "PlayerConfig.xml");
            var infos = from info in loadXml.Element("playerWindow").Elements("windowMain")
                        select info;
            foreach (XElement item in infos)
            {
                item.SetAttributeValue("topmost", false);
            }

            loadXml.Save(AppDomain.CurrentDomain.BaseDirectory + "PlayerConfig.xml");
        }


        /// <summary>
        /// The height is saved as raw text, then parsed for both subtitle bars inside the loop.
        /// This means it is applied once per windowSubtitle element. An empty box changes nothing.
        /// </summary>
        private void TextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            double height;
            if (File.Exists(this.configPath + "PlayerConfig.xml") && double.TryParse(textBox_SubtitleHeight.Text, out height))
            {
                XDocument loadXml = XDocument.Load(this.configPath + "PlayerConfig.xml");
                var infos = from info in loadXml.Element("playerWindow").Elements("windowSubtitle")
                            select info;
                foreach (XElement item in infos)
                {
                    item.SetAttributeValue("height", textBox_SubtitleHeight.Text);
                    App.playWindow.playSubtitleTop.Height = height;
                    App.playWindow.playSubtitleBottem.Height = height;
                }

                loadXml.Save(this.configPath + "PlayerConfig.xml");
            }
        }

        /// <summary>
        /// Runs TextBoxNumeric's key handler first. When the key states match Return, it then
        /// performs the same parse, save and resize as TextBox_LostFocus.
        /// </summary>
        private void TextBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            TextBoxNumeric.textBoxKeyDown(sender, e);
            if (e.KeyStates == System.Windows.Input.Keyboard.GetKeyStates(System.Windows.Input.Key.Return))
            {
                double height;
                if (File.Exists(this.configPath + "PlayerConfig.xml") && double.TryParse(textBox_SubtitleHeight.Text, out height))
                {
                    XDocument loadXml = XDocument.Load(this.configPath + "PlayerConfig.xml");
                    var infos = from info in loadXml.Element("playerWindow").Elements("windowSubtitle")
                                select info;
                    foreach (XElement item in infos)
                    {
                        item.SetAttributeValue("height", textBox_SubtitleHeight.Text);
                        App.playWindow.playSubtitleTop.Height = height;
                        App.playWindow.playSubtitleBottem.Height = height;
                    }

                    loadXml.Save(this.configPath + "PlayerConfig.xml");
                }
            }
        }

        /// <summary>
        /// Delegates all text checking of the subtitle height box to TextBoxNumeric, passing 200 as
        /// the third argument.
        /// </summary>
        private void textBox_SubtitleHeight_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBoxNumeric.textBoxTextChanged(sender, e, 200);
        }
        #endregion
    }
}
