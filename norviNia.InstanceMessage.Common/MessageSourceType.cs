namespace norviNia.InstanceMessage.Common
{
    /// <summary>
    /// 消息来源（动作）类型
    /// </summary>
    /// <remarks>
    /// 消息提醒1到9
    /// 工作主办的活动10到19
    /// 工作协办的活动20到29
    /// 并行会商30-39
    /// 其它90-99
    /// </remarks>
    public enum MessageSourceType
    {
        /// <summary>
        /// 延迟待办提醒
        /// </summary>
        AutoRemindDelay		=1,

        /// <summary>
        /// 系统待办提醒
        /// </summary>
        AutoRemind			=2,

        /// <summary>
        /// 人工提醒
        /// </summary>
        ManualRemind		=3,

        /// <summary>
        /// 工作提交
        /// </summary>
        WorkSubmit			=10,

        /// <summary>
        /// 工作打回
        /// </summary>
        WorkBack			=11,

        /// <summary>
        /// 工作回退
        /// </summary>
        WorkReject			=12,
        
        /// <summary>
        /// 工作办结
        /// </summary>
        WorkFinish			=15,

        /// <summary>
        /// 启动子流程
        /// </summary>
        NewSubProc			=18,

        /// <summary>
        /// 协办任务分发
        /// </summary>
        TaskAssignCreated	=20,

        /// <summary>
        /// 协办任务提交
        /// </summary>
        TaskAssignSubmitted	=21,

        /// <summary>
        /// 协办任务分发失败
        /// </summary>
        TaskAssignFailed	=22,

        /// <summary>
        /// Email验证
        /// </summary>
        EmailConfirmCode	=80,

        /// <summary>
        /// 对话
        /// </summary>
        Dialogues			=81,

        /// <summary>
        /// 简单消息
        /// </summary>
        Message				    =90
    }
}
