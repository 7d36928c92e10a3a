using System.Net.Sockets;
using Comm.Communication;
using Comm.PacketFactory;
using Comm.CommPacket;

namespace Comm
{
    /// <summary>
    /// Holds no state and has no behaviour.
    /// </summary>
    class TCPClient
    {
        public TCPClient()
        {

        }
    }
}
