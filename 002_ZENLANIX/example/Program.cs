using System;
using System.IO;
using Comm.CommPacket;
using Comm.Communication;
using CommTeHuDll;

namespace CommTeHuExample
{
    /// <summary>
    /// Server: CommTeHuExample Server (serves the image on port 1752 until stopped).
    /// Client: CommTeHuExample Client FILE (fetches the image once and writes it to FILE).
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            CommType role = (CommType)Enum.Parse(typeof(CommType), args[0], true);
            CommTeHu.Inistance.Init(ProtocolType.TH);
            if (CommType.Server == role)
            {
                CommTeHu.Inistance.StartServer();
                return;
            }
            CommTeHu.Inistance.StartClient();
            THCmdPack request = new THCmdPack();
            request.Cmd[0] = 0x01;
            THCmdPack reply = new THCmdPack();
            reply.BuildIn(CommTeHu.Inistance.Send(request));
            File.WriteAllBytes(args[1], reply.Param);
            Console.WriteLine("{0}: {1} bytes", args[1], reply.Param.Length);
        }
    }
}
