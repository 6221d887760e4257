namespace norviNia.Core.Meta
{
    /// <summary>
    /// 环节（ENG_ACTIVITY）状态，值即 ENG_ACTIVITY.STATE（与业务状态同值：2 运行中，14 被取消，20 为已删除）
    /// </summary>
    public enum ActivityState
    {
        RESERVED = 0,
        /// <summary>已建立，尚无人签收</summary>
        Ready = 1,
        Running = 2,
        /// <summary>办理完毕，已离开</summary>
        Completed = 10,
        /// <summary>被取消，取消人在 ENG_ACTIVITY.CANCELUSEROID</summary>
        Terminated = 14
    }
}
