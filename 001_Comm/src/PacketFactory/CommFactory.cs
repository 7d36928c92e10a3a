using Comm.CommPacket;
using Comm.Communication;

namespace Comm.PacketFactory
{
    /// <summary>
    /// Makes the packets and the stream of one protocol.
    /// </summary>
    public abstract class CommFactory
    {
        public abstract CommPak BuildCommPak(byte[] buff);

        public virtual BaseNetStream BuildNS()
        {
            return null;
        }
    }
}
