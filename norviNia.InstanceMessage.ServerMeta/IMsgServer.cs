using norviNia.InstanceMessage.Common;

namespace norviNia.InstanceMessage.ServerMeta
{
    /// <summary>
    /// The object the instant-message server publishes over .NET remoting (setting ECOIM.RemotingURL).
    /// </summary>
    public partial interface IMsgServer
    {
        long SendDialogueMessage(DialogueUserInfo dialogueSenderInfo, long receiverOID, MessageType type, string msg, bool sendSMS);

        bool IsSMSEnabled();
    }
}
