/*
 * Drives the system settings window of the TalveVel program against a serial LED controller, from
 * a pseudo-terminal pair, and checks both the frames the controller logs and the window's own
 * state. Each xUnit test creates a fresh application domain and calls FrmSystemJobs.Run in it with
 * the job's name. The job object opens the window, imitates the user with focus and the form's
 * private handlers, and waits by pumping messages. DialogAnswerer closes any modal dialog that
 * opens in that domain, so no job blocks on a message box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using LedControllerStandIn;
using TalveVel;
using Xunit;
using static Tests.TalveVel.FormMembers;

namespace Tests.TalveVel
{
    /// <summary>
    /// The system settings window (FrmSystem) on the LED controller stand-in at address 1, as the main
    /// window leaves it after detection: each job through the form's own handlers, the user's changes
    /// made with the control focused, as its handlers require. Each test runs in an application
    /// domain of its own (FrmSystemJobs), so the program's statics start fresh and its windows are
    /// apart from those of other tests' threads: other tests leave meter pollers running whose message
    /// boxes, under Mono, disable every other window of their domain.
    /// </summary>
    [Collection("TalveVel")]
    public class FrmSystemTests
    {
        static void Run(string job)
        {
            // The new domain reuses the current setup, so it resolves the same assemblies and base
            // directory, where the constructor looks for Language.xml.
            AppDomain domain = AppDomain.CreateDomain(job, null, AppDomain.CurrentDomain.SetupInformation);
            // The job object lives in the new domain and is reached through a proxy, because
            // FrmSystemJobs derives from MarshalByRefObject; its statics and windows belong to
            // that domain only.
            FrmSystemJobs jobs = (FrmSystemJobs)domain.CreateInstanceAndUnwrap(typeof(FrmSystemJobs).Assembly.FullName, typeof(FrmSystemJobs).FullName);
            string failure = jobs.Run(job);
            // A null string passes; otherwise the job's exception text becomes the assertion
            // message.
            Assert.True(failure == null, failure);
        }

        [Fact]
        public void TestPointsPatternsAndPixelCorrectionReachTheController()
        {
            // Each test passes its own name, which must match a public method of FrmSystemJobs
            // exactly, since Run looks it up by name.
            Run(nameof(TestPointsPatternsAndPixelCorrectionReachTheController));
        }

        [Fact]
        public void ParametersComeFromAFileOrTheControllerWhichIsChosenAndReset()
        {
            Run(nameof(ParametersComeFromAFileOrTheControllerWhichIsChosenAndReset));
        }

        [Fact]
        public void PanelModelsSetTheScanModeAndSizeAndTheModuleGridIsCounted()
        {
            Run(nameof(PanelModelsSetTheScanModeAndSizeAndTheModuleGridIsCounted));
        }

        [Fact]
        public void FrequencyBandwidthCurrentGainAndLoadModeAreSent()
        {
            Run(nameof(FrequencyBandwidthCurrentGainAndLoadModeAreSent));
        }

        [Fact]
        public void DeviceControlNamesAndUdpPortAreKept()
        {
            Run(nameof(DeviceControlNamesAndUdpPortAreKept));
        }

        [Fact]
        public void FirmwareGoesPacketByPacketThenTheControllerIsDetectedAgainAndAMissingEpromFails()
        {
            Run(nameof(FirmwareGoesPacketByPacketThenTheControllerIsDetectedAgainAndAMissingEpromFails));
        }

        [Fact]
        public void WithNoAnswerTheWindowShowsTheFailure()
        {
            Run(nameof(WithNoAnswerTheWindowShowsTheFailure));
        }
    }

    /// <summary>The jobs of FrmSystemTests, each run in its own application domain.</summary>
    public class FrmSystemJobs : MarshalByRefObject, IDisposable
    {
        /// <summary>
        /// The program opens end B of the pair, and whatever answers, the controller or a
        /// ScriptedPeer, uses end A.
        /// </summary>
        readonly PtyPair pty = new PtyPair();
        readonly StringWriter log = new StringWriter();
        /// <summary>
        /// One controller per job; its Parameters, Firmware and Refuse settings are set directly by
        /// the jobs.
        /// </summary>
        readonly LedController controller;
        readonly DialogAnswerer dialogs = new DialogAnswerer();

        public FrmSystemJobs()
        {
            // The controller logs from its own serving thread while the test thread reads the log,
            // so writes go through the synchronized wrapper.
            controller = new LedController { Log = TextWriter.Synchronized(log) };
            // These statics must be set before any FrmMain or FrmSystem is created, because the
            // window reads the port and language file from them.
            FrmMain.S_PortName = pty.B;
            FrmMain.s_LanguageFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Language.xml");
            // As detection leaves it: one synchronous controller (type 10) at address 1.
            FrmMain.HardWare_Info[0] = 0x10;
            FrmMain.CtrAddr[0] = 1;
            // This is the same count the main window's detection leaves, as the firmware job
            // asserts after showing FrmMain.
            FrmMain.CtrNum = 2;
            // Changed values go out 300 ms after the last change; Sent pumps that long after each
            // match so a pending send is not mistaken for a later one.
            Functions.Const_Changed_Delay = 300;
            Functions.set_Value();
            new Functions();
        }

        public void Dispose()
        {
            // The dialog timer stops first, then the serial pair closes under any thread still
            // serving it.
            dialogs.Dispose();
            pty.Dispose();
        }

        /// <summary>Runs the job and ends; gives what failed, or null.</summary>
        public string Run(string job)
        {
            try
            {
                // A name with no public method makes GetMethod return null, and the resulting
                // NullReferenceException is not caught here.
                GetType().GetMethod(job).Invoke(this, null);
                return null;
            }
            catch (TargetInvocationException e)
            {
                // Assertion failures inside the job arrive wrapped by Invoke; only the inner
                // exception's text crosses back to the calling domain.
                return e.InnerException.ToString();
            }
            finally
            {
                // Runs on success and failure alike, so each job object serves exactly one job.
                Dispose();
            }
        }

        FrmSystem Open(LedController answering)
        {
            // With null nothing answers on end A, so the window works only from the program's
            // statics or meets silence.
            if (answering != null)
            {
                // The address must equal CtrAddr[0], set to 1 in the constructor, or frames sent
                // to address 01 would go unanswered.
                answering.Address = 1;
                // A background thread, so a controller still serving does not keep the domain's
                // process alive.
                new Thread(() => answering.Serve(pty.A)) { IsBackground = true }.Start();
            }
            FrmSystem form = new FrmSystem();
            // Shown lists the controllers and reads the selected one's module grid (44).
            form.Show();
            // Shown runs from the message loop, so 300 ms of pumping lets it list the controllers
            // and read the module grid before any job step.
            Pump(300);
            return form;
        }

        static T Find<T>(Form form, string name) where T : Control
        {
            // Searches all nested children; a missing name throws IndexOutOfRangeException rather
            // than returning null.
            return (T)form.Controls.Find(name, true)[0];
        }

        static string Status(Form form)
        {
            // The status text lives in a ToolStrip item, which Controls.Find cannot reach, so it
            // is found through the strip's Items by name.
            return ((StatusStrip)form.Controls.Find("statusStrip1", true)[0]).Items["tool1b_info"].Text;
        }

        /// <summary>Brings the control's tab to the front, as the user does before using it.</summary>
        static void OnItsTab(Control control)
        {
            // Walks every ancestor, so a control on nested tab pages has each enclosing tab
            // selected, innermost first.
            for (Control parent = control.Parent; parent != null; parent = parent.Parent)
            {
                if (parent is TabPage)
                {
                    ((TabControl)parent.Parent).SelectedTab = (TabPage)parent;
                }
            }
            // Lets the tab change paint and raise its events before the caller acts on the
            // control.
            Application.DoEvents();
        }

        /// <summary>The button's click handler, on its tab.</summary>
        static void Press(Form form, string button)
        {
            OnItsTab(Find<Button>(form, button));
            // Calls the form's private handler named after the button, with the button as sender,
            // as a real click would.
            Call(form, button + "_Click", Find<Button>(form, button), EventArgs.Empty);
        }

        /// <summary>A change the user makes: the control has the focus.</summary>
        static void ByUser(Control control, Action change)
        {
            OnItsTab(control);
            RadioButton radio = control as RadioButton;
            // Recorded before focusing, so only a check that the focus itself caused is undone
            // below.
            bool wasChecked = radio != null && radio.Checked;
            control.Focus();
            Application.DoEvents();
            if (radio != null && !wasChecked && radio.Checked)
            {
                // Mono checks a radio button that enters a group with none checked, before it has the focus.
                radio.Checked = false;
            }
            // Handlers that act only on user changes test focus, so a change made without it would
            // be ignored and the job would wait for nothing.
            Assert.True(control.Focused || control.ContainsFocus, control.Name + " took no focus");
            change();
            // Processes the change's events before the caller waits for a frame or checks state.
            Application.DoEvents();
        }

        static void Until(Func<bool> done, int milliseconds = 15000)
        {
            // Rounds of 20 ms: the default 15000 gives 750 rounds. On timeout it returns silently,
            // so callers assert afterwards.
            for (int i = 0; i < milliseconds / 20 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        static void Pump(int milliseconds)
        {
            // With a condition that never holds, this always runs the full time: 300 ms is 15
            // rounds.
            Until(() => false, milliseconds);
        }

        /// <summary>Waits for the stand-in to log a frame (the delayed sends go out after the timer's delay).</summary>
        void Sent(string frame)
        {
            // The whole log is searched, so a matching frame logged earlier in the job also
            // satisfies the wait.
            Until(() => log.ToString().Contains(frame));
            Assert.Contains(frame, log.ToString());
            Pump(300);
        }

        public void TestPointsPatternsAndPixelCorrectionReachTheController()
        {
            // Every job disposes its form with using, so its timers stop before the domain's job
            // ends.
            using (FrmSystem form = Open(controller))
            {
                // Captions and lists come from the language file.
                Assert.Equal("System settings", form.Text);
                Assert.Equal("Test", Find<TabPage>(form, "tabPage1").Text);
                Assert.Equal(11, Find<ComboBox>(form, "cmb_STestPoint").Items.Count);
                Assert.Equal("Solid colour", Find<ComboBox>(form, "cmb_TestPattern").Items[0]);
                // The pattern group stays disabled until a test point is chosen; the check after
                // the first send confirms it was enabled.
                Assert.False(Find<GroupBox>(form, "grb_TestPatten").Enabled);

                ComboBox point = Find<ComboBox>(form, "cmb_STestPoint");
                // Index 1 goes out as data 03 and is kept as Cur_LED_Input 3.
                ByUser(point, () => point.SelectedIndex = 1);
                Sent("RX cmd=02 dev=10 addr=FF data=03");
                Assert.Equal("Done: the controller accepted the command", Status(form));
                Assert.True(Find<GroupBox>(form, "grb_TestPatten").Enabled);
                Assert.Equal(3, FrmMain.Cur_LED_Input);

                // Red/green 2 (code 10), speed 5 (stored as 7 - 5), full red: one delayed send.
                ComboBox pattern = Find<ComboBox>(form, "cmb_TestPattern");
                // The speed and red values are set without events; only the red Scroll handler,
                // called directly with a null sender, starts the send.
                ByUser(pattern, () => pattern.SelectedIndex = 11);
                Find<TrackBar>(form, "trb_TestSpeed").Value = 5;
                Find<TrackBar>(form, "trb_Red").Value = 255;
                Call(form, "trb_Red_Scroll", null, EventArgs.Empty);
                // Bytes read from the frame: pattern 0xCA, speed 7 - 5 = 2, red FF, green and blue
                // 00.
                Sent("RX cmd=21 dev=10 addr=FF data=00 CA 02 FF 00 00");
                Assert.Equal(0xCA, FrmMain.B_Arr_Para[65]);
                Assert.Equal("100%", Find<Label>(form, "lab_Red").Text);
                // Exactly one cmd=21 line in the whole log, so the pattern choice and the scroll
                // reached the controller as one combined send.
                Assert.Single(log.ToString().Split('\n'), l => l.Contains("cmd=21"));

                ByUser(point, () => point.SelectedIndex = 5);
                // Unlike the broadcast test point frames, index 5 goes to address 01 as command 30
                // with data 10.
                Sent("RX cmd=30 dev=10 addr=01 data=10");

                Press(form, "btn_StartPix");
                Sent("RX cmd=20 dev=10 addr=FF data=04");
                // Starting pixel correction swaps which of the two buttons is enabled; ending it
                // sends data 00 and clears B_Arr_Para[7].
                Assert.True(Find<Button>(form, "btn_EndPix").Enabled);
                Assert.False(Find<Button>(form, "btn_StartPix").Enabled);
                Press(form, "btn_EndPix");
                Sent("RX cmd=20 dev=10 addr=FF data=00");
                Assert.Equal(0, FrmMain.B_Arr_Para[7]);
            }
        }

        public void ParametersComeFromAFileOrTheControllerWhichIsChosenAndReset()
        {
            // In a folder of its own: the file dialog lists the folder.
            string folder = Path.Combine(Path.GetTempPath(), "tv6" + Guid.NewGuid().ToString("N").Substring(0, 8));
            string file = Path.Combine(folder, "para.bin");
            // Only bytes 96 to 98 are set; the rest of the 256-byte file is zero.
            byte[] para = new byte[256];
            para[96] = 0x85;
            para[97] = 3;
            para[98] = 2;
            Directory.CreateDirectory(folder);
            File.WriteAllBytes(file, para);
            File.WriteAllBytes(file + "1", new byte[24]);
            // The folder is deleted even when an assertion fails.
            try
            {
                using (FrmSystem form = Open(controller))
                {
                    // The dialog is not shown for real: DialogAnswerer accepts it, and the file
                    // name set here is what the handler reads.
                    Get<OpenFileDialog>(form, "openFileDialog1").FileName = file;
                    Press(form, "btn_ParaFile");
                    Assert.Equal("Parameters loaded from the file", Status(form));
                    // In these jobs the frequency index equals the low digit of byte 96: 0x85
                    // gives 5 here, 0x82 gives 2 below and index 3 sends 0x83.
                    Assert.Equal(5, Find<ComboBox>(form, "cmb_Frequency").SelectedIndex);
                    // Bytes 97 = 3 and 98 = 2 select zeus 8, the same values the panel job asserts
                    // after choosing zeus 8.
                    Assert.True(Find<RadioButton>(form, "radioButton_zeus8").Checked);

                    // The controller keeps other settings; reading them replaces the file's.
                    controller.Parameters[96] = 0x82;
                    // Byte 5 becomes the bandwidth index, asserted as 1 after the read.
                    controller.Parameters[5] = 1;
                    RadioButton fromController = Find<RadioButton>(form, "rdb_Processor");
                    // Choosing the controller as the source clears b_ParaBenchMark and enables the
                    // read button.
                    ByUser(fromController, () => fromController.Checked = true);
                    Assert.False(FrmMain.b_ParaBenchMark);
                    Assert.True(Find<Button>(form, "btn_ReadCtrl").Enabled);
                    Press(form, "btn_ReadCtrl");
                    Assert.Equal("Parameters read from the controller", Status(form));
                    Assert.Equal(2, Find<ComboBox>(form, "cmb_Frequency").SelectedIndex);
                    Assert.Equal(1, Find<ComboBox>(form, "cmb_Bandwidth").SelectedIndex);
                    Assert.True(Find<RadioButton>(form, "radioButton_artemis6").Checked);

                    // Checking "all" turns the first address into 255 and disables the controller
                    // list; unchecking restores address 1.
                    Find<CheckBox>(form, "checkBox_AllPro").Checked = true;
                    Assert.Equal(255, FrmMain.CtrAddr[0]);
                    Assert.False(Find<ComboBox>(form, "cmb_Ctr").Enabled);
                    Find<CheckBox>(form, "checkBox_AllPro").Checked = false;
                    Assert.Equal(1, FrmMain.CtrAddr[0]);
                    // Setting Value raises its change event, which copies the number into
                    // FrmMain.ControllerNumber.
                    Find<NumericUpDown>(form, "num_ControllerNem").Value = 3;
                    Assert.Equal(3, FrmMain.ControllerNumber);

                    Press(form, "btn_Reset");
                    // Both resets are broadcast frames with no data bytes; the status reflects the
                    // later one.
                    Sent("RX cmd=08 dev=10 addr=FF data=");
                    Press(form, "btn_ResetModule");
                    Sent("RX cmd=2D dev=10 addr=FF data=");
                    Assert.Equal("Done: the controller accepted the command", Status(form));
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        public void PanelModelsSetTheScanModeAndSizeAndTheModuleGridIsCounted()
        {
            using (FrmSystem form = Open(controller))
            {
                // artemis 8: scan mode 73, then the 48 x 36 module as width 48/8-1, height 36/4-1.
                RadioButton artemis8 = Find<RadioButton>(form, "radioButton_artemis8");
                // Scan mode 73 goes out as 49 hex; the size frame follows, with 48/8-1 = 5 and
                // 36/4-1 = 8 in its last two bytes.
                ByUser(artemis8, () => artemis8.Checked = true);
                Sent("RX cmd=15 dev=10 addr=FF data=49");
                Sent("RX cmd=03 dev=10 addr=FF data=00 00 00 00 05 08");
                Assert.Equal(73, FrmMain.B_Arr_Para[3]);
                Assert.Equal(5, FrmMain.B_Arr_Para[98]);
                // Byte 13 (8 + 5) holds the height value 8, while byte 98 holds the width value 5.
                Assert.Equal(8, FrmMain.B_Arr_Para[8 + 5]);
                // artemis 26 after it: 72 x 12, width 72/8-1, height 12/4-1.
                RadioButton artemis26 = Find<RadioButton>(form, "radioButton_artemis26");
                // Switching within the family resends the size: 72/8-1 = 8 and 12/4-1 = 2.
                ByUser(artemis26, () => artemis26.Checked = true);
                Sent("RX cmd=03 dev=10 addr=FF data=00 00 00 00 08 02");

                // athena 24: 16 x 16, height in units of 8 as Update_moduleSize reads it back.
                Find<RadioButton>(form, "radioButton_athena").Checked = true;
                RadioButton athena24 = Find<RadioButton>(form, "radioButton_athena24");
                // The family radio above is set without focus to reach the athena group; 16 x 16
                // in units of 8 gives 16/8-1 = 1 for both.
                ByUser(athena24, () => athena24.Checked = true);
                Sent("RX cmd=03 dev=10 addr=FF data=00 00 00 00 01 01");

                // zeus 8: scan mode 17; its size comes from the boxes (32 x 16: 3 and 1).
                Find<RadioButton>(form, "radioButton_zeus").Checked = true;
                // Checking the zeus family shows its group, whose models take their size from the
                // two boxes.
                Assert.True(Find<GroupBox>(form, "groupBox_zeus").Visible);
                RadioButton zeus8 = Find<RadioButton>(form, "radioButton_zeus8");
                ByUser(zeus8, () => zeus8.Checked = true);
                // Scan mode 17 goes out as 11 hex, and zeus 8 writes 3 and 2 into bytes 97 and 98.
                Sent("RX cmd=15 dev=10 addr=FF data=11");
                Assert.Equal(3, FrmMain.B_Arr_Para[97]);
                Assert.Equal(2, FrmMain.B_Arr_Para[98]);
                NumericUpDown height = Find<NumericUpDown>(form, "nud_zeus_h");
                ByUser(height, () => height.Value = 16);
                NumericUpDown width = Find<NumericUpDown>(form, "nud_zeus_w");
                ByUser(width, () => width.Value = 32);
                // Height 16 and width 32 give 32/8-1 = 3 and 16/8-1 = 1; only the size frame after
                // both changes is awaited.
                Sent("RX cmd=03 dev=10 addr=FF data=00 00 00 00 03 01");

                ComboBox columns = Find<ComboBox>(form, "cmb_ModuleVertical");
                ByUser(columns, () => columns.SelectedIndex = 4);
                ComboBox rows = Find<ComboBox>(form, "cmb_ModuleRow");
                ByUser(rows, () => rows.SelectedIndex = 2);
                // Indices 4 and 2 go out as 05 and 03, one more than each index, to address 01;
                // byte 83 keeps 5.
                Sent("RX cmd=09 dev=10 addr=01 data=05 03");
                Assert.Equal(5, FrmMain.B_Arr_Para[83]);
                Press(form, "btn_PanelCnt");
                // The panel count is the product of the two: 5 x 3 = 15.
                Assert.Equal("15", Find<TextBox>(form, "txt_PanelCnt").Text);
            }
        }

        public void FrequencyBandwidthCurrentGainAndLoadModeAreSent()
        {
            // Nothing in the program sets the controller's current gain capability: the test does.
            FrmMain.ElectricityPlus = 1;
            // Set before Open so the window sees the capability when shown, which the enabled
            // groupBox4 check confirms.
            using (FrmSystem form = Open(controller))
            {
                ComboBox frequency = Find<ComboBox>(form, "cmb_Frequency");
                ByUser(frequency, () => frequency.SelectedIndex = 3);
                // Index 3 goes out as 83 hex and is kept in byte 96.
                Sent("RX cmd=25 dev=10 addr=FF data=83");
                Assert.Equal(0x83, FrmMain.B_Arr_Para[96]);
                ComboBox bandwidth = Find<ComboBox>(form, "cmb_Bandwidth");
                ByUser(bandwidth, () => bandwidth.SelectedIndex = 2);
                Sent("RX cmd=26 dev=10 addr=01 data=02");

                Assert.True(Find<GroupBox>(form, "groupBox4").Enabled);
                // With RGB linked, moving the red bar moves vScrollBar4 to the same value, and all
                // three colours go out together.
                Find<CheckBox>(form, "chk_RGB").Checked = true;
                VScrollBar red = Find<VScrollBar>(form, "vScrollBar2");
                red.Value = 55;
                Call(form, "vScrollBar2_Scroll", red, new ScrollEventArgs(ScrollEventType.EndScroll, 55));
                Assert.Equal(55, Find<VScrollBar>(form, "vScrollBar4").Value);
                Sent("RX cmd=50 dev=10 addr=01 data=C8 C8 C8");
                Assert.Equal("78%", Find<Label>(form, "lab_2").Text);
                // The bar's 55 becomes 200, sent as C8 three times and stored in byte 87.
                Assert.Equal(200, FrmMain.B_Arr_Para[87]);

                RadioButton special = Find<RadioButton>(form, "rdb_Especial");
                ByUser(special, () => special.Checked = true);
                // Special load mode sends data 08 and sets Led_Load_Status to 1.
                Sent("RX cmd=53 dev=10 addr=01 data=08");
                Assert.Equal(1, FrmMain.Led_Load_Status);
            }
        }

        public void DeviceControlNamesAndUdpPortAreKept()
        {
            using (FrmSystem form = Open(controller))
            {
                ComboBox control = Find<ComboBox>(form, "cmb_DevCtrl");
                ByUser(control, () => control.SelectedIndex = 1);
                Sent("RX cmd=29 dev=10 addr=01 data=01");
                Assert.Equal(1, FrmMain.B_Arr_Para[63]);
                // Turning device control on (index 1) sends 01 to address 01 and disables the
                // pattern list.
                Assert.False(Find<ComboBox>(form, "cmb_DevCtrlPattern").Enabled);

                Find<TextBox>(form, "txt_Dev1").Text = " Front ";
                NumericUpDown port = Find<NumericUpDown>(form, "nud_UdpPort");
                // Unlike the name box, the port change is taken while the control has the focus
                // and is stored at once.
                ByUser(port, () => port.Value = 9000);
                Assert.Equal(9000, FrmMain.i_UdpPort);
                // Closing is what stores the device name; the leading and trailing spaces are
                // trimmed on the way.
                form.Close();
            }
            Assert.Equal("Front", FrmMain.Ary_DeviceName[0]);
            // With nothing answering, the reopened window can only show what the statics of this
            // domain kept.
            using (FrmSystem form = Open(null))
            {
                Assert.Equal("Front", Find<TextBox>(form, "txt_Dev1").Text);
                Assert.Equal(9000, Find<NumericUpDown>(form, "nud_UdpPort").Value);
                Assert.Equal("On", Find<ComboBox>(form, "cmb_DevCtrl").Text);
            }
        }

        public void FirmwareGoesPacketByPacketThenTheControllerIsDetectedAgainAndAMissingEpromFails()
        {
            // Here the main window's own detection is used, so the controller is served directly
            // instead of through Open.
            new Thread(() => controller.Serve(pty.A)) { IsBackground = true }.Start();
            using (FrmMain main = new FrmMain())
            {
                // Shown detects the controller.
                main.Show();
                // Detection leaves the same count the constructor set.
                Assert.Equal(2, FrmMain.CtrNum);
                // The link to the main window lets the upload run detection again when it ends.
                using (FrmSystem form = new FrmSystem { myFrmMain = main })
                {
                    form.Show();
                    Pump(300);

                    // Application.StartupPath (the test host's folder) holds no EPROM file: both
                    // the reading and the sending (on the worker's thread) say so in a message box.
                    Press(form, "btn_UpdateCtrl");
                    Until(() => Status(form).StartsWith("Failed"));
                    Assert.Equal("Failed: the controller did not accept the command", Status(form));
                    // Without the EPROM file no firmware header frame (F0) ever reaches the
                    // controller.
                    Assert.DoesNotContain("cmd=F0", log.ToString());

                    // A file of a few KB, sent as btn_UpdateCtrl_Click sends what it read: with the
                    // window disabled until the worker completes.
                    byte[] eprom = new byte[5000];
                    // A fixed seed makes the content the same on every run.
                    new Random(6).NextBytes(eprom);
                    // The bytes the click handler would have read are placed in its private field,
                    // and the worker then sends them as it would after a click.
                    typeof(FrmSystem).GetField("File_ContentBytes", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, eprom);
                    // Detection frames counted before the upload, so the check afterwards proves a
                    // new detection.
                    int detections = log.ToString().Split('\n').Count(l => l.Contains("cmd=FE"));
                    // The controller refuses the file's header once: it goes again.
                    controller.Refuse = 1;
                    form.Enabled = false;
                    Get<BackgroundWorker>(form, "backgroundWorker1").RunWorkerAsync();
                    // Up to 60 seconds, 3000 rounds of 20 ms; the window hides itself when the
                    // worker completes.
                    Until(() => !form.Visible, 60000);

                    // The header goes out twice because Refuse = 1 makes the controller reject it
                    // once.
                    Assert.Equal(2, log.ToString().Split('\n').Count(l => l.Contains("RX cmd=F0 dev=10 addr=01 data=05 00")));
                    Assert.Contains("RX packet 4 (904 bytes)", log.ToString());
                    // The controller must end with exactly the 5000 bytes sent, in order.
                    Assert.Equal(eprom, controller.Firmware.ToArray());
                    Assert.True(log.ToString().Split('\n').Count(l => l.Contains("cmd=FE")) > detections);
                    Assert.False(form.Visible);
                }
            }
        }

        public void WithNoAnswerTheWindowShowsTheFailure()
        {
            // The peer holds end A and records the frames it receives; the job expects no answers
            // from it.
            ScriptedPeer peer = new ScriptedPeer(pty.A);
            // Cleared first so the read button is enabled, as choosing the controller as the
            // source does in the parameters job.
            FrmMain.b_ParaBenchMark = false;
            using (FrmSystem form = Open(null))
            {
                Press(form, "btn_ReadCtrl");
                Assert.Equal("No parameters were read from the controller", Status(form));
                Press(form, "btn_ResetModule");
                Assert.Equal("Failed: the controller did not accept the command", Status(form));
                Assert.Equal(Color.Red, ((StatusStrip)form.Controls.Find("statusStrip1", true)[0]).Items["tool1b_info"].ForeColor);
                // The read and the reset together left three frames at the peer.
                Assert.Equal(3, peer.Frames.Count);
            }
        }
    }

    /// <summary>
    /// Answers each dialog that opens (file dialogs, message boxes, the register dialog) with its
    /// accept button, or closes it.
    /// </summary>
    public sealed class DialogAnswerer : IDisposable
    {
        /// <summary>
        /// A Windows Forms timer ticks on the thread that created it, the job's thread, whenever
        /// that thread pumps messages or runs a modal loop.
        /// </summary>
        readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };

        public DialogAnswerer()
        {
            timer.Tick += (s, e) =>
            {
                // The list is copied before posting, since a dialog closing during the loop would
                // change Application.OpenForms. Forms without a handle cannot accept BeginInvoke.
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.IsHandleCreated).ToList())
                {
                    // On the dialog's own thread (a worker's message box too), whose modal loop then sees it end.
                    form.BeginInvoke(new Action(() => Answer(form)));
                }
            };
            timer.Start();
        }

        static void Answer(Form form)
        {
            // The dialog may have closed between the tick and this call; a disposed form is left
            // alone.
            if (form.IsDisposed)
            {
                return;
            }
            // Pressing the accept button lets the dialog return its accepting result; a form
            // without one is only closed.
            if (form.AcceptButton != null)
            {
                form.AcceptButton.PerformClick();
            }
            else
            {
                form.Close();
            }
        }

        public void Dispose()
        {
            // Stops the ticks, so no answer is posted to forms of a job that has ended.
            timer.Dispose();
        }
    }
}
