/*
 * Lists the rows of one business table as a paged HTML grid, with optional average and total rows,
 * limited by department or by creator, record state, creation time, a per-table row filter and
 * custom filters. Page_Load checks the query-string criteria. On first load it reads the table's
 * definition row and formatted schema and stores the derived column lists in Session under the
 * caller's `_sk` prefix. BindBizData has constructXBizSqlStrings build the page, export and
 * sum/average SQL, runs the paging stored procedure and renders the result through GetRenderHtml
 * into dsHtmlString. Postback handlers only rebind with a page number, so they rely on the Session
 * state from that first load.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Data.Common;
using norviNia.Core.Database;
using norviNia.Core;
using norviNia.Utility;
using norviNia.Web.Common;
using SysBizInfo = norviNia.Web.Common.SysBizInfo;
using System.Data.OleDb;

public partial class Biz_xbizdata : BasePageV3
{
    /// <summary> 选定的业务表类型 </summary>
    protected int xbizType;

    /// <summary> 选定的业务表名</summary>
    protected string xbizName;

    /// <summary> 过滤方式： 1：按部门、 2：按发起人 </summary>
    private int filterType;

    /// <summary> 过滤对象ID </summary>
    private long filterOID;

    /// <summary> 过滤的记录数据状态 </summary>
    private int dataState;

    /// <summary> 分页大小 </summary>
    private int pageSize;


    /// <summary> 内置字段清单 </summary>
    private List<string> buildInCols;


    #region custom page state

    /// <summary> 从主控页传递过来的会话key前缀 </summary>
    protected string sessionKeyPre;

    /// <summary> 业务数据表架构 </summary>
    private DataTable XBizDataSchema
    {
        // Every Session-backed property keys its entry as sessionKeyPre plus the property name.
        // Two copies of the page opened with different `_sk` values therefore keep separate state.
        // sessionKeyPre must be assigned before any of these properties is read, which Page_Load
        // does early.
        get
        {
            // A missing entry reads as null. Rendering and SQL-building code use the schema
            // without a null check, so the first-load pass must have stored it.
            if (Session[sessionKeyPre + "XBizDataSchema"] == null)
                return null;
            else
                return (DataTable)Session[sessionKeyPre + "XBizDataSchema"];
        }
        // Assigning a new schema does not rebuild the column lists below. Page_Load refills them
        // in the same pass, right after the schema is set.
        set { Session[sessionKeyPre + "XBizDataSchema"] = value; }
    }

    /// <summary> 业务数据表的字段 </summary>
    private List<string> XBizDataColumns
    {
        get
        {
            // Returns null until the first load assigns a list. getSelCols loops over it directly,
            // so it depends on that assignment.
            if (Session[sessionKeyPre + "XBizDataColumns"] == null)
                return null;
            else
                return (List<string>)Session[sessionKeyPre + "XBizDataColumns"];
        }
        set { Session[sessionKeyPre + "XBizDataColumns"] = value; }
    }

    /// <summary> 要求汇总的字段 </summary>
    private List<string> XBizSumColumns
    {
        get
        {
            // Filled from schema rows whose sumcol is 1. getSumAvgCols turns each entry into a
            // `sum(...) as COL_SUM` select item.
            if (Session[sessionKeyPre + "XBizSumColumns"] == null)
                return null;
            else
                return (List<string>)Session[sessionKeyPre + "XBizSumColumns"];
        }
        set { Session[sessionKeyPre + "XBizSumColumns"] = value; }
    }

    /// <summary> 要求求平均的字段 </summary>
    private List<string> XBizAvgColumns
    {
        get
        {
            // Filled from schema rows whose avgcol is 1. Each entry becomes a rounded `avg(...) as
            // COL_AVG` item in getSumAvgCols.
            if (Session[sessionKeyPre + "XBizAvgColumns"] == null)
                return null;
            else
                return (List<string>)Session[sessionKeyPre + "XBizAvgColumns"];
        }
        set { Session[sessionKeyPre + "XBizAvgColumns"] = value; }
    }

    /// <summary> 业务数据表的主键字段 </summary>
    private List<string> XBizDataKeyColumns
    {
        get
        {
            // Key columns in schema order. They drive the default ordering, the extra sort
            // tie-breakers and the per-row filter built by getBizPKFilter.
            if (Session[sessionKeyPre + "XBizDataKeyColumns"] == null)
                return null;
            else
                return (List<string>)Session[sessionKeyPre + "XBizDataKeyColumns"];
        }
        set { Session[sessionKeyPre + "XBizDataKeyColumns"] = value; }
    }

    /// <summary> 要显示的内置字段键集合 </summary>
    private List<string> XBizCustomBuildInCols
    {
        get
        {
            // Built-in columns whose schema row has isindic = 1. Only these built-in columns get a
            // header and cells; other built-in columns are skipped unless they are keys.
            if (Session[sessionKeyPre + "XBizCustomBuildInCols"] == null)
                return null;
            else
                return (List<string>)Session[sessionKeyPre + "XBizCustomBuildInCols"];
        }
        set { Session[sessionKeyPre + "XBizCustomBuildInCols"] = value; }
    }

    /// <summary> 要隐藏的字段键集合 </summary>
    private List<string> XBizHideColumns
    {
        get
        {
            // Hidden columns are still selected in the page SQL but are skipped when the header,
            // the cells and the sum/average items are produced.
            if (Session[sessionKeyPre + "XBizHideColumns"] == null)
                return null;
            else
                return (List<string>)Session[sessionKeyPre + "XBizHideColumns"];
        }
        set { Session[sessionKeyPre + "XBizHideColumns"] = value; }
    }

    /// <summary> 排序方式 </summary>
    private string XBizDataCustomOrderBy
    {
        get
        {
            // Reads as an empty string rather than null, so callers can compare against ""
            // directly.
            if (Session[sessionKeyPre + "XBizDataCustomOrderBy"] == null)
                return "";
            else
                return (string)Session[sessionKeyPre + "XBizDataCustomOrderBy"];
        }
        set { Session[sessionKeyPre + "XBizDataCustomOrderBy"] = value; }
    }

    /// <summary> 排序方式拆分 </summary>
    private List<string> XBizDataCustomOrderByList
    {
        // Rebuilt from XBizDataCustomOrderBy on every read and normalised to "COLUMN DIRECTION" in
        // upper case, without the table alias. For example, "a.Name desc, b.Qty" splits on commas;
        // "a.Name desc" gives NAME and DESC; " b.Qty" is trimmed to QTY, and its missing direction
        // becomes ASC. The result is ["NAME DESC", "QTY ASC"].
        get
        {
            List<string> obList = new List<string>();
            if (XBizDataCustomOrderBy == "")
                return obList;
            string[] orderbydesc = XBizDataCustomOrderBy.Split(',');

            foreach (string s in orderbydesc)
            {
                string obstr = s.Trim();

                // Only the token right after the first space is taken as the direction; any
                // further tokens are ignored.
                string[] obstr2 = obstr.Split(' ');

                string colname = obstr2[0];
                string[] colname2 = colname.Split('.');

                // Without an alias, the first dot-separated part is the column itself; with one,
                // the second part is used.
                string colnameFinal = colname2[0].Trim().ToUpper();
                if (colname2.Length > 1)
                    colnameFinal = colname2[1].Trim().ToUpper();

                // Empty entries are skipped, such as the one a trailing comma leaves.
                if (colnameFinal == "")
                    continue;

                string orderdesc = "";
                if (obstr2.Length > 1)
                    orderdesc = obstr2[1].Trim().ToUpper();
                // A missing direction is written as ASC, so Contains checks against "X ASC" / "X
                // DESC" cover both written forms.
                if (orderdesc == "")
                    orderdesc = "ASC";

                obList.Add(colnameFinal + " " + orderdesc);
            }

            return obList;
        }
    }

    /// <summary> 表th中所填描述的主键列名 </summary>
    private string XBizDataIDColCNName
    {
        get
        {
            // Caption for the line-number column. When it is non-empty, GetRenderHtml adds a
            // leading column that counts rows across pages.
            if (Session[sessionKeyPre + "XBizDataIDColCNName"] == null)
                return "";
            else
                return (string)Session[sessionKeyPre + "XBizDataIDColCNName"];
        }
        set { Session[sessionKeyPre + "XBizDataIDColCNName"] = value; }
    }

    /// <summary> 默认排序方式 </summary>
    private string XBizDataKeyOrderByString
    {
        get
        {
            // Comma-joined key columns with the "a." alias, such as "a.ID,a.SEQ", built while the
            // schema is scanned.
            if (Session[sessionKeyPre + "XBizDataKeyOrderByString"] == null)
                return "";
            else
                return (string)Session[sessionKeyPre + "XBizDataKeyOrderByString"];
        }
        set { Session[sessionKeyPre + "XBizDataKeyOrderByString"] = value; }
    }

    /// <summary> 自定义过滤器的字符串 </summary>
    private string XBizCustomFilters
    {
        get
        {
            // Extra condition text that getFilters ANDs in last. An empty value adds nothing.
            if (Session[sessionKeyPre + "XBizCustomFilters"] == null)
                return "";
            else
                return (string)Session[sessionKeyPre + "XBizCustomFilters"];
        }
        set { Session[sessionKeyPre + "XBizCustomFilters"] = value; }
    }

    /// <summary> 自定义过滤器的内容记忆字典 (key=FieldIndex) </summary>
    private Dictionary<int, List<string>> XBizCustomFilterSettings
    {
        get
        {
            // Cleared in place on first load rather than replaced, so the dictionary object in
            // Session stays the same.
            if (Session[sessionKeyPre + "XBizCustomFilterSettings"] == null)
                return null;
            else
                return (Dictionary<int, List<string>>)Session[sessionKeyPre + "XBizCustomFilterSettings"];
        }
        set { Session[sessionKeyPre + "XBizCustomFilterSettings"] = value; }
    }

    /// <summary> 上一次查询的业务表SQL </summary>
    private string XBizLastSql
    {
        get
        {
            // The paging query passed to the stored procedure as v_sql. The ORDER BY is not part
            // of it; it goes in a separate parameter.
            if (Session[sessionKeyPre + "XBizLastSql"] == null)
                return "";
            else
                return (string)Session[sessionKeyPre + "XBizLastSql"];
        }
        set { Session[sessionKeyPre + "XBizLastSql"] = value; }
    }
    /// <summary> 上一次查询的业务表SQL (导出) </summary>
    private string XBizLastSql_Export
    {
        get
        {
            // Same query as XBizLastSql, except that computed columns are selected as
            // "(expression) as COL".
            if (Session[sessionKeyPre + "XBizLastSql_Export"] == null)
                return "";
            else
                return (string)Session[sessionKeyPre + "XBizLastSql_Export"];
        }
        set { Session[sessionKeyPre + "XBizLastSql_Export"] = value; }
    }
    /// <summary> 上一次查询的业务表相应汇总和平均值的SQL </summary>
    private string XBizLastSql_SumAvg
    {
        get
        {
            // An aggregate query over the same filtered rows. GetRenderHtml runs it only when
            // rendering the last page.
            if (Session[sessionKeyPre + "XBizLastSql_SumAvg"] == null)
                return "";
            else
                return (string)Session[sessionKeyPre + "XBizLastSql_SumAvg"];
        }
        set { Session[sessionKeyPre + "XBizLastSql_SumAvg"] = value; }
    }

    /// <summary> 最终的排序方式 </summary>
    private string XBizDataOrderBy
    {
        // Builds the final ORDER BY. For table type 0, the custom order is followed by every key
        // column it does not mention. For example, custom "a.NAME desc" with keys [ID] gives
        // "a.NAME desc,a.ID". Without a custom order, the key order string is used. The appended
        // columns give a fixed order for paging.
        get
        {
            if (xbizType == 0)
            {
                if (XBizDataCustomOrderBy != "")
                {
                    string ret = XBizDataCustomOrderBy;
                    List<string> orderbyNow = XBizDataCustomOrderByList;
                    foreach (string s in XBizDataKeyColumns)
                    {
                        // The comparison uses the normalised upper-case names, so "a.id desc" in
                        // the custom text counts as mentioning ID.
                        if (!orderbyNow.Contains(s + " ASC") && !orderbyNow.Contains(s + " DESC"))
                            ret += ",a." + s;
                    }
                    return ret;
                }
                else
                    return XBizDataKeyOrderByString;
            }
            else
            {
                // For table type 10, PROCESSOID DESC, FORMTITLE and ID are appended as
                // tie-breakers unless the custom order already names them in either direction.
                if (XBizDataCustomOrderBy != "")
                {
                    string ret = XBizDataCustomOrderBy;
                    List<string> orderbyNow = XBizDataCustomOrderByList;
                    if (!orderbyNow.Contains("PROCESSOID ASC") && !orderbyNow.Contains("PROCESSOID DESC"))
                        ret += ",a.PROCESSOID DESC";
                    if (!orderbyNow.Contains("FORMTITLE ASC") && !orderbyNow.Contains("FORMTITLE DESC"))
                        ret += ",a.FORMTITLE";
                    if (!orderbyNow.Contains("ID ASC") && !orderbyNow.Contains("ID DESC"))
                        ret += ",a.ID";
                    return ret;
                }
                else
                    return "a.PROCESSOID desc, a.FORMTITLE, a.ID";
            }
        }
    }

    /// <summary> 表记录过滤器 </summary>
    private string XBizTableRowFilter
    {
        // Kept in ViewState rather than Session, so it belongs to this page instance. It is set
        // only on first load from the definition row, after user placeholders are substituted.
        get
        {
            if (this.ViewState["XBizTableRowFilter"] == null)
                return "";
            else
                return (string)this.ViewState["XBizTableRowFilter"];
        }
        set { this.ViewState["XBizTableRowFilter"] = value; }
    }

    /// <summary> 当前页次 </summary>
    private int CurrentPageNumber
    {
        get
        {
            // Reads 0 before the first bind. BindBizData sets it from the page number the stored
            // procedure returns.
            if (this.ViewState["CurrentPageNumber"] == null)
                return 0;
            else
                return (int)this.ViewState["CurrentPageNumber"];
        }
        set { this.ViewState["CurrentPageNumber"] = value; }
    }
    /// <summary> 总记录数 </summary>
    private int TotalRecordCount
    {
        get
        {
            // Total matching records, as reported by the stored procedure's output parameter. It
            // decides whether export is enabled and whether summary rows are drawn.
            if (this.ViewState["TotalRecordCount"] == null)
                return 0;
            else
                return (int)this.ViewState["TotalRecordCount"];
        }
        set { this.ViewState["TotalRecordCount"] = value; }
    }

    /// <summary> 总页数 </summary>
    private int PageCount
    {
        get
        {
            // Ceiling division: 23 records with pageSize 10 give 3 pages, and 0 records give 0.
            // Page_Load keeps pageSize at 5 or more, so the divisor is never zero.
            return (int)Math.Ceiling((decimal)TotalRecordCount / (decimal)pageSize);
        }
    }
    #endregion



    /// <summary>
    /// DateTime.MinValue means "no bound". getTimeFilter adds a condition only for values other
    /// than MinValue.
    /// </summary>
    DateTime startTime = DateTime.MinValue;
    DateTime endTime = DateTime.MinValue;


    /// <summary>
    /// One helper serves every query of the request, using the configured command timeout. It also
    /// decides the Oracle or SQL Server SQL variants below.
    /// </summary>
    private DatabaseHelper _dbHelper = new DatabaseHelper(SysBizInfo.SysBizString.Instance.DBCommandTimeout);
    /// <summary> 在tdRenderDs中要以html输出的表格 </summary>
    protected string dsHtmlString = "";


    /// <summary> 最后一次查询返回的业务表中的字段 </summary>
    private List<string> colsInResultDataTable = new List<string>();

    /// <summary>
    /// Page_Load runs on every request. Query-string criteria are parsed each time, but Session
    /// state and the table definition are loaded only when the request is not a postback.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Turns off response caching, so each view re-runs the queries.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        // A non-positive user OID means nobody is signed in. The page shows an error and stops.
        if (NewAssistant.CurrentUserOID <= 0)
        {
            NewAssistant.ClearResponseAndShowError(base.Response, "请登录。");
            return;
        }

        // A failed TryParse leaves 0. For type, 0 is a valid value that selects the eng_xbiztable
        // branch, so a missing type behaves as type 0.
        int.TryParse(Request.QueryString["type"], out xbizType);
        xbizName = Request.QueryString["name"] + "";
        // The name is upper-cased to match the `upper(t.tablename)` comparison and the upper-case
        // column names used in the sort checks.
        xbizName = xbizName.Trim().ToUpper();
        int.TryParse(Request.QueryString["ft"], out filterType);
        long.TryParse(Request.QueryString["ftoid"], out filterOID);
        int.TryParse(Request.QueryString["pstate"], out dataState);
        startTime = getdtfromarg(Request.QueryString["stdt"]);
        endTime = getdtfromarg(Request.QueryString["eddt"]);
        // Clamps the page size: psize=2 becomes 5, and psize=500 becomes 100 when
        // xbizDataMaxPageSize is 100. A non-positive maximum means no upper cap.
        int.TryParse(Request.QueryString["psize"], out pageSize);
        if (pageSize < 5)
            pageSize = 5;
        else if (NewAssistant.xbizDataMaxPageSize > 0 && pageSize > NewAssistant.xbizDataMaxPageSize)
            pageSize = NewAssistant.xbizDataMaxPageSize;


        // The prefix names this page's Session entries. It must be non-empty; the check below
        // rejects an empty one.
        sessionKeyPre = Request.QueryString["_sk"] + "";
        sessionKeyPre = sessionKeyPre.Trim();

        // An empty name ends the request with a prompt before any database work.
        if (xbizName == "")
        {
            NewAssistant.ClearResponseAndShowMsg(base.Response, "(请选择业务数据)");
            return;
        }

        // Accepts only type 0 or 10, a positive filter type and OID, a state of 0, 1 or 2, and a
        // prefix. Any filter type other than 1 is later treated as a creator filter.
        if (
            (xbizType != 0 && xbizType != 10)
            || filterType <= 0 || filterOID <= 0 || (dataState != 0 && dataState != 1 && dataState != 2)
            || sessionKeyPre == ""
            )
        {
            NewAssistant.ClearResponseAndShowMsg(base.Response, "(缺少查询条件)");
            return;
        }



        // The order check applies only when both bounds are given; either bound alone is allowed.
        if (startTime != DateTime.MinValue && endTime != DateTime.MinValue && endTime < startTime)
        {
            NewAssistant.ClearResponseAndShowError(base.Response, "查询条件：终止时间不能小于起始时间。");
            return;
        }

        // The list of built-in column names used by every later skip and format decision.
        buildInCols = NewAssistant.xbizDataBuildInCols;

        // On postback the table name comes from ViewState, not the URL, so it stays the table the
        // Session state was built for.
        if (IsPostBack)
            xbizName = ViewState["XBizName"] + "";
        if (!IsPostBack)
        {
            ViewState["XBizName"] = xbizName;
            // First load resets all filter and SQL state, so values left by an earlier view under
            // the same prefix do not carry over.
            XBizCustomFilters = "";
            if (XBizCustomFilterSettings != null)
            {
                foreach (int key in XBizCustomFilterSettings.Keys)
                {
                    if (XBizCustomFilterSettings[key] != null)
                        XBizCustomFilterSettings[key].Clear();
                }
                XBizCustomFilterSettings.Clear();
            }

            // The stored SQL strings are blanked. The sum/average entry in particular is
            // overwritten only when a new non-empty query exists.
            XBizLastSql = "";
            XBizLastSql_Export = "";
            XBizLastSql_SumAvg = "";
            XBizDataCustomOrderBy = "";
            XBizDataIDColCNName = "";
            XBizDataKeyOrderByString = "";



            // The ThreadAbortException catch keeps a request abort from being shown as an error;
            // .NET re-raises that exception at the end of the catch block anyway.
            try
            {
                #region 读取业务表表对应的定义表
                string sqlGetXBizTableDefinition;
                // Type 0 looks in eng_xbiztable and type 10 in eng_biztable. Single quotes in the
                // name are doubled inside the literal.
                if (xbizType == 0)
                    sqlGetXBizTableDefinition = string.Format("select t.* from eng_xbiztable t "
                    + "where upper(t.tablename) = '{0}'", xbizName.Replace("'", "''"));
                else
                    sqlGetXBizTableDefinition = string.Format("select t.* from eng_biztable t "
                    + "where upper(t.tablename) = '{0}'", xbizName.Replace("'", "''"));
                DataTable dtXBizTableDefinition = _dbHelper.ExecuteDataSet(sqlGetXBizTableDefinition).Tables[0];
                // A table without a definition row keeps an empty row filter, order and ID
                // caption. That is still valid, and listing goes on.
                if (dtXBizTableDefinition.Rows.Count > 0)
                {
                    DataRow rTD = dtXBizTableDefinition.Rows[0];
                    // Placeholders are replaced with the current user's values. For example,
                    // "a.CREATOROID = {CurrentUserOID}" becomes "a.CREATOROID = 42" for user 42,
                    // and {CurrentUserID} is inserted in lower case.
                    if (rTD["rowfilter"].ToString().Trim() != "")
                        XBizTableRowFilter = rTD["rowfilter"].ToString().Trim()
                        .Replace("{CurrentUserOID}", NewAssistant.CurrentUserOID.ToString())
                        .Replace("{CurrentUserID}", NewAssistant.CurrentUserID.ToLower())
                        .Replace("{CurrentUserDeptOID}", NewAssistant.CurrentUserDeptOID.ToString())
                        .Trim();
                    // The default order seeds the custom order, which was blanked just above.
                    // XBizDataOrderBy then adds the tie-breakers.
                    if (rTD["defaultorderby"].ToString().Trim() != "")
                        XBizDataCustomOrderBy = rTD["defaultorderby"].ToString().Trim();
                    // A caption here turns on the running line-number column in GetRenderHtml.
                    if (rTD["idcolcnname"].ToString().Trim() != "")
                        XBizDataIDColCNName = rTD["idcolcnname"].ToString().Trim();
                }
                #endregion

                #region 读取业务表
                // getFormattedSchemaTable supplies one row per column. The code reads columnname,
                // sumcol, avgcol, hidecol, IsKey, isindic, CNNAME, DATAFORMAT, COLEXP,
                // PresumedECODataType, NumericPrecision and NumericScale from those rows.
                ADClass2 adClass = new ADClass2();

                // 读业务表的架构
                XBizDataSchema = adClass.getFormattedSchemaTable(xbizName);

                // Fresh lists are stored before the loop. The loop then adds to the Session-held
                // instances through the getters.
                XBizDataColumns = new List<string>();
                XBizSumColumns = new List<string>();
                XBizAvgColumns = new List<string>();
                XBizHideColumns = new List<string>();
                XBizDataKeyColumns = new List<string>();
                XBizDataKeyOrderByString = "";
                XBizCustomBuildInCols = new List<string>();
                // 确定字段列表
                foreach (DataRow r in XBizDataSchema.Rows)
                {
                    // XBizDataColumns keeps schema order, which becomes the select order and the
                    // display order.
                    string colname = r["columnname"].ToString();
                    XBizDataColumns.Add(colname);
                    // sumcol and avgcol go through Convert.ToInt32 without a DBNull check, while
                    // hidecol tolerates DBNull and counts any non-zero value as hidden.
                    if (Convert.ToInt32(r["sumcol"]) == 1)
                        XBizSumColumns.Add(colname);
                    if (Convert.ToInt32(r["avgcol"]) == 1)
                        XBizAvgColumns.Add(colname);
                    if (r["hidecol"] != DBNull.Value && int.Parse(r["hidecol"].ToString()) != 0)
                        XBizHideColumns.Add(colname);
                    // Key columns are gathered in schema order, so "a.K1,a.K2" follows the schema
                    // sequence.
                    if ((bool)r["IsKey"])
                    {
                        XBizDataKeyColumns.Add(colname);
                        if (XBizDataKeyOrderByString == "")
                            XBizDataKeyOrderByString = "a." + colname;
                        else
                            XBizDataKeyOrderByString += ",a." + colname;
                    }
                    // A built-in column is shown only when it is listed in buildInCols and flagged
                    // with isindic = 1.
                    if (buildInCols.Contains(colname) && Convert.ToInt32(r["isindic"]) == 1)
                        XBizCustomBuildInCols.Add(colname);
                }

                // Without a key column there is no default order and no per-row filter for
                // computed columns, so the page stops with a message.
                if (XBizDataKeyOrderByString == "")
                {
                    NewAssistant.ClearResponseAndShowMsg(base.Response, "找不到主键信息。");
                    return;
                }

                // This call also fills colsInResultDataTable as a side effect. An empty select
                // list means no column qualified.
                string sel = getSelCols(false);
                if (sel == "")
                {
                    NewAssistant.ClearResponseAndShowMsg(base.Response, "找不到可以显示的字段。");
                    return;
                }
                #endregion
            }
            catch (ThreadAbortException)
            { }
            catch (Exception x)
            {
                // The exception message is written to the response. Control then continues to
                // BindBizData after the try block.
                NewAssistant.ClearResponseAndShowError(base.Response, x.Message);
            }
            // The first view always asks for page 1. The return statements above skip this call
            // when the schema checks fail.
            BindBizData(1);
        }
    }

    /// <summary>
    /// A null argument becomes "" through concatenation. Blank or unparseable text yields MinValue,
    /// meaning no bound. Parsing follows the current culture.
    /// </summary>
    private DateTime getdtfromarg(string s)
    {
        s += "";
        s = s.Trim();
        if (s == "")
            return DateTime.MinValue;
        DateTime val;
        if (DateTime.TryParse(s, out val))
            return val;
        else
            return DateTime.MinValue;
    }

    #region 绑定业务数据表显示

    /// <summary>
    /// Export is disabled first, so any failure below leaves it disabled. constructXBizSqlStrings
    /// must run before the parameters are built, because v_sql reads XBizLastSql.
    /// </summary>
    private void BindBizData(int pageNumber)
    {
        try
        {
            lnkbtnExport.Enabled = false;
            constructXBizSqlStrings();

            DbParameter pSQL = _dbHelper.CreateParameter("v_sql", norviNiaDataType.String, XBizLastSql);
            // Oracle receives a null column list and other databases receive "*".
            DbParameter pcolNames = _dbHelper.CreateParameter("v_colNames", norviNiaDataType.String, _dbHelper.DatabaseType == norviNiaDatabaseType.Oracle ? null : "*");
            DbParameter porderBy = _dbHelper.CreateParameter("v_orderBy", norviNiaDataType.String, XBizDataOrderBy);
            // The page number is InputOutput. The stored procedure's returned value, not the
            // requested one, becomes CurrentPageNumber.
            DbParameter ppageNumber = _dbHelper.CreateParameter("v_pageNumber", norviNiaDataType.Int32, pageNumber, ParameterDirection.InputOutput);
            DbParameter ppageSize = _dbHelper.CreateParameter("v_pageSize", norviNiaDataType.Int32, pageSize);
            DbParameter ptotalRecordCount = _dbHelper.CreateParameter("v_totalRecordCount", norviNiaDataType.Int32, null, ParameterDirection.Output);
            DbParameter prefCur = _dbHelper.CreateParameter("v_refCur", norviNiaDataType.Cursor, null, ParameterDirection.Output);

            DataSet ds;
            // Oracle calls the package-qualified name, and SQL Server calls an underscore-joined
            // procedure of the same role.
            string spName = "PKG_PUBLIC.GetPagedRecordSet";
            if (_dbHelper.DatabaseType == norviNiaDatabaseType.SqlServer)
                spName = "PKG_PUBLIC_GetPagedRecordSet";
            ds = _dbHelper.ExecuteSPDataSet(spName, new DbParameter[] { pSQL, pcolNames, porderBy, ppageNumber, ppageSize, ptotalRecordCount, prefCur }, true);

            // The output parameters are read after execution. GetRenderHtml below depends on
            // CurrentPageNumber and TotalRecordCount already holding these values.
            CurrentPageNumber = Convert.ToInt32(_dbHelper.GetParameterValue(ppageNumber));
            TotalRecordCount = Convert.ToInt32(_dbHelper.GetParameterValue(ptotalRecordCount));
            // Uses colsInResultDataTable as left by the last getSelCols call in
            // constructXBizSqlStrings. Both calls add the same columns.
            dsHtmlString = GetRenderHtml(ds.Tables[0]);

            NewAssistant.RefreshPageButtons(TotalRecordCount, CurrentPageNumber, PageCount,
                lbPageTip, txtGoToPage, imgbtnFirstPage, imgbtnPriorPage, imgbtnNextPage, imgbtnLastPage, imgbtnGotoPage);

            // The client click is blocked by default. With records, it calls onexport and passes
            // the total count.
            lnkbtnExport.OnClientClick = "return false";
            if (TotalRecordCount > 0)
            {
                lnkbtnExport.Enabled = true;
                lnkbtnExport.OnClientClick = string.Format("return onexport({0})", TotalRecordCount);
            }
        }
        catch (ThreadAbortException)
        { }
        catch (Exception x)
        {
            // Any failure replaces the grid with the message, shown as text inside an error span.
            dsHtmlString = string.Format(NewAssistant.HtmlFmtErrorSpan10pt, NewAssistant.ReplaceForInnerText(x.Message));
        }
    }

    /// <summary>
    /// Builds the table as a string in three parts: a header row, one row per returned record, and
    /// the average and total rows on the last page. descInCols records the column behind each
    /// header cell, with "" for the line-number column, so the summary rows line up with the
    /// headers.
    /// </summary>
    private string GetRenderHtml(DataTable dataTable)
    {
        string html = "";
        html += "<table class=\"dsTable2\" border=\"0\" cellpadding=\"4\" cellspacing=\"0\">";
        html += "<tr class=\"dsRowHead\">";

        List<string> descInCols = new List<string>();

        // 无数据行时也要显示的描述行
        #region 输出描述行
        if (XBizDataIDColCNName != "")
        {
            // This leading cell pairs with the "" entry in descInCols. The summary rows use that
            // entry to print their label.
            html += string.Format("<td class=\"dsCellHead\" style=\"width: 40px;\" nowrap>{0}</td>", NewAssistant.ReplaceForInnerText(XBizDataIDColCNName));
            descInCols.Add("");
        }

        List<string> orderByDesc = XBizDataCustomOrderByList;
        for (int i = 0; i < colsInResultDataTable.Count; i++)
        {
            string colname = colsInResultDataTable[i];
            // Key columns are selected even when they are built-in (see getSelCols), but they are
            // shown only if chosen through isindic.
            if (buildInCols.Contains(colname) && !XBizCustomBuildInCols.Contains(colname))
                continue;

            if (XBizHideColumns.Contains(colname))
                continue;
            string colCaption = "";
            // Adds ↑ or ↓ to the caption when the normalised custom order names the column.
            if (orderByDesc.Contains(colname + " ASC"))
                colCaption = "↑";
            else if (orderByDesc.Contains(colname + " DESC"))
                colCaption = "↓";

            html += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", colCaption + getBizColCNName(colname));
            descInCols.Add(colname);
        }
        html += "</tr>";
        #endregion


        ADClass2 adClass = new ADClass2();

        // 取每一数据行
        int lineNumber = (CurrentPageNumber - 1) * pageSize + 1;
        // The line number continues across pages: on page 3 with pageSize 10, the first row shows
        // 21.
        for (int i = 0; i < dataTable.Rows.Count; i++)
        {
            string oddEven = "";    // 数据行表格、单元格的样式名后缀：偶数行为 "Alt"；奇数行为 "" 空。
            // Even row indices use the plain style and odd ones the "Alt" style.
            if (i % 2 != 0) // 一般处理：偶数行为 0；奇数行为 1
                oddEven = "Alt";
            html += string.Format("<tr class=\"dsRow{0}\" onmouseover=\"currentClassName=this.className;this.className='dsRowMouseOver';\" onmouseout=\"this.className=currentClassName;\">", oddEven);

            if (XBizDataIDColCNName != "")
            {
                html += string.Format("<td class=\"dsCell{0}\">{1}</td>", oddEven, lineNumber++);
            }

            #region 输出数据行
            // 数据有关记录的主键
            string recordPKFilter = null;

            // recordPKFilter is computed lazily once per row, at the first computed column. Null
            // means not yet computed, and "" means it failed.
            for (int j = 0; j < colsInResultDataTable.Count; j++)
            {
                string colname = colsInResultDataTable[j];
                if (buildInCols.Contains(colname) && !XBizCustomBuildInCols.Contains(colname))
                    continue;

                if (XBizHideColumns.Contains(colname))
                    continue;

                string colcnname = getBizColCNName(colname);
                string coldatafmt = getBizColDataFmt(colname);
                object oValue;
                string stringValue;
                // Computed columns are not in the paging SQL, so they are missing from dataTable
                // and start empty. Their value comes from a per-row scalar query below.
                if (dataTable.Columns.Contains(colname))
                {
                    oValue = dataTable.Rows[i][colname];
                    stringValue = oValue.ToString().Trim();
                }
                else
                {
                    oValue = "";
                    stringValue = "";
                }
                string strPreServe20 = "";
                // Values over 40 bytes under Encoding.Default get a one-line preview, with line
                // breaks and tabs flattened, cut by CutStringByByteLen and ending in an ellipsis.
                if (stringValue != ""
                    && Encoding.Default.GetByteCount(stringValue) > 40) // 小于20个汉字或者40个半角不必进行欢场处理
                    strPreServe20 = BaseHelper.CutStringByByteLen(
                        stringValue.Replace("\r\n", " ").Replace("\r", " ").Replace("\n", " ").Replace("\t", " ").Trim(), 20, 20, "…");


                // 输出显示的值
                string colval = "";
                string colprompt = "";

                // 若为内置字段
                if (buildInCols.Contains(colname))
                {
                    try
                    {
                        // Built-in values are formatted by ADClass2 using the column's DATAFORMAT.
                        // On failure, the prompt is set and the raw value is shown with it.
                        colval = adClass.GetBuildInColumnValueString(colname, oValue, coldatafmt);// 已经格式化过了
                    }
                    catch
                    {
                        colprompt = "内置字段格式化错误";
                    }
                }
                else
                {
                    // Columns without an expression display their stored value as is.
                    string colexp = getBizColExp(colname);
                    if (colexp == "")
                        colval = stringValue;
                    else
                    {
                        // The key filter is built once per row and reused by every computed column
                        // of that row.
                        if (recordPKFilter == null)
                        {
                            try
                            {
                                recordPKFilter = getBizPKFilter(dataTable.Rows[i]);
                            }
                            catch (Exception x)
                            {
                                recordPKFilter = "";
                                colprompt = "计算错误:" + NewAssistant.ReplaceForInnerText(x.Message);
                            }
                        }
                        // A failed key filter leaves this cell with an error prompt instead of a
                        // value.
                        if (recordPKFilter == "")
                        {
                            if (colprompt == "")
                                colprompt = "计算错误:无主键";
                        }
                        else
                        {
                            try
                            {
                                // Runs one scalar query per computed cell. With 10 rows and 2
                                // computed columns, that is 20 extra queries per page. The alias
                                // "a" lets expressions refer to a.COLUMN. A null result shows as
                                // empty.
                                string sqlGetColExpValue = string.Format("select {0} from {1} a where {2}",
                                    colexp, xbizName, recordPKFilter);
                                object objTemp = _dbHelper.ExecuteScalar(sqlGetColExpValue);
                                if (objTemp == null)
                                    stringValue = "";
                                else
                                    stringValue = objTemp.ToString();
                                colval = stringValue;
                            }
                            catch (Exception x)
                            {
                                colprompt = "计算错误:" + NewAssistant.ReplaceForInnerText(x.Message);
                            }
                        }
                    }
                    // 若有数据且制定了格式化信息
                    if (stringValue != "" && coldatafmt.Length >= 2 && colprompt == "")
                    {
                        // Formatting applies only to non-empty values with a format of at least
                        // two characters and no earlier error. A null result marks a formatting
                        // failure.
                        colval = adClass.formatXBizColVal(stringValue, oValue, coldatafmt);
                        if (colval == null)
                            colprompt = "格式化错误";
                        else if (coldatafmt.ToUpper().StartsWith("S"))
                        {
                            // 当格式化结果是字符时…
                            strPreServe20 = "";
                            // For formats starting with "S", the formatted text replaces the raw
                            // value, so the preview is recomputed from it.
                            if (colval != ""
                                && Encoding.Default.GetByteCount(colval) > 40) // 小于20个汉字或者40个半角不必进行欢场处理
                                strPreServe20 = BaseHelper.CutStringByByteLen(
                                    colval.Replace("\r\n", " ").Replace("\r", " ").Replace("\n", " ").Replace("\t", " ").Trim(), 20, 20, "…");
                        }
                    }
                }
                // With no error: empty becomes a non-breaking space; a long value becomes a link
                // plus a hidden textarea with the full text; anything else is HTML-escaped with
                // CRLF turned into <br />.
                if (colprompt == "")
                {
                    if (colval == "")
                        colval = "&nbsp;";
                    else if (strPreServe20 != "")
                    {
                        // The textarea id is column name plus row index, such as "REMARK_3". The
                        // index restarts on each page, which is enough because one render holds
                        // only one page.
                        string formtstr = "<a href=\"javascript:wkcomm_viewvaluebyid('查看【{0}】', '{1}_{2}');\" title=\"点击查看【{0}】\">{3}</a>";
                        formtstr += "<textarea id=\"{1}_{2}\" style=\"display: none;\">{4}</textarea>";
                        colval = string.Format(formtstr,
                            colcnname, colname, i, NewAssistant.ReplaceForInnerText(strPreServe20), NewAssistant.ReplaceForInnerText(colval));
                    }
                    else
                        colval = NewAssistant.ReplaceForInnerText(colval).Replace("\r\n", "<br />"); ;
                }
                else
                {
                    // With an error, the raw value or its preview is shown, followed by the prompt
                    // in red brackets.
                    colval = "";
                    if (stringValue != "")
                    {
                        if (strPreServe20 == "")
                            colval = NewAssistant.ReplaceForInnerText(stringValue).Replace("\r\n", "<br />");
                        else
                            colval = NewAssistant.ReplaceForInnerText(strPreServe20);
                    }
                    colval = string.Format("{0}<span style=\"font-size: 9pt; color: red;\">[{1}]</span>", colval, colprompt);
                }
                html += string.Format("<td class=\"dsCell{0}\">{1}</td>", oddEven, colval);
            }
            #endregion
            html += "</tr>";
        }


        #region 汇总行
        // Summary rows are drawn only on the last page, only when a sum/average query exists, and
        // only when records exist. The query covers every filtered record, not just the page.
        if (XBizLastSql_SumAvg != "" && TotalRecordCount > 0 && CurrentPageNumber == PageCount)
        {
            string oddEven = "";    // 汇总行样式名后缀：偶数行为 "Alt"；奇数行为 "" 空。
            // The summary rows continue the alternation: after 5 data rows, an odd count, they
            // take the "Alt" style.
            if (dataTable.Rows.Count % 2 != 0) // 一般处理：偶数行为 0；奇数行为 1
                oddEven = "Alt";
            try
            {
                DataTable dtSumAvg = _dbHelper.ExecuteDataSet(XBizLastSql_SumAvg).Tables[0];
                if (dtSumAvg.Rows.Count > 0)
                {
                    #region 平均行
                    // The average row comes before the total row, and each appears only when its
                    // column list is non-empty.
                    if (XBizAvgColumns.Count > 0)
                    {
                        html += string.Format("<tr class=\"dsRow{0}\" onmouseover=\"currentClassName=this.className;this.className='dsRowMouseOver';\" onmouseout=\"this.className=currentClassName;\">", oddEven);

                        DataRow r = dtSumAvg.Rows[0];
                        // Walks descInCols so each cell sits under its header. The first cell
                        // prints the label when it is the line-number column or has no aggregate.
                        // Otherwise it prints its value, and no label appears.
                        for (int i = 0; i < descInCols.Count; i++)
                        {
                            string colname = descInCols[i];
                            // The "_AVG" suffix matches the alias getSumAvgCols gives each average
                            // item.
                            string colname_avg = colname + "_AVG";
                            Boolean colexist = dtSumAvg.Columns.Contains(colname_avg);
                            if (i == 0)
                            {
                                if (colname == "" || !colexist)
                                {
                                    html += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "平均");
                                    continue;
                                }

                            }
                            if (!colexist)
                                html += string.Format("<td class=\"dsCell{0}\">{1}</td>", oddEven, "&nbsp;");
                            else
                            {
                                // Averages use the column's DATAFORMAT. On failure, the raw number
                                // is shown with a red marker.
                                string colval_stringvalue = r[colname_avg].ToString();
                                string coldatafmt = getBizColDataFmt(colname);
                                string colval_formatted = colval_stringvalue;
                                if (colval_stringvalue != "" && coldatafmt.Length >= 2)
                                {
                                    colval_formatted = adClass.formatXBizColVal(colval_stringvalue, r[colname_avg], coldatafmt);
                                    if (colval_formatted == null)
                                        colval_formatted = string.Format("{0}<span style=\"font-size: 9pt; color: red;\">[格式化错误]</span>", colval_stringvalue);
                                }
                                html += string.Format("<td class=\"dsCell{0}\">{1}</td>", oddEven, colval_formatted == "" ? "&nbsp;" : colval_formatted);
                            }
                        }
                        html += "</tr>";
                    }
                    #endregion

                    #region 合计行
                    if (XBizSumColumns.Count > 0)
                    {
                        html += string.Format("<tr class=\"dsRow{0}\" onmouseover=\"currentClassName=this.className;this.className='dsRowMouseOver';\" onmouseout=\"this.className=currentClassName;\">", oddEven);

                        DataRow r = dtSumAvg.Rows[0];
                        for (int i = 0; i < descInCols.Count; i++)
                        {
                            string colname = descInCols[i];
                            // The "_SUM" suffix matches the sum aliases, and formatting follows
                            // the same rule as the average row.
                            string colname_sum = colname + "_SUM";
                            Boolean colexist = dtSumAvg.Columns.Contains(colname_sum);
                            if (i == 0)
                            {
                                if (colname == "" || !colexist)
                                {
                                    html += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "合计");
                                    continue;
                                }

                            }
                            if (!colexist)
                                html += string.Format("<td class=\"dsCell{0}\">{1}</td>", oddEven, "&nbsp;");
                            else
                            {
                                string colval_stringvalue = r[colname_sum].ToString();
                                string coldatafmt = getBizColDataFmt(colname);
                                string colval_formatted = colval_stringvalue;
                                if (colval_stringvalue != "" && coldatafmt.Length >= 2)
                                {
                                    colval_formatted = adClass.formatXBizColVal(colval_stringvalue, r[colname_sum], coldatafmt);
                                    if (colval_formatted == null)
                                        colval_formatted = string.Format("{0}<span style=\"font-size: 9pt; color: red;\">[格式化错误]</span>", colval_stringvalue);
                                }
                                html += string.Format("<td class=\"dsCell{0}\">{1}</td>", oddEven, colval_formatted == "" ? "&nbsp;" : colval_formatted);
                            }
                        }
                        html += "</tr>";
                    }
                    #endregion
                }
            }
            catch (Exception x)
            {
                // Any failure of the summary query adds one row spanning all header columns with
                // the message, and the grid stays intact.
                html += string.Format("<tr class=\"dsRow{0}\" onmouseover=\"currentClassName=this.className;this.className='dsRowMouseOver';\" onmouseout=\"this.className=currentClassName;\">", oddEven);
                html += string.Format("<td class=\"dsCell{0}\" colspan=\"{1}\"><span style=\"font-size: 9pt; color: red;\">汇总出错：{2}</span></td>",
                    oddEven, descInCols.Count, NewAssistant.ReplaceForInnerText(x.Message));
                html += "</tr>";

            }
        }
        #endregion

        html += "</table>";

        return html;
    }
    /// <summary> 构造相关业务数据的SQL语句 </summary>
    private void constructXBizSqlStrings()
    {
        // Builds three variants of one query from the same FROM and WHERE. The page SQL selects
        // plain columns, the export SQL also selects expressions, and the sum/average SQL selects
        // aggregates.
        string selColsSql = getSelCols(false);
        string selColsSqlForExport = getSelCols(true);
        string sumAvgColsSql = getSumAvgCols();
        string filterSql = getFilters();

        string XBizSql;
        string XBizSql_ForExport = "";
        string XBizSql_SumAvgCols = "";


        // Filter type 1 filters by department. The root department adds no department condition,
        // so the filter text is joined with "where" instead of "and".
        if (filterType == 1)
        {
            if (filterOID == PublicAssistant.RootDeptOID)
            {
                string sqlFmt = "select {0} from {1} a";
                XBizSql = string.Format(sqlFmt, selColsSql, xbizName);
                if (filterSql.Length > 0)
                    XBizSql += " where " + filterSql;
                XBizSql_ForExport = string.Format(sqlFmt, selColsSqlForExport, xbizName);
                if (filterSql.Length > 0)
                    XBizSql_ForExport += " where " + filterSql;
                if (sumAvgColsSql != "")
                {
                    XBizSql_SumAvgCols = string.Format(sqlFmt, sumAvgColsSql, xbizName);
                    if (filterSql.Length > 0)
                        XBizSql_SumAvgCols += " where " + filterSql;
                }
            }
            else
            {
                // For other departments, the table is joined to the department's subtree on
                // POSTDEPTOID. Oracle walks it with CONNECT BY from eng_department; SQL Server
                // calls a tree function.
                string sqlFmt = "select {0} from {1} a, (";
                if (_dbHelper.DatabaseType == norviNiaDatabaseType.Oracle)
                    sqlFmt += "select oid from eng_department connect by prior oid = parentoid start with oid = {2}";
                else
                    sqlFmt += "select oid from dbo.PKG_CON_COMMON_msfunGetDeptTree({2}, 2, 1)";
                sqlFmt += ") b ";
                sqlFmt += " where a.POSTDEPTOID = b.oid";
                // For example, with selected columns "a.ID, a.NAME" this yields "select a.ID,
                // a.NAME from T a, (select oid ...) b  where a.POSTDEPTOID = b.oid", followed by "
                // and " plus the filters.
                XBizSql = string.Format(sqlFmt, selColsSql, xbizName, filterOID);
                if (filterSql.Length > 0)
                    XBizSql += " and " + filterSql;
                XBizSql_ForExport = string.Format(sqlFmt, selColsSqlForExport, xbizName, filterOID);
                if (filterSql.Length > 0)
                    XBizSql_ForExport += " and " + filterSql;
                if (sumAvgColsSql != "")
                {
                    XBizSql_SumAvgCols = string.Format(sqlFmt, sumAvgColsSql, xbizName, filterOID);
                    if (filterSql.Length > 0)
                        XBizSql_SumAvgCols += " and " + filterSql;

                }
            }
        }
        else
        {
            // Any other filter type limits records to the creator whose OID equals filterOID.
            string sqlFmt = "select {0} from {1} a where a.CREATOROID = {2}";
            XBizSql = string.Format(sqlFmt, selColsSql, xbizName, filterOID);
            if (filterSql.Length > 0)
                XBizSql += " and " + filterSql;
            XBizSql_ForExport = string.Format(sqlFmt, selColsSqlForExport, xbizName, filterOID);
            if (filterSql.Length > 0)
                XBizSql_ForExport += " and " + filterSql;
            if (sumAvgColsSql != "")
            {
                XBizSql_SumAvgCols = string.Format(sqlFmt, sumAvgColsSql, xbizName, filterOID);
                if (filterSql.Length > 0)
                    XBizSql_SumAvgCols += " and " + filterSql;

            }
        }

        // The strings are stored in Session for later use by the export and summary steps. The
        // sum/average query is stored only when non-empty; first load resets it, so an empty one
        // leaves "".
        XBizLastSql = XBizSql;
        XBizLastSql_Export = XBizSql_ForExport;
        if (XBizSql_SumAvgCols != "")
            XBizLastSql_SumAvg = XBizSql_SumAvgCols;
    }

    /// <summary>
    /// Joins the state, time, row and custom conditions, each wrapped in parentheses. For example,
    /// "a.STATE = 2" and "a.CREATETIME &gt;= X" give "(a.STATE = 2) and (a.CREATETIME &gt;= X)".
    /// </summary>
    private string getFilters()
    {
        string fs = appendFilters("", getStateFilter());
        fs = appendFilters(fs, getTimeFilter());
        // The row filter is skipped only when lmtrows is exactly "0". A missing lmtrows still
        // applies it.
        if (Request.QueryString["lmtrows"] != "0" && XBizTableRowFilter != "")
            fs = appendFilters(fs, XBizTableRowFilter);
        fs = appendFilters(fs, XBizCustomFilters);
        return fs;
    }
    /// <summary>
    /// Empty sides are dropped, so no "()" ever appears. Two non-empty sides are ANDed inside
    /// parentheses, which keeps OR inside a side grouped.
    /// </summary>
    private string appendFilters(string f1, string f2)
    {
        if (f1 == "" && f2 == "")
            return "";
        if (f1 == "")
            return f2;
        if (f2 == "")
            return f1;
        return "(" + f1 + ") and (" + f2 + ")";
    }
    /// <summary> 据当前状态确定过滤语句 </summary>
    private string getStateFilter()
    {
        // For either table type, state 0 adds no condition, 1 means STATE = 2 and 2 means STATE =
        // 10.
        string statefilter;

        if (xbizType == 0)
        {
            if (dataState == 0)
                statefilter = "";
            else if (dataState == 1)
                statefilter = "a.STATE = 2";
            else
                statefilter = "a.STATE = 10";
        }
        else
        {
            if (dataState == 0)
                statefilter = "";
            else if (dataState == 1)
                statefilter = "a.STATE = 2";
            else
                statefilter = "a.STATE = 10";
        }
        return statefilter;
    }

    /// <summary> 据时间过滤条件确定过滤语句 </summary>
    private string getTimeFilter()
    {
        // Both bounds are inclusive on CREATETIME. The literals come from GetStringToDateTimeExp
        // for the current database type.
        string timeFilter = "";
        if (xbizType == 0)
        {
            if (startTime != DateTime.MinValue)
                timeFilter = "a.CREATETIME >= " + PublicAssistant.GetStringToDateTimeExp(_dbHelper, startTime);
            if (endTime != DateTime.MinValue)
            {
                if (timeFilter == "")
                    timeFilter = "a.CREATETIME <= " + PublicAssistant.GetStringToDateTimeExp(_dbHelper, endTime);
                else
                    timeFilter += " and a.CREATETIME <= " + PublicAssistant.GetStringToDateTimeExp(_dbHelper, endTime);
            }
        }
        else
        {
            if (startTime != DateTime.MinValue)
                timeFilter = "a.CREATETIME >= " + PublicAssistant.GetStringToDateTimeExp(_dbHelper, startTime);
            if (endTime != DateTime.MinValue)
            {
                if (timeFilter == "")
                    timeFilter = "a.CREATETIME <= " + PublicAssistant.GetStringToDateTimeExp(_dbHelper, endTime);
                else
                    timeFilter += " and a.CREATETIME <= " + PublicAssistant.GetStringToDateTimeExp(_dbHelper, endTime);
            }
        }
        return timeFilter;
    }

    /// <summary> 据业务表架构获得要选择的字段语句列表 </summary>
    /// <param name="allowSelectExpression"> 是否用计算表达式 </param>
    private string getSelCols(bool allowSelectExpression)
    {
        // Clears and refills colsInResultDataTable each call. Built-in columns are kept only when
        // they are keys or chosen. Every kept column is listed there even when its expression is
        // left out of the select.
        colsInResultDataTable.Clear();
        string selList = "";
        foreach (string colName in XBizDataColumns)
        {
            if (buildInCols.Contains(colName) && !XBizDataKeyColumns.Contains(colName) && !XBizCustomBuildInCols.Contains(colName))
                continue;
            colsInResultDataTable.Add(colName);
            string colExp = getBizColExp(colName);
            // For example, with ID, NAME and TOTAL ("a.QTY*a.PRICE"): false gives "a.ID, a.NAME",
            // and true gives "a.ID, a.NAME, (a.QTY*a.PRICE) as TOTAL".
            if (colExp == "")
            {
                if (selList == "")
                    selList = string.Format("a.{0}", colName);
                else
                    selList += string.Format(", a.{0}", colName);
            }
            else if (allowSelectExpression)
            {
                if (selList == "")
                    selList = string.Format("({0}) as {1}", colExp, colName);
                else
                    selList += string.Format(", ({0}) as {1}", colExp, colName);
            }
        }
        return selList;
    }
    private string getSumAvgCols()
    {
        // No sum or average columns means no summary query, and constructXBizSqlStrings then
        // stores nothing.
        if (XBizSumColumns.Count == 0 && XBizAvgColumns.Count == 0)
            return "";
        string selList = "";
        foreach (string colName in XBizSumColumns)
        {
            // Hidden columns get no aggregate, so their summary cells show a blank.
            if (XBizHideColumns.Contains(colName))
                continue;

            // Computed columns are aggregated over their expression, and plain ones over
            // "a.COLUMN".
            string colExp = getBizColExp(colName);
            if (colExp == "")
                colExp = "a." + colName;

            if (selList == "")
                selList = string.Format("sum({0}) as {1}_SUM", colExp, colName);
            else
                selList += string.Format(", sum({0}) as {1}_SUM", colExp, colName);
        }
        foreach (string colName in XBizAvgColumns)
        {
            if (XBizHideColumns.Contains(colName))
                continue;

            string colExp = getBizColExp(colName);
            if (colExp == "")
                colExp = "a." + colName;

            // Averages of numeric columns are rounded one place finer than the column scale. With
            // precision 10 and scale 2, Oracle gets round(avg(x), 3), and SQL Server gets
            // convert(numeric(11, 3), round(avg(x), 3)). Columns without a usable precision get
            // plain avg.
            int colPrecision = getBizColNumericPrecision(colName);
            if (colPrecision > 0)
            {
                int colScale = getBizColNumericScale(colName);
                if (_dbHelper.DatabaseType == norviNiaDatabaseType.Oracle)
                    colExp = string.Format("round(avg({0}), {1})", colExp, colScale + 1);
                else
                    colExp = string.Format("convert(numeric({0}, {1}), round(avg({2}), {1}))", colPrecision + 1, colScale + 1, colExp);
            }
            else
                colExp = string.Format("avg({0})", colExp);

            if (selList == "")
                selList = string.Format("{0} as {1}_AVG", colExp, colName);
            else
                selList += string.Format(", {0} as {1}_AVG", colExp, colName);
        }
        return selList;
    }

    /// <summary> 据业务表架构获得字段的类型 </summary>
    private norviNiaDataType getBizColECOType(string colName)
    {
        // Looks the column up with DataTable.Select and throws when the column or its type is
        // missing. getBizPKFilter passes that error on to the cell prompt.
        DataRow[] rs = XBizDataSchema.Select(string.Format("columnname = '{0}'", colName));
        if (rs.Length == 0)
            throw new Exception(string.Format("找不到字段 {0}.{1} 的数据类型。", xbizName, colName));
        if (rs[0]["PresumedECODataType"] == DBNull.Value)
            throw new Exception(string.Format("系统不支持字段 {0}.{1} 的数据类型。", xbizName, colName));
        return (norviNiaDataType)rs[0]["PresumedECODataType"];
    }
    /// <summary> 据业务表架构获得字段的格式化信息 </summary>
    private string getBizColDataFmt(string colName)
    {
        // An unknown column has no format, and callers then skip formatting because the length is
        // under 2.
        DataRow[] rs = XBizDataSchema.Select(string.Format("columnname = '{0}'", colName));
        if (rs.Length == 0)
            return "";
        return rs[0]["DATAFORMAT"].ToString().Trim();
    }



    /// <summary> 据业务表架构获得字段的中文标签 </summary>
    private string getBizColCNName(string colName)
    {
        // Falls back to the column name when CNNAME is empty or the column is not in the schema.
        string colCNName = "";
        DataRow[] rs = XBizDataSchema.Select(string.Format("columnname = '{0}'", colName));
        if (rs.Length > 0)
            colCNName = rs[0]["CNNAME"].ToString().Trim();
        if (colCNName == "")
            colCNName = colName;
        return colCNName;
    }
    /// <summary> 据业务表架构获取字段的计算表达式 </summary>
    private string getBizColExp(string colName)
    {
        // Returns "" for unknown columns, which getSelCols and GetRenderHtml treat as a plain
        // stored column.
        DataRow[] rs = XBizDataSchema.Select(string.Format("columnname = '{0}'", colName));
        if (rs.Length == 0)
            return "";
        return rs[0]["COLEXP"].ToString().Trim();
    }
    /// <summary> 据业务表架构获取字段的NumericPrecision值（非ECO小数类型/没找到/DBNull/大于等于255/小于等于0，返回-1） </summary>
    private int getBizColNumericPrecision(string colName)
    {
        // Returns a usable precision of 1 to 254 only for Numeric columns. Any other case returns
        // -1, which makes getSumAvgCols use plain avg.
        DataRow[] rs = XBizDataSchema.Select(string.Format("columnname = '{0}'", colName));
        if (rs.Length == 0 || (norviNiaDataType)rs[0]["PresumedECODataType"] != norviNiaDataType.Numeric
            || rs[0]["NumericPrecision"] == DBNull.Value)
            return -1;
        int ret = Convert.ToInt32(rs[0]["NumericPrecision"]);
        if (ret <= 0 || ret >= 255)
            return -1;
        return ret;
    }
    /// <summary> 据业务表架构获取字段的NumericScale值（非ECO小数类型/没找到/DBNull返回-1；大于等于255/小于0，返回0） </summary>
    private int getBizColNumericScale(string colName)
    {
        // A DBNull scale gives -1, so rounding goes to 0 places. An out-of-range scale gives 0, so
        // rounding goes to 1 place.
        DataRow[] rs = XBizDataSchema.Select(string.Format("columnname = '{0}'", colName));
        if (rs.Length == 0 || (norviNiaDataType)rs[0]["PresumedECODataType"] != norviNiaDataType.Numeric
            || rs[0]["NumericScale"] == DBNull.Value)
            return -1;
        int ret = Convert.ToInt32(rs[0]["NumericScale"]);
        if (ret < 0 || ret >= 255)
            return 0;
        return ret;
    }

    /// <summary> 据业务表架构生成记录过滤器语句 (要根据当前记录主键信息) </summary>
    private string getBizPKFilter(DataRow row)
    {
        // ANDs one equality per key column. For example, ID 7 and CODE "O'Neil" give "a.ID = 7 and
        // a.CODE = 'O''Neil'". An empty key value, including DBNull, throws. Dates use the
        // database literal, and other types use their text form.
        string filter = "";
        foreach (string colName in XBizDataKeyColumns)
        {
            string strValueFmt = row[colName].ToString();
            if (strValueFmt == "")
                throw new Exception(string.Format("主键({0})为空", colName));

            norviNiaDataType colType = getBizColECOType(colName);
            if (colType == norviNiaDataType.DateTime)
                strValueFmt = PublicAssistant.GetStringToDateTimeExp(_dbHelper, (DateTime)row[colName]);
            else if (colType == norviNiaDataType.String)
                strValueFmt = "'" + strValueFmt.Replace("'", "''") + "'";
            if (filter == "")
                filter = string.Format("a.{0} = {1}", colName, strValueFmt);
            else
                filter += string.Format(" and a.{0} = {1}", colName, strValueFmt);
        }
        return filter;
    }
    #endregion

    /// <summary>
    /// Moves relative to CurrentPageNumber. No clamping happens here: "previous" on page 1 sends 0,
    /// and unparseable "goto" text sends 0. The page the stored procedure returns becomes the
    /// current page.
    /// </summary>
    protected void btnPageButton_Click(object sender, ImageClickEventArgs e)
    {
        string btnCmd = "";
        if (sender != null && sender is IButtonControl)
            btnCmd = ((IButtonControl)sender).CommandArgument + "";
        btnCmd = btnCmd.Trim().ToLower();
        // A sender without a command argument is treated as "first".
        if (btnCmd == "")
            btnCmd = "first";


        int pageNumber = CurrentPageNumber;

        switch (btnCmd)
        {
            case "first":
                pageNumber = 1;
                break;
            case "previous":
                pageNumber = pageNumber - 1;
                break;
            case "next":
                pageNumber = pageNumber + 1;
                break;
            case "last":
                pageNumber = PageCount;
                break;
            case "goto":
                int.TryParse(txtGoToPage.Text, out pageNumber);
                break;
        }
        BindBizData(pageNumber);
    }

    /// <summary>
    /// Highlights the filter link while XBizCustomFilters holds a condition, then reruns the query
    /// from page 1.
    /// </summary>
    protected void lnkbtnFilters_Click(object sender, EventArgs e)
    {
        if (XBizCustomFilters == "")
            lnkbtnFilters.CssClass = "";
        else
            lnkbtnFilters.CssClass = "red_nor";
        BindBizData(1);
    }

    /// <summary>
    /// Reruns from page 1 with whatever XBizDataCustomOrderBy now holds. XBizDataOrderBy adds the
    /// tie-breakers.
    /// </summary>
    protected void lnkbtnSort_Click(object sender, EventArgs e)
    {
        BindBizData(1);
    }
}
