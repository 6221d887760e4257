/*
 * Code-behind for the form-management index page; its load handler does no work on any request.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class FormManage_Index : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
    }
}
