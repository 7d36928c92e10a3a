/*
 * Frames request and reply packets for the instrument over a 19200-baud serial port that the
 * constructor opens. A packet is a fixed 4-byte head, a 10-byte key, a message id, a body, an XOR
 * checksum and a fixed 4-byte tail. SendPack always sends an empty body, while ReadPack expects a
 * body of the given length. Key, MsgID, Body and CRC are shared fields that ReadPack overwrites
 * with the reply, so the next SendPack reuses the key received last.
 */
using System;
using ZENLANIX;
using System.Windows.Forms;
using System.IO;

namespace RenreVo
{
    /// <summary>
    /// 数据包交互。
    /// </summary>
    class Pack
    {
        #region  //变量定义
        private ComPort m_ComPort;

        private byte[] S0T = new byte[] { 0x01, 0x16, 0x7b, 0x28 };
        private byte[] Key = new byte[10];
        private byte MsgID;
        private byte[] Body = new byte[0];
        private byte m_CRC = 0;
        private byte[] E0T = new byte[] { 0x29, 0x7d, 0x7e, 0x04 };
        /// <summary>
        /// Holds the raw reply bytes, where the body starts at index 15 (4 + 10 + 1).
        /// </summary>
        public byte[] ReadBytes = new byte[0];
        private byte[] Writebytes = new byte[0];

        /// <summary>
        /// CRC较验和
        /// </summary>
        private byte CRC
        {
            get { return m_CRC; }
            set { m_CRC = value; }
        }
        /// <summary>
        /// 包长度
        /// </summary>
        private int Len
        {
            // For an empty body this is 4 + 10 + 1 + 0 + 1 + 4 = 20 bytes; for a 9-byte body it is
            // 29.
            get { return S0T.Length + Key.Length + 1 + Body.Length + 1 + E0T.Length; }
        }

        /// <summary>
        /// 温度值
        /// </summary>
        public double CH1;
        /// <summary>
        /// 湿度值
        /// </summary>
        public double CH2;
        #endregion
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="ComPort">需要打开的串口名称</param>
        public Pack(string ComPort)
        {
            // Open throws when the port is absent or busy, which leaves the Pack unbuilt for the
            // caller to handle.
            m_ComPort = new ComPort(ComPort, 19200);   //连接串口

            m_ComPort.Open();
        }
        /// <summary>
        /// 取得CRC较验和
        /// </summary>
        /// <returns></returns>
        private byte GetCRC()
        {
            //CRC = Key ^ MsgID ^ Body
            byte CRC = 0x00;
            // Each byte is XORed in, so order does not matter: MsgID 0x67 with body {0x01, 0x02}
            // gives 0x67 ^ 0x01 ^ 0x02 = 0x64, then XORed with the key bytes.
            for (int i = 0; i < Key.Length; i++)
            {
                CRC ^= Key[i];
            }
            CRC ^= MsgID;

            for (int i = 0; i < Body.Length; i++)
            {
                CRC ^= Body[i];
            }
            return CRC;
        }
        /// <summary>
        /// 请求数据
        /// </summary>
        /// <param name="MsgID">请求的Msg</param>
        /// <returns></returns>
        public bool SendPack(byte MsgID)
        {
            bool isSucceed = false;

            this.MsgID = MsgID;  
            // The body is emptied before Len is read, so the write buffer is sized for a request
            // with no body.
            Body = new byte[0];  

            Writebytes = new byte[Len];

            MemoryStream memoryStream = new MemoryStream();
            memoryStream.Write(S0T, 0, S0T.Length);
            memoryStream.Write(Key, 0, Key.Length);
            memoryStream.WriteByte(MsgID);
            CRC = GetCRC();
            memoryStream.WriteByte(CRC);
            memoryStream.Write(E0T, 0, E0T.Length);
            memoryStream.Position = 0;
            memoryStream.Read(Writebytes, 0, Writebytes.Length);
            memoryStream.Flush();
            memoryStream.Close();

            // Only the write result counts here; the reply is checked by ReadPack.
            isSucceed = m_ComPort.WriteBuff(Writebytes, 0, Writebytes.Length);  //写串口命令

            return isSucceed;
        }
        /// <summary>
        /// 接收返回
        /// </summary>
        /// <param name="lenBody">包体的长度</param>
        /// <returns></returns>
        public bool ReadPack(int lenBody)
        {
            bool isSucceed = false;//是否成功

            // Body has to be resized before Len is used on the next line, because Len counts
            // Body.Length.
            Body = new byte[lenBody];  

            ReadBytes = new byte[Len];  

            // The buffer is parsed even after a short read; bytes that never arrived stay zero.
            isSucceed = m_ComPort.ReadBuff(ref  ReadBytes, 0, Len, 2000); //读取返回的byte[]存放ReadBytes

            MemoryStream memoryStream = new MemoryStream(ReadBytes);  
            byte[] head = new byte[S0T.Length];
            memoryStream.Read(head, 0, head.Length);
            memoryStream.Read(Key, 0, Key.Length);
            // The head and tail are read only to advance the stream; of the framing bytes, only
            // the CRC comparison below can turn a full read into failure.
            MsgID = Convert.ToByte(memoryStream.ReadByte());
            memoryStream.Read(Body, 0, Body.Length);
            CRC = Convert.ToByte(memoryStream.ReadByte());
            byte[] tail = new byte[E0T.Length];
            memoryStream.Read(tail, 0, tail.Length);
            memoryStream.Flush();
            memoryStream.Close();
            // The checksum is recomputed over the key, id and body just received and compared with
            // the CRC byte that was sent.
            if (GetCRC() != CRC) //校验CRC
            {
               
                isSucceed = false;
            }

            

            return isSucceed;
        }


    }
}
