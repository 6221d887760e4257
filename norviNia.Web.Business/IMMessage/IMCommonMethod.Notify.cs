using System;
using norviNia.InstanceMessage.ServerMeta;
using norviNia.Web.Common.SysBizInfo;

namespace norviNia.Web.Business.IMMessage
{
    public partial class IMCommonMethod
    {
        /// <summary>即时消息服务器的地址（ECOIM.RemotingURL），未设置时为 ""</summary>
        public string IMServerURL
        {
            get { return SysBizString.Instance.SysIMServerURL.Trim(); }
        }

        /// <summary>通知服务器发送 senderOID 于 sendTime 写入的消息；服务器不可达时由它下次轮询时送出</summary>
        public void NotifyServer(long senderOID, DateTime sendTime, bool sendSMS)
        {
            // Errors are ignored. The queued rows stay for the server to send later.
            try
            {
                ((IMsgServer)Activator.GetObject(typeof(IMsgServer), IMServerURL)).NotifyServer(senderOID, sendTime, sendSMS);
            }
            catch
            {
            }
        }
    }
}
