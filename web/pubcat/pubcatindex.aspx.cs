/*
 * Reads the optional catoid and subject query-string values on load into protected string fields,
 * trimmed, and exposes typed casts of the context profile and application instance.
 */
using System;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class pubcat_pubcatindex : BasePage
{
    protected string selCatOID = "";
    protected string selSubject = "";
    protected new DefaultProfile Profile
    {
        get { return (DefaultProfile)Context.Profile; }
    }
    protected new ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)Context.ApplicationInstance; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // A missing or empty key leaves the field at its empty-string default; a value of only
        // spaces passes this check and then trims to an empty string.
        if (!string.IsNullOrEmpty(Request.QueryString["catoid"]))
        {
            selCatOID = Request.QueryString["catoid"].Trim();
        }
        
        if (!string.IsNullOrEmpty(Request.QueryString["subject"]))
        {
            selSubject = Request.QueryString["subject"].Trim();
        }
    }
}
