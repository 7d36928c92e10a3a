/*
 * Reads length-prefixed frames from a network stream. For each whole frame, it writes back on the
 * same stream the bytes that the factory-built packet produces. Recv repeats this until it meets a
 * short header, a negative length, a closed stream or an exception, and then returns null.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;

namespace Comm.Communication
{
    class SDNetStream:BaseNetStream
    {
        /// <summary>
        /// The header is two length bytes plus one type byte, matching how the packet splits them.
        /// </summary>
        int fixLen = 3;
        /// <summary>
        /// 传入开启的通讯流
        /// </summary>
        public SDNetStream(NetworkStream ns):base(ns)
        {
            commFactory = new PacketFactory.SDCommFactory();
            
        }
        /// <summary>
        /// 读取Stream中的Buff
        /// 获取数据长度
        /// 读取该长度的data
        /// 封装CommPacket
        /// </summary>
        public override byte[] Recv()
        {
            try
            {
                while (true)
                {
                    int rLenth = 0;
                    if (ns.CanRead)
                    {
                        byte[] dataLen = null;
                        dataLen = new byte[fixLen];
                        rLenth = rLenth + ns.Read(dataLen, 0, dataLen.Length);

                        if (fixLen == rLenth)
                        {
                            //获取数据长度
                            Int16 dLen = BitConverter.ToInt16(dataLen, 0);
                            // ToInt16 uses the machine's byte order, so on little-endian hosts the
                            // header 05 00 07 gives a dLen of 5. A length with its top bit set
                            // comes out negative and ends the loop.
                            if (dLen < 0)
                            {
                                break;
                            }
                            //将数据长度转化为实际数据组成Bytep[]
                            byte[] data = new byte[fixLen + dLen];
                            dataLen.CopyTo(data, 0);

                            // Keeps reading until the header and payload are both in the buffer,
                            // which is 8 bytes for a dLen of 5. Each pass waits one second after
                            // its read, and a read that returns 0 stops the loop.
                            while (rLenth < dLen + fixLen)
                            {
                                int readLen = ns.Read(data, rLenth, dLen + fixLen - rLenth);
                                if (readLen <= 0)
                                {
                                    break;
                                }
                                rLenth += readLen;

                                if (dLen + fixLen == rLenth)
                                {
                                    Comm.CommPacket.CommPak cp = commFactory.BuildCommPak(data);
                                    byte[] _sendData = cp.BuildOut();
                                    ns.Write(_sendData, 0, _sendData.Length);
                                }
                                System.Threading.Thread.Sleep(1000);
                            }
                        }
                        else
                        {
                            break;
                        }
                    }
                } 
            }
            catch (Exception)
            {

            }
            return null;
        }
    }
}
