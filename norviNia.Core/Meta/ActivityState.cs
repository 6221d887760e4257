namespace norviNia.Core.Meta
{
    /// <summary>
    /// 环节（ENG_ACTIVITY）状态，值即 ENG_ACTIVITY.STATE（与业务状态同值：2 运行中，14 被取消，20 为已删除）
    /// </summary>
    public enum ActivityState
    {
        // The names the attachment pane uses: running, and none read yet.
        running = Running,
        invalid = RESERVED,

        RESERVED = 0,
        /// <summary>已建立，等待其余能到达它的分支（汇聚）</summary>
        初始化 = 1,
        Running = 2,
        /// <summary>随业务暂停</summary>
        Suspended = 4,
        /// <summary>办理完毕，已离开</summary>
        Completed = 10,
        /// <summary>被取消，取消人在 ENG_ACTIVITY.CANCELUSEROID</summary>
        Terminated = 14,
        已删除 = 20,

        // The names the pages use for the same states.
        Ready = Running,
        ActivityRunning = Running,
        ActivityCommitted = Terminated,
        ActivityDeleted = 已删除,
        Unknown = RESERVED,
        Working = Running,
        TemporarySuspended = Suspended,
        Aborted = Terminated,
        cancaled = Terminated,
        Cancelled = Terminated,
        Active = Running,
        Deleted = 已删除,
        // (the delay statistics and purchase plan)
        Leave = Running,
        LeaveWithBiz = 初始化,
        ActivityExecuting = Running,
        // The names the older work pages (EditWork, EditNotice) use: an activity in hand or paused with its process,
        // and one that has left or was cancelled.
        Incompleted = Running,
        Forward = Suspended,
        WaitingForReturn = Suspended,
        Closed = Completed,
        Released = Completed,
        Canceled = Terminated
    }
}
