/*
 * Turns off caching, requires a signed-in user, then builds the bar and content URLs, both
 * carrying the current request's query string unchanged.
 */
using System;
using System.Web;


public partial class CurWork_oldform : BasePageV3
{

    private string urlQuery = "";
    protected string barurl;
    protected string cnturl;
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        if (NewAssistant.CurrentUserOID <= 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, "请登录。");
            return;
        }
        int start = Request.RawUrl.IndexOf("?");
        // A URL ending in a bare '?' leaves urlQuery empty, so both URLs end in '?'.
        if (start > 0 && Request.RawUrl.Length > start + 1)
        {
            urlQuery = Request.RawUrl.Substring(start + 1);
        }
        barurl = "oldformbar.aspx?" + urlQuery;
        cnturl = "oldformcnt.aspx?" + urlQuery;
    }
}
