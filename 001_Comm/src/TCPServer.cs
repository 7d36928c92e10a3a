using System;
using System.Net.Sockets;
using Comm.Communication;
using Comm.PacketFactory;
using Comm.CommPacket;

namespace Comm
{
    class TCPServer
    {
        private TcpListener tcpListener;
        private TcpClient tcpClient;
        private NetworkStream nS;
        public TCPServer(int Port)
        {
            tcpListener = new TcpListener(Port);
        }

        /// <summary>
        /// Blocks the calling thread forever, accepting one connection after another.
        /// </summary>
        public void Start()
        {
            // Up to 100 pending connections may queue before being accepted.
            tcpListener.Start(100);
            while (true)
            {
                try
                {
                    tcpClient = tcpListener.AcceptTcpClient();
                    // Each accepted connection replaces the previous client and stream fields.
                    nS = tcpClient.GetStream();
                }
                catch (Exception)
                {

                }
                finally
                {

                }
            }
        }
    }
}
