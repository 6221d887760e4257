/*
 * Code-behind for a page that lists, searches, sorts, pages and deletes the records of one table
 * chosen by the "tb" query-string value, drawn from the tables the user may view. Page_Load
 * resolves that table, clamps the page size and either handles a posted command (sort, reload,
 * delete one record) or sets up a first view, which may pre-fill the keyword search from a
 * referenced record. Filter and sort text is kept on the shared table object (lastFilters,
 * lastSort), and the current page and total count are kept in ViewState. Every path ends in
 * bindlist, which pages the query and renders the grid HTML through GetRenderHtml.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using norviNia.Core;
using norviNia.Core.Utilities;
using norviNia.Core.Model;
using norviNia.Core.BLL;
using DatabaseHelper = norviNia.Core.Database.DatabaseHelper;

public partial class mis_data_tbdata : BasePageMIS
{
    /// <summary>
    /// Column names treated as built-in; the grid hides them unless the column schema marks them
    /// IsInDic, and they are never used as key columns in the delete log text.
    /// </summary>
    private List<string> buildInCols = NewAssistant.xbizDataBuildInCols;
    protected string pageTitle;
    protected string dsHtmlString;
    //----
    protected string tb;
    /// <summary>
    /// Rows per page, read from txtPageSize on every load and kept between 5 and
    /// NewAssistant.xbizDataMaxPageSize when that maximum is positive.
    /// </summary>
    private int pageSize;
    //----
    protected string reftb;
    protected long refrec;
    protected string refcol;
    /// <summary>
    /// Page number last bound, kept in ViewState across postbacks; reads as 0 before any bind and
    /// when the result is empty.
    /// </summary>
    private int CurrentPageNumber
    {
        get
        {
            if (ViewState["CurrentPageNumber"] == null)
            {
                return 0;
            }
            else
            {
                return (int)ViewState["CurrentPageNumber"];
            }
        }
        set
        {
            ViewState["CurrentPageNumber"] = value;
        }
    }

    /// <summary>
    /// Record count from the last bind, kept in ViewState so the paging buttons and delete-all can
    /// use it on the next postback.
    /// </summary>
    private int TotalRecordCount
    {
        get
        {
            if (ViewState["TotalRecordCount"] == null)
            {
                return 0;
            }
            else
            {
                return (int)ViewState["TotalRecordCount"];
            }
        }
        set
        {
            ViewState["TotalRecordCount"] = value;
        }
    }

    /// <summary>
    /// Number of pages, rounded up, so 23 records at 10 per page give 3; pageSize is at least 5
    /// after Page_Load, so the division never uses zero.
    /// </summary>
    private int PageCount
    {
        get
        {
            return (int)Math.Ceiling(((decimal)TotalRecordCount) / pageSize);
        }
    }
    private misCanViewTableInfo _curMisTb;
    /// <summary>
    /// Finds the table whose tbName equals the "tb" query-string value in misCanViewTables and
    /// caches it for this request; it stays null when the value is empty or matches no listed
    /// table.
    /// </summary>
    private misCanViewTableInfo curMisTb
    {
        get
        {
            if (_curMisTb == null)
            {
                string s_tbName = Request.QueryString["tb"] + "";
                if (s_tbName != "")
                {
                    List<misCanViewTableInfo> misCanViewTables = this.misCanViewTables;
                    foreach (misCanViewTableInfo tb in misCanViewTables)
                    {
                        if (tb.tbName == s_tbName)
                        {
                            _curMisTb = tb;
                            break;
                        }
                    }
                }
            }
            return _curMisTb;
        }
    }
    /// <summary>
    /// Confirmation text for delete-all, which differs by whether a filter is active, so the user
    /// knows only the filtered records will go.
    /// </summary>
    protected string delAllCfmMsg
    {
        get
        {
            if (curMisTb.lastFilters == "")
            {
                return "确认要删除全部记录吗？";
            }
            else
            {
                return "确认要删除当前已筛选的所有记录吗？";
            }
        }
    }

    /// <summary>
    /// Accepts only non-empty names made of word characters; it guards names that are placed
    /// directly into SQL text.
    /// </summary>
    private static bool IsSafeIdentifier(string name)
    {
        return !string.IsNullOrEmpty(name) && Regex.IsMatch(name, @"^\w+$");
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // An unknown or unlisted table stops the page with an error before any query runs.
        if (curMisTb == null)
        {
            NewAssistant.ClearResponseAndShowError(Response, "数据表未知。");
            return;
        }
        tb = Request.QueryString["tb"] + "";
        pageTitle = string.Format("【{0}】", curMisTb.tbCNName);
        reftb = Request.QueryString["reftb"] + "";
        // A missing or non-numeric refrec leaves refrec at 0.
        long.TryParse(Request.QueryString["refrec"], out refrec);
        refcol = Request.QueryString["refcol"] + "";
        // An empty or invalid page size parses to 0 and is raised to 5; for example 500 with a
        // maximum of 200 becomes 200, and the clamped value is written back to the box.
        int.TryParse(txtPageSize.Text, out pageSize);
        if (pageSize < 5)
        {
            pageSize = 5;
        }
        else
        {
            if (NewAssistant.xbizDataMaxPageSize > 0 && pageSize > NewAssistant.xbizDataMaxPageSize)
            {
                pageSize = NewAssistant.xbizDataMaxPageSize;
            }
        }
        txtPageSize.Text = pageSize.ToString();

        if (IsPostBack)
        {
            // The client posts its command in fieldCmd and the argument in fieldArg.
            string s_postUrl = Request.Form["fieldCmd"] + "";
            if (s_postUrl == "sort")
            {
                string col = Request.Form["fieldArg"] + "";
                // Only a plain column name is written into the ORDER BY text; otherwise the old
                // sort stays and the list still reloads at page 1.
                if (IsSafeIdentifier(col))
                {
                    // Clicking the column that is already sorted flips the direction; any other
                    // column starts ascending.
                    if (curMisTb.sortCol == col)
                    {
                        curMisTb.lastSort = string.Format("a.{0} {1}", col, curMisTb.sortAsc ? "DESC" : "ASC");
                    }
                    else
                    {
                        curMisTb.lastSort = string.Format("a.{0} {1}", col, "ASC");
                    }
                }
                bindlist(1);
            }
            else if (s_postUrl == "reload")
            {
                bindlist(CurrentPageNumber);
            }
            else if (s_postUrl == "del")
            {
                try
                {
                    // The permission check throws, so the alert in the catch below shows the
                    // message and the list is still reloaded.
                    if (!curMisTb.canDel)
                    {
                        throw new Exception("没有删除权限。");
                    }
                    long delrecoid = Convert.ToInt64(Request.Form["fieldArg"]);
                    string delrecval = "";
                    string sql = "";
                    // Collects the non-built-in key columns so the deleted record's key values can
                    // be read before it is removed and recorded in the operation log.
                    foreach (MisColumnSchema sc in curMisTb.colSchemas)
                    {
                        if (!buildInCols.Contains(sc.Name) && sc.IsKeyCol)
                        {
                            if (sql == "")
                            {
                                sql = sc.Name;
                            }
                            else
                            {
                                sql = sql + "," + sc.Name;
                            }
                        }
                    }
                    if (sql != "")
                    {
                        sql = string.Format("select {0} from {1} where oid={2}", sql, curMisTb.tbName, delrecoid);
                        DataTable dt = dbHelper.ExecuteDataTable(sql);
                        if (dt.Rows.Count > 0)
                        {
                            DataRow dr = dt.Rows[0];
                            for (int i = 0; i < dt.Columns.Count; i++)
                            {
                                // Date values are written as yyyy-MM-dd HH:mm:ss, and a value at
                                // exactly midnight keeps only its first 10 characters, the date
                                // part.
                                string v = dr[i].ToString().Trim();
                                if (v != "" && dr[i] is System.DateTime)
                                {
                                    v = ((System.DateTime)dr[i]).ToString("yyyy-MM-dd HH:mm:ss");
                                    if (v.EndsWith(" 00:00:00"))
                                    {
                                        v = v.Substring(0, 10);
                                    }
                                }
                                if (delrecval == "")
                                {
                                    delrecval = v;
                                }
                                else
                                {
                                    delrecval = delrecval + "," + v;
                                }
                            }
                        }
                    }

                    // The row is deleted after its key values are read; reading them afterwards
                    // would find nothing.
                    sql = string.Format("delete from {0} where oid={1}", curMisTb.tbName, delrecoid);
                    dbHelper.ExecuteNonQuery(sql);

                    // Marking the old log entries is best-effort: a failure is only recorded
                    // through PublicAssistant.NewException and does not undo the delete.
                    try
                    {
                        //避免操作系统其它地方还会记录原OPCONTENT被删除数据的OID从而导致出错。添加、修改时不可能存OID=-1的记录，故此更改时无论如何都不可能出现问题。
                        sql = string.Format("update CON_OPLOGO set OPCONTENT='-1' where OPLOCATION='协作门户' and OPMODEL='{0}' and OPOBJECT='{1}' and (OPTYPE='添加' or OPTYPE='修改') and OPCONTENT='{2}'", NewAssistant.misModuleName, curMisTb.tbName, delrecoid);
                        dbHelper.ExecuteNonQuery(sql);
                    }
                    catch (Exception exLog)
                    {
                        PublicAssistant.NewException(exLog);
                    }
                    PublicAssistant.NewOperationLog(NewAssistant.misModuleName, "协作门户", curMisTb.tbName, "删除", delrecoid.ToString(), delrecval);

                    string errmsg = "";
                    // A failure to register the notification is turned into an exception after the
                    // delete has already happened, so the user sees an alert saying the delete
                    // succeeded but the mail was not registered.
                    try
                    {
                        string title = string.Format("{0}【{1}】{2}数据提醒", NewAssistant.misModuleName, curMisTb.tbCNName, "删除");
                        string body = string.Format("用户 {0} 于 {1} {2}了【{3}】中的一条{4}。{5}", NewAssistant.CurrentUserCNName, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "删除", curMisTb.tbCNName, fkTip, (delrecval == "" ? "" : string.Format("\r\n(操作内容：{0})", delrecval)));
                        hdbll.RegMISEmail(NewAssistant.CurrentUserOID, curMisTb.catOID, delrecoid, title, body, sendIMWhenMod, sendSMSWhenMod);
                    }
                    catch (Exception exEmail)
                    {
                        errmsg = string.Format("{0}删除成功，但未能注册需要发送的电子邮件，错误信息：\r\n{1}", fkTip, exEmail.Message);
                    }

                    if (errmsg != "")
                    {
                        throw new Exception(errmsg);
                    }
                }
                catch (Exception exDel)
                {
                    NewAssistant.Alert(this, exDel.Message);
                }

                // Rebinding stays on the current page whether the delete succeeded or failed.
                bindlist(CurrentPageNumber);
            }
        }
        else
        {
            try
            {
                // A first view starts with no filter and no sort, because these values live on the
                // shared table object and may still hold an earlier search.
                curMisTb.lastFilters = "";
                curMisTb.lastSort = "";
                if (curMisTb.colSchemas.Count == 0)
                {
                    // Column schemas are loaded only once, when the list is still empty.
                    curMisTb.resetColSchemas(null, misCanViewTables);
                }
            }
            catch (Exception exInit)
            {
                NewAssistant.ClearResponseAndShowError(Response, exInit.Message);
                return;
            }

            // Toolbar links follow the table's permissions; bindlist later also disables export
            // and delete-all when no records are found.
            lnkbtnAdd.Visible = curMisTb.canMod;
            lnkbtnImport.Visible = curMisTb.canMod;
            lnkbtnDelAll.Visible = curMisTb.canDel;
            lnkbtnExport.Visible = curMisTb.canExp;
            NewAssistant.regDateTimeTextBoxNoInput(txtSearchDTFrom);
            NewAssistant.regDateTimeTextBoxNoInput(txtSearchDTTo);
            NewAssistant.bindDateTimeHH(ddlStartTimeHH, 0);
            NewAssistant.bindDateTimeMMorSS(ddlStartTimeMM, 0);
            NewAssistant.bindDateTimeHH(ddlEndTimeHH, 23);
            NewAssistant.bindDateTimeMMorSS(ddlEndTimeMM, 59);

            // In reference mode adding and importing are hidden, and the search box is filled with
            // the referenced value so the list opens already filtered.
            if (reftb != "")
            {
                lnkbtnAdd.Visible = false;
                lnkbtnImport.Visible = false;
                try
                {
                    // reftb must be a listed table and refcol one of its columns (compared
                    // case-insensitively) before either name is placed in the SQL; any mismatch
                    // throws the same error.
                    if (!IsSafeIdentifier(refcol) || !IsSafeIdentifier(reftb))
                    {
                        throw new ArgumentException("invalid table or column name");
                    }
                    misCanViewTableInfo refTbInfo = null;
                    foreach (misCanViewTableInfo t in misCanViewTables)
                    {
                        if (t.tbName == reftb)
                        {
                            refTbInfo = t;
                            break;
                        }
                    }
                    if (refTbInfo == null)
                    {
                        throw new ArgumentException("invalid table or column name");
                    }
                    if (refTbInfo.colSchemas.Count == 0)
                    {
                        refTbInfo.resetColSchemas(null, misCanViewTables);
                    }
                    bool refColFound = false;
                    foreach (MisColumnSchema sc in refTbInfo.colSchemas)
                    {
                        if (string.Equals(sc.Name, refcol, StringComparison.OrdinalIgnoreCase))
                        {
                            refColFound = true;
                            break;
                        }
                    }
                    if (!refColFound)
                    {
                        throw new ArgumentException("invalid table or column name");
                    }
                    // A null result becomes an empty string, and btnSearch_Click then applies only
                    // the date filter.
                    string s_val = dbHelper.ExecuteScalarString(string.Format("select {0} from {1} where oid={2}",
                        refcol, reftb, refrec)) ?? "";
                    txtSearchText.Text = s_val;
                }
                catch (Exception ex)
                {
                    NewAssistant.ClearResponseAndShowError(Response, "获取链接表数据出错：" + ex.Message);
                    return;
                }
                btnSearch_Click(null, EventArgs.Empty);
            }
            else
            {
                bindlist(1);
            }
        }
    }

    /// <summary>
    /// Builds the select from the stored filter, asks PublicAssistant.GetPagedDataTable for one
    /// page, then updates the ViewState counters, the grid HTML, the paging controls and the export
    /// and delete-all links.
    /// </summary>
    private void bindlist(int pageNumber)
    {
        try
        {
            string sql = string.Format("select a.* from {0} a {1}", curMisTb.tbName, curMisTb.lastFilters == "" ? "" : " where " + curMisTb.lastFilters);
            int totalRecordCount = 0;
            // pageNumber is passed by reference, so the page number stored below is whatever value
            // the helper hands back.
            DataTable dt = PublicAssistant.GetPagedDataTable(sql, (dbHelper.DatabaseType == norviNia.Core.Database.norviNiaDatabaseType.Oracle ? null : "*"), curMisTb.orderBy, ref pageNumber, pageSize, ref totalRecordCount);
            TotalRecordCount = totalRecordCount;
            // An empty result stores page 0 so the paging display shows no current page.
            if (TotalRecordCount == 0)
            {
                CurrentPageNumber = 0;
            }
            else
            {
                CurrentPageNumber = pageNumber;
            }
            dsHtmlString = GetRenderHtml(dt);

            NewAssistant.RefreshPageButtons(TotalRecordCount, CurrentPageNumber, PageCount,
                lbPageTip, txtGoToPage,
                imgbtnFirstPage, imgbtnPriorPage, imgbtnNextPage, imgbtnLastPage, imgbtnGotoPage);

            // Export passes the record count to the client-side onexport handler and is disabled
            // when there is nothing to export.
            if (lnkbtnExport.Visible)
            {
                if (TotalRecordCount > 0)
                {
                    lnkbtnExport.Enabled = true;
                    lnkbtnExport.OnClientClick = string.Format("return onexport({0})", TotalRecordCount);
                }
                else
                {
                    lnkbtnExport.Enabled = false;
                    lnkbtnExport.OnClientClick = "return false";
                }
            }

            if (lnkbtnDelAll.Visible)
            {
                if (TotalRecordCount > 0)
                {
                    lnkbtnDelAll.Enabled = true;
                    lnkbtnDelAll.OnClientClick = "return ondelall()";
                }
                else
                {
                    lnkbtnDelAll.Enabled = false;
                    lnkbtnDelAll.OnClientClick = "return false";
                }
            }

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
    /// Builds the grid as one HTML string: a blank 30px header cell over the detail links, a
    /// sortable header per shown column, and a delete column only when the table allows deletion.
    /// </summary>
    private string GetRenderHtml(DataTable dt)
    {
        string HEAD = "<td class=\"dsCellHead\" nowrap>{0}</td>";
        string HEADSIZE = "<td class=\"dsCellHead\" style=\"width: {1}px;\" nowrap>{0}</td>";
        string TD = "<td class=\"dsCell{0}\">{1}</td>";
        string TDSortHEAD = "<a href=\"javascript:onsort('{0}');\">{1}</a>";
        string OPEN = "<a href=\"javascript:onviewrec('{0}', {1});\">详情</a>";
        string DEL = "<a href=\"javascript:ondel({0});\">删除</a>";
        string LinkTable = "<a href=\"javascript:onviewlnktb('{0}', '{1}', {2}, '{3}');\">{4}</a>";
        string strHtml = "";
        strHtml += "<table class=\"dsTable\" border=\"0\" cellpadding=\"4\" cellspacing=\"0\">";
        strHtml += "<tr class=\"dsRowHead\">";
        strHtml += string.Format(HEADSIZE, "&nbsp;", 30);
        string sortCol;
        // The header and the row loop use the same skip rules (built-in columns not in the
        // dictionary, hidden columns) so header cells line up with data cells.
        foreach (MisColumnSchema sc in curMisTb.colSchemas)
        {
            if (buildInCols.Contains(sc.Name) && !sc.IsInDic)
            {
                continue;
            }
            if (sc.HideCol)
            {
                continue;
            }
            sortCol = "";
            // Only the sorted column gets an arrow, up for ascending and down for descending, and
            // only while a sort is active.
            if (curMisTb.lastSort != "")
            {
                if (curMisTb.sortCol == sc.Name)
                {
                    sortCol = curMisTb.sortAsc ? "↑" : "↓";
                }
            }
            strHtml += string.Format(HEAD, string.Format(TDSortHEAD, sc.Name, sortCol + sc.CNName));
        }
        if (curMisTb.canDel)
            strHtml += string.Format(HEADSIZE, "&nbsp;", 30);
        strHtml += "</tr>";

        for (int i = 0; i < dt.Rows.Count; i++)
        {
            string alt = "";
            // Odd row indices get the Alt style, so rows 0, 2, 4 are plain and 1, 3, 5 alternate.
            if (i % 2 != 0)
            {
                alt = "Alt";
            }
            strHtml += string.Format(
                "<tr class=\"dsRow{0}\" onmouseover=\"currentClassName=this.className;this.className='dsRowMouseOver';\" onmouseout=\"this.className=currentClassName;\">"
                , alt);

            DataRow dr = dt.Rows[i];
            // Every row must carry an OID column; the detail, link and delete actions all use it.
            long rec_id = Convert.ToInt64(dr["OID"]);
            string TDContent = string.Format(OPEN, curMisTb.tbName, rec_id);
            strHtml += string.Format(TD, alt, TDContent);

            foreach (MisColumnSchema sc in curMisTb.colSchemas)
            {
                if (buildInCols.Contains(sc.Name) && !sc.IsInDic)
                {
                    continue;
                }
                if (sc.HideCol)
                {
                    continue;
                }
                string value = dr[sc.Name].ToString().Trim();
                if (value == "")
                {
                    strHtml += string.Format(TD, alt, "&nbsp;");
                }
                else
                {
                    TDContent = value;
                    string errInfo = "";
                    // A DataFormat longer than 2 characters goes to the formatter; a null result
                    // falls back to the raw text and adds a red error note.
                    if (sc.DataFormat.Length > 2)
                    {
                        TDContent = adClass2.formatXBizColVal(value, dr[sc.Name], sc.DataFormat);
                        if (TDContent == null)
                        {
                            TDContent = value;
                            errInfo = "格式化错误";
                        }
                    }
                    else if (dr[sc.Name] is DateTime)
                    {
                        TDContent = ((DateTime)dr[sc.Name]).ToString("yyyy-MM-dd HH:mm:ss");
                        if (TDContent.EndsWith(" 00:00:00"))
                        {
                            TDContent = TDContent.Substring(0, 10);
                        }
                    }
                    // Text is passed through NewAssistant.ReplaceForInnerText before line breaks
                    // become <br /> tags, so the tags are added after that replacement.
                    TDContent = NewAssistant.ReplaceForInnerText(TDContent).Replace("\r\n", "<br />");
                    if (errInfo == "")
                    {
                        // A value becomes a link to its linked table only when formatting
                        // succeeded and the linked table info is loaded.
                        if (sc.LinkedTBName != "" && sc.LinkedTBInfo != null)
                        {
                            TDContent = string.Format(LinkTable, sc.LinkedTBName, curMisTb.tbName, rec_id, sc.Name, TDContent);
                        }
                    }
                    else
                    {
                        TDContent += string.Format("<span style=\"font-size: 9pt; color: red;\">[{0}]</span>", errInfo);
                    }
                    strHtml += string.Format(TD, alt, TDContent);
                }

            }

            if (curMisTb.canDel)
            {
                TDContent = string.Format(DEL, rec_id);
                strHtml += string.Format(TD, alt, TDContent);
            }

            strHtml += "</tr>";
        }
        strHtml += "</table>";
        return strHtml;
    }

    /// <summary>
    /// Turns the clicked button's CommandArgument into a target page; an empty argument means
    /// first.
    /// </summary>
    protected void btnPageButton_Click(object sender, ImageClickEventArgs e)
    {
        string cmdArg = "";
        if (sender != null && sender is IButtonControl)
        {
            cmdArg = ((IButtonControl)sender).CommandArgument + "";
        }
        cmdArg = cmdArg.Trim().ToLower();
        if (cmdArg == "")
        {
            cmdArg = "first";
        }

        int pageNO = CurrentPageNumber;
        switch (cmdArg)
        {
            case "first":
                {
                    pageNO = 1;
                    break;
                }
            case "previous":
                {
                    // Previous and next only step the stored page number; no range check is made
                    // here before bindlist.
                    pageNO--;
                    break;
                }
            case "next":
                {
                    pageNO++;
                    break;
                }
            case "last":
                {
                    pageNO = PageCount;
                    break;
                }
            case "goto":
                {
                    // A non-numeric goto entry parses to 0.
                    int.TryParse(txtGoToPage.Text, out pageNO);
                    break;
                }
            default:
                {
                    break;
                }
        }

        bindlist(pageNO);
    }

    /// <summary>
    /// Builds two forms of the filter: one with the "a." alias for the paged list and one without
    /// it for the delete-all statements, which use the table name alone.
    /// </summary>
    protected void btnSearch_Click(object sender, EventArgs e)
    {
        txtSearchDTFrom.Text = txtSearchDTFrom.Text.Trim();
        txtSearchDTTo.Text = txtSearchDTTo.Text.Trim();
        // Quotes are removed from the keyword because it is placed inside a quoted LIKE pattern.
        txtSearchText.Text = txtSearchText.Text.Replace("'", "").Replace("\"", "").Trim();

        string strDtWhereClause = PublicAssistant.GetColumnDateTimeFilter("a.CREATETIME",
            (txtSearchDTFrom.Text + " " + ddlStartTimeHH.SelectedValue + ":" + ddlStartTimeMM.SelectedValue),
            (txtSearchDTTo.Text + " " + ddlEndTimeHH.SelectedValue + ":" + ddlEndTimeMM.SelectedValue));
        string strDtWhereClauseNoAlias = PublicAssistant.GetColumnDateTimeFilter("CREATETIME",
            (txtSearchDTFrom.Text + " " + ddlStartTimeHH.SelectedValue + ":" + ddlStartTimeMM.SelectedValue),
            (txtSearchDTTo.Text + " " + ddlEndTimeHH.SelectedValue + ":" + ddlEndTimeMM.SelectedValue));
        string strKWWhereClause = "";
        string strKWWhereClauseNoAlias = "";
        if (txtSearchText.Text != "")
        {
            int keyColIndex = 0;
            // The keyword is matched with LIKE '%keyword%' on every key column presumed to hold
            // strings, and the matches are joined by NewAssistant.connOrFilter.
            foreach (MisColumnSchema sc in curMisTb.colSchemas)
            {
                if (!sc.IsKeyCol)
                {
                    continue;
                }
                if (sc.PresumedECODataType != norviNia.Core.Database.norviNiaDataType.String)
                {
                    continue;
                }
                strKWWhereClause = NewAssistant.connOrFilter(strKWWhereClause, string.Format("a.{0} like '%{1}%'", sc.Name, txtSearchText.Text));
                strKWWhereClauseNoAlias = NewAssistant.connOrFilter(strKWWhereClauseNoAlias, string.Format("{0} like '%{1}%'", sc.Name, txtSearchText.Text));
                keyColIndex++;
            }
            // With two or more matching columns the OR group is put in parentheses so that joining
            // it with the date filter by AND keeps the OR together.
            if (strKWWhereClause != "" && keyColIndex > 1)
            {
                strKWWhereClause = "(" + strKWWhereClause + ")";
                strKWWhereClauseNoAlias = "(" + strKWWhereClauseNoAlias + ")";
            }
        }

        // A keyword with no string key column to search gives the always-false filter 1=2, so
        // nothing is listed instead of everything.
        if (txtSearchText.Text != "" && strKWWhereClause == "")
        {
            curMisTb.lastFilters = "1=2";
            curMisTb.lastFiltersNoAlias = "1=2";
        }
        else
        {
            curMisTb.lastFilters = NewAssistant.connAndFilter(strDtWhereClause, strKWWhereClause);
            curMisTb.lastFiltersNoAlias = NewAssistant.connAndFilter(strDtWhereClauseNoAlias, strKWWhereClauseNoAlias);
        }

        bindlist(1);
    }

    /// <summary>
    /// Clears the search fields, filter and sort, and reloads page 1.
    /// </summary>
    protected void lnkbtnAdd_Click(object sender, EventArgs e)
    {
        txtSearchDTFrom.Text = "";
        txtSearchDTTo.Text = "";
        txtSearchText.Text = "";
        curMisTb.lastFilters = "";
        curMisTb.lastSort = "";
        bindlist(1);
    }

    /// <summary>
    /// Does the same reset as lnkbtnAdd_Click.
    /// </summary>
    protected void lnkbtnImport_Click(object sender, EventArgs e)
    {
        txtSearchDTFrom.Text = "";
        txtSearchDTTo.Text = "";
        txtSearchText.Text = "";
        curMisTb.lastFilters = "";
        curMisTb.lastSort = "";
        bindlist(1);
    }

    protected void lnkbtnDelAll_Click(object sender, EventArgs e)
    {
        try
        {
            // Uses the record count from the last bind; nothing is deleted when it is 0.
            if (TotalRecordCount <= 0)
            {
                return;
            }
            string strWhereClause = string.Format("{0}条", TotalRecordCount);

            string delids = "";
            // With a filter active, the oids that match are collected first, because they can no
            // longer be queried once deleted; they limit the log update below.
            if (curMisTb.lastFilters != "")
            {
                DataTable ddt = dbHelper.ExecuteDataTable(string.Format("select oid from {0} where {1} order by oid desc", curMisTb.tbName, curMisTb.lastFiltersNoAlias));
                string x;
                foreach (DataRow r in ddt.Rows)
                {
                    x = string.Format("'{0}'", r[0]);
                    if (delids == "")
                    {
                        delids = x;
                    }
                    else
                    {
                        delids = delids + "," + x;
                    }
                }
                if (delids != "")
                {
                    delids = string.Format(" and OPCONTENT in ({0})", delids);
                }
            }

            // With no filter every row of the table is deleted; otherwise the unaliased filter is
            // used because this statement has no "a" alias.
            string sql = string.Format("delete from {0} {1}", curMisTb.tbName, curMisTb.lastFilters == "" ? "" : " where " + curMisTb.lastFiltersNoAlias);
            dbHelper.ExecuteNonQuery(sql);

            try
            {
                //避免操作系统其它地方还会记录原OPCONTENT被删除数据的OID从而导致出错。添加、修改时不可能存OID=-1的记录，故此更改时无论如何都不可能出现问题。
                sql = string.Format("update CON_OPLOGO set OPCONTENT='-1' where OPLOCATION='协作门户' and OPMODEL='{0}' and OPOBJECT='{1}' and (OPTYPE='添加' or OPTYPE='修改') {2}", NewAssistant.misModuleName, curMisTb.tbName, delids);
                dbHelper.ExecuteNonQuery(sql);
            }
            catch (Exception exLog)
            {
                PublicAssistant.NewException(exLog);
            }

            PublicAssistant.NewOperationLog(NewAssistant.misModuleName, "协作门户", curMisTb.tbName, "删除全部", "", strWhereClause);

            string errmsg = "";
            try
            {
                string title = string.Format("{0}【{1}】{2}数据提醒", NewAssistant.misModuleName, curMisTb.tbCNName, "删除全部");
                string body = string.Format("用户 {0} 于 {1} 删除了【{2}】中的 {3} 条{4}。", NewAssistant.CurrentUserCNName, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), curMisTb.tbCNName, TotalRecordCount, fkTip);
                // The notification passes 0 as the record oid because many records were deleted.
                hdbll.RegMISEmail(NewAssistant.CurrentUserOID, curMisTb.catOID, 0, title, body, sendIMWhenMod, sendSMSWhenMod);
            }
            catch (Exception exEmail)
            {
                errmsg = string.Format("{0}删除成功，但未能注册需要发送的电子邮件，错误信息：\r\n{1}", fkTip, exEmail.Message);
            }

            if (errmsg != "")
            {
                throw new Exception(errmsg);
            }
        }
        catch (Exception ex)
        {
            NewAssistant.Alert(this, ex.Message);
        }

        // The list goes back to page 1 after a delete-all, whether or not it succeeded.
        bindlist(1);
    }
}
