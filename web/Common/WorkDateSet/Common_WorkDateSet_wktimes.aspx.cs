/*
 * Lists the stored work-time periods, each keyed by a FROMDAY and TODAY pair, and handles their
 * deletion. A delete arrives as a postback with fieldCmd set to "del" and the period's two keys in
 * fieldArg and fieldVal1. The row is read first so that its old WORKTIMES value can be written to
 * the operation log together with the delete. Every load then redraws the table and asks
 * PublicAssistant.getWorkTimeSettings to load the settings, so a stored problem is shown straight
 * away.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Threading;
using System.IO.Compression;
using norviNia.Core;
using norviNia.Core.Database;
using norviNia.Utility;


/// <summary>
/// for wktimes.aspx
/// </summary>
public class Common_WorkDateSet_wktimes : BasePage
{
    protected Button btnAdd;
    protected HtmlForm form1;
    DatabaseHelper _dbHelper = new DatabaseHelper();
    protected string dsHtmlString;


    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        // A user id of zero or below stops the page with the login message before any delete or
        // listing runs.
        if (NewAssistant.CurrentUserOID <= 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, "请登录。");
            return;
        }

        // The delete request comes through hidden form fields, not a server button event.
        if (IsPostBack && Request.Form["fieldCmd"] == "del")
        {
            try
            {
                // Single quotes are doubled so that each key stays inside its quoted SQL string
                // literal; a missing field becomes an empty string.
                string fromDay = (Request.Form["fieldArg"] ?? "").Replace("'", "''");
                string toDay = (Request.Form["fieldVal1"] ?? "").Replace("'", "''");

                // The WORKTIMES value is fetched before the delete, since the row is gone
                // afterwards, and a null result becomes "" for the log entry.
                string xml_original = _dbHelper.ExecuteScalarString(string.Format(
                    @"select WORKTIMES from CON_WORKTIMESETINFO where FROMDAY='{0}' and TODAY='{1}'", fromDay, toDay)) ?? "";

                _dbHelper.ExecuteNonQuery(string.Format(
                    @"delete from CON_WORKTIMESETINFO where FROMDAY='{0}' and TODAY='{1}'", fromDay, toDay));

                // The log records the keys as they were posted, without the quote doubling,
                // followed by the deleted WORKTIMES value.
                norviNia.Core.PublicAssistant.NewOperationLog("工作时间设置", "控制台", "CON_WORKTIMESETINFO", "删除",
                    string.Format("{0},{1}", Request.Form["fieldArg"], Request.Form["fieldVal1"]), xml_original);
            }
            catch (System.Threading.ThreadAbortException) { }
            catch (Exception ex)
            {
                norviNia.Utility.BaseHelper.WebAlert(ex);
            }
        }

        // This runs after a delete too, so the table never shows the removed row.
        bindlist();
    }
    protected void btnAdd_Click(object sender, EventArgs e)
    {
    }

    private void bindlist()
    {
        try
        {
            DataTable dt = _dbHelper.ExecuteDataTable(@"select * from CON_WORKTIMESETINFO order by FROMDAY");
            dsHtmlString = GetRenderHtml(dt);

            // Loading the settings serves as a check: a failure does not stop the listing, but its
            // HTML-escaped message is added in red under the table and raised as an alert once the
            // document is ready.
            try
            {
                norviNia.Core.PublicAssistant.getWorkTimeSettings();
            }
            catch (Exception ex)
            {
                dsHtmlString += string.Format("<br /><span style=\"font-size: 9pt; color: Red\">{0}</span>", BaseHelper.WebReplaceForInnerText(ex.Message));
                BaseHelper.WebAlertWhenDocReady("注意：\r\n" + ex.Message + "\r\n请立即检查并修正。");
            }
        }
        catch (System.Threading.ThreadAbortException) { }
        catch (Exception ex)
        {
            NewAssistant.ClearResponseAndShowError(Response, ex.Message);
        }
    }

    private string GetRenderHtml(DataTable dt)
    {
        // html format for css class name
        string format_td_head = "<td class=\"dsCellHead\" nowrap>{0}</td>";
        // Like format_td_head, but {1} sets a fixed pixel width, used here for the 60px action
        // column.
        string format_td_head_width = "<td class=\"dsCellHead\" style=\"width: {1}px;\" nowrap>{0}</td>";

        // for css class name
        string format_td = "<td class=\"dsCell{0}\" nowrap>{1}</td>";


        string format_href_mod = "<a href=\"javascript:onmod('{0}', '{1}')\">修改</a>";
        string format_href_del = "<a href=\"javascript:ondel('{0}', '{1}')\">删除</a>";

        string ret = "";
        ret += "<table class=\"dsTable\" border=\"0\" cellpadding=\"4\" cellspacing=\"0\">";
        ret += "<tr class=\"dsRowHead\">";
        ret += string.Format(format_td_head, "起始日期");
        ret += string.Format(format_td_head, "截止日期");
        ret += string.Format(format_td_head, "工作时间");
        ret += string.Format(format_td_head_width, "&nbsp;", 60);
        ret += "</tr>";
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            string alt = "";
            if (i % 2 != 0)
                alt = "Alt";

            // start of row, with interactive HTML by <tr> onmouseover .. onmouseout
            ret += string.Format("<tr class=\"dsRow{0}\" onmouseover=\"currentClassName=this.className;this.className='dsRowMouseOver';\" onmouseout=\"this.className=currentClassName;\">", alt);
            
            DataRow row = dt.Rows[i];
            // Stored values are HTML-encoded before they are placed into cells.
            ret += string.Format(format_td, alt, HttpUtility.HtmlEncode(Convert.ToString(row["FROMDAY"])));
            ret += string.Format(format_td, alt, HttpUtility.HtmlEncode(Convert.ToString(row["TODAY"])));

            ret += string.Format(format_td, alt, HttpUtility.HtmlEncode(Convert.ToString(row["WORKTIMES"])));

            // The modify and delete links pass the FROMDAY and TODAY pair, the same two columns
            // the delete statement matches on.
            string button = string.Format(format_href_mod, row["FROMDAY"], row["TODAY"]);
            button += "&nbsp;" + string.Format(format_href_del, row["FROMDAY"], row["TODAY"]);

            ret += string.Format(format_td, alt, button);
            ret += "</tr>";
        }
        ret += "</table>";
        return ret;
    }

}
