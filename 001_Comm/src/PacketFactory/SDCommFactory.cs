/*
 * Wraps each received frame buffer in an SD packet for the SD stream.
 */
using Comm.CommPacket;

namespace Comm.PacketFactory
{
    class SDCommFactory:CommFactory
    {
        public override CommPak BuildCommPak(byte[] buff)
        {
            return new SDCommPak(buff);
        }
    }
}
