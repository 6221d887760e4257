using System;
using System.Collections.Generic;

namespace norviNia.Core.Meta
{
    /// <summary>
    /// 工作项（ENG_ASSIGNMENT）状态，值即 ENG_ASSIGNMENT.STATE（20 为已删除）
    /// </summary>
    public enum AssignmentState
    {
        无 = 0,
        未签收 = 1,
        签收未办 = 2,
        挂起未办 = 3,
        /// <summary>已建立，等待其余前驱提交后到达</summary>
        初始化 = 4,
        已转交 = 10,
        转交返回 = 11,
        退回提交 = 12,
        退回返回 = 13,
        已改派 = 14,
        拒绝改派 = 15,
        管理员回退 = 16,
        管理员撤销 = 17,
        管理员改派 = 18,
        管理员跳转 = 19
    }
}

namespace norviNia.Core.Meta.Objects
{
    /// <summary>
    /// 工作的处理人或发送人
    /// </summary>
    [Serializable]
    public class Performer
    {
        public long UserOID { get; set; }
        public long PostOID { get; set; }
        /// <summary>处理人的工作项（当前处理人时）</summary>
        public long AssignOID { get; set; }
        public string ActivityName { get; set; }
        /// <summary>工作项的状态</summary>
        public norviNia.Core.Meta.AssignmentState Action { get; set; }
        /// <summary>办理时限，DateTime.MinValue 表示无时限</summary>
        public DateTime LimitDate { get; set; }

        /// <summary>
        /// 当前处理人的工作是否超过办理时限
        /// </summary>
        public bool IsDelayed(norviNia.Core.Meta.ProcessState procState)
        {
            return TraceEntry.DelayedMinutes(Action, LimitDate, DateTime.MinValue, procState) > 0;
        }
    }

    [Serializable]
    public class PerformerList : List<Performer>
    {
    }

    /// <summary>
    /// 用户的一项工作（工作项）
    /// </summary>
    [Serializable]
    public class WorkItem
    {
        private PerformerList _fromPerformers = new PerformerList();

        public long AssignOID { get; set; }
        public long ProcessOID { get; set; }
        public string Subject { get; set; }
        public norviNia.Core.Meta.WorkImportance Importance { get; set; }
        public DateTime EnterTime { get; set; }
        /// <summary>活动时限，DateTime.MinValue 表示无时限</summary>
        public DateTime ActivityLimitDate { get; set; }
        /// <summary>业务已超过其办理时限</summary>
        public bool IsProcessDelayed { get; set; }
        /// <summary>把工作发来的人</summary>
        public PerformerList FromPerformers
        {
            get { return _fromPerformers; }
        }
    }
}
