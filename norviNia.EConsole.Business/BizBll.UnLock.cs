using System;
using norviNia.Core;
using norviNia.Web.OracleDAL;

namespace norviNia.EConsole.Business
{
    /// <summary>
    /// 工作内容解锁：工作项正文（ENG_ASSIGNMENT.EDITUSEROID）、表单（ENG_ACTIVITYFORM）与附件（FRM_ACTIVITYATTACH）的修改锁
    /// </summary>
    public partial class BizBll
    {
        /// <summary>
        /// A work item counts once if its own text is locked or if any form is locked through it.
        /// </summary>
        private const string LockedWorkCountSql =
            "select count(*) from eng_assignment a where a.edituseroid is not null " +
            "or exists (select 1 from eng_activityform f where f.editassignoid = a.oid and f.edituseroid is not null)";

        private const string LockedAttachCountSql = "select count(*) from frm_activityattach where edituseroid is not null";

        /// <summary>被锁定的工作项数与附件数；失败返回 -1</summary>
        public int GetUnlockableWorkContentCount(ref long lockWorkCount, ref long lockAttachCount)
        {
            try
            {
                lockWorkCount = DbAccess.ScalarInt64(LockedWorkCountSql);
                lockAttachCount = DbAccess.ScalarInt64(LockedAttachCountSql);
                return 0;
            }
            catch (Exception ex)
            {
                // Failures are recorded through NewException and turned into -1, so callers never
                // see the exception.
                PublicAssistant.NewException(ex);
                return -1;
            }
        }

        /// <summary>解除全部工作内容与附件的修改锁，给出解锁的工作项数与附件数，记操作日志（操作人 userOid、地址 lockHost）；失败返回 -1</summary>
        public int UnlockWorkState(long userOid, string lockHost, ref long lockWorkCount, ref long lockAttachCount)
        {
            try
            {
                // Counts are taken before the updates so that they report what is being unlocked.
                lockWorkCount = DbAccess.ScalarInt64(LockedWorkCountSql);
                lockAttachCount = DbAccess.ScalarInt64(LockedAttachCountSql);
                DbAccess.Execute("update eng_assignment set edituseroid = null where edituseroid is not null");
                // Forms and attachments also lose editassignoid, so no owner reference is left
                // behind after unlocking.
                DbAccess.Execute("update eng_activityform set edituseroid = null, editassignoid = null where edituseroid is not null");
                DbAccess.Execute("update frm_activityattach set edituseroid = null, editassignoid = null where edituseroid is not null");
                // The log is written only after all three updates succeed. An exception skips it
                // and returns -1.
                PublicAssistant.NewOperationLog(userOid, "工作管理", "控制台", lockHost, "ENG_ASSIGNMENT", "解锁", "",
                    string.Format("{0}项工作、{1}份附件", lockWorkCount, lockAttachCount), "操作日志");
                return 0;
            }
            catch (Exception ex)
            {
                PublicAssistant.NewException(ex);
                return -1;
            }
        }
    }
}
