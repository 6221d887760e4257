/*
 * Manages which users may view one non-public report form, identified by the "oid" query value and
 * stored as eng_userxbiz rows with xbiztype 1. Page_Load checks the login and the form definition.
 * On the first request it renders the grant list; on postbacks it sends the hidden fieldCmd value
 * to deluser or adddept, while the add and clear link buttons run through their click handlers.
 * Each change handler reads the hidden fieldArg value, writes eng_userxbiz, logs the operation and
 * then calls bindusers to rebuild dsHtmlString and the clear button state. xformOID and cnname are
 * set in Page_Load, which runs before the click handlers, and every later step uses them.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using norviNia.Core;
using norviNia.Core.Database;
using System.Web.UI.WebControls;

public partial class DepAdmin_BusinessPlan_Catalog_xrptusers : System.Web.UI.Page
{
    private DatabaseHelper _dbHelper = new DatabaseHelper();

    /// <summary>
    /// Form oid parsed from the query string. It keys every query, update and log entry on this
    /// page.
    /// </summary>
    protected long xformOID;
    /// <summary>
    /// Display name from the query string, used only in messages and log entries.
    /// </summary>
    protected string cnname;
    /// <summary>
    /// HTML table markup produced by GetRenderHtml through bindusers.
    /// </summary>
    protected string dsHtmlString;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Expiring the response at once and disabling caching makes the browser fetch a fresh
        // grant list after each change.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        // A non-positive current user oid means nobody is logged in, so the error page replaces
        // the output.
        if (NewAssistant.CurrentUserOID <= 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, null);
            return;
        }

        try
        {
            // A missing or non-numeric oid leaves xformOID at 0. That passes the negative check,
            // and the lookup below then decides.
            long.TryParse(Request.QueryString["oid"], out xformOID);
            if(xformOID < 0)
            {
                NewAssistant.ClearResponseAndShowError(Response, null);
                return;
            }

            // Appending an empty string turns a missing query value into "" instead of null.
            cnname = Request.QueryString["cnname"] + "";

            string sql = String.Format("select xformtype, ispublic from eng_xformdefinition where oid = {0}", xformOID);
            DataSet ds = _dbHelper.ExecuteDataSet(sql);
            if(ds.Tables[0].Rows.Count == 0)
            {
                NewAssistant.ClearResponseAndShowError(Response, String.Format("找不到报表 {0}({1})", cnname, xformOID));
                return;
            }
            // Only form type 1 may receive grants; any other type is rejected with a message.
            int xformType = Convert.ToInt32(ds.Tables[0].Rows[0]["xformtype"]);
            if (xformType != 1)
            {
                NewAssistant.ClearResponseAndShowError(Response, String.Format("{0}({1})不是个报表，不能进行授权操作。", cnname, xformOID));
                return;
            }
            // Forms flagged public need no per-user grants, so the page refuses to manage them.
            bool ispublic = Convert.ToInt32(ds.Tables[0].Rows[0]["ispublic"]) == 1;
            if(ispublic)
            {
                NewAssistant.ClearResponseAndShowError(Response, String.Format("{0}({1})已公开，无需授权。", cnname, xformOID));
                return;
            }

            // On postbacks, fieldCmd "del" or "adddept" selects a row action. Any other value
            // leaves the work to the link button click handlers, which rebind the list themselves.
            if (!IsPostBack)
            {
                bindusers();
            }
            else
            {
                string fieldCmd = Request.Form["fieldCmd"] + "";
                if(fieldCmd == "del")
                {
                    deluser();
                }
                else if(fieldCmd == "adddept")
                {
                    adddept();
                }
            }
        }
        catch (System.Threading.ThreadAbortException)
        {
        }
        catch (Exception ex)
        {
            // Any other failure replaces the page output with the exception message.
            NewAssistant.ClearResponseAndShowError(Response, ex.Message);
        }
    }

    private void bindusers()
    {
        try
        {
            // Builds the SQL text of the department tree, used below as the joined department
            // source.
            string deptTable = PublicAssistant.GetDeptTreeDataSql(5000L, 0, true, true, true, false);

            // SQL Server takes the tree text as it is, while other database types get it wrapped
            // in parentheses so it works as a subquery. The left joins keep grants whose user or
            // department row is gone, and ordering by oidpath groups users by department.
            string sql = String.Format("select a.*, b.name as username, b.delflag as userdelflag, c.oidpath as userdeptoidpath, c.namepath as userdeptnamepath, c.isdeleted as deptdelflag from eng_userxbiz a left join eng_user b on a.useroid = b.oid left join {0} c on b.departmentoid = c.oid where a.xbiztype = 1 and a.xbizoid = {1} order by c.oidpath", _dbHelper.DatabaseType == norviNiaDatabaseType.SqlServer ? deptTable : String.Format("({0})", deptTable), xformOID);
            DataSet result = _dbHelper.ExecuteDataSet(sql);
            // Clearing is only offered when at least one grant exists.
            lnkbtnClear.Enabled = result.Tables[0].Rows.Count > 0;

            dsHtmlString = GetRenderHtml(result.Tables[0]);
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
    /// Builds a four-column table: user, user's department, department whose data the user may
    /// query, and a delete link. Each row's cells carry links that post the row's values back
    /// through client script.
    /// </summary>
    private string GetRenderHtml(DataTable dataTable)
    {
        string RET = "";
        RET += "<table class=\"dsTable\" border=\"0\" cellpadding=\"4\" cellspacing=\"0\">";
        RET += "<tr class=\"dsRowHead\">";
        RET += String.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "用户");
        RET += String.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "所属部门");
        RET += String.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "可查询哪个部门的数据");
        RET += String.Format("<td class=\"dsCellHead\" style=\"width: 30px;\" nowrap>{0}</td>", "&nbsp;");
        RET += "</tr>";
        string COL_TD_PATTERN = "<td class=\"dsCell{0}\">{1}</td>";
        string COL_TD1_PATTERN = "<td class=\"dsCell{0}\"><a href=\"javascript:ondel({1}, '{2}');\" title=\"删除\" ><img src=\"../../../Images/delet.gif\" style=\"border: 0px; cursor: hand;\" /></a></td>";
        string COL_TD2_PATTERN = "<td class=\"dsCell{0}\" title=\"此用户已不存在\"><span class=\"deledspan\">{1}</span></td>";
        string COL_TD3_PATTERN = "<td class=\"dsCell{0}\"><a href=\"javascript:ondept({1}, '{2}', {3});\" title=\"点击修改\" >{4}</a></td>";
        for (int i = 0; i < dataTable.Rows.Count; ++i)
        {
            string ValuableSIGN = "";
            // Odd rows use the Alt suffix, so row index 1 gets class dsRowAlt and cells dsCellAlt.
            if (i % 2 != 0)
            {
                ValuableSIGN = "Alt";
            }
            RET += String.Format("<tr class=\"dsRow{0}\" onmouseover=\"currentClassName=this.className;this.className='dsRowMouseOver';\" onmouseout=\"this.className=currentClassName;\">", ValuableSIGN);

            var dataRow = dataTable.Rows[i];

            long useroid = long.Parse(dataRow["useroid"].ToString());
            string username = dataRow["username"].ToString();
            string usernamepath = dataRow["userdeptnamepath"].ToString().Trim();
            // A missing user row gives an empty name and an empty delflag. Both fail the checks,
            // so the grant is marked invalid, just like a flagged user or department.
            bool isinvalid = username == "" || dataRow["userdelflag"].ToString() != "0" || dataRow["deptdelflag"].ToString() != "0";

            string cnname2 = "";
            // With no user row the oid stands in as the name, and the department cell stays empty.
            if (username == "")
            {
                username = useroid.ToString();
            }
            else
            {
                cnname2 = usernamepath;
                // Drops the first path segment: "A\B\C" becomes "B\C". A path with no backslash,
                // one at position 0, or nothing after it is kept whole.
                int pos = cnname2.IndexOf("\\");
                if (pos > 0 && cnname2.Length > pos + 1)
                {
                    cnname2 = cnname2.Substring(pos + 1);
                }
            }

            // deptoids is a comma list whose entries end in + or -, and only the first entry is
            // used: "12+,30-" gives 12. Unparseable or non-positive values fall back to 5000,
            // which shows the fixed caption without a path lookup.
            string deptoids = dataRow["deptoids"].ToString().Trim();
            string[] objectDeptoids = deptoids.Split(',');
            string deptOid = objectDeptoids[0].TrimEnd('+').TrimEnd('-');
            long deptoid;
            long.TryParse(deptOid, out deptoid);
            if (deptoid <= 0) deptoid = 5000L;
            string deptPath = "(全部)";
            if (deptoid != 5000L)
            {
                deptPath = PublicAssistant.GetDeptPath(deptoid, false);
            }
            int rowfilter = Convert.ToInt32(dataRow["enablerowfilter"]);

            // Invalid grants show the name in the deledspan style with a tooltip; valid ones show
            // it as plain text.
            if (isinvalid)
                RET += string.Format(COL_TD2_PATTERN, ValuableSIGN, HttpUtility.HtmlEncode(username));
            else
                RET += String.Format(COL_TD_PATTERN, ValuableSIGN, HttpUtility.HtmlEncode(username));
            RET += String.Format(COL_TD_PATTERN, ValuableSIGN, cnname2 == "" ? "&nbsp;" : HttpUtility.HtmlEncode(cnname2));
            // Calls the page script function ondept with the user oid, the escaped name and the
            // current scope department oid.
            RET += String.Format(COL_TD3_PATTERN, ValuableSIGN, useroid, JsArg(username), deptoid, HttpUtility.HtmlEncode(deptPath));
            // The delete label is "department name" joined by one space, or just the name. deluser
            // splits this label on spaces to recover the name.
            RET += String.Format(COL_TD1_PATTERN, ValuableSIGN, useroid, JsArg(cnname2 == "" ? username : (cnname2+" "+username)));
            RET += "</tr>";
        }
        RET += "</table>";

        return RET;
    }

    /// <summary>
    /// JavaScript-string-encodes the text and turns % into \x25, because javascript: URLs are
    /// percent-decoded. The result is then HTML-attribute-encoded, since it sits inside an href
    /// attribute.
    /// </summary>
    private static string JsArg(string s)
    {
        return HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(s).Replace("%", "\\x25"));
    }

    protected void lnkbtnAdd_Click(object sender, EventArgs e)
    {
        try
        {
            // Expected as "useroid,name"; the name is used only in messages and the log.
            string fieldArg = Request.Form["fieldArg"] + "";

            string[] args = fieldArg.Split(',');
            long useroid;
            long.TryParse(args[0], out useroid);
            if (useroid <= 0) throw new Exception("未取到选择的用户。");
            string cnname = "";
            if (args.Length > 1) cnname = args[1];

            // Allows only one grant row per user and form.
            string sql = String.Format("select count(*) from eng_userxbiz where useroid = {0} and xbiztype = 1 and xbizoid = {1}", useroid, xformOID);
            if (Convert.ToInt32(_dbHelper.ExecuteScalar(sql)) > 0)
            {
                throw new Exception(String.Format("用户 {0} 已添加。", cnname));
            }

            sql = String.Format("select departmentoid from eng_user where oid = {0}", useroid);
            object departmentOid = _dbHelper.ExecuteScalar(sql);
            // A null scalar result is treated as an unknown user.
            if (departmentOid == null)
            {
                throw new Exception(String.Format("找不到用户 {0}({1})？", cnname, useroid));
            }
            // The form oid fills both xbizname and xbizoid. The initial scope is the user's own
            // department with a + suffix, and row filtering starts off.
            sql = String.Format("insert into eng_userxbiz (useroid, xbiztype, xbizname, xbizoid, deptoids, enablerowfilter) values({0}, 1, '{1}', {1}, '{2}+', 0)", useroid, xformOID, departmentOid);
            _dbHelper.ExecuteNonQuery(sql);

            PublicAssistant.NewOperationLog("定制报表授权", "控制台", "ENG_USERXBIZ", "添加", String.Format("useroid={0} and xbiztype=1 and xbizoid={1}", useroid, xformOID), String.Format("{0},{1}", cnname, this.cnname));
        }
        catch (System.Threading.ThreadAbortException)
        {
        }
        catch (Exception ex)
        {
            // Errors are shown as an alert, and the list is rebuilt whether or not the add
            // succeeded.
            NewAssistant.Alert(this, ex.Message);
        }

        bindusers();
    }

    protected void lnkbtnClear_Click(object sender, EventArgs e)
    {
        try
        {
            // Removes every grant of this form in one statement.
            string sql = String.Format("delete from eng_userxbiz where xbiztype = 1 and xbizoid = {0}", xformOID);
            _dbHelper.ExecuteNonQuery(sql);

            PublicAssistant.NewOperationLog("定制报表授权", "控制台", "ENG_USERXBIZ", "清空", String.Format("xbiztype=1 and xbizoid={0}", xformOID), String.Format("{0}", this.cnname));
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

    private void deluser()
    {
        try
        {
            string fieldArg = Request.Form["fieldArg"] + "";

            string[] args = fieldArg.Split(',');
            long useroid;
            long.TryParse(args[0], out useroid);
            if(useroid <= 0) throw new Exception("未取到所需参数。");
            string cnname = "";
            if (args.Length > 1)
            {
                // The label "Sales\East Alice" yields "Alice". A label without a space leaves the
                // logged name empty.
                string[] args2 = args[1].Split(' ');
                if (args2.Length > 1) cnname = args2[1];
            }

            // The delete runs even when no name could be recovered, since only the oid is needed.
            string sql = String.Format("delete from eng_userxbiz where useroid = {0} and xbiztype = 1 and xbizoid = {1}", useroid, xformOID);
            _dbHelper.ExecuteNonQuery(sql);

            PublicAssistant.NewOperationLog("定制报表授权", "控制台", "ENG_USERXBIZ", "删除", String.Format("useroid={0} and xbiztype=1 and xbizoid={1}", useroid, xformOID), String.Format("{0},{1}", cnname, this.cnname));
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

    private void adddept()
    {
        try
        {
            string fieldArg = Request.Form["fieldArg"] + "";

            string[] args = fieldArg.Split(',');
            // Needs useroid, name, department oid and department name. The department name is used
            // only in the log.
            if (args.Length < 4) throw new Exception("未取到所需参数。");
            long useroid;
            long.TryParse(args[0], out useroid);
            if (useroid <= 0) throw new Exception("未取到所需参数。");
            string cnname = args[1];
            long deptoid;
            long.TryParse(args[2], out deptoid);
            if (deptoid <= 0) throw new Exception("未取到所需参数。");
            string deptname = args[3];

            // Replaces the whole deptoids list with the single entry "deptoid+", so any earlier
            // entries are dropped.
            string sql = String.Format("update eng_userxbiz set deptoids = '{2}+' where useroid = {0} and xbiztype = 1 and xbizoid = {1}", useroid, xformOID, deptoid);
            _dbHelper.ExecuteNonQuery(sql);

            PublicAssistant.NewOperationLog("定制报表授权", "控制台", "ENG_USERXBIZ", "修改授权部门", String.Format("useroid={0} and xbiztype=1 and xbizoid={1}", useroid, xformOID), String.Format("{0},{1},{2}", cnname, deptname, this.cnname));
        }
        catch (System.Threading.ThreadAbortException)
        {
        }
        catch (Exception ex)
        {
            NewAssistant.Alert(this, ex.Message);
        }

        // Rebinding after the catch refreshes the list even when the update failed.
        bindusers();
    }
}
