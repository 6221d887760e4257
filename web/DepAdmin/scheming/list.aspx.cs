/*
 * Lists the scheduled tasks of one department as an HTML table. Page_Load takes the department oid
 * from query key "d" and its name from "n". It checks that the oid is the admin's department or
 * one below it, then loads that department's system tasks. GetRenderHtml builds one row per task
 * into dsHtmlString and calls AppendRowTail for each row's last four cells. Any exception replaces
 * the whole response with the exception message.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


using norviNia.Core;

using norviNia.Core.Model;
using norviNia.EConsole.Entity;
using norviNia.EConsole.Business;
using norviNia.Core.Utility;
using norviNia.Scheduler;

public class DepAdmin_scheming_list : BasePage
{
    /// <summary>
    /// These stay at their defaults when "d" is missing, invalid or not positive, because Page_Load
    /// returns early.
    /// </summary>
    protected long deptOID;
    protected string deptName;
    protected string dsHtmlString;
    protected int tasksCount = 0;

    protected HtmlForm form1;


    #region Page events

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // TryParse leaves deptOID at 0 on a missing or non-numeric value, and the next check
            // stops on that.
            long.TryParse(Request.QueryString["d"], out deptOID);
            if (deptOID <= 0)
                return;
            // The thrown message becomes the whole response through the catch below.
            if (!PublicAssistant.IsSameOrChildDeptOfAnother(deptOID, NewAssistant.CurrentAdminDeptOID))
                throw new Exception("未授权访问。");
            // Appending "" turns a missing "n" into an empty string instead of null.
            deptName = (Request.QueryString["n"] + "");

            // 获取系统调度任务
            ScheduledTasks tasks = ScheduledTasks.GetSysScheduledTasks(deptOID, false);
            dsHtmlString = GetRenderHtml(tasks);
            tasksCount = tasks.TaskList.Count;
        }
        catch(System.Threading.ThreadAbortException) { }
        catch(Exception ex)
        {
            try
            {
                // Response.End raises ThreadAbortException; the empty inner catch swallows that
                // and any other failure while writing.
                Response.Clear();
                Response.Write(ex.Message);
                Response.End();
            }
            catch { }
        }
    }


    //警示图片
    protected string warningimghtml1 = "<img src=\"../../Images/warning2.gif\" alt=\"\" border=\"0\" title=\"注意：该流程还未启用任何版本，此任务将无法执行。\"/>";
    /// <summary>
    /// Appended to next-run cells whose time has passed or is invalid; the other warning image goes
    /// with the no-version placeholder.
    /// </summary>
    protected string warningimghtml2 = "<img src=\"../../Images/warning2.gif\" alt=\"\" border=\"0\" title=\"注意：时间已失效，说明任务已延时，或者时间设置有问题。\"/>";

    /// <summary>
    /// Builds the whole table by string concatenation: a header row, then one row per task in list
    /// order, closed after the loop.
    /// </summary>
    private string GetRenderHtml(ScheduledTasks tasks)
    {
        string renderHtml = "";

        renderHtml += "<table class=\"dsTable\" border=\"0\" cellpadding=\"4\" cellspacing=\"0\">";
        renderHtml += "<tr class=\"dsRowHead\">";
        renderHtml += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "&nbsp;");
        renderHtml += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "流程名称");
        renderHtml += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "当前版本");
        renderHtml += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "执行人");
        renderHtml += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "任务时间设置");
        renderHtml += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "下次执行时间");
        renderHtml += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "状态");
        renderHtml += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "自动发起");
        renderHtml += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "创建人");
        renderHtml += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "创建时间");
        renderHtml += "</tr>";

        // The templates below are filled per task; the delete icon passes the task oid and the
        // row's id to delit.
        string cellbody1A = "<img src=\"../../Images/delet.gif\" alt=\"删除\" title=\"删除\" style=\"cursor: hand;\" onclick=\"delit({0}, '{1}')\" />";
        string cellbody2A = "<a href=\"javascript:editit({0});\">{1}</a>";
        string cellbody4A = "<a href=\"javascript:viewit({0}, '{1}');\">{2}</a>";
        string cellbody3A = "<span class=\"errmsg\" title=\"注意：该流程还未启用任何版本，此任务将无法执行。\">&lt;无&gt;</span>" + warningimghtml1;
        string cellbody5A = "<span class=\"errmsg\" title=\"注意：时间已失效，说明任务已延时，或者时间设置有问题。\">&lt;已失效&gt;</span>" + warningimghtml2;
        string cellbody5A2 = "<span class=\"errmsg\" title=\"注意：时间已失效，说明任务已延时，或者时间设置有问题。\">{0}</span>" + warningimghtml2;
        string cellbody6A = "<span title=\"{0}\">{1}...</span>";
        string cellbody7A = "<span class=\"errmsg\">任务已结束</span>";

        for (int i = 0; i < tasks.TaskList.Count; i++)
        {
            string rowStyle = "";
            // Odd indexes get the "Alt" suffix, e.g. i = 1 gives classes dsRowAlt and dsCellAlt,
            // which alternates the row styles.
            if (i % 2 != 0)
            {
                rowStyle = "Alt";
            }

            // Ids depend on the index, e.g. taskrow3 and timecell3. The time-cell id marks the
            // next-run cell and is passed to viewit.
            string rownid = string.Format("taskrow{0}", i);

            string cellbody4OID = string.Format("timecell{0}", i);

            ScheduledTask task = tasks.TaskList[i];
            string tdHtml = "";

            renderHtml += string.Format("<tr class=\"dsRow{0}\" onmouseover=\"currentClassName=this.className;this.className='dsRowMouseOver';\" onmouseout=\"this.className=currentClassName;\" id=\"{1}\">", rowStyle, rownid);
            renderHtml += string.Format("<td class=\"dsCell{0}\" title=\"{2}\" nowrap>{1}</td>", rowStyle, string.Format(cellbody1A, task.TaskOID, rownid), task.TaskOID);
            tdHtml = "";
            // In the 5000 view, tasks of other departments get a department prefix, e.g.
            // "(DeptName)BizName"; other views show only the name.
            if (deptOID == 5000L)
            {
                if (task.DeptOID == 5000L)
                {
                    tdHtml = task.BizName;
                }
                else
                {
                    tdHtml = string.Format("({0}){1}", task.DeptName, task.BizName);
                }
            }
            else
            {
                tdHtml = task.BizName;
            }
            renderHtml += string.Format("<td class=\"dsCell{0}\" nowrap>{1}</td>", rowStyle, string.Format(cellbody2A, task.TaskOID, HttpUtility.HtmlEncode(tdHtml)));
            // A task with no version shows the "<无>" placeholder with a warning that it cannot
            // run.
            if (string.IsNullOrEmpty(task.BizVersion))
            {
                renderHtml += string.Format("<td class=\"dsCell{0}\" nowrap>{1}</td>", rowStyle, cellbody3A);
            }
            else
            {
                renderHtml += string.Format("<td class=\"dsCell{0}\" nowrap>{1}</td>", rowStyle, HttpUtility.HtmlEncode(task.BizVersion));
            }
            //获取人员列表，在表格中显示时只显示前两个
            string taskUserName = task.UserNamesString3;
            // With more than two names only the first two show, followed by "..."; e.g. "a,b,c"
            // shows "a,b..." with "a,b,c" as the tooltip.
            string[] taskUserNames = taskUserName.Split(',');
            if (taskUserNames.Length > 2)
            {
                renderHtml += string.Format("<td class=\"dsCell{0}\" nowrap>{1}</td>", rowStyle, string.Format(cellbody6A, HttpUtility.HtmlEncode(task.UserNamesString3), HttpUtility.HtmlEncode(taskUserNames[0] + "," + taskUserNames[1])));
            }
            else
            {
                renderHtml += string.Format("<td class=\"dsCell{0}\" nowrap>{1}</td>", rowStyle, HttpUtility.HtmlEncode(task.UserNamesString3));
            }
            renderHtml += string.Format("<td class=\"dsCell{0}\">{1}</td>", rowStyle, string.Format(cellbody4A, task.TaskOID, cellbody4OID, task.TimeDesc));
            // A set EndDate at least five seconds in the past marks the task as ended; the row is
            // finished and the next-run logic is skipped.
            if (task.EndDate != DateTime.MinValue)
            {
                if (task.EndDate <= DateTime.Now.AddSeconds(-5))
                {
                    renderHtml += string.Format("<td class=\"dsCell{0}\" id=\"{2}\">{1}</td>", rowStyle, cellbody7A, cellbody4OID);
                    AppendRowTail(ref renderHtml, task, rowStyle);
                    continue;
                }
            }
            DateTime nextTime = task.NextTime;
            // With PassHoliday set, a real next time is moved to the first work date that
            // PublicAssistant.GetFirstWorkDate returns.
            if (task.NextTime != DateTime.MinValue && task.PassHoliday == true)
            {
                nextTime = PublicAssistant.GetFirstWorkDate(task.NextTime);
            }
            tdHtml = "";
            if (nextTime != DateTime.MinValue)
            {
                tdHtml = nextTime.ToString("yyyy年MM月dd日 HH点mm分");
            }

            // A next time counts as expired when it is missing, after a set EndDate, or already
            // earlier than now. A missing time shows "<已失效>", and otherwise the formatted time is
            // shown in red.
            if (nextTime == DateTime.MinValue || (task.EndDate != DateTime.MinValue && nextTime > task.EndDate) || nextTime < DateTime.Now)
            {
                if (tdHtml == "")
                {
                    renderHtml += string.Format("<td class=\"dsCell{0}\" id=\"{2}\">{1}</td>", rowStyle, cellbody5A, cellbody4OID);
                }
                else
                {
                    renderHtml += string.Format("<td class=\"dsCell{0}\" id=\"{2}\">{1}</td>", rowStyle, string.Format(cellbody5A2, tdHtml), cellbody4OID);
                }
            }
            else
            {
                renderHtml += string.Format("<td class=\"dsCell{0}\" id=\"{2}\">{1}</td>", rowStyle, tdHtml, cellbody4OID);
            }

            AppendRowTail(ref renderHtml, task, rowStyle);
        }
        renderHtml += "</table>";

        return renderHtml;
    }

    /// <summary>
    /// Adds the state, auto-draft, creator and creation-time cells and closes the row. The string
    /// is passed by ref so the caller's table grows.
    /// </summary>
    private void AppendRowTail(ref string renderHtml, ScheduledTask task, string rowStyle)
    {
        string tdHtml = "";
        // State 0 means paused and 1 means enabled; any other value is shown as deleted.
        if (task.State == 0)
            tdHtml = "暂停";
        else if (task.State == 1)
            tdHtml = "启用";
        else
            tdHtml = "已删除";
        renderHtml += string.Format("<td class=\"dsCell{0}\" nowrap>{1}</td>", rowStyle, tdHtml);
        renderHtml += string.Format("<td class=\"dsCell{0}\" nowrap>{1}</td>", rowStyle, task.AutoDraft ? "是" : "否");
        renderHtml += string.Format("<td class=\"dsCell{0}\" nowrap>{1}</td>", rowStyle, HttpUtility.HtmlEncode(task.CreatorName));
        renderHtml += string.Format("<td class=\"dsCell{0}\">{1}</td>", rowStyle, task.CreateTime.ToString("yyyy-MM-dd HH:mm:ss"));
        renderHtml += "</tr>";
    }

    #endregion
}
