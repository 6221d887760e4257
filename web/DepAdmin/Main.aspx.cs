/*
 * Code-behind for a page whose Page_Load handler is empty, so its behaviour comes from markup or
 * BasePage.
 */
using System;
using System.Data.OleDb;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;

public partial class DepAdmin_Main : BasePage
{
    /// <summary>
    /// Runs on every request but currently does nothing.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
   
    }
}
