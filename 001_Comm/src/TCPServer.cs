using System;
using System.Net.Sockets;
using System.Threading;
using Comm.Communication;
using Comm.PacketFactory;
using Comm.CommPacket;

namespace Comm
{
    class TCPServer
    {
        private TcpListener tcpListener;
        private CommFactory commFactory;
        public TCPServer(int Port, CommFactory commFactory)
        {
            tcpListener = new TcpListener(Port);
            this.commFactory = commFactory;
        }

        /// <summary>
        /// Blocks the calling thread forever, accepting one connection after another; each is served
        /// on its own thread, answering each request frame of it through the factory's stream and
        /// packet until the client closes.
        /// </summary>
        public void Start()
        {
            // Up to 100 pending connections may queue before being accepted.
            tcpListener.Start(100);
            while (true)
            {
                try
                {
                    // Each accepted connection keeps its own client and stream, so a client that stays
                    // connected holds up no other.
                    TcpClient tcpClient = tcpListener.AcceptTcpClient();
                    new Thread(() =>
                    {
                        try
                        {
                            NetworkStream nS = tcpClient.GetStream();
                            BaseNetStream bns = commFactory.BuildNS();
                            bns.ns = nS;
                            byte[] buff;
                            while (null != (buff = bns.Recv()))
                            {
                                CommPak cp = commFactory.BuildCommPak(buff);
                                // One request is parsed at a time, as the plug-ins draw and encode
                                // a shared image.
                                lock (commFactory)
                                {
                                    cp.Parse();
                                }
                                bns.Send(cp);
                            }
                        }
                        catch (Exception)
                        {

                        }
                        finally
                        {
                            tcpClient.Close();
                        }
                    }) { IsBackground = true }.Start();
                }
                catch (Exception)
                {

                }
            }
        }
    }
}
