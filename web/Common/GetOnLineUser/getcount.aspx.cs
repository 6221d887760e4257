/*
 * Answers a poll with the online and total user counts for the current user's department, or for
 * the root department when the ShowAllOnineUsers setting is on. With no PostDep in the session it
 * returns an empty body. Errors set the status to 404.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.EConsole.Business;

public class Common_GetOnLineUser_getcount : System.Web.UI.Page
{
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        try
        {
            if (Session != null && Session["PostDep"] != null)
            {
                var bll = new OnlineuserBll();
                int dtotal = 0;
                int tcount = 0;
                if (NewAssistant.ParseConfigBoolean("ShowAllOnineUsers", false))
                {
                    // RootDeptOID replaces the session's department when all online users are to
                    // be counted.
                    bll.LoadOnlineUserCountByDep(norviNia.Core.PublicAssistant.RootDeptOID, ref dtotal, ref tcount);
                }
                else
                {
                    bll.LoadOnlineUserCountByDep(Convert.ToInt64(Session["PostDep"].ToString()), ref dtotal, ref tcount);
                }
                Response.Clear();
                // Writes tcount before dtotal, the reverse of the order they are passed in; with
                // tcount 3 and dtotal 20 the body is exactly 3,20.
                Response.Write(string.Format("{0},{1}", tcount, dtotal));
                // Response.End throws ThreadAbortException, which the first catch swallows.
                Response.End();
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
            Response.Status = "404";
        }
    }
}
