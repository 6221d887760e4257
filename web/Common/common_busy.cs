/// <summary>
/// Serves a page whose load handler does nothing, marked as needing read-write session state, and
/// exposes the request's profile and application instance cast to their typed forms.
/// </summary>
public class common_busy : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    protected void Page_Load(object sender, System.EventArgs e)
    {
    }
    protected System.Web.Profile.DefaultProfile Profile {
        get {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    protected new ASP.global_asax ApplicationInstance {
        get {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
}
