namespace norviNia.Web.Common.MetaData
{
    /// <summary>
    /// 默认部门业务分类的种类，即 Web.config 的 DefaultDeptCatOIDs（分号分隔）中的位置：业务、自由流程、通知公告
    /// </summary>
    public enum DeptCatalogType
    {
        BizCatalog = 0,
        FreeCatalog = 1,
        NoticeCatalog = 2
    }

    /// <summary>
    /// 表单的种类（XForm 的 XFormType）：0 为在线表单
    /// </summary>
    public enum FormType
    {
        OnLine = 0
    }
}
