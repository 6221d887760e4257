/*
 * Ends the current user's online session. It first passes any endeditfms query value to
 * NewAssistant.tryEndEditForms. For a logged-in session it then either answers a getimsts query
 * with the two flags stored in a per-user cookie, or removes the online record, closes the login
 * log entry, clears the session, clears the user's temporary files and optionally saves new
 * impop/implay flags in that cookie. The getimsts branch returns early, so none of the logout
 * steps run for it.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.Web.Business;
using norviNia.Web.Business.OnlineUser;
using norviNia.Web.Business.Console;
using norviNia.Web.Common;

public partial class OnlineUser_DeleteOnlineUser : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Appending "" turns a missing parameter (null) into an empty string, so the check below
        // only has to compare against "".
        string endeditfms = Request.QueryString["endeditfms"] + "";
        if (endeditfms != "")
        {
            NewAssistant.tryEndEditForms(endeditfms);
        }

        // Everything below needs the logged-in user's oid, and without it the request does nothing
        // more. long.Parse throws if the stored value is not numeric.
        if (Session != null && Session["UserOid"] != null)
        {
            long userOid = long.Parse(Session["UserOid"].ToString());

            // The cookie name is per user, e.g. user 42 gives "_eco_c_imsts_42". The same key is
            // read in the getimsts branch and written at the end.
            string implikey = String.Format("_eco_c_imsts_{0}", userOid);

            // getimsts=1 is a read-only request: it replies with the stored flags and returns
            // before any logout step.
            if (Request.QueryString["getimsts"] == "1")
            {
                string cval = "";

                try
                {
                    HttpCookie cookie = Request.Cookies[implikey];
                    if (cookie != null)
                    {
                        if (cookie.Value != null)
                        {
                            if ((cookie.Value.Trim() != ""))
                            {
                                cval = Server.UrlDecode(cookie.Value.Trim());
                            }
                        }
                    }
                }
                catch { }

                // When the cookie is absent, blank or unreadable, the reply falls back to both
                // flags set.
                if (cval == "")
                {
                    cval = "1|1";
                }

                NewAssistant.SetResponseText(Response, cval);

                return;
            }

            OnlineUserInfoBll oBll = new OnlineUserInfoBll();

            // Sessions with Incustombrowse = "1" only have the detail under the fixed label
            // removed; other sessions drop the whole online user record.
            if (Session["Incustombrowse"] != null && Session["Incustombrowse"].ToString() == "1")
            {
                oBll.DeleteDetail(userOid, "协作门户");
            }
            else
            {
                oBll.DeleteOnLineUser(userOid);
            }

            // Closes the login log entry for this session, but only if one was stored.
            if (Session["LoginLogOid"] != null)
            {
                LoginInfoBll loginInfoBll = new LoginInfoBll();
                loginInfoBll.UpdateLoginLog(long.Parse(Session["LoginLogOid"].ToString()));
            }

            // This runs after the session values above have been read. userOid survives in the
            // local variable for the cleanup and cookie steps below.
            Session.Clear();

            //清理临时文件
            ADClass2 clearFiles = new ADClass2();
            clearFiles.cleanUserTmpFiles(userOid);

            string impop = Request.QueryString["impop"];
            string implay = Request.QueryString["implay"];

            // The cookie is written only when both flags are given; if either is missing, the
            // stored value is left as it was.
            if (impop != null && implay != null)
            {
                try
                {
                    HttpCookie cookie = Request.Cookies[implikey];

                    if (cookie == null)
                    {
                        cookie = new HttpCookie(implikey);
                    }

                    // Expiry is reset on every write, so the flags last 24 months from the latest
                    // logout.
                    cookie.Expires = DateTime.Now.AddMonths(24);

                    // Any value other than "1" counts as "0", e.g. impop=1 and implay=yes give
                    // "1|0".
                    string cval = (impop == "1") ? "1" : "0";
                    cval += "|" + ((implay == "1") ? "1" : "0");

                    // The read branch above reverses this with UrlDecode; the '|' separator is
                    // percent-escaped in the stored value.
                    cookie.Value = Server.UrlEncode(cval).Replace("+", "%20");

                    Response.Cookies.Add(cookie);
                }
                catch { }
            }
        }
    }
}
