using norviNia.InstanceMessage.Common;
using norviNia.Web.OracleDAL;

namespace norviNia.Web.Business.IMMessage
{
    public partial class IMCommonMethod
    {
        /// <summary>
        /// Queues the message for every receiver in IMS_MESSAGE (and SMS_MESSAGE when sendSMS) with source
        /// sourceType; the message server is another program that sends what is queued.
        /// </summary>
        public void SendMessage(long senderOID, long senderPostOID, long[] receiverOIDs, MessageType type, string msg, bool sendSMS,
            int priority, int smsPriority, int state, int sourceType, long sourceOID)
        {
            // An empty array queues nothing. An OID with no eng_user row inserts nothing, because
            // the row is selected from eng_user.
            foreach (long receiver in receiverOIDs)
            {
                // Each receiver gets its own new oid.
                DbAccess.Execute("insert into ims_message (oid, context, imsource, priority, receiverid, receiveroid, senderoid, sendtime, state, typeid) " +
                    "select :p0, :p1, :p2, :p3, u.id, u.oid, :p4, localtimestamp, :p5, :p6 from eng_user u where u.oid = :p7",
                    DbAccess.NewOid("ims_message"), msg, sourceType.ToString(), priority, senderOID, state, (int)type, receiver);
                if (sendSMS)
                {
                    // The SMS row needs both the receiver and the sender to exist as users. The
                    // join yields no row otherwise. sourceType is stored as text.
                    DbAccess.Execute("insert into sms_message (oid, senderoid, sendername, receiveroid, receiverid, receivermobile, context, sendtime, state, priority, typeid, imsource) " +
                        "select :p0, s.oid, s.name, u.oid, u.id, u.mobile, :p1, localtimestamp, :p2, :p3, :p4, :p5 from eng_user u, eng_user s where u.oid = :p6 and s.oid = :p7",
                        DbAccess.NewOid("sms_message"), msg, state, smsPriority, (int)type, sourceType.ToString(), receiver, senderOID);
                }
            }
        }
    }
}
