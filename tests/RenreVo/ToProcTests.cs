extern alias RenreVo;
using System.Collections.Concurrent;
using System.Threading;
using Xunit;
using BaseConfig = RenreVo::RenreVo.BaseConfig;
using InfoEvent = RenreVo::RenreVo.InfoEvent;
using ToProc = RenreVo::RenreVo.ToProc;

namespace Tests.RenreVo
{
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

                // Polling stops while the meter is still there: a poll that finds no meter shows a
                // modal message box on the polling thread, which stays up through the later tests.
                proc.Frequency = Timeout.Infinite;
                while (readings.TryTake(out reading, 1000))
                {
                }
            }
        }
    }
}
