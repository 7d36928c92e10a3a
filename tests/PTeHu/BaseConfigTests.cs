extern alias PTeHu;
using System.IO;
using Xunit;
using BaseConfig = PTeHu::RenreVo.BaseConfig;

namespace Tests.PTeHu
{
    public class BaseConfigTests
    {
        [Fact]
        public void LoadReadsTheFileAndFallsBackToDefaultsThatSaveWrites()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, "config.xml");
            File.WriteAllText(path,
                "<?xml version=\"1.0\"?><BaseConfig><fc><Width>200</Width><Height>80</Height><XSplitter>30</XSplitter></fc>" +
                "<mc><Interval>5</Interval><Tempunit>C</Tempunit><Port>/tmp/ttyMeter</Port></mc>" +
                "<tc><DesText>Temp</DesText><fc><Name>DejaVu Sans</Name><Size>14</Size><Bold>true</Bold></fc></tc></BaseConfig>");

            BaseConfig read = BaseConfig.Load(path);
            Assert.Equal(200, read.fc.Width);
            Assert.Equal(80, read.fc.Height);
            Assert.Equal(30, read.fc.XSplitter);
            Assert.Equal(50, read.fc.YSplitter);
            Assert.Equal(5, read.mc.Interval);
            Assert.Equal("/tmp/ttyMeter", read.mc.Port);
            Assert.Equal("Temp", read.tc.DesText);
            Assert.True(read.tc.fc.Bold);
            Assert.Equal("H", read.hc.DesText);

            BaseConfig missing = BaseConfig.Load(Path.Combine(dir, "absent.xml"));
            Assert.Equal(144, missing.fc.Width);
            Assert.Equal("COM1", missing.mc.Port);
            Assert.Equal(2, missing.mc.Interval);
            missing.mc.Port = "/tmp/ttyMeter";
            missing.Save();
            Assert.Equal("/tmp/ttyMeter", BaseConfig.Load(Path.Combine(dir, "absent.xml")).mc.Port);
            Directory.Delete(dir, true);
        }
    }
}
