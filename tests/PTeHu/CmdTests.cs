extern alias PTeHu;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Xunit;
using Cmd = PTeHu::PTeHu.Cmd;
using RenreVoEvent = PTeHu::RenreVo.RenreVoEvent;

namespace Tests.PTeHu
{
    /// <summary>
    /// The plug-in as the host calls it, on a config.xml of the test's own that names no meter (the one
    /// beside the tests' PTeHu.exe is RenreVo's). The image service's tests load the same Cmd, so the
    /// two don't run at once.
    /// </summary>
    [Collection("PTeHu.Cmd")]
    public class CmdTests
    {
        static byte[] InitializeTeHu(string fc)
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            File.WriteAllText(path, "<BaseConfig><fc>" + fc + "</fc><mc><Interval>1000</Interval><Port>" + path + ".absent</Port></mc></BaseConfig>");
            typeof(Cmd).GetField("path", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, path);
            Assert.Equal("true", Cmd.InitializeTeHu(null)["result"]);
            File.Delete(path);
            return (byte[])Cmd.GetTeHu(null)["data"];
        }

        [Fact]
        public void TransparentBackgroundStaysTransparent()
        {
            // BMP pixels are blue, green, red, alpha from byte 54; the first is the bottom left corner,
            // which no text reaches.
            Assert.Equal(0xff, InitializeTeHu("")[57]);
            Assert.Equal(0, InitializeTeHu("<IsTransparent>true</IsTransparent>")[57]);
        }

        [Fact]
        public void ImageTakenWhileAReadingIsDrawnIsWhole()
        {
            InitializeTeHu("");
            // The reference is taken after the reading that the thread draws again, so a reading left
            // by another test doesn't make it differ.
            MethodInfo reading = typeof(Cmd).GetMethod("m_ToProc_RecvDataHandler", BindingFlags.NonPublic | BindingFlags.Static);
            object[] zero = { null, new RenreVoEvent("0.0", "0.0") };
            reading.Invoke(null, zero);
            byte[] image = (byte[])Cmd.GetTeHu(null)["data"];
            Thread poll = new Thread(() =>
            {
                for (int i = 0; i < 300; i++)
                    reading.Invoke(null, zero);
            });
            poll.Start();
            while (poll.IsAlive)
                Assert.True(image.SequenceEqual((byte[])Cmd.GetTeHu(null)["data"]));
        }
    }
}
