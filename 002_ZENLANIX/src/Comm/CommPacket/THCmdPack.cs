/*
 * Frames a TH command packet as a two-byte length, one command byte and a parameter block. BuildIn
 * splits a received buffer into these fields. BuildOut joins them back and fills in the length.
 * Parse hands command 0x01 to THProc, which replaces Param with the reply data.
 */
using System;
using System.IO;
using Comm;
using Comm.Proc;
using Comm.Communication;

namespace Comm.CommPacket
{
    public class THCmdPack : CommPak
    {
        /// <summary>
        /// Holds the length of Cmd plus Param, low byte first; BuildOut recomputes it on every
        /// call.
        /// </summary>
        public byte[] DataLen = new byte[2];
        public byte[] Cmd = new byte[1];
        public byte[] Param = new byte[0];

        public override void BuildIn(byte[] buff)
        {
            MemoryStream ms = new MemoryStream();
            ms.Write(buff, 0, buff.Length);
            ms.Position = 0;

            ms.Read(DataLen, 0, DataLen.Length);
            ms.Read(Cmd, 0, Cmd.Length);
            // Param takes every byte after the third, whatever DataLen says.
            Param = new byte[buff.Length - ms.Position];
            ms.Read(Param, 0, Param.Length);
            ms.Flush();
            ms.Close();
        }

        public override byte[] BuildOut()
        {
            MemoryStream ms=new MemoryStream();

            // The length bytes are skipped here and written last, once the body size is known.
            ms.Position = DataLen.Length;
            ms.Write(Cmd, 0, Cmd.Length);
            ms.Write(Param, 0, Param.Length);

             // Example: one command byte and 299 parameter bytes give 300 (0x012C), stored as
             // DataLen {0x2C, 0x01}.
             UInt16 len=(UInt16)(Cmd.Length+Param.Length);

             DataLen[1] = (byte)(len >> 8);
             DataLen[0] = (byte)(len & 0x00FF);

             ms.Position = 0;
             ms.Write(DataLen, 0, DataLen.Length);
             byte[] outBuff = new byte[ms.Length];
             ms.Position = 0;
             ms.Read(outBuff, 0, outBuff.Length);
             ms.Flush();
             ms.Close();
             return outBuff;
        }

        public override void Parse()
        {
            switch (Cmd[0])
            {
                case 0x01:
                    THProc.Instance.Parse(this);
                    break;
                default:
                    break;
            }
        }
    }
}
