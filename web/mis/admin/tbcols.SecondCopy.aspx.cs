/*
 * Edits the column metadata rows stored in MIS_TBCOL for one table, which is named by the "tb"
 * query value. On first load, bindcols reads this table's rows by orderid and GetRenderHtml turns
 * them into an HTML grid, held in dsHtmlString. On postback, Page_Load reads the hidden "fieldCmd"
 * form value and sends it to one handler; each handler writes to MIS_TBCOL, reports errors through
 * NewAssistant.Alert and then rebuilds the grid. The `schema` field holds the physical table's
 * schema and is shared by rendering and by the add and reset handlers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.Common;
using norviNia.Core;
using norviNia.Core.Database;
using norviNia.Utility;

public partial class mis_admin_tbcols : BasePageMIS
{
    /// <summary>
    /// tbName is the trimmed, upper-cased "tb" value that every query filters on. The cnname field
    /// keeps the raw "cn" value; GetRenderHtml and lnkbtnAddCalc_Click declare locals of the same
    /// name that hide it.
    /// </summary>
    protected string tbName, cnname;
    /// <summary>
    /// Only bindcols sets this. It stays null when no handler calls bindcols or when bindcols
    /// throws.
    /// </summary>
    protected string dsHtmlString;
    /// <summary>
    /// GetRenderHtml fetches this only when it is null. The add and reset handlers reassign it
    /// before they use it, so the render that follows them reuses that fetch.
    /// </summary>
    private DataTable schema;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Appending "" turns a missing key (null) into an empty string, so Trim and ToUpper cannot
        // throw.
        tbName = Request.QueryString["tb"] + "";
        tbName = tbName.Trim().ToUpper();
        cnname = Request.QueryString["cn"] + "";
        // The test runs after trimming, so a whitespace-only "tb" is also rejected and nothing
        // else runs.
        if (string.IsNullOrEmpty(tbName))
        {
            NewAssistant.ClearResponseAndShowError(Response, null);
            return;
        }

        // The two lnkbtn click handlers run later in the page lifecycle and call bindcols
        // themselves. For a fieldCmd that matches no branch, nothing is rendered here.
        if (!IsPostBack)
        {
            bindcols();
        }
        else
        {
            string cmd = Request.Form["fieldCmd"] + "";
            // Two commands are prefixes that carry a suffix: "modifycol" plus a MIS_TBCOL field
            // name, such as "modifycolCNNAME", and "checkxxx" plus a column name, such as
            // "checkxxxHIDECOL". The other commands are exact matches.
            if (cmd == "resetcolorders") { resetcolorders(); }
            else if (cmd == "changecolorder") { changecolorder(); }
            else if (cmd.StartsWith("modifycol")) { modifycol(); }
            else if (cmd.StartsWith("checkxxx")) { modifycol_bool(); }
            else if (cmd == "delcol") { delcol(); }
            else if (cmd == "reload") { bindcols(); }
        }
    }

    private void bindcols()
    {
        try
        {
            // Rows are matched on upper(tablename) against the upper-cased tbName, with single
            // quotes doubled. Sorting by orderid gives GetRenderHtml its row order, which it
            // relies on to place the first and last move arrows.
            string sql = string.Format("select * from {0} where upper(tablename) = '{1}' order by orderid", "MIS_TBCOL", tbName.Replace("'", "''"));
            DataSet ds = _dbHelper.ExecuteDataSet(sql);
            dsHtmlString = GetRenderHtml(ds.Tables[0]);
        }
        catch (System.Threading.ThreadAbortException) { }
        catch (Exception ex)
        {
            // This path covers every failure except ThreadAbortException, which is swallowed
            // above. The response is replaced with the error message.
            NewAssistant.ClearResponseAndShowError(Response, ex.Message);
        }
    }

    /// <summary>
    /// 根据 MIS_TBCOLS 中的数据设置返回 DIV 渲染的完整表格代码
    /// </summary>
    /// <param name="dt">MIS_TBCOLS 表筛选出的数据集，按 ORDERID 升序排列。</param>
    private string GetRenderHtml(DataTable dt)
    {
        // The schema is loaded only on first use within this request. It gives each column's
        // ECODataType, IsKey, precision, scale and size.
        if (schema == null) schema = _dbHelper.GetSchemaTableWithECODataType2(tbName);

        // {0} is the header text. In tdHeadBool, {1} is a fixed pixel width.
        string tdHead = "<td class=\"dsCellHead\" nowrap>{0}</td>";
        string tdHeadBool = "<td class=\"dsCellHead\" style=\"width: {1}px;\" nowrap>{0}</td>";
        string html = "";

        html += "<table class=\"dsTable\" border=\"0\" cellpadding=\"4\" cellspacing=\"0\">";

        html += "<tr class=\"dsRowHead\">";
        html += string.Format(tdHead, "字段名称");
        html += string.Format(tdHeadBool, "数据类型", 60);
        html += string.Format(tdHead, "中文名称");
        html += string.Format(tdHead, "输入框类型");
        html += string.Format(tdHead, "下拉框选项");
        html += string.Format(tdHead, "输出格式");
        html += string.Format(tdHead, "链接表");
        html += string.Format(tdHead, "关键数据项");
        html += string.Format(tdHeadBool, "隐藏", 40);
        // This header holds a link to the client function onresetcolorders, so the order column
        // doubles as the reset control.
        html += string.Format(tdHeadBool, "<a href=\"javascript:onresetcolorders();\" title=\"点击重置显示顺序\" >显示顺序</a>", 60);
        html += string.Format(tdHeadBool, "&nbsp;", 20);
        html += "</tr>";

        // In every data template, {0} is the row suffix, "" or "Alt", which picks the striped CSS
        // class.
        string tdData = "<td class=\"dsCell{0}\">{1}</td>";
        string tdDataBegin = "<td class=\"dsCell{0}\" nowrap>{1}</td>";
        string tdDataTitle = "<td class=\"dsCell{0}\" title=\"{2}\">{1}</td>";
        // tdDataBool and tdDataBool2 differ only in the checked attribute. {1} is the MIS_TBCOL
        // field and {2} is the column name, both passed to onxxxcheckclicked.
        string tdDataBool = "<td class=\"dsCell{0}\"><input type=\"checkbox\" class=\"chkorrdbox\" onclick=\"onxxxcheckclicked('{1}', '{2}')\" " + "checked" + "/></td>";
        string tdDataBool2 = "<td class=\"dsCell{0}\"><input type=\"checkbox\" class=\"chkorrdbox\" onclick=\"onxxxcheckclicked('{1}', '{2}')\"/></td>";

        string ModStr = "<div style=\"float: {0}; overflow: hidden;\">{1}</div>";
        // spndown shows the up-arrow image and passes 1 to onchangecolorder. spnup shows the
        // down-arrow image and passes 0.
        string spndown = "<a href=\"javascript:onchangecolorder('{0}', 1);\" title=\"上移\" ><img src=\"../../Images/arrowup.gif\" style=\"border: 0px; cursor: hand;\" /></a>";
        string spnup = "<a href=\"javascript:onchangecolorder('{0}', 0);\" title=\"下移\" ><img src=\"../../Images/arrowdown.gif\" style=\"border: 0px; cursor: hand;\" /></a>";
        // The arguments are: row suffix, column name, MIS_TBCOL field, label, the current value
        // escaped for the script call, and the visible text. spnedit1 passes 0 to onmodifycol and
        // spnedit2 passes 1.
        string spnedit1 = "<td class=\"dsCell{0}\"><a href=\"javascript:onmodifycol('{1}', '{2}', '{3}', 0, '{4}');\" title=\"点击修改\" >{5}</a></td>";
        string spnedit2 = "<td class=\"dsCell{0}\"><a href=\"javascript:onmodifycol('{1}', '{2}', '{3}', 1, '{4}');\" title=\"点击修改\" >{5}</a></td>";
        string spnedit_shunxu = "<a href=\"javascript:onmodifycol('{0}', '{1}', '{2}', 0, '{3}');\" title=\"点击修改\" >{4}</a>";
        string spndel = "<img src=\"../../Images/delet.gif\" alt=\"删除\" title=\"删除\" style=\"cursor: hand;\" onclick=\"delit('{0}', '{1}')\" />";

        // Names in this list are drawn as built-in columns: the name is gray with a tooltip, and
        // the type, option, format, link and key cells are blank.
        List<string> xbizDataBuiltInCols = NewAssistant.xbizDataBuiltInCols;
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            string cssuf = "";
            // Odd indexes get "Alt". For example, i = 1 gives class "dsRowAlt" and i = 2 gives
            // "dsRow".
            if (i % 2 != 0) cssuf = "Alt";
            html += string.Format("<tr class=\"dsRow{0}\" onmouseover=\"currentClassName=this.className;this.className='dsRowMouseOver';\" onmouseout=\"this.className=currentClassName;\">", cssuf);

            DataRow dr = dt.Rows[i];
            string colname = dr["columnname"].ToString().ToUpper();
            string cnname = dr["cnname"].ToString();
            int textboxtype = Convert.ToInt32(dr["textboxtype"]);
            string dataopts = dr["dataopts"].ToString().Trim();
            string dataformat = dr["DATAFORMAT"].ToString().Trim();
            int iskeycol = Convert.ToInt32(dr["iskeycol"]);
            int hidecol = Convert.ToInt32(dr["hidecol"]);
            string linkedtbname = dr["linkedtbname"].ToString().ToUpper();
            int orderid = Convert.ToInt32(dr["orderid"]);

            string linkedtbcnname = linkedtbname;
            // This runs one MIS_TB lookup per row that has a linked table. A null result becomes
            // "", so the link cell shows only the table name.
            if (linkedtbname != "") linkedtbcnname = _dbHelper.ExecuteScalarString(string.Format("select CNNAME from MIS_TB where upper(TABLENAME)='{0}'", linkedtbname.Replace("'", "''"))) ?? "";

            DataRow schrow = null;

            // The column is matched against the schema by its upper-cased name. With no match,
            // schrow stays null, the type falls to Unknown and the type cell is blank.
            DataRow[] _schrows = schema.Select(string.Format("columnname = '{0}'", colname));
            if (_schrows.Length > 0) schrow = _schrows[0];

            #region 字段名称
            string colNameView = colname;
            // The key marker is added only when the schema's IsKey value reads "true" as text.
            if (schrow != null && schrow["IsKey"].ToString().ToLower() == "true") { colNameView += "(主键)"; }
            if (xbizDataBuiltInCols.Contains(colname))
                html += string.Format(tdDataTitle, cssuf, string.Format("<span style=\"color: gray;\">{0}</span>", colNameView), "内置字段");
            else
                html += string.Format(tdData, cssuf, colNameView);
            #endregion//

            #region 数据类型
            norviNiaDataType colType = norviNiaDataType.Unknown;
            if (schrow != null) colType = (norviNiaDataType)schrow["ECODataType"];

            // For example, a non-built-in Numeric column with precision 10 and scale 2 shows
            // "数值(10,2)". Built-in columns show only the type word.
            if (colType == norviNiaDataType.Numeric)
                html += string.Format(tdDataBegin, cssuf, xbizDataBuiltInCols.Contains(colname) ? "数值" : string.Format("数值({0},{1})", schrow["NumericPrecision"], schrow["NumericScale"]));
            else if (colType == norviNiaDataType.String)
                html += string.Format(tdDataBegin, cssuf, xbizDataBuiltInCols.Contains(colname) ? "字符" : string.Format("字符({0})", schrow["ColumnSize"]));
            else if (colType == norviNiaDataType.DateTime)
                html += string.Format(tdDataBegin, cssuf, "日期/时间");
            else
                html += string.Format(tdDataBegin, cssuf, "" + "&nbsp;");
            #endregion//

            #region 中文名称
            // Every row gets an editable name link, including built-in rows. The raw name is the
            // link text and the escaped name is the script argument.
            html += string.Format(spnedit1, cssuf, colname, "CNNAME", "中文名称", NewAssistant.ReplaceQuotsForHrefText(cnname), cnname);
            #endregion//

            #region 输入框类型
            string textboxtypestr = "";
            if (xbizDataBuiltInCols.Contains(colname))
            {
                html += string.Format(tdDataBegin, cssuf, "&nbsp;");
            }
            else
            {
                // Only 2 and 3 have their own labels. Any other stored value, 1 included, shows
                // the default single-line label.
                textboxtypestr = "单行通用文本";
                if (textboxtype == 2) textboxtypestr = "单行长文本";
                else if (textboxtype == 3) textboxtypestr = "多行长文本";
                html += string.Format(spnedit1, cssuf, colname, "TEXTBOXTYPE", "输入框类型", textboxtype, textboxtypestr);
            }
            #endregion//

            #region 下拉框选项
            // Dropdown options are offered only for non-built-in Numeric or String columns. An
            // empty value shows the "(设置)" placeholder link, and a stored value is HTML-encoded
            // for display.
            if (!xbizDataBuiltInCols.Contains(colname) && (colType == norviNiaDataType.Numeric || colType == norviNiaDataType.String))
                html += string.Format(spnedit1, cssuf, colname, "DATAOPTS", "下拉框选项", NewAssistant.ReplaceQuotsForHrefText(dataopts), dataopts == "" ? "(设置)" : HttpUtility.HtmlEncode(dataopts));
            else
                html += string.Format(tdDataBegin, cssuf, "&nbsp;");
            #endregion//

            #region 输出格式
            // Output format is offered only for Numeric or DateTime columns. It uses spnedit2, so
            // onmodifycol receives 1 instead of 0.
            if (!xbizDataBuiltInCols.Contains(colname) && (colType == norviNiaDataType.Numeric || colType == norviNiaDataType.DateTime))
                html += string.Format(spnedit2, cssuf, colname, "DATAFORMAT", "输出格式", NewAssistant.ReplaceQuotsForHrefText(dataformat), dataformat == "" ? "(设置)" : HttpUtility.HtmlEncode(dataformat));
            else
                html += string.Format(tdDataBegin, cssuf, "&nbsp;");
            #endregion//

            #region 链接表
            // A linked table is offered only for non-built-in String columns. The link text shows
            // the linked table's display name followed by its upper-cased table name in brackets.
            if (!xbizDataBuiltInCols.Contains(colname) && colType == norviNiaDataType.String)
                html += string.Format(spnedit1, cssuf, colname, "LINKEDTBNAME", "链接表", NewAssistant.ReplaceQuotsForHrefText(linkedtbname), linkedtbname == "" ? "(设置)" : string.Format("{0}【{1}】", linkedtbcnname, linkedtbname));
            else
                html += string.Format(tdDataBegin, cssuf, "&nbsp;");
            #endregion//

            #region 关键数据项
            // Built-in columns get no key checkbox. Any nonzero iskeycol renders as checked.
            if (xbizDataBuiltInCols.Contains(colname))
                html += string.Format(tdDataBegin, cssuf, "&nbsp;");
            else
                html += string.Format((iskeycol == 0 ? tdDataBool2 : tdDataBool), cssuf, "ISKEYCOL", colname);
            #endregion//

            #region 隐藏
            // The hide checkbox appears on every row, built-in ones included. Any nonzero hidecol
            // renders as checked.
            html += string.Format((hidecol == 0 ? tdDataBool2 : tdDataBool), cssuf, "HIDECOL", colname);
            #endregion//

            #region 显示顺序
            // With several rows, the first row gets only spnup (down arrow), the last only spndown
            // (up arrow), and middle rows get both. A single row gets just an editable order link.
            if (dt.Rows.Count > 1)
            {
                if (i == 0)
                {
                    html += string.Format(tdData, cssuf, string.Format(ModStr, "left", string.Format(spnedit_shunxu, colname, "ORDERID", "显示顺序", orderid, orderid)) + string.Format(ModStr, "right", string.Format(spnup, colname)));
                }
                else if (i == dt.Rows.Count - 1)
                {
                    html += string.Format(tdData, cssuf, string.Format(ModStr, "left", string.Format(spnedit_shunxu, colname, "ORDERID", "显示顺序", orderid, orderid)) + string.Format(ModStr, "right", string.Format(spndown, colname)));
                }
                else
                {
                    html += string.Format(tdData, cssuf, string.Format(ModStr, "left", string.Format(spnedit_shunxu, colname, "ORDERID", "显示顺序", orderid, orderid)) + string.Format(ModStr, "right", string.Format(spndown, colname) + string.Format(spnup, colname)));
                }
            }
            else
            {
                html += string.Format(spnedit1, cssuf, colname, "ORDERID", "显示顺序", orderid, orderid);
            }
            #endregion//

            #region 删除
            // The delete icon passes the column name and its display name to the client function
            // delit.
            html += string.Format(tdData, cssuf, string.Format(spndel, colname, cnname));
            #endregion

            html += "</tr>";
        }

        html += "</table>";

        return html;
    }

    #region 添加字段
    /// <summary>
    /// Adds a new row named EXPCOL_n to MIS_TBCOL for this table, after checking the display name
    /// posted in fieldArg. Any exception becomes an alert, and the grid is rebuilt in every case.
    /// </summary>
    protected void lnkbtnAddCalc_Click(object sender, EventArgs e)
    {
        try
        {
            string cnname = Request.Form["fieldArg"] + "";
            cnname = cnname.Trim();

            #region 验证输入的中文名称
            if (cnname == "") throw new Exception("中文名称不能为空。");
            // A space and the listed punctuation are rejected. The single quote is among them.
            if (cnname.IndexOfAny(" ~`!@#$%^&*+=[]{}|\\:;\"'<>,.?/".ToCharArray()) >= 0) throw new Exception("输入的中文名称含有非法字符。");
            #endregion//

            // The schema is reloaded so the name search below sees the table's current columns.
            schema = _dbHelper.GetSchemaTableWithECODataType2(tbName);

            #region 找到可用的字段名
            DataSet tbds = _dbHelper.ExecuteDataSet(string.Format("select columnname from {0} where upper(tablename) = '{1}'", "MIS_TBCOL", tbName.Replace("'", "''")));

            // For example, if EXPCOL_1 and EXPCOL_2 already exist in the schema or in MIS_TBCOL,
            // the loop tries EXPCOL_1, then EXPCOL_2 (colnum goes to 3), then takes EXPCOL_3.
            string colname = "EXPCOL_1";
            int colnum = 2;
            while (true)
            {
                if (schema.Select(string.Format("columnname = '{0}'", colname)).Length == 0
                    && tbds.Tables[0].Select(string.Format("columnname = '{0}'", colname)).Length == 0)
                    break;

                colname = string.Format("EXPCOL_{0}", colnum++);
            }
            #endregion

            string sql = "insert into {0} (TABLENAME, COLUMNNAME, CNNAME, ORDERID, HIDECOL, COLVALTYPE, COLEXP, SUMCOL, SELVALONLY, MULTILINE)"
                + "values ('{1}', '{2}', '{3}', {4}, 0, 0, '(请设置)', 0, 1, 0)";
            // orderid is the current row count plus one; for example, 5 rows give 6. COLEXP starts
            // as the "(请设置)" placeholder text.
            sql = string.Format(sql, "MIS_TBCOL", tbName.Replace("'", "''"), colname, cnname, (tbds.Tables[0].Rows.Count + 1));
            _dbHelper.ExecuteNonQuery(sql);
        }
        catch (System.Exception ex)
        {
            NewAssistant.Alert(this, ex.Message);
        }

        bindcols();
    }
    #endregion

    #region 重置字段
    /// <summary>
    /// Brings this table's MIS_TBCOL rows in line with its schema. It collects deletes for rows
    /// whose column no longer exists, appends rows for schema columns that have none and are not
    /// built in, and appends the four default columns when the table has them. The appended rows
    /// are saved through the adapter, then the deletes run, and the grid is rebuilt.
    /// </summary>
    protected void lnkbtnReset_Click(object sender, EventArgs e)
    {
        DbConnection conn = null;

        try
        {
            schema = _dbHelper.GetSchemaTableWithECODataType2(tbName);

            conn = _dbHelper.CreateConnection();
            conn.Open();

            DbCommand cmdSel = conn.CreateCommand();
            cmdSel.CommandText = string.Format("select * from {0} where upper(tablename) = '{1}'", "MIS_TBCOL", tbName.Replace("'", "''"));
            DbDataAdapter da = _dbHelper.GetDataAdapter(cmdSel);
            // The command builder produces the insert command from cmdSel. It has to exist before
            // da.Update below.
            DbCommandBuilder cb = _dbHelper.GetCommandBuilder(da);

            DataSet dsColsCustom = new DataSet();
            // Filling under the name tbName lets da.Update(dsColsCustom, tbName) target the same
            // DataTable.
            da.Fill(dsColsCustom, tbName);
            DataTable dtColsCustom = dsColsCustom.Tables[0];

            List<string> sqlDels = new List<string>();

            for (int i = 0; i < dtColsCustom.Rows.Count; i++)
            {
                // The stored columnname is compared as it is, not upper-cased, against the schema.
                DataRow[] rows = schema.Select(string.Format("columnname = '{0}'", dtColsCustom.Rows[i]["columnname"]));
                if (rows.Length == 0)
                {
                    // Deletes are gathered as SQL rather than removed from dtColsCustom, so the
                    // adapter Update only inserts. They run after the Update.
                    sqlDels.Add(string.Format("delete from {0} where upper(tablename) = '{1}' and upper(columnname) = '{2}'",
                        "MIS_TBCOL", tbName.Replace("'", "''"), dtColsCustom.Rows[i]["columnname"].ToString().ToUpper().Replace("'", "''")));
                }
            }

            List<string> _innerCols = NewAssistant.xbizDataBuiltInCols;

            for (int i = 0; i < schema.Rows.Count; i++)
            {
                string _columnname = schema.Rows[i]["columnname"].ToString().ToUpper();
                DataRow[] _dtRow = dtColsCustom.Select(string.Format("columnname = '{0}'", _columnname));
                // New rows for schema columns get orderid 0. Built-in columns are skipped here.
                if (_dtRow.Length == 0 && !_innerCols.Contains(_columnname))
                {
                    norviNiaDataType _dataType = (norviNiaDataType)schema.Rows[i]["ECODataType"];

                    DataRow nr = dtColsCustom.NewRow();
                    nr["tablename"] = tbName;
                    nr["columnname"] = _columnname;
                    nr["cnname"] = _columnname;
                    nr["orderid"] = 0;
                    nr["hidecol"] = 0;
                    nr["textboxtype"] = 1;
                    nr["iskeycol"] = 0;

                    dtColsCustom.Rows.Add(nr);
                }
            }

            // NOTE 添加默认字段
            string[] _defCols = new string[] { "CREATOR", "CREATETIME", "LASTUPDUSER", "LASTUPDTIME" };
            // These four names get rows only when the physical table has the column and no
            // MIS_TBCOL row exists, even if the built-in skip above excluded them.
            List<string> _defColNames = new List<string>(_defCols);
            string[] _defcCols2 = new[] { "录入人", "录入时间", "最后更新人", "最后更新时间" };
            List<string> _defColCNNames = new List<string>(_defcCols2);
            for (int i = 0; i < _defColNames.Count; i++)
            {
                DataRow[] _dtRow = schema.Select(string.Format("columnname = '{0}'", _defColNames[i]));
                if (_dtRow.Length == 0) continue;
                _dtRow = dtColsCustom.Select(string.Format("columnname = '{0}'", _defColNames[i]));
                if (_dtRow.Length <= 0)
                {
                    DataRow nr = dtColsCustom.NewRow();
                    nr["tablename"] = tbName;
                    nr["columnname"] = _defColNames[i];
                    // The two lists are paired by index. Both hold four entries, so the display
                    // labels are used; if the counts differed, the column name would be used
                    // instead.
                    if (_defColCNNames.Count == _defColNames.Count)
                        nr["cnname"] = _defColCNNames[i];
                    else
                        nr["cnname"] = _defColNames[i];
                    // Each row's orderid counts the rows already present, including any just
                    // added. For example, 10 rows give 11, and the next default column gets 12.
                    nr["orderid"] = dtColsCustom.Rows.Count + 1;
                    nr["hidecol"] = 0;
                    nr["textboxtype"] = 1;
                    nr["iskeycol"] = 0;

                    dtColsCustom.Rows.Add(nr);
                }
            }

            // This saves the rows added above. Only after it succeeds does the code reach the
            // collected deletes.
            da.Update(dsColsCustom, tbName);
            conn.Close();

            if (sqlDels.Count > 0)
                _dbHelper.ExecuteNonQueries(sqlDels.ToArray(), true);
        }
        catch (System.Threading.ThreadAbortException) { }
        catch (Exception ex)
        {
            NewAssistant.Alert(this, ex.Message);
        }
        finally
        {
            // The connection is closed here as well, for when an exception skipped the Close
            // above.
            if (conn != null && conn.State == ConnectionState.Open) conn.Close();
        }

        bindcols();
    }
    #endregion//

    #region 重置显示顺序
    /// <summary>
    /// Renumbering is handed to PublicAssistant.ModifyTableRowOrderID, with this table's rows
    /// ordered by orderid, no row filter and true. A non-null string result is shown as an alert,
    /// and the grid is rebuilt.
    /// </summary>
    private void resetcolorders()
    {
        try
        {
            string r = PublicAssistant.ModifyTableRowOrderID("MIS_TBCOL", "orderid"
                , string.Format("select tablename, columnname, orderid from {0} where upper(tablename) = '{1}' order by orderid", "MIS_TBCOL", tbName.Replace("'", "''"))
                , null, true);
            
            if (r != null) NewAssistant.Alert(this, r);

        }
        catch (System.Threading.ThreadAbortException) { }
        catch (Exception ex)
        {
            NewAssistant.Alert(this, ex.Message);
        }

        bindcols();
    }
    #endregion//

    #region 移动列顺序
    private void changecolorder()
    {
        try
        {
            string modcolname = Request.Form["modcolname"] + "";
            string fieldArg = Request.Form["fieldArg"] + "";
            // Both the column name and the direction are required. A missing one becomes an alert,
            // and the grid is still rebuilt.
            if (modcolname == "" || fieldArg == "")
            {
                throw new Exception("未取到所需参数。");
            }

            // This uses the same ordered rows as resetcolorders, plus a filter that picks the
            // moved column. fieldArg == "1" (the up-arrow link) is passed as the final flag.
            string r = PublicAssistant.ModifyTableRowOrderID("MIS_TBCOL", "orderid"
                , string.Format("select tablename, columnname, orderid from {0} where upper(tablename) = '{1}' order by orderid", "MIS_TBCOL", tbName.Replace("'", "''"))
                , string.Format("columnname = '{0}'", modcolname.Replace("'", "''")), fieldArg == "1");

            if (r != null) NewAssistant.Alert(this, r);
        }
        catch (System.Threading.ThreadAbortException) { }
        catch (Exception ex)
        {
            NewAssistant.Alert(this, ex.Message);
        }

        bindcols();


    }
    #endregion//

    #region 修改字段设置
    private void modifycol()
    {
        try
        {
            string cmd = Request.Form["fieldCmd"] + "";
            // The remainder after TrimStart1 names the MIS_TBCOL field. Each switch case builds
            // only the SET fragment, and any field not listed reaches the default case and throws.
            cmd = cmd.TrimStart1("modifycol");
            string modcolname = Request.Form["modcolname"] + "";
            string val = Request.Form["fieldArg"] + "";
            val = val.Trim();
            if (modcolname == "" || cmd == "")
            {
                throw new Exception("未取到所需参数。");
            }

            string sql = "";
            int valuereadonly = 1;

            switch (cmd.ToUpper())
            {
                case "CNNAME":
                    if (val == "") throw new Exception("中文名称不能为空。");
                    if (val.IndexOfAny(" ~`!@#$%^&*+=[]{}|\\:;\"'<>,.?/".ToCharArray()) >= 0) throw new Exception("输入的中文名称含有非法字符。");

                    #region 验证中文名称是否被使用
                    // The name must be unique among this table's other columns, compared
                    // upper-cased, so changing only the case of a name is caught.
                    string sqlselectwithcnname = "select columnname from {0} where upper(tablename) = '{1}' and upper(columnname) <> '{2}' and upper(cnname) = '{3}'";
                    sqlselectwithcnname = string.Format(sqlselectwithcnname, "MIS_TBCOL", tbName.Replace("'", "''"), modcolname.ToUpper().Replace("'", "''"), val.ToUpper());
                    if (_dbHelper.ExecuteScalar(sqlselectwithcnname) != null)
                    {
                        throw new Exception(string.Format("中文名称【{0}】已被使用。", val));
                    }
                    #endregion//

                    sql = string.Format("CNNAME = '{0}'", val);
                    break;
                case "DATAFORMAT":
                    if (val.IndexOfAny("'\"".ToCharArray()) >= 0)
                    {
                        throw new Exception("输入的数据格式含有非法字符。");
                    }
                    // An empty value stores null rather than an empty string. Values containing
                    // either quote character are rejected first.
                    if (val == "") sql = "DATAFORMAT = null";
                    else sql = string.Format("DATAFORMAT = '{0}'", val);
                    break;
                case "DEFVAL0":
                case "DEFVAL1":
                    #region 处理设置值
                    // The last character is a flag. For example, "abc0" sets DEFVAL 'abc' with
                    // SELVALONLY 0, "1" gives DEFVAL null with SELVALONLY 1, and an empty value
                    // reaches Substring with length -1 and throws, which is shown as an alert.
                    if (val.EndsWith("0")) valuereadonly = 0;
                    if (val == "0" || val == "1") val = "";
                    else val = val.Substring(0, val.Length - 1);
                    if (val.IndexOfAny("'\"".ToCharArray()) >= 0)
                    {
                        throw new Exception("输入的默认值含有非法字符。");
                    }
                    if (val == "") sql = "DEFVAL = null";
                    else sql = string.Format("DEFVAL = '{0}'", val);
                    sql += string.Format(", SELVALONLY = {0}", valuereadonly);
                    #endregion
                    break;
                case "VALRULES":
                    // Leading and trailing semicolons are stripped, and braces holding one to four
                    // spaces are collapsed. For example, ";a{  };" becomes "a{}".
                    val = val.TrimStart(';').TrimEnd(';').Trim().Replace("{ }", "{}").Replace("{  }", "{}").Replace("{   }", "{}").Replace("{    }", "{}");
                    if (val.IndexOfAny("'\"".ToCharArray()) >= 0)
                    {
                        throw new Exception("输入的值域含有非法字符。");
                    }
                    if (val == "") sql = "VALRULES = null";
                    else sql = string.Format("VALRULES = '{0}'", val);
                    break;
                case "COLEXP":
                    // COLEXP and DATAOPTS allow quotes: single quotes are doubled instead of
                    // rejected.
                    if (val == "") sql = "COLEXP = null";
                    else sql = string.Format("COLEXP = '{0}'", val.Replace("'", "''"));
                    break;
                case "ORDERID":
                    int ioderidval = -1;
                    // Any integer is accepted, negative values included. Gaps and duplicates are
                    // left for resetcolorders to renumber.
                    if (!int.TryParse(val, out ioderidval)) throw new Exception("请输入有效显示顺序。");
                    sql = string.Format("ORDERID = {0}", ioderidval);
                    break;
                case "TEXTBOXTYPE":
                    int itextboxtypeval;
                    if (!int.TryParse(val, out itextboxtypeval)) throw new Exception("未取到所需参数。");
                    sql = string.Format("TEXTBOXTYPE = {0}", itextboxtypeval);
                    break;
                case "DATAOPTS":
                    if (val == "") sql = "DATAOPTS = null";
                    else sql = string.Format("DATAOPTS = '{0}'", val.Replace("'", "''"));
                    break;
                case "LINKEDTBNAME":
                    // The upper-cased value is compared with tbName, so a table cannot link to
                    // itself in any letter case. An empty value clears the link to null.
                    if (val.ToUpper() == tbName) throw new Exception("不能和自己所属的表关联。");
                    if (val == "") sql = "LINKEDTBNAME = null";
                    else sql = string.Format("LINKEDTBNAME = '{0}'", val.ToUpper().Replace("'", "''"));
                    break;
                default:
                    throw new Exception(string.Format("字段 {0} 不可更新。", cmd));
            }

            // The SET fragment from the switch is applied to the one row matching this table and
            // the upper-cased column name.
            sql = string.Format("update {0} set {1} where upper(tablename) = '{2}' and upper(columnname) = '{3}'", "MIS_TBCOL", sql, tbName.Replace("'", "''"), modcolname.ToUpper().Replace("'", "''"));
            _dbHelper.ExecuteNonQuery(sql);
        }
        catch (System.Threading.ThreadAbortException) { }
        catch (Exception ex)
        {
            NewAssistant.Alert(this, ex.Message);
        }

        bindcols();
    }
    #endregion

    #region 修改字段的选项
    private void modifycol_bool()
    {
        try
        {
            string cmd = Request.Form["fieldCmd"] + "";
            // The suffix after "checkxxx" goes straight into the SQL as the column to set. It is
            // therefore limited to letters, digits and underscores, and anything else throws.
            cmd = cmd.TrimStart1("checkxxx");
            if (string.IsNullOrEmpty(cmd))
                throw new Exception("未取到 dicColName。");
            foreach (char ch in cmd)
            {
                if (!char.IsLetterOrDigit(ch) && ch != '_')
                    throw new Exception(string.Format("字段 {0} 不可更新。", cmd));
            }

            string modcolname = Request.Form["modcolname"] + "";
            string val = Request.Form["fieldArg"] + "";
            if (modcolname == "" || val == "")
                throw new Exception("未取到所需参数。");

            // Any value other than "0" is stored as 1. For example, "true" and "2" both become 1.
            if (val != "0") val = "1";      // on

            string sql = string.Format("update {0} set {1} = {2} where upper(tablename) = '{3}' and upper(columnname) = '{4}'", "MIS_TBCOL", cmd, val, tbName.Replace("'", "''"), modcolname.ToUpper().Replace("'", "''"));
            _dbHelper.ExecuteNonQuery(sql);
        }
        catch (System.Threading.ThreadAbortException) { }
        catch (Exception ex)
        {
            NewAssistant.Alert(this, ex.Message);
        }


        bindcols();
    }
    #endregion//

    /// <summary>
    /// 删除自定义字段
    /// </summary>
    private void delcol()
    {
        try
        {
            // Only the MIS_TBCOL row is removed; the physical table is not touched. The name is
            // compared upper-cased.
            string colname = Request.Form["fieldArg"] + "";
            if (colname == "") throw new Exception("未取到所需参数。");

            string sql = string.Format("delete from {0} where upper(tablename) = '{1}' and upper(columnname) = '{2}'", "MIS_TBCOL", tbName.Replace("'", "''"), colname.ToUpper().Replace("'", "''"));
            _dbHelper.ExecuteNonQuery(sql);
        }
        catch (System.Threading.ThreadAbortException) { }
        catch (Exception ex)
        {
            NewAssistant.Alert(this, ex.Message);
        }

        // Renumbering closes the gap left by the delete, and resetcolorders also calls bindcols,
        // so no separate rebuild is needed. It runs even when the delete failed.
        resetcolorders();
    }
}
