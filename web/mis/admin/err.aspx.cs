/*
 * Builds errMsg from the "err" query-string value: ReplaceForInnerText is applied first, then each
 * CRLF becomes a <br /> tag for display.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.Core;

public partial class mis_admin_err : System.Web.UI.Page
{
    protected string errMsg;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Concatenating "" turns a missing parameter into an empty string.
        errMsg = Request.QueryString["err"] + "";
        errMsg = NewAssistant.ReplaceForInnerText(errMsg).Replace("\r\n", "<br />");
    }
}
