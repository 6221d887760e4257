/*
 * Handles the periodic online-status update for the signed-in user. It writes the user's id,
 * client IP, location and server IP to the online record through OnlineuserBll.Update, then checks
 * whether the user has been flagged for forced exit. A flagged user has the record deleted and the
 * session cleared, and the page answers "fq"; otherwise, or with no signed-in user, it ends with
 * an empty response. Other errors answer with status 400.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public class Common_GetOnLineUser_update : System.Web.UI.Page
{
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Expiry now plus no-cache makes each poll reach the server instead of a cached reply.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        try
        {
            if (Session != null && Session["UserOid"] != null)
            {
                var eData = new norviNia.Web.DataEntity.OnlineUser.OnlineuserData();
                eData.Useroid = Convert.ToInt64(Session["UserOid"].ToString());
                eData.Ip = GetAddressForClient();
                eData.Incustombrowse = 0;
                eData.Location = "控制台";
                eData.Serverip = WebServerIP;
                eData.Usertag = "";
                eData.Clientversion = "";
                eData.FromWan = norviNia.EConsole.Common.Utility.isFromWan;
                var blls = new norviNia.EConsole.Business.OnlineuserBll();
                blls.Update(eData);
                // ForceQuit is read from eData after Update runs; this code never sets it itself.
                if (eData.ForceQuit)//如果被强制下线
                {
                    blls.Delete(eData.Useroid);
                    Session.Clear();
                    // The marker is set after Clear so it survives into the cleared session.
                    Session["HasForceQuit"] = 1;
                    NewAssistant.SetResponseText(Response, "fq");
                }
                else
                {
                    // Response.End throws ThreadAbortException, which the empty catch below
                    // swallows so it is not treated as an error.
                    Response.Clear();
                    Response.End();
                }
            }
            else
            {
                Response.Clear();
                Response.End();
            }
        }
        catch (System.Threading.ThreadAbortException)
        {
        }
        catch (Exception)
        {
            try
            {
                // Setting the status can itself throw once output has been sent, hence its own
                // try.
                Response.StatusCode = 400;
            }
            catch { }
        }
    }
    private string GetAddressForClient()
    {
        return norviNia.Utility.BaseHelper.GetClientIPInHttpRequest(Request);
    }
    private string WebServerIP
    {
        get
        {
            // The server address is looked up once per session and cached; a failed lookup stores
            // an empty string so it is not retried.
            if (Session["update_WebServerIP"] == null)
            {
                try
                {
                    Session["update_WebServerIP"] = norviNia.Utility.BaseHelper.GetFirstIP(false);
                }
                catch
                {
                    Session["update_WebServerIP"] = "";
                }
            }
            return (string)Session["update_WebServerIP"];
        }
    }
}
