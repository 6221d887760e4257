/*
 * Lists the rows of the table referenced by a column as a paged HTML picker, 50 rows per page. On
 * every request, Page_Load takes the column id from the "var" query string and resolves the
 * referenced table's name. On the first load only, it checks the login, stores the requested page
 * and calls show. show reads every row and writes the page's header, row and page-link markup into
 * dsHtmlString. The markup renders that string, and any error in show becomes an error span in the
 * same string.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using norviNia.Core.Database;
using norviNia.Core.Meta;

public partial class common_selallrefcolsval : BasePage
{
    DatabaseHelper _dbHelper = new DatabaseHelper();
    /// <summary>
    /// Filled only by show, so it stays null on postbacks and when the login check fails.
    /// </summary>
    protected string dsHtmlString;
    private int colid;
    /// <summary>
    /// Set in Page_Load before show runs, because show puts it straight into the query.
    /// </summary>
    protected string reftbcnname;

    #region 属性
    /// <summary>
    /// Zero-based page index kept in ViewState, and 0 when nothing has been stored yet.
    /// </summary>
    private int currentpage
    {
        get
        {
            if (ViewState["currentpage"] != null)
            {
                return Convert.ToInt32(ViewState["currentpage"]);
            }
            return 0;
        }
        set { ViewState["currentpage"] = value; }
    }

    /// <summary>
    /// Returns 100 until show has stored the real count.
    /// </summary>
    private int pagecount
    {
        get
        {
            if (ViewState["pagecount"] != null)
            {
                return Convert.ToInt32(ViewState["pagecount"]);
            }
            return 100;
        }
        set { ViewState["pagecount"] = value; }
    }

    private int pagesize
    {
        get { return 50; }
    }
    #endregion

    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        // "var" is comma-separated, and only its first item is read here, as the column id.
        string[] varstrs = Request.QueryString["var"].Split(',');
        colid = Convert.ToInt32(varstrs[0]);

        MetaColumn metaCol = FormUtil.GetMetaColumn(colid, GetMetaFactory());
        // A column with no referenced table has nothing to list, so the request stops here.
        if (metaCol.RefTableOID <= 0)
        {
            throw new Exception("未定义的从表。");
        }

        reftbcnname = metaCol.RefTableName;

        if (!IsPostBack)
        {
            if (NewAssistant.CurrentUserOID <= 0)
            {
                NewAssistant.ClearResponseAndShowError(Response, "请登录。");
                return;
            }

            int page;
            // A missing or non-numeric page parameter leaves page at 0, the first page.
            int.TryParse(Request.QueryString["page"], out page);
            currentpage = page;
            show();
        }
    }

    private void show()
    {
        try
        {
            string sql = string.Format("select * from {0} order by {1}", reftbcnname, SqlUtil.CreateOrderByClip(_dbHelper.DatabaseType, "orderid"));
            DataSet ds = _dbHelper.ExecuteDataSet(sql);
            // Rounds up, e.g. 120 rows / 50 gives 2, and the remainder of 20 adds a third page.
            pagecount = ds.Tables[0].Rows.Count / pagesize;
            if (ds.Tables[0].Rows.Count % pagesize != 0)
            {
                pagecount += 1;
            }
            // E.g. page 2 gives 100..150, clamped to 120 rows; a page past the end gives an empty
            // range.
            int i, startidx = currentpage * pagesize, endidx = (currentpage + 1) * pagesize;
            if (endidx > ds.Tables[0].Rows.Count) endidx = ds.Tables[0].Rows.Count;

            StringBuilder sb = new StringBuilder();
            sb.Append("<table class=\"dsTable\" cellpadding=\"3\" cellspacing=\"1\">");
            sb.Append("<tr class=\"dsRowHead\">");
            sb.Append("<td class=\"dsCellHead\">选择</td>");

            for (i = 0; i < ds.Tables[0].Columns.Count; ++i)
            {
                sb.Append(string.Format("<td class=\"dsCellHead\">{0}</td>", ds.Tables[0].Columns[i].ColumnName));
            }
            sb.Append("</tr>");

            StringBuilder sbTr = new StringBuilder();
            for (i = startidx; i < endidx; ++i)
            {
                sbTr.Append("<tr>");
                sbTr.Append("<td class=\"dsCell\">");
                // The first column's value is passed to onselectval. "%" is escaped because a
                // javascript: URL is percent-decoded before it runs.
                sbTr.Append(string.Format("<a href=\"javascript:onselectval('{0}')\" onclick=\"event.returnValue=false;return false;\" title=\"选择\"><img src=\"../Images/pick.gif\" class=\"gridCheckImage\" style=\"border: none;\" /></a>", HttpUtility.JavaScriptStringEncode(ds.Tables[0].Rows[i][0] + "").Replace("%", "%25")));
                sbTr.Append("</td>");

                for (int j = 0; j < ds.Tables[0].Columns.Count; ++j)
                {
                    // Null cells get a non-breaking space so the cell still renders; other values
                    // are HTML-encoded.
                    sbTr.Append(string.Format("<td class=\"dsCell\">{0}</td>",
                        ds.Tables[0].Rows[i][j] == DBNull.Value ? "&nbsp;" : HttpUtility.HtmlEncode(ds.Tables[0].Rows[i][j].ToString())));
                }
                sbTr.Append("</tr>");
            }

            sbTr.Append("<tr>");
            sbTr.Append("<td colspan=\"2\">转到：</td>");
            for (i = 0; i < pagecount; ++i)
            {
                // Links are numbered from 0 and repeat the encoded "var", so the next request
                // resolves the same column.
                sbTr.Append(string.Format("<td><a href=\"?var={1}&page={0}\">{0}</a></td>", i, HttpUtility.UrlEncode(Request.QueryString["var"])));
            }
            sbTr.Append("</tr>");

            sb.Append(sbTr.ToString());
            sb.Append("</table>");
            dsHtmlString = sb.ToString();
        }
        catch (Exception ex)
        {
            dsHtmlString = string.Format(NewAssistant.HtmlFmtErrorSpan, NewAssistant.ReplaceForInnerText(ex.Message));
        }
    }
}
