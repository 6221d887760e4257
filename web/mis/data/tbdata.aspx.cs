/*
 * Lists the rows of one table, chosen by the "tb" query string, as a paged HTML grid with sort,
 * detail, linked-table and delete links. The table is accepted only if it appears in
 * misCanViewTables. Search filters and sort order are kept on that table's misCanViewTableInfo
 * object, while the current page and the total row count are kept in ViewState. Postbacks from
 * client script send a command in the form field fieldCmd ("sort", "reload" or "del"); paging,
 * search and delete-all go through server events. Every path ends in bindlist, which queries one
 * page of rows and refreshes the pager. Deletes write an operation log, mark related CON_OPLOGO
 * rows and register a notification email.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using norviNia.Core;

/// <summary>
/// The page state needs Page_Load to run first. It sets curMisTb, tb and pageSize, which every
/// event handler and bindlist rely on.
/// </summary>
public class mis_data_tbdata : BasePageMIS
{
    protected string pageTitle;
    /// <summary>
    /// 结果表格的HTML
    /// </summary>
    protected string dsHtmlString;

    // 数据表
    protected string tb;
    /// <summary>
    /// Taken from txtPageSize in Page_Load and clamped to 5..500. PageCount divides by it, so it
    /// must be set before any paging runs.
    /// </summary>
    private int pageSize = 0;

    // 引用数据表
    protected string reftb = "";
    /// <summary>
    /// Stays 0 when the refrec query value is missing or not a number, because TryParse writes 0 on
    /// failure.
    /// </summary>
    protected long refrec = 0;
    protected string refcol = "";

    // 所有内建、创建、修改字段列表
    private List<string> builtInCols = NewAssistant.xbizDataBuiltInCols;

    protected TextBox txtSearchDTFrom;
    protected DropDownList ddlStartTimeHH;
    protected DropDownList ddlStartTimeMM;
    protected TextBox txtSearchDTTo;
    protected DropDownList ddlEndTimeHH;
    protected DropDownList ddlEndTimeMM;
    protected TextBox txtSearchText;
    protected Button btnSearch;
    protected LinkButton lnkbtnAdd;
    protected LinkButton lnkbtnExport;
    protected LinkButton lnkbtnImport;
    protected LinkButton lnkbtnDelAll;
    protected Label lbPageTip;
    protected TextBox txtPageSize;
    protected ImageButton imgbtnFirstPage;
    protected ImageButton imgbtnPriorPage;
    protected ImageButton imgbtnNextPage;
    protected ImageButton imgbtnLastPage;
    protected TextBox txtGoToPage;
    protected ImageButton imgbtnGotoPage;
    protected HtmlForm form1;

    /// <summary>
    /// Cache for curMisTb. It is filled on first access and stays null when "tb" is empty or names
    /// no viewable table, which makes Page_Load stop with an error.
    /// </summary>
    private misCanViewTableInfo _curMisTb = null;
    /// <summary>
    /// 操作表相关信息
    /// </summary>
    private misCanViewTableInfo curMisTb
    {
        get
        {
            if (_curMisTb == null)
            {
                // Appending "" turns a missing query value into an empty string, so the lookup is
                // skipped instead of comparing against null.
                string curTBName = Request.QueryString["tb"] + "";
                if (curTBName != "")
                {
                    // The match is an exact, case-sensitive string compare against each viewable
                    // table's tbName. The first match wins.
                    List<misCanViewTableInfo> canViewTBs = misCanViewTables;
                    foreach (misCanViewTableInfo ti in canViewTBs)
                    {
                        if (ti.tbName == curTBName)
                        {
                            _curMisTb = ti;
                            break;
                        }
                    }
                }
            }
            return _curMisTb;
        }
    }

    protected string delAllCfmMsg
    {
        get
        {
            // Chooses the confirm text for the delete-all button. An empty lastFilters means the
            // whole table will be deleted; anything else means only the filtered rows.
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

    private static bool IsSafeIdentifier(string name)
    {
        // Accepts one or more word characters only, so null, empty, "a.NAME" or "NAME desc" fail.
        // Callers use it before putting a column or table name into SQL text.
        return name != null && Regex.IsMatch(name, @"^\w+$");
    }

    #region 页面加载
    protected void Page_Load(object sender, EventArgs e)
    {
        // An unknown or unviewable table ends the request with an error before any other field is
        // read.
        if (curMisTb == null)
        {
            NewAssistant.ClearResponseAndShowError(Response, "数据表未知。");
            return;
        }
        tb = Request.QueryString["tb"] + "";
        pageTitle = string.Format("【{0}】", curMisTb.tbCNName);
        reftb = Request.QueryString["reftb"] + "";
        long.TryParse(Request.QueryString["refrec"], out refrec);
        refcol = Request.QueryString["refcol"] + "";
        // Clamping example: "3" becomes 5, "abc" parses to 0 and becomes 5, and "1000" becomes
        // 500. The clamped value is written back so the box shows what is used.
        int.TryParse(txtPageSize.Text, out pageSize);
        if (pageSize < 5) pageSize = 5;
        if (pageSize > 500) pageSize = 500;
        txtPageSize.Text = pageSize.ToString();

        if (IsPostBack)
        {
            //客户端回发事件
            string fieldCmd = Request.Form["fieldCmd"] + "";
            // The client posts fieldCmd with fieldArg, either the column name for "sort" or the
            // record OID for "del".
            if (fieldCmd == "sort")
            {
                string sortCol = Request.Form["fieldArg"] + "";
                if (IsSafeIdentifier(sortCol))
                {
                    // Clicking the column that is already sorted flips its direction: ascending
                    // becomes DESC, otherwise ASC. A new column always starts ascending. A name
                    // that fails IsSafeIdentifier leaves the sort as it was, but page 1 is still
                    // rebound.
                    if (curMisTb.sortCol == sortCol)
                    {
                        curMisTb.lastSort = string.Format("a.{0} {1}", sortCol, curMisTb.sortAsc ? "DESC" : "ASC");
                    }
                    else
                    {
                        curMisTb.lastSort = string.Format("a.{0} {1}", sortCol, "ASC");
                    }
                }
                bindlist(1);
            }
            else if (fieldCmd == "reload")
            {
                // Rebinds the page the user was on, read back from ViewState.
                bindlist(CurrentPageNumber);
            }
            else if (fieldCmd == "del")
            {
                try
                {
                    if (!curMisTb.canDel)
                    {
                        throw new Exception("没有删除权限。");
                    }
                    // A missing or non-numeric fieldArg throws here. The outer catch shows the
                    // message and nothing is deleted.
                    long delOID = Convert.ToInt64(Request.Form["fieldArg"]);
                    string sql, record = "", cols = "";

                    // 日志
                    foreach (MisColumnSchema schema in curMisTb.colSchemas)
                    {
                        // Only key columns that are not built-in go into the log text.
                        if (builtInCols.Contains(schema.Name) || !schema.IsKeyCol) continue;
                        if (cols == "") cols = schema.Name; else cols += "," + schema.Name;
                    }
                    // The key values are read before the delete statement runs, because afterwards
                    // the row is gone. With no key columns, record stays empty.
                    if (cols != "")
                    {
                        sql = string.Format("select {0} from {1} where oid={2}", cols, curMisTb.tbName, delOID);
                        DataTable delDt = dbHelper.ExecuteDataTable(sql);
                        if (delDt.Rows.Count > 0)
                        {
                            DataRow delRow = delDt.Rows[0];
                            for (int k = 0; k < delDt.Columns.Count; k++)
                            {
                                // A DBNull value gives "" and is still appended, so positions in
                                // the comma list match the column order. For example, the values
                                // "A", null and "B" give "A,,B".
                                string v = delRow[k].ToString().Trim();
                                if (v != "")
                                {
                                    // 处理日期
                                    if (delRow[k] is DateTime)
                                    {
                                        v = ((DateTime)delRow[k]).ToString("yyyy-MM-dd HH:mm:ss");
                                        // A DateTime at exactly midnight keeps only its first 10
                                        // characters, the yyyy-MM-dd part.
                                        if (v.EndsWith(" 00:00:00"))
                                        {
                                            v = v.Substring(0, 10);
                                        }
                                    }
                                }
                                if (record == "") record = v; else record += "," + v;
                            }
                        }
                    }

                    // 删除
                    sql = string.Format("delete from {0} where oid={1}", curMisTb.tbName, delOID);
                    dbHelper.ExecuteNonQuery(sql);

                    // 清空入口（改立即标记，计划任务删除）
                    try
                    {
                        // Sets OPCONTENT to '-1' on the add/modify log rows of this table whose
                        // OPCONTENT equals the deleted OID. A failure here is only recorded
                        // through NewException and does not stop the delete flow.
                        sql = string.Format(
                            "update CON_OPLOGO set OPCONTENT='-1'"
                            + " where OPLOCATION='协作门户' and OPMODEL='{0}'"
                            + " and OPOBJECT='{1}' and (OPTYPE='添加' or OPTYPE='修改')"
                            + " and OPCONTENT='{2}'",
                            NewAssistant.misModuleName, curMisTb.tbName, delOID);
                        dbHelper.ExecuteNonQuery(sql);
                    }
                    catch (Exception ex)
                    {
                        norviNia.Core.PublicAssistant.NewException(ex);
                    }

                    // 操作日志
                    norviNia.Core.PublicAssistant.NewOperationLog(
                        NewAssistant.misModuleName,
                        "协作门户",
                        curMisTb.tbName, "删除", delOID.ToString(), record);

                    // 收件人
                    string noti = "";
                    // The row is already deleted at this point. A failure to register the email
                    // becomes an exception whose text says the delete succeeded, and the outer
                    // catch shows it as an alert.
                    try
                    {
                        string subject = string.Format("{0}【{1}】{2}数据提醒", NewAssistant.misModuleName, curMisTb.tbCNName, "删除");
                        string body = string.Format("用户 {0} 于 {1} {2}了【{3}】中的一条{4}。{5}",
                            NewAssistant.CurrentUserCNName,
                            DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                            "删除", curMisTb.tbCNName, fkTip,
                            record == "" ? "" : string.Format("\r\n(操作内容：{0})", record));
                        hdbll.RegMISEmail(NewAssistant.CurrentUserOID,
                            curMisTb.catOID, delOID,
                            subject, body, sendIMWhenMod, sendSMSWhenMod);
                    }
                    catch (Exception ex)
                    {
                        noti = string.Format("{0}删除成功，但未能注册需要发送的电子邮件，错误信息：\r\n{1}",
                            fkTip, ex.Message);
                    }
                    if (noti != "")
                    {
                        throw new Exception(noti);
                    }
                }
                catch (Exception ex)
                {
                    NewAssistant.Alert(this, ex.Message);
                }
                // Runs whether the delete succeeded or failed, so the grid always reflects the
                // database.
                bindlist(CurrentPageNumber);
            }
        }
        else
        {
            try
            {
                // On first load the filters and sort are reset, because they live on the
                // table-info object and not on this page.
                curMisTb.lastFilters = "";
                curMisTb.lastSort = "";
                if (curMisTb.colSchemas.Count == 0)
                {
                    // Column schemas are built only when the list is empty. If building them
                    // fails, the request ends with the error text.
                    curMisTb.resetColSchemas(null, this.misCanViewTables);
                }
            }
            catch (Exception ex)
            {
                NewAssistant.ClearResponseAndShowError(Response, ex.Message);
                return;
            }

            // Add and import follow canMod, and delete-all follows canDel. Export visibility is
            // not changed here.
            lnkbtnAdd.Visible = curMisTb.canMod;
            lnkbtnImport.Visible = curMisTb.canMod;
            lnkbtnDelAll.Visible = curMisTb.canDel;
            NewAssistant.regDateTimeTextBoxNoInput(txtSearchDTFrom);
            NewAssistant.regDateTimeTextBoxNoInput(txtSearchDTTo);
            NewAssistant.bindDateTimeHH(ddlStartTimeHH, 0);
            NewAssistant.bindDateTimeMMorSS(ddlStartTimeMM, 0);
            NewAssistant.bindDateTimeHH(ddlEndTimeHH, 23);
            NewAssistant.bindDateTimeMMorSS(ddlEndTimeMM, 59);

            // When reftb is given, the page opens as a lookup. It reads column refcol of row
            // refrec in table reftb and uses that value as the search text.
            if (reftb != "")
            {
                lnkbtnAdd.Visible = false;
                lnkbtnImport.Visible = false;
                try
                {
                    bool refAllowed = false;
                    foreach (misCanViewTableInfo ti in misCanViewTables)
                    {
                        if (ti.tbName == reftb) { refAllowed = true; break; }
                    }
                    // reftb must be a viewable table and both names must pass IsSafeIdentifier,
                    // because they are placed in the SQL text. refrec is a long, so it is
                    // formatted as a number.
                    if (!refAllowed || !IsSafeIdentifier(refcol) || !IsSafeIdentifier(reftb))
                    {
                        throw new Exception("链接表参数无效。");
                    }
                    string sql = string.Format("select {0} from {1} where oid={2}", refcol, reftb, refrec);
                    string v = dbHelper.ExecuteScalarString(sql);
                    // A missing row or a null value gives an empty search text. In that case the
                    // search is filtered only by the date boxes.
                    v = v == null ? "" : v;
                    txtSearchText.Text = v;
                }
                catch (Exception ex)
                {
                    NewAssistant.ClearResponseAndShowError(Response, "获取链接表数据出错：" + ex.Message);
                    return;
                }
                // Runs the search directly with a null sender. It reads the date boxes and
                // drop-downs that were just bound above.
                btnSearch_Click(null, EventArgs.Empty);
            }
            else
            {
                bindlist(1);
            }
        }
    }

    private void bindlist(int pageNumber)
    {
        // A ThreadAbortException is caught and ignored, as raised when a response is ended. This
        // keeps it from being shown as an error; any other exception replaces the response with
        // its message.
        try
        {
            // Uses the alias "a" because lastFilters was built with "a." column prefixes in
            // btnSearch_Click.
            string sql = string.Format("select a.* from {0} a {1}",
                curMisTb.tbName,
                curMisTb.lastFilters == "" ? "" : " where " + curMisTb.lastFilters);
            int rowsCount = 0;
            // The second argument differs by database type: null for SQL Server, "*" otherwise.
            // pageNumber and rowsCount are passed by ref, so the page number stored below is the
            // one GetPagedDataTable returns.
            DataTable dt = norviNia.Core.PublicAssistant.GetPagedDataTable(
                sql, dbHelper.DatabaseType == norviNia.Core.Database.norviNiaDatabaseType.SqlServer ? null : "*",
                curMisTb.orderBy,
                ref pageNumber, pageSize, ref rowsCount);

            TotalRecordCount = rowsCount;
            // An empty result stores page 0, which is what RefreshPageButtons and PageCount then
            // see.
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
                lbPageTip, txtGoToPage, imgbtnFirstPage, imgbtnPriorPage, imgbtnNextPage, imgbtnLastPage, imgbtnGotoPage);

            if (lnkbtnExport.Visible)
            {
                if (TotalRecordCount > 0)
                {
                    // 有数据就导出
                    lnkbtnExport.Enabled = true;
                    // The client handler onexport receives the total row count. For example, 120
                    // records gives "return onexport(120)".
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
                    // 有数据才删除
                    lnkbtnDelAll.Enabled = true;
                    // Delete-all is enabled only when rows exist. Its client handler ondelall runs
                    // before the postback.
                    lnkbtnDelAll.OnClientClick = "return ondelall()";
                }
                else
                {
                    lnkbtnDelAll.Enabled = false;
                    lnkbtnDelAll.OnClientClick = "return false";
                }
            }
        }
        catch (System.Threading.ThreadAbortException) { }
        catch (Exception ex)
        {
            NewAssistant.ClearResponseAndShowError(Response, ex.Message);
        }
    }

    /// <summary>
    /// 从数据表得到Html输出
    /// </summary>
    private string GetRenderHtml(DataTable dt)
    {
        // Creator and update columns from builtInCols that are still shown. A column is displayed
        // when it is not hidden and is either not built-in or in this list. Header and cells use
        // the same test, so they stay aligned.
        List<string> builtInCols1 = new List<string> { "CREATOR", "CREATETIME", "LASTUPDUSER", "LASTUPDTIME" };

        string headTdFmtStr = "<td class=\"dsCellHead\" nowrap>{0}</td>";
        string headTdFmtStr2 = "<td class=\"dsCellHead\" style=\"width: {1}px;\" nowrap>{0}</td>";
        string cellTdFmtStr = "<td class=\"dsCell{0}\">{1}</td>";
        string sortLinkFmt = "<a href=\"javascript:onsort('{0}');\">{1}</a>";
        string detailLinkFmt = "<a href=\"javascript:onviewrec('{0}', {1});\">详情</a>";
        string delLinkFmt = "<a href=\"javascript:ondel({0});\">删除</a>";
        string lnkTBLinkFmt = "<a href=\"javascript:onviewlnktb('{0}', '{1}', {2}, '{3}');\">{4}</a>";

        string html = "";
        html += "<table class=\"dsTable\" border=\"0\" cellpadding=\"4\" cellspacing=\"0\">";
        html += "<tr class=\"dsRowHead\">";
        // A blank 30px leading column holds each row's detail link. A matching trailing column is
        // added when deletion is allowed.
        html += string.Format(headTdFmtStr2, "&nbsp;", 30);
        foreach (MisColumnSchema schema in curMisTb.colSchemas)
        {
            if (schema.HideCol) continue;
            if (!builtInCols.Contains(schema.Name) || builtInCols1.Contains(schema.Name))
            {
                string sortTag = "";
                // The arrow appears only when a sort is active and this column is
                // curMisTb.sortCol.
                if (curMisTb.lastSort != "" && curMisTb.sortCol == schema.Name)
                {
                    sortTag = curMisTb.sortAsc ? "↑" : "↓";
                }
                html += string.Format(headTdFmtStr, string.Format(sortLinkFmt, schema.Name, sortTag + schema.CNName));
            }
        }
        if (curMisTb.canDel)
        {
            html += string.Format(headTdFmtStr2, "&nbsp;", 30);
        }
        html += "</tr>";

        for (int i = 0; i < dt.Rows.Count; i++)
        {
            string thisRowCls = "";
            // Rows alternate their CSS class. Row 0 uses "dsRow" and row 1 uses "dsRowAlt", and
            // the cell classes follow the same suffix.
            if (i % 2 != 0)
            {
                thisRowCls = "Alt";
            }
            html += string.Format("<tr class=\"dsRow{0}\" onmouseover=\"currentClassName=this.className;this.className='dsRowMouseOver';\" onmouseout=\"this.className=currentClassName;\">", thisRowCls);

            DataRow row = dt.Rows[i];

            // Every row must have an OID column that converts to a long. It feeds the detail,
            // delete and linked-table links.
            long thisOID = Convert.ToInt64(row["OID"]);
            string linko = string.Format(detailLinkFmt, curMisTb.tbName, thisOID);
            html += string.Format(cellTdFmtStr, thisRowCls, linko);
            foreach (MisColumnSchema schema in curMisTb.colSchemas)
            {
                if (schema.HideCol) continue;
                if (!builtInCols.Contains(schema.Name) || builtInCols1.Contains(schema.Name))
                {
                    string v = row[schema.Name].ToString().Trim();
                    // Empty or null values render as &nbsp; so the cell keeps its borders.
                    if (v == "")
                    {
                        html += string.Format(cellTdFmtStr, thisRowCls, "&nbsp;");
                    }
                    else
                    {
                        linko = v;
                        string formatErr = "";
                        // A DataFormat longer than two characters goes to formatXBizColVal. A null
                        // result means formatting failed: the raw text is kept and a red note is
                        // added.
                        if (schema.DataFormat.Length > 2)
                        {
                            linko = adClass2.formatXBizColVal(v, row[schema.Name], schema.DataFormat);
                            if (linko == null)
                            {
                                linko = v;
                                formatErr = "格式化错误";
                            }
                        }
                        else if (row[schema.Name] is DateTime)
                        {
                            linko = ((DateTime)row[schema.Name]).ToString("yyyy-MM-dd HH:mm:ss");
                            if (linko.EndsWith(" 00:00:00"))
                            {
                                linko = linko.Substring(0, 10);
                            }
                        }
                        // Text is passed through ReplaceForInnerText before line breaks become <br
                        // /> tags, so those tags are added after that step and are not changed by
                        // it.
                        linko = NewAssistant.ReplaceForInnerText(linko).Replace("\r\n", "<br />");
                        if (formatErr == "")
                        {
                            // A value becomes a link to its linked table only when formatting
                            // succeeded, LinkedTBName is set and LinkedTBInfo exists.
                            if (schema.LinkedTBName != "" && schema.LinkedTBInfo != null)
                            {
                                linko = string.Format(lnkTBLinkFmt,
                                    schema.LinkedTBName, curMisTb.tbName, thisOID, schema.Name, linko);
                            }
                        }
                        else
                        {
                            linko += string.Format("<span style=\"font-size: 9pt; color: red;\">[{0}]</span>", formatErr);
                        }
                        html += string.Format(cellTdFmtStr, thisRowCls, linko);
                    }
                }
            }
            if (curMisTb.canDel)
            {
                linko = string.Format(delLinkFmt, thisOID);
                html += string.Format(cellTdFmtStr, thisRowCls, linko);
            }
            html += "</tr>";
        }
        html += "</table>";

        return html;
    }
    #endregion

    #region 页面事件
    protected void btnPageButton_Click(object sender, ImageClickEventArgs e)
    {
        string cmdName = "";
        if (sender != null && sender is IButtonControl)
        {
            cmdName = ((IButtonControl)sender).CommandArgument + "";
        }
        // CommandArgument is lowercased and trimmed, and empty means "first". Any unknown command
        // leaves the current page unchanged.
        cmdName = cmdName.Trim().ToLower();
        if (cmdName == "") cmdName = "first";

        int gotoPage = CurrentPageNumber;
        switch (cmdName)
        {
            case "first": gotoPage = 1; break;
            // Previous and next are not bounded here. For example, page 1 with "previous" asks
            // bindlist for page 0.
            case "previous": gotoPage--; break;
            case "next": gotoPage++; break;
            case "last": gotoPage = PageCount; break;
            case "goto":
                // A goto entry that is not a number parses to 0.
                int.TryParse(txtGoToPage.Text, out gotoPage);
                break;
        }

        bindlist(gotoPage);
    }

    protected void btnSearch_Click(object sender, EventArgs e)
    {
        txtSearchDTFrom.Text = txtSearchDTFrom.Text.Trim();
        txtSearchDTTo.Text = txtSearchDTTo.Text.Trim();
        // Quotes are removed from the search text because it is placed inside a quoted LIKE
        // pattern below.
        txtSearchText.Text = txtSearchText.Text.Replace("'", "").Replace("\"", "").Trim();

        // Two versions of the same date filter are built. The one with the "a." prefix is for
        // bindlist's aliased query; the one without a prefix serves delete-all, whose SQL has no
        // alias.
        string dtstr1 = norviNia.Core.PublicAssistant.GetColumnDateTimeFilter(
            "a.CREATETIME",
            string.Format("{0} {1}:{2}", txtSearchDTFrom.Text,
            ddlStartTimeHH.SelectedValue, ddlStartTimeMM.SelectedValue),
            string.Format("{0} {1}:{2}", txtSearchDTTo.Text,
            ddlEndTimeHH.SelectedValue, ddlEndTimeMM.SelectedValue));

        // 没有别名的
        string dtstr2 = norviNia.Core.PublicAssistant.GetColumnDateTimeFilter(
            "CREATETIME",
            string.Format("{0} {1}:{2}", txtSearchDTFrom.Text,
            ddlStartTimeHH.SelectedValue, ddlStartTimeMM.SelectedValue),
            string.Format("{0} {1}:{2}", txtSearchDTTo.Text,
            ddlEndTimeHH.SelectedValue, ddlEndTimeMM.SelectedValue));

        string strCondition = "", strCondition2 = "";
        if (txtSearchText.Text != "")
        {
            int countFilterCols = 0;
            foreach (MisColumnSchema schema in curMisTb.colSchemas)
            {
                // Only key columns of string type are searched for the keyword.
                if (!schema.IsKeyCol) continue;
                if (schema.ECOType != norviNia.Core.Database.norviNiaDataType.String) continue;

                strCondition = NewAssistant.connOrFilter(strCondition, string.Format("a.{0} like '%{1}%'", schema.Name, txtSearchText.Text));
                strCondition2 = NewAssistant.connOrFilter(strCondition2, string.Format("{0} like '%{1}%'", schema.Name, txtSearchText.Text));
                countFilterCols++;
            }
            // When more than one column is searched, the combined condition is wrapped in
            // parentheses so it stays grouped when ANDed with the date filter.
            if (strCondition != "" && countFilterCols > 1)
            {
                strCondition = "(" + strCondition + ")";
                strCondition2 = "(" + strCondition2 + ")";
            }
        }

        // If there is a keyword but no searchable column, the filter "1=2" is never true. The
        // search then shows an empty grid instead of ignoring the keyword.
        if (txtSearchText.Text != "" && strCondition == "")
        {
            // 没有查找项也要搜索，使结果默认为空（此时没有关键词列取不到）
            curMisTb.lastFilters = "1=2";
            curMisTb.lastFiltersNoAlias = "1=2";
        }
        else
        {
            // The aliased and unaliased filters are set together, so delete-all removes the same
            // rows the grid shows.
            curMisTb.lastFilters = NewAssistant.connAndFilter(dtstr1, strCondition);
            curMisTb.lastFiltersNoAlias = NewAssistant.connAndFilter(dtstr2, strCondition2);
        }
        bindlist(1);
    }

    #endregion

    #region 页面属性
    private int CurrentPageNumber
    {
        get
        {
            // Before any bind has stored a value, this reads 0.
            return ViewState["CurrentPageNumber"] == null ? 0
                : (int)ViewState["CurrentPageNumber"];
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
            return ViewState["TotalRecordCount"] == null ? 0
                : (int)ViewState["TotalRecordCount"];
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
            // Converting to decimal before dividing lets Ceiling round up. For example, 23 records
            // with pageSize 10 gives 3 pages, and 0 records gives 0.
            return (int)Math.Ceiling((decimal)TotalRecordCount / pageSize);
        }
    }
    #endregion

    /// <summary>
    /// Clears the search boxes, the filters and the sort, then shows page 1.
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
    /// Does the same reset as lnkbtnAdd_Click: the search boxes, filters and sort are cleared and
    /// page 1 is rebound.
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
            // TotalRecordCount is the count from the last bind in ViewState, and it is also the
            // number logged and emailed below.
            if (TotalRecordCount <= 0) return;

            // 日志（因删除操作比较少，不会太长？）
            string log = string.Format("{0}条", TotalRecordCount);

            // 清空入口
            string delExp = "";
            // With a filter active, the OIDs of matching rows are collected before the delete, so
            // the CON_OPLOGO update can be limited to them.
            if (curMisTb.lastFilters != "")
            {
                string delsql = string.Format(
                    "select oid from {0} where {1} order by oid desc",
                    curMisTb.tbName, curMisTb.lastFiltersNoAlias);
                DataTable dt = dbHelper.ExecuteDataTable(delsql);
                string s;
                foreach (DataRow dr in dt.Rows)
                {
                    // OIDs are quoted because OPCONTENT is compared as text. For example, OIDs 7
                    // and 5 give " and OPCONTENT in ('7','5')".
                    s = string.Format("'{0}'", dr[0]);
                    if (delExp == "") delExp = s; else delExp = delExp + "," + s;
                }
                if (delExp != "") delExp = string.Format(" and OPCONTENT in ({0})", delExp);
            }

            // 删除
            string sql = string.Format("delete from {0} {1}",
                curMisTb.tbName,
                curMisTb.lastFilters == "" ? "" : " where " + curMisTb.lastFiltersNoAlias);
            // Uses lastFiltersNoAlias because this delete statement gives the table no alias.
            dbHelper.ExecuteNonQuery(sql);

            // 清空入口（改立即标记，计划任务删除）
            try
            {
                sql = string.Format(
                    "update CON_OPLOGO set OPCONTENT='-1'"
                    + " where OPLOCATION='协作门户' and OPMODEL='{0}'"
                    + " and OPOBJECT='{1}' and (OPTYPE='添加' or OPTYPE='修改') {2}",
                    NewAssistant.misModuleName, curMisTb.tbName, delExp);
                // When delExp is empty, the update covers every add/modify entry of this table. A
                // failure is only recorded.
                dbHelper.ExecuteNonQuery(sql);
            }
            catch (Exception ex)
            {
                norviNia.Core.PublicAssistant.NewException(ex);
            }

            // 操作日志
            norviNia.Core.PublicAssistant.NewOperationLog(NewAssistant.misModuleName,
                "协作门户",
                curMisTb.tbName, "删除全部", "", log);

            // 收件人
            string noti = "";
            try
            {
                string subject = string.Format("{0}【{1}】{2}数据提醒", NewAssistant.misModuleName, curMisTb.tbCNName, "删除全部");
                string body = string.Format("用户 {0} 于 {1} 删除了【{2}】中的 {3} 条{4}。",
                    NewAssistant.CurrentUserCNName,
                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                    curMisTb.tbCNName, TotalRecordCount, fkTip);
                // The record OID is passed as 0 because this covers many rows, not one.
                hdbll.RegMISEmail(NewAssistant.CurrentUserOID,
                    curMisTb.catOID, 0,
                    subject, body, sendIMWhenMod, sendSMSWhenMod);
            }
            catch (Exception ex)
            {
                noti = string.Format("{0}删除成功，但未能注册需要发送的电子邮件，错误信息：\r\n{1}",
                    fkTip, ex.Message);
            }
            if (noti != "")
            {
                throw new Exception(noti);
            }
        }
        catch (Exception ex)
        {
            NewAssistant.Alert(this, ex.Message);
        }

        // Always returns to page 1, whether the delete succeeded or failed.
        bindlist(1);
    }
}
