using System.Web;

public partial class NewAssistant
{
    /// <summary>
    /// 当前控制台用户的管理员岗位（部门管理员登录时的岗位 Session["PostOid"]），没有时为 0
    /// </summary>
    public static long CurrentAdminPostOID
    {
        get
        {
            long postOID;
            if (HttpContext.Current.Session["PostOid"] == null || !long.TryParse(HttpContext.Current.Session["PostOid"].ToString(), out postOID))
            {
                return 0;
            }
            return postOID;
        }
    }
}
