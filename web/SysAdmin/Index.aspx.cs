/*
 * Reads the userNameCn and action request parameters through GetParaValue from Base on each load
 * and keeps them in protected fields the page can use.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public class SysAdmin_Index : Base
{
    protected string action;
    protected string userNameCn;
    protected HtmlForm form1;
    protected void Page_Load(object sender, EventArgs e)
    {
        userNameCn = GetParaValue("userNameCn");
        action = GetParaValue("action");
    }
}
