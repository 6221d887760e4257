using System;
using System.Data;
using norviNia.Core.Meta;
using norviNia.Core.Meta.Objects;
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
                // The row is stored with state 0, the source type as its integer written as text,
                // and an empty sender name.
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

        /// <summary>
        /// 为工作项登记提醒邮件：拒签时给呈送人，分发或改派时给现在的处理人，其余给它提交给的人（没有电子邮件地址的不登记）
        /// </summary>
        public void RegEmail(long assignOID, long actOID, MessageSourceType sourceType)
        {
            WorkItem wi = _wlh.GetWorkItem(assignOID, true, false, true);
            if (wi == null)
            {
                return;
            }
            // RejectStep goes to FromPerformers and every other type to ToPerformers. For the two
            // reassign types, both are replaced by the current performer alone.
            PerformerList receivers = sourceType == MessageSourceType.RejectStep ? wi.FromPerformers : wi.ToPerformers;
            if (sourceType == MessageSourceType.ReAssign || sourceType == MessageSourceType.WorkReassign)
            {
                receivers = new PerformerList();
                receivers.Add(new Performer { UserOID = wi.PerformerOID });
            }
            foreach (Performer p in receivers)
            {
                DataTable u = DbAccess.Query("select id, name, email from eng_user where oid = :p0 and coalesce(email, '') <> ''", p.UserOID);
                if (u.Rows.Count > 0)
                {
                    RegEmail((int)assignOID, (int)actOID, sourceType, p.UserOID, u.Rows[0]["id"].ToString(), u.Rows[0]["name"].ToString(), u.Rows[0]["email"].ToString(), wi.Subject);
                }
            }
        }
    }
}
