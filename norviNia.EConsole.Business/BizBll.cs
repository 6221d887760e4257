namespace norviNia.EConsole.Business
{
    /// <summary>
    /// 控制台业务层（登录页从其程序集取界面资源）
    /// </summary>
    public partial class BizBll
    {
    }
}
