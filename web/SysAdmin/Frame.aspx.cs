/*
 * Page code-behind whose load handler is empty, so no server-side work runs on load.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
public class SysAdmin_Frame : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
    }
}
