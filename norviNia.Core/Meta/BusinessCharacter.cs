namespace norviNia.Web.Business.CurWork
{
    /// <summary>
    /// 业务的性质（发起时定，工作项的 BizCharacter，ENG_PROCESS.BUSINESSCHARACTER；0 为没有）；统计用的工作性质另在 ENG_PROCESS.BIZCHARACTER
    /// </summary>
    public enum BusinessCharacter
    {
        /// <summary>委托办理</summary>
        Delegate = 1,
        /// <summary>分派</summary>
        Allocation = 2,
        /// <summary>通知公告</summary>
        Notice = 3,
        /// <summary>撤销流程</summary>
        CancelFlow = 4,
        /// <summary>仅作标记</summary>
        OnlyTag = 5
    }
}
