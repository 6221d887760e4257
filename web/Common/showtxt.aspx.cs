/*
 * Reads query-string values on each request, encodes them and stores them in protected fields for
 * the page markup, and marks the response as uncacheable; title and bt get HTML encoding, ctrlcode
 * and valcode get JavaScript-string encoding.
 */
using System;
using System.Web;
using System.Web.Profile;
using System.Web.SessionState;
using ASP;

public class common_showtxt : BasePage, IRequiresSessionState {
 protected DefaultProfile Profile {
 get {
 return ((DefaultProfile)(this.Context.Profile));
 }
}
protected global_asax ApplicationInstance {
 get {
 return ((global_asax)(this.Context.ApplicationInstance));
 }
}
protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

protected global::System.Web.UI.HtmlControls.HtmlForm form1;

protected string pageTitle;

protected string btstr;

protected string ctrlcode;

protected string valcode;

protected bool hasbt = true;

protected void Page_Load(object sender, EventArgs e) {
    Response.Cache.SetExpires(System.DateTime.Now);
    Response.Cache.SetCacheability(HttpCacheability.NoCache);
// Concatenating with an empty string turns a missing parameter (null) into an empty string before
// encoding.
this.pageTitle = HttpUtility.HtmlEncode(string.Concat(Request.QueryString["title"],""));
    this.btstr = HttpUtility.HtmlEncode(string.Concat(Request.QueryString["bt"],""));
    // The encoding escapes quotes and backslashes but adds no surrounding quotes, so the markup
    // must place these values inside a quoted literal.
    this.ctrlcode = HttpUtility.JavaScriptStringEncode(string.Concat(Request.QueryString["ctrlcode"],""));
    this.valcode = HttpUtility.JavaScriptStringEncode(string.Concat(Request.QueryString["valcode"],""));
    string nobt = string.Concat(Request.QueryString["nobt"],"");
    // Only the exact value "1" hides the button; a missing value or any other value leaves hasbt
    // true.
    this.hasbt = (nobt != "1");
    }
}
