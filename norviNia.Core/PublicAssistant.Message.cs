using System;

namespace norviNia.Core
{
    public static partial class PublicAssistant
    {
        /// <summary>
        /// 把一条消息写入 IMS_MESSAGE（状态 0 未收），imSource 为消息来源（IMSOURCE）；sendSMS 时另记一条待发短信
        /// （SMS_MESSAGE）给有手机号的接收人。assign/act/proc 为消息所属的工作，sourceOID 为来源对象
        /// </summary>
        public static void InsertMessage2(long senderOID, int senderPostOID, long receiverOID, int msgType, string msg, DateTime sendTime,
            bool sendSMS, int assignOID, int actOID, int procOID, int imSource, long sourceOID, int priority)
        {
            // The message is always stored with state 0. imsource is written as text, so imSource
            // goes in through ToString.
            Query(null, "insert into ims_message(oid, context, imsource, priority, receiveroid, senderoid, sendtime, state, typeid) " +
                "values (@p0, @p1, @p2, @p3, @p4, @p5, @p6, 0, @p7)",
                NewObjectID("IMS_MESSAGE"), msg, imSource.ToString(), priority, receiverOID, senderOID, sendTime, msgType);
            if (sendSMS)
            {
                // The select inserts no row when the receiver is unknown or has a null or empty
                // mobile number, so no SMS is queued then.
                Query(null, "insert into sms_message(oid, senderoid, receiveroid, receiverid, receivermobile, context, sendtime, state, priority, typeid, imsource) " +
                    "select @p0, @p1, oid, id, mobile, @p2, @p3, 0, @p4, @p5, @p6 from eng_user where oid = @p7 and coalesce(mobile, '') <> ''",
                    NewObjectID("SMS_MESSAGE"), senderOID, msg, sendTime, priority, msgType, imSource.ToString(), receiverOID);
            }
        }

        /// <summary>文本作为 SQL 字符串常量（单引号转义）；emptyAsNull 时空文本为 null</summary>
        public static string FormatValStringForDBInsert(string val, bool emptyAsNull)
        {
            if (string.IsNullOrEmpty(val))
            {
                return emptyAsNull ? "null" : "''";
            }
            // Each single quote is doubled so the value stays one literal. For example, it's
            // becomes 'it''s'.
            return "'" + val.Replace("'", "''") + "'";
        }
    }
}
