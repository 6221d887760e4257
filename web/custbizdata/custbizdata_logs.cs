/*
 * Shows the saved business statistics records for the templates listed in the session as a paged
 * HTML table, and lets the user delete one. Page_Load checks the login and the session template
 * list, clamps the page size, then either binds page 1 on a first request or, on a postback, runs
 * the delete when the hidden fieldCmd is "del" and rebinds. bindlist builds a query limited to
 * those templates, and optionally to catalog ids from the query string. It fetches one page and
 * keeps the total and current page in ViewState, then renders rows through GetRenderHtml into
 * dsHtmlString. Pager buttons work out a new page number from CurrentPageNumber and call bindlist
 * again.
 */
using System;
using System.Linq;
using System.Data;
using System.Web;
using System.Collections.Generic;

using norviNia.Core;
using norviNia.Utility;
using norviNia.Core.Database;

/// <summary>
/// 已保存的业务数据统计列表
/// </summary>
public class custbizdata_logs : BasePageV3
{
    protected System.Web.UI.WebControls.Label lbPageTip;
    protected System.Web.UI.WebControls.TextBox txtPageSize;
    protected System.Web.UI.WebControls.ImageButton imgbtnFirstPage;
    protected System.Web.UI.WebControls.ImageButton imgbtnPriorPage;
    protected System.Web.UI.WebControls.ImageButton imgbtnNextPage;
    protected System.Web.UI.WebControls.ImageButton imgbtnLastPage;
    protected System.Web.UI.WebControls.TextBox txtGoToPage;
    protected System.Web.UI.WebControls.ImageButton imgbtnGotoPage;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    /// <summary>
    /// 列表HTML
    /// </summary>
    protected string dsHtmlString;

    /// <summary>
    /// Its DatabaseType chooses between Oracle and non-Oracle SQL in every query this page builds.
    /// </summary>
    private DatabaseHelper _dbHelper = new DatabaseHelper();

    /// <summary>
    /// 每页记录数
    /// </summary>
    private int pageSize;

    /// <summary>
    /// 当前页码
    /// </summary>
    private int CurrentPageNumber
    {
        // ViewState keeps the page across postbacks; 0 means the last bind found no records.
        get { return ViewState["CurrentPageNumber"] == null ? 0 : (int)ViewState["CurrentPageNumber"]; }
        set { ViewState["CurrentPageNumber"] = value; }
    }

    /// <summary>
    /// 记录总数
    /// </summary>
    private int TotalRecordCount
    {
        get { return ViewState["TotalRecordCount"] == null ? 0 : (int)ViewState["TotalRecordCount"]; }
        set { ViewState["TotalRecordCount"] = value; }
    }

    /// <summary>
    /// 页面总数
    /// </summary>
    private int PageCount
    {
        // Rounds up, e.g. 23 records with pageSize 10 gives 2.3, so 3 pages; 0 records gives 0. It
        // relies on Page_Load having set pageSize, which is at least 5, earlier in the same
        // request.
        get { return (int)Math.Ceiling((decimal)TotalRecordCount / (decimal)pageSize); }
    }

    /// <summary>
    /// Page_Load
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Expires now and no-cache keep the browser from reusing an older copy of the list.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        if (NewAssistant.CurrentUserOID <= 0)
        {
            BaseHelper.WebClearResponseAndShowError("请登录。");
            return;
        }

        // An empty list also covers a session without the entry, see canViewBizRptTemps.
        if (canViewBizRptTemps.Count == 0)
        {
            BaseHelper.WebClearResponseAndShowError("(未找到您可进行统计的模版)");
            return;
        }

        // A failed parse leaves 0, which becomes 5 below. For example, "abc" gives 5, and "200"
        // with a maximum of 100 gives 100. A maximum of 0 or less sets no upper limit.
        int.TryParse(txtPageSize.Text, out pageSize);
        if (pageSize < 5) { pageSize = 5; }
        else if (NewAssistant.xbizDataMaxPageSize > 0 && pageSize > NewAssistant.xbizDataMaxPageSize)
        {
            pageSize = NewAssistant.xbizDataMaxPageSize;
        }

        // Writes the clamped value back so the box shows the size actually used.
        txtPageSize.Text = pageSize.ToString();

        if (!IsPostBack) { bindlist(1); }
        else
        {
            // Appending "" turns a missing form field into an empty string instead of null.
            string fieldCmd = Request.Form["fieldCmd"] + "";
            if (fieldCmd == "del") { ondel(); }
            // Any other postback rebinds the current page, so a pager click still starts from it.
            bindlist(fieldCmd == "del" ? 1 : Math.Max(CurrentPageNumber, 1));
        }

        BaseHelper.WebRegJSMustInFrame();
    }

    /// <summary>
    /// 获取并绑定
    /// </summary>
    private void bindlist(int pageNumber)
    {
        try
        {
            // NVL on Oracle and ISNULL elsewhere take the table caption and catalog from
            // ENG_BIZTABLE, falling back to ENG_XBIZTABLE when the first left join finds no row.
            string strSQL = $@"
                select a.OID, a.TEMPOID, a.DATEDESC, a.SAVEUSER, a.SAVETIME, b.PERIODTYPE, b.NAME as TEMPNAME, 
                       {(_dbHelper.DatabaseType == norviNiaDatabaseType.Oracle ? "NVL" : "ISNULL")}(c.CNNAME, d.CNNAME) as TBCNNAME, {(_dbHelper.DatabaseType == norviNiaDatabaseType.Oracle ? "NVL" : "ISNULL")}(c.CATALOGOID, d.CATALOGOID) as TBCATOID 
                from CON_BIZRPTSAVED a 
                inner join CON_BIZRPTTEMP b on a.TEMPOID=b.OID 
                left join ENG_BIZTABLE c on b.TABLENAME=c.TABLENAME 
                left join ENG_XBIZTABLE d on b.TABLENAME=d.TABLENAME 
                where a.TEMPOID in ({BaseHelper.OneDimensionArrayToString(canViewBizRptTemps.ToArray())}) 
                ";

            string cats = Request.QueryString["cats"] + "";
            // cats is a comma separated list; entries that do not parse as long are skipped.
            if (cats != "")
            {
                List<long> catIds = new List<long>();
                foreach (string cat in cats.Split(','))
                {
                    long catId;
                    if (long.TryParse(cat.Trim(), out catId)) { catIds.Add(catId); }
                }
                // Keeps the IN list from being empty, e.g. cats=abc produces "in (-1)".
                string catList = catIds.Count > 0 ? string.Join(",", catIds) : "-1";
                strSQL += $" and {(_dbHelper.DatabaseType == norviNiaDatabaseType.Oracle ? "NVL" : "ISNULL")}(c.CATALOGOID, d.CATALOGOID) in ({catList})";
            }

            int _totalCount = 0;
            // pageNumber and the total are passed by ref and read back afterwards. The page number
            // the helper settles on is the one stored. Sorting by SAVETIME then OID gives rows
            // with equal times a fixed order between pages.
            DataTable _DataTable = PublicAssistant.GetPagedDataTable(strSQL, (_dbHelper.DatabaseType == norviNiaDatabaseType.Oracle ? null : "*"), "a.SAVETIME desc, a.OID desc", ref pageNumber, pageSize, ref _totalCount);

            TotalRecordCount = _totalCount;
            // With no records the page is stored as 0, matching a PageCount of 0.
            if (TotalRecordCount == 0) { CurrentPageNumber = 0; }
            else { CurrentPageNumber = pageNumber; }

            dsHtmlString = GetRenderHtml(_DataTable);
            NewAssistant.RefreshPageButtons(TotalRecordCount, CurrentPageNumber, PageCount, lbPageTip, txtGoToPage, imgbtnFirstPage, imgbtnPriorPage, imgbtnNextPage, imgbtnLastPage, imgbtnGotoPage);
        }
        catch (System.Threading.ThreadAbortException) { }
        catch (Exception ex)
        {
            BaseHelper.WebClearResponseAndShowError(ex);
        }
    }

    /// <summary>
    /// GetRenderHtml
    /// </summary>
    private string GetRenderHtml(DataTable dt)
    {
        string tdHead = @"<td class=""dsCellHead"" nowrap>{0}</td>";
        string tdHeadSized = @"<td class=""dsCellHead"" style=""width: {1}px;"" nowrap>{0}</td>";
        // {0} is either empty or "Alt", so each cell takes the striping of its row.
        string tdCell = @"<td class=""dsCell{0}"">{1}</td>";

        string btnView = @"<a href=""javascript:onview({0});"">查看</a>";
        string btnDel = @"<a href=""javascript:ondel({0});"">删除</a>";

        string html = "";
        html += @"<table class=""dsTable"" border=""0"" cellpadding=""4"" cellspacing=""0"">";
        html += @"<tr class=""dsRowHead"">";
        html += string.Format(tdHead, "模版名称");
        html += string.Format(tdHead, "业务数据表");
        html += string.Format(tdHead, "统计周期");
        html += string.Format(tdHead, "统计时段");
        html += string.Format(tdHead, "最后保存");
        html += string.Format(tdHeadSized, "&nbsp;", 50);
        html += @"</tr>";

        for (int i = 0; i < dt.Rows.Count; i++)
        {
            string iRow = "";
            // Rows 0, 2, 4 use the plain classes and rows 1, 3, 5 use the Alt classes.
            if (i % 2 != 0) { iRow = "Alt"; }

            // The row's class is saved in the page-level script variable currentClassName on
            // mouseover and restored on mouseout.
            html += string.Format(@"<tr class=""dsRow{0}"" onmouseover=""currentClassName=this.className;this.className='dsRowMouseOver';"" onmouseout=""this.className=currentClassName;"">", iRow);

            DataRow dr = dt.Rows[i];
            long oid = Convert.ToInt64(dr["OID"]);
            int ptype = Convert.ToInt32(dr["PERIODTYPE"]);

            html += string.Format(tdCell, iRow, BaseHelper.WebReplaceForInnerText(dr["TEMPNAME"].ToString()));
            html += string.Format(tdCell, iRow, BaseHelper.WebReplaceForInnerText(dr["TBCNNAME"].ToString()));
            // PERIODTYPE 1, 2 and 3 map to week, month and year; any other value shows the custom
            // label.
            string strpt1 = "自定义";
            if (ptype == 1) { strpt1 = "周"; }
            else if (ptype == 2) { strpt1 = "月"; }
            else if (ptype == 3) { strpt1 = "年"; }
            html += string.Format(tdCell, iRow, strpt1);
            html += string.Format(tdCell, iRow, BaseHelper.WebReplaceForInnerText(dr["DATEDESC"].ToString()));
            // SAVEUSER is HTML escaped like the other text cells; SAVETIME
            // must be a non-null DateTime or the cast throws.
            html += string.Format(tdCell, iRow, string.Format("{0}@{1}", BaseHelper.WebReplaceForInnerText(dr["SAVEUSER"].ToString()), ((DateTime)dr["SAVETIME"]).ToString("yyyy-MM-dd HH:mm:ss")));

            // The numeric oid goes straight into the client-side onview and ondel calls.
            string btnGroup = string.Format(btnView, oid) + "&nbsp;"
                + string.Format(btnDel, oid);
            html += string.Format(tdCell, iRow, btnGroup);

            html += "</tr>";
        }
        html += "</table>";
        return html;
    }

    /// <summary>
    /// 点页码按钮
    /// </summary>
    protected void btnPageButton_Click(object sender, System.Web.UI.ImageClickEventArgs e)
    {
        string argument = "";
        // A sender that is not a button control leaves the argument empty, which then means
        // "first".
        if (sender != null && sender is System.Web.UI.WebControls.IButtonControl)
        {
            argument = ((System.Web.UI.WebControls.IButtonControl)sender).CommandArgument + "";
        }
        argument = argument.Trim().ToLower();
        if (argument == "") { argument = "first"; }

        // Steps from the page stored in ViewState, e.g. on page 3 previous gives 2 and next gives
        // 4. Unknown arguments keep the current page.
        int pageNumber = CurrentPageNumber;
        switch (argument)
        {
            case "first": pageNumber = 1; break;
            case "previous": pageNumber--; break;
            case "next": pageNumber++; break;
            case "last": pageNumber = PageCount; break;
            case "goto":
                // A failed parse sets pageNumber to 0 before it is passed to bindlist.
                int.TryParse(txtGoToPage.Text, out pageNumber);
                break;
        }

        bindlist(pageNumber);
    }

    #region 操作

    /// <summary>
    /// 删除
    /// </summary>
    private void ondel()
    {
        try
        {
            // fieldArg carries the record's OID; a missing or non-numeric value throws and ends up
            // in the alert below.
            long oid = long.Parse(Request.Form["fieldArg"]);

            // Reads the record first to confirm it exists under a permitted template and to build
            // the log text.
            string sql = $@"
                select a.OID, a.TEMPOID, a.DATEDESC, b.NAME as TEMPNAME 
                from CON_BIZRPTSAVED a 
                inner join CON_BIZRPTTEMP b on a.TEMPOID=b.OID 
                where a.OID = {oid} and a.TEMPOID in ({BaseHelper.OneDimensionArrayToString(canViewBizRptTemps.ToArray())}) 
                ";
            DataRow drtemp = _dbHelper.ExecuteDataRow(sql);
            if (drtemp == null) { throw new Exception("该记录已找不到。"); }
            string logdesc = $"{drtemp["TEMPOID"]},{drtemp["TEMPNAME"]},{drtemp["DATEDESC"]}";

            // Repeats the template restriction so the delete only touches a record the user may
            // see.
            sql = $"delete from CON_BIZRPTSAVED where oid={oid} and TEMPOID in ({BaseHelper.OneDimensionArrayToString(canViewBizRptTemps.ToArray())})";
            _dbHelper.ExecuteNonQuery(sql);

            // Logged only after the delete statement ran without throwing.
            PublicAssistant.NewOperationLog("业务数据统计", "协作门户", "CON_BIZRPTSAVED", "删除", oid.ToString(), logdesc);
        }
        catch (Exception ex)
        {
            // After the alert, Page_Load still rebinds page 1.
            BaseHelper.WebAlert(ex);
        }
    }

    #endregion

    /// <summary>
    /// 当前可查看的报表模版们
    /// </summary>
    private List<long> canViewBizRptTemps
    {
        // A missing session entry yields a new empty list on every read, which Page_Load treats as
        // having no templates.
        get { return Session["canViewBizRptTemps"] == null ? new List<long>() : (List<long>)Session["canViewBizRptTemps"]; }
    }
}
