using System;
using System.Linq;
using System.Threading;
using TalveVel;
using Xunit;

namespace Tests.TalveVel
{
    /// <summary>
    /// The frame rules of Functions: 600 bytes of 55 before each frame, the checksum (command and
    /// data, minus one), and a reply that counts only with its checksum and status F0.
    /// </summary>
    [Collection("TalveVel")]
    public class FrameTests : IDisposable
    {
        readonly PtyPair pty = new PtyPair();

        public FrameTests()
        {
            FrmMain.S_PortName = pty.B;
            FrmMain.HardWare_Info[0] = 0x10;
            Functions.IsDemoVersion = false;
            Functions.set_Value();
            new Functions();
        }

        public void Dispose()
        {
            pty.Dispose();
        }

        [Fact]
        public void FrameFollowsThePreambleWithItsChecksumAndAnF0ReplyIsDone()
        {
            // Reply from device EF (~10), address FE (~01): command 02, status F0, sum 02 + F0 - 1.
            ScriptedPeer peer = new ScriptedPeer(pty.A, new byte[] { 0x55, 0xAA, 0xEF, 0xFE, 0x01, 0x02, 0xF0, 0xF1 });

            Assert.True(Functions.SendCmd(0x10, 0x01, 0x02, new byte[] { 0x01 }, 8, 0));
            Assert.Equal(new byte[] { 0xAA, 0x10, 0x01, 0x01, 0x00, 0x02, 0x01, 0x02 }, peer.Frames[0]);
            Assert.Equal(600, peer.Preambles[0].Length);
            Assert.True(peer.Preambles[0].All(b => b == 0x55));
        }

        [Fact]
        public void ReplyWithAWrongChecksumAnotherStatusOrNoneIsNotDone()
        {
            ScriptedPeer peer = new ScriptedPeer(pty.A,
                new byte[] { 0x55, 0xAA, 0xEF, 0xFE, 0x01, 0x02, 0xF0, 0x00 },
                new byte[] { 0x55, 0xAA, 0xEF, 0xFE, 0x01, 0x02, 0xF1, 0xF2 },
                new byte[] { 0x55, 0xAA, 0xEF, 0xFE, 0x01, 0x02, 0xF1, 0xF2 },
                null);

            Assert.False(Functions.SendCmd(0x10, 0x01, 0x02, new byte[] { 0x01 }, 8, 0));
            Assert.Single(peer.Frames);
            // Another status sends the frame once more, after the 55 run; the second answer decides.
            Assert.False(Functions.SendCmd(0x10, 0x01, 0x02, new byte[] { 0x01 }, 8, 0));
            Assert.Equal(3, peer.Frames.Count);
            Assert.Equal(peer.Frames[1], peer.Frames[2]);
            Assert.Equal(peer.Preambles[1], peer.Preambles[2]);
            Assert.False(Functions.SendCmd(0x10, 0x01, 0x02, new byte[] { 0x01 }, 8, 0));
            Assert.Equal(4, peer.Frames.Count);
        }

        [Fact]
        public void ReadCmdSendsTheWholeFrameAndGivesTheReplyFromItsStatus()
        {
            // Command 40, status F0 and seven bytes, sum 40 + F0 + 1 + ... + 7 - 1.
            ScriptedPeer peer = new ScriptedPeer(pty.A, new byte[] { 0x55, 0xAA, 0xEF, 0xFE, 0x08, 0x40, 0xF0, 1, 2, 3, 4, 5, 6, 7, 0x4B });

            // On a thread of its own: with no reply, Mono's SerialPort waits for ever in the read of no bytes that follows.
            byte[] data = null;
            Thread read = new Thread(() => data = Functions.ReadCmd(0x10, 0x01, 0x40, new byte[0], 0)) { IsBackground = true };
            read.Start();
            Assert.True(read.Join(10000), "no reply");
            Assert.Equal(new byte[] { 0xF0, 1, 2, 3, 4, 5, 6, 7 }, data);
            Assert.Equal(new byte[] { 0xAA, 0x10, 0x01, 0x00, 0x00, 0x40, 0x3F }, peer.Frames[0]);
        }

        [Fact]
        public void ReplyCutShortIsNoReadingAndLeavesThePortFree()
        {
            float temperature;
            ScriptedPeer peer = new ScriptedPeer(pty.A,
                // Noise, then the temperature reply (command 43) up to its command byte.
                new byte[] { 0x00, 0x00, 0x55, 0xAA, 0xEF, 0xFE, 0x03, 0x43 },
                // The reply up to its first data byte.
                new byte[] { 0x55, 0xAA, 0xEF, 0xFE, 0x03, 0x43, 0xF0, 0x98 },
                // Noise, then the parameter reply (command 44, to address FF) up to its command byte.
                new byte[] { 0x00, 0x00, 0x55, 0xAA, 0xEF, 0x00, 0xC2, 0x44 });

            Assert.False(Functions.Get_Temperature(out temperature));
            Assert.False(Functions.IsComBusy);
            Assert.False(Functions.Get_Temperature(out temperature));
            Assert.False(Functions.IsComBusy);
            Assert.Empty(Functions.Read_ParaFromPrcEx());
            Assert.False(Functions.IsComBusy);
            Assert.Equal(3, peer.Frames.Count);
        }
    }
}
