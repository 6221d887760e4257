/*
 * Builds a page for choosing one user from a set of posts. On first load, post OIDs come from the
 * "oids" query string or, failing that, a session value. Each post's name, department path and
 * active users are read and kept in view state as parallel lists (postNames, deptNames) indexed
 * like postOIDs, plus a postUsers map keyed by OID. GetRenderHtml turns that state into a table
 * with one radio button per user. On OK, the checked radio's value is parsed back into post and
 * user OIDs, the table is rebuilt, and either an alert or a retandclose client call is registered.
 */
using System;
using System.Data;
using System.Collections.Generic;
using norviNia.Core.Database;
using norviNia.Core;

public partial class common_selfromsomeposts : BasePage
{
    private DatabaseHelper _dbHelper = new norviNia.Core.Database.DatabaseHelper();

    protected System.Web.UI.WebControls.Button btnOK;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Expiring now and disabling caching makes the browser fetch a fresh list instead of
        // showing a stored copy of the selection table.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);

        // Data is loaded only on the first request; postbacks read the view-state copies stored
        // below.
        if (!IsPostBack)
        {
            System.Data.Common.DbConnection connection = null;
            System.Data.Common.DbDataReader reader = null;

            try
            {
                /**
                 * 调用函数，传递以逗号分隔岗位OID字符串，
                 * 调用函数，分解字符串为集合
                 */
                postOIDs = norviNia.Utility.BaseHelper.StringToInt64List(Request.QueryString["oids"], ",", true, true);

                // The session value is only a fallback for an empty query string: a String is
                // split on commas, an Int64[] is copied, and any other type leaves the list empty.
                if (postOIDs.Count == 0 && Session["selfromsomeposts.postoids"] != null)
                {
                    if (Session["selfromsomeposts.postoids"] is String)
                    {
                        postOIDs = norviNia.Utility.BaseHelper.StringToInt64List(Session["selfromsomeposts.postoids"].ToString(), ",", true, true);
                    }
                    else if (Session["selfromsomeposts.postoids"] is Int64[])
                    {
                        postOIDs = new List<Int64>((Int64[])Session["selfromsomeposts.postoids"]);
                    }
                }

                // An empty list raises an exception, which the catch turns into a cleared response
                // showing the error.
                if (postOIDs.Count == 0)
                {
                    throw new Exception("无岗位可选。");
                }

                connection = _dbHelper.CreateConnection();
                connection.Open();

                // One command serves every query in the loop, so each reader must be closed before
                // the next ExecuteScalar on the same connection.
                System.Data.Common.DbCommand cmd = connection.CreateCommand();
                postNames = new List<string>();
                deptNames = new List<string>();
                postUsers = new Dictionary<long, List<string>>();

                foreach (Int64 postOID in postOIDs)
                {
                    //
                    // 循环取得相应岗位的机构路径、岗位名称及人员（ID/姓名）
                    //
                    string postName = "";
                    string deptName = "";

                    // The entry is created before any lookup so that GetRenderHtml finds a list,
                    // possibly empty, for every post.
                    postUsers[postOID] = new List<string>();

                    // 取得岗位名称
                    cmd.CommandText = string.Format("select name from eng_actualpost where oid = {0}", postOID);

                    object obj = cmd.ExecuteScalar();
                    // A post with no matching row gets an empty name, which is later rendered as a
                    // non-breaking space.
                    if (obj == null)
                    {
                        postName = "";
                    }
                    else
                    {
                        postName = obj.ToString();
                    }
                    deptName = PublicAssistant.GetDeptPathByPostOID(cmd, postOID, false);

                    // 取得该岗位人员信息
                    cmd.CommandText = string.Format("select c.oid, c.name from "
                        + "eng_actualpost a, eng_userpost b, eng_user c "
                        + "where a.oid = b.postoid and b.useroid = c.oid and "
                        + "      a.oid = {0} and c.delflag = 0 and c.islocked = 0 "
                        + "order by c.orderid, c.oid", postOID);
                    reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        // Each user is stored as "oid,name", in orderid then oid order;
                        // GetRenderHtml splits this back apart.
                        postUsers[postOID].Add(string.Format("{0},{1}", reader["oid"], reader["name"]));
                    }
                    reader.Close();

                    // The names are appended once per post so their indexes stay aligned with
                    // postOIDs.
                    postNames.Add(postName);
                    deptNames.Add(deptName);
                }
                // Passing 0,0 selects no radio on first display unless a listed user has OID 0 in
                // post 0.
                dsHtmlString = GetRenderHtml(0, 0);
            }
            catch (Exception ex)
            {
                NewAssistant.ClearResponseAndShowError(Response, ex.Message);
            }
            finally
            {
                // If an exception interrupts the loop, the reader and connection opened there are
                // released here.
                if (reader != null && !reader.IsClosed)
                {
                    reader.Close();
                }
                if (connection != null && connection.State == ConnectionState.Open)
                {
                    connection.Close();
                }
            }
        }
    }

    /// <summary>
    /// The value is kept in view state so it survives postbacks, and the getter returns null when
    /// nothing was stored; the three properties below follow the same pattern.
    /// </summary>
    protected List<Int64> postOIDs
    {
        get
        {
            return (ViewState["postOIDs"] != null ? (List<Int64>)ViewState["postOIDs"] : null);
        }
        set
        {
            ViewState["postOIDs"] = value;
        }
    }

    protected List<string> postNames
    {
        get
        {
            return (ViewState["postNames"] != null ? (List<string>)ViewState["postNames"] : null);
        }
        set
        {
            ViewState["postNames"] = value;
        }
    }

    protected List<string> deptNames
    {
        get
        {
            return (ViewState["deptNames"] != null ? (List<string>)ViewState["deptNames"] : null);
        }
        set
        {
            ViewState["deptNames"] = value;
        }
    }

    protected Dictionary<Int64, List<string>> postUsers
    {
        get
        {
            return (ViewState["postUsers"] != null ? (Dictionary<Int64, List<string>>)ViewState["postUsers"] : null);
        }
        set
        {
            ViewState["postUsers"] = value;
        }
    }

    /// <summary>
    /// This is a plain field, not view state, so it holds markup only for the current request and
    /// is rebuilt on load and on OK.
    /// </summary>
    protected string dsHtmlString;

    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)this.Context.Profile;
        }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)this.Context.ApplicationInstance;
        }
    }

    #region 页面事件

    protected void btnOK_Click(object sender, EventArgs e)
    {
        try
        {
            // Appending an empty string turns a missing form field into "", so an absent selection
            // is detected by length.
            string postuserids = Request.Form["usersradio"] + "";
            postuserids = postuserids.Trim();

            long postOID = 0;
            long userOID = 0;
            // The radio value looks like "12,34,Sales\Ann(Clerk)"; only the first two parts are
            // parsed, giving postOID 12 and userOID 34. A non-numeric part throws and is shown by
            // the catch as an alert.
            if (postuserids.Length > 0)
            {
                string[] strs = postuserids.Split(',');
                postOID = long.Parse(strs[0]);
                userOID = long.Parse(strs[1]);
            }
            // The table is rebuilt before the check so the chosen radio stays checked after the
            // postback, even when an alert follows.
            dsHtmlString = GetRenderHtml(postOID, userOID);


            if (userOID == 0 || userOID == 0)
            {
                Alert("请选择用户。");
            }
            else
            {
                // The full radio value, including the display text, is JavaScript-encoded and
                // passed to retandclose.
                string retJS = string.Format(NewAssistant.JSFormatString, string.Format("retandclose('{0}');", System.Web.HttpUtility.JavaScriptStringEncode(postuserids)));
                this.ClientScript.RegisterClientScriptBlock(this.GetType(), "retandcloseJS", retJS);
            }
        }
        catch (Exception ex)
        {
            Alert(ex.Message);
        }
    }

    #endregion

    /// <summary>
    /// A radio is checked only when both its post OID and its user OID match the arguments.
    /// </summary>
    private string GetRenderHtml(long selPostOID, long selUserOID)
    {
        // This local shadows the field of the same name; the caller assigns the returned string to
        // the field.
        string dsHtmlString = "";
        dsHtmlString += "<table class=\"dsTable\" border=\"0\" cellpadding=\"4\" cellspacing=\"0\">";
        //输出大表格表头
        dsHtmlString += "<tr class=\"dsRowHead\">"
                                + "<td class=\"dsCellHead\" nowrap>机&nbsp;构</td>"
                            + "<td class=\"dsCellHead\" nowrap>岗&nbsp;位</td>"
                            + "<td class=\"dsCellHead\" nowrap>人&nbsp;员</td>"
                        + "</tr>";

        // Without posts, only the header row is returned inside a closed table.
        if (postOIDs == null || postOIDs.Count == 0)
        {
            return dsHtmlString + "</table>";
        }

        String userRadioFormatStr
            = "<input type=\"radio\" id=\"rduser{0}\" name=\"usersradio\" style=\"font-size: 9pt; cursor: hand;\" value=\"{1}\" {2}/>"
            + "<label for=\"rduser{0}\" style=\"font-size: 9pt; cursor: hand;\">{3}</label>";

        string cellStyleFormatStr = "<td class=\"dsCell{0}\">{1}</td>";

        for (int i = 0; i < postOIDs.Count; i++)
        {
            long a_postoid = postOIDs[i];
            string a_postname = postNames[i];
            string a_deptname = deptNames[i];
            // Indexing assumes postNames and deptNames have one entry per postOIDs entry, as the
            // load loop builds them.
            List<string> userInfos = postUsers[a_postoid];

            // 交替行的样式
            string alt = "";
            // Odd rows get the Alt suffix, so row 0 uses dsRow/dsCell and row 1 uses
            // dsRowAlt/dsCellAlt.
            if (i % 2 != 0)
            {
                alt = "Alt";
            }

            dsHtmlString += string.Format("<tr class=\"dsRow{0}\">", alt);

            // 输出机构
            dsHtmlString += string.Format(cellStyleFormatStr, alt, (a_deptname == "" ? "&nbsp;" : System.Web.HttpUtility.HtmlEncode(a_deptname)));

            // 输出岗位
            dsHtmlString += string.Format(cellStyleFormatStr, alt, (a_postname == "" ? "&nbsp;" : System.Web.HttpUtility.HtmlEncode(a_postname)));

            // 输出人员
            if (userInfos.Count == 0)
            {
                // A post with no active users shows placeholder text and no radio button, so it
                // cannot be chosen.
                dsHtmlString += string.Format(cellStyleFormatStr, alt, "(无用户)");
            }
            else
            {
                string content = "";
                foreach (String uid in userInfos)
                {
                    // strs[0] is the user OID and strs[1] is the user name, from the "oid,name"
                    // form stored during load.
                    string[] strs = uid.Split(',');
                    content += (string.Format(userRadioFormatStr, System.Web.HttpUtility.HtmlEncode(strs[0]), System.Web.HttpUtility.HtmlEncode(string.Format("{0},{1},{2}\\{3}({4})", a_postoid, strs[0], a_deptname, strs[1], a_postname)), selPostOID == a_postoid && selUserOID.ToString() == strs[0] ? "checked" : "", System.Web.HttpUtility.HtmlEncode(strs[1])));
                }
                dsHtmlString += string.Format(cellStyleFormatStr, alt, content);
            }

            dsHtmlString += "</tr>";
        }

        dsHtmlString += "</table>";

        return dsHtmlString;
    }
}
