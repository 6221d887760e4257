using norviNia.Web.OracleDAL;

namespace norviNia.EConsole.Business
{
    /// <summary>
    /// 控制台的消息管理：桌面消息（IMS_MESSAGE）与手机短信（SMS_MESSAGE）
    /// </summary>
    public class MessageBll
    {
        /// <summary>
        /// Desktop messages only; DeleteMobileMessage works on sms_message.
        /// </summary>
        public int Delete(long oid)
        {
            return DbAccess.Execute("delete from ims_message where oid = :p0", oid);
        }

        public int DeleteMobileMessage(long oid)
        {
            return DbAccess.Execute("delete from sms_message where oid = :p0", oid);
        }
    }
}
