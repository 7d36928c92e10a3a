/*
 * Extends SerialPort with 2-second timeouts and two helpers for request and reply exchanges.
 * WriteBuff clears pending data, sends, and pauses 500 ms, and ReadBuff then gathers an exact byte
 * count within a caller-given limit. Both return false instead of throwing.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;

namespace ZENLANIX
{
    class ComPort : SerialPort
    {
        public ComPort(string portName,int baudRate):base(portName,baudRate)
        {
            // A single Read with no data throws after 2 s, and ReadBuff catches it and tries
            // again.
            this.ReadTimeout = 2000;
            this.WriteTimeout = 2000;
        }



        /// <summary>
        /// Clears both buffers first so a reply read afterwards belongs to this write. Returns false
        /// when the port is closed and nothing was sent.
        /// </summary>
        public bool WriteBuff(byte[] buff, int offSet, int length)
        {
            bool bRet = false;
            try
            {
                if(this.IsOpen)
                {
                    DiscardInBuffer();
                    DiscardOutBuffer();

                    this.Write(buff, offSet, length);

                    // The 500 ms pause is added to every successful write before it returns true.
                    System.Threading.Thread.Sleep(500);
                    bRet = true;
                }

            }
            catch (Exception ex)
            {
                bRet = false;
            }
            
            return bRet;
        }

        /// <summary>
        /// Reads repeatedly, each time into the next free part of buffer, until length bytes have
        /// arrived or timeOut ms have passed. It is true only when exactly length bytes are read: a
        /// 20-byte request with 12 received by the deadline gives false. The deadline is checked
        /// only before each Read, and a Read can block for 2 s, so the call can overrun timeOut.
        /// </summary>
        public bool ReadBuff(ref byte[] buffer, int offset, int length, int timeOut)
        {
            bool bRet = false;

            try
            {
                int readlen = 0;
                if (this.IsOpen)
                {
                    DateTime beginReadTime = DateTime.Now;
                    while (readlen < length && (DateTime.Now - beginReadTime).TotalMilliseconds < timeOut)
                    {
                        Console.WriteLine((DateTime.Now - beginReadTime).TotalMilliseconds.ToString() + " -- " + timeOut.ToString());

                        try
                        {
                            readlen += this.Read(buffer, offset + readlen, length - readlen);
                        }
                        catch (Exception ex)
                        {
                            // A failed Read waits 100 ms and then retries if time remains.
                            System.Threading.Thread.Sleep(100);
                        }
                    }

                    if (readlen == length)
                    {
                        bRet = true;
                    }

                    // Every open-port call adds 40 ms, whether or not it succeeded.
                    System.Threading.Thread.Sleep(40);

                }
            }
            catch (Exception ex)
            {
                bRet = false;
            }

            return bRet;

        }
    }
}
