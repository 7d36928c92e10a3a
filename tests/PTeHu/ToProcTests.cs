extern alias PTeHu;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using BaseConfig = PTeHu::RenreVo.BaseConfig;
using RenreVoEvent = PTeHu::RenreVo.RenreVoEvent;
using ToProc = PTeHu::RenreVo.ToProc;

namespace Tests.PTeHu
{
    [Collection("Meter goes")]
    public class ToProcTests
    {
        [Fact]
        public void ToProcWaitsForThePortAndPassesOnOnlyWholeReadings()
        {
            ToProc proc = new ToProc();
            proc.m_Config = new BaseConfig();
            proc.m_Config.mc.Port = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            proc.Frequency = 100;
            BlockingCollection<RenreVoEvent> readings = new BlockingCollection<RenreVoEvent>();
            proc.RecvDataHandler += (sender, e) => readings.Add(e);
            // The port is not there yet when polling starts.
            proc.Run();
            Thread.Sleep(300);
            using (MeterPeer peer = new MeterPeer(port: proc.m_Config.mc.Port))
            {
                peer.Meter.Set(23.5, 45.0);
                RenreVoEvent reading;
                Assert.True(readings.TryTake(out reading, 10000));
                Assert.Equal("23.5", reading.CH1);

                // The meter goes: the data read times out, and the poll shows its message box and
                // passes on no reading. Polling stops before the box is closed.
                peer.Dispose();
                Form box = MeterPeer.FailedPollBox();
                Assert.NotNull(box);
                proc.Frequency = Timeout.Infinite;
                box.Invoke(new MethodInvoker(box.Close));
                Assert.All(readings, r => Assert.Equal("23.5", r.CH1));
            }
        }
    }
}
