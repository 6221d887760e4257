using System;
using System.Data;
using norviNia.Core.Database;

namespace norviNia.Scheduler
{
    /// <summary>
    /// 计划任务（CON_SCHEDULEDTASK，执行人在 CON_SCHEDULEDTASKUSER）。任务所属部门为其业务（ENG_BUSINESS）的部门；
    /// STATE：0 暂停，1 启用，小于 0 已删除。
    /// </summary>
    public partial class ScheduledTasks
    {
        /// <summary>
        /// This uses the same join and state filter as Load, so a count matches the length of the
        /// list returned for the same where fragment.
        /// </summary>
        private const string Tasks = "select count(*) from con_scheduledtask t left join eng_business b on t.bizoid = b.oid " +
            "where (@p0 = 1 or t.state >= 0) and ";

        /// <summary>部门及其下级部门的任务</summary>
        private const string InDept = "b.departmentoid in (with recursive d as (select oid from eng_department where oid = @p2 " +
            "union select c.oid from eng_department c inner join d on c.parentoid = d.oid) select oid from d)";

        private const string ByUser = "exists (select 1 from con_scheduledtaskuser u where u.taskoid = t.oid and u.useroid = @p1)";

        private static int Count(string where, bool includeDeleted, long userOID, long deptOID)
        {
            DataTable dt = new DatabaseHelper().ExecuteDataTable(Tasks + where, includeDeleted ? 1 : 0, userOID, deptOID);
            // count(*) always yields exactly one row, so Rows[0] exists.
            return Convert.ToInt32(dt.Rows[0][0]);
        }

        /// <summary>部门（含下级部门）的任务数</summary>
        public static int GetSysScheduledTasksCount(long deptOID, bool includeDeleted)
        {
            return Count(InDept, includeDeleted, 0, deptOID);
        }

        /// <summary>用户执行的任务数</summary>
        public static int GetScheduledTasksCountByTaskUser(long userOID, bool includeDeleted)
        {
            return Count(ByUser, includeDeleted, userOID, 0);
        }

        /// <summary>用户执行的或部门（含下级部门）的任务数</summary>
        public static int GetScheduledTasksCountByTaskUserOrDept(long userOID, long deptOID, bool includeDeleted)
        {
            return Count("(" + ByUser + " or " + InDept + ")", includeDeleted, userOID, deptOID);
        }
    }
}
