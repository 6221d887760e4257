/*
 * Lets a user search the viewable data tables of one catalog by creation-time range and by text in
 * key string columns, then page through and sort the hits of one table. Page_Load reads the
 * catalog from the query string and the page size from a text box on every request, so both are
 * set before any event handler runs. btnSearch_Click stores each table's filter in its
 * lastFilters, runs one union of count queries and lists tables with hits in ddlResultTables.
 * bindlist reads the selected table's stored filter and sort, fetches one page and renders it
 * through GetRenderHtml into dsHtmlString. The current page and record count live in ViewState
 * across postbacks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using System.Data;
using System.Data.SqlClient;


using norviNia.Core;
using norviNia.Core.Utility;


using norviNia.Core.Model;

/// <summary>
/// 用户查询用。
/// </summary>
public partial class mis_data_search : BasePageMIS
{
    /// <summary>
    /// Rendered result table HTML; stays empty until bindlist produces a page on this request.
    /// </summary>
    protected string dsHtmlString = "";

    /// <summary>
    /// Rows per page, clamped to 5..500 in Page_Load, so PageCount never divides by zero.
    /// </summary>
    private int pageSize;
    /// <summary>
    /// Catalog taken from the "cat" query string; every table list on this page is restricted to
    /// tables under it.
    /// </summary>
    private Int64 catalogOID;

    protected void Page_Load(object sender, EventArgs e)
    {
        // A missing or non-numeric value leaves 0, which the next check rejects.
        Int64.TryParse(Request.QueryString["cat"], out catalogOID);
        if (catalogOID <= 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, "当前目录未知。");
            return;
        }

        // An unparsable entry gives 0 and is raised to 5; for example, 800 becomes 500. The
        // clamped value is written back so the box shows what was used.
        int.TryParse(txtPageSize.Text, out pageSize);
        if (pageSize < 5)
        {
            pageSize = 5;
        }
        if (pageSize > 500)
        {
            pageSize = 500;
        }
        txtPageSize.Text = pageSize.ToString();

        if (IsPostBack)
        {
            // fieldCmd and fieldArg are raw form fields, not server controls; concatenating with
            // "" turns a missing field into an empty string.
            var fieldCmd = "" + Request.Form["fieldCmd"];
            if (fieldCmd == "sort")
            {
                var fieldArg = "" + Request.Form["fieldArg"];
                misCanViewTableInfo misTb = selMisTb;
                // Only a name found among the table's column schemas is accepted, so the text
                // placed into the sort expression is always one of the table's column names.
                if (misTb != null && misTb.colSchemas.Cast<MisColumnSchema>().Any(col => col.Name == fieldArg))
                {
                    // Clicking the column already sorted flips the direction to the opposite of
                    // what sortAsc reports; a different column always starts ascending.
                    if (misTb.sortCol == fieldArg)
                    {
                        misTb.lastSort = string.Format("a.{0} {1}", fieldArg, misTb.sortAsc ? "DESC" : "ASC");
                    }
                    else
                    {
                        misTb.lastSort = string.Format("a.{0} {1}", fieldArg, "ASC");
                    }
                }
                // Sorting goes back to page 1; it runs even when the column was not accepted,
                // re-binding with the old sort.
                bindlist(1);
            }
        }
        else
        {
            #region Page Reload

            // misCanViewTables is used without a null check, so it must be filled before the page
            // loads.
            if (misCanViewTables.Count == 0)
            {
                NewAssistant.ClearResponseAndShowError(Response,
                    "(未找到您可浏览的数据表)");
                return;
            }

            try
            {
                foreach (var misTb in currentCatTables)
                {
                    // Clearing lastFilters makes selMisTb return null for every table until a
                    // search sets a filter.
                    misTb.lastFilters = "";
                    if (misTb.colSchemas.Count <= 0)
                    {
                        // Column schemas are loaded only once per table; later loads reuse them.
                        misTb.resetColSchemas(null, misCanViewTables);
                    }
                }
            }
            catch (Exception exp)
            {
                NewAssistant.ClearResponseAndShowError(Response, exp.Message);
                return;
            }

            NewAssistant.regDateTimeTextBoxNoInput(txtSearchDTFrom);
            NewAssistant.regDateTimeTextBoxNoInput(txtSearchDTTo);
            NewAssistant.bindDateTimeHH(ddlStartTimeHH, 0);
            NewAssistant.bindDateTimeMMorSS(ddlStartTimeMM, 0);
            NewAssistant.bindDateTimeHH(ddlEndTimeHH, 23);
            NewAssistant.bindDateTimeMMorSS(ddlEndTimeMM, 59);

            // The pager starts empty, with zero records, page 0 and 0 pages.
            NewAssistant.RefreshPageButtons(0, 0, 0, lbPageTip, txtGoToPage,
                imgbtnFirstPage, imgbtnPriorPage, imgbtnNextPage, imgbtnLastPage, imgbtnGotoPage);

            #endregion
        }
    }

    /// <summary>
    /// 刷新所选数据表的数据显示。
    /// </summary>
    private void bindlist(int pageNumber)
    {
        try
        {
            // selMisTb only returns a table whose lastFilters is non-empty, so the where clause
            // below is never empty.
            misCanViewTableInfo misTb = selMisTb;

            if (misTb == null)
            {
                return;
            }

            var query = string.Format(@"select a.* from {0} a  where {1}",
                misTb.tbName, misTb.lastFilters);

            int totalRec = 0;

            // pageNumber and totalRec are passed by reference and read back afterwards. The column
            // argument is null for Oracle and "*" for other databases.
            DataTable dt = PublicAssistant.GetPagedDataTable(query,
                (dbHelper.DatabaseType == norviNia.Core.Database.norviNiaDatabaseType.Oracle) ? null : "*",
                misTb.orderBy, ref pageNumber, pageSize, ref totalRec);

            TotalRecordCount = totalRec;
            if (TotalRecordCount == 0)
            {
                // With no rows the page is recorded as 0 instead of the requested one, so the
                // pager shows nothing to move to.
                CurrentPageNumber = 0;
            }
            else
            {
                CurrentPageNumber = pageNumber;
            }

            dsHtmlString = GetRenderHtml(dt);

            NewAssistant.RefreshPageButtons(TotalRecordCount, CurrentPageNumber, PageCount, lbPageTip, txtGoToPage,
                imgbtnFirstPage, imgbtnPriorPage, imgbtnNextPage, imgbtnLastPage, imgbtnGotoPage);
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
    /// Builds the HTML table for one page of the selected table. The header and row loops use the
    /// same column filter, so a change to one must be made to the other or cells shift under the
    /// wrong headings.
    /// </summary>
    private string GetRenderHtml(DataTable dt)
    {
        const string strCellHeadNoWidth =
            "<td class=\"dsCellHead\" nowrap>{0}</td>";
        const string strCellHead =
            "<td class=\"dsCellHead\" style=\"width: {1}px;\" nowrap>{0}</td>";

        const string strCell =
            "<td class=\"dsCell{0}\">{1}</td>";

        const string strSortFmt = 
            "<a href=\"javascript:onsort('{0}');\">{1}</a>"; // 参数为: 字段名、文字。

        const string strViewFmt =
            "<a href=\"javascript:onviewrec('{0}', {1});\">详情</a>"; // 参数为: 表名、OID。

        misCanViewTableInfo misTb = selMisTb;

        var strRet = "";

        var dontshowCols = NewAssistant.xbizDataBuiltInCols;
        var willshowCols = new List<string> {
            "CREATOR", "CREATETIME", "LASTUPDUSER", "LASTUPDTIME"};

        #region 表格头

        strRet += @"<table class=""dsTable"" border=""0"" cellpadding=""4"" cellspacing=""0"">";
        strRet += @"<tr class=""dsRowHead"">";
        // The first header cell is a blank 30px column above each row's detail link.
        strRet += string.Format(strCellHead, "&nbsp;", 30);
        foreach (var col in misTb.colSchemas)
        {
            if (col.HideCol)
            {
                continue;
            }
            // A built-in column is hidden unless it is one of the four audit columns in
            // willshowCols; HideCol hides any column.
            if (dontshowCols.Contains(col.Name) && !willshowCols.Contains(col.Name))
            {
                continue;
            }

            #region 列头

            var sortTag = "";
            // The arrow appears only after a sort has been chosen and only on that column.
            if (misTb.lastSort != "" && misTb.sortCol == col.Name)
            {
                sortTag = misTb.sortAsc ? "↑" : "↓";
            }
            strRet += string.Format(strCellHeadNoWidth,
                   string.Format(strSortFmt, col.Name, sortTag + col.CNName));

            #endregion
        }
        strRet += @"</tr>";

        #endregion

        #region 表格内容

        for (var i = 0; i < dt.Rows.Count; i++)
        {
            var rowAlt = "";
            // Rows alternate classes by index: i = 0 gives dsRow, i = 1 gives dsRowAlt, and the
            // same suffix styles each cell.
            if ((i % 2) != 0)
            {
                rowAlt = "Alt";
            }
            // The mouseover handler saves the row's class in a page-level script variable and
            // restores it on mouseout.
            strRet += string.Format(@"<tr class=""dsRow{0}"" onmouseover=""currentClassName=this.className;this.className='dsRowMouseOver';"" onmouseout=""this.className=currentClassName;"">", rowAlt);

            var row = dt.Rows[i];
            // Every result row needs an OID column; its value feeds the detail link's onviewrec
            // call.
            var recOID = Convert.ToInt64(row["OID"]);

            var viewStr = string.Format(strViewFmt, misTb.tbName, recOID);
            strRet += string.Format(strCell, rowAlt, viewStr);

            foreach (var col in misTb.colSchemas)
            {
                if (col.HideCol)
                {
                    continue;
                }
                if (dontshowCols.Contains(col.Name) && !willshowCols.Contains(col.Name))
                {
                    continue;
                }

                // An empty or whitespace-only value renders as a non-breaking space so the cell
                // keeps its borders.
                var colval = row[col.Name].ToString().Trim();
                if (colval == "")
                {
                    strRet += string.Format(strCell, rowAlt, "&nbsp;");
                }
                else
                {
                    // 缺省输出的方法。
                    viewStr = colval;
                    var errStr = "";
                    // A format string longer than two characters takes precedence over the date
                    // handling. If formatting returns null, the raw text is shown with a red error
                    // marker.
                    if (col.DataFormat.Length > 2)
                    {
                        viewStr = adClass2.formatXBizColVal(colval, row[col.Name], col.DataFormat);
                        if (viewStr == null)
                        {
                            viewStr = colval;
                            errStr = "格式化错误";
                        }
                    }
                    else if (row[col.Name] is DateTime)
                    {
                        viewStr = ((DateTime)row[col.Name]).ToString("yyyy-MM-dd HH:mm:ss");
                        // A value at midnight is cut to its first 10 characters, the yyyy-MM-dd
                        // part.
                        if (viewStr.EndsWith(" 00:00:00"))
                        {
                            viewStr = viewStr.Substring(0, 10);
                        }
                    }

                    // The <br /> tags are added after ReplaceForInnerText, so that call does not
                    // see the inserted tags.
                    viewStr = NewAssistant.ReplaceForInnerText(viewStr).Replace("\r\n", "<br />");

                    if (errStr == "")
                    {
                        strRet += string.Format(strCell, rowAlt, viewStr);
                    }
                    else
                    {
                        strRet += string.Format(strCell, rowAlt,
                            viewStr + string.Format(@"<span style=""font-size: 9pt; color: red;"">[{0}]</span>", errStr));
                    }
                }
            }

            strRet += @"</tr>";
        }

        #endregion

        strRet += "</table>";
        return strRet;
    }

    protected void btnPageButton_Click(object sender, System.Web.UI.ImageClickEventArgs e)
    {
        string cmd = "";
        if (sender != null && sender is System.Web.UI.WebControls.IButtonControl)
        {
            cmd = "" + ((System.Web.UI.WebControls.IButtonControl)sender).CommandArgument;
        }
        // The command comes from the button's CommandArgument, lower-cased; a sender that is not a
        // button control gives an empty command, treated as "first".
        cmd = cmd.Trim().ToLower();
        if (cmd == "")
        {
            cmd = "first";
        }

        // Previous, next and last are worked out from the page and record count kept in ViewState.
        // An unknown command keeps the current page and re-binds it.
        int pageNumber = this.CurrentPageNumber;
        switch (cmd)
        {    
            case "first":
                {
                    pageNumber = 1;
                    break;
                }
            case "previous":
                {
                    --pageNumber;
                    break;
                }
            case "next":
                {
                    ++pageNumber;
                    break;
                }
            case "last":
                {
                    pageNumber = this.PageCount;
                    break;
                }
            case "goto":
                {
                    // A failed parse leaves 0. Any value, including 0 or one past the last page,
                    // goes to bindlist unchanged, and the page shown is whatever GetPagedDataTable
                    // hands back.
                    int.TryParse(txtGoToPage.Text, out pageNumber);
                    break;
                }
        }

        bindlist(pageNumber);
    }

    protected void btnSearch_Click(object sender, EventArgs e)
    {
        txtSearchDTFrom.Text = txtSearchDTFrom.Text.Trim();
        txtSearchDTTo.Text = txtSearchDTTo.Text.Trim();
        // Quotes are stripped because the text is spliced into LIKE literals below.
        txtSearchText.Text = txtSearchText.Text.Replace("'", "").Replace("\"", "").Trim();

        NewAssistant.RefreshPageButtons(0, 0, 0, lbPageTip, txtGoToPage,
            imgbtnFirstPage, imgbtnPriorPage, imgbtnNextPage, imgbtnLastPage, imgbtnGotoPage);

        // The list first holds a single disabled placeholder, which stays if the search ends early
        // or finds nothing; its empty value makes selMisTb return null.
        ddlResultTables.Items.Clear();
        var strOfNoRecFound = "(没有找到)";
        if (txtSearchDTFrom.Text == "" && txtSearchDTTo.Text == "" && txtSearchText.Text == "")
        {
            strOfNoRecFound = "(请输入搜索条件)";
        }
        ddlResultTables.Items.Add(new ListItem(strOfNoRecFound, ""));
        ddlResultTables.SelectedIndex = 0;
        ddlResultTables.Enabled = false;

        var misTbs = currentCatTables;

        if (misTbs.Count == 0)
        {
            return;
        }

        var fullQuery = "";

        // The same time-range filter is built twice: with the "a." alias for queries here, and
        // without it for lastFiltersNoAlias.
        var dateTimeKeyFilter = PublicAssistant.GetColumnDateTimeFilter("a.CREATETIME",
                string.Format("{0} {1}:{2}", txtSearchDTFrom.Text, ddlStartTimeHH.SelectedValue, ddlStartTimeMM.SelectedValue),
                string.Format("{0} {1}:{2}", txtSearchDTTo.Text, ddlEndTimeHH.SelectedValue, ddlEndTimeMM.SelectedValue));

        var dateTimeKeyFilterNoAlias = PublicAssistant.GetColumnDateTimeFilter("CREATETIME",
                string.Format("{0} {1}:{2}", txtSearchDTFrom.Text, ddlStartTimeHH.SelectedValue, ddlStartTimeMM.SelectedValue),
                string.Format("{0} {1}:{2}", txtSearchDTTo.Text, ddlEndTimeHH.SelectedValue, ddlEndTimeMM.SelectedValue));

        foreach (misCanViewTableInfo misTb in misTbs)
        {
            var searchTextFilter = "";
            var searchTextFilterNoAlias = "";

            if (txtSearchText.Text != "")
            {
                var idxStr = 0;
                foreach (MisColumnSchema col in misTb.colSchemas)
                {
                    // Text matches only key columns of string type, one LIKE per column, joined
                    // with OR.
                    if (col.IsKeyCol && col.ECOType == norviNia.Core.Database.norviNiaDataType.String)
                    {
                        searchTextFilter = NewAssistant.connOrFilter(searchTextFilter,
                            string.Format("a.{0} like '%{1}%'", col.Name, txtSearchText.Text));
                        searchTextFilterNoAlias = NewAssistant.connOrFilter(searchTextFilterNoAlias,
                            string.Format("{0} like '%{1}%'", col.Name, txtSearchText.Text));
                        ++idxStr;
                    }
                }

                // With search text but no key string column, the table gets no filter and is left
                // out of the counts and of selMisTb.
                if (searchTextFilter == "")
                {
                    misTb.lastFilters = "";
                    continue;
                }
                else if (idxStr > 1)
                {
                    searchTextFilter = "(" + searchTextFilter + ")";
                    searchTextFilterNoAlias = "(" + searchTextFilterNoAlias + ")";
                }
            }

            misTb.lastFilters = NewAssistant.connAndFilter(dateTimeKeyFilter, searchTextFilter);
            misTb.lastFiltersNoAlias = NewAssistant.connAndFilter(dateTimeKeyFilterNoAlias, searchTextFilterNoAlias);

            if (misTb.lastFilters != "")
            {
                // Each counted table adds one row carrying its name, display name and hit count,
                // and the rows are joined by union into a single query.
                var query = string.Format(@"select '{0}' as tbName, '{1}' as tbCNName, count(*) as ct from {0} a where {2}",
                    misTb.tbName, misTb.tbCNName, misTb.lastFilters);

                if (fullQuery == "")
                {
                    fullQuery = query;
                }
                else
                {
                    fullQuery = fullQuery + " \r\n union \r\n " + query;
                }
            }
        }

        // No table has a filter, as when all search inputs are empty, so the placeholder list
        // stays and nothing is queried.
        if (fullQuery == "")
        {
            return;
        }

        try
        {
            DataTable srchResult = dbHelper.ExecuteDataTable(fullQuery);

            ddlResultTables.Items.Clear();
            foreach (DataRow dr in srchResult.Rows)
            {
                // Tables with zero hits are left out; the rest are listed in query result order,
                // and the first one is bound below.
                if (Convert.ToInt32(dr["ct"]) != 0)
                {
                    ddlResultTables.Items.Add(new ListItem(dr["tbCNName"].ToString(), dr["tbName"].ToString()));
                }
            }
            if (ddlResultTables.Items.Count == 0)
            {
                ddlResultTables.Items.Add(new ListItem("(没有找到)", ""));
                ddlResultTables.SelectedIndex = 0;
                ddlResultTables.Enabled = false;
            }
            else
            {
                ddlResultTables.SelectedIndex = 0;
                ddlResultTables.Enabled = true;
            }
        }
        catch (Exception exp)
        {
            // A failing count query is reported as an alert and leaves the list as it is after
            // clearing.
            NewAssistant.Alert(this, exp.Message);
            return;
        }

        bindlist(1);
    }

    protected void ddlResultTables_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Switching tables always starts at page 1 of the newly selected table, using its stored
        // filter and sort.
        bindlist(1);
    }

    /// <summary>
    /// Kept in ViewState so the pager can step from it on the next postback; reads 0 before the
    /// first bind.
    /// </summary>
    private int CurrentPageNumber
    {
        get
        {
            if (ViewState["CurrentPageNumber"] == null)
            {
                return 0;
            }
            return (int) ViewState["CurrentPageNumber"];
        }
        set
        {
            ViewState["CurrentPageNumber"] = value;
        }
    }

    private int TotalRecordCount
    {
        get
        {
            if (ViewState["TotalRecordCount"] == null)
            {
                return 0;
            }
            return (int)ViewState["TotalRecordCount"];
        }
        set
        {
            ViewState["TotalRecordCount"] = value;
        }
    }

    private int PageCount
    {
        get
        {
            // Rounds up, so 101 records at 20 per page give 6 pages; 0 records give 0.
            return (int)Math.Ceiling((Decimal)TotalRecordCount / pageSize);
        }
    }

    /// <summary>
    /// Builds a fresh list on each read, so callers see the current state of misCanViewTables.
    /// </summary>
    private List<misCanViewTableInfo> currentCatTables
    {
        get
        {
            var r = new List<misCanViewTableInfo>();

            foreach (var misTb in misCanViewTables)
            {
                // Wrapping both sides in slashes matches whole path segments: catalog 12 matches
                // path "3/12" but not "3/112".
                if (string.Format(@"/{0}/", misTb.catOIDPath).IndexOf(string.Format(@"/{0}/", catalogOID)) >= 0)
                {
                    r.Add(misTb);
                }
            }

            return r;
        }
    }

    private misCanViewTableInfo selMisTb
    {
        get 
        {
            // The placeholder item's empty value lands here and yields no table.
            if (string.IsNullOrEmpty(ddlResultTables.SelectedValue))
            {
                return null;
            }
            var misTbs = currentCatTables;
            foreach (var misTb in misTbs)
            {
                // Matching also requires a non-empty filter, so a table cleared on first load or
                // skipped by the last search is never bound.
                if (misTb.tbName == ddlResultTables.SelectedValue && misTb.lastFilters != "")
                {
                    return misTb;
                }
            }
            return null;
        }
    }
}
