/*
 * Loads the scheduled tasks the logged-in user may see and renders them as an HTML table.
 * Page_Load rejects users without a positive OID. It then picks one of three loaders from the
 * first department the user can manage, or from the user alone. It passes the result to
 * GetRenderHtml and leaves the markup, the task count and a label prefix in protected fields. Any
 * exception other than ThreadAbortException clears the response and shows its message instead.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections.Generic;
using norviNia.Scheduler;
using norviNia.Core;
using norviNia.Web.DataEntity;

public partial class scheming_list : BasePageV3
{
    /// <summary>
    /// Complete table markup from GetRenderHtml; stays null when the user is rejected or loading
    /// throws.
    /// </summary>
    protected string dsHtmlString;
    /// <summary>
    /// Prefix text: the department path, or a phrase built from the user's name; the 5000 branch
    /// leaves it empty.
    /// </summary>
    protected string lbPreTxt = "";
    /// <summary>
    /// Number of tasks rendered; stays 0 if loading fails before the count is taken.
    /// </summary>
    protected int tasksCount = 0;

    protected void Page_Load(object sender, EventArgs e)
    {
        // An OID of zero or less counts as not logged in, and nothing is loaded after the error is
        // written.
        if (NewAssistant.CurrentUserOID <= 0) //验证当前用户是否具有访问权
        {
            NewAssistant.ClearResponseAndShowError(Response, "请登录。");
            return;
        }

        try
        {
            ScheduledTasks tasks = null;

            // Only the first entry of this list decides the scope; later entries are never looked
            // at.
            List<DeptData> dataList = NewAssistant.GetDeptsThatCurrentUserCanManage(null, null);
            // An empty list, or a first entry that is a group, falls back to the user's own tasks
            // in the outer else.
            if (dataList.Count > 0 && !dataList[0].isGroup)
            {
                // Only levels 1 and 2 get a department-wide list; any other level gets the user's
                // own tasks.
                if (dataList[0].levelNO == 1 || dataList[0].levelNO == 2)
                {
                    // Department OID 5000 uses the system loader and sets no prefix.
                    if (dataList[0].OID == 5000L)
                    {
                        tasks = ScheduledTasks.GetSysScheduledTasks(dataList[0].OID);
                    }
                    else
                    {
                        lbPreTxt = String.Format("{0}", NewAssistant.CurrentUserDeptPathName);
                        // Queries by both the current user's OID and the department's OID.
                        tasks = ScheduledTasks.GetScheduledTasksByTaskUserOrDept(NewAssistant.CurrentUserOID, dataList[0].OID);
                    }
                }
                else
                {
                    lbPreTxt = String.Format("用户{0}的", NewAssistant.CurrentUserCNName);
                    tasks = ScheduledTasks.GetScheduledTasksByTaskUser(NewAssistant.CurrentUserOID);
                }
            }
            else
            {
                lbPreTxt = String.Format("用户{0}的", NewAssistant.CurrentUserCNName);
                tasks = ScheduledTasks.GetScheduledTasksByTaskUser(NewAssistant.CurrentUserOID);
            }
            // Every branch above assigns tasks before this point, so rendering and counting always
            // see a loaded collection.
            dsHtmlString = this.GetRenderHtml(tasks);
            tasksCount = tasks.TaskList.Count;
            return;
        }
        catch (System.Threading.ThreadAbortException)
        { }
        catch (Exception ex)
        {
            // The response is cleared here, so a half-built page is not sent along with the error.
            NewAssistant.ClearResponseAndShowError(Response, ex.Message);
        }
    }

    /// <summary>
    /// Builds a nine-column table by string concatenation, writing one row per task in TaskList
    /// order. The header row comes first, and cells use the same alternating class suffix as their
    /// row.
    /// </summary>
    private string GetRenderHtml(ScheduledTasks tasks)
    {
        string html = "";
        html += "<table class=\"dsTable\" border=\"0\" cellpadding=\"4\" cellspacing=\"0\">";

        html += "<tr class=\"dsRowHead\">";
        html += String.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "流程名称");
        html += String.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "当前版本");
        html += String.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "执行人");
        html += String.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "任务时间设置");
        html += String.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "下次执行时间");
        html += String.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "状态");
        html += String.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "自动发起");
        html += String.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "创建人");
        html += String.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "创建时间");
        html += "</tr>";

        // Calls viewit with the task OID and the id of the row's next-run cell, so the script can
        // address that cell.
        string linkTaskString = "<a title=\"点击查看任务详情\" href=\"javascript:viewit({0}, '{1}');\">{2}</a>";
        string linkBizString = "<a title=\"点击查看流程图\" href=\"../flow/flowimg.aspx?def={0}&state=1&nofsc=1\" target=\"_blank\">{1}</a>";
        // Differs from linkBizString only by the extra ecoswinstate=1 parameter and is chosen when
        // isInECOS is true.
        string linkBizString2 = "<a title=\"点击查看流程图\" href=\"../flow/flowimg.aspx?def={0}&state=1&nofsc=1&ecoswinstate=1\" target=\"_blank\">{1}</a>";
        // Shown instead of a version when BizVersion is null or empty.
        string nullString = "<span class=\"taskerrmsg\" title=\"注意：该流程还未启用任何版本，此任务将无法执行。\">&lt;无&gt;</span>";
        string expString = "<span class=\"taskerrmsg\" title=\"注意：时间已失效，说明任务已延时，或者时间设置有问题。\">&lt;已失效&gt;</span>";
        // Keeps the warning style of expString but shows the actual computed time.
        string expString2 = "<span class=\"taskerrmsg\" title=\"注意：时间已失效，说明任务已延时，或者时间设置有问题。\">{0}</span>";
        // The title carries the full executor list, and the visible text shows a shortened form
        // followed by an ellipsis.
        string userNameString = "<span title=\"{0}\">{1}...</span>";
        string endString = "<span class=\"taskerrmsg\">任务已结束</span>";

        for (int i = 0; i < tasks.TaskList.Count; i++)
        {
            string className = "";
            // Odd rows get the suffix "Alt", so i=0 gives dsRow/dsCell and i=1 gives
            // dsRowAlt/dsCellAlt.
            if (i % 2 != 0)
            {
                className = "Alt";
            }
            // Ids are unique per row because they use the loop index, e.g. taskrow3 and timecell3.
            string taskRowId = String.Format("taskrow{0}", i);
            string taskTimesCellId = String.Format("timecell{0}", i);
            ScheduledTask task = tasks.TaskList[i];
            string str = "";
            // On mouseover the row's class is saved in the script variable currentClassName, and
            // on mouseout it is restored.
            html += String.Format("<tr class=\"dsRow{0}\" onmouseover=\"currentClassName=this.className;this.className='dsRowMouseOver';\" onmouseout=\"this.className=currentClassName;\" id=\"{1}\">", className, taskRowId);
            //部门
            str = "";
            // Tasks of department 5000 show only the business name; the others show
            // "DeptName\BizName".
            if (task.DeptOID == 5000L)
            {
                str = task.BizName;
            }
            else
            {
                str = String.Format("{0}\\{1}", task.DeptName, task.BizName);
            }
            html += String.Format("<td class=\"dsCell{0}\" nowrap>{1}</td>", className, System.Web.HttpUtility.HtmlEncode(str));
            //当前版本
            str = "";
            if (String.IsNullOrEmpty(task.BizVersion))
            {
                str = nullString;
            }
            else
            {
                str = System.Web.HttpUtility.HtmlEncode(task.BizVersion);
                // 本用户是最高权限人员或者是流程检索权才显示流程活动对象
                if (NewAssistant.TopMostUserOIDs.Contains(NewAssistant.CurrentUserOID) || NewAssistant.IsCurrentUserHasRight("流程检索权"))
                {
                    // Only top-most users or holders of the named right get a link to the flow
                    // diagram; everyone else sees plain encoded text.
                    str = String.Format(NewAssistant.isInECOS ? linkBizString2 : linkBizString, task.BizDefOID, System.Web.HttpUtility.HtmlEncode(task.BizVersion));
                }
            }
            html += String.Format("<td class=\"dsCell{0}\" nowrap>{1}</td>", className, str);
            //执行人
            string[] agentNames = task.UserNamesString3.Split(',');
            // For "a,b,c" the split gives 3 parts, so the cell shows "a,b..." with all names in
            // the title; two names or fewer are shown whole.
            if (agentNames.Length > 2)
            {
                html += String.Format("<td class=\"dsCell{0}\" nowrap>{1}</td>", className, String.Format(userNameString, System.Web.HttpUtility.HtmlEncode(task.UserNamesString3), System.Web.HttpUtility.HtmlEncode(agentNames[0] + "," + agentNames[1])));
            }
            else
            {
                html += String.Format("<td class=\"dsCell{0}\" nowrap>{1}</td>", className, System.Web.HttpUtility.HtmlEncode(task.UserNamesString3));
            }
            //任务时间设置
            html += String.Format("<td class=\"dsCell{0}\">{1}</td>", className, String.Format(linkTaskString, task.TaskOID, taskTimesCellId, task.TimeDesc));

            //下次执行时间
            if (task.EndDate != DateTime.MinValue && task.EndDate <= DateTime.Now.AddSeconds(-5))
            {
                // A set end date that lies at least 5 seconds in the past shows the ended marker
                // instead of any next-run time.
                html += String.Format("<td class=\"dsCell{0}\" id=\"{2}\">{1}</td>", className, endString, taskTimesCellId);
            }
            else
            {
                DateTime nextTime = task.NextTime;
                // With holiday skipping on, the time moves to the first work date from
                // GetFirstWorkDate; MinValue is passed through unchanged.
                if (task.NextTime != DateTime.MinValue && task.PassHoliday) //跳过节假日
                {
                    nextTime = PublicAssistant.GetFirstWorkDate(task.NextTime);
                }
                str = "";
                if (nextTime != DateTime.MinValue)
                {
                    str = nextTime.ToString("yyyy年MM月dd日 HH点mm分");
                }
                // Flagged as expired when there is no next time, when it lies beyond a set end
                // date, or when it is already past. str is empty only in the MinValue case, which
                // picks the plain marker.
                if (nextTime == DateTime.MinValue || ((task.EndDate != DateTime.MinValue) && (nextTime > task.EndDate)) || nextTime < DateTime.Now)
                {
                    if (str == "")
                    {
                        html += String.Format("<td class=\"dsCell{0}\" id=\"{2}\">{1}</td>", className, expString, taskTimesCellId);
                    }
                    else
                    {
                        html += String.Format("<td class=\"dsCell{0}\" id=\"{2}\">{1}</td>", className, String.Format(expString2, str), taskTimesCellId);
                    }
                }
                else
                {
                    html += String.Format("<td class=\"dsCell{0}\" id=\"{2}\">{1}</td>", className, str, taskTimesCellId);
                }
            }
            str = "";
            // 0 means paused and 1 means enabled; any other state value is shown as deleted.
            if (task.State == 0)
            {
                str = "暂停";
            }
            else if (task.State == 1)
            {
                str = "启用";
            }
            else
            {
                str = "已删除";
            }
            html += String.Format("<td class=\"dsCell{0}\" nowrap>{1}</td>", className, str);
            //自动发起
            html += String.Format("<td class=\"dsCell{0}\" nowrap>{1}</td>", className, task.AutoDraft ? "是" : "否");
            //创建人
            html += String.Format("<td class=\"dsCell{0}\" nowrap>{1}</td>", className, System.Web.HttpUtility.HtmlEncode(task.CreatorName));
            //创建时间
            html += String.Format("<td class=\"dsCell{0}\">{1}</td>", className, task.CreateTime.ToString("yyyy-MM-dd HH:mm:ss"));
            html += "</tr>";
        }
        html += "</table>";
        return html;
    }
}
