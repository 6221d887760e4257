using System;
using System.Collections.Generic;
using norviNia.Core.Meta;

namespace norviNia.Core.Meta.Objects
{
    /// <summary>
    /// 业务跟踪记录的一项：一个工作项（ENG_ASSIGNMENT）的处理情况
    /// </summary>
    [Serializable]
    public partial class TraceEntry
    {
        private long[] _toAssignOIDs = new long[0];

        public long AssignOID { get; set; }
        public string ActivityName { get; set; }
        public long PerformerOID { get; set; }
        public long PerformerPostOID { get; set; }
        public AssignmentState State { get; set; }
        /// <summary>工作项所在环节的状态</summary>
        public ActivityState ActState { get; set; }
        public DateTime EnterTime { get; set; }
        /// <summary>离开时间，DateTime.MinValue 表示尚未离开</summary>
        public DateTime LeaveTime { get; set; }
        /// <summary>办理时限，DateTime.MinValue 表示无时限</summary>
        public DateTime LimitDate { get; set; }
        public string Opinion { get; set; }
        /// <summary>由本工作转交或退回而产生的工作项</summary>
        public long[] ToAssignOIDs
        {
            get { return _toAssignOIDs; }
            // Null becomes an empty array, so ToAssignOIDs is never null.
            set { _toAssignOIDs = value ?? new long[0]; }
        }

        /// <summary>
        /// 是否超过办理时限
        /// </summary>
        public bool IsDelayed(ProcessState procState)
        {
            return GetDelayedMinutes(procState) > 0;
        }

        /// <summary>
        /// 超过办理时限的分钟数：未办的工作在业务运行中时算到现在，其余的算到离开时间
        /// </summary>
        public int GetDelayedMinutes(ProcessState procState)
        {
            return DelayedMinutes(State, LimitDate, LeaveTime, procState);
        }

        /// <summary>
        /// Shared by TraceEntry, Performer and WorkItem so all three count lateness the same way.
        /// No limit gives 0.
        /// </summary>
        internal static int DelayedMinutes(AssignmentState state, DateTime limitDate, DateTime leaveTime, ProcessState procState)
        {
            if (limitDate == DateTime.MinValue) return 0;
            switch (state)
            {
                // Open items grow late only while the process is running; in any other process
                // state they count as 0.
                case AssignmentState.未签收:
                case AssignmentState.签收未办:
                case AssignmentState.挂起未办:
                    if (procState == ProcessState.运行中 && DateTime.Now > limitDate)
                        return (int)Math.Floor((DateTime.Now - limitDate).TotalMinutes);
                    return 0;
                // Other states are measured to leaveTime. An unset leaveTime (MinValue) is never
                // after the limit, so it gives 0.
                default:
                    if (leaveTime > limitDate)
                        return (int)Math.Floor((leaveTime - limitDate).TotalMinutes);
                    return 0;
            }
        }
    }

    [Serializable]
    public class TraceEntryList : List<TraceEntry>
    {
    }
}
