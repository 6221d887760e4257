/*
 * Page derived from BasePage whose own load handler does nothing; it only declares the form
 * control field.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public class SysAdmin_Main : BasePage
{
    protected HtmlForm form1;
    protected void Page_Load(object sender, EventArgs e)
    {

    }
}
