/*
 * Lists and edits the per-column display settings stored in MIS_TBCOL for the one table named by
 * the "tb" query string. On first load the page looks up that table's business source table, keeps
 * it in ViewState and renders an HTML grid into dsHtmlString. On postback the hidden form field
 * "fieldCmd" picks one handler: reorder, edit one attribute, toggle a flag, delete or reload. Each
 * handler reads "fieldArg" and "modcolname" and ends by re-rendering through bindcols. The grid
 * joins MIS_TBCOL rows with the live database schema, held in the schema field, and two button
 * handlers add a calculated column or resynchronize MIS_TBCOL with that schema.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using norviNia.Core;
using norviNia.Core.Database;
using norviNia.Utility;

public partial class mis_admin_tbcols : BasePageMIS
{
    /// <summary>
    /// Trimmed, upper-cased table name from the query string; every query on this page filters
    /// MIS_TBCOL by it, always compared against upper(tablename).
    /// </summary>
    protected string tbName;
    protected string cnname;
    /// <summary>
    /// Grid markup built by GetRenderHtml; it stays null when rendering fails or when a postback
    /// command matches no handler, since fields start fresh on each request.
    /// </summary>
    protected string dsHtmlString;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Appending "" turns a missing query value (null) into an empty string, so Trim and
        // ToUpper cannot throw.
        tbName = Request.QueryString["tb"] + "";
        tbName = tbName.Trim().ToUpper();

        cnname = Request.QueryString["cn"] + "";
        // An empty name, or one containing a single quote, ends the request with an error before
        // any query runs, because tbName is placed inside quoted SQL literals throughout the page.
        if (tbName == "" || tbName.IndexOf('\'') >= 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, null);
            return;
        }

        // The first request only resolves the source table and renders; postbacks go through the
        // command dispatch below.
        if (!IsPostBack)
        {
            try
            {
                // A null result becomes "" and is stored through the bizSrcTBName property into
                // ViewState, so later postbacks keep it without querying again; on failure it
                // stays at its earlier value.
                bizSrcTBName = _dbHelper.ExecuteScalarString(string.Format("select BIZSRCTBNAME from MIS_TB where TABLENAME='{0}'", tbName)) ?? "";
                bizSrcTBName = bizSrcTBName.ToUpper();
            }
            catch { }

            bindcols();
        }
        else
        {
            // "modifycol" and "checkxxx" are prefixes whose remainder names the attribute or flag
            // column to change; the other commands must match exactly. An unmatched command does
            // nothing, which leaves the grid unrendered.
            string cmd = Request.Form["fieldCmd"] + "";
            if (cmd == "resetcolorders")
            {
                resetcolorders();
            }
            else if (cmd == "changecolorder")
            {
                changecolorder();
            }
            else if (cmd.StartsWith("modifycol"))
            {
                modifycol();
            }
            else if (cmd.StartsWith("checkxxx"))
            {
                modifycol_bool();
            }
            else if (cmd == "delcol")
            {
                delcol();
            }
            else if (cmd == "reload")
            {
                bindcols();
            }
        }
    }

    /// <summary>
    /// Loads every MIS_TBCOL row for tbName in orderid order and turns them into the grid; all
    /// handlers call this last so the page shows the state after their change.
    /// </summary>
    private void bindcols()
    {
        try
        {
            const string strCmd = "select * from {0} where upper(tablename) = '{1}' order by orderid";
            string strSql = string.Format(strCmd, "MIS_TBCOL", tbName);

            DataSet ds = _dbHelper.ExecuteDataSet(strSql);

            dsHtmlString = GetRenderHtml(ds.Tables[0]);
        }
        catch (System.Threading.ThreadAbortException) { }
        catch (Exception ee)
        {
            // The empty ThreadAbortException catch above keeps a Response.End or Redirect from
            // being shown as an error; any other failure clears the response and shows the
            // message.
            NewAssistant.ClearResponseAndShowError(Response, ee.Message);
        }
    }

    /// <summary>
    /// Schema table of the real database table, with an added PresumedECODataType column.
    /// GetRenderHtml loads it lazily, and the two button handlers reload it, so the render that
    /// follows them reuses the fresh copy.
    /// </summary>
    System.Data.DataTable schema;

    /// <summary>
    /// Builds an eleven-column table with one row per MIS_TBCOL row. Cells that can be edited are
    /// links or checkboxes calling client script, which posts back the commands handled in
    /// Page_Load. Which editors a row gets depends on whether the column is in the built-in list
    /// and on its type in the live schema.
    /// </summary>
    private string GetRenderHtml(System.Data.DataTable dt)
    {
        if (schema == null)
        {
            schema = _dbHelper.GetSchemaTableWithECODataType(tbName, true);
        }

        const string tdHead = "<td class=\"dsCellHead\" nowrap>{0}</td>";
        const string tdHead1 = "<td class=\"dsCellHead\" style=\"width: {1}px;\" nowrap>{0}</td>";

        // The markup is assembled by plain string concatenation, one cell at a time, in the same
        // order as the header cells.
        string strHtml = "";
        strHtml += "<table class=\"dsTable\" border=\"0\" cellpadding=\"4\" cellspacing=\"0\">";
        strHtml += "<tr class=\"dsRowHead\">";
        strHtml += string.Format(tdHead, "字段名称");
        strHtml += string.Format(tdHead1, "数据类型", 60);
        strHtml += string.Format(tdHead, "中文名称");
        strHtml += string.Format(tdHead, "输入框类型");
        strHtml += string.Format(tdHead, "下拉框选项");
        strHtml += string.Format(tdHead, "输出格式");
        strHtml += string.Format(tdHead, "链接表");
        strHtml += string.Format(tdHead, "关键数据项");
        strHtml += string.Format(tdHead1, "隐藏", 40);
        strHtml += string.Format(tdHead1, "<a href=\"javascript:onresetcolorders();\" title=\"点击重置显示顺序\" >显示顺序</a>", 60);
        strHtml += string.Format(tdHead1, "&nbsp;", 20);
        strHtml += "</tr>";

        // In every row template, {0} is the row's class suffix: empty or "Alt".
        const string td = "<td class=\"dsCell{0}\">{1}</td>";
        const string td_XBIZ = "<td class=\"dsCell{0}\" nowrap>{1}</td>";
        const string td_XBIZ_1 = "<td class=\"dsCell{0}\" title=\"{2}\">{1}</td>";
        // The checkbox templates pass the flag column name and then the column name to
        // onxxxcheckclicked; the checked variant is used when the stored flag is nonzero.
        const string tdChk_1 = "<td class=\"dsCell{0}\"><input type=\"checkbox\" class=\"chkorrdbox\" onclick=\"onxxxcheckclicked('{1}', '{2}')\" checked/></td>";
        const string tdChk_0 = "<td class=\"dsCell{0}\"><input type=\"checkbox\" class=\"chkorrdbox\" onclick=\"onxxxcheckclicked('{1}', '{2}')\"/></td>";

        const string divConent = "<div style=\"float: {0}; overflow: hidden;\">{1}</div>";
        const string divUp = "<a href=\"javascript:onchangecolorder('{0}', 1);\" title=\"上移\" ><img src=\"../../Images/arrowup.gif\" style=\"border: 0px; cursor: hand;\" /></a>";
        const string divDown = "<a href=\"javascript:onchangecolorder('{0}', 0);\" title=\"下移\" ><img src=\"../../Images/arrowdown.gif\" style=\"border: 0px; cursor: hand;\" /></a>";
        // tdNoChk1 and tdNoChk0 differ only in the 0 or 1 passed as onmodifycol's fourth argument.
        // The other arguments are column name, attribute name, caption and current value, and the
        // last slot is the link text; only DATAFORMAT uses tdNoChk0.
        const string tdNoChk1 = "<td class=\"dsCell{0}\"><a href=\"javascript:onmodifycol('{1}', '{2}', '{3}', 0, '{4}');\" title=\"点击修改\" >{5}</a></td>";
        const string tdNoChk0 = "<td class=\"dsCell{0}\"><a href=\"javascript:onmodifycol('{1}', '{2}', '{3}', 1, '{4}');\" title=\"点击修改\" >{5}</a></td>";
        // Same link as tdNoChk1 without the surrounding cell, so the order value can sit beside
        // the arrow buttons inside one cell.
        const string a = "<a href=\"javascript:onmodifycol('{0}', '{1}', '{2}', 0, '{3}');\" title=\"点击修改\" >{4}</a>";

        const string img = "<img src=\"../../Images/delet.gif\" alt=\"删除\" title=\"删除\" style=\"cursor: hand;\" onclick=\"delit('{0}', '{1}')\" />";

        // The source-table column list is queried at most once per render, on the first row that
        // has both a source column name and a source table name.
        DataTable bizSrcDt = null;
        List<string> lst_xbizDataBuildInCols = NewAssistant.xbizDataBuildInCols;

        for (int i = 0; i < dt.Rows.Count; i++)
        {
            // Rows alternate styles by index: rows 0, 2 and 4 get the plain class and rows 1 and 3
            // get "Alt".
            string cls = "";
            if (i % 2 != 0)
            {
                cls = "Alt";
            }

            strHtml += string.Format("<tr class=\"dsRow{0}\" onmouseover=\"currentClassName=this.className;this.className='dsRowMouseOver';\" onmouseout=\"this.className=currentClassName;\">", cls);

            DataRow dr = dt.Rows[i];
            string columnname = dr["columnname"].ToString().ToUpper();
            string cnName = dr["cnname"].ToString();
            // Convert.ToInt32 throws on DBNull, so textboxtype, iskeycol, hidecol and orderid must
            // hold values; a failure lands in bindcols' catch and replaces the page with an error.
            int textBoxType = Convert.ToInt32(dr["textboxtype"]);
            string dataOpts = dr["dataopts"].ToString().Trim();
            string dataFormat = dr["DATAFORMAT"].ToString().Trim();

            int iskeyCol = Convert.ToInt32(dr["iskeycol"]);
            int hideCol = Convert.ToInt32(dr["hidecol"]);
            string linkedtbname = dr["linkedtbname"].ToString().ToUpper();
            string bizSrcColName = dr["BIZSRCCOLNAME"].ToString().ToUpper();
            int orderid = Convert.ToInt32(dr["orderid"]);

            // The linked table's display name defaults to its code name. When a link is set, it is
            // looked up in MIS_TBCOL's sibling MIS_TB with one query per such row, and a missing
            // entry yields "".
            string cnTB = linkedtbname;
            if (linkedtbname != "")
            {
                cnTB = _dbHelper.ExecuteScalarString(string.Format("select CNNAME from MIS_TB where upper(TABLENAME)='{0}'", linkedtbname.Replace("'", "''"))) ?? "";
            }

            if (bizSrcColName != "" && bizSrcTBName != "")
            {
                if (bizSrcDt == null)
                {
                    // Source tables whose names start with "XBIZ_" have their columns listed in
                    // eng_xbiztablecolumn; all others use eng_bizcolumn.
                    var tbNm = bizSrcTBName.StartsWith("XBIZ_") ? "eng_xbiztablecolumn" : "eng_bizcolumn";
                    bizSrcDt = _dbHelper.ExecuteDataTable(string.Format("select columnname, CNNAME from {0} where upper(TABLENAME)='{1}'", tbNm, bizSrcTBName));
                }
                var foundRows = bizSrcDt.Select(string.Format("columnname='{0}'", bizSrcColName));
                if (foundRows.Length > 0)
                {
                    string cnnm = foundRows[0]["CNNAME"].ToString();
                }
            }

            DataRow actualDr = null;
            // The row's live schema entry is matched by column name; with no match, actualDr stays
            // null and the row is treated as an unknown type.
            DataRow[] actualDrs = schema.Select(string.Format("columnname = '{0}'", columnname));
            if (actualDrs.Length > 0)
            {
                actualDr = actualDrs[0];
            }

            string dispColName = columnname;
            // IsKey is compared through its string form, so a boolean true ("True") matches after
            // ToLower.
            if (actualDr != null && actualDr["IsKey"].ToString().ToLower() == "true")
            {
                dispColName += "(主键)";
            }

            // Built-in columns are shown in gray with a tooltip, and most of their editors are
            // left out further down.
            if (lst_xbizDataBuildInCols.Contains(columnname))
            {
                strHtml += string.Format(td_XBIZ_1, cls, string.Format("<span style=\"color: gray;\">{0}</span>", dispColName), "内置字段");
            }
            else
            {
                strHtml += string.Format(td, cls, dispColName);
            }

            // With no schema entry the type stays Unknown, which gives a blank type cell and no
            // dropdown, format or link editor.
            norviNiaDataType columnType = norviNiaDataType.Unknown;
            if (actualDr != null)
            {
                columnType = (norviNiaDataType)actualDr["PresumedECODataType"];
            }

            if (columnType == norviNiaDataType.Numeric)
            {
                // Numeric types show precision and scale; for example, precision 10 and scale 2
                // render as 数值(10,2). Built-in columns show only the bare type word.
                strHtml += string.Format(td_XBIZ, cls, lst_xbizDataBuildInCols.Contains(columnname) ? "数值" : string.Format("数值({0},{1})", actualDr["NumericPrecision"], actualDr["NumericScale"]));
            }
            else if (columnType == norviNiaDataType.String)
            {
                strHtml += string.Format(td_XBIZ, cls, lst_xbizDataBuildInCols.Contains(columnname) ? "字符" : string.Format("字符({0})", actualDr["ColumnSize"]));
            }
            else if (columnType == norviNiaDataType.DateTime)
            {
                strHtml += string.Format(td_XBIZ, cls, "日期/时间");
            }
            else
            {
                strHtml += string.Format(td_XBIZ, cls, "&nbsp;");
            }

            // The name is passed twice: quote-escaped for the script argument and HTML-encoded for
            // the visible link text.
            strHtml += string.Format(tdNoChk1, cls, columnname, "CNNAME", "中文名称", NewAssistant.ReplaceQuotsForHrefText(cnName), HttpUtility.HtmlEncode(cnName));

            string xbizTextBoxTypeCnName = "";

            if (lst_xbizDataBuildInCols.Contains(columnname))
            {
                strHtml += string.Format(td_XBIZ, cls, "&nbsp;");
            }
            else
            {
                // Types 2 and 3 get their own labels; any other value, including the 1 written by
                // the reset handler, gets the default single-line label.
                xbizTextBoxTypeCnName = "单行通用文本";
                if (textBoxType == 2)
                {
                    xbizTextBoxTypeCnName = "单行长文本";
                }
                else if (textBoxType == 3)
                {
                    xbizTextBoxTypeCnName = "多行长文本";
                }
                strHtml += string.Format(tdNoChk1, cls, columnname, "TEXTBOXTYPE", "输入框类型", textBoxType, xbizTextBoxTypeCnName);
            }

            // Dropdown options can be edited only on non-built-in Numeric or String columns.
            if (lst_xbizDataBuildInCols.Contains(columnname) == false &&
                (columnType == norviNiaDataType.Numeric || columnType == norviNiaDataType.String))
            {
                strHtml += string.Format(tdNoChk1, cls, columnname, "DATAOPTS", "下拉框选项", NewAssistant.ReplaceQuotsForHrefText(dataOpts), dataOpts == "" ? "(设置)" : HttpUtility.HtmlEncode(dataOpts));
            }
            else
            {
                strHtml += string.Format(td_XBIZ, cls, "&nbsp;");
            }

            // Output format can be edited only on non-built-in Numeric or DateTime columns; it
            // uses the tdNoChk0 variant.
            if (lst_xbizDataBuildInCols.Contains(columnname) == false &&
                (columnType == norviNiaDataType.Numeric || columnType == norviNiaDataType.DateTime))
            {
                strHtml += string.Format(tdNoChk0, cls, columnname, "DATAFORMAT", "输出格式", NewAssistant.ReplaceQuotsForHrefText(dataFormat), dataFormat == "" ? "(设置)" : HttpUtility.HtmlEncode(dataFormat));
            }
            else
            {
                strHtml += string.Format(td_XBIZ, cls, "&nbsp;");
            }

            // Linked tables can be set only on non-built-in String columns. A set link shows as
            // display name then code name; for example, linked ORDERS whose MIS_TB name is X shows
            // X【ORDERS】.
            if (lst_xbizDataBuildInCols.Contains(columnname) == false && columnType == norviNiaDataType.String)
            {
                strHtml += string.Format(tdNoChk1, cls, columnname, "LINKEDTBNAME", "链接表", NewAssistant.ReplaceQuotsForHrefText(linkedtbname), linkedtbname == "" ? "(设置)" : string.Format("{0}【{1}】", HttpUtility.HtmlEncode(cnTB), HttpUtility.HtmlEncode(linkedtbname)));
            }
            else
            {
                strHtml += string.Format(td_XBIZ, cls, "&nbsp;");
            }

            // Built-in columns get no key checkbox, but every row gets the hide checkbox below.
            if (lst_xbizDataBuildInCols.Contains(columnname))
            {
                strHtml += string.Format(td_XBIZ, cls, "&nbsp;");
            }
            else
            {
                strHtml += string.Format(iskeyCol == 0 ? tdChk_0 : tdChk_1, cls, "ISKEYCOL", columnname);
            }

            strHtml += string.Format(hideCol == 0 ? tdChk_0 : tdChk_1, cls, "HIDECOL", columnname);

            // Rows arrive in orderid order, so the first row gets only a down arrow, the last only
            // an up arrow, and middle rows get both; the arrows pass 1 for up and 0 for down. A
            // lone row gets just the editable order link.
            if (dt.Rows.Count > 1)
            {
                if (i == 0)
                {
                    strHtml += string.Format(td, cls, string.Format(divConent, "left", string.Format(a, columnname, "ORDERID", "显示顺序", orderid, orderid)) + string.Format(divConent, "right", string.Format(divDown, columnname)));
                }
                else if (i == dt.Rows.Count - 1)
                {
                    strHtml += string.Format(td, cls, string.Format(divConent, "left", string.Format(a, columnname, "ORDERID", "显示顺序", orderid, orderid)) + string.Format(divConent, "right", string.Format(divUp, columnname)));
                }
                else
                {
                    strHtml += string.Format(td, cls, string.Format(divConent, "left", string.Format(a, columnname, "ORDERID", "显示顺序", orderid, orderid)) + string.Format(divConent, "right", string.Format(divUp, columnname) + string.Format(divDown, columnname)));
                }
            }
            else
            {
                strHtml += string.Format(tdNoChk1, cls, columnname, "ORDERID", "显示顺序", orderid, orderid);
            }

            // The delete icon passes both the column name and its display name to delit.
            strHtml += string.Format(td, cls, string.Format(img, columnname, cnName));

            strHtml += "</tr>";
        }

        strHtml += "</table>";

        return strHtml;
    }

    /// <summary>
    /// Source table name kept in ViewState across postbacks; null reads as "" and null writes are
    /// stored as "".
    /// </summary>
    protected string bizSrcTBName
    {
        get { if (ViewState["bizSrcTBName"] == null) return ""; return (string)ViewState["bizSrcTBName"]; }
        set { ViewState["bizSrcTBName"] = value ?? ""; }
    }

    /// <summary>
    /// Adds a calculated-column row after checking that the display name is non-empty and free of
    /// spaces and the listed punctuation. Errors become an alert, and the grid is re-rendered
    /// either way.
    /// </summary>
    protected void lnkbtnAddCalc_Click(object sender, EventArgs e)
    {
        try
        {
            string newCName = Request.Form["fieldArg"] + "";
            newCName = newCName.Trim();
            if (newCName == "")
            {
                throw new Exception("中文名称不能为空。");
            }
            else if (newCName.IndexOfAny(" ~`!@#$%^&*+=[]{}|\\:;\"'<>,.?/".ToCharArray()) >= 0)
            {
                throw new Exception("输入的中文名称含有非法字符。");
            }

            // The schema is reloaded here, so the new name is checked against current columns and
            // the render that follows uses the same copy.
            schema = _dbHelper.GetSchemaTableWithECODataType(tbName, true);

            const string strCmd1 = "select columnname from {0} where upper(tablename) = '{1}'";
            string strSql1 = string.Format(strCmd1, "MIS_TBCOL", tbName);
            DataSet ds1 = _dbHelper.ExecuteDataSet(strSql1);
            // Picks the first name EXPCOL_n, counting up from 1, that is used neither by a real
            // column nor by an existing MIS_TBCOL row; for example, with EXPCOL_1 and EXPCOL_2
            // taken it settles on EXPCOL_3.
            string newColName = "EXPCOL_1";
            int i = 2;
            while (true)
            {
                DataRow[] foundRows = schema.Select(string.Format("columnname = '{0}'", newColName));
                DataRow[] foundRows1 = ds1.Tables[0].Select(string.Format("columnname = '{0}'", newColName));
                if (foundRows.Length == 0 && foundRows1.Length == 0)
                {
                    break;
                }

                newColName = string.Format("EXPCOL_{0}", i++);
            }

            // The new row is placed after the existing rows: with 7 rows it gets ORDERID 8. COLEXP
            // gets a placeholder expression, SELVALONLY is set to 1, and the other flags are set
            // to 0.
            const string strCmd = "insert into {0} (TABLENAME, COLUMNNAME, CNNAME, ORDERID, HIDECOL, COLVALTYPE, COLEXP, SUMCOL, SELVALONLY, MULTILINE)values ('{1}', '{2}', '{3}', {4}, 0, 0, '(请设置)', 0, 1, 0)";
            string strSql = string.Format(strCmd, "MIS_TBCOL", tbName, newColName, newCName, ds1.Tables[0].Rows.Count + 1);
            _dbHelper.ExecuteNonQuery(strSql);
        }
        catch (Exception ee)
        {
            NewAssistant.Alert(this, ee.Message);
        }

        bindcols();
    }

    /// <summary>
    /// Brings MIS_TBCOL in line with the live schema. It queues deletes for rows whose column no
    /// longer exists, adds rows for new non-built-in columns, and then adds the four audit columns
    /// if the table has them. The adds are saved through a data adapter before the deletes run.
    /// </summary>
    protected void lnkbtnReset_Click(object sender, EventArgs e)
    {
        System.Data.Common.DbConnection conn = null;
        try
        {
            schema = _dbHelper.GetSchemaTableWithECODataType(tbName, true);

            conn = _dbHelper.CreateConnection();
            conn.Open();
            System.Data.Common.DbCommand dbcmd = conn.CreateCommand();
            dbcmd.CommandText = string.Format("select * from {0} where upper(tablename) = '{1}'", "MIS_TBCOL", tbName);
            // The command builder derives the insert command from the select, which lets
            // adapter.Update write the rows added to dt.
            System.Data.Common.DbDataAdapter adapter = _dbHelper.GetDataAdapter(dbcmd);
            System.Data.Common.DbCommandBuilder cmdBuilder = _dbHelper.GetCommandBuilder(adapter);

            DataSet ds = new DataSet();
            adapter.Fill(ds, tbName);

            DataTable dt = ds.Tables[0];

            List<string> lstCmd = new List<string>();

            // Deletes are only collected here; they run after the adapter update has finished and
            // the connection has closed.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow[] foundRows = schema.Select(string.Format("columnname = '{0}'", dt.Rows[i]["columnname"]));
                if (foundRows.Length == 0)
                {
                    lstCmd.Add(string.Format("delete from {0} where upper(tablename) = '{1}' and upper(columnname) = '{2}'", "MIS_TBCOL", tbName, dt.Rows[i]["columnname"].ToString().ToUpper()));
                }
            }

            List<string> lst_xbizDataBuildInCols = NewAssistant.xbizDataBuildInCols;

            for (int i = 0; i < schema.Rows.Count; i++)
            {
                string columnToAdd = schema.Rows[i]["columnname"].ToString().ToUpper();
                DataRow[] foundRows = dt.Select(string.Format("columnname = '{0}'", columnToAdd));
                // Columns missing from MIS_TBCOL are added with their code name as the display
                // name, orderid 0, text box type 1 and all flags 0; built-in columns are skipped.
                if (foundRows.Length == 0 && lst_xbizDataBuildInCols.Contains(columnToAdd) == false)
                {
                    norviNiaDataType dataType = (norviNiaDataType)schema.Rows[i]["PresumedECODataType"];

                    DataRow dr = dt.NewRow();
                    dr["tablename"] = tbName;
                    dr["columnname"] = columnToAdd;
                    dr["cnname"] = columnToAdd;
                    dr["orderid"] = 0;
                    dr["hidecol"] = 0;
                    dr["textboxtype"] = 1;
                    dr["iskeycol"] = 0;
                    dr["OPLOGKEYCOL"] = 0;
                    dt.Rows.Add(dr);
                }
            }

            List<string> lstMustHaves = new List<string>(new string[] { "CREATOR", "CREATETIME", "LASTUPDUSER", "LASTUPDTIME" });
            List<string> lstMustHavesCnNames = new List<string>(new string[] { "录入人", "录入时间", "最后更新人", "最后更新时间" });

            // Rows added by the loop above are already in dt, so this loop only adds audit columns
            // that the first loop skipped, which means those in the built-in list, and only if the
            // real table has them.
            for (int i = 0; i < lstMustHaves.Count; i++)
            {
                var foundRows = schema.Select(string.Format("columnname = '{0}'", lstMustHaves[i]));
                if (foundRows.Length == 0) continue;

                foundRows = dt.Select(string.Format("columnname = '{0}'", lstMustHaves[i]));
                if (foundRows.Length <= 0)
                {
                    DataRow drToBeAdded = dt.NewRow();
                    drToBeAdded["tablename"] = tbName;
                    drToBeAdded["columnname"] = lstMustHaves[i];
                    // Both lists hold four names, so the display names from the second list are
                    // used here.
                    if (lstMustHavesCnNames.Count == lstMustHaves.Count)
                    {
                        drToBeAdded["cnname"] = lstMustHavesCnNames[i];
                    }
                    else
                    {
                        drToBeAdded["cnname"] = lstMustHaves[i];
                    }
                    // Each audit row is numbered after the current row count; for example, with 10
                    // rows the first one added gets 11 and the next gets 12.
                    drToBeAdded["orderid"] = dt.Rows.Count + 1;
                    drToBeAdded["hidecol"] = 0;
                    drToBeAdded["textboxtype"] = 1;
                    drToBeAdded["iskeycol"] = 0;
                    drToBeAdded["OPLOGKEYCOL"] = 0;
                    dt.Rows.Add(drToBeAdded);
                }
            }

            adapter.Update(ds, tbName);

            conn.Close();

            if (lstCmd.Count > 0)
            {
                _dbHelper.ExecuteNonQueries(lstCmd.ToArray(), true);
            }
        }
        catch (System.Threading.ThreadAbortException) { }
        catch (Exception ee)
        {
            NewAssistant.Alert(this, ee.Message);
        }
        finally
        {
            // Closes the connection if Fill or Update threw while it was still open.
            if (conn != null)
            {
                if (conn.State == ConnectionState.Open)
                {
                    conn.Close();
                }
            }
        }

        bindcols();
    }

    /// <summary>
    /// Resets the display order through PublicAssistant.ModifyTableRowOrderID, using the
    /// orderid-sorted select and no row filter; a non-null return is an error message shown as an
    /// alert.
    /// </summary>
    private void resetcolorders()
    {
        try
        {
            const string strCmd = "select tablename, columnname, orderid from {0} where upper(tablename) = '{1}' order by orderid";
            string strSql = string.Format(strCmd, "MIS_TBCOL", tbName);
            string errMsg = PublicAssistant.ModifyTableRowOrderID("MIS_TBCOL", "orderid", strSql, null, true);
            if (errMsg != null)
            {
                NewAssistant.Alert(this, errMsg);
            }
        }
        catch (System.Threading.ThreadAbortException) { }
        catch (Exception ee)
        {
            NewAssistant.Alert(this, ee.Message);
        }

        bindcols();
    }

    /// <summary>
    /// Moves one column up or down. An up arrow posts "1", which becomes true; any other value
    /// becomes false. The row filter selects the column named in "modcolname".
    /// </summary>
    private void changecolorder()
    {
        try
        {
            string modCol = Request.Form["modcolname"] + "";
            string decOrInc = Request.Form["fieldArg"] + "";
            if (modCol == "" || decOrInc == "")
            {
                throw new Exception("未取到所需参数。");
            }

            const string strCmd = "select tablename, columnname, orderid from {0} where upper(tablename) = '{1}' order by orderid";
            string strSql = string.Format(strCmd, "MIS_TBCOL", tbName);

            string errMsg = PublicAssistant.ModifyTableRowOrderID("MIS_TBCOL", "orderid", strSql, string.Format("columnname = '{0}'", modCol.Replace("'", "''")), decOrInc == "1");

            if (errMsg != null)
            {
                NewAssistant.Alert(this, errMsg);
            }
        }
        catch (System.Threading.ThreadAbortException) { }
        catch (Exception ee)
        {
            NewAssistant.Alert(this, ee.Message);
        }

        bindcols();
    }

    /// <summary>
    /// Updates one attribute of one MIS_TBCOL row. The attribute is the part of "fieldCmd" after
    /// "modifycol", and the switch turns the new value into a SET clause; an attribute not listed
    /// is rejected with an alert.
    /// </summary>
    private void modifycol()
    {
        try
        {
            string colAttrName = Request.Form["fieldCmd"] + "";
            colAttrName = BaseHelper.TrimStart1(colAttrName, "modifycol");
            string modCol = Request.Form["modcolname"] + "";
            string newVal = Request.Form["fieldArg"] + "";
            newVal = newVal.Trim();
            if (modCol == "" || colAttrName == "")
            {
                throw new Exception("未取到所需参数。");
            }

            string strNewVal = "";
            string strSql;

            int selValOnly = 1;
            int ordid = 0;
            int textBoxType = 0;

            switch (colAttrName.ToUpper())
            {
                case "CNNAME":
                    if (newVal == "")
                    {
                        throw new Exception("中文名称不能为空。");
                    }
                    else if (newVal.IndexOfAny(" ~`!@#$%^&*+=[]{}|\\:;\"'<>,.?/".ToCharArray()) >= 0)
                    {
                        throw new Exception("输入的中文名称含有非法字符。");
                    }
                    // The display name must be unique within the table, ignoring case, among all
                    // other columns.
                    strSql = string.Format("select columnname from {0} where upper(tablename) = '{1}' and upper(columnname) <> '{2}' and upper(cnname) = '{3}'",
                    "MIS_TBCOL", tbName, modCol.ToUpper().Replace("'", "''"), newVal.ToUpper());

                    if (_dbHelper.ExecuteScalar(strSql) != null)
                    {
                        throw new Exception(string.Format("中文名称【{0}】已被使用。", newVal));
                    }
                    strNewVal = string.Format("CNNAME = '{0}'", newVal);
                    break;
                case "DATAFORMAT":
                    if (newVal.IndexOfAny("'\"".ToCharArray()) >= 0)
                    {
                        throw new Exception("输入的数据格式含有非法字符。");
                    }
                    if (newVal == "")
                    {
                        strNewVal = "DATAFORMAT = null";
                    }
                    else
                    {
                        strNewVal = string.Format("DATAFORMAT = '{0}'", newVal);
                    }
                    break;
                case "DEFVAL0":
                case "DEFVAL1":
                    // The last character of the posted value is a flag: a trailing "0" sets
                    // SELVALONLY 0, anything else 1, and that character is then removed. "abc0"
                    // stores DEFVAL 'abc' with SELVALONLY 0, and "1" stores null with 1. An empty
                    // value makes Substring throw, which ends as an alert.
                    if (newVal.EndsWith("0")) selValOnly = 0;

                    if (newVal == "0" || newVal == "1")
                    {
                        newVal = "";
                    }
                    else
                    {
                        newVal = newVal.Substring(0, newVal.Length - 1);
                    }

                    if (newVal.IndexOfAny("'\"".ToCharArray()) >= 0)
                    {
                        throw new Exception("输入的默认值含有非法字符。");
                    }
                    if (newVal == "")
                    {
                        strNewVal = "DEFVAL = null";
                    }
                    else
                    {
                        strNewVal = string.Format("DEFVAL = '{0}'", newVal);
                    }
                    strNewVal += string.Format(", SELVALONLY = {0}", selValOnly);
                    break;
                case "VALRULES":
                    // Strips leading and trailing semicolons and collapses braces holding one to
                    // four spaces; for example, ";a{  };" becomes "a{}".
                    newVal = newVal.TrimStart(';').TrimEnd(';').Trim().Replace("{ }", "{}").Replace("{  }", "{}").Replace("{   }", "{}").Replace("{    }", "{}");
                    if (newVal.IndexOfAny("'\"".ToCharArray()) >= 0)
                    {
                        throw new Exception("输入的值域含有非法字符。");
                    }
                    if (newVal == "")
                    {
                        strNewVal = "VALRULES = null";
                    }
                    else
                    {
                        strNewVal = string.Format("VALRULES = '{0}'", newVal);
                    }
                    break;
                case "COLEXP":
                    if (newVal == "")
                    {
                        strNewVal = "COLEXP = null";
                    }
                    else
                    {
                        strNewVal = string.Format("COLEXP = '{0}'", newVal.Replace("'", "''"));
                    }
                    break;
                case "ORDERID":
                    // Order and text box type must parse as integers; otherwise the update is
                    // abandoned with an alert.
                    if (int.TryParse(newVal, out ordid) == false)
                    {
                        throw new Exception("请输入有效显示顺序。");
                    }
                    strNewVal = string.Format("ORDERID = {0}", ordid);
                    break;
                case "TEXTBOXTYPE":
                    if (int.TryParse(newVal, out textBoxType) == false)
                    {
                        throw new Exception("未取到所需参数。");
                    }
                    strNewVal = string.Format("TEXTBOXTYPE = {0}", textBoxType);
                    break;
                case "DATAOPTS":
                    if (newVal == "")
                    {
                        strNewVal = "DATAOPTS = null";
                    }
                    else
                    {
                        strNewVal = string.Format("DATAOPTS = '{0}'", newVal.Replace("'", "''"));
                    }
                    break;
                case "LINKEDTBNAME":
                    // A column cannot link to its own table; the comparison is on upper-cased
                    // names, and an empty value clears the link.
                    if (newVal.ToUpper() == tbName)
                    {
                        throw new Exception("不能和自己所属的表关联。");
                    }
                    if (newVal == "")
                    {
                        strNewVal = "LINKEDTBNAME = null";
                    }
                    else
                    {
                        strNewVal = string.Format("LINKEDTBNAME = '{0}'", newVal.ToUpper().Replace("'", "''"));
                    }
                    break;
                case "BIZSRCCOLNAME":
                    if (newVal == "")
                    {
                        strNewVal = "BIZSRCCOLNAME = null";
                    }
                    else
                    {
                        strNewVal = string.Format("BIZSRCCOLNAME = '{0}'", newVal.ToUpper().Replace("'", "''"));
                    }
                    break;
                default:
                    throw new Exception(string.Format("字段 {0} 不可更新。", colAttrName));
            }

            // The SET clause built above is applied to the single row matching this table and
            // column.
            strSql = string.Format("update {0} set {1} where upper(tablename) = '{2}' and upper(columnname) = '{3}'", "MIS_TBCOL",
                strNewVal, tbName, modCol.ToUpper().Replace("'", "''"));

            _dbHelper.ExecuteNonQuery(strSql);
        }
        catch (System.Threading.ThreadAbortException) { }
        catch (Exception ee)
        {
            NewAssistant.Alert(this, ee.Message);
        }

        bindcols();
    }

    private void modifycol_bool()
    {
        try
        {
            // The flag column name follows "checkxxx" and must consist only of letters, digits and
            // underscores, because it goes into the SQL as a column name, not a quoted value.
            string dicColName = Request.Form["fieldCmd"] + "";
            dicColName = BaseHelper.TrimStart1(dicColName, "checkxxx");
            if (string.IsNullOrEmpty(dicColName) || !System.Text.RegularExpressions.Regex.IsMatch(dicColName, "^[A-Za-z0-9_]+$"))
            {
                throw new Exception("未取到 dicColName。");
            }

            string modCol = Request.Form["modcolname"] + "";
            string newVal = Request.Form["fieldArg"] + "";
            if (modCol == "" || newVal == "")
            {
                throw new Exception("未取到所需参数。");
            }

            // Any non-empty value other than "0" is stored as 1, so the flag column only ever
            // receives 0 or 1.
            if (newVal != "0") newVal = "1";

            string strSql = string.Format("update {0} set {1} = {2} where upper(tablename) = '{3}' and upper(columnname) = '{4}'", "MIS_TBCOL",
                dicColName, newVal, tbName, modCol.ToUpper().Replace("'", "''"));

            _dbHelper.ExecuteNonQuery(strSql);
        }
        catch (System.Threading.ThreadAbortException) { }
        catch (Exception ee)
        {
            NewAssistant.Alert(this, ee.Message);
        }

        bindcols();
    }

    /// <summary>
    /// Deletes the MIS_TBCOL row named by "fieldArg", then hands off to resetcolorders.
    /// </summary>
    private void delcol()
    {
        try
        {
            string colName = Request.Form["fieldArg"] + "";
            if (colName == "")
            {
                throw new Exception("未取到所需参数。");
            }

            string strSql = string.Format("delete from {0} where upper(tablename) = '{1}' and upper(columnname) = '{2}'", "MIS_TBCOL", tbName,
                colName.ToUpper().Replace("'", "''"));
            _dbHelper.ExecuteNonQuery(strSql);
        }
        catch (System.Threading.ThreadAbortException) { }
        catch (Exception ee)
        {
            NewAssistant.Alert(this, ee.Message);
        }

        // resetcolorders resets the order and ends with its own bindcols, so the grid is rendered
        // once after the delete.
        resetcolorders();
    }
}
