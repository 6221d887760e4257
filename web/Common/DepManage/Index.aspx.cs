/*
 * Page code-behind with no logic of its own beyond BasePage.
 */
using System;
using System.Web;
using System.Web.Security;

public partial class DepManage_Index : BasePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
    }
}
