/*
 * Sets the application-wide "SMSState" value from a posted val of "0" or "1" and replies "1:". A
 * failure replies "0:" followed by the error message. A request missing caller or ver, or with any
 * other val, gets an empty reply.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class eco_updatesms : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        string caller = Request.Form["caller"] + "";
        string ver = Request.Form["ver"] + "";
        string hash = Request.Form["hash"] + "";
        string val = Request.Form["val"] + "";
        caller = caller.Trim();
        ver = ver.Trim();
        hash = hash.Trim();
        val = val.Trim();

        try
        {
            Response.Clear();
            if (caller == "" || ver == "" || (val != "0" && val != "1"))
            {
                Response.End();
                return;
            }

            // The lock serializes writes from concurrent requests to the shared application state.
            Application.Lock();
            Application["SMSState"] = val;
            Application.UnLock();
            Response.Write("1:");
            Response.End();
        }
        catch (System.Threading.ThreadAbortException)
        {
        }
        catch (Exception err)
        {
            try
            {
                Response.Clear();
                Response.Write("0:" + err.Message);
                Response.End();
            }
            catch
            {
            }
        }
    }
}
