/*
 * Stand-in for the LED display controller (not part of the product).
 * It opens its end of a socat pty pair and answers the frames that TalveVel's Functions sends:
 *   request: a run of 55, then 55 AA dev addr lenLo lenHi cmd data sum   (sum = cmd + data - 1)
 *   reply:   55 AA ~dev ~addr len cmd status data sum                    (len counts status and data;
 *            status F0 = done, F1 = refused; sum = cmd + status + data - 1)
 * Detection: FE (data: the address probed) from dev FF addr FF is answered, in place of ~dev ~addr, with
 * the type byte and the address, then status F0, the device bits (02 distributor, 01 brightness) and
 * the 12 licence bytes; only while the controller has no address or has that one, which it then
 * keeps. F9 clears its address. Other frames are answered when dev is its type or FF and addr is its
 * address or FF.
 * It keeps what it is set (each setter's data, the 192 parameter bytes of FD, the brightness of 0F) and
 * answers the getters from that; it receives firmware files (F0 with the number of 1024-byte packets,
 * then the packets "noLo noHi lenLo lenHi data fcs", each acknowledged with F0 EF). Its licence is 12
 * zero bytes, which is no valid licence, and it refuses every licence it is sent (FA, FB).
 * Refuse > 0 refuses that many of the next frames addressed to it (status F1), as a busy controller does.
 * The settings of TalveVel's system window also go into the parameter block, where the program keeps
 * them, so that 44 reads them back.
 * Each frame received is logged on standard output: "RX cmd=21 dev=10 addr=FF data=00 C0 ...".
 * Usage: mono LedControllerStandIn.exe PTY [TYPE], TYPE in hex: 10 synchronous (default), 50 offline,
 * 20 simplified synchronous. It serves until the pty pair goes away.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace LedControllerStandIn
{
    public class LedController
    {
        public byte Type = 0x10;
        /// <summary>0 until a detection probe gives it one.</summary>
        public byte Address = 0;
        /// <summary>Distributor and brightness part present.</summary>
        public byte Devices = 0x03;
        public byte[] License = new byte[12];
        /// <summary>Sensor reading in sixteenths of a degree (25.5 degrees).</summary>
        public int Temperature = 408;
        public byte[] Parameters = new byte[192];
        public int Refuse = 0;
        public readonly Dictionary<byte, byte[]> Settings = new Dictionary<byte, byte[]>();
        public readonly List<byte> Firmware = new List<byte>();
        public TextWriter Log = Console.Out;

        readonly List<byte> buf = new List<byte>();
        int packetsLeft = 0;
        Stream output;

        public static void Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: LedControllerStandIn.exe PTY [TYPE]");
                return;
            }
            LedController controller = new LedController();
            if (args.Length > 1)
            {
                controller.Type = Convert.ToByte(args[1], 16);
            }
            controller.Serve(args[0]);
        }

        /// <summary>Answers what it reads from the port until the port goes away.</summary>
        public void Serve(string port)
        {
            try
            {
                // Two streams: Mono's FileStream on a device sends its read buffer again with a write.
                using (Stream input = new FileStream(port, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (output = new FileStream(port, FileMode.Open, FileAccess.Write, FileShare.ReadWrite))
                {
                    byte[] chunk = new byte[4096];
                    int n;
                    while ((n = input.Read(chunk, 0, chunk.Length)) > 0)
                    {
                        buf.AddRange(chunk.Take(n));
                        while (packetsLeft > 0 ? TakePacket() : TakeFrame())
                        {
                        }
                    }
                }
            }
            catch (IOException)
            {
            }
        }

        bool TakePacket()
        {
            if (buf.Count < 4 || buf.Count < 5 + buf[2] + buf[3] * 256)
            {
                return false;
            }
            int len = buf[2] + buf[3] * 256;
            byte fcs = 0;
            for (int i = 0; i < 4 + len; i++)
            {
                fcs += buf[i];
            }
            bool ok = (byte)(fcs - 1) == buf[4 + len];
            Log.WriteLine("RX packet {0} ({1} bytes){2}", buf[0] + buf[1] * 256, len, ok ? "" : " bad checksum");
            if (ok)
            {
                Firmware.AddRange(buf.Skip(4).Take(len));
                packetsLeft--;
                if (packetsLeft == 0)
                {
                    Log.WriteLine("file received: {0} bytes", Firmware.Count);
                }
            }
            buf.RemoveRange(0, 5 + len);
            Send(ok ? new byte[] { 0xF0, 0xEF } : new byte[] { 0xF0, 0x00 });
            Log.Flush();
            return true;
        }

        bool TakeFrame()
        {
            int start = 1;
            while (start < buf.Count && !(buf[start] == 0xAA && buf[start - 1] == 0x55))
            {
                start++;
            }
            if (start >= buf.Count)
            {
                buf.RemoveRange(0, Math.Max(0, buf.Count - 1));
                return false;
            }
            buf.RemoveRange(0, start + 1);
            if (buf.Count < 5 || buf.Count < 6 + buf[2] + buf[3] * 256)
            {
                buf.InsertRange(0, new byte[] { 0x55, 0xAA });
                return false;
            }
            byte dev = buf[0], addr = buf[1], cmd = buf[4];
            int len = buf[2] + buf[3] * 256;
            byte[] data = buf.Skip(5).Take(len).ToArray();
            byte sum = (byte)(data.Aggregate(cmd, (s, b) => (byte)(s + b)) - 1);
            bool ok = sum == buf[5 + len];
            buf.RemoveRange(0, 6 + len);
            Log.WriteLine("RX cmd={0:X2} dev={1:X2} addr={2:X2} data={3}{4}", cmd, dev, addr, Hex(data), ok ? "" : " bad checksum");
            Log.Flush();
            if (ok)
            {
                Answer(dev, addr, cmd, data);
            }
            return true;
        }

        void Answer(byte dev, byte addr, byte cmd, byte[] data)
        {
            if (cmd == 0xFE && dev == 0xFF && addr == 0xFF && data.Length == 1)
            {
                if (Address == 0 || Address == data[0])
                {
                    Address = data[0];
                    Reply(Type, Address, cmd, 0xF0, new byte[] { Devices }.Concat(License).ToArray());
                }
                return;
            }
            if (cmd == 0xF9 && dev == 0xFF && addr == 0xFF)
            {
                Address = 0;
                Reply(0x00, 0x00, cmd, 0xF0, new byte[0]);
                return;
            }
            if ((dev != Type && dev != 0xFF) || (addr != Address && addr != 0xFF) || Address == 0)
            {
                return;
            }
            byte rdev = (byte)~dev, raddr = (byte)~addr;
            if (Refuse > 0)
            {
                Refuse--;
                Reply(rdev, raddr, cmd, 0xF1, new byte[0]);
                return;
            }
            switch (cmd)
            {
                case 0xFA:
                case 0xFB:
                    Reply(rdev, raddr, cmd, 0xF1, new byte[0]);
                    return;
                case 0xF0:
                    packetsLeft = data[0] + data[1] * 256;
                    Firmware.Clear();
                    break;
                case 0xFD:
                    Array.Copy(data, Parameters, Math.Min(data.Length, Parameters.Length));
                    break;
                case 0x44:
                    Reply(rdev, raddr, cmd, 0xF0, Parameters.Take(190).Concat(new byte[] { Type, Address }).ToArray());
                    return;
                case 0x46:
                    byte brightness = Setting(0x0F, 1)[0];
                    Reply(rdev, raddr, cmd, 0xF0, new byte[] { (byte)((Devices & 0x02) == 0x02 ? 0xF0 : 0x00), (byte)(((Devices & 0x01) << 7) | (brightness >> 1)), (byte)Temperature, (byte)(0x80 | ((Temperature >> 8) & 0x07)) });
                    return;
                case 0x43:
                    Reply(rdev, raddr, cmd, 0xF0, new byte[] { (byte)Temperature, (byte)(0x80 | ((Temperature >> 8) & 0x3F)) });
                    return;
                case 0x40:
                    Reply(rdev, raddr, cmd, 0xF0, new byte[] { Address, 1, 0x10, 0x10, 0x10, 1, 0x10 });
                    return;
                case 0x49:
                    byte[] grid = Setting(0x09, 1);
                    int count = grid.Length > 1 ? grid[0] * grid[1] : ((grid[0] & 0x0F) + 1) * ((grid[0] >> 4) + 1);
                    Reply(rdev, raddr, cmd, 0xF0, new byte[] { (byte)count, (byte)(count >> 8) });
                    return;
                case 0x45:
                    Reply(rdev, raddr, cmd, 0xF0, Setting(0x29, 1));
                    return;
                case 0x47:
                    Reply(rdev, raddr, cmd, 0xF0, Setting(0xFC, 24));
                    return;
                case 0x48:
                    Reply(rdev, raddr, cmd, 0xF0, Setting(0x27, 7).Skip(1).ToArray());
                    return;
                case 0x42:
                case 0x4B:
                case 0x4C:
                case 0x58:
                case 0x59:
                    Reply(rdev, raddr, cmd, 0xF0, new byte[] { 0 });
                    return;
                default:
                    Settings[cmd] = data;
                    KeepParameter(cmd, data);
                    break;
            }
            Reply(rdev, raddr, cmd, 0xF0, new byte[0]);
        }

        /// <summary>Where a setter's data stands in the parameter block that 44 reads back (as TalveVel keeps it).</summary>
        static readonly Dictionary<byte, int> ParameterOffsets = new Dictionary<byte, int>
        {
            { 0x02, 0 }, { 0x15, 3 }, { 0x20, 7 }, { 0x53, 7 }, { 0x21, 64 }, { 0x25, 96 }, { 0x26, 5 }, { 0x29, 63 }, { 0x50, 85 }
        };

        /// <summary>Keeps a setting in the parameter block: the position at the current input's block, the module grid at 83-84 (columns, rows) or 2 (one byte).</summary>
        void KeepParameter(byte cmd, byte[] data)
        {
            int offset;
            if (cmd == 0x03)
            {
                offset = 8 + 6 * Parameters[0];
            }
            else if (cmd == 0x09)
            {
                offset = data.Length > 1 ? 83 : 2;
            }
            else if (!ParameterOffsets.TryGetValue(cmd, out offset))
            {
                return;
            }
            if (offset + data.Length <= 190)
            {
                Array.Copy(data, 0, Parameters, offset, data.Length);
            }
        }

        /// <summary>What a setter last set, or zeros when it was never set.</summary>
        byte[] Setting(byte cmd, int length)
        {
            byte[] value;
            return Settings.TryGetValue(cmd, out value) && value.Length > 0 ? value : new byte[length];
        }

        void Reply(byte dev, byte addr, byte cmd, byte status, byte[] data)
        {
            List<byte> frame = new List<byte> { 0x55, 0xAA, dev, addr, (byte)(data.Length + 1), cmd, status };
            frame.AddRange(data);
            frame.Add((byte)(data.Aggregate((byte)(cmd + status), (s, b) => (byte)(s + b)) - 1));
            Send(frame.ToArray());
        }

        void Send(byte[] bytes)
        {
            output.Write(bytes, 0, bytes.Length);
            output.Flush();
        }

        static string Hex(byte[] bytes)
        {
            return string.Join(" ", bytes.Select(b => b.ToString("X2")));
        }
    }
}
