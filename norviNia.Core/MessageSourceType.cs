namespace norviNia.Core
{
    /// <summary>
    /// 登记的邮件/消息的来源
    /// </summary>
    public enum MessageSourceType
    {
        /// <summary>个人信息（电子邮件地址验证）</summary>
        PERSONINFO,
        /// <summary>工作已提交给下一步（提醒新的处理人）</summary>
        CurEmail,
        /// <summary>工作被拒签（提醒呈送人）</summary>
        RejectStep,
        /// <summary>工作被分发或改派（提醒新的处理人）</summary>
        ReAssign,
        WorkReassign,
        /// <summary>工作被退回（提醒退回给的人）</summary>
        WorkItemReject,
        /// <summary>自由流程的工作被退回（提醒退回给的人）</summary>
        FreeBack,
        /// <summary>由上游流程发起了下游流程（提醒下游流程的发起人）</summary>
        CURWORK_SUBPROC,
        /// <summary>
        /// These names share CurEmail's value, so they compare equal to it, and ToString on any of
        /// them may print another of the names.
        /// </summary>
        Submit = CurEmail,
        SubmitBizWork = CurEmail,
        ToApproval = CurEmail,
        FreeWork = CurEmail,
        SendPostEmail = CurEmail
    }
}
