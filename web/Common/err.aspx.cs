/*
 * Error page that turns off response caching and passes the raw "s" query-string value to a shared
 * helper, which clears the response and shows that value as the error.
 */
using norviNia.Web.Business.Console;
using norviNia.Web.Business.CurWork;
using norviNia.Web.Common;
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using norviNia.Core.Database;
using norviNia.Core.Meta;
using norviNia.Core;
using norviNia.Core.Meta.Objects;


public class common_err : BasePageV3, System.Web.SessionState.IRequiresSessionState
{
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetExpires(System.DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        // Appending an empty string turns a missing "s" parameter (null) into an empty string
        // before the helper gets it.
        string isErr = Request.QueryString["s"] + "";

        norviNia.Utility.BaseHelper.WebClearResponseAndShowError(isErr);
    }
}
