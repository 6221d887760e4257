/*
 * On load, writes a script that calls openWinPro on the parent's TopFrame frame, ahead of the
 * page's own output.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.EConsole.Entity;
using norviNia.EConsole;

public class BusinessPlan_Content_Index : BasePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Write("<script>parent.TopFrame.openWinPro();</script>");
        // Flushing sends the script to the browser before the rest of the page is processed.
        Response.Flush();
    }
}
