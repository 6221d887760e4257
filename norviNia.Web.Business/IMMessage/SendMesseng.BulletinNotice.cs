namespace norviNia.Web.Business.IMMessage
{
    public partial class SendMesseng
    {
        private const int BulletinNoticeType = 3;

        /// <summary>
        /// 通知公告消息：发给每个接收人
        /// </summary>
        public static void SendBulletinNoticeWebMsg(long vSenderOID, long[] vReceiverOIDs, string vContent, bool vIsSendSMS)
        {
            foreach (long receiver in vReceiverOIDs)
            {
                SendWebMsg(vSenderOID, receiver, vContent, vIsSendSMS, BulletinNoticeType);
            }
        }
    }
}
