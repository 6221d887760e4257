using System.Collections.Generic;
using System.Data;
using norviNia.Core.Database;

namespace norviNia.Scheduler
{
    public partial class ScheduledTasks
    {
        private List<ScheduledTask> _taskList = new List<ScheduledTask>();

        /// <summary>任务（按创建时间）</summary>
        public List<ScheduledTask> TaskList { get { return _taskList; } }

        private static ScheduledTasks Load(string where, bool includeDeleted, long userOID, long deptOID)
        {
            ScheduledTasks tasks = new ScheduledTasks();
            DataTable dt = new DatabaseHelper().ExecuteDataTable("select t.* from con_scheduledtask t left join eng_business b on t.bizoid = b.oid " +
                "where (@p0 = 1 or t.state >= 0) and " + where + " order by t.createtime, t.oid", includeDeleted ? 1 : 0, userOID, deptOID);
            foreach (DataRow row in dt.Rows)
            {
                ScheduledTask task = new ScheduledTask(false);
                task.TaskRow = row;
                tasks._taskList.Add(task);
            }
            return tasks;
        }

        /// <summary>一个任务（含已删除的），找不到时为 null</summary>
        public static ScheduledTask GetScheduledTask(long taskOID)
        {
            // Deleted tasks are included so that lookup by OID still finds them. Here @p1 carries
            // the task OID, not a user OID.
            ScheduledTasks tasks = Load("t.oid = @p1", true, taskOID, 0);
            return tasks._taskList.Count > 0 ? tasks._taskList[0] : null;
        }

        /// <summary>部门（含下级部门）的任务</summary>
        public static ScheduledTasks GetSysScheduledTasks(long deptOID, bool includeDeleted = false)
        {
            return Load(InDept, includeDeleted, 0, deptOID);
        }

        /// <summary>用户执行的任务</summary>
        public static ScheduledTasks GetScheduledTasksByTaskUser(long userOID, bool includeDeleted = false)
        {
            return Load(ByUser, includeDeleted, userOID, 0);
        }

        /// <summary>用户执行的或部门（含下级部门）的任务</summary>
        public static ScheduledTasks GetScheduledTasksByTaskUserOrDept(long userOID, long deptOID, bool includeDeleted = false)
        {
            // The parentheses keep the "or" from binding with the "and" of the state filter.
            return Load("(" + ByUser + " or " + InDept + ")", includeDeleted, userOID, deptOID);
        }
    }
}
