using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using MeterStandIn;

namespace Tests
{
    /// <summary>
    /// A socat pty pair: the programs open Port, the meter stand-in (when served) answers on Port + ".dev".
    /// </summary>
    public sealed class MeterPeer : IDisposable
    {
        public readonly string Port = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        public readonly Meter Meter = new Meter();
        readonly Process socat;

        public MeterPeer(bool serve = true)
        {
            socat = Process.Start("socat", "pty,raw,echo=0,link=" + Port + " pty,raw,echo=0,link=" + Port + ".dev");
            for (int i = 0; i < 100 && !(File.Exists(Port) && File.Exists(Port + ".dev")); i++)
                Thread.Sleep(50);
            if (serve)
                new Thread(() => Meter.Serve(Port + ".dev")) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            socat.Kill();
            socat.WaitForExit();
        }
    }
}
