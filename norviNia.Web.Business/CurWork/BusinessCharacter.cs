namespace norviNia.Web.Business.CurWork
{
    /// <summary>
    /// 工作性质（工作列表按性质筛选时用）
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
