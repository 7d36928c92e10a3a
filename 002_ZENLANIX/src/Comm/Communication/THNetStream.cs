/*
 * Carries length-prefixed TH packets over ns. Send writes a packet's BuildOut bytes. Recv reads
 * the two-byte length and then the body, and returns header and body in one buffer, which is the
 * layout THCmdPack.BuildIn expects. A failed receive closes ns through ReleaseNS. ProtocolType
 * names the two protocols that CommTeHu.Init accepts.
 */
using System;
using System.Net.Sockets;
using Comm.PacketFactory;
using Comm.CommPacket;
using System.Threading;

namespace Comm.Communication
{
    public enum ProtocolType {SD,TH }

    public class THNetStream : BaseNetStream
    {
        /// <summary>
        /// Size of the length prefix in bytes.
        /// </summary>
        int fixLen = 2;

        public THNetStream()
        {
            commFactory = new THCommFactory();
        }

        public THNetStream(NetworkStream ns)
            : base(ns)
        {
            commFactory = new THCommFactory();
        }

        public override void Send(CommPak commPak)
        {
            byte[] outBuff = commPak.BuildOut();
            ns.Write(outBuff, 0, outBuff.Length);
        }

        /// <summary>
        /// Write errors propagate, as in Send(CommPak).
        /// </summary>
        public override void Send(byte[] buff)
        {
            ns.Write(buff, 0, buff.Length);
        }

        public override byte[] Recv()
        {
            byte[] recvBuff=null;
            try
            {
                int pos = 0;
                if (ns.CanRead)
                {
                    byte[] dataLen = null;
                    dataLen = new byte[fixLen];
                    // If this single read returns fewer than two bytes, no buffer is built and the
                    // method returns null.
                    pos += ns.Read(dataLen, 0, dataLen.Length);
                    if (fixLen == pos)
                    {
                        // BitConverter reads the prefix in machine byte order, which matches
                        // BuildOut's low-byte-first layout on little-endian hosts; a prefix of
                        // {0x05, 0x00} gives 5 + 2 = 7 bytes.
                        int allLen = BitConverter.ToUInt16(dataLen, 0) + fixLen;
                        recvBuff = new byte[allLen];
                        dataLen.CopyTo(recvBuff, 0);
                        while (pos < allLen)
                        {
                            int ret = ns.Read(recvBuff, pos, allLen - pos);
                            // Zero bytes means the peer closed the connection before the packet
                            // was complete.
                            if (ret <= 0)
                            {
                                recvBuff = null;
                                break;
                            }
                            pos += ret;
                            Thread.Sleep(50);
                        }
                    }
                }
            }
            catch (Exception)
            {
                recvBuff = null;
            }
            // Every null result, whether from a short header, an early close or an exception,
            // closes ns.
            if (null==recvBuff)
            {
                ReleaseNS();
            }
            return recvBuff;
        }

        public override void ReleaseNS()
        {
            ns.Flush();
            ns.Close();
        }
    }
}
