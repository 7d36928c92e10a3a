using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using LedControllerStandIn;
using TalveVel;
using Xunit;
using static Tests.TalveVel.FormMembers;

namespace Tests.TalveVel
{
    /// <summary>
    /// The brightness, registration, details and module status forms, opened as the main window
    /// opens them, on a controller the stand-in plays, already detected at address 1.
    /// </summary>
    [Collection("TalveVel")]
    public class FormsTests : IDisposable
    {
        readonly PtyPair pty = new PtyPair();
        readonly StringWriter log = new StringWriter();
        readonly LedController controller;

        public FormsTests()
        {
            controller = new LedController { Address = 1, Log = TextWriter.Synchronized(log) };
            new Thread(() => controller.Serve(pty.A)) { IsBackground = true }.Start();
            FrmMain.S_PortName = pty.B;
            FrmMain.s_LanguageFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Language.xml");
            Array.Clear(FrmMain.B_Arr_Para, 0, FrmMain.B_Arr_Para.Length);
            FrmMain.HardWare_Info[0] = 0x10;
            FrmMain.CtrAddr = new byte[] { 1 };
            FrmMain.CtrNum = 2;
            Functions.IsDemoVersion = false;
            Functions.set_Value();
            new Functions();
            Functions.Ctr_Type = ProcessorType.Synchronization;
        }

        public void Dispose()
        {
            pty.Dispose();
        }

        static string Hex(IEnumerable<byte> bytes)
        {
            return string.Join(" ", bytes.Select(b => b.ToString("X2")));
        }

        static DateTime Today(int hour, int minute)
        {
            return DateTime.Today.AddHours(hour).AddMinutes(minute);
        }

        [Fact]
        public void ManualBrightnessIsSentAndReadBackWithTheModeOnLoad()
        {
            using (FrmIntensity form = new FrmIntensity())
            {
                form.Show();
                Assert.Equal("Intensity", form.Text);
                Assert.Equal("Manual", Get<RadioButton>(form, "radioButton1").Text);
                Assert.True(Get<RadioButton>(form, "radioButton1").Checked);
                Assert.Contains("RX cmd=46 dev=10 addr=01", log.ToString());
                // The controller reported its brightness part, so automatic mode is offered.
                Assert.True(Get<RadioButton>(form, "radioButton3").Enabled);

                Get<VScrollBar>(form, "vScrollBar1").Value = 255 - 124;
                Call(form, "btn_Save_Click", null, EventArgs.Empty);
                Assert.Contains("RX cmd=0F dev=10 addr=FF data=7C\n", log.ToString());
                Assert.Equal(124, FrmMain.B_Arr_Para[32]);
                Assert.Equal("Sent", Get<ToolStripStatusLabel>(form, "tool1b_info").Text);
                form.Close();
            }
            using (FrmIntensity form = new FrmIntensity())
            {
                form.Show();
                Assert.Equal("48%", Get<Label>(form, "lab_1").Text);
                form.Close();
            }
        }

        [Fact]
        public void ScheduleIsSentSortedSavedToTheParametersAndReadBack()
        {
            FrmMain.B_Arr_Para[1] = 1;
            using (FrmIntensity form = new FrmIntensity())
            {
                form.Show();
                Assert.True(Get<RadioButton>(form, "radioButton2").Checked);
                VScrollBar bar = Get<VScrollBar>(form, "vScrollBar1");
                Get<DateTimePicker>(form, "dateTimePicker1").Value = Today(20, 0);
                Get<CheckBox>(form, "checkBox1").Checked = true;
                bar.Value = 255 - 62;
                Call(form, "vScrollBar1_Scroll", bar, new ScrollEventArgs(ScrollEventType.ThumbPosition, bar.Value));
                Get<RadioButton>(form, "rdb_Time2").Checked = true;
                Get<DateTimePicker>(form, "dateTimePicker2").Value = Today(7, 30);
                Get<CheckBox>(form, "checkBox2").Checked = true;
                bar.Value = 255 - 124;
                Call(form, "vScrollBar1_Scroll", bar, new ScrollEventArgs(ScrollEventType.ThumbPosition, bar.Value));

                Call(form, "btn_Save_Click", null, EventArgs.Empty);
                // Sent in time order (the six unused slots at 00:00 first); the parameters keep the
                // slot order.
                Assert.Contains("RX cmd=FC dev=10 addr=FF data=" + Hex(new byte[18]) + " 87 1E 7C 94 00 3E\n", log.ToString());
                Assert.Equal(new byte[] { 0x94, 0, 62, 0x87, 30, 124, 0 }, FrmMain.B_Arr_Para.Skip(256).Take(7));
                form.Close();
            }
            using (FrmIntensity form = new FrmIntensity())
            {
                form.Show();
                Assert.Equal("20:00", Get<DateTimePicker>(form, "dateTimePicker1").Value.ToString("HH:mm"));
                Assert.Equal("07:30", Get<DateTimePicker>(form, "dateTimePicker2").Value.ToString("HH:mm"));
                Assert.True(Get<CheckBox>(form, "checkBox2").Checked);
                Assert.False(Get<CheckBox>(form, "checkBox3").Checked);
                Assert.Equal("24%", Get<Label>(form, "lab_1").Text);
                form.Close();
            }
        }

        [Fact]
        public void AutomaticTimeWindowIsSentAndStored()
        {
            using (FrmIntensity form = new FrmIntensity())
            {
                form.Show();
                Get<RadioButton>(form, "radioButton3").Checked = true;
                Get<DateTimePicker>(form, "dtp_Start").Value = Today(6, 0);
                Get<DateTimePicker>(form, "dtp_End").Value = Today(22, 30);
                Call(form, "btn_Save_Click", null, EventArgs.Empty);
                Assert.Contains("RX cmd=07 dev=10 addr=FF data=06 00 16 1E\n", log.ToString());
                Assert.Equal(new byte[] { 6, 0, 22, 30 }, FrmMain.B_Arr_Para.Skip(56).Take(4));
                form.Close();
            }
        }

        [Fact]
        public void GainsBaseAndGammaAreWrittenToRgbValueSentAndKept()
        {
            using (FrmIntensity form = new FrmIntensity())
            {
                form.Show();
                Get<VScrollBar>(form, "vScrollBar2").Value = 255 - 200;
                Get<VScrollBar>(form, "vScrollBar5").Value = 65535 - 20000;
                Get<VScrollBar>(form, "vScrollBar6").Value = 59;
                Call(form, "Set_Intensity_Adjust");

                byte[] table = File.ReadAllBytes(Application.StartupPath + "\\" + "RGB_Value.bin");
                Assert.Equal(1538, table.Length);
                Assert.Contains("RX cmd=05 dev=10 addr=FF data=" + Hex(table) + "\n", log.ToString());
                // Both boxes were synchronised (equal values in the parameters): all three follow.
                Assert.Equal(new byte[] { 200, 200, 200, 0x20, 0x4E, 49, 49, 49 }, FrmMain.B_Arr_Para.Skip(33).Take(8));
                form.Close();
            }
            using (FrmIntensity form = new FrmIntensity())
            {
                form.Show();
                Assert.Equal("78%", Get<Label>(form, "lab_4").Text);
                Assert.Equal("3.05", Get<Label>(form, "lab_5").Text);
                Assert.Equal("2.00", Get<Label>(form, "lab_8").Text);
                form.Close();
            }
        }

        [Fact]
        public void ScheduleSortsByTimeOfDayIgnoringTheEnabledBitAndTiesComeInReverseSlotOrder()
        {
            byte[] slots =
            {
                0x8A, 0, 1,   0x09, 59, 2,   0x0A, 0, 3,   0x80, 0, 4,
                0x17, 0, 5,   0x00, 30, 6,   0x85, 0, 7,   0x00, 0, 8
            };
            using (FrmIntensity form = new FrmIntensity())
            {
                byte[] sorted = (byte[])Call(form, "Sort_Intensity2", slots);
                Assert.Equal(new byte[] { 8, 4, 6, 7, 2, 3, 1, 5 }, Enumerable.Range(0, 8).Select(i => sorted[3 * i + 2]));
            }
        }

        [Fact]
        public void GammaTableFollowsGainGammaAndBase()
        {
            FrmMain.Modulus_B = 80;
            try
            {
                using (FrmIntensity form = new FrmIntensity())
                {
                    Get<CheckBox>(form, "chk_RGB").Checked = false;
                    Get<CheckBox>(form, "chk_Exp").Checked = false;
                    Get<VScrollBar>(form, "vScrollBar2").Value = 0;
                    Get<VScrollBar>(form, "vScrollBar3").Value = 255;
                    Get<VScrollBar>(form, "vScrollBar4").Value = 0;
                    Get<VScrollBar>(form, "vScrollBar5").Value = 65535;
                    Get<VScrollBar>(form, "vScrollBar6").Value = 59;
                    Get<VScrollBar>(form, "vScrollBar7").Value = 89;
                    Get<VScrollBar>(form, "vScrollBar8").Value = 19;
                    byte[] table = (byte[])Call(form, "Save_Adjust");
                    // Red, full gain, gamma 2.0: entry 128 is 16513; green, no gain, gamma 0.5:
                    // entry 64 is 128, entry 255 is 256; blue at 80 % of full gain, gamma 4.0: 52479.
                    Assert.Equal(new byte[] { 0, 0, 0x81, 0x40, 0xFF, 0xFF }, new[] { table[0], table[1], table[256], table[257], table[510], table[511] });
                    Assert.Equal(new byte[] { 128, 0, 0, 1 }, new[] { table[640], table[641], table[1022], table[1023] });
                    Assert.Equal(new byte[] { 0xFF, 0xCC, 0, 0 }, new[] { table[1534], table[1535], table[1536], table[1537] });

                    // The base level at its top (655.35) lowers the whole table by 1 %.
                    Get<VScrollBar>(form, "vScrollBar5").Value = 0;
                    table = (byte[])Call(form, "Save_Adjust");
                    Assert.Equal(new byte[] { 0x70, 0xFD, 143, 2 }, new[] { table[510], table[511], table[1536], table[1537] });
                }
            }
            finally
            {
                FrmMain.Modulus_B = 100;
            }
        }

        [Fact]
        public void RegisterShowsTheDaysLeftOfThePickedControllerAndRefusesATriedLicenceFileAndAnyInDemoMode()
        {
            byte[] expired = { 1, 2, 3, 4, 5, 6, 7, 8, 20, 1, 1, 0 };
            expired[11] = (byte)(expired.Take(11).Sum(b => b) - 1);
            FrmMain.ProcessorArrayList.Clear();
            FrmMain.ProcessorArrayList.Add(Functions.BytesToString(expired));
            string file = Path.Combine(Path.GetTempPath(), "tried.lic");
            File.WriteAllBytes(file, Enumerable.Repeat((byte)0x01, 96).ToArray());
            List<string> messages = new List<string>();

            using (FrmRegister form = new FrmRegister())
            using (System.Windows.Forms.Timer user = new System.Windows.Forms.Timer { Interval = 200 })
            {
                form.Show();
                for (int i = 0; i < 20 && Get<ComboBox>(form, "comboBox1").SelectedIndex != 0; i++)
                {
                    Thread.Sleep(50);
                    Application.DoEvents();
                }
                Assert.Equal("LED controller registration", form.Text);
                Assert.Equal("Days left", Get<Label>(form, "label1").Text);
                Assert.Equal("0", Get<Label>(form, "lab_Cnt").Text);
                Assert.Equal(expired, FrmMain.Prc_License);
                Assert.Equal(1, FrmMain.CtrAddr[0]);

                // The user picks the file in the file dialog and closes each message.
                OpenFileDialog dialog = Get<OpenFileDialog>(form, "openFileDialog1");
                dialog.InitialDirectory = Path.GetTempPath();
                user.Tick += (s, e) =>
                {
                    foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && f.Text == "Registration").ToList())
                    {
                        messages.Add(Get<string>(open, "msgbox_text"));
                        open.Close();
                    }
                    if (Get<Form>(dialog, "form").Visible)
                    {
                        Get<ComboBox>(dialog, "fileNameComboBox").Text = file;
                        Call(dialog, "OnClickOpenSaveButton", null, EventArgs.Empty);
                    }
                };
                user.Start();
                Call(form, "btn_Register_Click", null, EventArgs.Empty);

                // In demo mode a file that passes the checks is refused: no controller can accept it.
                DateTime expiry = DateTime.Today.AddYears(1);
                byte[] licence = { 1, 2, 3, 4, 5, 6, 7, 8, (byte)(expiry.Year - 2000), (byte)expiry.Month, (byte)expiry.Day, 0 };
                licence[11] = (byte)(licence.Take(11).Sum(b => b) - 1);
                byte[] block = licence.SelectMany(b => new[] { b >> 6, b >> 4, b >> 2, b }.Select(bits => (byte)(bits & 3))).ToArray();
                File.WriteAllBytes(file, block.Concat(block).ToArray());
                Functions.IsDemoVersion = true;
                try
                {
                    Call(form, "btn_Register_Click", null, EventArgs.Empty);
                }
                finally
                {
                    Functions.IsDemoVersion = false;
                }
                Assert.True(form.Visible);
            }
            File.Delete(file);

            Assert.Contains("RX cmd=27 dev=10 addr=FF data=0E " + (DateTime.Now.Year - 2000).ToString("X2"), log.ToString());
            Assert.Equal(new[] { "The licence file is not valid", "The controller did not accept the licence" }, messages);
            Assert.DoesNotContain("cmd=FA", log.ToString());
            Assert.Equal(0, FrmMain.Prc_LicCnt);
        }

        [Fact]
        public void DetailsShowTheBoardNumbersAndVersionsTheControllerReports()
        {
            using (ProcessorDetailed form = new ProcessorDetailed())
            {
                form.Show();
                Assert.Equal("Controller details", form.Text);
                Assert.Equal("Refresh", Get<Button>(form, "button_R").Text);
                string[] shown = new[] { "lab_Ctrl_No", "lab_Dis_No", "lab_System_Ver", "MCU_ProgrammeVer", "lab_ConfigureFileVer", "lab_Light_No", "lab_Light_Ver" }
                    .Select(name => Get<Label>(form, name).Text).ToArray();
                Assert.Equal(new[] { "01", "01", "10", "10", "10", "01", "10" }, shown);
                Assert.Contains("RX cmd=40 dev=10 addr=01 data=\n", log.ToString());
                form.Close();
            }
        }

        [Fact]
        public void ModuleStatusShowsTheTemperatureTheControllerReports()
        {
            controller.Temperature = 0x1A8;
            using (FrmMain main = new FrmMain())
            {
                Call(main, "Read_Status");
            }
            using (FormBBS form = new FormBBS())
            {
                form.Show();
                TreeView tree = Get<TreeView>(form, "treeView1");
                Assert.Equal("Module status", form.Text);
                Assert.Equal("Module control board", tree.Nodes[0].Text);
                Assert.Equal("Temperature", tree.Nodes[0].Nodes[0].Text);
                Assert.Equal("26.5 ℃", tree.Nodes[0].Nodes[0].Nodes[0].Text);
                form.Close();
            }

            // Faulty pixels and no temperature: the pixel group is the root's only child.
            FrmMain.TemperatureStatus = 0;
            FrmMain.LightlessStatus = 1;
            FrmStatus.R_AList.Add("3, 4");
            try
            {
                using (FormBBS form = new FormBBS())
                {
                    form.Show();
                    TreeNode pixels = Get<TreeView>(form, "treeView1").Nodes[0].Nodes[0];
                    Assert.Equal("Faulty pixels", pixels.Text);
                    Assert.Equal(new[] { "Red", "Green", "Blue" }, pixels.Nodes.Cast<TreeNode>().Select(n => n.Text));
                    Assert.Equal("3, 4", pixels.Nodes[0].Nodes[0].Text);
                    form.Close();
                }
            }
            finally
            {
                FrmMain.LightlessStatus = 0;
                FrmStatus.R_AList.Clear();
            }
        }

        [Fact]
        public void PromptsAreSavedForAFormWhoseSectionHasNoPromptinfoYet()
        {
            string file = Path.GetTempFileName();
            XmlDocument language = new XmlDocument();
            language.Load(FrmMain.s_LanguageFile);
            XmlNode section = language.DocumentElement.SelectSingleNode("FormBBS");
            section.RemoveChild(section.SelectSingleNode("promptinfo"));
            language.Save(file);
            FrmMain.s_LanguageFile = file;
            FrmMain.B_SaveLanguage = true;
            try
            {
                using (Form form = new Form { Name = "FormBBS" })
                {
                    Xml_Process.SaveSerialToXml("", form, new System.Collections.ArrayList { "Module control board", "Temperature" }, null);
                }
                language.Load(file);
                Assert.Equal(new[] { "Module control board", "Temperature" }, language.SelectNodes("//FormBBS/promptinfo/*").Cast<XmlNode>().Select(n => n.InnerText));
            }
            finally
            {
                FrmMain.B_SaveLanguage = false;
                File.Delete(file);
            }
        }
    }
}
