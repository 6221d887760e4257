/*
 * Shows one scheduled task's details as an HTML table and lets the user recompute its next run
 * date. Page_Load checks the user and the o query id, loads the task through
 * NewAssistant.GetScheduledTaskInfo, and builds the table into dsHtmlString, encoding each field
 * except the schedule text. Both buttons call NewAssistant.CalculateScheduledTaskNextDate, the
 * skip button with true as its second argument, and then reload the page by script. The reload is
 * needed because on a postback Page_Load runs before the click handler, so the table built on that
 * request still shows the old next date.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Data.Common;
using System.Text;
using norviNia.Core;
using norviNia.Core.Database;
using norviNia.Core.Schema;
using norviNia.Core.Utils;
using norviNia.Utility;

public partial class DepAdmin_scheming_view : System.Web.UI.Page
{
    /// <summary>
    /// Holds the finished table markup; it stays empty when Page_Load ends early with an error.
    /// </summary>
    protected string dsHtmlString = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        if (NewAssistant.CurrentUserOID <= 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, null);
            return;
        }

        long taskOID;
        if (!long.TryParse(Request.QueryString["o"], out taskOID) || taskOID <= 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, null);
            return;
        }

        string showError = null;
        // A non-empty showError replaces the page with that message; otherwise the returned data
        // set is used.
        DataSet ds = NewAssistant.GetScheduledTaskInfo(taskOID, out showError);
        if (!string.IsNullOrEmpty(showError))
        {
            NewAssistant.ClearResponseAndShowError(Response, showError);
            return;
        }

        // Only row 0 of the first table is read, with no count check, so the call must return a
        // row whenever it reports no error.
        DataTable dt = ds.Tables[0];
        StringBuilder content = new StringBuilder("\r\n<table style=\"width: 810px;\" class=\"listtable\">");
        content.Append("\r\n<tr>");
        content.Append("\r\n    <th style=\"width: 120px; text-align: right;\">计划任务标题：</th>");
        content.Append("\r\n    <td>" + BaseHelper.HtmlEncode(dt.Rows[0]["SHEDULEDTASKTITLE"].ToString()) + "</td>");
        content.Append("\r\n</tr>");
        content.Append("\r\n<tr>");
        content.Append("\r\n    <th style=\"width: 120px; text-align: right;\">计划任务状态：</th>");
        string taskstatus = dt.Rows[0]["TASKSTATUS"].ToString();
        // The stored TASKSTATUS code is turned into display text by the item list named in
        // DataSource.
        DBColumnTypeUtil_CPWManual typeutil = new DBColumnTypeUtil_CPWManual()
        {
            DataSourceType = 0,
            DataSource = "norviNia.exe_0.SystemData.CON_SCHEDULEDTASK.TASKSTATUS.xml"
        };
        string taskstatusname = typeutil.getItemText(taskstatus);
        content.Append("\r\n    <td>" + BaseHelper.HtmlEncode(taskstatusname) + "</td>");
        content.Append("\r\n</tr>");
        content.Append("\r\n<tr>");
        content.Append("\r\n    <th style=\"text-align: right; vertical-align: top;\">执行内容：</th>");
        content.Append("\r\n    <td>" + BaseHelper.HtmlEncode(dt.Rows[0]["ARGUMENTTEXT"].ToString()) + "</td>");
        content.Append("\r\n</tr>");
        content.Append("\r\n<tr>");
        content.Append("\r\n    <th style=\"text-align: right; vertical-align: top;\">附件：</th>");
        content.Append("\r\n    <td>" + BaseHelper.HtmlEncode(dt.Rows[0]["OLDATTACHMENT"].ToString()) + "</td>");
        content.Append("\r\n</tr>");
        content.Append("\r\n<tr>");
        content.Append("\r\n    <th style=\"text-align: right; vertical-align: top;\">邮件接收部门：</th>");
        content.Append("\r\n    <td>" + BaseHelper.HtmlEncode(dt.Rows[0]["ADDRESSDEPTNAME"].ToString()) + "</td>");
        content.Append("\r\n</tr>");
        content.Append("\r\n<tr>");
        content.Append("\r\n    <th style=\"text-align: right; vertical-align: top;\">邮件接收人：</th>");
        content.Append("\r\n    <td>" + BaseHelper.HtmlEncode(dt.Rows[0]["ADDRESSTOUSERNAMES"].ToString()) + "</td>");
        content.Append("\r\n</tr>");
        content.Append("\r\n<tr>");
        content.Append("\r\n    <th style=\"text-align: right; vertical-align: top;\">邮箱地址：</th>");
        content.Append("\r\n    <td>" + BaseHelper.HtmlEncode(dt.Rows[0]["ADDRESSLIST"].ToString()) + "</td>");
        content.Append("\r\n</tr>");
        content.Append("\r\n<tr>");
        content.Append("\r\n    <th style=\"text-align: right; vertical-align: middle;\">执行周期：</th>");
        string schedulecalendar = dt.Rows[0]["SCHEDULECALENDARTEXT"].ToString();
        // The schedule text is appended unencoded because it carries <br /> breaks. Each break
        // closes the current row and opens one with a &nbsp; spacer cell. "A<br />B" thus becomes
        // roughly "A</td></tr><tr><td>&nbsp;</td><td>B", giving every schedule line its own row in
        // the nested table.
        schedulecalendar = schedulecalendar.Replace("<br />", "</td></tr><tr><td>\r\n    &nbsp;\r\n</td><td>");
        content.Append("\r\n    <td><table cellpadding=\"2\"><tr>");
        content.Append("<td>");
        content.Append(schedulecalendar);
        content.Append("</td></tr></table></td>");
        content.Append("\r\n</tr>");
        content.Append("\r\n<tr>");
        content.Append("\r\n    <th style=\"text-align: right; vertical-align: middle;\">下次执行时间：</th>");
        content.Append("\r\n    <td>" + BaseHelper.HtmlEncode(dt.Rows[0]["NEXTDATE"].ToString()) + "</td>");
        content.Append("\r\n</tr>");
        content.Append("\r\n<tr>");
        content.Append("\r\n    <th style=\"text-align: right; vertical-align: middle;\">越过节假日时：</th>");
        content.Append("\r\n    <td>" + BaseHelper.HtmlEncode(dt.Rows[0]["IFPASSHOLIDAYTEXT"].ToString()) + "</td>");
        content.Append("\r\n</tr>");
        content.Append("\r\n</table>");

        // The table is only built after all checks pass, so an error leaves dsHtmlString empty.
        dsHtmlString = content.ToString();
    }

    protected void btnReCalculateNextTime_Click(object sender, EventArgs e)
    {
        long taskOID;
        if (!long.TryParse(Request.QueryString["o"], out taskOID) || taskOID <= 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, null);
            return;
        }

        // An empty or null return means success; any text is shown as an alert and the page is not
        // reloaded.
        string showError = NewAssistant.CalculateScheduledTaskNextDate(taskOID);
        if (!string.IsNullOrEmpty(showError))
        {
            NewAssistant.Alert(this, showError);
            return;
        }

        // Assigning the location reloads the page with a plain request, so Page_Load runs again
        // and the table shows the new next date.
        string refreshJs = "window.location = window.location;";
        ClientScript.RegisterClientScriptBlock(this.GetType(), "refreshJs", string.Format(NewAssistant.JSFormatString, refreshJs));
    }

    protected void btnSkipOnce_Click(object sender, EventArgs e)
    {
        long taskOID;
        if (!long.TryParse(Request.QueryString["o"], out taskOID) || taskOID <= 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, null);
            return;
        }

        // Same as recalculating, but with true as the second argument of
        // CalculateScheduledTaskNextDate.
        string showError = NewAssistant.CalculateScheduledTaskNextDate(taskOID, true);
        if (!string.IsNullOrEmpty(showError))
        {
            NewAssistant.Alert(this, showError);
            return;
        }

        string refreshJs = "window.location = window.location;";
        // Reload, as after recalculation, so the table shows the updated date.
        ClientScript.RegisterClientScriptBlock(this.GetType(), "refreshJs", string.Format(NewAssistant.JSFormatString, refreshJs));
    }
}
