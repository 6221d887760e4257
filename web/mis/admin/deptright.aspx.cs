/*
 * Manages per-department rights on one catalog, chosen by the "cat" query-string value, in the
 * MIS_TBCATDEPTRIGHT table. On postback, Page_Load reads a command from the form fields fieldCmd,
 * fieldArg, fieldVal1 and fieldVal2. It then adds, removes or toggles rights rows and writes an
 * operation log entry. Every request then runs bindlist, which queries the catalog's rows and has
 * GetRenderHtml turn them into an HTML table in dsHtmlString. Each checkbox and delete icon in
 * that table calls a script function with the column name, department OID and department name.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Web.Security;
using System.Web.SessionState;

using norviNia.Utility;
using norviNia.Core;

public class mis_admin_deptright : BasePageMIS, IRequiresSessionState
{
    #region Page
    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }
    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)this.Context.ApplicationInstance; }
    }
    #endregion

    protected HtmlForm form1;
    /// <summary>
    /// Holds the rendered table markup; it keeps its non-breaking-space default if bindlist fails
    /// before assigning it.
    /// </summary>
    protected string dsHtmlString = "&nbsp;";
    /// <summary>
    /// Set from the query string at the start of each request and used by every SQL statement and
    /// log entry on the page.
    /// </summary>
    private long catalogOID;

    /// <summary>
    /// The only column names a toggle command may write; IsRightColumn checks a requested column
    /// against this list.
    /// </summary>
    private static readonly string[] rightColumns = { "CANVIEW", "CANMOD", "CANDEL", "CANEXP" };

    protected void Page_Load(object sender, EventArgs e)
    {
        // A missing or non-numeric "cat" leaves catalogOID at 0, so the check below rejects it
        // just like an explicit non-positive value.
        long.TryParse(Request.QueryString["cat"], out catalogOID);
        if (catalogOID <= 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, "当前目录未知。");
            return;
        }

        if (IsPostBack)
        {
            try
            {
                string fieldCmd = "" + Request.Form["fieldCmd"];
                // Only the toggle branch uses fieldCol. The named commands are matched first, so
                // "add", "del" and similar values never reach it.
                string fieldCol = BaseHelper.TrimStart1(fieldCmd, "rt");

                long fieldArg;
                // The department OID; it stays 0 when the field is absent.
                long.TryParse(Request.Form["fieldArg"], out fieldArg);

                string fieldVal1 = "" + Request.Form["fieldVal1"];

                string catPathChinese = PublicAssistant.ecoGetTreeNamePath("MIS_TBCATALOG", catalogOID);

                if (fieldCmd == "add")
                {
                    // Logs only when adddept actually inserted a row, so re-adding an already
                    // listed department leaves no log entry.
                    if (adddept(fieldArg))
                    {
                        PublicAssistant.NewOperationLog(NewAssistant.misModuleName, "控制台", "MIS_TBCATDEPTRIGHT", "授权(添加部门)", string.Format("{0},{1}", catalogOID, fieldArg), string.Format("{0},{1}", catPathChinese, fieldVal1));
                    }
                }
                else if (fieldCmd == "addall")
                {
                    // Department 5000 is added first, and inserted records whether this or any
                    // later insert created a row.
                    bool inserted = adddept(5000);  //(根机构直属用户)部门编号 5000

                    //获取数据
                    string sql;
                    // Selects only direct, non-group, non-deleted children of 5000; deeper
                    // descendants are not added.
                    sql = "select OID from ENG_DEPARTMENT where parentoid = 5000 and ISGROUP=0 and ISDELETED=0 order by ORDERID";
                    DataTable dt = _dbHelper.ExecuteDataTable(sql);
                    foreach (DataRow dr in dt.Rows)
                    {
                        if (adddept(Convert.ToInt64(dr["OID"])))
                        {
                            inserted = true;
                        }
                    }
                    // A single log entry covers the whole batch, and only if at least one new row
                    // was created.
                    if (inserted)
                    {
                        PublicAssistant.NewOperationLog(NewAssistant.misModuleName, "控制台", "MIS_TBCATDEPTRIGHT", "授权(添加所有部门)", catalogOID.ToString(), catPathChinese);
                    }
                }
                else if (fieldCmd == "removeall")
                {
                    // Deletes every department row for this catalog and logs the action even when
                    // nothing was deleted.
                    string sql = string.Format("delete from MIS_TBCATDEPTRIGHT where CATOID={0}", catalogOID);
                    _dbHelper.ExecuteNonQuery(sql);
                    PublicAssistant.NewOperationLog(NewAssistant.misModuleName, "控制台", "MIS_TBCATDEPTRIGHT", "授权(移除所有部门)", catalogOID.ToString(), catPathChinese);
                }
                else if (fieldCmd == "del")
                {
                    string sql = string.Format("delete from MIS_TBCATDEPTRIGHT where CATOID={0} and DEPTOID={1}", catalogOID, fieldArg);
                    _dbHelper.ExecuteNonQuery(sql);
                    PublicAssistant.NewOperationLog(NewAssistant.misModuleName, "控制台", "MIS_TBCATDEPTRIGHT", "授权(移除部门)", string.Format("{0},{1}", catalogOID, fieldArg), string.Format("{0},{1}", catPathChinese, fieldVal1));
                }
                else if (fieldCol != "" && IsRightColumn(fieldCol))
                {
                    // A missing value converts to 0, and a non-numeric one throws, which the catch
                    // below reports as an alert.
                    int fieldVal2 = Convert.ToInt32(Request.Form["fieldVal2"]);

                    string sql;
                    sql = string.Format("select count(*) from MIS_TBCATDEPTRIGHT where CATOID={0} and DEPTOID={1}", catalogOID, fieldArg);
                    // The existing row is updated in place; otherwise a new row is inserted
                    // carrying only CATOID, DEPTOID and the chosen column.
                    if (_dbHelper.ExecuteScalarInt32(sql) > 0)
                    {
                        // Format slots: {2} is the column name accepted by IsRightColumn and {3}
                        // the integer value.
                        sql = string.Format("update MIS_TBCATDEPTRIGHT set {2}={3} where CATOID={0} and DEPTOID={1}", catalogOID, fieldArg, fieldCol, fieldVal2);
                    }
                    else
                    {
                        sql = string.Format("insert into MIS_TBCATDEPTRIGHT(CATOID, DEPTOID, {2}) values({0},{1},{3})", catalogOID, fieldArg, fieldCol, fieldVal2);
                    }
                    _dbHelper.ExecuteNonQuery(sql);
                    PublicAssistant.NewOperationLog(NewAssistant.misModuleName, "控制台", "MIS_TBCATDEPTRIGHT", "授权", string.Format("{0},{1}", catalogOID, fieldArg), string.Format("{0},{1},{2}={3}", catPathChinese, fieldVal1, fieldCol, fieldVal2));
                }
            }
            catch (Exception ex)
            {
                // After the alert the request continues, so the table is still rebuilt from the
                // database.
                NewAssistant.Alert(this, ex.Message);
            }
        }

        // Runs on first load and after every command, so the table shows the state just written.
        bindlist();
    }
    /// <summary>
    /// The first half of the union gives department 5000 a fixed name and ORDERID -1, so it sorts
    /// ahead of all others. The left join keeps rows whose department is missing, and their name
    /// comes back empty.
    /// </summary>
    private void bindlist()
    {
        try
        {
            //获取数据
            string sql = string.Format(@"
                    select 5000 as DEPTOID, '(根机构直属用户)' as DEPTNAME, a.CANVIEW, a.CANMOD, a.CANDEL, a.CANEXP, -1 as ORDERID  
                    from MIS_TBCATDEPTRIGHT a 
                    where a.CATOID={0} and a.DEPTOID=5000 
                    union
                    select a.DEPTOID, b.SHORTNAME as DEPTNAME, a.CANVIEW, a.CANMOD, a.CANDEL, a.CANEXP, b.ORDERID  
                    from MIS_TBCATDEPTRIGHT a 
                    left join ENG_DEPARTMENT b on a.DEPTOID=b.OID 
                    where a.CATOID={0} and a.DEPTOID<>5000 
                    order by ORDERID, DEPTOID
                ", catalogOID);
            DataTable dt = _dbHelper.ExecuteDataTable(sql);

            dsHtmlString = GetRenderHtml(dt);
        }
        catch (System.Threading.ThreadAbortException)
        {
        }
        catch (Exception ex)
        {
            NewAssistant.ClearResponseAndShowError(Response, ex.Message);
        }
    }
    #region function
    /// <summary>
    /// Matching ignores case, so "canview" passes and is then placed into the SQL exactly as
    /// spelled.
    /// </summary>
    private static bool IsRightColumn(string col)
    {
        foreach (string rightColumn in rightColumns)
        {
            if (string.Equals(rightColumn, col, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Builds one header row of six cells and then one row per record. Odd indexes get the "Alt"
    /// class suffix; for example, i=1 yields dsRowAlt and dsCellAlt.
    /// </summary>
    private string GetRenderHtml(DataTable dt)
    {
        string strTdHeadFormat = "<td class=\"dsCellHead\" nowrap>{0}</td>";
        string strTdHeadFormat2 = "<td class=\"dsCellHead\" style=\"width: {1}px;\" nowrap>{0}</td>";

        string content = "";
        content += "<table class=\"dsTable\" border=\"0\" cellpadding=\"4\" cellspacing=\"0\">";
        content += "<tr class=\"dsRowHead\">";
        content += string.Format(strTdHeadFormat, "部门名称");
        content += string.Format(strTdHeadFormat2, "查看权限", 60);
        content += string.Format(strTdHeadFormat2, "修改权限", 60);
        content += string.Format(strTdHeadFormat2, "删除权限", 60);
        content += string.Format(strTdHeadFormat2, "下载权限", 60);
        content += string.Format(strTdHeadFormat2, "&nbsp;", 30);
        content += "</tr>";
        string strTdFormat = "<td class=\"dsCell{0}\">{1}</td>";
        // Slots: {0} class suffix, {1} right column, {2} department OID, {3} script-encoded name;
        // the two templates differ only in "checked".
        string strTrCheckYes = "<td class=\"dsCell{0}\"><input type=\"checkbox\" class=\"chkorrdbox\" onclick=\"onxxxcheckclicked('{1}', '{2}', '{3}')\" checked/></td>";
        string strTrCheckNo = "<td class=\"dsCell{0}\"><input type=\"checkbox\" class=\"chkorrdbox\" onclick=\"onxxxcheckclicked('{1}', '{2}', '{3}')\"/></td>";
        string strTrDelIt = "<img src=\"../../Images/delet.gif\" alt=\"删除\" title=\"删除\" style=\"cursor: hand;\" onclick=\"delit({0}, '{1}')\" />";

        for (int i = 0; i < dt.Rows.Count; i++)
        {
            string cls_Alt = "";
            if (i % 2 != 0)
            {
                cls_Alt = "Alt";
            }
            content += string.Format(@"<tr class=""dsRow{0}"" onmouseover=""currentClassName=this.className;this.className='dsRowMouseOver';"" onmouseout=""this.className=currentClassName;"">", cls_Alt);
            DataRow dr = dt.Rows[i];
            long deptoid = Convert.ToInt64(dr["DEPTOID"]);
            string deptname = dr["DEPTNAME"].ToString();
            // An empty name, including a NULL from the left join, is shown as the OID in
            // parentheses, for example "(123)".
            if (deptname == "")
            {
                deptname = string.Format("({0})", deptoid);
            }

            string deptnameHtml = HttpUtility.HtmlEncode(deptname);
            // The name is first escaped as a JavaScript string, then escaped again for the onclick
            // attribute that wraps it.
            string deptnameScript = HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(deptname));

            // A right shows as granted only when its value's text is exactly "1"; NULL or any
            // other value leaves the box unchecked.
            bool b_canview = dr["CANVIEW"].ToString() == "1";
            bool b_canmod = dr["CANMOD"].ToString() == "1";
            bool b_candel = dr["CANDEL"].ToString() == "1";
            bool b_canexp = dr["CANEXP"].ToString() == "1";

            content += string.Format(strTdFormat, cls_Alt, deptnameHtml);
            content += string.Format(b_canview ? strTrCheckYes : strTrCheckNo, cls_Alt, "CANVIEW", deptoid, deptnameScript);
            content += string.Format(b_canmod ? strTrCheckYes : strTrCheckNo, cls_Alt, "CANMOD", deptoid, deptnameScript);
            content += string.Format(b_candel ? strTrCheckYes : strTrCheckNo, cls_Alt, "CANDEL", deptoid, deptnameScript);
            content += string.Format(b_canexp ? strTrCheckYes : strTrCheckNo, cls_Alt, "CANEXP", deptoid, deptnameScript);
            content += string.Format(strTdFormat, cls_Alt, string.Format(strTrDelIt, deptoid, deptnameScript));
            content += "</tr>";
        }
        content += "</table>";
        return content;
    }
    /// <summary>
    /// Inserts the department with CANVIEW=1 only when no row exists yet for this catalog. It
    /// returns true exactly when it inserted.
    /// </summary>
    private Boolean adddept(long deptOID)
    {
        string sql = string.Format("select count(*) from MIS_TBCATDEPTRIGHT where CATOID={0} and DEPTOID={1}", catalogOID, deptOID);
        if (_dbHelper.ExecuteScalarInt32(sql) == 0)
        {
            sql = string.Format("insert into MIS_TBCATDEPTRIGHT(CATOID, DEPTOID, CANVIEW) values({0},{1},1)", catalogOID, deptOID);
            _dbHelper.ExecuteNonQuery(sql);
            return true;
        }
        return false;
    }
    #endregion
}
