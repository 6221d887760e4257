/*
 * Ends the current user's online record when the page loads. Depending on the Incustombrowse
 * session flag it calls either DeleteDetail with a location label or Delete on OnlineuserBll. It
 * then records the log-off time when a login log id is present and clears the session. Nothing
 * happens when UserOid is absent.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.EConsole.Business;

public class GetOnLineUser_DeleteOnlineUser : System.Web.UI.Page
{
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["UserOid"] != null)
        {
           
            // Only the exact string "1" picks the DeleteDetail path; any other value or a missing
            // key falls through to Delete.
            if (Session["Incustombrowse"] != null && Session["Incustombrowse"].ToString() == "1")
            {
                Int64 useroid = Int64.Parse(Session["UserOid"].ToString());
                // UserOid is nulled before the delete call, so even if that call throws, the
                // session no longer names the user.
                Session["UserOid"] = null;
                new OnlineuserBll().DeleteDetail(useroid, "控制台");
            }
            else
            {
                Int64 useroid = Int64.Parse(Session["UserOid"].ToString());
                Session["UserOid"] = null;
                new OnlineuserBll().Delete(useroid);
            }
            //如果还有LoginLogOid，则在数据库中记录退出日志
            if (Session["LoginLogOid"] != null)
            {
                Int64 oid = Int64.Parse(Session["LoginLogOid"].ToString());
                new LoginfoBll().UpdateLogOffTime(oid);
            }
            Session.Clear();
        }
    }
}
