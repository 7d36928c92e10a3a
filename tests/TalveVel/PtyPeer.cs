using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using TalveVel;

namespace Tests.TalveVel
{
    /// <summary>
    /// A socat pty pair: the program opens B, its peer A. Disposing closes the program's port and
    /// ends socat.
    /// </summary>
    public sealed class PtyPair : IDisposable
    {
        public readonly string A, B;
        readonly Process socat;

        public PtyPair()
        {
            string id = Path.Combine(Path.GetTempPath(), "tv" + Guid.NewGuid().ToString("N").Substring(0, 8));
            A = id + "a";
            B = id + "b";
            socat = Process.Start(new ProcessStartInfo("socat", "pty,raw,echo=0,link=" + A + " pty,raw,echo=0,link=" + B) { UseShellExecute = false });
            for (int i = 0; i < 50 && !(File.Exists(A) && File.Exists(B)); i++)
            {
                Thread.Sleep(100);
            }
        }

        public void Dispose()
        {
            Functions.MySerialPort.Close();
            socat.Kill();
            socat.WaitForExit();
        }
    }

    /// <summary>
    /// A peer that records the frames it receives (from AA to the checksum, with the bytes that came
    /// before each) and answers each with the next scripted reply; null answers nothing.
    /// </summary>
    public sealed class ScriptedPeer
    {
        public readonly List<byte[]> Frames = new List<byte[]>();
        public readonly List<byte[]> Preambles = new List<byte[]>();
        readonly Queue<byte[]> replies;

        public ScriptedPeer(string port, params byte[][] replies)
        {
            this.replies = new Queue<byte[]>(replies);
            new Thread(() => Run(port)) { IsBackground = true }.Start();
        }

        void Run(string port)
        {
            try
            {
                using (Stream input = new FileStream(port, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (Stream output = new FileStream(port, FileMode.Open, FileAccess.Write, FileShare.ReadWrite))
                {
                    List<byte> buf = new List<byte>();
                    byte[] chunk = new byte[4096];
                    int n;
                    while ((n = input.Read(chunk, 0, chunk.Length)) > 0)
                    {
                        buf.AddRange(chunk.Take(n));
                        int start = buf.IndexOf(0xAA);
                        while (start >= 0 && buf.Count >= start + 6 && buf.Count >= start + 7 + buf[start + 3] + buf[start + 4] * 256)
                        {
                            int end = start + 7 + buf[start + 3] + buf[start + 4] * 256;
                            lock (Frames)
                            {
                                Preambles.Add(buf.Take(start).ToArray());
                                Frames.Add(buf.Skip(start).Take(end - start).ToArray());
                            }
                            buf.RemoveRange(0, end);
                            byte[] reply = replies.Count > 0 ? replies.Dequeue() : null;
                            if (reply != null)
                            {
                                output.Write(reply, 0, reply.Length);
                                output.Flush();
                            }
                            start = buf.IndexOf(0xAA);
                        }
                    }
                }
            }
            catch (IOException)
            {
            }
        }
    }

    /// <summary>
    /// Closes each register dialog that opens on this thread (detection shows it modally when a
    /// controller has no valid licence) and counts them.
    /// </summary>
    public sealed class RegisterDialogCloser : IDisposable
    {
        public int Closed;
        readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };

        public RegisterDialogCloser()
        {
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f is FrmRegister).ToList())
                {
                    form.Close();
                    Closed++;
                }
            };
            timer.Start();
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }

    /// <summary>The private members of a form that the tests reach, as its own code uses them.</summary>
    public static class FormMembers
    {
        /// <summary>A private member of the owner's type or of a base type.</summary>
        static MemberInfo Member(object owner, string name)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                MemberInfo[] found = type.GetMember(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (found.Length > 0)
                {
                    return found[0];
                }
            }
            throw new MissingMemberException(name);
        }

        public static T Get<T>(object owner, string name)
        {
            return (T)((FieldInfo)Member(owner, name)).GetValue(owner);
        }

        public static object Call(object owner, string name, params object[] args)
        {
            return ((MethodInfo)Member(owner, name)).Invoke(owner, args);
        }
    }
}
