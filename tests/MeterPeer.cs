using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using MeterStandIn;
using Xunit;

namespace Tests
{
    /// <summary>
    /// A socat pty pair: the programs open Port, the meter stand-in (when served) answers on Port + ".dev".
    /// </summary>
    public sealed class MeterPeer : IDisposable
    {
        public readonly string Port;
        public readonly Meter Meter = new Meter();
        readonly Process socat;

        public MeterPeer(bool serve = true, string port = null)
        {
            Port = port ?? Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            socat = Process.Start("socat", "pty,raw,echo=0,link=" + Port + " pty,raw,echo=0,link=" + Port + ".dev");
            for (int i = 0; i < 100 && !(File.Exists(Port) && File.Exists(Port + ".dev")); i++)
                Thread.Sleep(50);
            if (serve)
                new Thread(() => Meter.Serve(Port + ".dev")) { IsBackground = true }.Start();
        }

        /// <summary>The modal message box that a failed poll shows on the polling thread, once it is up.</summary>
        public static Form FailedPollBox()
        {
            for (int i = 0; i < 100; i++, Thread.Sleep(100))
                foreach (Form form in Application.OpenForms)
                    if (form.GetType().Name == "MessageBoxForm")
                        return form;
            return null;
        }

        public void Dispose()
        {
            if (!socat.HasExited)
                socat.Kill();
            socat.WaitForExit();
        }
    }

    /// <summary>
    /// Tests whose meter goes away run alone: the failed poll's modal box, while it is up, holds up
    /// the other tests' Windows Forms windows.
    /// </summary>
    [CollectionDefinition("Meter goes", DisableParallelization = true)]
    public class MeterGoes
    {
    }
}
