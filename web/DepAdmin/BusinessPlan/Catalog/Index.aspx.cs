/*
 * On load, writes a script calling parent.TopFrame.openWinPro() and flushes it at once.
 */
using System;
using System.Web;
using System.Web.UI;

public partial class BusinessPlan_Catalog_Index : BasePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Write("<script>parent.TopFrame.openWinPro();</script>");
        Response.Flush();
    }
}
