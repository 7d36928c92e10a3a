namespace Comm.CommPacket
{
    /// <summary>
    /// A frame of the service: BuildIn reads a received buffer, Parse acts on it, BuildOut gives the
    /// bytes to send.
    /// </summary>
    public abstract class CommPak
    {
        public CommPak()
        {
        }

        public CommPak(byte[] buff)
        {
            BuildIn(buff);
        }

        public abstract void BuildIn(byte[] buff);

        public abstract byte[] BuildOut();

        public virtual void Parse()
        {
        }
    }
}
