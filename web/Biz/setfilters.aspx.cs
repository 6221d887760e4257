/*
 * Code-behind for the filters page; its load handler is empty, so the page does no server-side
 * work on load.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.SessionState;

public class Biz_setfilters : BasePage, System.Web.SessionState.IRequiresSessionState
{
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        
    }
}
