/*
 * Drives the image service end to end. The fixture writes a config.xml naming the peer's port,
 * starts the server on a background thread and the client in this process, and waits until port
 * 1752 accepts connections. Tests send command frames through CommTeHu.Inistance.Send and check
 * the replies: two little-endian length bytes counting the rest, then the command byte, then its
 * payload. Dispose stops polling before the peer goes away.
 */
extern alias PTeHu;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Comm.CommPacket;
using Comm.Communication;
using CommTeHuDll;
using Xunit;
using BaseConfig = PTeHu::RenreVo.BaseConfig;

namespace Tests.CommTeHuDll
{
    /// <summary>
    /// The image service as its host starts it: PTeHu in the tests' Processor folder, its config.xml
    /// pointing at the meter stand-in, the server on port 1752 and the client in this process.
    /// </summary>
    public sealed class ServiceFixture : IDisposable
    {
        /// <summary>
        /// Shared by the fixture, which writes config.xml here, and
        /// MissingProcessorFolderStopsTheRunner, which moves the folder away for a while.
        /// </summary>
        public static readonly string Processor = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Processor");
        public readonly MeterPeer Peer = new MeterPeer();

        public ServiceFixture()
        {
            Peer.Meter.Set(23.5, 45.0);
            // Written before Init and StartServer run; only the interval and the peer's port are
            // given, so every other setting keeps the defaults that Drawn also draws with.
            File.WriteAllText(Path.Combine(Processor, "config.xml"),
                "<BaseConfig><mc><Interval>1</Interval><Port>" + Peer.Port + "</Port></mc></BaseConfig>");
            CommTeHu.Inistance.Init(ProtocolType.TH);
            // StartServer runs on its own background thread so the constructor can go on, and that
            // thread cannot keep the test process alive.
            new Thread(CommTeHu.Inistance.StartServer) { IsBackground = true }.Start();
            CommTeHu.Inistance.StartClient();
            // The server listens once its plug-ins are loaded.
            for (int i = 0; ; i++)
            {
                // Up to 101 connection attempts 100 ms apart, about ten seconds; after the last
                // one fails, the SocketException is rethrown and the fixture fails.
                try
                {
                    new System.Net.Sockets.TcpClient("127.0.0.1", 1752).Close();
                    break;
                }
                catch (System.Net.Sockets.SocketException)
                {
                    if (i == 100)
                        throw;
                    Thread.Sleep(100);
                }
            }
        }

        public void Dispose()
        {
            // Polling stops while the meter is still there: a poll that finds no meter shows a
            // modal message box on the polling thread, which stays up through the later tests.
            foreach (Type cmd in AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType("PTeHu.Cmd")).Where(t => t != null))
            {
                // m_ToProc is read by reflection from every loaded assembly that defines
                // PTeHu.Cmd; a null field means no polling was set up there.
                object proc = cmd.GetField("m_ToProc", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                if (proc != null)
                {
                    proc.GetType().GetField("Frequency").SetValue(proc, Timeout.Infinite);
                }
            }
            // Gives a poll already under way time to end before the peer is disposed.
            Thread.Sleep(2500);
            Peer.Dispose();
        }
    }

    /// <summary>
    /// Classes in one xUnit collection never run in parallel with each other.
    /// </summary>
    [Collection("PTeHu.Cmd")]
    public class CommTeHuTests : IClassFixture<ServiceFixture>
    {
        readonly ServiceFixture service;

        public CommTeHuTests(ServiceFixture service)
        {
            this.service = service;
        }

        /// <summary>
        /// Only the first command byte is set, and param becomes the payload.
        /// </summary>
        static byte[] Send(byte cmd, byte[] param)
        {
            THCmdPack request = new THCmdPack();
            request.Cmd[0] = cmd;
            request.Param = param;
            return CommTeHu.Inistance.Send(request);
        }

        /// <summary>The image as PTeHu.Cmd.Draw makes it from the default settings.</summary>
        static byte[] Drawn(string temperature, string humidity)
        {
            BaseConfig c = new BaseConfig();
            Bitmap bmp = new Bitmap(c.fc.Width, c.fc.Height);
            Graphics g = Graphics.FromImage(bmp);
            StringFormat format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
            // Splitters are percentages: a width of 200 with XSplitter 40 gives x = 80, and
            // integer division drops any fraction.
            int x = c.fc.Width * c.fc.XSplitter / 100, y = c.fc.Height * c.fc.YSplitter / 100;
            Brush t = new SolidBrush(Color.FromArgb(c.tc.fc.R, c.tc.fc.G, c.tc.fc.B));
            Brush h = new SolidBrush(Color.FromArgb(c.hc.fc.R, c.hc.fc.G, c.hc.fc.B));
            g.Clear(Color.FromArgb(c.fc.R, c.fc.G, c.fc.B));
            g.DrawString(c.tc.DesText, c.tc.fc.font, t, new RectangleF(0, 0, x, y), format);
            g.DrawString(temperature + " " + c.mc.Tempunit, c.tc.fc.font, t, new RectangleF(x, 0, c.fc.Width - x, y), format);
            g.DrawString(c.hc.DesText, c.hc.fc.font, h, new RectangleF(0, y, x, c.fc.Height - y), format);
            g.DrawString(humidity + " %", c.hc.fc.font, h, new RectangleF(x, y, c.fc.Width - x, c.fc.Height - y), format);
            MemoryStream ms = new MemoryStream();
            // The BMP bytes must match the service's image exactly, so any change in font, colour
            // or layout fails the comparison.
            bmp.Save(ms, ImageFormat.Bmp);
            return ms.ToArray();
        }

        static void WaitForImage(byte[] expected)
        {
            byte[] reply = null;
            // Up to 40 tries 500 ms apart, about 20 seconds, because the image changes only after
            // a new reading is polled; the final assert shows the last reply against the expected
            // bytes.
            for (int i = 0; i < 40; i++)
            {
                reply = Send(0x01, new byte[0]);
                // A reply of n bytes carries n - 2 in its first two bytes.
                Assert.Equal(reply.Length - 2, BitConverter.ToUInt16(reply, 0));
                Assert.Equal(0x01, reply[2]);
                if (reply.Skip(3).SequenceEqual(expected))
                    return;
                Thread.Sleep(500);
            }
            Assert.Equal(expected, reply.Skip(3).ToArray());
        }

        [Fact]
        public void CommandOneGetsTheImageOfTheMetersReadings()
        {
            // 23.5 and 45.0 were set by the fixture and are expected drawn with one decimal.
            WaitForImage(Drawn("23.5", "45.0"));
            service.Peer.Meter.Set(12.3, 67.8);
            WaitForImage(Drawn("12.3", "67.8"));
        }

        [Fact]
        public void UnknownCommandIsAnsweredUnchanged()
        {
            byte[] reply = Send(0x02, new byte[] { 9, 8, 7 });
            // 4 counts the command byte 0x02 and its three parameter bytes, echoed unchanged.
            Assert.Equal(new byte[] { 4, 0, 0x02, 9, 8, 7 }, reply);
        }

        [Fact]
        public void SecondClientIsAnsweredWhileTheFirstStaysConnected()
        {
            // The first connection stays open and sends nothing; the second request must still be
            // answered within ten seconds, length 2 covering the command byte and its one
            // parameter.
            using (System.Net.Sockets.TcpClient first = new System.Net.Sockets.TcpClient("127.0.0.1", 1752))
            {
                Task<byte[]> second = Task.Run(() => Send(0x02, new byte[] { 5 }));
                Assert.True(second.Wait(10000));
                Assert.Equal(new byte[] { 2, 0, 0x02, 5 }, second.Result);
            }
        }

        [Fact]
        public void MissingProcessorFolderStopsTheRunner()
        {
            string moved = ServiceFixture.Processor + ".moved";
            // Moved rather than deleted, and moved back in finally so config.xml and the later
            // tests still find the folder.
            Directory.Move(ServiceFixture.Processor, moved);
            try
            {
                Assert.Throws<DirectoryNotFoundException>(() => new ZENLANIX.CmdRunner().Run());
            }
            finally
            {
                Directory.Move(moved, ServiceFixture.Processor);
            }
        }
    }
}
