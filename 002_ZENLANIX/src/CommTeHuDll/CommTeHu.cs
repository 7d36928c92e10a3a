/*
 * Serves as the process-wide entry point for the TH link. Init picks the packet factory.
 * StartServer loads the command plug-ins, runs "InitializeTeHu" and starts a TCPServer on port
 * 1752. StartClient creates a TCPClient for that port on 127.0.0.1. Init must come first, since
 * without a factory both start methods return having done nothing.
 */
using Comm;
using Comm.Communication;
using Comm.PacketFactory;

namespace CommTeHuDll
{
    public class CommTeHu
    {
        private static readonly CommTeHu inistance =new CommTeHu();
        public static CommTeHu Inistance
        {
            get { return CommTeHu.inistance; }
        }
        private ProtocolType protocolType = ProtocolType.TH;
        private TCPServer tcpSrv = null;
        private TCPClient tcpClient = null;
        private ZENLANIX.CmdRunner cmdRunner = null;
        Comm.PacketFactory.CommFactory commFactory = null;
        private CommTeHu()
        { }
        public void Init(ProtocolType protocolType)
        {
            this.protocolType = protocolType;
            switch (protocolType)
            {
                case ProtocolType.TH:
                commFactory = new THCommFactory();
                    break;
                // SD gets no factory, so StartServer and StartClient return at once after
                // Init(SD).
                case ProtocolType.SD:
                    break;
                default:
                    break;
            }
        }
        public void StartServer()
        {

            if (null == commFactory)
            {
                return;
            }
            cmdRunner = new ZENLANIX.CmdRunner();
            // Run's result is not checked; if no plug-in loaded, every ExeCmd below returns an
            // empty list.
            cmdRunner.Run();
            switch (protocolType)
            {
                case ProtocolType.TH:
                    {
                        ZENLANIX.Cmd cmd = new ZENLANIX.Cmd();
                        cmd.m_Type = "InitializeTeHu";
                        cmdRunner.ExeCmd(cmd);
                    }
                    break;
                default:
                    break;
            }

            // THProc.Parse returns without answering while its runner is null, so it is set before
            // the server starts.
            Comm.Proc.THProc.Instance.m_CmdRunner = cmdRunner;
            tcpSrv = new TCPServer(1752, commFactory);
            tcpSrv.Start();
        }
        public void StartClient()
        {
            if (null == commFactory)
            {
                return;
            }
            tcpClient = new TCPClient("127.0.0.1", 1752, commFactory);
        }
        /// <summary>
        /// Needs StartClient first; tcpClient is null until then.
        /// </summary>
        public byte[] Send(byte[] buff)
        {
            return tcpClient.Send(buff);
        }
        public byte[] Send(Comm.CommPacket.CommPak commPak)
        {
            return tcpClient.Send(commPak);
        }
    }
}
