using System;
using norviNia.Web.OracleDAL;

namespace norviNia.Web.Business.IMMessage
{
    public partial class SendMesseng
    {
        /// <summary>
        /// 登记一条发往手机号 mobile 的短信（SMS_MESSAGE，状态 0 待发），由短信服务发出；失败返回 false
        /// </summary>
        public static bool SendSMS(string mobile, string msg, long receiverOID)
        {
            try
            {
                DbAccess.Execute("insert into sms_message (oid, receiveroid, receivermobile, context, sendtime, state, priority, typeid) " +
                    "values (:p0, :p1, :p2, :p3, :p4, 0, 0, 0)", DbAccess.NewOid("sms_message"), receiverOID, mobile, msg, DateTime.Now);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
