using System;
using norviNia.Web.OracleDAL;

namespace norviNia.Web.Business.IMMessage
{
    /// <summary>
    /// 站内即时消息（IMS_MESSAGE，类别见 IMS_MESSAGETYPE）与手机短信（SMS_MESSAGE）：委托、督办
    /// </summary>
    public static partial class SendMesseng
    {
        private const int ConsignType = 1;
        private const int HastnType = 2;

        /// <summary>
        /// 委托消息
        /// </summary>
        public static bool SendConsignWebMsg(long vSenderOID, long vReceiverOID, string vContent, bool vIsSendSMS)
        {
            return SendWebMsg(vSenderOID, vReceiverOID, vContent, vIsSendSMS, ConsignType);
        }

        /// <summary>
        /// 督办（回执）消息
        /// </summary>
        public static bool SendHastnWebMsg(long vSenderOID, long vReceiverOID, string vContent, bool vIsSendSMS)
        {
            return SendWebMsg(vSenderOID, vReceiverOID, vContent, vIsSendSMS, HastnType);
        }

        /// <summary>
        /// 督办消息，消息来源记下工作项、业务与督办的 OID
        /// </summary>
        public static bool SendHastnWebMsg(long vSenderOID, long vReceiverOID, string vContent, bool vIsSendSMS, long vAssignmentOID, long vProcessOID, long vHastnOID)
        {
            return SendWebMsg(vSenderOID, vReceiverOID, vContent, vIsSendSMS, HastnType, vAssignmentOID + "," + vProcessOID + "," + vHastnOID);
        }

        private static bool SendWebMsg(long vSenderOID, long vReceiverOID, string vContent, bool vIsSendSMS, int vTypeID, string vSource = null)
        {
            try
            {
                DbAccess.Execute("insert into ims_message (oid, context, imsource, priority, receiverid, receiveroid, senderoid, sendtime, state, typeid) " +
                    "select :p0, :p1, :p2, 0, u.id, u.oid, :p3, localtimestamp, 0, :p4 from eng_user u where u.oid = :p5",
                    DbAccess.NewOid("ims_message"), vContent, vSource, vSenderOID, vTypeID, vReceiverOID);
                if (vIsSendSMS)
                {
                    DbAccess.Execute("insert into sms_message (oid, senderoid, sendername, receiveroid, receiverid, receivermobile, context, sendtime, state, priority, typeid, imsource) " +
                        "select :p0, s.oid, s.name, u.oid, u.id, u.mobile, :p1, localtimestamp, 0, 0, :p2, :p3 from eng_user u, eng_user s where u.oid = :p4 and s.oid = :p5",
                        DbAccess.NewOid("sms_message"), vContent, vTypeID, vSource, vReceiverOID, vSenderOID);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
