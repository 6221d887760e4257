using System;

namespace norviNia.InstanceMessage.ServerMeta
{
    public partial interface IMsgServer
    {
        /// <summary>tells the server that senderOID wrote messages (IMS_MESSAGE) at sendTime for it to deliver</summary>
        void NotifyServer(long senderOID, DateTime sendTime, bool sendSMS);
    }
}
