namespace norviNia.Web.Business.CurWork
{
    /// <summary>
    /// 工作性质（工作列表按性质筛选时用）
    /// </summary>
    public enum BusinessCharacter
    {
        Notice = 3
    }
}
