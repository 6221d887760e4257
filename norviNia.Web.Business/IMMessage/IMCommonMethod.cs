using norviNia.InstanceMessage.Common;
using norviNia.InstanceMessage.Sender;
using norviNia.Web.Common.SysBizInfo;

namespace norviNia.Web.Business.IMMessage
{
    /// <summary>
    /// 经即时消息服务器（ECOIM.RemotingURL）发送消息
    /// </summary>
    public partial class IMCommonMethod
    {
        /// <summary>向 receiverOID 发一条对话消息；服务器未设置或不可达时返回 -1</summary>
        public long SendDialogueMessage(DialogueUserInfo from, long receiverOID, MessageType type, string msg, bool sendSMS)
        {
            // The configured URL is passed as stored, without the Trim applied in IMServerURL.
            return new MsgSender().SendDialogueMessageSync(SysBizString.Instance.SysIMServerURL, from, receiverOID, type, msg, sendSMS);
        }
    }
}
