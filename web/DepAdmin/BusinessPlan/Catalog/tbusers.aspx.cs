/*
 * Manages which users may query one non-public data table, and which department's data each of
 * them may see. Page_Load checks the query string (type 0 or 10, plus a table name) and rejects
 * tables that are missing or flagged public. On first load it renders the grant list; on postback
 * it sends a hidden fieldCmd value to deluser, adddept or modrowfilter. The add and clear buttons
 * arrive as ASP.NET click events after Page_Load has filled xbizType and xbizName. Every write
 * targets eng_userxbiz rows keyed by user, type and upper-cased table name, and each handler ends
 * with bindusers, which rebuilds dsHtmlString from the current rows.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using norviNia.Core;
using norviNia.Core.Model;
using norviNia.Core.Utility;
using norviNia.Core.Database;
using norviNia.Utility;

public partial class DepAdmin_BusinessPlan_Catalog_tbusers : System.Web.UI.Page
{
    /// <summary>
    /// A fresh helper is created per page instance, so each request gets its own; every query and
    /// update in this page goes through it.
    /// </summary>
    private DatabaseHelper _dbHelper = new DatabaseHelper();

    /// <summary>
    /// Holds 0 or 10 once Page_Load passes validation. 0 selects ENG_XBIZTABLE and 10 selects
    /// ENG_BIZTABLE, and the value is also stored as xbiztype in eng_userxbiz.
    /// </summary>
    protected int xbizType;
    /// <summary>
    /// Trimmed, upper-cased and with single quotes doubled so it can be placed inside a quoted SQL
    /// literal. Queries compare it against upper(...) so stored names match regardless of case.
    /// </summary>
    protected string xbizName;
    protected string cnname;
    /// <summary>
    /// Holds the grid HTML built by GetRenderHtml. Protected fields are reachable from the .aspx
    /// markup.
    /// </summary>
    protected string dsHtmlString;


    #region page events

    /// <summary>
    /// Runs before the button click handlers on postback, so the table fields are set before any of
    /// them use them.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Expiring and disabling the cache makes every visit re-query the grants instead of
        // showing a stale list.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        // A current user OID of zero or less means no signed-in user, so the page stops before
        // reading anything.
        if (NewAssistant.CurrentUserOID <= 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, null);
            return;
        }

        try
        {
            // A missing or non-numeric type fails TryParse and ends the request here.
            if
            (
                !int.TryParse(Request.QueryString["type"], out xbizType)
            )
            {
                NewAssistant.ClearResponseAndShowError(Response, null);
                return;
            }
            // Appending "" turns a missing parameter into an empty string, so the Trim and the
            // emptiness check below cannot meet null.
            xbizName = Request.QueryString["name"] + "";
            xbizName = xbizName.Trim().ToUpper().Replace("'", "''");
            cnname = Request.QueryString["cnname"] + "";
            if
            (
                (xbizType != 0 && xbizType != 10)
                || xbizName == ""
            )
            {
                NewAssistant.ClearResponseAndShowError(Response, null);
                return;
            }

            // Type 0 is looked up in ENG_XBIZTABLE and any other allowed type (only 10 gets here)
            // in ENG_BIZTABLE.
            string sql = string.Format("select ispublic from {0} where upper(tablename) = '{1}'", xbizType == 0 ? "ENG_XBIZTABLE" : "ENG_BIZTABLE", xbizName);
            object obj = _dbHelper.ExecuteScalar(sql);
            if (obj == null)
            {
                NewAssistant.ClearResponseAndShowError(Response, string.Format("找不到 {0}({1})", cnname, xbizName));
                return;
            }
            // An ispublic of 1 means every user can already see the table, so the grant editor is
            // not shown.
            if (Convert.ToInt32(obj) == 1)
            {
                NewAssistant.ClearResponseAndShowError(Response, string.Format("{0}({1})已公开，无需授权。", cnname, xbizName));
                return;
            }

            if
            (
                !IsPostBack
            )
            {
                bindusers();
            }
            else
            {
                // Client script sets fieldCmd to pick the action. Any other value falls through
                // and does nothing here; the button events still run later.
                string fieldCmd = Request.Form["fieldCmd"] + "";
                if (fieldCmd == "del")
                {
                    deluser();
                }
                else if (fieldCmd == "adddept")
                {
                    adddept();
                }
                else if (fieldCmd == "rowfilter")
                {
                    modrowfilter();
                }
            }
        }
        catch (System.Threading.ThreadAbortException)
        {
        }
        catch (Exception ex)
        {
            // ThreadAbortException, which Response.End raises, is swallowed above so it is not
            // reported as an error. Any other failure replaces the page with its message.
            NewAssistant.ClearResponseAndShowError(Response, ex.Message);
        }
    }

    /// <summary>
    /// Reloads the grants for the current table and refreshes the Clear button and dsHtmlString.
    /// Every handler calls it after its own write.
    /// </summary>
    private void bindusers()
    {
        try
        {
            string sql1 = PublicAssistant.GetDeptTreeDataSql(5000, 0, true, true, true, false);
            // The department tree query is joined as a derived table. For every database except
            // SQL Server it is wrapped in parentheses first. Ordering by oidpath groups users by
            // department.
            string sql = string.Format
            (
                @"select a.*, b.name as username, b.delflag as userdelflag, c.oidpath as userdeptoidpath, c.namepath as userdeptnamepath, c.isdeleted as deptdelflag from eng_userxbiz a
left join eng_user b on a.useroid = b.oid
left join {0} c on b.departmentoid = c.oid
where a.xbiztype = {1} and upper(a.xbizname) = '{2}'
order by c.oidpath",
                _dbHelper.DatabaseType == norviNiaDatabaseType.SqlServer ? sql1 : string.Format("({0})", sql1),
                xbizType,
                xbizName
            );
            DataSet ds = _dbHelper.ExecuteDataSet(sql);
            // With no grants, Clear is disabled and its client click returns false. Otherwise
            // onclear() decides whether the postback goes ahead.
            lnkbtnClear.Enabled = ds.Tables[0].Rows.Count > 0;
            if (lnkbtnClear.Enabled)
            {
                lnkbtnClear.OnClientClick = "return onclear()";
            }
            else
            {
                lnkbtnClear.OnClientClick = "return false";
            }
            dsHtmlString = GetRenderHtml(ds.Tables[0]);
        }
        catch (System.Threading.ThreadAbortException)
        {
        }
        catch (Exception ex)
        {
            NewAssistant.ClearResponseAndShowError(Response, ex.Message);
        }
    }

    /// <summary>
    /// Builds one table row per grant with five columns: user, user's department, visible
    /// department, row-filter checkbox and delete link. Odd rows get the "Alt" class suffix.
    /// </summary>
    private string GetRenderHtml(DataTable dataTable)
    {
        var sb = new StringBuilder();

        sb.Append("<table class=\"dsTable\" border=\"0\" cellpadding=\"4\" cellspacing=\"0\">");

        sb.Append("<tr class=\"dsRowHead\">");
        sb.Append(string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "用户"));
        sb.Append(string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "所属部门"));
        sb.Append(string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "可查询哪个部门的数据"));
        sb.Append(string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "启用限定条件"));
        sb.Append(string.Format("<td class=\"dsCellHead\" style=\"width: 30px;\" nowrap>{0}</td>", "&nbsp;"));
        sb.Append("</tr>");

        string td = "<td class=\"dsCell{0}\">{1}</td>";
        string tdcmd = "<td class=\"dsCell{0}\"><a href=\"javascript:ondel({1}, '{2}');\" title=\"删除\" ><img src=\"../../../Images/delet.gif\" style=\"border: 0px; cursor: hand;\" /></a></td>";
        string tddel = "<td class=\"dsCell{0}\" title=\"此用户已不存在\"><span class=\"deledspan\">{1}</span></td>";
        string tddept = "<td class=\"dsCell{0}\"><a href=\"javascript:ondept({1}, '{2}', {3});\" title=\"点击修改\" >{4}</a></td>";
        string tdfilttrue = "<td class=\"dsCell{0}\"><input type=\"checkbox\" class=\"chkorrdbox\" onclick=\"onrowfilter({1})\" checked/></td>";
        string tdfiltfalse = "<td class=\"dsCell{0}\"><input type=\"checkbox\" class=\"chkorrdbox\" onclick=\"onrowfilter({1})\"/></td>";
        for (int i = 0; i < dataTable.Rows.Count; i++)
        {
            string alt = "";
            if (i % 2 != 0)
            {
                alt = "Alt";
            }

            sb.Append(string.Format("<tr class=\"dsRow{0}\" onmouseover=\"currentClassName=this.className;this.className='dsRowMouseOver';\" onmouseout=\"this.className=currentClassName;\">", alt));

            DataRow dr = dataTable.Rows[i];
            long useroid = long.Parse(dr["useroid"].ToString());
            string username = dr["username"].ToString();
            string userdeptnamepath = dr["userdeptnamepath"].ToString().Trim();
            // A grant is shown as struck out when the user row is missing (empty username), when
            // its delete flag is not "0", or when the department's flag is not "0". A missing
            // department joins as DBNull, which becomes "" and therefore also counts.
            bool isdeleted = username == "" || dr["userdelflag"].ToString() != "0" || dr["deptdelflag"].ToString() != "0";

            string userdeptpath = "";
            if (username == "")
            {
                username = useroid.ToString();
            }
            else
            {
                userdeptpath = userdeptnamepath;
                // Drops the first path segment: "Root\Sales\East" becomes "Sales\East". A path
                // with no backslash, or one whose only backslash is the last character, stays
                // whole.
                int i1 = userdeptpath.IndexOf("\\");
                if (i1 > 0 && userdeptpath.Length > i1 + 1)
                {
                    userdeptpath = userdeptpath.Substring(i1 + 1);
                }
            }

            string deptoids = dr["deptoids"].ToString().Trim();
            long deptoid;
            // Only the first comma-separated entry is read, with a trailing '+' and then '-'
            // removed, so "123+,456" gives 123. An empty or unparsable value leaves 0, which
            // becomes 5000 below.
            long.TryParse(deptoids.Split(',')[0].TrimEnd('+').TrimEnd('-'), out deptoid);
            if (deptoid <= 0)
            {
                deptoid = 5000;
            }
            string deptpath = "(全部)";
            // For 5000 a fixed label is shown instead of a looked-up department path.
            if (deptoid != 5000)
            {
                deptpath = PublicAssistant.GetDeptPath(deptoid, false);
            }

            int enablerowfilter = Convert.ToInt32(dr["enablerowfilter"]);

            string htmlusername = HttpUtility.HtmlEncode(username);
            if (isdeleted)
            {
                sb.Append(string.Format(tddel, alt, htmlusername));
            }
            else
            {
                sb.Append(string.Format(td, alt, htmlusername));
            }
            sb.Append(string.Format(td, alt, userdeptpath == "" ? "&nbsp;" : userdeptpath));
            // ondept receives the user OID, the encoded name and the current department OID.
            // adddept later receives them back as "useroid,username,deptoid,deptpath".
            sb.Append(string.Format(tddept, alt, useroid, JsArg(username), deptoid, deptpath));
            if (enablerowfilter == 0)
            {
                sb.Append(string.Format(tdfiltfalse, alt, useroid));
            }
            else
            {
                sb.Append(string.Format(tdfilttrue, alt, useroid));
            }

            // The delete label is "deptpath name" when a department path exists. deluser takes the
            // second space-separated token from it as the name it logs.
            sb.Append(string.Format(tdcmd, alt, useroid, JsArg(userdeptpath == "" ? username : (userdeptpath + " " + username))));

            sb.Append("</tr>");
        }
        sb.Append("</table>");

        return sb.ToString();
    }

    /// <summary>
    /// JavaScript-escapes the text, rewrites % as \x25 so a javascript: URL does not percent-decode
    /// it, then HTML-attribute-encodes it because it sits inside an href.
    /// </summary>
    private static string JsArg(string s)
    {
        return HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(s).Replace("%", "\\x25"));
    }
    #endregion


    #region event handlers

    /// <summary>
    /// fieldArg is expected as "useroid,username". The grant gets the user's own department as
    /// deptoids (department 7 gives "7+") and row filtering switched on.
    /// </summary>
    protected void lnkbtnAdd_Click(object sender, EventArgs e)
    {
        try
        {
            string fieldArg = Request.Form["fieldArg"] + "";
            long useroid;
            string username;
            {
                // Split always yields at least one element, so index 0 exists even for an empty
                // argument. TryParse then leaves 0 and the method throws.
                string[] useroids = fieldArg.Split(',');
                long.TryParse(useroids[0], out useroid);
                if (useroid <= 0)
                {
                    throw new Exception("未取到选择的用户。");
                }
                username = "";
                if (useroids.Length > 1)
                {
                    username = useroids[1];
                }
            }
            // Rejects a second grant for the same user, type and table before inserting.
            string sql = string.Format("select count(*) from eng_userxbiz where useroid = {0} and xbiztype = {1} and upper(xbizname) = '{2}'", useroid, xbizType, xbizName);
            if (Convert.ToInt32(_dbHelper.ExecuteScalar(sql)) > 0)
            {
                throw new Exception(string.Format("用户 {0} 已添加。", username));
            }
            sql = string.Format("select departmentoid from eng_user where oid = {0}", useroid);
            object obj = _dbHelper.ExecuteScalar(sql);
            if (obj == null)
            {
                throw new Exception(string.Format("找不到用户 {0}({1})？", username, useroid));
            }
            // The department OID read from eng_user goes straight into deptoids with a '+' suffix,
            // the same form GetRenderHtml trims and adddept writes.
            sql = string.Format("insert into eng_userxbiz (useroid, xbiztype, xbizname, xbizoid, deptoids, enablerowfilter) values({0}, {1}, '{2}', null, '{3}+', 1)", useroid, xbizType, xbizName, obj);
            _dbHelper.ExecuteNonQuery(sql);
            PublicAssistant.NewOperationLog("数据表授权", "控制台", "ENG_USERXBIZ", "添加", string.Format("useroid={0} and xbiztype={1} and xbizname='{2}'", useroid, xbizType, xbizName), string.Format("{0},{1}", username, cnname));
        }
        catch (System.Threading.ThreadAbortException)
        {
        }
        catch (Exception ex)
        {
            NewAssistant.Alert(this, ex.Message);
        }

        // Runs whether or not the insert succeeded, so the list always reflects what is stored.
        bindusers();
    }

    /// <summary>
    /// Removes every user's grant for this table in one statement, then logs it against cnname.
    /// </summary>
    protected void lnkbtnClear_Click(object sender, EventArgs e)
    {
        try
        {
            string sql = string.Format("delete from eng_userxbiz where xbiztype = {0} and upper(xbizname) = '{1}'", xbizType, xbizName);
            _dbHelper.ExecuteNonQuery(sql);
            PublicAssistant.NewOperationLog("数据表授权", "控制台", "ENG_USERXBIZ", "清空", string.Format("xbiztype={0} and xbizname='{1}'", xbizType, xbizName), string.Format("{0}", cnname));
        }
        catch (System.Threading.ThreadAbortException)
        {
        }
        catch (Exception ex)
        {
            NewAssistant.Alert(this, ex.Message);
        }

        bindusers();
    }

    /// <summary>
    /// fieldArg is "useroid,label" as produced by the delete link. The label only feeds the log;
    /// the delete needs just the OID.
    /// </summary>
    private void deluser()
    {
        try
        {
            string fieldArg = Request.Form["fieldArg"] + "";
            long useroid;
            string username;
            {
                string[] useroids = fieldArg.Split(',');
                long.TryParse(useroids[0], out useroid);
                if (useroid <= 0)
                {
                    throw new Exception("未取到所需参数。");
                }
                username = "";
                if (useroids.Length > 1)
                {
                    // A label without a space (a user with no department path) leaves username
                    // empty in the log.
                    string[] names = useroids[1].Split(' ');
                    if (names.Length > 1)
                    {
                        username = names[1];
                    }
                }
            }
            string sql = string.Format("delete from eng_userxbiz where useroid = {0} and xbiztype = {1} and upper(xbizname) = '{2}'", useroid, xbizType, xbizName);
            _dbHelper.ExecuteNonQuery(sql);
            PublicAssistant.NewOperationLog("数据表授权", "控制台", "ENG_USERXBIZ", "删除", string.Format("useroid={0} and xbiztype={1} and xbizname='{2}'", useroid, xbizType, xbizName), string.Format("{0},{1}", username, cnname));
        }
        catch (System.Threading.ThreadAbortException)
        {
        }
        catch (Exception ex)
        {
            NewAssistant.Alert(this, ex.Message);
        }

        bindusers();
    }

    /// <summary>
    /// fieldArg must hold at least four comma-separated parts: user OID, user name, department OID
    /// and department path. The OIDs must parse to positive values.
    /// </summary>
    private void adddept()
    {
        try
        {
            string fieldArg = Request.Form["fieldArg"] + "";
            string[] fieldArgs = fieldArg.Split(',');
            if (fieldArgs.Length < 4)
            {
                throw new Exception("未取到所需参数。");
            }
            long useroid;
            long.TryParse(fieldArgs[0], out useroid);
            if (useroid <= 0)
            {
                throw new Exception("未取到所需参数。");
            }
            string username = fieldArgs[1];
            long deptoid;
            long.TryParse(fieldArgs[2], out deptoid);
            if (deptoid <= 0)
            {
                throw new Exception("未取到所需参数。");
            }
            string deptpath = fieldArgs[3];
            // Replaces the whole deptoids list with the single entry "<deptoid>+", so a deptoid of
            // 12 is stored as "12+".
            string sql = string.Format("update eng_userxbiz set deptoids = '{3}+' where useroid = {0} and xbiztype = {1} and upper(xbizname) = '{2}'", useroid, xbizType, xbizName, deptoid);
            _dbHelper.ExecuteNonQuery(sql);
            PublicAssistant.NewOperationLog("数据表授权", "控制台", "ENG_USERXBIZ", "修改授权部门", string.Format("useroid={0} and xbiztype={1} and xbizname='{2}'", useroid, xbizType, xbizName), string.Format("{0},{1},{2}", username, deptpath, cnname));
        }
        catch (System.Threading.ThreadAbortException)
        {
        }
        catch (Exception ex)
        {
            NewAssistant.Alert(this, ex.Message);
        }

        bindusers();
    }

    /// <summary>
    /// fieldArg is "useroid,0" or "useroid,1", setting enablerowfilter to the new checkbox state.
    /// Unlike the other writes, no operation log is recorded.
    /// </summary>
    private void modrowfilter()
    {
        try
        {
            string fieldArg = Request.Form["fieldArg"] + "";
            string[] fieldArgs = fieldArg.Split(',');
            long useroid;
            long.TryParse(fieldArgs[0], out useroid);
            // Only the literal strings "0" and "1" are accepted, and that is why fieldArgs[1] can
            // be formatted straight into the update.
            if (useroid <= 0 || fieldArgs.Length < 2 || (fieldArgs[1] != "0" && fieldArgs[1] != "1"))
            {
                throw new Exception("未取到所需参数。");
            }
            string sql = string.Format("update eng_userxbiz set enablerowfilter = {0} where useroid = {1} and xbiztype = {2} and upper(xbizname) = '{3}'", fieldArgs[1], useroid, xbizType, xbizName);
            _dbHelper.ExecuteNonQuery(sql);
        }
        catch (System.Threading.ThreadAbortException)
        {
        }
        catch (Exception ex)
        {
            NewAssistant.Alert(this, ex.Message);
        }

        bindusers();
    }
    #endregion
}
