using System.IO;
using System.Linq;
using System.Threading;
using LedControllerStandIn;
using TalveVel;
using Xunit;

namespace Tests.TalveVel
{
    /// <summary>
    /// Tests in the TalveVel collection run one at a time, since they set shared FrmMain and
    /// Functions statics.
    /// </summary>
    [Collection("TalveVel")]
    public class LicenceTests
    {
        [Fact]
        public void KeyGivesNoDaysToABrokenOrExpiredLicence()
        {
            Assert.Equal(0, FrmMain.Key(new byte[12]));
            byte[] expired = { 1, 2, 3, 4, 5, 6, 7, 8, 20, 1, 1, 0 };
            // The last byte becomes the sum of the first eleven less one, 58 - 1 = 57, which
            // Verify_License is expected to accept while Key still gives no days.
            expired[11] = (byte)(expired.Take(11).Sum(b => b) - 1);
            Assert.True(License.Verify_License(expired));
            Assert.Equal(0, FrmMain.Key(expired));
            Assert.False(License.Verify_LicCnt(expired));
            // Flipping every bit of the first byte must break that check.
            expired[0] ^= 0xFF;
            Assert.False(License.Verify_License(expired));
        }

        [Fact]
        public void TriedLicenceFileIsRefusedByTheController()
        {
            string file = Path.GetTempFileName();
            File.WriteAllBytes(file, Enumerable.Repeat((byte)0x01, 96).ToArray());

            using (PtyPair pty = new PtyPair())
            {
                StringWriter log = new StringWriter();
                // HardWare_Info[0] and CtrAddr below are what appear as dev=10 and addr=01 in the
                // expected log line.
                LedController controller = new LedController { Address = 1, Log = TextWriter.Synchronized(log) };
                new Thread(() => controller.Serve(pty.A)) { IsBackground = true }.Start();
                FrmMain.S_PortName = pty.B;
                FrmMain.HardWare_Info[0] = 0x10;
                FrmMain.CtrAddr = new byte[] { 1 };
                Functions.IsDemoVersion = false;
                Functions.set_Value();
                new Functions();

                Assert.False(Functions.Authorization(file));
                Assert.Contains("RX cmd=FA dev=10 addr=01 data=01 01", log.ToString());
            }
            File.Delete(file);
        }
    }
}
