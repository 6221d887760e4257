/*
 * Shows and edits the column metadata of one business table: its rows come from
 * eng_xbiztablecolumn when the type query value is 0, and from eng_bizcolumn when it is 10.
 * Page_Load checks the user, the query string and the form-design right, and sets xbizType and
 * xbizName, which every later query uses. A first request renders the grid into dsHtmlString
 * through bindcols and GetRenderHtml. A postback dispatches on the posted fieldCmd value to one
 * handler, which runs one update, delete or reorder and then rebuilds the grid. The two click
 * handlers add a calculated column, or sync the metadata with the physical table schema, and also
 * rebuild the grid at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using norviNia.Core;
using norviNia.Core.Utilities;
using norviNia.Core.Database;
using norviNia.Web.Common;
using norviNia.Utility;
using System.Text.RegularExpressions;

using norviNia.EConsole.Common;
using System.Threading;

public partial class DepAdmin_BusinessPlan_Catalog_tbcols : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    #region 成员。

    /// <summary>
    /// One helper per page instance; every query in this request goes through it.
    /// </summary>
    DatabaseHelper _dbHelper = new DatabaseHelper();
    /// <summary>
    /// Only 0 or 10 get past Page_Load. 0 selects eng_xbiztablecolumn and any other value selects
    /// eng_bizcolumn in every statement below.
    /// </summary>
    protected int xbizType;
    /// <summary>
    /// Trimmed and upper-cased in Page_Load, so it can be compared directly with upper(tablename)
    /// in the queries.
    /// </summary>
    protected string xbizName;
    /// <summary>
    /// Taken from the query string. GetRenderHtml declares a local with the same name, so per-row
    /// values never touch this field.
    /// </summary>
    protected string cnname;
    /// <summary>
    /// Holds the finished table markup from GetRenderHtml; it stays null when bindcols fails.
    /// </summary>
    protected string dsHtmlString;

    /// <summary>
    /// Physical schema of the table, looked up by columnname, with IsKey, PresumedECODataType,
    /// NumericPrecision, NumericScale and ColumnSize read from its rows. GetRenderHtml loads it
    /// lazily; the click handlers reload it before comparing.
    /// </summary>
    private DataTable schema;

    #endregion

    #region 控制器方法。

    protected void Page_Load(object sender, EventArgs e)
    {
        // Expiring now with no-cache makes each load show the metadata as it stands after the last
        // edit.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        // A non-positive user id means no signed-in user, so an error replaces the response and
        // nothing else runs.
        if (NewAssistant.CurrentUserOID <= 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, null);
            return;
        }

        // The type must be numeric; the allowed values are checked a few lines below.
        if (!int.TryParse(Request.QueryString["type"], out xbizType))
        {
            NewAssistant.ClearResponseAndShowError(Response, null);
            return;
        }
        // Appending an empty string turns a missing parameter into "" rather than null, so Trim
        // and ToUpper are safe to call.
        xbizName = Request.QueryString["name"] + "";
        xbizName = xbizName.Trim().ToUpper();
        cnname = Request.QueryString["cnname"] + "";
        // Rejects any type other than 0 or 10, an empty name, and a name containing a single
        // quote, because the name goes between quotes in the SQL built below.
        if ((xbizType != 0 && xbizType != 10) || xbizName == "" || xbizName.IndexOf('\'') >= 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, null);
            return;
        }

        // 检查权限。
        if (!NewAssistant.IsCurrentUserHasRight("表单设计权"))
        {
            NewAssistant.ClearResponseAndShowError(Response, "拒绝访问。");
            return;
        }

        // Only the first request renders directly. Postbacks from the client scripts set fieldCmd;
        // an empty or unknown command matches no branch here, and the click handlers bind the grid
        // themselves.
        if (!IsPostBack)
        {
            bindcols();
        }
        else
        {
            // The modifycol and checkxxx commands carry a field name after their prefix, so they
            // are matched with StartsWith; the other commands must match exactly.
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
    /// Loads the metadata rows ordered by orderid. That ordering decides which rows get which
    /// reorder arrows in GetRenderHtml.
    /// </summary>
    private void bindcols()
    {
        try
        {
            // The metadata table is chosen by xbizType, and the rows are matched on the
            // upper-cased table name.
            string cmd = string.Format("select * from {0} where upper(tablename) = '{1}' order by orderid", xbizType == 0 ? "eng_xbiztablecolumn" : "eng_bizcolumn", xbizName);
            DataSet ds = _dbHelper.ExecuteDataSet(cmd);
            dsHtmlString = GetRenderHtml(ds.Tables[0]);
        }
        catch (ThreadAbortException) { }
        catch (Exception ex)
        {
            NewAssistant.ClearResponseAndShowError(Response, ex.Message);
        }
    }


    /// <summary>
    /// Builds a header row and then one row per metadata record. Each row must emit exactly as many
    /// cells as the header has: 14, or 15 when the average column is on. Every branch below pads
    /// with blank cells to keep that count.
    /// </summary>
    private string GetRenderHtml(DataTable dataTable)
    {
        // The schema is fetched at most once per request, unless a click handler has already
        // reloaded it.
        if (schema == null)
        {
            schema = _dbHelper.GetSchemaTableWithECODataType(xbizName, true); 
        }

        // Reads the pvShowAvgCol setting, default false. It switches the average column on in both
        // the header and every row, so the two stay aligned.
        bool _ShowAvgCol = norviNia.EConsole.Common.Utility.ParseNorviNiaWebCfgBool("pvShowAvgCol", false);

        string html = "";

        html += "<table class=\"dsTable\" border=\"0\" cellpadding=\"4\" cellspacing=\"0\">";
        html += "<tr class=\"dsRowHead\">";
        html += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "字段名称");
        html += string.Format("<td class=\"dsCellHead\" style=\"width: 60px;\" nowrap>{0}</td>", "数据类型");
        html += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "中文名称");
        html += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "数据格式");
        html += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "数据来源");
        html += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "默认值");
        html += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "值域");
        html += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "计算公式");
        html += string.Format("<td class=\"dsCellHead\" style=\"width: 40px;\" nowrap>{0}</td>", "流程项");
        html += string.Format("<td class=\"dsCellHead\" style=\"width: 40px;\" nowrap>{0}</td>", "多行");
        html += string.Format("<td class=\"dsCellHead\" style=\"width: 40px;\" nowrap>{0}</td>", "合计");
        if (_ShowAvgCol)
        {
            html += string.Format("<td class=\"dsCellHead\" style=\"width: 40px;\" nowrap>{0}</td>", "平均");
        }
        html += string.Format("<td class=\"dsCellHead\" style=\"width: 40px;\" nowrap>{0}</td>", "隐藏");
        // The order header is a link to the client function onresetcolorders rather than plain
        // text.
        html += string.Format("<td class=\"dsCellHead\" style=\"width: 60px;\" nowrap>{0}</td>", "<a href=\"javascript:onresetcolorders();\" title=\"点击重置显示顺序\" >显示顺序</a>");
        html += string.Format("<td class=\"dsCellHead\" style=\"width: 20px;\" nowrap>{0}</td>", "&nbsp;");

        html += "</tr>";

        // In every cell template, {0} receives rowalt, so a cell's class is either dsCell or
        // dsCellAlt.
        string cellTemplate = "<td class=\"dsCell{0}\">{1}</td>";
        string cellTemplate1 = "<td class=\"dsCell{0}\" nowrap>{1}</td>";
        string cellTemplateWithTitle = "<td class=\"dsCell{0}\" title=\"{2}\">{1}</td>";
        // The enabled checkboxes pass the flag column name and the metadata column name to
        // onxxxcheckclicked. The disabled variants below take no arguments and only show the
        // stored value.
        string checkedCheckBoxCellTemplate = "<td class=\"dsCell{0}\"><input type=\"checkbox\" class=\"chkorrdbox\" onclick=\"onxxxcheckclicked('{1}', '{2}')\" checked/></td>";
        string unCheckedCheckBoxCellTemplate = "<td class=\"dsCell{0}\"><input type=\"checkbox\" class=\"chkorrdbox\" onclick=\"onxxxcheckclicked('{1}', '{2}')\"/></td>";
        string checkedDisabledCheckBoxCellTemplate = "<td class=\"dsCell{0}\"><input type=\"checkbox\" checked disabled/></td>";
        string unCheckedDisabledCheckBoxCellTemplate = "<td class=\"dsCell{0}\"><input type=\"checkbox\" disabled/></td>";
        string orderBtnLayoutTemplate = "<div style=\"float: {0}; overflow: hidden;\">{1}</div>";
        string orderUpTemplate = "<a href=\"javascript:onchangecolorder('{0}', 1);\" title=\"上移\" ><img src=\"../../../Images/arrowup.gif\" style=\"border: 0px; cursor: hand;\" /></a>";
        string orderDownTemplate = "<a href=\"javascript:onchangecolorder('{0}', 0);\" title=\"下移\" ><img src=\"../../../Images/arrowdown.gif\" style=\"border: 0px; cursor: hand;\" /></a>";

        // Arguments: column name, metadata field, label, current value escaped for the href, and
        // display text. The _q variant differs only in passing 1 instead of 0 as the fourth script
        // argument.
        string linkBtnTemplate = "<td class=\"dsCell{0}\"><a href=\"javascript:onmodifycol('{1}', '{2}', '{3}', 0, '{4}');\" title=\"点击修改\" >{5}</a></td>";
        string linkBtnTemplate_q = "<td class=\"dsCell{0}\"><a href=\"javascript:onmodifycol('{1}', '{2}', '{3}', 1, '{4}');\" title=\"点击修改\" >{5}</a></td>";
        // Bare link with no cell around it, used inside the order cell next to the arrow buttons.
        string linkBtnTemplate_i = "<a href=\"javascript:onmodifycol('{0}', '{1}', '{2}', 0, '{3}');\" title=\"点击修改\" >{4}</a>";

        string delButtonTemplate = "<img src=\"../../../Images/delet.gif\" alt=\"删除\" title=\"删除\" style=\"cursor: hand;\" onclick=\"delit('{0}', '{1}')\" />";

        // The anchor id includes the column name, giving each row's source link a distinct id.
        string refTblLinkBtnTemplate = "<a id=\"_refs_lnk_{1}\" href=\"javascript:onmodifysource('{0}', '{1}');\" title=\"点击修改\" >{2}</a>";

        // Built-in columns are shown greyed out. Their source, default, value-range and flag cells
        // are left blank.
        List<string> allBizDataRowBuildInColumns = NewAssistant.xbizDataBuildInCols;
        for (int i = 0; i < dataTable.Rows.Count; i++)
        {
            string rowalt = "";
            // Odd rows get the Alt suffix. For example, i = 1 gives the classes dsRowAlt and
            // dsCellAlt, and i = 2 gives dsRow and dsCell.
            if (i % 2 != 0)
            {
                rowalt = "Alt";
            }
            html += string.Format("<tr class=\"dsRow{0}\" onmouseover=\"currentClassName=this.className;this.className='dsRowMouseOver';\" onmouseout=\"this.className=currentClassName;\">", rowalt);

            DataRow dr = dataTable.Rows[i];

            string colname = dr["columnname"].ToString().ToUpper();
            string cnname = dr["cnname"].ToString();
            string dataformat = dr["dataformat"].ToString();
            string colexp = dr["colexp"].ToString();
            int orderid = Convert.ToInt32(dr["orderid"]);
            int hidecol = Convert.ToInt32(dr["hidecol"]);
            int sumcol = Convert.ToInt32(dr["sumcol"]);
            int avgcol = Convert.ToInt32(dr["avgcol"]);
            int multiline = Convert.ToInt32(dr["multiline"]);
            string defval = dr["defval"].ToString().Trim();
            string valrules = dr["valrules"].ToString().Trim();

            int isbzitem = Convert.ToInt32(dr["isbzitem"]);
            string refTblName = dr["reftable"].ToString().Trim().ToUpper();
            string refTblColName = dr["refcolumn"].ToString().Trim();
            // Only a stored 1 counts as true. It picks the DEFVAL1 or DEFVAL0 token used in the
            // default-value link.
            bool selvalonly = Convert.ToInt32(dr["selvalonly"]) == 1;
            /* [数据来源列] */
            string refSource = "";
            // Dictionary-backed columns show the dictionary name from the parsed reference plus a
            // filter description. When the filter names another column, that column's Chinese name
            // is used if it is in this table's metadata; otherwise the upper-cased column name is
            // used.
            if (refTblName == "CON_DICITEMS")
            {
                refColInfo colInfo = NewAssistant.parseRefCol(refTblColName, refTblName);
                refTblColName = colInfo.refcol;
                refSource = string.Format("码表【{0}】", refTblColName);
                string filterValue = "";
                if (colInfo.filterType == refColFilterType.OtherCol)
                {
                    DataRow[] relaColRows = dataTable.Select(string.Format("columnname='{0}'", colInfo.filterValue.ToUpper()));
                    if (relaColRows.Length == 0)
                        filterValue = colInfo.filterValue.ToUpper();
                    else
                        filterValue = relaColRows[0]["cnname"].ToString();
                }
                refSource += colInfo.getFilterDesc(refTblName, filterValue);
            }
            else if (refTblName == "SYSTEM")
            {
                refColInfo colInfo = NewAssistant.parseRefCol(refTblColName, refTblName);
                refTblColName = colInfo.refcol;
                refTblColName = refTblColName.ToUpper();
                if (refTblColName == "USERNAME")
                {
                    refSource = "系统数据【用户姓名】";
                }
                else if (refTblColName == "DEPTNAME")
                {
                    refSource = "系统数据【组织机构名称】";
                }
                else if (refTblColName == "DEPTPATH")
                {
                    refSource = "系统数据【组织机构完整名称】";
                }
                else if (refTblColName == "USEROID")
                {
                    refSource = "系统数据【用户标识】";
                }
                else if (refTblColName == "DEPTOID")
                {
                    refSource = "系统数据【组织机构标识】";
                }
                else if (refTblColName == "L2DEPTNAME")
                {
                    refSource = "系统数据【二级组织机构名称】";
                }
                else if (refTblColName == "L2DEPTOID")
                {
                    refSource = "系统数据【二级组织机构标识】";
                }
                string filterValue = "";
                if (colInfo.filterType == refColFilterType.OtherCol)
                {
                    DataRow[] relaColRows = dataTable.Select(string.Format("columnname='{0}'", colInfo.filterValue.ToUpper()));
                    if (relaColRows.Length == 0)
                        filterValue = colInfo.filterValue.ToUpper();
                    else
                        filterValue = relaColRows[0]["cnname"].ToString();
                }
                refSource += colInfo.getFilterDesc(refTblName, filterValue);
            }
            else if (refTblName == "SPECIFIEDITEMS")
            {
                refSource = refTblColName;
            }
            else if (refTblName != "")
            {
                refColInfo colInfo = NewAssistant.parseRefCol(refTblColName, refTblName);
                refTblColName = colInfo.refcol;
                refTblColName = refTblColName.ToUpper();
                string showTblName = refTblName;
                string showColName = refTblColName.ToUpper();
                object oResult = _dbHelper.ExecuteScalar(string.Format(
                    "select CNNAME from {0} where upper(TABLENAME) = '{1}'",
                    refTblName.StartsWith("MISBZ_") ? "MIS_TB" : (refTblName.StartsWith("BIZ_") ? "eng_biztable" : "eng_xbiztable"),
                    refTblName
                    ));
                // When no catalog row matches, the raw table name stays as the display name.
                if (oResult != null)
                {
                    showTblName = oResult.ToString();
                }
                oResult = _dbHelper.ExecuteScalar(string.Format(
                    "select CNNAME from {0} where upper(TABLENAME) = '{1}' and upper(COLUMNNAME) = '{2}'",
                    refTblName.StartsWith("MISBZ_") ? "MIS_TBCOL" : (refTblName.StartsWith("BIZ_") ? "eng_bizcolumn" : "eng_xbiztablecolumn"),
                    refTblName,
                    refTblColName
                    ));
                if (oResult != null)
                {
                    showColName = oResult.ToString();    
                }
                // If either looked-up name is empty, the display falls back to the raw
                // TABLE.COLUMN pair rather than showing a half-translated one.
                if (showTblName != "" && showColName != "")
                {
                    refSource = string.Format("{0}.{1}", showTblName, showColName);
                }
                else
                {
                    refSource = string.Format("{0}.{1}", refTblName, refTblColName);
                }
                refSource += colInfo.getFilterDesc(refTblName, "");
            }
            DataRow schemaRow = null;
            // Matches on the upper-cased name. schemaRow stays null for metadata rows with no
            // physical column, such as calculated EXPCOL_ columns.
            DataRow[] rows = schema.Select(string.Format("columnname = '{0}'", colname));
            if (rows.Length > 0)
            {
                schemaRow = rows[0];
            }
            string xcolname = colname;
            // IsKey is compared as text, so only a value whose string form is "true" (any case)
            // marks the column as a key.
            if (schemaRow != null && schemaRow["IsKey"].ToString().ToLower() == "true")
            {
                xcolname += "(主键)";
            }

            // Ordinary columns show their name plainly. Built-in and calculated columns are shown
            // in grey, with a tooltip naming their kind.
            if (colexp == "")
            {
                if (allBizDataRowBuildInColumns.Contains(colname))
                {
                    html += string.Format(cellTemplateWithTitle, rowalt, string.Format("<span style=\"color: gray;\">{0}</span>", xcolname), "内置字段");
                }
                else
                {
                    html += string.Format(cellTemplate, rowalt, xcolname);
                }
            }
            else
            {
                html += string.Format(cellTemplateWithTitle, rowalt, string.Format("<span style=\"color: gray;\">{0}</span>", xcolname), "计算字段");
            }

            // With no schema row or a null type, the type stays Unknown and the type cell is
            // blank. A non-Unknown type therefore implies that schemaRow is not null, which the
            // numeric and string branches depend on.
            norviNiaDataType colDataType = norviNiaDataType.Unknown;
            if (schemaRow != null && schemaRow["PresumedECODataType"] != DBNull.Value)
                colDataType = (norviNiaDataType)schemaRow["PresumedECODataType"];

            if (colexp == "")
            {
                if (colDataType == norviNiaDataType.Numeric)
                {
                    // Built-in numeric columns show only the type word. Others add precision and
                    // scale, for example (18,2) when NumericPrecision is 18 and NumericScale is 2.
                    html += string.Format(cellTemplate1, rowalt, allBizDataRowBuildInColumns.Contains(colname) ? "数值" : string.Format("数值({0},{1})", schemaRow["NumericPrecision"], schemaRow["NumericScale"]));
                }
                else if (colDataType == norviNiaDataType.String)
                {
                    html += string.Format(cellTemplate1, rowalt, allBizDataRowBuildInColumns.Contains(colname) ? "字符" : string.Format("字符({0})", schemaRow["ColumnSize"]));
                }
                else if (colDataType == norviNiaDataType.DateTime)
                {
                    html += string.Format(cellTemplate1, rowalt, "日期/时间");
                }
                else
                {
                    html += string.Format(cellTemplate1, rowalt, "&nbsp;");
                }
            }
            else
            {
                html += string.Format(cellTemplate1, rowalt, "<span style=\"color: gray;\">(计算)</span>");
            }

            // The stored value goes into the href through ReplaceQuotsForHrefText so that quotes
            // cannot end the script string early.
            html += string.Format(linkBtnTemplate, rowalt, colname, "CNNAME", "中文名称", NewAssistant.ReplaceQuotsForHrefText(cnname), cnname);
            html += string.Format(linkBtnTemplate_q, rowalt, colname, "DATAFORMAT", "数据格式", NewAssistant.ReplaceQuotsForHrefText(dataformat), dataformat == "" ? "(设置)" : NewAssistant.ReplaceForInnerText(dataformat));
            // Source, default value and value range are editable only for ordinary columns.
            // Calculated and built-in columns get three blank cells so the columns stay aligned.
            if (colexp == "" && (!allBizDataRowBuildInColumns.Contains(colname)))
            {
                html += string.Format(cellTemplate, rowalt, string.Format(refTblLinkBtnTemplate, xbizName, colname, refSource == "" ? "(设置)" : NewAssistant.ReplaceForInnerText(refSource)));
                // The default-value token tells the client which selvalonly state to show.
                // modifycol reads the flag back from the last character of the posted value, not
                // from this token.
                html += string.Format(linkBtnTemplate, rowalt, colname, selvalonly ? "DEFVAL1" : "DEFVAL0", "默认值", NewAssistant.ReplaceQuotsForHrefText(defval), defval == "" ? "(设置)" : NewAssistant.ReplaceForInnerText(defval));
                html += string.Format(linkBtnTemplate, rowalt, colname, "VALRULES", "值域", NewAssistant.ReplaceQuotsForHrefText(valrules), valrules == "" ? "(设置)" : NewAssistant.ReplaceForInnerText(valrules));
            }
            else
            {
                html += string.Format(cellTemplate, rowalt, "&nbsp;");
                html += string.Format(cellTemplate, rowalt, "&nbsp;");
                html += string.Format(cellTemplate, rowalt, "&nbsp;");
            }
            
            // Only calculated columns have a formula cell. The placeholder written by
            // lnkbtnAddCalc is shown in red until it is replaced.
            if (colexp == "")
            {
                html += string.Format(cellTemplate, rowalt, "&nbsp;");
            }
            else
            {
                html += string.Format(linkBtnTemplate, rowalt, colname, "COLEXP", "计算公式", NewAssistant.ReplaceQuotsForHrefText(colexp), colexp == "(请设置)" ? "<span style=\"color: red;\">(请设置)</span>" : NewAssistant.ReplaceForInnerText(colexp));
            }
            // Built-in columns get three blanks in place of the process-item, multi-line and sum
            // checkboxes.
            if (allBizDataRowBuildInColumns.Contains(colname))
            {
                html += string.Format(cellTemplate, rowalt, "&nbsp;");
                html += string.Format(cellTemplate, rowalt, "&nbsp;");
                html += string.Format(cellTemplate, rowalt, "&nbsp;");
            }
            else
            {
                if (colexp == "")
                {
                    // The process-item flag can be edited only on non-calculated columns.
                    // Calculated columns show it disabled.
                    html += string.Format(isbzitem == 0 ? unCheckedCheckBoxCellTemplate : checkedCheckBoxCellTemplate, rowalt, "ISBZITEM", colname);
                }
                else 
                {
                    html += string.Format(isbzitem == 0 ? unCheckedDisabledCheckBoxCellTemplate : checkedDisabledCheckBoxCellTemplate, rowalt);
                }
                // Multi-line applies only to non-calculated string columns. Every other column
                // shows the stored value in a disabled box.
                if (colDataType == norviNiaDataType.String && colexp == "")
                {
                    html += string.Format(multiline == 0 ? unCheckedCheckBoxCellTemplate : checkedCheckBoxCellTemplate, rowalt, "MULTILINE", colname);
                }
                else
                {
                    html += string.Format(multiline == 0 ? unCheckedDisabledCheckBoxCellTemplate : checkedDisabledCheckBoxCellTemplate, rowalt);
                }
                // Sum can be edited for numeric columns and for any calculated column, whatever
                // its type.
                if (colDataType == norviNiaDataType.Numeric || colexp != "")
                {
                    html += string.Format(sumcol == 0 ? unCheckedCheckBoxCellTemplate : checkedCheckBoxCellTemplate, rowalt, "SUMCOL", colname);
                }
                else
                {
                    html += string.Format(sumcol == 0 ? unCheckedDisabledCheckBoxCellTemplate : checkedDisabledCheckBoxCellTemplate, rowalt);
                }
            }
            // Average follows the same rules as sum, with a blank cell for built-in columns. It is
            // emitted only when the header also has the column.
            if (_ShowAvgCol)
            {

                if (allBizDataRowBuildInColumns.Contains(colname))
                {
                    html += string.Format(cellTemplate, rowalt, "&nbsp;");
                }
                else if (colDataType == norviNiaDataType.Numeric || colexp != "")
                {
                    html += string.Format(avgcol == 0 ? unCheckedCheckBoxCellTemplate : checkedCheckBoxCellTemplate, rowalt, "AVGCOL", colname);
                }
                else
                {
                    html += string.Format(avgcol == 0 ? unCheckedDisabledCheckBoxCellTemplate : checkedDisabledCheckBoxCellTemplate, rowalt);
                }
            }
            // Hide can be edited on every row, including built-in and calculated columns.
            html += string.Format(hidecol == 0 ? unCheckedCheckBoxCellTemplate : checkedCheckBoxCellTemplate, rowalt, "HIDECOL", colname);

            // With several rows, the first gets only a down arrow, the last only an up arrow, and
            // middle rows get both. Because rows are rendered in orderid order, the first row
            // can't move up and the last can't move down. A single row gets just the editable
            // number.
            if (dataTable.Rows.Count > 1)
            {
                if (i == 0)
                {
                    html += string.Format(cellTemplate, rowalt, string.Format(orderBtnLayoutTemplate, "left", string.Format(linkBtnTemplate_i, colname, "ORDERID", "显示顺序", orderid, orderid))
                        + string.Format(orderBtnLayoutTemplate, "right", string.Format(orderDownTemplate, colname)));
                }
                else if (i == dataTable.Rows.Count - 1)
                {
                    html += string.Format(cellTemplate, rowalt, string.Format(orderBtnLayoutTemplate, "left", string.Format(linkBtnTemplate_i, colname, "ORDERID", "显示顺序", orderid, orderid))
                        + string.Format(orderBtnLayoutTemplate, "right", string.Format(orderUpTemplate, colname)));
                }
                else
                {
                    html += string.Format(cellTemplate, rowalt, string.Format(orderBtnLayoutTemplate, "left", string.Format(linkBtnTemplate_i, colname, "ORDERID", "显示顺序", orderid, orderid))
                        + string.Format(orderBtnLayoutTemplate, "right", string.Format(orderUpTemplate, colname) + string.Format(orderDownTemplate, colname)));
                }
            }
            else
            {
                html += string.Format(linkBtnTemplate, rowalt, colname, "ORDERID", "显示顺序", orderid, orderid);
            }
            // The delete icon passes both the column name and the Chinese name to the client delit
            // function.
            html += string.Format(cellTemplate, rowalt, string.Format(delButtonTemplate, colname, cnname));

            html += "</tr>";
        }

        html += "</table>";

        return html;
    }
    #endregion

    #region 事件响应方法。

    /// <summary>
    /// Adds a calculated column whose Chinese name comes from fieldArg. The name must be non-empty
    /// and contain none of the listed punctuation or spaces. Any failure becomes an alert, and the
    /// grid is rebuilt either way.
    /// </summary>
    protected void lnkbtnAddCalc_Click(object sender, EventArgs e)
    {
        try
        {
            string colCnname = Request.Form["fieldArg"] + "";
            colCnname = colCnname.Trim();
            if (colCnname == "")
            {
                throw new Exception("中文名称不能为空。");
            }
            if (colCnname.IndexOfAny(" ~`!@#$%^&*+=[]{}|\\:;\"'<>,.?/".ToCharArray()) >= 0)
            {
                throw new Exception("输入的中文名称含有非法字符。");
            }

            // The schema is reloaded so the generated name can be checked against the physical
            // columns as well as the metadata rows.
            schema = _dbHelper.GetSchemaTableWithECODataType(xbizName, true);
            DataSet ds = _dbHelper.ExecuteDataSet(string.Format("select columnname from {0} where upper(tablename) = '{1}'", xbizType == 0 ? "eng_xbiztablecolumn" : "eng_bizcolumn", xbizName));

            // Tries EXPCOL_1, EXPCOL_2 and so on until a name is free in both sets. For example,
            // if EXPCOL_1 and EXPCOL_2 exist, the loop tries 1, then 2 (_e becomes 3), then stops
            // at EXPCOL_3.
            string colName = "EXPCOL_1";
            int _e = 2;
            while (true)
            {
                if (schema.Select(string.Format("columnname = '{0}'", colName)).Length == 0
                    && ds.Tables[0].Select(string.Format("columnname = '{0}'", colName)).Length == 0
                    )
                    break;
                colName = string.Format("EXPCOL_{0}", _e++);
            }

            // ORDERID is the current row count plus one, so with 5 rows the new column gets 6 and
            // sorts at or near the end. The non-empty COLEXP placeholder is what makes
            // GetRenderHtml treat the row as calculated.
            string cmd = string.Format("insert into {0} (TABLENAME, COLUMNNAME, CNNAME, ORDERID, HIDECOL, COLVALTYPE, COLEXP, SUMCOL, SELVALONLY, MULTILINE)"
                + "values ('{1}', '{2}', '{3}', {4}, 0, 0, '(请设置)', 0, 1, 0)",
                xbizType == 0 ? "eng_xbiztablecolumn" : "eng_bizcolumn",
                xbizName,
                colName,
                colCnname,
                ds.Tables[0].Rows.Count + 1);

            _dbHelper.ExecuteNonQuery(cmd);
        }
        catch (Exception ex)
        {
            NewAssistant.Alert(this, ex.Message);
        }

        bindcols();
    }
    /// <summary>
    /// Syncs the metadata with the physical schema in three passes. First, deletes are queued for
    /// non-calculated rows whose column is gone, unless a report template still uses that column.
    /// Second, rows are added for physical columns that have no metadata, except built-ins. Third,
    /// rows are added for the queryable built-in columns that exist physically. Inserts are written
    /// first, then the deletes.
    /// </summary>
    protected void lnkbtnReset_Click(object sender, EventArgs e)
    {
        DbConnection conn = null;
        try
        {
            // The report-template usage map is built before any write, so a column still in use
            // stops the whole sync before anything changes.
            Dictionary<string, List<string>> rptUsedCols = getBizRptTempUsedCols();
            schema = _dbHelper.GetSchemaTableWithECODataType(xbizName, true);

            conn = _dbHelper.CreateConnection();
            conn.Open();

            DbCommand cmd = conn.CreateCommand();

            cmd.CommandText = string.Format("select * from {0} where upper(tablename) = '{1}'", xbizType == 0 ? "eng_xbiztablecolumn" : "eng_bizcolumn", xbizName);

            DbDataAdapter adt = _dbHelper.GetDataAdapter(cmd);
            // A command builder is requested for the adapter so that Update below can write the
            // rows added to the filled table; its return value is not kept.
            _dbHelper.GetCommandBuilder(adt);
            DataSet ds = new DataSet();
            adt.Fill(ds, xbizName);

            DataTable dataTable = ds.Tables[0];

            List<string> delCmds = new List<string>();

            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                // Calculated columns have no physical column, so they are never queued for
                // deletion.
                if (dataTable.Rows[i]["colexp"].ToString().Trim() != "")
                {
                    continue;
                }

                DataRow[] rows = schema.Select(string.Format("columnname = '{0}'", dataTable.Rows[i]["columnname"]));
                if (rows.Length == 0)
                {
                    string usedRptTempName = getBizRptTempNameUseCol(rptUsedCols, dataTable.Rows[i]["columnname"].ToString());
                    if (usedRptTempName != null)
                    {
                        // Throwing here leaves every earlier pass unwritten, because both the
                        // Update and the deletes come later in this try block.
                        throw new Exception(string.Format("同步失败：\r\n表结构里已不存在字段【{0}】，但无法删除，因统计模版【{1}】中还在使用它。\r\n请先修改该模版，移除已不存在的字段。", dataTable.Rows[i]["columnname"], usedRptTempName));
                    }

                    delCmds.Add(string.Format("delete from {0} where upper(tablename) = '{1}' and upper(columnname) = '{2}'", xbizType == 0 ? "eng_xbiztablecolumn" : "eng_bizcolumn", xbizName, dataTable.Rows[i]["columnname"].ToString().ToUpper()));
                }
            }

            List<string> bizDataAllRowBuildInCols = NewAssistant.xbizDataBuildInCols;
            // Walks the physical columns and adds a metadata row for each one that has none.
            // Built-in columns are handled separately in the third pass.
            for (int i = 0; i < schema.Rows.Count; i++)
            {
                string colname = schema.Rows[i]["columnname"].ToString().ToUpper();
                DataRow[] rows = dataTable.Select(string.Format("columnname = '{0}'", colname));
                if (rows.Length == 0 && (!bizDataAllRowBuildInCols.Contains(colname)))
                {
                    norviNiaDataType colDataType = (norviNiaDataType)schema.Rows[i]["PresumedECODataType"];

                    DataRow dr = dataTable.NewRow();
                    dr["tablename"] = xbizName;
                    dr["columnname"] = colname;
                    dr["cnname"] = colname;
                    // New physical columns get orderid 0, so they sort ahead of rows with higher
                    // orders until the orders are reset.
                    dr["orderid"] = 0;
                    dr["hidecol"] = 0;
                    dr["colvaltype"] = 0;
                    dr["selvalonly"] = 1;
                    dr["sumcol"] = 0;
                    dr["avgcol"] = 0;
                    dr["multiline"] = 0;
                    dr["TEXTBOXTYPE"] = 1;
                    dr["ISKEYCOL"] = 0;
                    dr["OPLOGKEYCOL"] = 0;
                    dr["ISBZITEM"] = 0;
                    dr["LNKOTHSAMEREFCOLS"] = 0;

                    // String columns wider than 200 characters default to multi-line. For example,
                    // ColumnSize 500 gives multiline 1, while 200 gives 0.
                    if (colDataType == norviNiaDataType.String && int.Parse(schema.Rows[i]["ColumnSize"].ToString()) > 200)
                    {
                        dr["multiline"] = 1;
                    }

                    dataTable.Rows.Add(dr);
                }
            }

            List<string> bizAllBuildInCols = NewAssistant.xbizDataQueryableBuildInCols;
            List<string> bizAllBuildInColsCNNames = NewAssistant.xbizDataQueryableBuildInColNames;
            // Only queryable built-ins that the physical table actually has are added. Their
            // Chinese names come from the parallel name list only when both lists have the same
            // length; otherwise the column name is used.
            for (int i = 0; i < bizAllBuildInCols.Count; i++)
            {
                DataRow[] rows = schema.Select(string.Format("columnname = '{0}'", bizAllBuildInCols[i]));
                if (rows.Length == 0)
                {
                    continue;
                }
                rows = dataTable.Select(string.Format("columnname = '{0}'", bizAllBuildInCols[i]));
                if (rows.Length <= 0)
                {
                    DataRow dr = dataTable.NewRow();
                    dr["tablename"] = xbizName;
                    dr["columnname"] = bizAllBuildInCols[i];
                    if (bizAllBuildInColsCNNames.Count == bizAllBuildInCols.Count)
                    {
                        dr["cnname"] = bizAllBuildInColsCNNames[i];
                    }
                    else
                    {
                        dr["cnname"] = bizAllBuildInCols[i];
                    }
                    // Rows.Count includes rows added earlier in this method, so each added
                    // built-in gets a higher order than the one before it.
                    dr["orderid"] = dataTable.Rows.Count + 1;
                    dr["hidecol"] = 0;
                    dr["colvaltype"] = 0;
                    dr["selvalonly"] = 1;
                    dr["sumcol"] = 0;
                    dr["avgcol"] = 0;
                    dr["multiline"] = 0;
                    dr["TEXTBOXTYPE"] = 1;
                    dr["ISKEYCOL"] = 0;
                    dr["OPLOGKEYCOL"] = 0;
                    dr["ISBZITEM"] = 0;
                    dr["LNKOTHSAMEREFCOLS"] = 0;
                    dataTable.Rows.Add(dr);
                }
            }

            // Rows have only been added to the filled table, never changed, so Update writes the
            // new rows as inserts.
            adt.Update(ds, xbizName);

            // The connection is closed before the deletes, which go through the helper rather than
            // this connection.
            conn.Close();

            if (delCmds.Count > 0)
            {
                // The queued deletes run only after the inserts have succeeded.
                _dbHelper.ExecuteNonQueries(delCmds.ToArray(), true);
            }
        }
        catch (ThreadAbortException) { }
        catch (Exception ex)
        {
            NewAssistant.Alert(this, ex.Message);
        }
        finally
        {
            // Closes the connection when an exception skipped the normal close above.
            if (conn != null && conn.State == ConnectionState.Open)
            {
                conn.Close();
            }
        }

        bindcols();
    }
    /// <summary>
    /// Renumbers all column orders through PublicAssistant.ModifyTableRowOrderID, passing the
    /// metadata table, the orderid column and a select ordered by orderid, with no row filter. A
    /// non-null return string is shown as an alert, and the grid is rebuilt afterwards.
    /// </summary>
    private void resetcolorders()
    {
        try
        {
            string newCmds = PublicAssistant.ModifyTableRowOrderID(xbizType == 0 ? "eng_xbiztablecolumn" : "eng_bizcolumn", "orderid", string.Format("select tablename, columnname, orderid from {0} where upper(tablename) = '{1}' order by orderid", 
xbizType == 0 ? "eng_xbiztablecolumn" : "eng_bizcolumn"
                , xbizName), null, true);

            if (newCmds != null)
            {
                NewAssistant.Alert(this, newCmds);
            }
        }    
        catch (ThreadAbortException) { }
        catch (Exception ex)
        {
            NewAssistant.Alert(this, ex.Message);
        }

        bindcols();
    }
    /// <summary>
    /// Moves one column using the same helper as resetcolorders, filtered to the posted column. The
    /// up arrow posts "1", which is passed as true; any other direction value is passed as false.
    /// </summary>
    private void changecolorder()
    {
        try
        {
            string modcolname = Request.Form["modcolname"] + "";
            string order = Request.Form["fieldArg"] + "";
            if (modcolname == "" || order == "")
            {
                throw new Exception("未取到所需参数。");
            }

            string newCmds = PublicAssistant.ModifyTableRowOrderID(xbizType == 0 ? "eng_xbiztablecolumn" : "eng_bizcolumn", "orderid", string.Format("select tablename, columnname, orderid from {0} where upper(tablename) = '{1}' order by orderid",
xbizType == 0 ? "eng_xbiztablecolumn" : "eng_bizcolumn"
                , xbizName), string.Format("columnname = '{0}'", modcolname), order == "1");

            if (newCmds != null)
            {
                NewAssistant.Alert(this, newCmds);
            }
        }
        catch (ThreadAbortException) { }
        catch (Exception ex)
        {
            NewAssistant.Alert(this, ex.Message);
        }

        bindcols();
    }
    /// <summary>
    /// Updates one metadata field of one column. The field name follows the modifycol prefix in
    /// fieldCmd, and the new value comes from fieldArg. Each case builds only the SET part, and one
    /// update statement applies it at the end. An unknown field name is rejected.
    /// </summary>
    private void modifycol()
    {
        try
        {
            string cmd = Request.Form["fieldCmd"] + "";
            cmd = cmd.TrimStart1("modifycol");
            string colname = Request.Form["modcolname"] + "";
            string val = Request.Form["fieldArg"] + "";
            val = val.Trim();
            if (colname == "" || cmd == "")
            {
                throw new Exception("未取到所需参数。");
            }

            string commandText = "";

            int orderid = 0;
            int selvalonly = 1;

            switch (cmd.ToUpper())
            {
                case "CNNAME":
                    // Chinese names must be non-empty, free of the listed characters, and unique
                    // within the table among other columns, compared case-insensitively through
                    // upper().
                    if (val == "")
                    {
                        throw new Exception("中文名称不能为空。");
                    }
                    if (val.IndexOfAny(" ~`!@#$%^&*+=[]{}|\\:;\"'<>,.?/".ToCharArray()) >= 0)
                    {
                        throw new Exception("输入的中文名称含有非法字符。");
                    }
                    string dtxb = string.Format("select columnname from {0} where upper(tablename) = '{1}' and upper(columnname) <> '{2}' and upper(cnname) = '{3}'",
                        xbizType == 0 ? "eng_xbiztablecolumn" : "eng_bizcolumn",
                        xbizName, colname.ToUpper().Replace("'", "''"), val.ToUpper());
                    if (_dbHelper.ExecuteScalar(dtxb) != null)
                    {
                        throw new Exception(string.Format("中文名称【{0}】已被使用。", val));
                    }
                    commandText = string.Format("CNNAME = '{0}'", val);
                    break;
                case "DATAFORMAT":
                    if (val.IndexOfAny("'\"".ToCharArray()) >= 0)
                    {
                        throw new Exception("输入的数据格式含有非法字符。");
                    }
                    // An empty format is stored as null rather than as an empty string.
                    if (val == "")
                    {
                        commandText = "DATAFORMAT = null";
                    }
                    else
                    {
                        commandText = string.Format("DATAFORMAT = '{0}'", val);
                    }
                    break;
                // The client appends a digit carrying the selvalonly choice, and the last
                // character is always stripped. For example, "abc0" stores DEFVAL "abc" with
                // SELVALONLY 0, and a lone "1" stores DEFVAL null with SELVALONLY 1.
                case "DEFVAL0":
                case "DEFVAL1":
                    if (val.EndsWith("0"))
                    {
                        selvalonly = 0;
                    }
                    if (val == "0" || val == "1")
                    {
                        val = "";
                    }
                    else
                    {
                        val = val.Substring(0, val.Length - 1);
                    }
                    if (val.IndexOfAny("'\"".ToCharArray()) >= 0)
                    {
                        throw new Exception("输入的默认值含有非法字符。");
                    }
                    if (val == "")
                    {
                        commandText = "DEFVAL = null";
                    }
                    else
                    {
                        commandText = string.Format("DEFVAL = '{0}'", val);
                    }
                    commandText += string.Format(", SELVALONLY = {0}", selvalonly);
                    break;
                case "VALRULES":
                    // Trims leading and trailing semicolons and spaces, and collapses braces
                    // holding one to four spaces into {}. For example, ";a;{  };" becomes "a;{}".
                    val = val.TrimStart(';').TrimEnd(';').Trim().Replace("{ }", "{}").Replace("{  }", "{}").Replace("{   }", "{}").Replace("{    }", "{}");
                    if (val.IndexOfAny("'\"".ToCharArray()) >= 0)
                    {
                        throw new Exception("输入的值域含有非法字符。");
                    }
                    if (val == "")
                    {
                        commandText = "VALRULES = null";
                    }
                    else
                    {
                        commandText = string.Format("VALRULES = '{0}'", val);
                    }
                    break;
                case "COLEXP":
                    // Clearing the formula stores null. On the next render that row counts as an
                    // ordinary column, because GetRenderHtml tests colexp against "".
                    if (val == "")
                    {
                        commandText = "COLEXP = null";
                    }
                    else
                    {
                        // Unlike the other text fields, formula quotes are doubled rather than
                        // rejected, so formulas may contain them.
                        commandText = string.Format("COLEXP = '{0}'", val.Replace("'", "''"));
                    }
                    break;
                case "ORDERID":
                    // The order must parse as an integer. Negative values and duplicates are
                    // accepted here.
                    if (!int.TryParse(val, out orderid))
                    {
                        throw new Exception("请输入有效显示顺序。");
                    }
                    commandText = string.Format("ORDERID = {0}", orderid);
                    break;
                default:
                    throw new Exception(string.Format("字段 {0} 不可更新。", cmd));
            }
            // The column name is upper-cased and its quotes are doubled before it goes into the
            // WHERE clause.
            commandText = string.Format("update {0} set {1} where upper(tablename) = '{2}' and upper(columnname) = '{3}'",
                xbizType == 0 ? "eng_xbiztablecolumn" : "eng_bizcolumn"
                , commandText, xbizName, colname.ToUpper().Replace("'", "''"));
            _dbHelper.ExecuteNonQuery(commandText);
        }
        catch (ThreadAbortException) { }
        catch (Exception ex)
        {
            NewAssistant.Alert(this, ex.Message);
        }

        bindcols();
    }

    /// <summary>
    /// Sets one 0/1 flag column named after the checkxxx prefix. The name must be a plain
    /// identifier, because it is placed directly in the SET clause.
    /// </summary>
    private void modifycol_bool()
    {
        try
        {
            string dicColName = Request.Form["fieldCmd"] + "";
            dicColName = dicColName.TrimStart1("checkxxx");
            if (string.IsNullOrEmpty(dicColName))
            {
                throw new Exception("未取到 dicColName。");
            }
            if (!Regex.IsMatch(dicColName, "^[A-Za-z_][A-Za-z0-9_]*$"))
            {
                throw new Exception("无效的 dicColName。");
            }
            string colname = Request.Form["modcolname"] + "";
            string val = Request.Form["fieldArg"] + "";
            if (colname == "" || val == "")
            {
                throw new Exception("未取到所需参数。");
            }
            // Any posted value other than "0" is stored as 1, so the flag only ever holds 0 or 1.
            if (val != "0")
            {
                val = "1";
            }

            string commandText = string.Format("update {0} set {1} = {2} where upper(tablename) = '{3}' and upper(columnname) = '{4}'",
                xbizType == 0 ? "eng_xbiztablecolumn" : "eng_bizcolumn"
                , dicColName
                , val
                ,xbizName, colname.ToUpper().Replace("'", "''"));
            _dbHelper.ExecuteNonQuery(commandText);
        }
        catch (ThreadAbortException) { }
        catch (Exception ex)
        {
            NewAssistant.Alert(this, ex.Message);
        }

        bindcols();
    }
    
    /// <summary>
    /// Deletes one column's metadata. It refuses when a report template still uses the column, or
    /// when a linked MIS table's collection mapping refers to it.
    /// </summary>
    private void delcol()
    {
        try
        {
            string colname = Request.Form["fieldArg"] + "";
            if (colname == "")
            {
                throw new Exception("未取到所需参数。");
            }

            Dictionary<string, List<string>> rptUsedCols = getBizRptTempUsedCols();
            string usedRptTempName = getBizRptTempNameUseCol(rptUsedCols, colname);
            if (usedRptTempName != null)
            {
                throw new Exception(string.Format("字段【{0}】无法删除，因统计模版【{1}】中还在使用它。\r\n请先修改该模版，并移除该字段。", colname, usedRptTempName));
            }

            DataTable dtBizTbBizTb = _dbHelper.ExecuteDataTable(string.Format(@"
                select a.MISTBNAME, b.CNNAME, a.COLMAPPING from MIS_TBBIZTB a 
                left join MIS_TB b on a.MISTBNAME=b.TABLENAME 
                where upper(a.BIZTBNAME) = '{0}'
                ", xbizName));
            if (dtBizTbBizTb.Rows.Count > 0)
            {
                string xColMapping;
                foreach (DataRow dr in dtBizTbBizTb.Rows)
                {
                    xColMapping = dr["COLMAPPING"].ToString().Trim();
                    // The mapping is upper-cased and ends with exactly one semicolon, so the last
                    // entry also matches the search for the column name followed by ";".
                    xColMapping = xColMapping.TrimEnd(';').Trim().ToUpper() + ";";
                    if (xColMapping.IndexOf(colname.ToUpper() + ";") >= 0)
                    {
                        throw new Exception(string.Format("字段【{0}】无法删除：因被MIS数据表{1}【{2}】的采集设置使用。\r\n请先修改该MIS数据表的采集设置，删除相应字段映射。", colname, dr["MISTBNAME"], dr["CNNAME"]));
                    }
                }
            }
            string commandText = string.Format("delete from {0} where upper(tablename) = '{1}' and upper(columnname) = '{2}'",
                xbizType == 0 ? "eng_xbiztablecolumn" : "eng_bizcolumn"
                , xbizName, colname.ToUpper().Replace("'", "''"));
            _dbHelper.ExecuteNonQuery(commandText);
        }
        catch (ThreadAbortException) { }
        catch (Exception ex)
        {
            NewAssistant.Alert(this, ex.Message);
        }

        // Called outside the try block, so the orders are renumbered and the grid rebuilt whether
        // or not the delete succeeded.
        resetcolorders();
    }

    /// <summary>
    /// Maps each report template NAME for this table to the upper-cased names listed in its
    /// GROUPCOLS, SUMCOLS and AVGCOLS. The comma-separated entries are not trimmed. Templates
    /// sharing a name keep only the last one's list.
    /// </summary>
    private Dictionary<string, List<string>> getBizRptTempUsedCols()
    {
        Dictionary<string, List<string>> rptUsedCols = new Dictionary<string, List<string>>();

        DataTable dt = _dbHelper.ExecuteDataTable(string.Format(
            "select * from CON_BIZRPTTEMP where upper(tablename) = '{0}' order by ORDERID",
            xbizName)
        );

        string tempName;
        foreach (DataRow dr in dt.Rows)
        {
            tempName = dr["NAME"].ToString();
            rptUsedCols[tempName] = new List<string>();
            if (dr["GROUPCOLS"].ToString() != "")
            {
                string[] groupCols = dr["GROUPCOLS"].ToString().Split(',');
                foreach (string gCol in groupCols)
                {
                    rptUsedCols[tempName].Add(gCol.ToUpper());
                }
            }
            if (dr["SUMCOLS"].ToString() != "")
            {
                string[] sumCols = dr["SUMCOLS"].ToString().Split(',');
                foreach (string sCol in sumCols)
                {
                    rptUsedCols[tempName].Add(sCol.ToUpper());
                }
            }
            if (dr["AVGCOLS"].ToString() != "")
            {
                string[] avgCols = dr["AVGCOLS"].ToString().Split(',');
                foreach (string aCol in avgCols)
                {
                    rptUsedCols[tempName].Add(aCol.ToUpper());
                }
            }
        }
        return rptUsedCols;
    }

    /// <summary>
    /// Returns the first template whose list contains the upper-cased column name, in dictionary
    /// enumeration order, or null when no template uses it.
    /// </summary>
    private string getBizRptTempNameUseCol(Dictionary<string, List<string>> rptUsedCols, string colName)
    {
        foreach (string key in rptUsedCols.Keys)
        {
            if (rptUsedCols[key].Contains(colName.ToUpper()))
            {
                return key;
            }
        }
        return null;
    }
    #endregion
}
