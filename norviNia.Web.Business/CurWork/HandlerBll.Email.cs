using System;
using norviNia.Core;
using norviNia.Web.OracleDAL;

namespace norviNia.Web.Business.CurWork
{
    public partial class HandlerBll
    {
        /// <summary>
        /// 登记一封待发邮件（IMS_EMAIL，状态 0 待发）给 receiverOID；邮件服务按 EMAILTYPE 组织内容
        /// （个人信息验证邮件的验证码已记在 ENG_USER.EMAILCONFIRMCODE）。成功返回 true
        /// </summary>
        public bool RegEmail(int assignOID, int actOID, MessageSourceType sourceType, long receiverOID, string receiverID, string receiverName, string receiverEmail, string content)
        {
            try
            {
                DbAccess.Execute("insert into ims_email (emailtype, fromname, receiveremail, receiverid, receivername, receiveroid, regtime, sourceoid, state) " +
                    "values (:p0, :p1, :p2, :p3, :p4, :p5, :p6, :p7, 0)",
                    ((int)sourceType).ToString(), "", receiverEmail, receiverID, receiverName, receiverOID, DateTime.Now, (long)assignOID);
                return true;
            }
            catch (Exception ex)
            {
                _error = ex.Message;
                return false;
            }
        }
    }
}
