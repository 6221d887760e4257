/*
 * Sums planned purchase quantities from xbiz_wpcgjhb by item name, specification and unit and
 * turns the result into an HTML table stored in fields that the page markup writes out. Page_Load
 * turns away users without a positive OID, then bindData asks checkAndParseArgs for a SQL string,
 * runs it through the DatabaseHelper and renders the first result table. checkAndParseArgs picks
 * one of three modes from the query string: built-in filters (ft with ftoid, pstate, stdt, eddt),
 * a process (proc) or a work item (assign). It sets desc and yyyyMM as side effects. Any exception
 * becomes an error message shown where the table would be.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using norviNia.Core;
using norviNia.Core.Database;
using norviNia.Core.Engine.EAPI;
using norviNia.Core.Meta.Objects;
using norviNia.Customer.pelnelia;

public class Customer_pelnelia_pplans_rpt : Page, System.Web.SessionState.IRequiresSessionState
{
    protected HtmlForm form1;
    /// <summary>
    /// These three fields are written unencoded by the form renderer, so they must already hold
    /// safe markup or plain text.
    /// </summary>
    protected string desc;
    protected string dsHtmlString;
    protected string yyyyMM;

    /// <summary>
    /// One helper per page instance; besides running the query, its DatabaseType chooses which
    /// department-tree SQL is built.
    /// </summary>
    private DatabaseHelper dbHelper = new DatabaseHelper();

    public Customer_pelnelia_pplans_rpt()
    {
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // A user OID of zero or below counts as not logged in, and no report is built.
        if (MyHelper.CurrentUserOID <= 0)
        {
            MyHelper.ClearResponseAndShowError("请登录。");
            return;
        }
        bindData();
    }

    private void bindData()
    {
        try
        {
            // Null means the query string gave no usable mode; the error helper is called and no
            // query runs.
            string sql = checkAndParseArgs();
            if (sql == null)
            {
                MyHelper.ClearResponseAndShowError("参数错误。");
                return;
            }
            DataSet ds = dbHelper.ExecuteDataSet(sql);
            // Only the first table of the result set is rendered.
            dsHtmlString = getRenderHtml(ds.Tables[0]);
        }
        catch (Exception ex)
        {
            // Catches failures from argument lookups and from the query; the message goes through
            // MyHelper.RepInnerTxt before it is put into the span.
            dsHtmlString = string.Format("<span style=\"font-size: 11pt; font-weight: bold; color: Red\">错误：{0}</span>", MyHelper.RepInnerTxt(ex.Message));
        }
    }

    private string checkAndParseArgs()
    {
        int filterType;
        // A missing or unparsable value leaves 0, so absent and invalid arguments are treated the
        // same; for example, ft=abc gives filterType 0.
        int.TryParse(Request.QueryString["ft"], out filterType);
        long assignOID;
        long.TryParse(Request.QueryString["assign"], out assignOID);
        long procOID;
        long.TryParse(Request.QueryString["proc"], out procOID);
        // At least one of the three must be positive. A positive ft wins even when proc or assign
        // is also given.
        if (filterType <= 0 && assignOID <= 0 && procOID <= 0)
            return null;

        string sql = null;
        if (filterType > 0)
        {
            // Only modes 1 and 2 exist; for example, ft=3 returns null and leads to the parameter
            // error.
            if (filterType != 1 && filterType != 2)
                return null;

            desc = "(使用内置条件汇总报表数据)";
            long filterOID;
            long.TryParse(Request.QueryString["ftoid"], out filterOID);
            string filters = getFilters();

            if (filterType == 1)
            {
                // An ftoid of exactly 5000 skips the department join, so only the optional state
                // and time filters limit the rows.
                if (filterOID == 5000)
                {
                    sql = "select a.wpmc, a.ggxh, a.jsdw, a.cgsl from xbiz_wpcgjhb a";
                    if (filters.Length > 0)
                        sql = sql + " where " + filters;
                }
                else
                {
                    string query = "select a.wpmc, a.ggxh, a.jsdw, a.cgsl from xbiz_wpcgjhb a inner join ";
                    // On Oracle, CONNECT BY collects ftoid and every department below it; other
                    // databases get the tree from a database function. Rows are kept when
                    // postdeptoid is in that set.
                    if (dbHelper.DatabaseType == norviNiaDatabaseType.Oracle)
                        query += "(select oid from eng_department connect by prior oid = parentoid start with oid = {0}) b ";
                    else
                        query += "dbo.PKG_CON_COMMON_msfunGetDeptTree({0}, 2, 1) b ";
                    query += "on a.postdeptoid = b.oid";
                    // filterOID is a long, so only its numeric text is placed into the SQL.
                    sql = string.Format(query, filterOID);
                    if (filters.Length > 0)
                        sql = sql + " where " + filters;
                }
            }
            else
            {
                // Mode 2 matches rows whose creator is ftoid; the filters are joined with "and"
                // because this query already has a where clause.
                sql = string.Format("select a.wpmc, a.ggxh, a.jsdw, a.cgsl from xbiz_wpcgjhb a where a.creatoroid = {0}", filterOID);
                if (filters.Length > 0)
                    sql = sql + " and " + filters;
            }
            // Wraps whichever inner query was chosen and sums cgsl per name, specification and
            // unit, ordered by the first column.
            sql = string.Format("select wpmc as \"物品名称\", ggxh as \"规格／型号\", jsdw as \"单位\", sum(cgsl) as \"数量合计\" from ({0}) t  group by wpmc, ggxh, jsdw order by 1", sql);
        }
        else
        {
            // When both proc and assign are positive, the process lookup is used and assign is
            // ignored.
            if (procOID > 0)
            {
                ProcessController controller = new ProcessController((string)null);
                Process process = controller.GetProcess(procOID, false, false, false);
                // A failed lookup becomes an exception carrying the controller's LastError, which
                // bindData then shows as the error text.
                if (process == null)
                    throw new Exception(controller.LastError);
                yyyyMM = process.StartTime.ToString("yyyy年MM月");
                desc = "(在查看业务详情时显示汇总数据)";
            }
            else
            {
                WorkListHandler handler = new WorkListHandler((string)null);
                WorkItem item = handler.GetWorkItem(assignOID, false, false, false);
                if (item == null)
                    throw new Exception(handler.LastError);
                // The work item is resolved to its process, so both branches end with the same
                // per-process query.
                procOID = item.ProcessOID;
                yyyyMM = item.ProcessStartTime.ToString("yyyy年MM月");
                desc = "(在某环节查看汇总数据)";
            }
            // For example, a process started in March 2024 gives "<br />(2024年03月)", which renders
            // as a second line under the title.
            yyyyMM = string.Format("<br />({0})", yyyyMM);
            sql = string.Format("select wpmc as \"物品名称\", ggxh as \"规格／型号\", jsdw as \"单位\", sum(cgsl) as \"数量合计\" from xbiz_wpcgjhb  where procoid = {0} group by wpmc, ggxh, jsdw order by 1", procOID);
        }
        return sql;
    }

    private string getFilters()
    {
        int planState;
        int.TryParse(Request.QueryString["pstate"], out planState);
        DateTime startTime;
        // A date that fails to parse stays DateTime.MinValue, which getTimeFilter reads as no
        // bound.
        DateTime.TryParse(Request.QueryString["stdt"], out startTime);
        DateTime endTime;
        DateTime.TryParse(Request.QueryString["eddt"], out endTime);

        int state = 0;
        // pstate 1 maps to state 2 and pstate 2 to state 10; any other value leaves 0, and
        // getStateFilter then adds no condition.
        if (planState == 1)
            state = 2;
        else if (planState == 2)
            state = 10;

        // For example, pstate=1 with only stdt gives "(a.state = 2) and (a.createtime >= <date
        // expression>)"; with neither, the result is empty and no where clause is added.
        string filters = appendFilters("", getStateFilter(state));
        filters = appendFilters(filters, getTimeFilter(startTime, endTime));
        return filters;
    }

    private string getStateFilter(int state)
    {
        if (state > 0)
            return string.Format("a.state = {0}", state);
        return "";
    }

    private string getTimeFilter(DateTime startTime, DateTime endTime)
    {
        string filter = "";
        if (startTime != DateTime.MinValue)
            filter = "a.createtime >= " + PublicAssistant.GetStringToDateTimeExp(dbHelper, startTime);
        if (endTime != DateTime.MinValue)
        {
            // With only eddt given, the filter is just the upper bound; with both, the two bounds
            // are joined with "and".
            if (filter == "")
                filter = "a.createtime <= " + PublicAssistant.GetStringToDateTimeExp(dbHelper, endTime);
            else
                filter = filter + " and a.createtime <= " + PublicAssistant.GetStringToDateTimeExp(dbHelper, endTime);
        }
        return filter;
    }

    private string appendFilters(string f1, string f2)
    {
        // Empty parts are dropped, and each side is bracketed only when both are present, so the
        // "and" binds correctly.
        if (f1 == "" && f2 == "")
            return "";
        if (f1 == "")
            return f2;
        if (f2 == "")
            return f1;
        return "(" + f1 + ") and (" + f2 + ")";
    }

    private string getRenderHtml(DataTable dt)
    {
        // Builds one table: a header row of HTML-encoded column names, then one row per data row.
        // Odd rows get the Alt class suffix, and a count line follows the table.
        string cellFormat = "<td class=\"dsCell{0}\" nowrap>{1}</td>";
        string headCellFormat = "<td class=\"dsCellHead\" nowrap>{0}</td>";
        string html = "";
        html += "<table class=\"dsTable\" border=\"0\" cellpadding=\"4\" cellspacing=\"0\">";
        html += "<tr class=\"dsRowHead\">";
        foreach (DataColumn column in dt.Columns)
            html += string.Format(headCellFormat, HttpUtility.HtmlEncode(column.ColumnName));
        html += "</tr>";

        // An empty result gives a header-only table and leaves out the count line.
        if (dt.Rows.Count == 0)
        {
            html += "</table>";
            return html;
        }

        for (int rowIndex = 0; rowIndex < dt.Rows.Count; rowIndex++)
        {
            DataRow row = dt.Rows[rowIndex];
            string alt = "";
            // Rows 1, 3, 5 and so on use the dsRowAlt and dsCellAlt classes; even rows use dsRow
            // and dsCell.
            if (rowIndex % 2 != 0)
                alt = "Alt";
            // On mouseover the row's class is saved in the page-level currentClassName variable so
            // that mouseout can restore it.
            html += string.Format("<tr class=\"dsRow{0}\" onmouseover=\"currentClassName=this.className;this.className='dsRowMouseOver';\" onmouseout=\"this.className=currentClassName;\">", alt);
            for (int colIndex = 0; colIndex < dt.Columns.Count; colIndex++)
            {
                // DBNull and whitespace-only values both end up as "", which is written as &nbsp;
                // so the cell is never empty.
                string value = row[colIndex].ToString().Trim();
                html += string.Format(cellFormat, alt, value == "" ? "&nbsp;" : HttpUtility.HtmlEncode(value));
            }
            html += "</tr>";
        }
        html += "</table>";
        // Reports the row count, that is, the number of distinct name, specification and unit
        // groups.
        html += string.Format("<div style=\"width: 100%; font-size: 10pt; padding: 5px;\">(共{0}项)</div>", dt.Rows.Count);
        return html;
    }
}
