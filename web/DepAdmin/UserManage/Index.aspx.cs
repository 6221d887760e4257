/*
 * Defines the page class as a BasePage subclass whose empty load handler adds no logic of its own.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using norviNia.Core;
using System.Transactions;

public partial class UserManage_Index : BasePage
{
    /// <summary>
    /// Runs on every page load but does nothing.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {

    }
}
