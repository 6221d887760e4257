/*
 * Handles a one-time request to work on an assignment as its agent. It needs a signed-in user, a
 * positive assign id and a session marker keyed by the assignment and "agent". It stores the
 * assignment's PERFORMEROID in session, registers a "wkitem" marker and redirects to main.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia;
using norviNia.Core;
using norviNia.Core.Utility;
using norviNia.Utility;
using norviNia.Core.Database;
public partial class CurWork_wkagent : BasePageV3
{

    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache); 

        if (NewAssistant.CurrentUserOID <= 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, "请登录。");
            return;
        }
        long assignOID = 0;
        long.TryParse(Request.QueryString["assign"], out assignOID);
        if (assignOID <= 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, "");
            return;
        }

        string sessionKey1 = string.Format("regRequest{0}{1}", assignOID, "agent");
        
        if (Session[sessionKey1] == null)
        {
            BaseHelper.WebClearResponseAndShowError("Timeout.");            
            return;
        }
        // Removing the marker means a repeated request fails with "Timeout.".
        Session.Remove(sessionKey1);
        try
        {
            string sessionKey2 = string.Format("wkitemagentuser{0}", assignOID);
            // Stored under wkitemagentuser{assign} so later requests in the same session can read
            // the performer.
            Session[sessionKey2] = (new DatabaseHelper()).ExecuteScalarInt64(string.Format(
                "select PERFORMEROID from ENG_ASSIGNMENT where oid={0}"
                , assignOID));
        }
        catch (System.Threading.ThreadAbortException) 
        {
        }
        catch (Exception ex)
        {
            NewAssistant.ClearResponseAndShowError(Response, ex.Message);
            return;
        }

        sessionKey1 = string.Format("regRequest{0}{1}", assignOID, "wkitem");
        // A new marker holding the current time is set under the wkitem key just before
        // redirecting with source=wkitem.
        Session[sessionKey1] = DateTime.Now;
        Response.Redirect(string.Format("main.aspx?assign={0}&source=wkitem&_agt=1", assignOID));
    }
}
