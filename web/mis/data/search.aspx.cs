/*
 * Searches the tables of one catalog, chosen by the "cat" query string, for rows whose CREATETIME
 * falls in a date range and whose string key columns contain a search text, then shows one
 * matching table at a time as a paged HTML grid. btnSearch_Click builds a filter for each table,
 * stores it on the shared table info objects, counts matches with one union query and fills
 * ddlResultTables with the tables that have matches. bindlist then pages the selected table with
 * that stored filter and renders it through GetRenderHtml into dsHtmlString. Page number and total
 * live in ViewState, while filters and sort live on the table info objects, so a table can only be
 * selected after a search has given it a non-empty filter. Sort requests arrive as a posted
 * fieldCmd/fieldArg pair from client script.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using norviNia.Core;
using norviNia.Core.Database;

public partial class mis_data_search : BasePageMIS, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// HTML grid built by GetRenderHtml; it stays null until bindlist succeeds, as on first load.
    /// </summary>
    protected String dsHtmlString;

    /// <summary>
    /// Rows per page, read from txtPageSize on every request and clamped before any handler or
    /// PageCount uses it.
    /// </summary>
    int pageSize;
    /// <summary>
    /// Catalog OID from the query string; currentCatTables matches it against each table's catalog
    /// path.
    /// </summary>
    long catalogOID;

    protected void Page_Load(object sender, EventArgs e)
    {
        // TryParse leaves 0 on missing or bad input, so the check below stops the page for those
        // cases too.
        long.TryParse(Request.QueryString["cat"], out catalogOID);
        if (catalogOID <= 0)
        {
            NewAssistant.ClearResponseAndShowError(this.Response, "当前目录未知。");
            return;
        }

        // For example "3" or "abc" becomes 5, and 500 becomes the configured maximum when that
        // maximum is positive.
        int.TryParse(txtPageSize.Text, out pageSize);
        if (pageSize < 5)
        {
            pageSize = 5;
        }
        else if (NewAssistant.xbizDataMaxPageSize > 0 && pageSize > NewAssistant.xbizDataMaxPageSize)
        {
            pageSize = NewAssistant.xbizDataMaxPageSize;
        }
        // Writes the clamped value back so the box shows the size actually used.
        txtPageSize.Text = pageSize.ToString();

        if (IsPostBack)
        {
            // 客户端触发的指令

            String fieldCmd = (Request.Form["fieldCmd"] + "");
            // The column name must match one of the selected table's column schemas before it is
            // put into the sort text, because it is formatted straight into an ORDER BY
            // expression.
            if (fieldCmd == "sort")
            {
                String fieldArgStr = (Request.Form["fieldArg"] + "");

                misCanViewTableInfo aTb = selMisTb;
                bool isKnownCol = false;
                if (aTb != null)
                {
                    foreach (MisColumnSchema col in aTb.colSchemas)
                    {
                        if (col.Name == fieldArgStr)
                        {
                            isKnownCol = true;
                            break;
                        }
                    }
                }
                if (aTb != null && isKnownCol)
                {
                    // Clicking the current sort column flips the direction: ascending becomes DESC
                    // and descending becomes ASC; any other column starts ascending.
                    if (aTb.sortCol == fieldArgStr)
                    {
                        aTb.lastSort = String.Format("a.{0} {1}", fieldArgStr, (aTb.sortAsc ? "DESC" : "ASC"));
                    }
                    else
                    {
                        aTb.lastSort = String.Format("a.{0} {1}", fieldArgStr, "ASC");
                    }
                }

                // Rebinds from page 1 even when the column was not recognised.
                bindlist(1);

                return;
            }
        }
        else
        {
            // misCanViewTables comes from the base page; without any viewable table the page shows
            // an error instead of the form.
            if (this.misCanViewTables.Count == 0)
            {
                NewAssistant.ClearResponseAndShowError(this.Response, "(未找到您可浏览的数据表)");
                return;
            }

            try
            {
                // Clears filters left on the shared table info objects, so no table is selectable
                // until a new search, and loads column schemas for tables that have none yet.
                List<misCanViewTableInfo> catTables = currentCatTables;
                foreach (misCanViewTableInfo aTb in catTables)
                {
                    aTb.lastFilters = "";
                    if (aTb.colSchemas.Count <= 0)
                    {
                        aTb.resetColSchemas(null, this.misCanViewTables);
                    }
                }
            }
            catch (Exception ex)
            {
                NewAssistant.ClearResponseAndShowError(this.Response, ex.Message);
                return;
            }

            NewAssistant.regDateTimeTextBoxNoInput(txtSearchDTFrom);
            NewAssistant.regDateTimeTextBoxNoInput(txtSearchDTTo);

            // The default time range covers the whole day, 00:00 to 23:59.
            NewAssistant.bindDateTimeHH(ddlStartTimeHH, 0);
            NewAssistant.bindDateTimeMMorSS(ddlStartTimeMM, 0);
            NewAssistant.bindDateTimeHH(ddlEndTimeHH, 23);
            NewAssistant.bindDateTimeMMorSS(ddlEndTimeMM, 59);

            // 首次进入的时候，不刷新列表，等待搜索动作
            NewAssistant.RefreshPageButtons(0, 0, 0, lbPageTip, txtGoToPage,
                imgbtnFirstPage, imgbtnPriorPage, imgbtnNextPage, imgbtnLastPage, imgbtnGotoPage);
        }
    }

    /// <summary>
    /// Loads one page of the table chosen in ddlResultTables using the filter stored by the last
    /// search, saves total and page in ViewState, renders the grid and refreshes the pager.
    /// pageNumber is passed by ref, so the number saved is the one GetPagedDataTable hands back,
    /// which may differ from the one asked for.
    /// </summary>
    private void bindlist(int pageNumber)
    {
        try
        {
            misCanViewTableInfo aTb = selMisTb;
            // With no selected table, or one without a filter, the grid and pager are left
            // unchanged.
            if (aTb == null)
                return;

            string sql = String.Format("select a.* from {0} a "
                + " where {1}", aTb.tbName, aTb.lastFilters);

            int theTotalRecord = 0;
            // The column list argument is null for SQL Server and "*" for other databases.
            DataTable dt = PublicAssistant.GetPagedDataTable(sql,
                (dbHelper.DatabaseType == norviNiaDatabaseType.SqlServer ? null : "*"), aTb.orderBy, ref pageNumber, pageSize, ref theTotalRecord);

            TotalRecordCount = theTotalRecord;
            // An empty result stores page 0, matching the pager state set on first load.
            if (TotalRecordCount == 0)
                CurrentPageNumber = 0;
            else
                CurrentPageNumber = pageNumber;
            dsHtmlString = GetRenderHtml(dt);
            
            NewAssistant.RefreshPageButtons(TotalRecordCount, CurrentPageNumber, PageCount, lbPageTip, txtGoToPage,
                imgbtnFirstPage, imgbtnPriorPage, imgbtnNextPage, imgbtnLastPage, imgbtnGotoPage);
        }
        catch (System.Threading.ThreadAbortException)
        {
        }
        catch (Exception ex)
        {
            // Other failures replace the response with the error message; ThreadAbortException is
            // caught separately above and not reported.
            NewAssistant.ClearResponseAndShowError(this.Response, ex.Message);
        }
    }

    /// <summary>
    /// Builds the grid as one HTML string: a header row of sort links, then one row per data row
    /// that starts with a details link built from the table name and the row's OID. Header and body
    /// skip columns with the same two tests, so they must stay in step or cells shift under the
    /// wrong headings.
    /// </summary>
    private string GetRenderHtml(DataTable dt)
    {
        misCanViewTableInfo aTb = selMisTb;
        
        // 隐藏系统内置字段
        List<string> colsHide = NewAssistant.xbizDataBuildInCols;
        
        string strTH1Format = "<td class=\"dsCellHead\" nowrap>{0}</td>";
        string strTH2Format = "<td class=\"dsCellHead\" style=\"width: {1}px;\" nowrap>{0}</td>";
        string strTDFormat = "<td class=\"dsCell{0}\">{1}</td>";

        string linkSort = "<a href=\"javascript:onsort('{0}');\">{1}</a>";
        string linkOp = "<a href=\"javascript:onviewrec('{0}', {1});\">详情</a>";

        string retVal = "";

        retVal += "<table class=\"dsTable\" border=\"0\" cellpadding=\"4\" cellspacing=\"0\">";
        retVal += "<tr class=\"dsRowHead\">";

        retVal += String.Format(strTH2Format, "&nbsp;", 30);
        foreach (MisColumnSchema col in aTb.colSchemas)
        {
            // Built-in system columns are hidden unless IsInDic is set; HideCol hides a column in
            // every case.
            if (colsHide.Contains(col.Name) && !col.IsInDic)
                continue;
            if (col.HideCol)
                continue;

            String sortFlag = "";
            // The arrow marks the sort column only after a sort has been applied.
            if (aTb.lastSort != ""
                && aTb.sortCol == col.Name)
            {
                sortFlag = (aTb.sortAsc ? "↑" : "↓");
            }

            retVal += String.Format(strTH1Format, String.Format(linkSort, col.Name,
                sortFlag + col.CNName));
        }
        retVal += "</tr>";
        
        for (int ix = 0; ix < dt.Rows.Count; ix++)
        {
            string strAlt = "";
            // Odd rows get the Alt class: row 0 uses dsRow, row 1 dsRowAlt, row 2 dsRow again.
            if ((ix % 2) != 0)
                strAlt = "Alt";
            retVal += String.Format("<tr class=\"dsRow{0}\" onmouseover=\"currentClassName=this.className;this.className='dsRowMouseOver';\" onmouseout=\"this.className=currentClassName;\">", strAlt);
            DataRow aRow = dt.Rows[ix];
            
            // Each result row needs an OID column convertible to long; otherwise this throws and
            // bindlist shows the error.
            long oid = Convert.ToInt64(aRow["OID"]);
            String theTD = String.Format(linkOp, aTb.tbName, oid);
            retVal += String.Format(strTDFormat, strAlt, theTD);

            foreach (MisColumnSchema col in aTb.colSchemas)
            {
                if (colsHide.Contains(col.Name) && !col.IsInDic)
                    continue;
                if (col.HideCol)
                    continue;

                String value = aRow[col.Name].ToString().Trim();
                if (value == "")
                {
                    retVal += String.Format(strTDFormat, strAlt, "&nbsp;");
                    continue;
                }

                theTD = value;

                string fmtErr = "";
                // A DataFormat longer than two characters goes through formatXBizColVal; a null
                // result falls back to the raw text followed by a red error tag.
                if (col.DataFormat.Length > 2)
                {
                    theTD = adClass2.formatXBizColVal(value, aRow[col.Name], col.DataFormat);

                    if (theTD == null)
                    {
                        theTD = value;
                        fmtErr = "格式化错误";
                    }
                }
                else if (aRow[col.Name] is DateTime)
                {
                    theTD = ((DateTime)aRow[col.Name]).ToString("yyyy-MM-dd HH:mm:ss");
                    // A value at exactly midnight shows only its yyyy-MM-dd part.
                    if (theTD.EndsWith(" 00:00:00"))
                        theTD = theTD.Substring(0, 10);
                }

                // Text is escaped before line breaks become <br />, so those tags are the only
                // markup added from cell values.
                theTD = NewAssistant.ReplaceForInnerText(theTD).Replace("\r\n", "<br />");
                if (fmtErr == "")
                {
                    retVal += String.Format(strTDFormat, strAlt, theTD);
                    continue;
                }

                theTD = theTD + String.Format("<span style=\"font-size: 9pt; color: red;\">[{0}]</span>", fmtErr);
                retVal += String.Format(strTDFormat, strAlt, theTD);
            }
            retVal += "</tr>";
        }
        retVal += "</table>";
 
        return retVal;
    }

    /// <summary>
    /// Shared handler for all pager buttons; CommandArgument picks the action and an empty one
    /// means first. Previous and next work from CurrentPageNumber, e.g. next on page 3 asks for
    /// page 4; the range is not checked here but left to the paging call in bindlist.
    /// </summary>
    protected void btnPageButton_Click(Object sender, ImageClickEventArgs e)
    {
        string cmdArg = "";
        if (sender != null && sender is IButtonControl)
        {
            cmdArg = ((IButtonControl)sender).CommandArgument + "";
        }
        cmdArg = cmdArg.Trim().ToLower();
        if (cmdArg == "")
            cmdArg = "first";

        int pageNumber = CurrentPageNumber;
        switch (cmdArg)
        {
            case "first":
                pageNumber = 1;
                break;
            case "previous":
                pageNumber--;
                break;
            case "next":
                pageNumber++;
                break;
            case "last":
                pageNumber = PageCount;
                break;
            case "goto":
                // Text that does not parse yields page 0.
                int.TryParse(txtGoToPage.Text, out pageNumber);
                break;
        }

        bindlist(pageNumber);
    }

    /// <summary>
    /// Runs a new search over every table of the current catalog and lists those with matches.
    /// </summary>
    protected void btnSearch_Click(object sender, System.EventArgs e)
    {
        txtSearchDTFrom.Text = txtSearchDTFrom.Text.Trim();
        txtSearchDTTo.Text = txtSearchDTTo.Text.Trim();
        // Quotes are stripped because the text is embedded inside LIKE patterns below.
        txtSearchText.Text = txtSearchText.Text.Replace("'", "").Replace("\"", "").Trim();
        
        // The pager and result list are reset first, so every early return leaves a disabled list
        // showing a prompt and no selectable table.
        NewAssistant.RefreshPageButtons(0, 0, 0, lbPageTip, txtGoToPage,
            imgbtnFirstPage, imgbtnPriorPage, imgbtnNextPage, imgbtnLastPage, imgbtnGotoPage);

        ddlResultTables.Items.Clear();
        string prompt = "(没有找到)";
        if (txtSearchDTFrom.Text == "" && txtSearchDTTo.Text == ""
            && txtSearchText.Text == "")
        {
            prompt = "(请输入搜索条件)";
        }
        ddlResultTables.Items.Add(new ListItem(prompt, ""));
        ddlResultTables.SelectedIndex = 0;
        ddlResultTables.Enabled = false;

        List<misCanViewTableInfo> catTables = currentCatTables;
        if (catTables.Count == 0)
            return;

        String theSQL = "";

        // The same date filter in two forms: with the alias a. for queries over "from table a",
        // and without it for lastFiltersNoAlias.
        String dateRangeFilter2 = PublicAssistant.GetColumnDateTimeFilter("a.CREATETIME",
            String.Format("{0} {1}:{2}", txtSearchDTFrom.Text, ddlStartTimeHH.SelectedValue, ddlStartTimeMM.SelectedValue),
            String.Format("{0} {1}:{2}", txtSearchDTTo.Text, ddlEndTimeHH.SelectedValue, ddlEndTimeMM.SelectedValue));
        String dateRangeFilter1 = PublicAssistant.GetColumnDateTimeFilter("CREATETIME",
            String.Format("{0} {1}:{2}", txtSearchDTFrom.Text, ddlStartTimeHH.SelectedValue, ddlStartTimeMM.SelectedValue),
            String.Format("{0} {1}:{2}", txtSearchDTTo.Text, ddlEndTimeHH.SelectedValue, ddlEndTimeMM.SelectedValue));

        foreach (misCanViewTableInfo aTb in catTables)
        {
            String keyColFilterOr2 = "";
            String keyColFilterOr1 = "";
            // Only string-typed key columns are searched; when text is given, a table with no such
            // column gets an empty filter and drops out.
            if (txtSearchText.Text != "")
            {
                int keyColsCount = 0;
                foreach (MisColumnSchema col in aTb.colSchemas)
                {
                    if (!col.IsKeyCol)
                        continue;
                    if (col.PresumedECODataType != norviNiaDataType.String)
                        continue;
                    keyColFilterOr2 = NewAssistant.connOrFilter(keyColFilterOr2, String.Format("a.{0} like '%{1}%'", col.Name, txtSearchText.Text));
                    keyColFilterOr1 = NewAssistant.connOrFilter(keyColFilterOr1, String.Format("{0} like '%{1}%'", col.Name, txtSearchText.Text));
                    keyColsCount++;
                }
                if (keyColFilterOr2 == "")
                {
                    aTb.lastFilters = "";
                    continue;
                }
                // Several ORed terms are wrapped so the AND with the date filter binds correctly,
                // e.g. "a.X like '%t%' or a.Y like '%t%'" becomes "(a.X like '%t%' or a.Y like
                // '%t%')".
                if (keyColsCount > 1)
                {
                    keyColFilterOr2 = "(" + keyColFilterOr2 + ")";
                    keyColFilterOr1 = "(" + keyColFilterOr1 + ")";
                }
            }
            aTb.lastFilters = NewAssistant.connAndFilter(dateRangeFilter2, keyColFilterOr2);
            aTb.lastFiltersNoAlias = NewAssistant.connAndFilter(dateRangeFilter1, keyColFilterOr1);
            // Each table with a filter adds one count row, and all of them are joined by union
            // into a single query.
            if (aTb.lastFilters != "")
            {
                String theSQL1 = String.Format("select '{0}' as tbName, '{1}' as tbCNName, count(*) as ct from {0} a where {2}",
                    aTb.tbName, aTb.tbCNName, aTb.lastFilters);
                if (theSQL == "")
                    theSQL = theSQL1;
                else
                    theSQL = theSQL + " \r\n union \r\n " + theSQL1;
            }
        }
        if (theSQL == "")
            return;

        try
        {
            DataTable dtResult = dbHelper.ExecuteDataTable(theSQL);
            ddlResultTables.Items.Clear();
            foreach (DataRow aRow in dtResult.Rows)
            {
                // Tables with zero matches are left out; the first remaining table is selected so
                // bindlist(1) shows it.
                if (Convert.ToInt32(aRow["ct"]) == 0)
                    continue;
                ddlResultTables.Items.Add(new ListItem(aRow["tbCNName"].ToString(), aRow["tbName"].ToString()));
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
        catch(Exception ex)
        {
            // On a query error the message is shown and no grid is bound, leaving the prompt from
            // above in the list.
            NewAssistant.Alert(this, ex.Message);
            return;
        }

        bindlist(1);
    }

    protected void ddlResultTables_SelectedIndexChanged(object sender, EventArgs e)
    {
        bindlist(1);
    }

    /// <summary>
    /// Stored in ViewState so it survives postbacks; 0 when never set.
    /// </summary>
    private int CurrentPageNumber
    {
        get
        {
            if (ViewState["CurrentPageNumber"] == null)
                return 0;

            return (int)ViewState["CurrentPageNumber"];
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
                return 0;

            return (int)ViewState["TotalRecordCount"];
        }
        set
        {
            ViewState["TotalRecordCount"] = value;
        }
    }

    /// <summary>
    /// Rounds up, e.g. 23 records at page size 10 give 3 pages; it uses the current pageSize, so
    /// changing the size changes the count.
    /// </summary>
    private int PageCount
    {
        get
        {
            return (int) Math.Ceiling((decimal)TotalRecordCount / (decimal)pageSize);
        }
    }

    private List<misCanViewTableInfo> currentCatTables
    {
        get
        {
            List<misCanViewTableInfo> retVal = new List<misCanViewTableInfo>();
            foreach (misCanViewTableInfo aTb in misCanViewTables)
            {
                // Both sides are wrapped in slashes so whole segments match: path "3/12" becomes
                // "/3/12/", which contains "/12/" but not "/2/".
                if ((String.Format("/{0}/", aTb.catOIDPath))
                    .IndexOf(String.Format("/{0}/", catalogOID)) >= 0)
                    retVal.Add(aTb);
            }
            return retVal;
        }
    }

    /// <summary>
    /// Returns the selected table only if it belongs to the current catalog and has a non-empty
    /// filter from the last search; otherwise null.
    /// </summary>
    private misCanViewTableInfo selMisTb
    {
        get
        {
            if (String.IsNullOrEmpty(ddlResultTables.SelectedValue))
                return null;
            List<misCanViewTableInfo> catTables = currentCatTables;
            foreach (misCanViewTableInfo aTb in catTables)
            {
                if (aTb.tbName != ddlResultTables.SelectedValue)
                    continue;
                if (aTb.lastFilters == "")
                    continue;
                return aTb;
            }
            return null;
        }
    }
}
