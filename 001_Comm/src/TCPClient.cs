using System.Net.Sockets;
using Comm.Communication;
using Comm.PacketFactory;
using Comm.CommPacket;

namespace Comm
{
    /// <summary>
    /// Sends each request on a new connection to the server and returns its reply frame.
    /// </summary>
    class TCPClient
    {
        private string ip;
        private int port;
        private CommFactory commFactory;
        public TCPClient(string ip, int port, CommFactory commFactory)
        {
            this.ip = ip;
            this.port = port;
            this.commFactory = commFactory;
        }

        /// <summary>
        /// Null when the server closes the connection without a whole reply.
        /// </summary>
        public byte[] Send(byte[] buff)
        {
            TcpClient tcpClient = new TcpClient(ip, port);
            try
            {
                BaseNetStream bns = commFactory.BuildNS();
                bns.ns = tcpClient.GetStream();
                bns.Send(buff);
                return bns.Recv();
            }
            finally
            {
                tcpClient.Close();
            }
        }

        public byte[] Send(CommPak commPak)
        {
            return Send(commPak.BuildOut());
        }
    }
}
