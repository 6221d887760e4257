/*
 * Lists the rows of a reference table named in the query string as a paged HTML table, with a
 * select link on each row, and registers client arrays that pair element ids with reference-column
 * names. On first load, Page_Load checks the query values, reads the table's schema to pick the
 * columns to show, and builds the select SQL, filter and sort order, keeping them in ViewState.
 * bindList runs the paged query and GetRenderHtml turns the rows into dsHtmlString. The show-all
 * and paging buttons post back and call bindList again with what ViewState holds, and the client
 * script is registered on every request.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;

using System.Collections.Generic;
using norviNia.Web.Common;
using norviNia.Core.Database;
using System.Text.RegularExpressions;

using norviNia.Core.Extensions;
using norviNia.Utility;
using norviNia.Core;

public partial class common_selallrefcolsval : BasePageV3
{
    /// <summary>
    /// Used for the display-name lookup and, in bindList, to choose the field argument by database
    /// type.
    /// </summary>
    private DatabaseHelper _dbHelper = new DatabaseHelper();
    private ADClass2 adclass2 = new ADClass2();
    protected string dsHtmlString;

    /// <summary>
    /// Fixed page size used by PageCount and by the paged query.
    /// </summary>
    private int pageSize = 15;

    /// <summary>
    /// Kept in ViewState so it survives postbacks; reads as "" until set.
    /// </summary>
    protected string reftbcnname
    {
        get { return this.ViewState["reftbcnname"] == null ? "" : (string)this.ViewState["reftbcnname"]; }
        set { this.ViewState["reftbcnname"] = value; }
    }
    /// <summary>
    /// These plain fields are re-read from the query string on every request, unlike the
    /// ViewState-backed properties.
    /// </summary>
    private string reftb;
    private string tbName;
    private string colName;
    private string curVal;
    private string ft;
    private string thisid;
    /// <summary>
    /// Column of the reference table that matches the element thisid, taken from the "id..." query
    /// keys on first load.
    /// </summary>
    private string refcol
    {
        get { return this.ViewState["refcol"] == null ? "" : (string)this.ViewState["refcol"]; }
        set { this.ViewState["refcol"] = value; }
    }
    /// <summary>
    /// Script text built once on first load and registered again from ViewState on each postback.
    /// </summary>
    private string idrefcoljs
    {
        get { return this.ViewState["idrefcoljs"] == null ? "" : (string)this.ViewState["idrefcoljs"]; }
        set { this.ViewState["idrefcoljs"] = value; }
    }
    /// <summary>
    /// colNames, colCNNames and colFMTs are parallel lists: the same index always refers to the
    /// same column, because they are filled together in the schema loop.
    /// </summary>
    private List<string> colNames
    {
        get { return this.ViewState["colNames"] == null ? null : (List<string>)this.ViewState["colNames"]; }
        set { this.ViewState["colNames"] = value; }
    }
    private List<string> colCNNames
    {
        get { return this.ViewState["colCNNames"] == null ? null : (List<string>)this.ViewState["colCNNames"]; }
        set { this.ViewState["colCNNames"] = value; }
    }
    private List<string> colFMTs
    {
        get { return this.ViewState["colFMTs"] == null ? null : (List<string>)this.ViewState["colFMTs"]; }
        set { this.ViewState["colFMTs"] = value; }
    }
    /// <summary>
    /// Select statement without a WHERE clause; bindList appends dataFilter unless showAll is set.
    /// </summary>
    private string dataSql
    {
        get { return this.ViewState["dataSql"] == null ? null : (string)this.ViewState["dataSql"]; }
        set { this.ViewState["dataSql"] = value; }
    }
    private string dataFilter
    {
        get { return this.ViewState["dataFilter"] == null ? null : (string)this.ViewState["dataFilter"]; }
        set { this.ViewState["dataFilter"] = value; }
    }
    private string dataOrderBy
    {
        get { return this.ViewState["dataOrderBy"] == null ? null : (string)this.ViewState["dataOrderBy"]; }
        set { this.ViewState["dataOrderBy"] = value; }
    }
    /// <summary>
    /// Number of key or refcol columns placed in the select list ahead of colNames.
    /// </summary>
    private int listStartColIndex
    {
        get { return this.ViewState["listStartColIndex"] == null ? 0 : (int)this.ViewState["listStartColIndex"]; }
        set { this.ViewState["listStartColIndex"] = value; }
    }
    /// <summary>
    /// When true, bindList ignores dataFilter.
    /// </summary>
    private bool showAll
    {
        get { return this.ViewState["showAll"] == null ? false : (bool)this.ViewState["showAll"]; }
        set { this.ViewState["showAll"] = value; }
    }
    /// <summary>
    /// One-based page number, or 0 when the query returned no rows.
    /// </summary>
    private int CurrentPageNumber
    {
        get { return this.ViewState["CurrentPageNumber"] == null ? 0 : (int)this.ViewState["CurrentPageNumber"]; }
        set { this.ViewState["CurrentPageNumber"] = value; }
    }
    private int TotalRecordCount
    {
        get { return this.ViewState["TotalRecordCount"] == null ? 0 : (int)this.ViewState["TotalRecordCount"]; }
        set { this.ViewState["TotalRecordCount"] = value; }
    }
    private int PageCount
    {
        // The decimal cast keeps the fraction: 31 rows / 15 = 2.07, which rounds up to 3 pages,
        // where integer division would give 2; 0 rows gives 0 pages.
        get { return (int)Math.Ceiling((decimal)this.TotalRecordCount / this.pageSize); }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Turns off caching so each opening reads current data.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        // A user OID of zero or less means no logged-in user, so the page stops with a message.
        if (NewAssistant.CurrentUserOID <= 0)
        {
            BaseHelper.WebClearResponseAndShowError("请登录。");
            return;
        }
        // Appending "" turns a missing query value (null) into "", so the Trim and ToUpper calls
        // below don't throw.
        reftb = this.Request.QueryString["reftb"] + "";
        tbName = this.Request.QueryString["tb"] + "";
        colName = this.Request.QueryString["col"] + "";
        curVal = this.Request.QueryString["val"] + "";
        ft = this.Request.QueryString["ft"] + "";
        thisid = this.Request.QueryString["thisid"] + "";
        reftb = reftb.Trim().ToUpper();
        tbName = tbName.Trim().ToUpper();
        colName = colName.Trim().ToUpper();
        // All of these values are required; reftb is also limited to word characters because it is
        // placed directly into SQL text as a table name.
        if (reftb == "" || tbName == "" || colName == "" || thisid == "" || !Regex.IsMatch(reftb, @"^\w+$"))
        {
            BaseHelper.WebClearResponseAndShowError("");
            return;
        }
        // Schema and SQL are built only on the first load; postbacks rely on the ViewState copies.
        if (!IsPostBack)
        {
            try
            {
                #region 取对应字段
                // idsurfix is thisid from its first underscore on, e.g. "cust_3" gives "_3"; an id
                // starting with "_" or without one gives "".
                string idsurfix = "";
                {
                    int x= thisid.IndexOf("_");
                    if (x>0)
                    {
                        idsurfix = thisid.Substring(x);
                    }
                }
                // Maps each element id to its reference column; thisid starts out mapped to
                // colName, and a matching "id" key may overwrite it.
                Dictionary<string, string> idrefcols = new Dictionary<string, string>();
                idrefcols[thisid] = colName;
                refcol = "";
                foreach (string k in Request.QueryString.AllKeys)
                {
                    // Inside this loop the local thisid hides the field, so this.thisid is the
                    // requested id. Key "idcust_1" with value "code" becomes "cust" plus the
                    // current suffix, e.g. "cust_3" mapped to "CODE"; when that equals
                    // this.thisid, refcol becomes "CODE".
                    if (k != null && k.Length > 2 && k.StartsWith("id"))
                    {
                        string thisid = k.Substring(2);
                        string rc = Request.QueryString[k].ToUpper();
                        string originalid = thisid.Split('_')[0];
                        thisid=originalid+idsurfix;
                        idrefcols[thisid] = rc;
                        if (thisid == this.thisid)
                        {
                            refcol = rc;
                        }
                    }
                }
                // refcol goes into the select list and ORDER BY, so it must be word characters;
                // with no matching id key the page stops here.
                if (refcol == "" || !Regex.IsMatch(refcol, @"^\w+$"))
                {
                    BaseHelper.WebClearResponseAndShowError("[refcol] unknown.");
                    return;
                }
                string ids = "";
                string refcols = "";
                foreach (string id in idrefcols.Keys)
                {
                    // Both arrays are built in the same pass over the dictionary, so index i pairs
                    // them, e.g. var elids=new Array('cust_3');var elrefcols=new Array('CODE');.
                    ids += string.Format("'{0}',", HttpUtility.JavaScriptStringEncode(id));
                    refcols += string.Format("'{0}',", HttpUtility.JavaScriptStringEncode(idrefcols[id]));
                }
                ids = ids.TrimEnd(',');
                refcols = refcols.TrimEnd(',');
                idrefcoljs = string.Format("var elids=new Array({0});", ids);
                idrefcoljs += string.Format("var elrefcols=new Array({0});", refcols);
                #endregion

                //获取中文描述
                string sqlrefcntname = string.Format("select cnname from {0} where upper(tablename) = '{1}'"
                    , reftb.StartsWith("MISBZ_") ? "MIS_TB" : reftb.StartsWith("BIZ_") ? "eng_biztable" : "eng_xbiztable"
                    , reftb);
                // The lookup table follows the prefix: MISBZ_ uses MIS_TB, BIZ_ uses eng_biztable,
                // anything else eng_xbiztable; a null result becomes "".
                this.reftbcnname = _dbHelper.ExecuteScalarString(sqlrefcntname) ?? "";

                #region build information
                colNames = new List<string>();
                colCNNames = new List<string>();
                colFMTs = new List<string>();
                List<string> keycols = new List<string>();
                DataTable schemadt = null;
                // MISBZ_ tables take OID as their key, while other tables take keys from their
                // IsKey flags below.
                if (reftb.StartsWith("MISBZ_"))
                {
                    schemadt = NewAssistant.getMisFormattedSchemaTable(reftb);
                    keycols.Add("OID");
                }
                else
                {
                    schemadt = adclass2.getFormattedSchemaTable(reftb);
                }
                // A column is listed only if it is not built in, has no ColExp, is not Blob and is
                // not multi-line text; for the second schema type, multi-line excludes only String
                // columns.
                for (int i = 0; i < schemadt.Rows.Count; i++)
                {
                    if (reftb.StartsWith("MISBZ_"))
                    {
                        MisColumnSchema curcs = new MisColumnSchema(schemadt, i);
                        if (!curcs.IsBuidIn
                            && curcs.ColExp == ""
                            && curcs.PresumedECODataType != norviNiaDataType.Blob
                            && curcs.TextBoxType != (int)norviNia.Web.Common.MetaEnums.TextBoxType.MultiLine
                            )
                        {
                            colNames.Add(curcs.Name);
                            colCNNames.Add(curcs.DisplayName);
                            colFMTs.Add(curcs.DataFormat);
                        }
                    }
                    else
                    {
                        XBizColumnSchema curcs = new XBizColumnSchema(schemadt, i);
                        if (!curcs.IsBuidIn
                        && curcs.ColExp == ""
                        && curcs.PresumedECODataType != norviNiaDataType.Blob
                        )
                        {
                            if (!(curcs.PresumedECODataType == norviNiaDataType.String && curcs.MultiLine))
                            {
                                colNames.Add(curcs.Name);
                                colCNNames.Add(curcs.DisplayName);
                                colFMTs.Add(curcs.DataFormat);
                                if (curcs.IsKey)
                                {
                                    keycols.Add(curcs.Name);
                                }
                            }
                        }
                    }
                }
                // This exception is caught below and shown as an error, so bindList is not
                // reached.
                if (colNames.Count == 0)
                {
                    throw new Exception("没有可列出的字段。请检查字段类型。");
                }
                // Sorts by refcol first and then by the key columns as joined by
                // OneDimensionArrayToString.
                this.dataOrderBy = refcol;
                if (keycols.Count > 0)
                {
                    this.dataOrderBy += "," + BaseHelper.OneDimensionArrayToString(keycols.ToArray());
                }
                #region 关系查找字段在第一列
                // refcol and key columns missing from colNames are placed first in the select list
                // so the query still returns them. With keys {OID}, refcol CODE and CODE already
                // listed, OID alone goes first and listStartColIndex becomes 1.
                keycols.Add(refcol.ToUpper());
                List<string> overlapList = new List<string>();
                foreach (string inst in keycols)
                {
                    if (colNames.Contains(inst))
                    {
                        overlapList.Add(inst);
                    }
                }
                foreach (var remove in overlapList)
                {
                    keycols.Remove(remove);
                }
                string firstColumns = "";
                this.listStartColIndex = 0;
                if (keycols.Count > 0)
                {
                    firstColumns = BaseHelper.OneDimensionArrayToString(keycols.ToArray());
                    this.listStartColIndex = keycols.Count;
                }
                if (firstColumns != "") { firstColumns += ","; }
                firstColumns += BaseHelper.OneDimensionArrayToString(colNames.ToArray());
                #endregion
                this.dataSql = string.Format("select {0} from {1}", firstColumns, reftb);
                this.dataFilter = "";//引用表中已经有的数据过滤
                // If parsing throws, the error is swallowed and the filter stays "".
                if (ft.Trim() != "")
                {
                    try
                    {
                        this.dataFilter = adclass2.parseRefFilters(ft, reftb, schemadt) ?? "";
                    }
                    catch
                    {
                    }
                }
                // A string refcol gets a LIKE '%value%' filter with line breaks removed and quotes
                // doubled, e.g. O'Neil becomes like '%O''Neil%'. A numeric one is filtered only
                // when the value parses as a float, and the text is used as typed; any other type
                // adds no filter.
                if (curVal != "")
                {
                    string curFilter = "";
                    var rows = schemadt.Select(string.Format("columnname = '{0}'", refcol));
                    if (rows.Length > 0 && rows[0]["PresumedECODataType"] != DBNull.Value)
                    {
                        if ((norviNiaDataType)rows[0]["PresumedECODataType"] == norviNiaDataType.String)
                        {
                            curFilter = string.Format("{0} like '%{1}%'", refcol, curVal.Replace("\r\n", "").Replace("\r", "").Replace("\n", "").Replace("'", "''"));
                        }
                        else if ((norviNiaDataType)rows[0]["PresumedECODataType"] == norviNiaDataType.Numeric)
                        {
                            float tempf;
                            if (float.TryParse(curVal, out tempf))
                            {
                                curFilter = string.Format("{0}={1}", refcol, curVal);
                            }
                        }
                    }
                    if (curFilter != "")
                    {
                        this.dataFilter = BaseHelper.ConnectAndFilters(this.dataFilter, curFilter);
                    }
                }
                // With nothing to narrow by, the whole table is listed and the show-all button is
                // hidden.
                if (dataFilter == "")
                {
                    this.showAll = true;//如果当前为空，则全显示
                    this.btnShowAll.Visible = false;
                }
                #endregion
            }
            catch (System.Threading.ThreadAbortException)
            { }
            catch (Exception ex)
            {
                BaseHelper.WebClearResponseAndShowError(ex);
                return;
            }
            // Reached after a successful build or after a swallowed ThreadAbortException; listing
            // starts at page 1.
            bindList(1);
        }
        // Runs on postbacks too, using the text kept in ViewState.
        BaseHelper.WebRegClientJS(this.idrefcoljs);
    }

    /// <summary>
    /// pageNumber is passed by ref, and whatever it holds after the call is stored as
    /// CurrentPageNumber.
    /// </summary>
    private void bindList(int pageNumber)
    {
        try
        {
            string sql = this.dataSql;
            if (!this.showAll && this.dataFilter != "")
            {
                sql += string.Format(" where {0} ", this.dataFilter);
            }
            int totalRows = 0;
            // On SqlServer the field argument is null; on other databases it is "*".
            string fields = _dbHelper.DatabaseType == norviNiaDatabaseType.SqlServer ? null : "*";
            DataTable dt = PublicAssistant.GetPagedDataTable(sql, fields, this.dataOrderBy, ref pageNumber, pageSize, ref totalRows);
            this.TotalRecordCount = totalRows;
            // An empty result sets the page to 0 rather than to the requested page.
            if (this.TotalRecordCount == 0)
            {
                this.CurrentPageNumber = 0;
            }
            else
            {
                this.CurrentPageNumber = pageNumber;
            }
            this.dsHtmlString = GetRenderHtml(dt);
            NewAssistant.RefreshPageButtons(TotalRecordCount, CurrentPageNumber, PageCount, this.lbPageTip, this.txtGoToPage, this.imgbtnFirstPage, this.imgbtnPriorPage, this.imgbtnNextPage, this.imgbtnLastPage, this.imgbtnGotoPage);
        }
        catch (Exception ex)
        {
            // Errors are shown instead of rethrown, and dsHtmlString is then left unchanged.
            BaseHelper.WebClearResponseAndShowError(ex);
        }
    }
    /// <summary>
    /// Builds a header row (a blank cell, then the display names) and one row per record. Each
    /// row's index i is passed to onsel by both the double-click and the link, and each cell gets
    /// an id such as r0_CODE.
    /// </summary>
    private string GetRenderHtml(DataTable dt)
    {
        string tdhtml = @"<td class=""dsCellHead"" nowrap>{0}</td>";
        string tdvalhtml = @"<td class=""dsCell{0}"" nowrap>{1}</td>";
        string tdvalhtml2 = @"<td class=""dsCell{0}"" id=""r{1}_{2}"" nowrap>{3}</td>";
        string onselhtml = @"<a href=""javascript:onsel({0});"">选择</a>";
        string html = "";
        html += @"<table class=""dsTable2"" border=""0"" cellpadding=""4"" cellspacing=""0"">";
        {
            html += "<tr class=\"dsRowHead\">";
            html += string.Format(tdhtml, "&nbsp;");
            for (int i = 0; i < colNames.Count; i++)
            {
                html += string.Format(tdhtml, this.colCNNames[i]);
            }
            html += "</tr>";
        }
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            string oddEvenClass = "";
            // Rows with odd i get the Alt class, so rows 0, 2, 4 are plain and rows 1, 3, 5 are
            // Alt.
            if (i % 2 != 0) { oddEvenClass = "Alt"; }//非奇数每行样式
            html += string.Format(@"<tr class=""dsRow{0}"" ondblclick=""onsel({1})"" onmouseover=""currentClassName=this.className;this.className='dsRowMouseOver';"" onmouseout=""this.className=currentClassName;"">", oddEvenClass, i);
            DataRow dr = dt.Rows[i];
            // This local hides the curVal field.
            string curVal = "";
            //操作列
            curVal = string.Format(onselhtml, i);
            html += string.Format(tdvalhtml, oddEvenClass, curVal);
            for (int j = 0; j < colNames.Count; j++)
            {
                // The value is formatted when colFMTs[j] is set, cut to 50 bytes with "...", and
                // then HTML-encoded; cutting before encoding keeps an entity from being split, and
                // empty values become &nbsp;.
                curVal = dr[this.colNames[j]].ToString();
                if (!string.IsNullOrEmpty(colFMTs[j])) { curVal = adclass2.formatXBizColVal(curVal, dr[colNames[j]], colFMTs[j]); }
                if (curVal != "")
                {
                    curVal = BaseHelper.GetSubStringByByteLen(curVal, 0, 50, "...");
                    curVal = HttpUtility.HtmlEncode(curVal);
                }
                html += string.Format(tdvalhtml2, oddEvenClass, i, this.colNames[j], curVal == "" ? "&nbsp;" : curVal);
            }
            html += "</tr>";
        }
        html += @"</table>";
        return html;
    }
    /// <summary>
    /// Drops the filter for later paging as well, since showAll is kept in ViewState.
    /// </summary>
    protected void btnShowAll_Click(object sender, EventArgs e)
    {
        this.showAll = true;
        this.btnShowAll.Visible = false;
        bindList(1);
    }
    protected void btnPageButton_Click(object sender, ImageClickEventArgs e)
    {
        // The command comes from the clicked button's CommandArgument and is lowercased; an empty
        // command means the first page, and an unknown one keeps the current page.
        string command = "";
        if (sender != null && sender is IButtonControl)
        {
            command = ((IButtonControl)sender).CommandArgument + "";
        }
        command = command.Trim().ToLower();
        if (command == "") { command = "first"; }
        int pageNumber = this.CurrentPageNumber;

        switch (command)
        {
            case "first":
                pageNumber = 1;
                break;
            // previous and next step from CurrentPageNumber with no bounds check here, and the
            // result goes to bindList as is.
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
                // If the text doesn't parse, TryParse sets pageNumber to 0.
                int.TryParse(txtGoToPage.Text, out pageNumber);
                break;
        }
        bindList(pageNumber);
    }
}
