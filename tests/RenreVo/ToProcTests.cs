extern alias RenreVo;
using System.Collections.Concurrent;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using BaseConfig = RenreVo::RenreVo.BaseConfig;
using InfoEvent = RenreVo::RenreVo.InfoEvent;
using ToProc = RenreVo::RenreVo.ToProc;

namespace Tests.RenreVo
{
    [Collection("Meter goes")]
    public class ToProcTests
    {
        [Fact]
        public void ToProcRaisesTheMetersReadings()
        {
            using (MeterPeer peer = new MeterPeer())
            {
                peer.Meter.Set(23.5, 45.0);
                ToProc proc = new ToProc();
                proc.m_Config = new BaseConfig();
                proc.m_Config.mc.Port = peer.Port;
                proc.Frequency = 100;
                BlockingCollection<InfoEvent> readings = new BlockingCollection<InfoEvent>();
                proc.RecvDataHandler += (sender, e) => readings.Add(e);
                proc.Run();

                InfoEvent reading;
                Assert.True(readings.TryTake(out reading, 10000));
                Assert.Equal("23.5", reading.CH1);
                Assert.Equal("45.0", reading.CH2);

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
