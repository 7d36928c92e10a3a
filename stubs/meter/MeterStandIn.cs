/*
 * Stand-in for the serial temperature/humidity meter (not part of the product).
 * It opens its end of a socat pty pair and answers the RenreVo request frames that it is sent
 * (01 16 7B 28, 10 key bytes, message id, CRC = XOR of key and id, 29 7D 7E 04):
 *   Connect (81)         -> 3-byte body, first byte 1 (connected);
 *   CollectingData (103) -> 9-byte body, temperature x10 as int32 little-endian at reply byte 16,
 *                           humidity x10 as int16 at byte 20.
 * Frames with a wrong tail or CRC and other message ids get no answer.
 * Usage: mono MeterStandIn.exe PTY TEMPERATURE HUMIDITY, then "TEMPERATURE HUMIDITY" lines on standard
 * input change the readings while it runs; it serves until the pty pair goes away.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;

namespace MeterStandIn
{
    public class Meter
    {
        static readonly byte[] Head = { 0x01, 0x16, 0x7b, 0x28 };
        static readonly byte[] Tail = { 0x29, 0x7d, 0x7e, 0x04 };
        const int RequestLength = 20;

        /// <summary>Readings in tenths (235 is 23.5).</summary>
        public volatile int Temperature, Humidity;

        public void Set(double temperature, double humidity)
        {
            Temperature = (int)Math.Round(temperature * 10);
            Humidity = (int)Math.Round(humidity * 10);
        }

        /// <summary>Answers the requests read from the port until it ends or fails.</summary>
        public void Serve(string port)
        {
            try
            {
                // Two streams: Mono's FileStream on a device sends its read buffer again with a write.
                AnswerAll(new FileStream(port, FileMode.Open, FileAccess.Read, FileShare.ReadWrite),
                    new FileStream(port, FileMode.Open, FileAccess.Write, FileShare.ReadWrite));
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        void AnswerAll(Stream input, Stream output)
        {
            byte[] frame = new byte[RequestLength];
            int have = 0;
            while (true)
            {
                int n = input.Read(frame, have, RequestLength - have);
                if (n <= 0)
                    return;
                have += n;
                int start = 0;
                while (start < have && !StartsFrame(frame, start, have - start))
                    start++;
                Array.Copy(frame, start, frame, 0, have - start);
                have -= start;
                if (have < RequestLength)
                    continue;
                byte[] reply = Answer(frame);
                have = 0;
                if (reply != null)
                {
                    output.Write(reply, 0, reply.Length);
                    output.Flush();
                }
            }
        }

        static bool StartsFrame(byte[] b, int at, int count)
        {
            for (int i = 0; i < Head.Length && i < count; i++)
                if (b[at + i] != Head[i])
                    return false;
            return true;
        }

        byte[] Answer(byte[] request)
        {
            byte crc = 0;
            for (int i = 4; i < 15; i++)
                crc ^= request[i];
            for (int i = 0; i < Tail.Length; i++)
                if (request[16 + i] != Tail[i])
                    return null;
            if (crc != request[15])
                return null;
            byte[] body;
            switch (request[14])
            {
                case 81:
                    body = new byte[] { 1, 0, 0 };
                    break;
                case 103:
                    body = new byte[9];
                    body[0] = 1;
                    BitConverter.GetBytes(Temperature).CopyTo(body, 1);
                    BitConverter.GetBytes((short)Humidity).CopyTo(body, 5);
                    Console.WriteLine("answered {0:F1} / {1:F1}", Temperature / 10.0, Humidity / 10.0);
                    break;
                default:
                    return null;
            }
            MemoryStream reply = new MemoryStream();
            reply.Write(request, 0, 15);
            reply.Write(body, 0, body.Length);
            foreach (byte b in body)
                crc ^= b;
            reply.WriteByte(crc);
            reply.Write(Tail, 0, Tail.Length);
            return reply.ToArray();
        }

        static void Main(string[] args)
        {
            Meter meter = new Meter();
            meter.Set(double.Parse(args[1], CultureInfo.InvariantCulture), double.Parse(args[2], CultureInfo.InvariantCulture));
            Thread serving = new Thread(() => meter.Serve(args[0]));
            serving.IsBackground = true;
            serving.Start();
            Console.WriteLine("meter stand-in on {0}: {1} / {2}", args[0], args[1], args[2]);
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string[] pair = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (pair.Length != 2)
                    continue;
                meter.Set(double.Parse(pair[0], CultureInfo.InvariantCulture), double.Parse(pair[1], CultureInfo.InvariantCulture));
                Console.WriteLine("readings now {0} / {1}", pair[0], pair[1]);
            }
            serving.Join();
        }
    }
}
