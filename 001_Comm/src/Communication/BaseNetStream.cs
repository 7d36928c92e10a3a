using System.Net.Sockets;
using Comm.CommPacket;
using Comm.PacketFactory;

namespace Comm.Communication
{
    /// <summary>
    /// Sends and receives the frames of one protocol on a connected stream.
    /// </summary>
    public abstract class BaseNetStream
    {
        protected internal NetworkStream ns;
        protected CommFactory commFactory;

        public BaseNetStream()
        {
        }

        public BaseNetStream(NetworkStream ns)
        {
            this.ns = ns;
        }

        public virtual void Send(CommPak commPak)
        {
            Send(commPak.BuildOut());
        }

        public virtual void Send(byte[] buff)
        {
            ns.Write(buff, 0, buff.Length);
        }

        /// <summary>
        /// Reads one whole frame; null when the stream ends.
        /// </summary>
        public abstract byte[] Recv();

        public virtual void ReleaseNS()
        {
            ns.Close();
        }
    }
}
