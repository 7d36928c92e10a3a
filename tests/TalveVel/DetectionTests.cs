using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using LedControllerStandIn;
using TalveVel;
using Xunit;

namespace Tests.TalveVel
{
    [CollectionDefinition("TalveVel", DisableParallelization = true)]
    public class TalveVelCollection
    {
    }

    /// <summary>
    /// Detection of the LED controller, through the main window as the program starts it.
    /// </summary>
    [Collection("TalveVel")]
    public class DetectionTests : IDisposable
    {
        readonly PtyPair pty = new PtyPair();

        public DetectionTests()
        {
            FrmMain.S_PortName = pty.B;
            FrmMain.s_LanguageFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Language.xml");
            Functions.IsDemoVersion = false;
        }

        public void Dispose()
        {
            pty.Dispose();
            Functions.IsDemoVersion = false;
        }

        static string Shown(Form form, string name)
        {
            return form.Controls.Find(name, true)[0].Text;
        }

        [Fact]
        public void MainWindowFindsTheControllerShowsItAndKeepsItsLicenceRefused()
        {
            StringWriter log = new StringWriter();
            LedController controller = new LedController { Log = TextWriter.Synchronized(log) };
            new Thread(() => controller.Serve(pty.A)) { IsBackground = true }.Start();

            Array.Clear(FrmMain.B_Arr_Para, 0, FrmMain.B_Arr_Para.Length);
            FrmMain.Cur_LED_Input = 0;
            // Para.xml stands beside the program (here the test host's folder, Application.StartupPath),
            // with the position 300, 200 and a module grid of 4 columns and 3 rows.
            string para = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Para.xml"));
            File.WriteAllText(Path.Combine(Application.StartupPath, "Para.xml"), para.Replace("<X>0</X>", "<X>300</X>").Replace("<Y>0</Y>", "<Y>200</Y>").Replace("<C>1</C>", "<C>4</C>").Replace("<R>1</R>", "<R>3</R>"));
            using (RegisterDialogCloser closer = new RegisterDialogCloser())
            using (FrmMain main = new FrmMain())
            {
                main.Show();
                for (int i = 0; i < 50 && Shown(main, "lab_Type") == ""; i++)
                {
                    Thread.Sleep(100);
                    Application.DoEvents();
                }

                Assert.False(Functions.IsDemoVersion);
                Assert.Equal(ProcessorType.Synchronization, Functions.Ctr_Type);
                Assert.Equal(DevicesStatus.All_Device, Functions.Cur_DeviceStatus);
                Assert.Equal(0x10, FrmMain.HardWare_Info[0]);
                Assert.Equal(2, FrmMain.CtrNum);
                Assert.Equal(1, FrmMain.CtrAddr[0]);
                Assert.Equal(pty.B, Shown(main, "lab_Port"));
                Assert.Equal("Synchronous × 1", Shown(main, "lab_Type"));
                Assert.Equal("Controller, distributor and brightness", Shown(main, "lab_Status"));
                Assert.Equal(25, FrmStatus.Temperature1);
                Assert.Equal(8, FrmStatus.Temperature2);
                Assert.Equal(1, FrmMain.TemperatureStatus);
                // The position, in the current input's block, and the module grid (columns, rows) of
                // Para.xml beside the program.
                Assert.Equal(new byte[] { 0x2C, 0x01, 0xC8, 0x00 }, FrmMain.B_Arr_Para.Skip(8).Take(4));
                Assert.Equal(new byte[] { 4, 3 }, new[] { FrmMain.B_Arr_Para[83], FrmMain.B_Arr_Para[84] });

                // The controller reports no valid licence: the register dialog came up, and the
                // parameters were not sent.
                Assert.Equal(1, closer.Closed);
                Assert.Equal(new byte[12], FrmMain.Prc_License);
                Assert.Equal(0, FrmMain.Prc_LicCnt);
                Assert.False(FrmMain.B_LicenseValid);
                Assert.Equal("0", Shown(main, "lab_License"));
                Assert.Contains("RX cmd=FE dev=FF addr=FF data=01", log.ToString());
                Assert.Contains("RX cmd=F9", log.ToString());
                Assert.Contains("RX cmd=FE dev=FF addr=FF data=02", log.ToString());
                Assert.DoesNotContain("cmd=FD", log.ToString());
                Assert.DoesNotContain("bad checksum", log.ToString());
            }
        }

        [Fact]
        public void WithNoAnswerTheProgramRunsInDemoMode()
        {
            ScriptedPeer silent = new ScriptedPeer(pty.A);
            Functions.set_Value();
            new Functions();
            Functions.SearchProcessor();

            Assert.True(Functions.IsDemoVersion);
            Assert.Equal(DevicesStatus.None_Device, Functions.Cur_DeviceStatus);
            Assert.Equal(1, FrmMain.CtrNum);
            Assert.Equal(0xFE, silent.Frames[0][5]);
            // In demo mode every send is taken as done, without reaching the port.
            int frames = silent.Frames.Count;
            Assert.True(Functions.Reset_Processor());
            Assert.Equal(frames, silent.Frames.Count);
        }
    }
}
