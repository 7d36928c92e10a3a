/*
 * Splits an incoming frame into a two-byte length field, a one-byte type and the payload bytes
 * that follow them.
 */
using System;

namespace Comm.CommPacket
{
    class SDCommPak : CommPak
    {
        private byte[] Data;
        private byte[] DataLen = new byte[2];
        private byte[] Type = new byte[1];

        public SDCommPak(byte[] buff):base(buff)
        {
            
        }

        public override void BuildIn(byte[] buff)
        {
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            ms.Write(buff, 0, buff.Length);
            ms.Position = 0;
            ms.Read(DataLen, 0, DataLen.Length);
            ms.Read(Type, 0, Type.Length);
            // The payload is whatever follows the three header bytes: an 8-byte buffer gives 5
            // data bytes, and a buffer under 3 bytes gives an empty payload.
            Data = new byte[buff.Length - ms.Position];
            ms.Read(Data, 0, Data.Length);
            ms.Flush();
            ms.Close();
        }

        public override byte[] BuildOut()
        {
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            
            byte[] rBuff = new byte[ms.Length];
            ms.Read(rBuff, 0, rBuff.Length);
            return rBuff;
        }
    }
}
