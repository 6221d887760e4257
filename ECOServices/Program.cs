using System;
using System.Collections;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Threading;
using norviNia.Services.Common;

namespace norviNia.ECOServices
{
    /// <summary>
    /// 服务程序：把桌面程序的服务端注册为 .NET Remoting 的知名对象，在 ECOServices.config 所给的地址与端口
    /// （ECOServices.TcpHost、ECOServices.TcpPort）上的 TCP 通道中提供，直到进程被结束。
    /// 客户端的地址为 tcp://地址:端口/名称。
    /// </summary>
    public static class Program
    {
        /// <summary>服务端：类型与名称</summary>
        public static readonly object[][] Servers =
        {
            new object[] { typeof(norviNia.EProcess.Server.GdFlowData), "GdFlowData" },   // 流程编辑器
            new object[] { typeof(norviNia.EForm.Server.FormData), "FormData" },   // 表单设计器
        };

        public static void Main(string[] args)
        {
            string host = SrvHelper.GetECOServicesCfg("ECOServices.TcpHost") ?? "127.0.0.1";
            int port = SrvHelper.ParseSrvConfigInt32("ECOServices.TcpPort", 8090);
            IDictionary props = new Hashtable();
            props["name"] = "ECOServices";
            props["port"] = port;
            props["bindTo"] = host;
            ChannelServices.RegisterChannel(new TcpChannel(props, null, null), false);
            foreach (object[] server in Servers)
            {
                // Singleton mode means one server instance answers every client, so any state it
                // keeps is shared across all callers and calls.
                RemotingConfiguration.RegisterWellKnownServiceType((Type)server[0], (string)server[1], WellKnownObjectMode.Singleton);
                Console.WriteLine("tcp://{0}:{1}/{2}", host, port, server[1]);
            }
            // The TCP channel listens on its own threads, so the main thread blocks forever here;
            // returning from Main would end the process and stop serving clients.
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
