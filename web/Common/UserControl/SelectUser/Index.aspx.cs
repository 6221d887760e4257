/*
 * Builds query-string fragments for the page from the request. When path=1 it sets getpath and,
 * given a positive DEPOID, looks up that department's short name and stores it URL-encoded in
 * rootpath.
 */
#region

using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using norviNia.Core.Database;

#endregion

public partial class UserControl_SelectUser_Index : Page
{
    protected string getpath = "";
    protected string rootpath = "";
    protected long DEPOID;

    protected void Page_Load(object sender, EventArgs e)
    {
        Response.CacheControl = "no-cache";

        // DEPOID is read only on the first request, so on a postback it stays 0 and the name
        // lookup below is skipped.
        if (!IsPostBack && Request["DEPOID"] != null)
        {
            DEPOID = long.Parse(Request["DEPOID"].ToString());
        }
        if (Request.QueryString["path"] == "1")
        {
            getpath = "&path=1";
            if (DEPOID > 0)
            {
                // Any lookup or conversion failure is swallowed, which leaves rootpath as the
                // empty string.
                try
                {
                    rootpath = string.Format("&path={0}",
                        HttpUtility.UrlEncode(Convert.ToString(new DatabaseHelper().ExecuteScalar(
                            string.Format("select shortname from eng_department where oid = {0}", DEPOID)))));
                }
                catch
                {
                }
            }
        }
    }
}
