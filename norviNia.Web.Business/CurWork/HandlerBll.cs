using System;
using System.Web;
using norviNia.Web.OracleDAL;

namespace norviNia.Web.Business.CurWork
{
    /// <summary>
    /// 工作处理：页面对工作项、业务及表单的操作入口；失败时返回 false/负值/null，原因在 Error 中
    /// </summary>
    public partial class HandlerBll
    {
        /// <summary>
        /// Holds the reason for the last failure and is not cleared by later successful calls.
        /// </summary>
        private string _error = "";

        /// <summary>
        /// 最后一次失败的原因
        /// </summary>
        public string Error
        {
            get { return _error; }
        }

        // The user a lock is taken for: the signed-in user of the request, else the performer of
        // the work item (calls from the web service carry no session).
        private static long EditorOID(long assignOID)
        {
            HttpContext ctx = HttpContext.Current;
            // Web service calls carry no session, so the performer of the assignment is used
            // instead. This is -1 when the assignment is missing.
            if (ctx != null && ctx.Session != null && ctx.Session["UserOid"] != null)
            {
                return long.Parse(ctx.Session["UserOid"].ToString());
            }
            object performer = DbAccess.Scalar("select performeroid from eng_assignment where oid = :p0", assignOID);
            return performer == null || performer == DBNull.Value ? -1 : Convert.ToInt64(performer);
        }

        /// <summary>
        /// 尝试锁定工作项以便修改：未被锁定时由当前用户锁定。返回持有锁的用户 OID，失败返回 -1
        /// </summary>
        public long TryStartEditWork(long assignOID)
        {
            try
            {
                long editor = EditorOID(assignOID);
                // The update takes the lock only while no one holds it, so it never overwrites
                // another holder. Reading it back returns whoever holds it, which may be a
                // different user. Callers compare it with their own OID.
                DbAccess.Execute("update eng_assignment set edituseroid = :p0 where oid = :p1 and edituseroid is null", editor, assignOID);
                object holder = DbAccess.Scalar("select edituseroid from eng_assignment where oid = :p0", assignOID);
                // Null here means the assignment row does not exist.
                if (holder == null || holder == DBNull.Value)
                {
                    _error = string.Format("工作项【{0}】不存在。", assignOID);
                    return -1;
                }
                return Convert.ToInt64(holder);
            }
            catch (Exception ex)
            {
                _error = ex.Message;
                return -1;
            }
        }

        /// <summary>
        /// 结束对工作项的修改，释放修改锁
        /// </summary>
        public bool EndEditWork(long assignOID)
        {
            try
            {
                // This clears the lock whoever holds it.
                DbAccess.Execute("update eng_assignment set edituseroid = null where oid = :p0", assignOID);
                return true;
            }
            catch (Exception ex)
            {
                _error = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 结束用户在工作项中对表单的修改，释放该用户持有的表单修改锁
        /// </summary>
        public void tryEndEditForm(long assignOID, long userOID, long formOID)
        {
            try
            {
                // The lock is cleared only when this user holds it for this assignment. Otherwise
                // no row changes and no error is raised.
                DbAccess.Execute("update eng_activityform set edituseroid = null, editassignoid = null where oid = :p0 and edituseroid = :p1 and editassignoid = :p2",
                    formOID, userOID, assignOID);
            }
            catch (Exception ex)
            {
                // Failures go only to Error, since the method returns nothing.
                _error = ex.Message;
            }
        }
    }
}
