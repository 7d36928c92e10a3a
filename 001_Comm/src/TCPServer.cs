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
        private CommFactory commFactory;
        public TCPServer(int Port, CommFactory commFactory)
        {
            tcpListener = new TcpListener(Port);
            this.commFactory = commFactory;
        }

        /// <summary>
        /// Blocks the calling thread forever, accepting one connection after another and answering
        /// each request frame of it through the factory's stream and packet until the client closes.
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
                    BaseNetStream bns = commFactory.BuildNS();
                    bns.ns = nS;
                    byte[] buff;
                    while (null != (buff = bns.Recv()))
                    {
                        CommPak cp = commFactory.BuildCommPak(buff);
                        cp.Parse();
                        bns.Send(cp);
                    }
                }
                catch (Exception)
                {

                }
                finally
                {
                    if (null != tcpClient)
                    {
                        tcpClient.Close();
                    }
                }
            }
        }
    }
}
