/*
 * Manages the per-user rights rows in MIS_TBUSERRIGHT for the table named by the "tb" query
 * parameter. Postbacks carry a command in hidden fields: fieldCmd holds the command, fieldArg the
 * user OID, fieldVal1 the user name and fieldVal2 a right value. "add" inserts a row for a user
 * who has none, "removeall" and "del" delete rows, and any other command sets one of four right
 * columns. Each change that succeeds is written to the operation log. Every request then rebuilds
 * the rights grid as HTML in dsHtmlString, whose checkboxes and delete icons call client functions
 * with the column, user OID and name.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.Utility;
using norviNia.Core;
using norviNia.Core.Database;

public partial class mis_admin_userright : BasePageMIS
{
    /// <summary>
    /// Placeholder shown until bindlist replaces it with the table markup.
    /// </summary>
    protected string dsHtmlString = "&nbsp;";

    protected string tbName;
    protected string tbCNName;

    private string sqlTbName
    {
        get
        {
            // Doubles single quotes so the name fits inside a single-quoted SQL literal, e.g. O'X
            // becomes O''X.
            return tbName.Replace("'", "''");
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        tbName = "" + Request.QueryString["tb"];
        // Every query compares against upper(TABLENAME), so the upper-cased name matches stored
        // names in any case.
        tbName = tbName.Trim().ToUpper();
        tbCNName="" + Request.QueryString["tbcn"];
        if (tbName == "")
        {
            BaseHelper.WebClearResponseAndShowError("无效请求。");
            return;
        }

        if (this.IsPostBack)
        {
            try
            {
                string cmd = "" + Request.Form["fieldCmd"];
                string fieldName = BaseHelper.TrimStart1(cmd, "rt");
                long userOID;
                // userOID stays 0 when fieldArg is missing or not numeric.
                long.TryParse(Request.Form["fieldArg"], out userOID);
                string userName = "" + Request.Form["fieldVal1"];
                if(cmd=="add")
                {
                    // adduser returns false when the user already has a row, so a duplicate add
                    // writes no log entry.
                    bool succ=adduser(userOID);
                    if(succ)
                    {
                        PublicAssistant.NewOperationLog(NewAssistant.misModuleName, "控制台", "MIS_TBUSERRIGHT", "授权(添加用户)", string.Format("{0},{1}", tbName, userOID), string.Format("{0},{1}", tbCNName, userName));
                    }
                }
                else if (cmd == "removeall")
                {
                    string sql = string.Format("delete from MIS_TBUSERRIGHT where upper(TABLENAME)='{0}'", sqlTbName);
                    this._dbHelper.ExecuteNonQuery(sql);

                    PublicAssistant.NewOperationLog(NewAssistant.misModuleName, "控制台", "MIS_TBUSERRIGHT", "授权(移除所有用户)", tbName, tbCNName);
                }
                else if (cmd == "del")
                {
                    string sql = string.Format("delete from MIS_TBUSERRIGHT where upper(TABLENAME)='{0}' and USEROID={1}", sqlTbName, userOID);
                    this._dbHelper.ExecuteNonQuery(sql);

                    PublicAssistant.NewOperationLog(NewAssistant.misModuleName, "控制台", "MIS_TBUSERRIGHT", "授权(移除用户)", string.Format("{0},{1}", tbName, userOID), string.Format("{0},{1}", tbCNName, userName));
                }
                else if (fieldName != "")
                {
                    // fieldName goes straight into the SQL as a column name, so only these four
                    // names are accepted, compared case-insensitively. Anything else throws and
                    // ends up as an alert.
                    if (Array.IndexOf(new string[] { "CANVIEW", "CANMOD", "CANDEL", "CANEXP" }, fieldName.ToUpper()) < 0)
                        throw new Exception("无效请求。");
                    // A missing fieldVal2 converts to 0, while non-numeric text throws and is
                    // reported by the catch below.
                    int val = Convert.ToInt32(Request.Form["fieldVal2"]);
                    string sql = string.Format("select count(*) from MIS_TBUSERRIGHT where upper(TABLENAME)='{0}' and USEROID={1}", sqlTbName, userOID);
                    // If a row exists, only this one column is updated. Otherwise a new row is
                    // inserted that sets just this column besides TABLENAME and USEROID.
                    if (_dbHelper.ExecuteScalarInt32(sql) > 0)
                    {
                        sql = string.Format("update MIS_TBUSERRIGHT set {2}={3} where upper(TABLENAME)='{0}' and USEROID={1}", sqlTbName, userOID, fieldName, val);
                    }
                    else
                    {
                        sql = string.Format("insert into MIS_TBUSERRIGHT(TABLENAME, USEROID, {2}) values('{0}',{1},{3})", sqlTbName, userOID, fieldName, val);
                    }
                    this._dbHelper.ExecuteNonQuery(sql);

                    PublicAssistant.NewOperationLog(NewAssistant.misModuleName, "控制台", "MIS_TBUSERRIGHT", "授权", string.Format("{0},{1}", tbName, userOID), string.Format("{0},{1},{2}={3}",tbCNName, userName, fieldName, val));
                }
            }
            catch (Exception ex)
            {
                // Errors are only alerted, so bindlist below still runs and redraws the grid.
                NewAssistant.Alert(this, ex.Message);
            }
        }

        // Runs on every request, after any change above, so the grid shows the current rows.
        bindlist();
    }

    private void bindlist()
    {
        try
        {
            // The left join keeps rights rows whose user is not in ENG_USER, and for those rows
            // USERNAME and DEPTOID are null. Rows sort by user name, then by OID descending.
            string sql=string.Format(@"
                    select a.*, b.NAME as USERNAME, b.DEPARTMENTOID as DEPTOID
                    from MIS_TBUSERRIGHT a 
                    left join ENG_USER b on a.USEROID=b.OID 
                    where upper(a.TABLENAME)='{0}'
                    order by b.NAME, b.OID desc 
                ", sqlTbName);
            DataTable dt = _dbHelper.ExecuteDataTable(sql);
            dsHtmlString = GetRenderHtml(dt);
        }
        catch (System.Threading.ThreadAbortException) { }
        catch (Exception err)
        {
            NewAssistant.ClearResponseAndShowError(Response, err.Message);
        }
    }

    private string GetRenderHtml(DataTable dt)
    {
        string fc0 = @"<td class=""dsCellHead"" nowrap>{0}</td>";
        string fc1 = @"<td class=""dsCellHead"" style=""width: {1}px;"" nowrap>{0}</td>";

        string r = "";
        r += @"<table class=""dsTable"" border=""0"" cellpadding=""4"" cellspacing=""0"">";
        r += @"<tr class=""dsRowHead"">";
        r += string.Format(fc0, "用户");
        r += string.Format(fc0, "所属部门");
        r += string.Format(fc1, "查看权限", 60);
        r += string.Format(fc1, "修改权限", 60);
        r += string.Format(fc1, "删除权限", 60);
        r += string.Format(fc1, "下载权限", 60);
        r += string.Format(fc1, "&nbsp;", 30);
        r += "</tr>";

        string fc = @"<td class=""dsCell{0}"">{1}</td>";
        // Placeholders: {0} is the row style suffix, {1} the right column, {2} the user OID and
        // {3} the escaped name passed to the click handler.
        string tdTrueP = @"<td class=""dsCell{0}""><input type=""checkbox"" class=""chkorrdbox"" onclick=""onxxxcheckclicked('{1}', '{2}', '{3}')"" checked/></td>";
        string tdFalseP = @"<td class=""dsCell{0}""><input type=""checkbox"" class=""chkorrdbox"" onclick=""onxxxcheckclicked('{1}', '{2}', '{3}')""/></td>";
        string fcDelImg = @"<img src=""../../Images/delet.gif"" alt=""删除"" title=""删除"" style=""cursor: hand;"" onclick=""delit({0}, '{1}')"" />";
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            string altType = "";
            // Odd rows use the "Alt" suffix, so for i=1 the classes become dsRowAlt and dsCellAlt.
            if (i % 2 != 0) altType = "Alt";
            r += string.Format(@"<tr class=""dsRow{0}"" onmouseover=""currentClassName=this.className;this.className='dsRowMouseOver';"" onmouseout=""this.className=currentClassName;"">", altType);

            DataRow row = dt.Rows[i];
            long created_oid = Convert.ToInt64(row["USEROID"]);
            string created_name = row["USERNAME"].ToString();
            // A right counts as granted only when the column text is exactly "1". Null, 0 and any
            // other value render as unchecked.
            bool canview = row["CANVIEW"].ToString() == "1";
            bool canmod = row["CANMOD"].ToString() == "1";
            bool candel = row["CANDEL"].ToString() == "1";
            bool canexp = row["CANEXP"].ToString() == "1";

            long deptOID = 0;
            // A null DEPTOID (for example, when the user is missing) fails to parse, so deptOID
            // stays 0 and the department cell stays blank.
            long.TryParse(row["DEPTOID"].ToString(), out deptOID);

            string deptName = "";
            if (deptOID > 0)
            {
                deptName = PublicAssistant.GetDeptPath(deptOID, false);
            }

            // The name is JavaScript-escaped for the quoted script argument, then HTML-escaped
            // because that script sits inside an HTML attribute.
            string js_name = HttpUtility.HtmlEncode(HttpUtility.JavaScriptStringEncode(created_name));
            r += string.Format(fc, altType, HttpUtility.HtmlEncode(created_name));
            // &nbsp; keeps an empty department cell rendering with its borders.
            r += string.Format(fc, altType, deptName == "" ? "&nbsp;" : HttpUtility.HtmlEncode(deptName));
            r += string.Format((canview ? tdTrueP : tdFalseP), altType, "CANVIEW", created_oid, js_name);
            r += string.Format((canmod ? tdTrueP : tdFalseP), altType, "CANMOD", created_oid, js_name);
            r += string.Format((candel ? tdTrueP : tdFalseP), altType, "CANDEL", created_oid, js_name);
            r += string.Format((canexp ? tdTrueP : tdFalseP), altType, "CANEXP", created_oid, js_name);
            r += string.Format(fc, altType, string.Format(fcDelImg, created_oid, js_name));
            r += "</tr>";
        }
        r += "</table>";
        return r;
    }

    private bool adduser(long userOID)
    {
        // Adds a row only when the user has none for this table. The new row grants view right
        // alone (CANVIEW=1).
        string sql = string.Format("select count(*) from MIS_TBUSERRIGHT where upper(TABLENAME)='{0}' and USEROID={1}", sqlTbName, userOID);
        if (_dbHelper.ExecuteScalarInt32(sql) == 0)
        {
            sql = string.Format("insert into MIS_TBUSERRIGHT(TABLENAME, USEROID, CANVIEW) values('{0}',{1},1)", sqlTbName, userOID);
            _dbHelper.ExecuteNonQuery(sql);
            return true;
        }

        return false;
    }
}
