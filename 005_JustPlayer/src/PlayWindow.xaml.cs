/*
 * Runs the playback window. The constructor starts a one-second clock timer, builds the controls
 * and reads a date flag from isolated storage. If PlayerConfig.xml sits in the application folder,
 * it applies the windowMain settings (position, size, clocks, rolling speed, topmost) and the
 * windowSubtitle settings, then opens and plays each configured list file that exists. Ctrl or
 * Shift with an arrow key moves or resizes the window and copies the new bounds into
 * App.wm.screenControl's text boxes. On close the timer stops, and the bounds and main rolling
 * speed are written back into the same XML file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.IO;
using System.IO.IsolatedStorage;
using System.Xml.Linq;
using GLLocalization;

namespace JustPlayer
{
    /// <summary>
    /// PlayWindow.xaml 的交互逻辑
    /// </summary>
    public partial class PlayWindow : Window
    {
        /// <summary>
        /// The config file name is appended directly to this string, so the code relies on the base
        /// directory ending in a separator.
        /// </summary>
        string configPath = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// A Windows Forms browser, placed inside winFormHost in the constructor.
        /// </summary>
        public System.Windows.Forms.WebBrowser webBrowserPPT = new System.Windows.Forms.WebBrowser();
        /// <summary>
        /// Read on every timer tick to choose between the time-only format and the date-and-time
        /// format; it is set from isolated storage in CheckIsDateShow.
        /// </summary>
        public bool IsDateShow = false;
        public PlayWindow()
        {
            // The timer can start before InitializeComponent because its ticks are dispatched on
            // this thread's dispatcher; the first tick cannot run until the constructor returns
            // and lb_clockNumeric exists.
            TimeShow();
            InitializeComponent();
            CheckIsDateShow();
            // This is only a default width; when the config file has a windowMain element, its
            // width replaces it.
            this.playElement.Width = this.Width;
            winFormHost.Child = webBrowserPPT;
            // Without the config file the window keeps its XAML layout and nothing is opened or
            // played.
            if (File.Exists(configPath+"PlayerConfig.xml"))
            {
                XDocument xd = XDocument.Load(configPath + "PlayerConfig.xml");
                string pl="";
                // pw and ph stay 0 when there is no windowMain element, and the window is then
                // sized 0 by 0 at the end of the constructor.
                int pw = 0, ph = 0, sw = 0, sh = 0;
                // xd.Element returns the root only when it is named playerWindow. Each attribute
                // read below must exist: a missing one makes .Value throw NullReferenceException,
                // and bad text makes Parse throw FormatException out of the constructor.
                IEnumerable<XElement> ele0 = from c in xd.Element("playerWindow").Elements("windowMain") select c;
                // With several windowMain elements, each is applied in turn, so the last one's
                // values win.
                foreach(XElement x in ele0)
                {
                    this.Left = Int32.Parse(x.Attribute("left").Value);
                    this.Top =Int32.Parse( x.Attribute("top").Value);
                    pw=Int32.Parse(x.Attribute("width").Value);
                    ph =Int32.Parse( x.Attribute("height").Value);
                    // When clockShow is true the clock becomes visible even with no clock child;
                    // with several children, the last one's placement wins.
                    if (Boolean.Parse(x.Attribute("clockShow").Value))
                    {
                        foreach (XElement xe in x.Elements("clock"))
                        {
                            string p= xe.Attribute("position").Value;
                            double margin=Double.Parse(xe.Attribute("margin").Value);
                            double size=Double.Parse(xe.Attribute("size").Value);
                            // Any position outside the four names leaves the current alignment,
                            // though margin and size are still applied.
                            switch(p)
                            {
                                case "lefttop":
                                    this.clockElement.HorizontalAlignment=HorizontalAlignment.Left;
                                    this.clockElement.VerticalAlignment=VerticalAlignment.Top;
                                    break;
                                case "righttop":
                                    this.clockElement.HorizontalAlignment = HorizontalAlignment.Right;
                                    this.clockElement.VerticalAlignment = VerticalAlignment.Top;
                                    break;
                                case "leftbottom":
                                    this.clockElement.HorizontalAlignment = HorizontalAlignment.Left;
                                    this.clockElement.VerticalAlignment = VerticalAlignment.Bottom;
                                    break;
                                case "rightbottom":
                                    this.clockElement.HorizontalAlignment = HorizontalAlignment.Right;
                                    this.clockElement.VerticalAlignment = VerticalAlignment.Bottom;
                                    break;
                            }
                            // One value is used for all four sides, so a margin of 10 insets the
                            // clock 10 units from both edges of its corner.
                            this.clockElement.Margin = new Thickness(margin, margin, margin, margin);
                            this.clockElement.Width = size;
                        }
                        this.clockElement.Visibility = Visibility.Visible;
                    }
                    if (Boolean.Parse(x.Attribute("numericClockShow").Value))
                    {
                        foreach (XElement xe in x.Elements("numericClock"))
                        {
                            string p = xe.Attribute("position").Value;
                            double margin = Double.Parse(xe.Attribute("margin").Value);
                            // The size is the label's font size, as ScreenControl sets it.
                            double size = Double.Parse(xe.Attribute("size").Value);
                            switch (p)
                            {
                                case "lefttop":
                                    this.lb_clockNumeric.HorizontalAlignment = HorizontalAlignment.Left;
                                    this.lb_clockNumeric.VerticalAlignment = VerticalAlignment.Top;
                                    break;
                                case "righttop":
                                    this.lb_clockNumeric.HorizontalAlignment = HorizontalAlignment.Right;
                                    this.lb_clockNumeric.VerticalAlignment = VerticalAlignment.Top;
                                    break;
                                case "leftbottom":
                                    this.lb_clockNumeric.HorizontalAlignment = HorizontalAlignment.Left;
                                    this.lb_clockNumeric.VerticalAlignment = VerticalAlignment.Bottom;
                                    break;
                                case "rightbottom":
                                    this.lb_clockNumeric.HorizontalAlignment = HorizontalAlignment.Right;
                                    this.lb_clockNumeric.VerticalAlignment = VerticalAlignment.Bottom;
                                    break;
                            }
                            this.lb_clockNumeric.Margin = new Thickness(margin,margin,margin,margin);
                            this.lb_clockNumeric.FontSize = size;
                        }
                        this.lb_clockNumeric.Visibility = Visibility.Visible;
                    }
                    // This rolling speed is saved back on close; the subtitle speed set below is
                    // not.
                    this.playElement.RollingSpeed =Int32.Parse( x.Attribute("rollingSpeed").Value);
                    this.Topmost = Boolean.Parse(x.Attribute("topmost").Value);
                    // The playlist path is kept in pl and is reused by the subtitle loop, which
                    // overwrites it with its own list.
                    pl = x.Attribute("currentList").Value;
                    this.playElement.Height = ph;
                    this.playElement.Width = pw;
                    this.playElement.MediaPath = App.publishMediasPath;
                    this.playElement.LogPath = App.publishLogsPath;
                    // Only the main element turns on saveLog here; both subtitle strips get the
                    // same media and log folders but not this flag.
                    this.playElement.saveLog = true;
                    // A missing list file leaves the element sized and configured but idle; Open
                    // must come before Play.
                    if (File.Exists(pl))
                    {
                        this.playElement.Open(pl);
                        this.playElement.Play();
                    }
                }

                // Subtitle settings are applied after the main ones; their sizes affect only the
                // strips, not the window.
                IEnumerable<XElement> ele1 = from c in xd.Element("playerWindow").Elements("windowSubtitle") select c;
                foreach (XElement x in ele1)
                {
                    // An empty left attribute ends the loop, which skips this element and every
                    // later one; otherwise the left value is not used.
                    if (x.Attribute("left").Value == "") { break; }
                    sw = Int32.Parse(x.Attribute("width").Value);
                    sh = Int32.Parse(x.Attribute("height").Value);
                    // The subtitle's rollingSpeed goes to the subtitle strips; the main element keeps
                    // the value set from windowMain.
                    this.playSubtitleTop.RollingSpeed = this.playSubtitleBottem.RollingSpeed = Int32.Parse(x.Attribute("rollingSpeed").Value);
                    pl = x.Attribute("currentList").Value;
                    string type = x.Attribute("subtitleType").Value;
                    // The match is exact and case-sensitive, so any other value, such as "top" or
                    // "Bottom", takes the bottom-strip branch. Only one strip is left visible.
                    if (type == "Top")
                    {
                        this.playSubtitleBottem.Visibility = Visibility.Hidden;
                        this.playSubtitleTop.Visibility = Visibility.Visible;
                        this.playSubtitleTop.Height = sh;
                        this.playSubtitleTop.Width = sw;
                        this.playSubtitleTop.MediaPath = App.publishMediasPath;
                        this.playSubtitleTop.LogPath = App.publishLogsPath;
                        if (File.Exists(pl))
                        {
                            this.playSubtitleTop.Open(pl);
                            this.playSubtitleTop.Play();
                        }
                    }
                    else 
                    {
                        this.playSubtitleBottem.Visibility = Visibility.Visible;
                        this.playSubtitleTop.Visibility = Visibility.Hidden;
                        this.playSubtitleBottem.Height = sh;
                        this.playSubtitleBottem.Width = sw;
                        this.playSubtitleBottem.MediaPath = App.publishMediasPath;
                        this.playSubtitleBottem.LogPath = App.publishLogsPath;
                        if (File.Exists(pl))
                        {
                            this.playSubtitleBottem.Open(pl);
                            this.playSubtitleBottem.Play();
                        }
                    }
                }
                // The window size is applied last, from the windowMain width and height.
                this.Width = pw;
                this.Height = ph;
                
            }
        }

        /// <summary>
        /// Each shortcut needs exactly one modifier: Ctrl+Shift+arrow matches neither branch
        /// because Modifiers is compared for equality.
        /// </summary>
        private void playWindow_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (System.Windows.Input.Keyboard.Modifiers == System.Windows.Input.ModifierKeys.Control)
            {
                // The event's key state is compared with each arrow's current state, so a matching
                // arrow moves the window one device-independent unit per key event, including
                // auto-repeat.
                if (e.KeyStates == System.Windows.Input.Keyboard.GetKeyStates(System.Windows.Input.Key.Left))
                {
                    this.Left -= 1;
                }
                if (e.KeyStates == System.Windows.Input.Keyboard.GetKeyStates(System.Windows.Input.Key.Right))
                {
                    this.Left += 1;
                }
                if (e.KeyStates == System.Windows.Input.Keyboard.GetKeyStates(System.Windows.Input.Key.Up))
                {
                    this.Top -= 1;
                }
                if (e.KeyStates == System.Windows.Input.Keyboard.GetKeyStates(System.Windows.Input.Key.Down))
                {
                    this.Top += 1;
                }
                // The new bounds are copied into the screen control's text boxes so those fields
                // show the window's current values; App.wm and its screenControl must already
                // exist.
                App.wm.screenControl.textbox_X.Text = this.Left.ToString();
                App.wm.screenControl.textbox_Y.Text = this.Top.ToString();
                App.wm.screenControl.textbox_W.Text = this.Width.ToString();
                App.wm.screenControl.textbox_H.Text = this.Height.ToString();
   

            }
            // Shift with an arrow resizes instead: Left and Up shrink, Right and Down grow, one
            // unit per event, with the top-left corner fixed.
            if (System.Windows.Input.Keyboard.Modifiers == System.Windows.Input.ModifierKeys.Shift)
            {
                if (e.KeyStates == System.Windows.Input.Keyboard.GetKeyStates(System.Windows.Input.Key.Left))
                {
                    this.Width -= 1;
                }
                if (e.KeyStates == System.Windows.Input.Keyboard.GetKeyStates(System.Windows.Input.Key.Right))
                {
                    this.Width += 1;
                }
                if (e.KeyStates == System.Windows.Input.Keyboard.GetKeyStates(System.Windows.Input.Key.Up))
                {
                    this.Height -= 1;
                }
                if (e.KeyStates == System.Windows.Input.Keyboard.GetKeyStates(System.Windows.Input.Key.Down))
                {
                    this.Height += 1;
                }
                App.wm.screenControl.textbox_X.Text = this.Left.ToString();
                App.wm.screenControl.textbox_Y.Text = this.Top.ToString();
                App.wm.screenControl.textbox_W.Text = this.Width.ToString();
                App.wm.screenControl.textbox_H.Text = this.Height.ToString();
    
            }
        }

        private void playWindow_Closed(object sender, EventArgs e)
        {
            // The timer is stopped first so that no tick touches the window's elements after it
            // has closed.
            tm.Stop();
            // With no config file nothing is saved, so position and size changes made in the
            // window are lost.
            if (!File.Exists(configPath + "PlayerConfig.xml"))
            {
                return;
            }
            XDocument xd=XDocument.Load(configPath+"PlayerConfig.xml");
            IEnumerable<XElement> ele0 = from c in xd.Element("playerWindow").Elements("windowMain") select c;
            // Only windowMain elements under a playerWindow root are updated, and every one of
            // them receives the same bounds.
            foreach(XElement x in ele0)
            {
                // Written as whole numbers, since the constructor reads them back with Int32.Parse;
                // a fractional size such as 800.5 is saved as 800.
                x.SetAttributeValue("left", (int)this.Left);
                x.SetAttributeValue("top", (int)this.Top);
                x.SetAttributeValue("width", (int)this.Width);
                x.SetAttributeValue("height", (int)this.Height);
                x.SetAttributeValue("rollingSpeed", this.playElement.RollingSpeed);
            }
            IEnumerable<XElement> ele1 = from c in xd.Element("playerWindow").Elements("windowSubtitle") select c;
            foreach (XElement x in ele1)
            {
                // Each subtitle element gets the main window's width; its height and rolling speed
                // are left unchanged.
                x.SetAttributeValue("width", (int)this.Width);
            }
            // The document is saved over the same file, so the next constructor run starts from
            // these values.
            xd.Save(configPath + "PlayerConfig.xml");
        }

        /// <summary>Stopped when the window closes.</summary>
        DispatcherTimer tm;
        /// <summary>
        /// Called from the constructor; the timer lives until playWindow_Closed stops it.
        /// </summary>
        private void TimeShow()
        {
            tm = new DispatcherTimer();
            tm.Interval = TimeSpan.FromSeconds(1);;
            tm.Tick += new EventHandler(tm_Tick);
            tm.Start();
        }
        /// <summary>
        /// Reads a single true or false value from a text file in the application's isolated
        /// storage.
        /// </summary>
        private void CheckIsDateShow() 
        {
            try
            {
                // Missing or unreadable settings, or text other than true or false, are swallowed
                // and IsDateShow stays false; the file is closed either way.
                using (IsolatedStorageFileStream myFs = new IsolatedStorageFileStream("JustPlayer.Settings", FileMode.Open))
                {
                    StreamReader sr = new StreamReader(myFs);
                    string _ss = sr.ReadToEnd();
                    // Boolean.Parse ignores case, so "True" and "true" both turn the date on.
                    IsDateShow =Boolean.Parse(_ss);
                    Console.WriteLine(_ss);
                    myFs.Close();
                }
            }
            catch (Exception)
            {
            }
            
        }
        /// <summary>
        /// Runs once a second and redraws the numeric clock.
        /// </summary>
        void tm_Tick(object sender, EventArgs e)
        {
            if (IsDateShow)
            {
                // "HH" is the 24-hour clock, so 15:05:09 shows as 15:05:09.
                this.lb_clockNumeric.Content = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            else 
            {
                this.lb_clockNumeric.Content = DateTime.Now.ToString("HH:mm:ss");
            }
            // The colour is read from the screen control's picker on every tick, so a new colour
            // shows within a second.
            this.lb_clockNumeric.Foreground=App.wm.screenControl.ForeColorPicker.CurrentColor;
        }

        private void playWindow_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // DragMove lets the window be dragged from any point it receives the left button on,
            // since the window has no title bar to grab.
            this.DragMove();
        }

        private void playWindow_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Double-clicking toggles the resize grip on and off; any mode other than NoResize,
            // for example CanResize, switches to NoResize.
            if (this.ResizeMode==System.Windows.ResizeMode.NoResize)
            {
                this.ResizeMode = System.Windows.ResizeMode.CanResizeWithGrip;
            }
            else{this.ResizeMode = System.Windows.ResizeMode.NoResize;}
        }



    }
}
