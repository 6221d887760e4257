/*
 * Removes one user from the online-user list on the page's first load, taking the id from the
 * userid query value and logging before and after the delete call.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using norviNia.EConsole.Business.Handlers;
using norviNia.EConsole.Utility;

public partial class Common_GetOnLineUser_deleteonlineuser : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            ErrorLog etl = new ErrorLog();
            // A missing userid query value makes ToString throw here, so the delete is never
            // attempted.
            etl.CreateLog("Delete pressed:" + Request.QueryString["userid"].ToString());
            UserMessageInfoHandler.DeleteFromOnlineUser(Request.QueryString["userid"].ToString());
            etl.CreateLog("DeleteFromOnlineUser executed");
        }
    }
}
