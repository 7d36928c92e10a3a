using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using LedControllerStandIn;
using TalveVel;
using Xunit;

namespace Tests.TalveVel
{
    /// <summary>
    /// The remote control: LEDPANEL messages sent over UDP from 127.0.0.1 to the main window as the
    /// program starts it, with the stand-in controller detected.
    /// </summary>
    [Collection("TalveVel")]
    public class RemoteControlTests : IDisposable
    {
        readonly PtyPair pty = new PtyPair();
        /// <summary>
        /// This writer is wrapped in TextWriter.Synchronized below because the controller thread
        /// writes to it while the test reads it.
        /// </summary>
        readonly StringWriter log = new StringWriter();
        readonly LedController controller;
        readonly RegisterDialogCloser closer = new RegisterDialogCloser();
        readonly FrmMain main;
        /// <summary>
        /// The client is unbound until its first Send, which gives it an ephemeral port that the
        /// feedback comes back to.
        /// </summary>
        readonly UdpClient client = new UdpClient();
        readonly Xml_Process xml = new Xml_Process();

        public RemoteControlTests()
        {
            FrmMain.S_PortName = pty.B;
            FrmMain.s_LanguageFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Language.xml");
            Functions.IsDemoVersion = false;
            // A free port, as FrmSystem would set it: the default may be taken on this machine.
            using (UdpClient probe = new UdpClient(0))
            {
                // The probe is disposed before the window is created, leaving the port free for
                // the window to bind.
                FrmMain.i_UdpPort = ((IPEndPoint)probe.Client.LocalEndPoint).Port;
            }
            controller = new LedController { Log = TextWriter.Synchronized(log) };
            new Thread(() => controller.Serve(pty.A)) { IsBackground = true }.Start();
            main = new FrmMain();
            main.Show();
            // The loop runs up to 100 rounds of 100 ms, about ten seconds; DoEvents lets the
            // window, owned by this thread, handle its messages while the test waits.
            for (int i = 0; i < 100 && main.Controls.Find("lab_Type", true)[0].Text == ""; i++)
            {
                Thread.Sleep(100);
                Application.DoEvents();
            }
            Assert.False(Functions.IsDemoVersion);
        }

        public void Dispose()
        {
            main.Close();
            main.Dispose();
            closer.Dispose();
            client.Close();
            pty.Dispose();
        }

        /// <summary>
        /// Sends a message to the program's port and returns the feedback, letting the window
        /// handle the message meanwhile.
        /// </summary>
        XmlDocument Send(string message)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(message);
            client.Send(bytes, bytes.Length, "127.0.0.1", FrmMain.i_UdpPort);
            // This is the same ten-second wait, pumping the window so it can answer before
            // Available is checked.
            for (int i = 0; i < 100 && client.Available == 0; i++)
            {
                Thread.Sleep(100);
                Application.DoEvents();
            }
            Assert.True(client.Available > 0, "no feedback");
            IPEndPoint sender = null;
            XmlDocument feedback = new XmlDocument();
            feedback.LoadXml(Encoding.UTF8.GetString(client.Receive(ref sender)));
            // Every reply, failures included, is expected to be a FEEDBACK message.
            Assert.Equal("FEEDBACK", xml.FindXmlNodeText(feedback, "messagetype"));
            return feedback;
        }

        XmlDocument Control(string type, string values)
        {
            XmlDocument message = new XmlDocument();
            xml.Create_C_Message(message, type, values);
            return Send(message.OuterXml);
        }

        [Fact]
        public void RequestAnswersWhatTheControllerHolds()
        {
            // The value under 0x0F is what an INTENSITY request should read back; the next test
            // shows an INTENSITY control writing the same key.
            controller.Settings[0x0F] = new byte[] { 200 };
            XmlDocument request = new XmlDocument();
            xml.Create_R_Message(request, "INTENSITY");

            XmlDocument feedback = Send(request.OuterXml);

            Assert.Equal(Xml_Process.Csn_R_Intensity, xml.FindXmlNodeText(feedback, "requesttype"));
            Assert.Equal(new[] { "200" }, xml.Parse_Control_Content(feedback.OuterXml));
            Assert.Contains("RX cmd=46 dev=10 addr=01", log.ToString());
        }

        [Fact]
        public void ControlSetsTheControllerAsTheFormDoesAndAnswersWhatItSet()
        {
            XmlDocument feedback = Control("INTENSITY", "180");

            Assert.Equal(Xml_Process.Csn_C_Intensity, xml.FindXmlNodeText(feedback, "controltype"));
            Assert.Equal("SUCCESS", xml.FindXmlNodeText(feedback, "result"));
            Assert.Equal("180", xml.FindXmlNodeText(feedback, "desc"));
            Assert.Equal(new byte[] { 180 }, controller.Settings[0x0F]);
            // The form's parameter array is expected to hold the new value too, as it does when
            // the value is set from the form.
            Assert.Equal(180, FrmMain.B_Arr_Para[32]);
        }

        [Fact]
        public void ValuesMayComeAsSeveralValueElements()
        {
            XmlDocument message = new XmlDocument();
            // This overload makes four empty value elements, which are filled in below.
            xml.Create_C_Message(message, "VIDEOPARA", 4);
            XmlNodeList values = message.SelectNodes("//value");
            values[0].InnerText = "100";
            values[1].InnerText = "200";
            values[2].InnerText = "7";
            values[3].InnerText = "5";

            XmlDocument feedback = Send(message.OuterXml);

            Assert.Equal("SUCCESS", xml.FindXmlNodeText(feedback, "result"));
            // 100 and 200 go out as two bytes each, low byte first (64 00 and C8 00), then 7 and 5
            // as one byte each.
            Assert.Contains("RX cmd=03 dev=10 addr=FF data=64 00 C8 00 07 05", log.ToString());
            XmlDocument request = new XmlDocument();
            xml.Create_R_Message(request, "VIDEOPARA");
            Assert.Equal(new[] { "100", "200", "7", "5" }, xml.Parse_Control_Content(Send(request.OuterXml).OuterXml));
        }

        [Fact]
        public void LockGoesOutOnlyWithBlackInTheLoadModeByte()
        {
            // These statics outlive each test, so both start cleared.
            FrmMain.Led_Black_Status = 0;
            FrmMain.Led_Lock_Status = 0;
            Assert.Equal("SUCCESS", xml.FindXmlNodeText(Control("LOCK", "1"), "result"));
            Assert.Equal("SUCCESS", xml.FindXmlNodeText(Control("BLACK", "1"), "result"));

            // Only the frame after BLACK carries 03, which B_Arr_Para[7] keeps; the frame after
            // LOCK carries 00, even though Led_Lock_Status ends at 1.
            string[] sent = log.ToString().Split('\n').Where(line => line.StartsWith("RX cmd=53")).ToArray();
            Assert.Equal(new[] { "RX cmd=53 dev=10 addr=01 data=00", "RX cmd=53 dev=10 addr=01 data=03" }, sent);
            Assert.Equal(1, FrmMain.Led_Lock_Status);
            Assert.Equal(0x03, FrmMain.B_Arr_Para[7]);
        }

        [Fact]
        public void MalformedMessagesAndValuesGetFailFeedback()
        {
            // An unclosed root element cannot be parsed as XML, so the reply names ERROR_MESSAGE
            // rather than a control type.
            XmlDocument feedback = Send("<message><systemtype>LEDPANEL</systemtype>");
            Assert.Equal(Xml_Process.ERROR_MESSAGE, xml.FindXmlNodeText(feedback, "controltype"));
            Assert.Equal("FAIL", xml.FindXmlNodeText(feedback, "result"));

            feedback = Control("INTENSITY", "bright");
            Assert.Equal(Xml_Process.Csn_C_Intensity, xml.FindXmlNodeText(feedback, "controltype"));
            Assert.Equal("FAIL", xml.FindXmlNodeText(feedback, "result"));
            // A non-numeric value must fail before any cmd 0F frame is logged.
            Assert.DoesNotContain("RX cmd=0F", log.ToString());
        }
    }
}
