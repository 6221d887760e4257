/*
 * Serves the subdirectory-reordering dialog. Page_Load requires a logged-in user who holds the
 * named maintenance right. On postback it runs the posted command, then always reloads the
 * children of the chosen directory and renders them into dsHtmlString as an HTML table. The cat
 * query value selects the parent directory; PublicFileRootOID is used when cat is missing or not
 * positive. selSql is rebuilt from cat on every access. Both commands go through
 * PublicAssistant.ModifyTableRowOrderID and set window.returnValue to 1 on success. The table's
 * header and arrow links call the client functions onresetcolorders and onchangecolorder.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using norviNia.Core;
using norviNia.Core.Database;
using norviNia.Utility;
using ASP;

public class pubfile_catorder : BasePageV3, System.Web.SessionState.IRequiresSessionState
{

    #region === 临时变量及属性 ===

    /// <summary>
    /// Written into the form by __Renderform1 at render time. It starts as a non-breaking space,
    /// and bindlist replaces it.
    /// </summary>
    protected string dsHtmlString = "&nbsp;";

    #endregion

    #region === 成员变量 ===

    DatabaseHelper _dbHelper = new DatabaseHelper();

    protected System.Web.UI.HtmlControls.HtmlForm form1;

    /// <summary>
    /// 子目录结果集针对母表所用的查询条件
    /// </summary>
    private string selSql
    {
        get
        {
            // For example, cat=12 gives "select * from FRM_PUBLICFILECAT where PARENTOID=12 order
            // by orderid". A missing cat, or 0, uses PublicFileRootOID instead.
            return string.Format("select * from {0} where PARENTOID={1} order by orderid",
                    "FRM_PUBLICFILECAT", (catOID > 0 ? catOID : NewAssistant.PublicFileRootOID));
        }
    }
    protected long catOID
    {
        get
        {
            // TryParse leaves 0 for a missing or invalid value. The value is read from the query
            // string each time it is used.
            long ret;
            long.TryParse(Request.QueryString["cat"], out ret);
            return ret;
        }
    }

    #endregion


    #region === 页面周期 ===
    protected void Page_Load(object sender, EventArgs e)
    {

        // Expiring at once and sending NoCache make each open of the dialog fetch fresh data.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        if (NewAssistant.CurrentUserOID <= 0)
        {
            BaseHelper.WebClearResponseAndShowError("请登录。");
            return;
        }
        // The user must also hold the named maintenance right, otherwise access is refused.
        if (!NewAssistant.IsCurrentUserHasRight("知识共享维护权"))
        {
            BaseHelper.WebClearResponseAndShowError("拒绝访问。");
            return;
        }

        if (IsPostBack)
        {
            // Appending "" turns a missing form field into an empty string, so the comparisons
            // below never see null.
            string cmd = Request.Form["fieldCmd"] + "";
            string arg = Request.Form["fieldArg"] + "";


            try
            {
                // An empty or unknown command matches neither branch and only leads to the reload
                // below.
                if (cmd == "resetcolorders")
                {
                    // No row condition is passed here, and the final argument is true. A non-null
                    // return is treated as an error message and rethrown.
                    string errMsg = PublicAssistant.ModifyTableRowOrderID("FRM_PUBLICFILECAT",
                        "orderid", selSql, null, true);
                    if (errMsg != null)
                    {
                        throw new Exception(errMsg);
                    }
                    // Sets the dialog's return value to 1, and only after a successful change.
                    BaseHelper.WebRegClientJS("window.returnValue=1;");
                }
                else if (cmd == "changecolorder")
                {
                    long oid;
                    // An invalid arg leaves oid at 0, which still becomes the condition "oid = 0".
                    long.TryParse(arg, out oid);
                    string isup = Request.Form["fieldVal1"] + "";
                    // fieldVal1 "1" selects the upward move; it matches the 1 passed by the
                    // up-arrow link in GetRenderHtml, and the down arrow passes 0.
                    string errMsg = PublicAssistant.ModifyTableRowOrderID("FRM_PUBLICFILECAT",
                        "orderid", selSql, string.Format("oid = {0}", oid), isup == "1");
                    if (errMsg != null)
                    {
                        throw new Exception(errMsg);
                    }
                    BaseHelper.WebRegClientJS("window.returnValue=1;");
                }
            }
            catch (Exception exc)
            {
                // Errors from either command are shown as an alert, and the page still renders the
                // current list.
                BaseHelper.WebAlert(exc);
            }

        }

        // 要作为dialog显示，检查js是否存在
        BaseHelper.WebRegJSMustInDialog();

        // Runs after any command, so the table shows the order as it now stands in the table.
        bindlist(); // 始终重新加载最新数据


    }

    #endregion

    #region === 方法 ===

    void bindlist()
    {

        try
        {
            // Fetches the children that selSql selects, already ordered by orderid.
            DataTable dt = _dbHelper.ExecuteDataTable(selSql);
            dsHtmlString = GetRenderHtml(dt);
        }
        catch (Exception exc)
        {
            // A ThreadAbortException is left alone; any other error clears the response and shows
            // the error.
            if (exc is System.Threading.ThreadAbortException) { return; }
            BaseHelper.WebClearResponseAndShowError(exc);
        }

    }

    // 拼接匹配条件的表格源码
    string GetRenderHtml(DataTable dt)
    {

        // With fewer than two children there is nothing to reorder, so a message is returned in
        // place of the table.
        if (dt.Rows.Count < 2)
        {
            return string.Format(NewAssistant.HtmlFmtInfoSpan, "(未找到子目录或子目录少于2个。)");
        }

        string cellHtmlFmt = "<td class=\"dsCell{0}\" nowrap>{1}</td>";
        string spanHtmlFmt = "<div style=\"float: {0}; overflow: hidden;\">{1}</div>";

        // {0} is the row oid; the second argument to onchangecolorder is 1 for up and 0 for down.
        string inputChangeOrderHtml = @"<a href=""javascript:onchangecolorder('{0}', 1);"" " +
            @"title=""上移"" ><img src=""../Images/arrowup.gif"" style=""border: 0px; cursor: hand;"" /></a>";
        string inputReduceOrderHtml = @"<a href=""javascript:onchangecolorder('{0}', 0);"" " +
            @"title=""下移"" ><img src=""../Images/arrowdown.gif"" style=""border: 0px; cursor: hand;"" /></a>";
        string cellHeadFmt = "<td class=\"dsCellHead\" nowrap>{0}</td>";

        string html = "";

        html += "<table class=\"dsTable\" border=\"0\" cellpadding=\"4\" cellspacing=\"0\">";

        html += "<tr class=\"dsRowHead\">";
        html += string.Format(cellHeadFmt, "名称");
        // The header cell links to onresetcolorders, which leads to the resetcolorders command.
        html += string.Format(cellHeadFmt, @"<a href=""javascript:onresetcolorders();"" " +
            @"title=""点击重置显示顺序"" >显示顺序</a>");
        html += "</tr>";


        for (int ri = 0; ri < dt.Rows.Count; ri++)
        {

            string rclass = "";
            // Odd rows get the Alt suffix, so row 1 uses dsRowAlt and dsCellAlt while row 0 uses
            // dsRow and dsCell.
            if ((ri % 2) != 0)
            {
                rclass = "Alt";
            }

            // Mouse-over saves the row's class in currentClassName and restores it on mouse-out.
            html += string.Format(@"<tr class=""dsRow{0}"" " +
                @"onmouseover=""currentClassName=this.className;this.className='dsRowMouseOver';"" " +
                @"onmouseout=""this.className=currentClassName;"">", rclass);

            DataRow dr = dt.Rows[ri];
            long oid = Convert.ToInt64(dr["oid"]);
            string name = dr["name"].ToString();
            int order = 0;
            // A null or non-numeric orderid shows as 0.
            int.TryParse(dr["orderid"].ToString(), out order);

            html += string.Format(cellHtmlFmt, rclass, BaseHelper.WebReplaceForInnerText(name));

            // The first row gets only a down arrow, the last row only an up arrow, and middle rows
            // get both. The two-row check above means the first and last rows are never the same
            // row.
            if (ri == 0)
            {
                html += string.Format(cellHtmlFmt, rclass,
                    string.Format(spanHtmlFmt, "left", order) +
                    string.Format(spanHtmlFmt, "right", string.Format(inputReduceOrderHtml, oid))
                    );
            }
            else if (ri == dt.Rows.Count - 1)
            {
                html += string.Format(cellHtmlFmt, rclass,
                    string.Format(spanHtmlFmt, "left", order) +
                    string.Format(spanHtmlFmt, "right", string.Format(inputChangeOrderHtml, oid))
                    );
            }
            else
            {
                html += string.Format(cellHtmlFmt, rclass,
                    string.Format(spanHtmlFmt, "left", order) +
                    string.Format(spanHtmlFmt, "right",
                        string.Format(inputChangeOrderHtml, oid) +
                        string.Format(inputReduceOrderHtml, oid)
                    ));
            }

            html += "</tr>";

        }

        // The rows are concatenated in the order selSql returned them, so the table shows the
        // current orderid order.
        html += "</table>";

        return html;

    }


    #endregion

}
