/*
 * Lists the column metadata rows kept for one business table, from eng_xbiztablecolumn when the
 * type is 0 or from eng_bizcolumn when it is 10, and lets a user with the required right edit
 * them. Page_Load checks the query string and the right and sets xbizType and xbizName. On the
 * first request it renders the grid into dsHtmlString; on a postback it dispatches on the hidden
 * form field fieldCmd to one handler. Each handler writes one change with a SQL statement and then
 * calls bindcols again, so the page always shows the stored state. Two click handlers add a
 * calculated column or bring the metadata in line with the physical table schema, and they reload
 * the shared schema field first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Web.UI;
using System.Web.UI.WebControls;

using norviNia.Utility;
using norviNia.Core;
using norviNia.Core.Database;
using norviNia.Web;
using norviNia.Web.Common;

public partial class DepAdmin_BusinessPlan_Catalog_tbcols : System.Web.UI.Page
{
    /// <summary>
    /// One helper serves every query made during the request.
    /// </summary>
    DatabaseHelper _dbHelper = new DatabaseHelper();

    /// <summary>
    /// Only 0 and 10 pass Page_Load. Every query picks eng_xbiztablecolumn for 0 and eng_bizcolumn
    /// for any other value.
    /// </summary>
    protected int xbizType;
    /// <summary>
    /// The table name is trimmed and upper-cased. Every query compares it with upper(tablename), so
    /// it must stay upper-case.
    /// </summary>
    protected string xbizName;
    /// <summary>
    /// Holds the cnname query-string value. Inside GetRenderHtml a local variable of the same name
    /// hides it.
    /// </summary>
    protected string cnname;
    /// <summary>
    /// bindcols fills this with the grid HTML. It stays null on any request where bindcols does not
    /// run or fails.
    /// </summary>
    protected string dsHtmlString;

    /// <summary>
    /// The checks run in this order: login, type parsing, type and name values, then the right.
    /// Each failed check clears the response, shows an error and returns, so no command handler
    /// runs.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // The page expires at once and is marked no-cache, so the browser fetches the grid again
        // after every edit.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);

        if (NewAssistant.CurrentUserOID <= 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, null);
            return;
        }

        // TryParse also fails when the parameter is missing, because null does not parse.
        if (!int.TryParse(Request.QueryString["type"], out xbizType))
        {
            NewAssistant.ClearResponseAndShowError(Response, null);
            return;
        }

        // Appending "" turns a missing parameter into an empty string, so Trim and ToUpper cannot
        // be called on null.
        xbizName = Request.QueryString["name"] + "";
        xbizName = xbizName.Trim().ToUpper();
        cnname = Request.QueryString["cnname"] + "";

        // xbizName is later placed inside quoted SQL literals. This check rejects any name that
        // holds a single quote, and it rejects an empty name.
        if ((xbizType != 0 && xbizType != 10) || xbizName == "" || xbizName.IndexOf('\'') >= 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, null);
            return;
        }

        // The right is checked only after the parameters are valid. An unauthorised user gets a
        // specific message, while bad parameters get a null message.
        if (!NewAssistant.IsCurrentUserHasRight("业务数据相关设置权"))
        {
            NewAssistant.ClearResponseAndShowError(Response, "未授权访问。");
            return;
        }

        if (!IsPostBack)
        {
            bindcols();
        }
        else
        {
            // An empty or unknown command matches no branch. In that case dsHtmlString stays null
            // unless a click handler calls bindcols later in the request.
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
            else if (cmd == "multiline")
            {
                // The four flag commands share modifycol_bool. It writes the command text straight
                // in as the column name of the update, so these literals must match real metadata
                // columns.
                modifycol_bool("multiline");
            }
            else if (cmd == "sumcol")
            {
                modifycol_bool("sumcol");
            }
            else if (cmd == "avgcol")
            {
                modifycol_bool("avgcol");
            }
            else if (cmd == "hidecol")
            {
                modifycol_bool("hidecol");
            }
            else if (cmd == "delcol")
            {
                // delcol finishes through resetcolorders, which renumbers the order ids and then
                // calls bindcols itself.
                delcol();
            }
            else if (cmd == "reload")
            {
                bindcols();
            }
        }
    }

    /// <summary>
    /// Loads every metadata row of the table, ordered by orderid, and renders it into dsHtmlString.
    /// Each edit handler ends by calling this method, so the grid on the page is always rebuilt
    /// from the database. Any other exception replaces the response with its message.
    /// </summary>
    private void bindcols()
    {
        try
        {
            string sqlQuery = string.Format(
                "select * from {0} where upper(tablename) = '{1}' order by orderid",
                (xbizType == 0) ? "eng_xbiztablecolumn" : "eng_bizcolumn", xbizName
            );

            // The result holds exactly one table, the metadata rows, and GetRenderHtml reads it as
            // Tables[0].
            DataSet ds = _dbHelper.ExecuteDataSet(sqlQuery);
            dsHtmlString = GetRenderHtml(ds.Tables[0]);
        }
        catch (System.Threading.ThreadAbortException tae)
        {
        }
        catch (Exception ex)
        {
            NewAssistant.ClearResponseAndShowError(Response, ex.Message);
        }
    }

    /// <summary>
    /// Holds the schema of the physical table, one row per column with columnname, IsKey,
    /// ECODataType, NumericPrecision, NumericScale and ColumnSize. GetRenderHtml fetches it lazily,
    /// and the click handlers reload it before use.
    /// </summary>
    private DataTable schema = null;
    /// <summary>
    /// Builds the grid as one HTML string: a header row, then one row per metadata row. Without the
    /// average column the header has 13 cells, and each data row also emits 13: name, type, Chinese
    /// name, format, three source/default/value-range cells, formula, multiline, sum, hide, order
    /// and delete. With the average column both counts become 14. Any branch that leaves out an
    /// editable cell writes a blank cell in its place to keep the count.
    /// </summary>
    private string GetRenderHtml(DataTable dataTable)
    {
        if (schema == null)
        {
            schema = _dbHelper.GetSchemaTableWithECODataType2(xbizName);
        }

        // This config flag adds the average column to both the header and every row. The two
        // places must change together, or the columns will shift.
        bool showAvgCol = NewAssistant.ParseConfigBoolean("pvShowAvgCol", false);

        string bodyHtmlString = "";

        bodyHtmlString += @"<table class=""dsTable"" border=""0"" cellpadding=""4"" cellspacing=""0"">";

        // 输出表头。
        bodyHtmlString += @"<tr class=""dsRowHead"">";
        bodyHtmlString += string.Format(@"<td class=""dsCellHead"" nowrap>{0}</td>", "字段名称");
        bodyHtmlString += string.Format(@"<td class=""dsCellHead"" style=""width: 60px;"" nowrap>{0}</td>", "数据类型");
        bodyHtmlString += string.Format(@"<td class=""dsCellHead"" nowrap>{0}</td>", "中文名称");
        bodyHtmlString += string.Format(@"<td class=""dsCellHead"" nowrap>{0}</td>", "数据格式");
        bodyHtmlString += string.Format(@"<td class=""dsCellHead"" nowrap>{0}</td>", "数据来源");
        bodyHtmlString += string.Format(@"<td class=""dsCellHead"" nowrap>{0}</td>", "默认值");
        bodyHtmlString += string.Format(@"<td class=""dsCellHead"" nowrap>{0}</td>", "值域");
        bodyHtmlString += string.Format(@"<td class=""dsCellHead"" nowrap>{0}</td>", "计算公式");
        bodyHtmlString += string.Format(@"<td class=""dsCellHead"" style=""width: 40px;"" nowrap>{0}</td>", "多行");
        bodyHtmlString += string.Format(@"<td class=""dsCellHead"" style=""width: 40px;"" nowrap>{0}</td>", "合计");
        if (showAvgCol)
        {
            bodyHtmlString += string.Format(@"<td class=""dsCellHead"" style=""width: 40px;"" nowrap>{0}</td>", "平均");
        }
        bodyHtmlString += string.Format(@"<td class=""dsCellHead"" style=""width: 40px;"" nowrap>{0}</td>", "隐藏");
        // Clicking the order header calls onresetcolorders. Its postback reaches resetcolorders
        // through the resetcolorders command.
        bodyHtmlString += string.Format(@"<td class=""dsCellHead"" style=""width: 60px;"" nowrap>{0}</td>", @"<a href=""javascript:onresetcolorders();"" title=""点击重置显示顺序"" >显示顺序</a>");
        bodyHtmlString += string.Format(@"<td class=""dsCellHead"" style=""width: 20px;"" nowrap>{0}</td>", "&nbsp;");
        bodyHtmlString += @"</tr>";

        // In each template, {0} is either empty or "Alt", which gives the classes dsCell and
        // dsCellAlt. Template 3 adds a tooltip as {2}.
        string renderInfoCellFormatString = @"<td class=""dsCell{0}"">{1}</td>";
        string renderInfoCellFormatString2 = @"<td class=""dsCell{0}"" nowrap>{1}</td>";
        string renderInfoCellFormatString3 = @"<td class=""dsCell{0}"" title=""{2}"">{1}</td>";

        // In each pair, the odd-numbered template renders a checked box and the even one an
        // unchecked box. The handler names are hide for 1 and 2, sum for 3 and 4, average for 5
        // and 6, and multiline for 11 and 12. Templates 7 and 8 are disabled boxes with no
        // handler. They show the stored flag where it cannot be changed.
        string renderCheckCellFormatString1 = @"<td class=""dsCell{0}""><input type=""checkbox"" class=""chkorrdbox"" onclick=""onHideCheckClicked('{1}')"" checked/></td>";
        string renderCheckCellFormatString2 = @"<td class=""dsCell{0}""><input type=""checkbox"" class=""chkorrdbox"" onclick=""onHideCheckClicked('{1}')""/></td>";
        string renderCheckCellFormatString3 = @"<td class=""dsCell{0}""><input type=""checkbox"" class=""chkorrdbox"" onclick=""onSumCheckClicked('{1}')"" checked/></td>";
        string renderCheckCellFormatString4 = @"<td class=""dsCell{0}""><input type=""checkbox"" class=""chkorrdbox"" onclick=""onSumCheckClicked('{1}')""/></td>";
        string renderCheckCellFormatString5 = @"<td class=""dsCell{0}""><input type=""checkbox"" class=""chkorrdbox"" onclick=""onAvgCheckClicked('{1}')"" checked/></td>";
        string renderCheckCellFormatString6 = @"<td class=""dsCell{0}""><input type=""checkbox"" class=""chkorrdbox"" onclick=""onAvgCheckClicked('{1}')""/></td>";
        string renderCheckCellFormatString7 = @"<td class=""dsCell{0}""><input type=""checkbox"" checked disabled/></td>";
        string renderCheckCellFormatString8 = @"<td class=""dsCell{0}""><input type=""checkbox"" disabled/></td>";

        // The order cell floats the order-id edit link to the left and the move arrows to the
        // right. The up arrow passes 1 and the down arrow passes 0 as the second argument.
        string renderFormatString1 = @"<div style=""float: {0}; overflow: hidden;"">{1}</div>";
        string renderFormatString2 = @"<a href=""javascript:onchangecolorder('{0}', 1);"" title=""上移"" ><img src=""../../../Images/arrowup.gif"" style=""border: 0px; cursor: hand;"" /></a>";
        string renderFormatString3 = @"<a href=""javascript:onchangecolorder('{0}', 0);"" title=""下移"" ><img src=""../../../Images/arrowdown.gif"" style=""border: 0px; cursor: hand;"" /></a>";

        // onmodifycol receives the column name, the field key that modifycol switches on, a label,
        // a flag (1 only in template 2, which is used for DATAFORMAT), the current value escaped
        // for the href, and the link text.
        string renderModColCellFormatString1 = @"<td class=""dsCell{0}""><a href=""javascript:onmodifycol('{1}', '{2}', '{3}', 0, '{4}');"" title=""点击修改"" >{5}</a></td>";
        string renderModColCellFormatString2 = @"<td class=""dsCell{0}""><a href=""javascript:onmodifycol('{1}', '{2}', '{3}', 1, '{4}');"" title=""点击修改"" >{5}</a></td>";
        string renderModColCellFormatString3 = @"<a href=""javascript:onmodifycol('{0}', '{1}', '{2}', 0, '{3}');"" title=""点击修改"" >{4}</a>";

        string renderDelCellFormatString = @"<img src=""../../../Images/delet.gif"" alt=""删除"" title=""删除"" style=""cursor: hand;"" onclick=""delit('{0}', '{1}')"" />";

        // The link id is built from the column name, so each data-source link on the page has its
        // own id.
        string renderCalcSetFormatString = @"<a id=""_refs_lnk_{1}"" href=""javascript:onmodifysource('{0}', '{1}');"" title=""点击修改"" >{2}</a>";

        string renderCheckCellFormatString11 = @"<td class=""dsCell{0}""><input type=""checkbox"" class=""chkorrdbox"" onclick=""onMultilineCheckClicked('{1}')"" checked/></td>";
        string renderCheckCellFormatString12 = @"<td class=""dsCell{0}""><input type=""checkbox"" class=""chkorrdbox"" onclick=""onMultilineCheckClicked('{1}')""/></td>";

        List<string> xbizDataBuiltInCols = NewAssistant.xbizDataBuiltInCols;

        // 输出数据行。
        for (int i = 0; i < dataTable.Rows.Count; i++)
        {
            string cellClass = "";
            // Odd row indexes get the Alt classes: row 0 is plain, row 1 is Alt, row 2 is plain,
            // and so on.
            if (i % 2 != 0)
            {
                cellClass = "Alt";
            }

            bodyHtmlString += string.Format(@"<tr class=""dsRow{0}"" onmouseover=""currentClassName=this.className;this.className='dsRowMouseOver';"" onmouseout=""this.className=currentClassName;"">", cellClass);

            DataRow dataRow = dataTable.Rows[i];
            // The column name is upper-cased before the schema lookup, the built-in list check and
            // the script arguments.
            string columnname = (dataRow["columnname"] + "").ToUpper();
            string cnname = dataRow["cnname"] + "";
            string dataformat = dataRow["dataformat"] + "";
            string colexp = dataRow["colexp"] + "";
            // Convert.ToInt32 throws on DBNull, so these five columns must hold values. A null in
            // any of them aborts rendering, and bindcols catches the error and shows it.
            int orderid = Convert.ToInt32(dataRow["orderid"]);
            int hidecol = Convert.ToInt32(dataRow["hidecol"]);
            int sumcol = Convert.ToInt32(dataRow["sumcol"]);
            int avgcol = Convert.ToInt32(dataRow["avgcol"]);
            int multiline = Convert.ToInt32(dataRow["multiline"]);
            string defval = (dataRow["defval"] + "").Trim();
            string valrules = (dataRow["valrules"] + "").Trim();
            string reftable = (dataRow["reftable"] + "").Trim().ToUpper();
            string refcolumn = (dataRow["refcolumn"] + "").Trim();
            bool selvalonly = (Convert.ToInt32(dataRow["selvalonly"]) == 1);

            // This is the text of the data-source cell. When it stays empty, the cell shows the
            // placeholder "(设置)" instead.
            string colSetStr = "";
            // For a dictionary source, refcolumn is parsed into the dictionary code and an
            // optional filter. When the filter names another column, the description uses that
            // column's Chinese name if the column is in this same list, and otherwise the
            // upper-cased column name itself.
            if (reftable == "CON_DICITEMS")
            {
                // 码表取值
                refColInfo rci = new ADClass2().parseRefCol(refcolumn, reftable);
                refcolumn = rci.refcol;
                colSetStr = string.Format("码表【{0}】", refcolumn);

                string filterv = "";
                if (rci.filterType == refColFilterType.FilterByOtherCol)
                {
                    // DataTable.Select compares strings case-insensitively by default, so an
                    // upper-cased filter value still matches a stored name of any case.
                    DataRow[] fdrs = dataTable.Select(string.Format("columnname='{0}'", rci.filterValue.ToUpper()));
                    if (fdrs.Length == 0)
                    {
                        filterv = rci.filterValue.ToUpper();
                    }
                    else
                    {
                        filterv = fdrs[0]["cnname"] + "";
                    }
                }
                colSetStr += rci.getFilterDesc(reftable, filterv);
            }
            else if (reftable == "SYSTEM")
            {
                // 系统取值
                refColInfo rci = new ADClass2().parseRefCol(refcolumn, reftable);
                refcolumn = rci.refcol;

                // Only the seven codes below get a label. Any other system code leaves colSetStr
                // empty before the filter description is appended.
                refcolumn = refcolumn.ToUpper();
                if (refcolumn == "USERNAME")
                {
                    colSetStr = "系统数据【用户姓名】";
                }
                else if (refcolumn == "DEPTNAME")
                {
                    colSetStr = "系统数据【组织机构名称】";
                }
                else if (refcolumn == "DEPTPATH")
                {
                    colSetStr = "系统数据【组织机构完整名称】";
                }
                else if (refcolumn == "USEROID")
                {
                    colSetStr = "系统数据【用户标识】";
                }
                else if (refcolumn == "DEPTOID")
                {
                    colSetStr = "系统数据【组织机构标识】";
                }
                else if (refcolumn == "L2DEPTNAME")
                {
                    colSetStr = "系统数据【二级组织机构名称】";
                }
                else if (refcolumn == "L2DEPTOID")
                {
                    colSetStr = "系统数据【二级组织机构标识】";
                }

                string filterv = "";
                if (rci.filterType == refColFilterType.FilterByOtherCol)
                {
                    DataRow[] fdrs = dataTable.Select(string.Format("columnname='{0}'", rci.filterValue.ToUpper()));
                    if (fdrs.Length == 0)
                    {
                        filterv = rci.filterValue.ToUpper();
                    }
                    else
                    {
                        filterv = fdrs[0]["cnname"] + "";
                    }
                }
                colSetStr += rci.getFilterDesc(reftable, filterv);
            }
            else if (reftable == "SPECIFIEDITEMS")
            {
                // Specified items are shown exactly as they are stored in refcolumn.
                colSetStr = refcolumn;
            }
            else if (reftable != "")
            {
                // Any other non-empty reftable names another table. For tables with the BIZ_ or
                // XBIZ_ prefix, the display names are looked up in the matching metadata tables. A
                // lookup that finds no row keeps the code.
                refColInfo rci = new ADClass2().parseRefCol(refcolumn, reftable);
                refcolumn = rci.refcol;
                refcolumn = refcolumn.ToUpper();
                string rctablename = reftable;
                string rccolumnname = refcolumn.ToUpper();

                if (reftable.StartsWith("BIZ_"))
                {
                    object rctn = _dbHelper.ExecuteScalar(string.Format("select CNNAME from ENG_BIZTABLE where upper(TABLENAME) = '{0}'", reftable));
                    if (rctn != null)
                    {
                        rctablename = rctn.ToString();
                    }
                    rctn = _dbHelper.ExecuteScalar(string.Format("select CNNAME from ENG_BIZCOLUMN where upper(TABLENAME) = '{0}' and upper(COLUMNNAME) = '{1}'", reftable, refcolumn));
                    if (rctn != null)
                    {
                        rccolumnname = rctn.ToString();
                    }
                }
                else if (reftable.StartsWith("XBIZ_"))
                {
                    object rctn = _dbHelper.ExecuteScalar(string.Format("select CNNAME from ENG_XBIZTABLE where upper(TABLENAME) = '{0}'", reftable));
                    if (rctn != null)
                    {
                        rctablename = rctn.ToString();
                    }
                    rctn = _dbHelper.ExecuteScalar(string.Format("select CNNAME from ENG_XBIZTABLECOLUMN where upper(TABLENAME) = '{0}' and upper(COLUMNNAME) = '{1}'", reftable, refcolumn));
                    if (rctn != null)
                    {
                        rccolumnname = rctn.ToString();
                    }
                }

                // rctablename and rccolumnname start as codes, so they are empty only when a
                // lookup returns a null or empty CNNAME. Then both codes are shown instead, for
                // example BIZ_ORDERS.AMOUNT. The filter description gets no column name here.
                if (rctablename != "" && rccolumnname != "")
                {
                    colSetStr = string.Format("{0}.{1}", rctablename, rccolumnname);
                }
                else
                {
                    colSetStr = string.Format("{0}.{1}", reftable, refcolumn);
                }
                colSetStr += rci.getFilterDesc(reftable, "");
            }

            DataRow sdr = null;
            // A calculated column, or a metadata row whose column is gone from the table, finds no
            // schema row, so sdr stays null.
            DataRow[] sdrows = schema.Select(string.Format("columnname = '{0}'", columnname));
            if (sdrows.Length > 0)
            {
                sdr = sdrows[0];
            }

            string showColumnName = columnname;
            // IsKey is compared as lower-case text, so a true flag of either case adds the key
            // suffix.
            if (sdr != null && sdr["IsKey"].ToString().ToLower() == "true")
            {
                showColumnName += "(主键)";
            }

            // Calculated and built-in column names are shown in grey with a tooltip saying which
            // kind they are. Other columns are shown plainly.
            if (colexp == "")
            {
                if (xbizDataBuiltInCols.Contains(columnname))
                {
                    bodyHtmlString += string.Format(renderInfoCellFormatString3, cellClass, string.Format("<span style=\"color: gray;\">{0}</span>", showColumnName), "内置字段");
                }
                else
                {
                    bodyHtmlString += string.Format(renderInfoCellFormatString, cellClass, showColumnName);
                }
            }
            else
            {
                bodyHtmlString += string.Format(renderInfoCellFormatString3, cellClass, string.Format("<span style=\"color: gray;\">{0}</span>", showColumnName), "计算字段");
            }

            // Without a schema row the type stays Unknown, and the type cell comes out blank.
            // Numeric and String can only come from sdr, so sdr is never null in those two
            // branches.
            norviNiaDataType ecDataType = norviNiaDataType.Unknown;
            if (sdr != null)
            {
                ecDataType = (norviNiaDataType)sdr["ECODataType"];
            }

            if (colexp == "")
            {
                if (ecDataType == norviNiaDataType.Numeric)
                {
                    // A stored numeric column shows its precision and scale, for example 数值(18,2).
                    // Built-in columns show only the bare type word.
                    bodyHtmlString += string.Format(renderInfoCellFormatString2, cellClass,
                        xbizDataBuiltInCols.Contains(columnname) ?
                        "数值" : string.Format("数值({0},{1})", sdr["NumericPrecision"], sdr["NumericScale"]));
                }
                else if (ecDataType == norviNiaDataType.String)
                {
                    bodyHtmlString += string.Format(renderInfoCellFormatString2, cellClass,
                        xbizDataBuiltInCols.Contains(columnname) ?
                        "字符" : string.Format("字符({0})", sdr["ColumnSize"]));
                }
                else if (ecDataType == norviNiaDataType.DateTime)
                {
                    bodyHtmlString += string.Format(renderInfoCellFormatString2, cellClass, "日期/时间");
                }
                else
                {
                    bodyHtmlString += string.Format(renderInfoCellFormatString2, cellClass, "&nbsp;");
                }
            }
            else
            {
                bodyHtmlString += string.Format(renderInfoCellFormatString2, cellClass, @"<span style=""color: gray;"">(计算)</span>");
            }

            // Every row can edit its Chinese name. The escaped value goes into the script
            // argument.
            bodyHtmlString += string.Format(renderModColCellFormatString1, cellClass, columnname, "CNNAME", "中文名称", NewAssistant.ReplaceQuotsForHrefText(cnname), cnname);
            bodyHtmlString += string.Format(renderModColCellFormatString2, cellClass, columnname, "DATAFORMAT", "数据格式", NewAssistant.ReplaceQuotsForHrefText(dataformat), dataformat == "" ? "(设置)" : NewAssistant.ReplaceForInnerText(dataformat));
            // Only stored, non-built-in columns get editable data-source, default-value and
            // value-range links. Other rows get three blank cells instead, which keeps the column
            // count. The default key is DEFVAL1 or DEFVAL0 depending on selvalonly, and modifycol
            // handles both keys the same way.
            if (colexp == "" && !xbizDataBuiltInCols.Contains(columnname))
            {
                bodyHtmlString += string.Format(renderInfoCellFormatString, cellClass, string.Format(renderCalcSetFormatString, xbizName, columnname, colSetStr == "" ? "(设置)" : NewAssistant.ReplaceForInnerText(colSetStr)));
                bodyHtmlString += string.Format(renderModColCellFormatString1, cellClass, columnname, (selvalonly ? "DEFVAL1" : "DEFVAL0"), "默认值", NewAssistant.ReplaceQuotsForHrefText(defval), defval == "" ? "(设置)" : NewAssistant.ReplaceForInnerText(defval));
                bodyHtmlString += string.Format(renderModColCellFormatString1, cellClass, columnname, "VALRULES", "值域", NewAssistant.ReplaceQuotsForHrefText(valrules), valrules == "" ? "(设置)" : NewAssistant.ReplaceForInnerText(valrules));
            }
            else
            {
                bodyHtmlString += string.Format(renderInfoCellFormatString, cellClass, "&nbsp;");
                bodyHtmlString += string.Format(renderInfoCellFormatString, cellClass, "&nbsp;");
                bodyHtmlString += string.Format(renderInfoCellFormatString, cellClass, "&nbsp;");
            }

            // Stored columns have no formula, so their cell is blank. A calculated column shows
            // its formula as an edit link. The placeholder "(请设置)" that lnkbtnAddCalc_Click
            // inserts is shown in red.
            if (colexp == "")
            {
                bodyHtmlString += string.Format(renderInfoCellFormatString, cellClass, "&nbsp;");
            }
            else
            {
                bodyHtmlString += string.Format(renderModColCellFormatString1, cellClass, columnname, "COLEXP", "计算公式", NewAssistant.ReplaceQuotsForHrefText(colexp), colexp == "(请设置)" ? @"<span style=""color: red;"">(请设置)</span>" : NewAssistant.ReplaceForInnerText(colexp));
            }

            // Built-in columns get blank multiline and sum cells. For other columns, multiline can
            // be toggled only on stored string columns, and sum only on numeric or calculated
            // columns. Elsewhere a disabled box shows the stored flag.
            if (xbizDataBuiltInCols.Contains(columnname))
            {
                bodyHtmlString += string.Format(renderInfoCellFormatString, cellClass, "&nbsp;");
                bodyHtmlString += string.Format(renderInfoCellFormatString, cellClass, "&nbsp;");
            }
            else
            {
                if (multiline == 0)
                {
                    bodyHtmlString += string.Format((ecDataType == norviNiaDataType.String && colexp == "") ?
                        renderCheckCellFormatString12 : renderCheckCellFormatString8, cellClass, columnname);
                }
                else
                {
                    bodyHtmlString += string.Format((ecDataType == norviNiaDataType.String && colexp == "") ?
                        renderCheckCellFormatString11 : renderCheckCellFormatString7, cellClass, columnname);
                }

                if (sumcol == 0)
                {
                    bodyHtmlString += string.Format((ecDataType == norviNiaDataType.Numeric || colexp != "") ?
                        renderCheckCellFormatString4 : renderCheckCellFormatString8, cellClass, columnname);
                }
                else
                {
                    bodyHtmlString += string.Format((ecDataType == norviNiaDataType.Numeric || colexp != "") ?
                        renderCheckCellFormatString3 : renderCheckCellFormatString7, cellClass, columnname);
                }
            }
            // The average cell follows the same rule as sum and appears only when showAvgCol is
            // on.
            if (showAvgCol)
            {
                if (xbizDataBuiltInCols.Contains(columnname))
                {
                    bodyHtmlString += string.Format(renderInfoCellFormatString, cellClass, "&nbsp;");
                }
                else if (avgcol == 0)
                {
                    bodyHtmlString += string.Format((ecDataType == norviNiaDataType.Numeric || colexp != "") ?
                        renderCheckCellFormatString6 : renderCheckCellFormatString8, cellClass, columnname);
                }
                else
                {
                    bodyHtmlString += string.Format((ecDataType == norviNiaDataType.Numeric || colexp != "") ?
                        renderCheckCellFormatString5 : renderCheckCellFormatString7, cellClass, columnname);
                }
            }

            // Every row, built-in ones included, gets a hide checkbox.
            if (hidecol == 0)
            {
                bodyHtmlString += string.Format(renderCheckCellFormatString2, cellClass, columnname);
            }
            else
            {
                bodyHtmlString += string.Format(renderCheckCellFormatString1, cellClass, columnname);
            }

            // With several rows, the first row gets only a down arrow, the last row only an up
            // arrow, and the rows between get both. With 3 rows, rows 0, 1 and 2 get down, up+down
            // and up. A single row gets a plain order-id link with no arrows.
            if (dataTable.Rows.Count > 1)
            {
                if (i == 0)
                {
                    bodyHtmlString += string.Format(renderInfoCellFormatString, cellClass,
                        string.Format(renderFormatString1, "left", string.Format(renderModColCellFormatString3, columnname, "ORDERID", "显示顺序", orderid, orderid))
                        + string.Format(renderFormatString1, "right", string.Format(renderFormatString3, columnname)));
                }
                else if (i == dataTable.Rows.Count - 1)
                {
                    bodyHtmlString += string.Format(renderInfoCellFormatString, cellClass,
                        string.Format(renderFormatString1, "left", string.Format(renderModColCellFormatString3, columnname, "ORDERID", "显示顺序", orderid, orderid))
                        + string.Format(renderFormatString1, "right", string.Format(renderFormatString2, columnname)));
                }
                else
                {
                    bodyHtmlString += string.Format(renderInfoCellFormatString, cellClass,
                        string.Format(renderFormatString1, "left", string.Format(renderModColCellFormatString3, columnname, "ORDERID", "显示顺序", orderid, orderid))
                        + string.Format(renderFormatString1, "right", string.Format(renderFormatString2, columnname) + string.Format(renderFormatString3, columnname)));
                }
            }
            else
            {
                bodyHtmlString += string.Format(renderModColCellFormatString1, cellClass, columnname, "ORDERID", "显示顺序", orderid, orderid);
            }

            // Every row, built-in ones included, gets a delete icon that passes the column name
            // and its Chinese name.
            bodyHtmlString += string.Format(renderInfoCellFormatString, cellClass, string.Format(renderDelCellFormatString, columnname, cnname));

            bodyHtmlString += @"</tr>";
        }

        bodyHtmlString += @"</table>";

        return bodyHtmlString;
    }

    /// <summary>
    /// Adds a calculated column. fieldArg carries its Chinese name. On any error the message is
    /// shown as an alert, and the grid is re-rendered in every case.
    /// </summary>
    protected void lnkbtnAddCalc_Click(object sender, EventArgs e)
    {
        try
        {
            string ca = Request.Form["fieldArg"] + "";
            ca = ca.Trim();
            if (ca == "")
            {
                throw new Exception("中文名称不能为空。");
            }

            // This is the same set of rejected characters that modifycol applies to CNNAME edits.
            // A space is rejected too.
            if (ca.IndexOfAny(" ~`!@#$%^&*+=[]{}|\\:;\"'<>,.?/".ToCharArray()) >= 0)
            {
                throw new Exception("输入的中文名称含有非法字符。");
            }

            schema = _dbHelper.GetSchemaTableWithECODataType2(xbizName);
            DataSet ds = _dbHelper.ExecuteDataSet(string.Format("select columnname from {0} where upper(tablename) = '{1}'", (xbizType == 0) ? "eng_xbiztablecolumn" : "eng_bizcolumn", xbizName));

            // Tries EXPCOL_1, EXPCOL_2 and so on until a name is found that is in neither the
            // physical schema nor the metadata. If EXPCOL_1 and EXPCOL_2 exist, the loop ends at
            // EXPCOL_3.
            string cn = "EXPCOL_1";
            int cc = 2;
            while (schema.Select(string.Format("columnname = '{0}'", cn)).Length > 0 || ds.Tables[0].Select(string.Format("columnname = '{0}'", cn)).Length > 0)
            {
                cn = string.Format("EXPCOL_{0}", cc++);
            }

            // The new row gets the formula placeholder "(请设置)", which the grid shows in red. It is
            // visible, not summed, not multiline, and has selvalonly 1.
            string sqlExcue = @"insert into {0} (TABLENAME, COLUMNNAME, CNNAME, ORDERID, HIDECOL, COLVALTYPE, COLEXP, SUMCOL, SELVALONLY, MULTILINE)" +
                "values ('{1}', '{2}', '{3}', {4}, 0, 0, '(请设置)', 0, 1, 0)";
            // The order id is the current row count plus one, so 5 existing rows give order id 6.
            sqlExcue = string.Format(sqlExcue, (xbizType == 0) ? "eng_xbiztablecolumn" : "eng_bizcolumn", xbizName, cn, ca, ds.Tables[0].Rows.Count + 1);
            _dbHelper.ExecuteNonQuery(sqlExcue);
        }
        catch (Exception ex)
        {
            NewAssistant.Alert(this, ex.Message);
        }

        bindcols();
    }

    /// <summary>
    /// Brings the metadata in line with the physical table. Stale rows of stored columns are queued
    /// for deletion. Missing physical columns get new rows, except built-in ones, and queryable
    /// built-in columns that exist in the schema also get rows. The new rows are written with the
    /// adapter first, and the queued deletes run afterwards.
    /// </summary>
    protected void lnkbtnReset_Click(object sender, EventArgs e)
    {
        DbConnection conn = null;

        try
        {
            schema = _dbHelper.GetSchemaTableWithECODataType2(xbizName);

            conn = _dbHelper.CreateConnection();
            conn.Open();

            DbCommand cmd = conn.CreateCommand();
            cmd.CommandText = string.Format("select * from {0} where upper(tablename) = '{1}'", (xbizType == 0) ? "eng_xbiztablecolumn" : "eng_bizcolumn", xbizName);

            DbDataAdapter da = _dbHelper.GetDataAdapter(cmd);
            // The returned builder is not kept. da.Update below needs insert commands for the rows
            // added to dt.
            _dbHelper.GetCommandBuilder(da);

            DataSet ds = new DataSet();
            // The DataSet table is named after xbizName, and da.Update uses the same name.
            da.Fill(ds, xbizName);
            DataTable dt = ds.Tables[0];

            List<string> delSqls = new List<string>();

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // A calculated column has no physical column, so it must never be treated as
                // stale.
                if (dt.Rows[i]["colexp"].ToString().Trim() != "")
                {
                    // 计算字段，不需要处理。
                    continue;
                }

                DataRow[] foundRows = schema.Select(string.Format("columnname = '{0}'", dt.Rows[i]["columnname"]));

                if (foundRows.Length == 0)
                {
                    delSqls.Add(string.Format("delete from {0} where upper(tablename) = '{1}' and upper(columnname) = '{2}'",
                        (xbizType == 0) ? "eng_xbiztablecolumn" : "eng_bizcolumn", xbizName, dt.Rows[i]["columnname"].ToString().ToUpper()));
                }
            }

            List<string> xbizDataBuiltInCols = NewAssistant.xbizDataBuiltInCols;

            for (int i = 0; i < schema.Rows.Count; i++)
            {
                string scolumn = schema.Rows[i]["columnname"].ToString().ToUpper();

                DataRow[] foundRows = dt.Select(string.Format("columnname = '{0}'", scolumn));

                if (foundRows.Length == 0 && !xbizDataBuiltInCols.Contains(scolumn))
                {
                    norviNiaDataType ecDataType = (norviNiaDataType)schema.Rows[i]["ECODataType"];
                    DataRow dr = dt.NewRow();
                    dr["tablename"] = xbizName;
                    dr["columnname"] = scolumn;
                    dr["cnname"] = scolumn;
                    // New stored columns get order id 0. In orderid order they sort ahead of rows
                    // with positive ids until the orders are reset.
                    dr["orderid"] = 0;
                    dr["hidecol"] = 0;
                    dr["colvaltype"] = 0;
                    dr["selvalonly"] = 1;
                    dr["sumcol"] = 0;
                    dr["avgcol"] = 0;
                    dr["multiline"] = 0;
                    // Only string columns wider than 200 start as multiline. A size of 500 gives
                    // 1, and a size of 200 gives 0.
                    if (ecDataType == norviNiaDataType.String && int.Parse(schema.Rows[i]["ColumnSize"].ToString()) > 200)
                    {
                        dr["multiline"] = 1;
                    }
                    dt.Rows.Add(dr);
                }
            }

            List<string> xbizDataQueryableBuiltInCols = NewAssistant.xbizDataQueryableBuiltInCols;
            List<string> xbizDataQueryableBuiltInColNames = NewAssistant.xbizDataQueryableBuiltInColNames;

            for (int i = 0; i < xbizDataQueryableBuiltInCols.Count; i++)
            {
                DataRow[] schemaRows = schema.Select(string.Format("columnname = '{0}'", xbizDataQueryableBuiltInCols[i]));
                if (schemaRows.Length == 0)
                {
                    continue;
                }

                DataRow[] foundRows = dt.Select(string.Format("columnname = '{0}'", xbizDataQueryableBuiltInCols[i]));

                if (foundRows.Length <= 0)
                {
                    DataRow dr = dt.NewRow();
                    dr["tablename"] = xbizName;
                    dr["columnname"] = xbizDataQueryableBuiltInCols[i];
                    // The display names are used only when their list has the same length as the
                    // code list. Otherwise the code serves as the name too.
                    if (xbizDataQueryableBuiltInColNames.Count == xbizDataQueryableBuiltInCols.Count)
                    {
                        dr["cnname"] = xbizDataQueryableBuiltInColNames[i];
                    }
                    else
                    {
                        dr["cnname"] = xbizDataQueryableBuiltInCols[i];
                    }
                    // dt.Rows.Count already includes every row added above, so each added built-in
                    // column gets a higher order id than the one before it.
                    dr["orderid"] = dt.Rows.Count + 1;
                    dr["hidecol"] = 0;
                    dr["colvaltype"] = 0;
                    dr["selvalonly"] = 1;
                    dr["sumcol"] = 0;
                    dr["avgcol"] = 0;
                    dr["multiline"] = 0;
                    dt.Rows.Add(dr);
                }
            }

            // Only the added rows are new in dt. Rows that are queued for deletion are left
            // unchanged, so Update does not touch them.
            da.Update(ds, xbizName);
            conn.Close();

            if (delSqls.Count > 0)
            {
                _dbHelper.ExecuteNonQueries(delSqls.ToArray(), true);
            }
        }
        catch (System.Threading.ThreadAbortException tae)
        {
        }
        catch (Exception ex)
        {
            NewAssistant.Alert(this, ex.Message);
        }
        finally
        {
            // The connection is closed here when Fill or Update throws before the normal close.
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
    /// Renumbers the orderid values of every metadata row of the table, passing its rows in their
    /// current order to PublicAssistant.ModifyTableRowOrderID. A non-null return is an error
    /// message and is shown as an alert. The grid is re-rendered afterwards, and delcol also ends
    /// here.
    /// </summary>
    private void resetcolorders()
    {
        try
        {
            string errMsg = norviNia.Core.PublicAssistant.ModifyTableRowOrderID((xbizType == 0) ? "eng_xbiztablecolumn" : "eng_bizcolumn", "orderid",
                string.Format(
                    "select tablename, columnname, orderid from {0} where upper(tablename) = '{1}' order by orderid",
                    (xbizType == 0) ? "eng_xbiztablecolumn" : "eng_bizcolumn", xbizName
                ),
                null, true);
            if (errMsg != null)
            {
                NewAssistant.Alert(this, errMsg);
            }
        }
        catch (System.Threading.ThreadAbortException tae)
        {
        }
        catch (Exception ex)
        {
            NewAssistant.Alert(this, ex.Message);
        }

        bindcols();
    }

    /// <summary>
    /// Moves one column in the display order. modcolname names the row, with its quotes doubled for
    /// the filter expression. fieldArg "1" passes true and any other non-empty value passes false.
    /// The rendered up arrow sends 1 and the down arrow sends 0.
    /// </summary>
    private void changecolorder()
    {
        try
        {
            string modcolname = (Request.Form["modcolname"] + "").Replace("'", "''");
            string docommand = Request.Form["fieldArg"] + "";
            if (modcolname == "" || docommand == "")
            {
                throw new Exception("未取到所需参数。");
            }

            string errMsg = norviNia.Core.PublicAssistant.ModifyTableRowOrderID((xbizType == 0) ? "eng_xbiztablecolumn" : "eng_bizcolumn",
                "orderid",
                string.Format(
                    "select tablename, columnname, orderid from {0} where upper(tablename) = '{1}' order by orderid",
                    (xbizType == 0) ? "eng_xbiztablecolumn" : "eng_bizcolumn", xbizName
                ),
                string.Format("columnname = '{0}'", modcolname), docommand == "1");
            if (errMsg != null)
            {
                NewAssistant.Alert(this, errMsg);
            }
        }
        catch (System.Threading.ThreadAbortException tae)
        {
        }
        catch (Exception ex)
        {
            NewAssistant.Alert(this, ex.Message);
        }

        bindcols();
    }

    private void modifycol()
    {
        try
        {
            string docommand = Request.Form["fieldCmd"] + "";
            // The remainder is matched against the switch cases in upper case, so a key of any
            // case selects the same case.
            docommand = BaseHelper.TrimStart1(docommand, "modifycol");

            string modcolname = (Request.Form["modcolname"] + "").Replace("'", "''");

            string obj_content = Request.Form["fieldArg"] + "";
            obj_content = obj_content.Trim();

            if (modcolname == "" || docommand == "")
            {
                throw new Exception("未取到所需参数。");
            }

            string sqlExcue = "";
            int orderid = 0;
            int selvalonly = 1;
            // Each case builds only the SET fragment. After the switch it is wrapped into one
            // update of the row named by table and column.
            switch (docommand.ToUpper())
            {
                case "CNNAME":
                    if (obj_content == "")
                    {
                        throw new Exception("中文名称不能为空。");
                    }

                    if (obj_content.IndexOfAny(" ~`!@#$%^&*+=[]{}|\\:;\"'<>,.?/".ToCharArray()) >= 0)
                    {
                        throw new Exception("输入的中文名称含有非法字符。");
                    }

                    // A Chinese name must be unique, ignoring case, among the other columns of the
                    // same table. The row being edited is excluded, so saving an unchanged name
                    // succeeds.
                    sqlExcue = string.Format("select columnname from {0} where upper(tablename) = '{1}' and upper(columnname) <> '{2}' and upper(cnname) = '{3}'",
                        (xbizType == 0) ? "eng_xbiztablecolumn" : "eng_bizcolumn", xbizName, modcolname.ToUpper(), obj_content.ToUpper());
                    if (_dbHelper.ExecuteScalar(sqlExcue) != null)
                    {
                        throw new Exception(string.Format("中文名称【{0}】已被使用。", obj_content));
                    }

                    sqlExcue = string.Format("CNNAME = '{0}'", obj_content);
                    break;
                case "DATAFORMAT":
                    if (obj_content.IndexOfAny("'\"".ToCharArray()) >= 0)
                    {
                        throw new Exception("输入的数据格式含有非法字符。");
                    }

                    if (obj_content == "")
                    {
                        // An empty format clears the column to null instead of storing an empty
                        // string.
                        sqlExcue = "DATAFORMAT = null";
                    }
                    else
                    {
                        sqlExcue = string.Format("DATAFORMAT = '{0}'", obj_content);
                    }
                    break;
                case "DEFVAL0":
                case "DEFVAL1":
                    // The last character of fieldArg carries the selvalonly flag and the rest is
                    // the value. "abc0" stores DEFVAL abc with SELVALONLY 0. "1" alone stores
                    // DEFVAL null with SELVALONLY 1. Any last character other than 0 leaves
                    // selvalonly at 1 but is still cut off. An empty argument makes Substring
                    // throw, and the catch shows that as an alert.
                    if (obj_content.EndsWith("0"))
                    {
                        selvalonly = 0;
                    }
                    if (obj_content == "0" || obj_content == "1")
                    {
                        obj_content = "";
                    }
                    else
                    {
                        obj_content = obj_content.Substring(0, obj_content.Length - 1);
                    }

                    if (obj_content.IndexOfAny("'\"".ToCharArray()) >= 0)
                    {
                        throw new Exception("输入的默认值含有非法字符。");
                    }
                    if (obj_content == "")
                    {
                        sqlExcue = "DEFVAL = null";
                    }
                    else
                    {
                        sqlExcue = string.Format("DEFVAL = '{0}'", obj_content);
                    }

                    sqlExcue += string.Format(", SELVALONLY = {0}", selvalonly);
                    break;
                case "VALRULES":
                    // Semicolons are stripped from both ends, then whitespace. A brace pair
                    // holding one to four spaces becomes {}. For example ";a{ }b;" becomes "a{}b".
                    obj_content = obj_content.TrimStart(';').TrimEnd(';').Trim().Replace("{ }", "{}").Replace("{  }", "{}").Replace("{   }", "{}").Replace("{    }", "{}");
                    if (obj_content.IndexOfAny("'\"".ToCharArray()) >= 0)
                    {
                        throw new Exception("输入的值域含有非法字符。");
                    }
                    if (obj_content == "")
                    {
                        sqlExcue = "VALRULES = null";
                    }
                    else
                    {
                        sqlExcue = string.Format("VALRULES = '{0}'", obj_content);
                    }
                    break;
                case "COLEXP":
                    if (obj_content == "")
                    {
                        sqlExcue = "COLEXP = null";
                    }
                    else
                    {
                        // A formula may contain single quotes. They are doubled here instead of
                        // rejected.
                        sqlExcue = string.Format("COLEXP = '{0}'", obj_content.Replace("'", "''"));
                    }
                    break;
                case "ORDERID":
                    // The order id must parse as an integer. No range is enforced, so negative
                    // values are stored as given.
                    if (!(int.TryParse(obj_content, out orderid)))
                    {
                        throw new Exception("请输入有效显示顺序。");
                    }

                    sqlExcue = string.Format("ORDERID = {0}", orderid);
                    break;
                default:
                    // Any key not listed above is refused, and the message names it.
                    throw new Exception(string.Format("字段 {0} 不可更新。", docommand));
            }

            sqlExcue = string.Format(
                "update {0} set {1} where upper(tablename) = '{2}' and upper(columnname) = '{3}'",
                (xbizType == 0) ? "eng_xbiztablecolumn" : "eng_bizcolumn", sqlExcue, xbizName, modcolname.ToUpper()
            );
            _dbHelper.ExecuteNonQuery(sqlExcue);
        }
        catch (System.Threading.ThreadAbortException tae)
        {
        }
        catch (Exception ex)
        {
            NewAssistant.Alert(this, ex.Message);
        }

        bindcols();
    }

    /// <summary>
    /// Sets one 0/1 flag column. dicColName always comes from the fixed literals in Page_Load.
    /// fieldArg "0" stores 0, and any other non-empty value stores 1, so "true" and "2" both store
    /// 1.
    /// </summary>
    private void modifycol_bool(string dicColName)
    {
        try
        {
            string modcolname = (Request.Form["modcolname"] + "").Replace("'", "''");
            string obj_content = Request.Form["fieldArg"] + "";

            if (modcolname == "" || obj_content == "")
            {
                throw new Exception("未取到所需参数。");
            }

            if (obj_content != "0")
            {
                obj_content = "1";
            }

            string sqlExcue = string.Format(
                "update {0} set {1} = {2} where upper(tablename) = '{3}' and upper(columnname) = '{4}'",
                (xbizType == 0) ? "eng_xbiztablecolumn" : "eng_bizcolumn", dicColName, obj_content, xbizName, modcolname.ToUpper());
            _dbHelper.ExecuteNonQuery(sqlExcue);
        }
        catch (System.Threading.ThreadAbortException tae)
        {
        }
        catch (Exception ex)
        {
            NewAssistant.Alert(this, ex.Message);
        }

        bindcols();
    }

    /// <summary>
    /// Deletes only the metadata row of the column named in fieldArg. The physical table is not
    /// changed, so lnkbtnReset_Click will add a row again for a stored column that still exists.
    /// Renumbering follows even when the delete fails.
    /// </summary>
    private void delcol()
    {
        try
        {
            string obj_content = (Request.Form["fieldArg"] + "").Replace("'", "''");
            if (obj_content == "")
            {
                throw new Exception("未取到所需参数。");
            }

            string sqlExcue = string.Format("delete from {0} where upper(tablename) = '{1}' and upper(columnname) = '{2}'",
                (xbizType == 0) ? "eng_xbiztablecolumn" : "eng_bizcolumn", xbizName, obj_content.ToUpper());
            _dbHelper.ExecuteNonQuery(sqlExcue);
        }
        catch (System.Threading.ThreadAbortException tae)
        {
        }
        catch (Exception ex)
        {
            NewAssistant.Alert(this, ex.Message);
        }

        resetcolorders();
    }
}
