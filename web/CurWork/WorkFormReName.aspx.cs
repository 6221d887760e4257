/*
 * Disables caching, makes the form name box strip characters outside the allowed set on blur,
 * shows an HTML-encoded message from the request, and prefills and focuses the name.
 */
using System;
using System.Web;
using System.Web.UI;

public partial class CurWork_WorkFormReName : Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        txtFormName.Attributes["onblur"] = "RemoveInvalidCharsInTextBox(this, '[]()-_.')";
        if (Request["msg"] != null)
        {
            labMsg.Text = HttpUtility.HtmlEncode(Request["msg"].ToString());
        }
        if (Request["FormName"] != null)
        {
            txtFormName.Text = Request["FormName"].ToString();
            txtFormName.Focus();
        }
    }
}
