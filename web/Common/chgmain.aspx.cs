/*
 * Lets a signed-in user mark the page whose URL is posted as "parentpageurl" as their preferred
 * landing page, saved in a cookie. Page_Load rejects anonymous users, hides the checkbox when
 * configuration forbids changes, and on a postback carrying chksetted "0" ticks the box if the
 * cookie's saved path matches the parent URL. chkShowToHome_CheckedChanged rewrites the cookie
 * with the parent URL relative to the web root, or "na" when unticked or invalid. It reads
 * parentFullUrl and rootFullUrl, which only Page_Load sets.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using norviNia.Core;
using norviNia.Utility;

using System.Data.OleDb;

public class common_chgmain : System.Web.UI.Page
{
    private string parentFullUrl;
    private string rootFullUrl;

    protected string chksetted;
    protected int hided = 0;
    protected CheckBox chkShowToHome;
    protected HtmlForm form1;
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        if (NewAssistant.CurrentUserOID == 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, null);
            return;
        }

        if (!NewAssistant.ParseConfigBoolean("CanUserChangeHome", true))
        {
            chkShowToHome.Visible = false;
            // Returning here leaves rootFullUrl and parentFullUrl unset, so the change handler
            // would see null URLs.
            hided = 1; //不可用户更改习惯登录页时，隐藏此查看
            return;
        }

        rootFullUrl = norviNia.Web.Common.SysBizInfo.SysBizString.Instance.WebRootFullUrl;
        parentFullUrl = "" + Request.Form["parentpageurl"];
        parentFullUrl = parentFullUrl.Trim();

        chksetted = Request.Form["chksetted"];
        // Only a postback posting chksetted as "0" re-derives the checkbox state; the value then
        // becomes "1".
        if (this.IsPostBack && chksetted == "0")
        {
            chksetted = "1";

            HttpCookie firstPageCookie = Request.Cookies[NewAssistant.FirstPageCookieName];

            if (firstPageCookie != null)
            {
                if (firstPageCookie.Value != null && firstPageCookie.Value.Trim() != "")
                {
                    string firstPageUrl = Server.UrlDecode(firstPageCookie.Value.Trim());
                    // "na" is the marker written when no landing page is chosen.
                    if (firstPageUrl.ToLower() != "na")
                    {
                        int i = firstPageUrl.IndexOf("?");
                        //去掉参数
                        if (i > 0)
                        {
                            firstPageUrl = firstPageUrl.Substring(0, i);
                        }
                        // Example: with root R, a cookie of "/list.aspx?x=1" becomes
                        // "R/list.aspx", and a parent URL "R/list.aspx?id=3" starts with it, so
                        // the box is ticked.
                        firstPageUrl = String.Format("{0}/{1}", rootFullUrl, firstPageUrl.TrimStart('/'));

                        if (parentFullUrl.ToLower().StartsWith(firstPageUrl.ToLower()))
                        {
                            chkShowToHome.Checked = true;
                        }
                    }
                }
            }
        }
    }


    protected void chkShowToHome_CheckedChanged(object sender, EventArgs e)
    {
        HttpCookie firstPageCookie = Request.Cookies[NewAssistant.FirstPageCookieName];

        if (firstPageCookie == null)
        {
            firstPageCookie = new HttpCookie(NewAssistant.FirstPageCookieName);
        }
        firstPageCookie.Expires = DateTime.Now.AddMonths(24);

        string firstPageUrl = "na";
        int i;
        if (chkShowToHome.Checked)
        {
            try
            {
                if (parentFullUrl == "")
                {
                    throw new Exception("Url未知。");
                }

                // The parent URL must begin with the web root, ignoring case; anything else is
                // rejected.
                i = parentFullUrl.ToLower().IndexOf(rootFullUrl.ToLower());

                if (i != 0)
                {
                    throw new Exception("Url无效。");
                }

                string uu = parentFullUrl;

                i = uu.IndexOf("?");
                if (i > 0)
                {
                    uu = uu.Substring(0, i);
                }

                // The query is stripped only for this length test, so the saved value keeps it: a
                // query-free path longer than the root plus two characters stores "/a.aspx?x=1";
                // shorter paths keep "na".
                if (uu.Length > rootFullUrl.Length + 2)//其余处理
                {
                    firstPageUrl = parentFullUrl.Substring(rootFullUrl.Length);
                }
            }
            catch (Exception ee)
            {
                // After the alert, the cookie is still written, holding "na".
                NewAssistant.Alert(this, ee.Message);
            }
        }

        // UrlEncode writes spaces as "+", so they become "%20"; Page_Load reverses this with
        // UrlDecode.
        firstPageCookie.Value = Server.UrlEncode(firstPageUrl).Replace("+", "%20");
        Response.Cookies.Add(firstPageCookie);
    }
}
