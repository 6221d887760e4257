/*
 * Code-behind for a page whose load handler does nothing; it only exposes the current application
 * instance and profile under their typed classes.
 */
using System;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public class DepAdmin_DEPTBUSINESSCATALOG_Index : Page, System.Web.SessionState.IRequiresSessionState
{
    protected HtmlHead Head1;

    protected void Page_Load(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Hides the base member with a cast, which throws if the context's object is of another type.
    /// </summary>
    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)this.Context.ApplicationInstance;
        }
    }

    protected new DefaultProfile Profile
    {
        get
        {
            return (DefaultProfile)this.Context.Profile;
        }
    }
}
