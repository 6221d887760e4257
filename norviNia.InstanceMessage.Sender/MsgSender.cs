using System;
using norviNia.InstanceMessage.Common;
using System.Runtime.Remoting.Messaging;
using norviNia.InstanceMessage.ServerMeta;

namespace norviNia.InstanceMessage.Sender
{
    public class MsgSender
    {
        /// <summary>
        /// Holds the remote proxy from the most recent call; each public method replaces it before
        /// use, so no proxy carries over between calls.
        /// </summary>
        private IMsgServer IServer;

        public MsgSender()
        {

        }

        #region Constants

        /// <summary>
        /// Wrapped in an IMCallContext and put into the call context before the dialogue send;
        /// IsSMSEnabled does not attach it.
        /// </summary>
        private string _token = "<IM_SERVER_TOKEN>";

        #endregion Constants

        #region Methods

        /// <summary>
        /// Forwards the dialogue message to the server at the URL and returns the server's result;
        /// a blank URL or any exception while connecting or sending yields -1 instead.
        /// </summary>
        public long SendDialogueMessageSync(string imServerURL, DialogueUserInfo dialogueSenderInfo,
            long receiverOID,
            MessageType type, string msg, bool sendSMS)
        {
            // Null is mapped to empty so Trim cannot throw; for example "  " trims to "" and
            // returns -1 without any remote call.
            if (imServerURL == null)
                imServerURL = "";
            imServerURL = imServerURL.Trim();
            if (imServerURL == "")
                return -1;

            try
            {
                var token = new IMCallContext(_token);
                // Set before the proxy is created and called, so the token is already in the call
                // context when SendDialogueMessage runs.
                CallContext.SetData("IMSenderToken", token);
                // Activator.GetObject builds a proxy for the URL; errors reaching the server
                // surface on the call below and are caught there.
                IServer = (IMsgServer)Activator.GetObject(typeof(IMsgServer), imServerURL);
                return IServer.SendDialogueMessage(dialogueSenderInfo, receiverOID, type, msg, sendSMS);
            }
            catch
            {
            }

            return -1;
        }

        /// <summary>
        /// Uses the same URL handling; false means a blank URL, an exception, or the server
        /// reporting SMS as disabled.
        /// </summary>
        public bool IsSMSEnabled(string imServerURL)
        {
            if (imServerURL == null)
                imServerURL = "";
            imServerURL = imServerURL.Trim();
            if (imServerURL == "")
                return false;

            bool result = false;
            try
            {
                IServer = (IMsgServer)Activator.GetObject(typeof(IMsgServer), imServerURL);
                result = IServer.IsSMSEnabled();
            }
            catch
            {
            }

            return result;
        }

        #endregion Methods

        #region Asynchronous calls

        private delegate long AsyncSendDialogueMessage(DialogueUserInfo dialogueSenderInfo, long receiverOID,
            MessageType type, string msg, bool sendSMS);

        private delegate void AsyncSendMessage(long senderOID, long senderPostOID, long receiverOID,
            MessageType type, string msg, bool sendSMS, long assignOID, long actOID, long procOID,
            int sourceType, long sourceOID);

        private delegate void AsyncSendMessageToMultiReceivers(long senderOID, long senderPostOID, long[] receiverOIDs,
            MessageType type, string msg, bool sendSMS, long assignOID, long actOID, long procOID,
            int sourceType, long sourceOID);

        private delegate void AsyncNotifyServer(long senderOID, DateTime sendTime, bool sendSMS);

        private delegate void AsyncSendSMSToMobile(string mobile, string msg, long receiverOID, MessageType type);

        private delegate void AsyncSendSMSToMultiMobiles(string[] mobiles, string msg, long[] receiverOIDs, MessageType type);

        #endregion Asynchronous calls
    }
}
