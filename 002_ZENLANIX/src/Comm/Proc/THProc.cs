/*
 * Holds the CmdRunner that CommTeHu.StartServer sets, and answers TH packets by running the
 * "GetTeHu" command and putting its "data" bytes into the packet's Param.
 */
using System.Collections.Generic;
using Comm.CommPacket;

namespace Comm.Proc
{
    //处理协议的逻辑数据
    class THProc
    {
        public ZENLANIX.CmdRunner m_CmdRunner;
        private static THProc instance = null;
        public static THProc Instance
        {
            get
            {
                if (null==instance)
                {
                    instance = new THProc();
                }
                return instance;
            }
        }
        public void Parse(THCmdPack commPak)
        {
            if (null == m_CmdRunner)
            {
                return;
            }
            ZENLANIX.Cmd cmd = new ZENLANIX.Cmd();
            cmd.m_Type = "GetTeHu";

            SortedList<string, object> ret = m_CmdRunner.ExeCmd(cmd);
            // A reply without a "data" key throws KeyNotFoundException; a value that is not a byte
            // array sets Param to null.
            commPak.Param = ret["data"] as byte[];
        }
    }
}
