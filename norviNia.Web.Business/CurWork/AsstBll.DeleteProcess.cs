using System;
using norviNia.Web.OracleDAL;

namespace norviNia.Web.Business.CurWork
{
    public partial class AsstBll
    {
        /// <summary>
        /// 业务的子业务数
        /// </summary>
        public int GetSubProcCount(long processOid)
        {
            return (int)DbAccess.ScalarInt64("select count(*) from eng_process where parentprocessoid = :p0", processOid);
        }

        /// <summary>
        /// 删除业务及其环节、工作项、表单与附件的登记；成功返回 null，失败返回原因
        /// </summary>
        public string DeleteProcess(long userOid, long processOid)
        {
            try
            {
                // Work items are found through eng_activity, so this delete must run before the
                // activities are deleted. Otherwise the subquery matches nothing and the items are
                // left behind.
                DbAccess.Execute("delete from eng_assignment where activityoid in (select oid from eng_activity where processoid = :p0)", processOid);
                DbAccess.Execute("delete from eng_activity where processoid = :p0", processOid);
                DbAccess.Execute("delete from eng_processform where processoid = :p0", processOid);
                DbAccess.Execute("delete from frm_processattach where processoid = :p0", processOid);
                // Only this last count is checked. For a process that does not exist, the earlier
                // deletes match nothing. Child processes (parentprocessoid) are not deleted here.
                if (DbAccess.Execute("delete from eng_process where oid = :p0", processOid) == 0)
                {
                    return "业务不存在。";
                }
                return null;
            }
            catch (Exception ex)
            {
                // Errors come back as the message text and are not thrown.
                return ex.Message;
            }
        }
    }
}
