/*
 * Builds TH objects for the comm layer: each buffer becomes a THCmdPack filled by BuildIn, and
 * BuildNS returns a THNetStream made with its parameterless constructor.
 */
using Comm.CommPacket;
using Comm.Communication;

namespace Comm.PacketFactory
{
    public class THCommFactory:CommFactory
    {
        public override CommPak BuildCommPak(byte[] buff)
        {
            CommPak c = null;

            c = new THCmdPack();
            
            if (null != c)
            {
                c.BuildIn(buff);
            }
            return c;
        }

        public override BaseNetStream BuildNS()
        {
            return new THNetStream();
        }
    }
}
