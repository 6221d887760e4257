using System.Web;

public partial class NewAssistant
{
    /// <summary>
    /// 当前控制台用户管理的部门（登录时的 Session["PostDep"]：系统管理员为根部门，部门管理员为其岗位的部门），没有时为 0
    /// </summary>
    public static long CurrentAdminDeptOID
    {
        get
        {
            long deptOID;
            if (HttpContext.Current.Session["PostDep"] == null || !long.TryParse(HttpContext.Current.Session["PostDep"].ToString(), out deptOID))
            {
                return 0;
            }
            return deptOID;
        }
    }
}
