/*
 * Page with no server-side logic, and Page_Load does nothing.
 */
using System;
using System.Web;
using System.Web.UI;

public partial class WorkInfoTotal_Index : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }
}
