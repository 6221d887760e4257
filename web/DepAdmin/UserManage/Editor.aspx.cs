/*
 * Reads the user id, and on first load the starting tab page and return address, from the request
 * into public fields the page markup reads.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
public partial class UserManage_Editor : BasePage
{
    public long strUSEROID = -1;
    public string strCurTabPage = "UserInfo/Edit.aspx";
    public string retUrl = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        // Without USEROID the id stays -1; a non-numeric value makes long.Parse throw.
        strUSEROID = (Request["USEROID"] == null) ? -1 : long.Parse(Request["USEROID"].ToString());
        if (!IsPostBack)
        {
            // 装载查看文件页面
            if (Request["CurTabPage"] != null)
            {
                strCurTabPage = Request["CurTabPage"].ToString();
                RegisterClientScript("SetTabSelect('" + HttpUtility.JavaScriptStringEncode(strCurTabPage) + "')");
            }
            if (Request["retUrl"] != null)
            {
                retUrl = Request["retUrl"].ToString();
                // URL-encoded so the address can sit inside another query string.
                retUrl = Server.UrlEncode(retUrl);
            }
        }
    }
}
