namespace norviNia.Core.Meta
{
    /// <summary>
    /// 业务（流程实例）状态，值即 ENG_PROCESS.STATE（20 为已删除，查询中直接写为 state &lt;&gt; 20）
    /// </summary>
    public enum ProcessState
    {
        // The names the attachment pages use: running, and none read yet.
        running = 运行中,
        Active = 运行中,
        invalid = 0,

        运行中 = 2,
        Suspended = 4,
        正常结束 = 10,
        Abandoned = 14,
        已删除 = 20,

        // The names the pages use for the same states.
        Running = 运行中,
        ProcessRunning = 运行中,
        ProcessSuspended = Suspended,
        Completed = 正常结束,
        ProcessFinished = 正常结束,
        Cancelled = Abandoned,
        ProcessRestartFinished = Abandoned,
        ProcessDeleted = 已删除,
        Unknown = 0,
        Finished = 正常结束,
        Passed = 正常结束,
        AdminDeleted = Abandoned,
        Canceled = Abandoned,
        terminated = Abandoned,
        suspended = Suspended,
        actived = 运行中,
        Deleted = 已删除,
        // (the lists, statistics, purchase plan and scripts' endpoint)
        RUNNING = 运行中,
        ProcessExecuting = 运行中,
        NotCompleted = 运行中,
        SUSPENDED = Suspended,
        Suspend = Suspended,
        Terminated_Suspend = Suspended,
        Closed = 正常结束,
        CLOSECOMPLETED = 正常结束,
        End = 正常结束,
        Terminated = 正常结束,
        已完成 = 正常结束,
        ADMINCANCEL = Abandoned,
        Cancel = Abandoned,
        Terminated_Calcel = Abandoned,
        // The names the older work pages (EditWork, EditNotice) use.
        Ready = 运行中,
        WilfulActive = 运行中,
        Forward = Suspended,
        Ended = 正常结束
    }

    /// <summary>
    /// 工作重要程度，值即页面下拉框的值及样式名 wkimp{n} 的序号
    /// </summary>
    public enum WorkImportance
    {
        General = 0,
        Emergent = 1,
        VeryEmergent = 2,
        NORMAL = General
    }
}
