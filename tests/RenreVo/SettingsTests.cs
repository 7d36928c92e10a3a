extern alias RenreVo;
using System.IO;
using Xunit;
using BaseConfig = RenreVo::RenreVo.BaseConfig;

namespace Tests.RenreVo
{
    public class SettingsTests
    {
        [Fact]
        public void AMalformedFileGivesDefaultsThatSaveWrites()
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "<BaseConfig><fc>");
            BaseConfig config = BaseConfig.Load(path);
            Assert.Equal("COM1", config.mc.Port);
            config.mc.Port = "/tmp/ttyMeter";
            config.Save();
            Assert.Equal("/tmp/ttyMeter", BaseConfig.Load(path).mc.Port);
            File.Delete(path);
        }
    }
}
