/*
 * Builds an HTML table of scheduled tasks for the logged-in user and stores it in dsHtmlString,
 * with lbPreTxt as a caption prefix and tasksCount as the row count. Page_Load stops early when no
 * user is logged in. Otherwise it picks one of three task queries from the first department the
 * user can manage and passes the result to GetRenderHtml, which concatenates the header and one
 * row per task. Any other exception is shown through ClearResponseAndShowError, while a
 * ThreadAbortException, as raised when a response is ended, is ignored.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Web;
using System.Web.SessionState;
using norviNia.Core.Security;

public partial class scheming_list : BasePageV3, IRequiresSessionState
{
    /// <summary>
    /// Stays null unless Page_Load gets through both loading and rendering without an exception.
    /// </summary>
    protected string dsHtmlString;
    /// <summary>
    /// Empty on the dept OID 5000 branch, the current user's department path for other department
    /// managers, and the user's name followed by "的" otherwise.
    /// </summary>
    protected string lbPreTxt = "";
    protected int tasksCount = 0;

    protected void Page_Load(object sender, EventArgs e)
    {
        // A non-positive OID is treated as not logged in; the return keeps the task queries from
        // running.
        if (NewAssistant.CurrentUserOID <= 0)
        {
            NewAssistant.ClearResponseAndShowError(this.Response, "请登录。");
            return;
        }

        try
        {
            norviNia.Scheduler.ScheduledTasks tks = null;

            // Only the first entry of this list decides the query, so its order matters.
            List<norviNia.Web.DataEntity.DeptData> deptsCanManage = NewAssistant.GetDeptsThatCurrentUserCanManage(null, null);

            // An empty list, a group, or any level other than 1 or 2 all fall through to the
            // user's own tasks.
            if (deptsCanManage.Count > 0 && deptsCanManage[0].isGroup == false && (deptsCanManage[0].levelNO == 1 || deptsCanManage[0].levelNO == 2))
            {
                //是大学或院系的计划管理者，而非组的管理者
                if (deptsCanManage[0].OID == 5000)
                {
                    //大学的管理者
                    tks = norviNia.Scheduler.ScheduledTasks.GetSysScheduledTasks(deptsCanManage[0].OID, false);
                }
                else
                {
                    //大学下某院系的管理者，可以维护此院系下的任务计划。
                    lbPreTxt = string.Format("{0}", NewAssistant.CurrentUserDeptPathName);
                    // Filters by both the current user and the managed department.
                    tks = norviNia.Scheduler.ScheduledTasks.GetScheduledTasksByTaskUserOrDept(NewAssistant.CurrentUserOID, deptsCanManage[0].OID, false);
                }
            }
            else
            {
                lbPreTxt = string.Format("用户{0}的", NewAssistant.CurrentUserCNName);
                tks = norviNia.Scheduler.ScheduledTasks.GetScheduledTasksByTaskUser(NewAssistant.CurrentUserOID, false);
            }

            // Rendering runs before counting, so if rendering throws, tasksCount stays 0.
            this.dsHtmlString = GetRenderHtml(tks);
            tasksCount = tks.TaskList.Count;
        }
        catch (System.Threading.ThreadAbortException)
        {
        }
        catch (Exception ex)
        {
            NewAssistant.ClearResponseAndShowError(this.Response, ex.Message);
        }
    }

    /// <summary>
    /// Header and row cells are built under the same "attachwindefz" config check, which keeps
    /// every row's cell count equal to the header's; change both together.
    /// </summary>
    private string GetRenderHtml(norviNia.Scheduler.ScheduledTasks tasks)
    {
        string s = "";
        s += "<table class=\"dsTable\" border=\"0\" cellpadding=\"4\" cellspacing=\"0\">";
        s += "<tr class=\"dsRowHead\">";
        s += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "流程名称");
        s += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "当前版本");
        s += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "执行人");
        s += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "任务时间设置");
        s += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "下次执行时间");
        s += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "状态");
        //卫生局及示范区，定制流程显示的字段
        if (NewAssistant.ParseConfigBoolean("attachwindefz", false))
        {
            s += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "自动发起");
        }
        s += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "创建人");
        s += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "创建时间");
        s += "</tr>";

        // Placeholders are the task OID, the time cell id passed to the client viewit call, and
        // the encoded time description.
        string viewOnClientClickFmt = "<a title=\"点击查看任务详情\" href=\"javascript:viewit({0}, '{1}');\">{2}</a>";
        string urlFmt = "<a title=\"点击查看流程图\" href=\"../flow/flowimg.aspx?def={0}&state=1&nofsc=1\" target=\"_blank\">{1}</a>";

        //add for ecos(窗口模式)
        string urlFmtForEcos = "<a title=\"点击查看流程图\" href=\"../flow/flowimg.aspx?def={0}&state=1&nofsc=1&ecoswinstate=1\" target=\"_blank\">{1}</a>";


        string noVersionInfo = "<span class=\"taskerrmsg\" title=\"注意：该流程还未启用任何版本，此任务将无法执行。\">&lt;无&gt;</span>";
        string noTimeInfo = "<span class=\"taskerrmsg\" title=\"注意：时间已失效，说明任务已延时，或者时间设置有问题。\">&lt;已失效&gt;</span>";
        string noTimeInfoFmt = "<span class=\"taskerrmsg\" title=\"注意：时间已失效，说明任务已延时，或者时间设置有问题。\">{0}</span>";
        string splitUserNameSpanFmt = "<span title=\"{0}\">{1}...</span>";
        string taskEndInfo = "<span class=\"taskerrmsg\">任务已结束</span>";

        for (int i = 0; i < tasks.TaskList.Count; i++)
        {
            string className = "";
            // Odd rows get the "Alt" suffix; row 1 uses dsRowAlt and dsCellAlt, row 2 uses dsRow
            // and dsCell.
            if (i % 2 != 0)
            {
                className = "Alt";
            }
            string rowId = string.Format("taskrow{0}", i);
            string timecellId = string.Format("timecell{0}", i);
            norviNia.Scheduler.ScheduledTask m = tasks.TaskList[i];

            string s2 = "";

            // The mouse-over handler saves the row's class in the page-level currentClassName so
            // mouse-out can restore it.
            s += string.Format("<tr class=\"dsRow{0}\" onmouseover=\"currentClassName=this.className;this.className='dsRowMouseOver';\" onmouseout=\"this.className=currentClassName;\" id=\"{1}\">", className, rowId);

            s2 = "";
            // Tasks of dept OID 5000 show only the business name; others show "Dept\Biz", with
            // both parts HTML-encoded.
            if (m.DeptOID == 5000)
            {
                s2 = HttpUtility.HtmlEncode(m.BizName);
            }
            else
            {
                s2 = string.Format("{0}\\{1}", HttpUtility.HtmlEncode(m.DeptName), HttpUtility.HtmlEncode(m.BizName));
            }
            s += string.Format("<td class=\"dsCell{0}\" nowrap>{1}</td>", className, s2);

            s2 = "";
            // An empty version shows a warning marker. A set version becomes a flow-chart link
            // only for top-most users or holders of the "流程检索权" right.
            if (string.IsNullOrEmpty(m.BizVersion))
            {
                s2 = noVersionInfo;
            }
            else
            {
                s2 = HttpUtility.HtmlEncode(m.BizVersion);

                if(NewAssistant.TopMostUserOIDs.Contains(NewAssistant.CurrentUserOID) || NewAssistant.IsCurrentUserHasRight("流程检索权"))
                {
                    s2 = string.Format(NewAssistant.isInECOS ? urlFmtForEcos : urlFmt, m.BizDefOID, HttpUtility.HtmlEncode(m.BizVersion));                    
                }
            }
            s += string.Format("<td class=\"dsCell{0}\" nowrap>{1}</td>", className, s2);

            string str = m.UserNamesString3;
            string[] arr = str.Split(',');
            // With more than two comma-separated names, only the first two plus "..." are shown
            // and the full list goes in the tooltip; for example, "A,B,C" shows "A,B..." with
            // title "A,B,C".
            if (arr.Length > 2)
            {
                s += string.Format("<td class=\"dsCell{0}\" nowrap>{1}</td>", className, string.Format(splitUserNameSpanFmt, HttpUtility.HtmlEncode(m.UserNamesString3), HttpUtility.HtmlEncode(arr[0] + "," + arr[1])));           
            }
            else
            {
                s += string.Format("<td class=\"dsCell{0}\" nowrap>{1}</td>", className, HttpUtility.HtmlEncode(m.UserNamesString3));
            }
            s += string.Format("<td class=\"dsCell{0}\">{1}</td>", className, string.Format(viewOnClientClickFmt, m.TaskOID, timecellId, HttpUtility.HtmlEncode(m.TimeDesc)));

            DateTime dt;

            // A task counts as ended when it has an end date at least five seconds in the past;
            // this replaces the next-time display.
            if (m.EndDate != DateTime.MinValue && m.EndDate <= DateTime.Now.AddSeconds(-5))
            {
                s += string.Format("<td class=\"dsCell{0}\" id=\"{2}\">{1}</td>", className, taskEndInfo, timecellId);
            }
            else
            {
                // When PassHoliday is set, the next time is moved by GetFirstWorkDate. MinValue is
                // excluded so an unset time is not shifted.
                if (m.NextTime != DateTime.MinValue && m.PassHoliday)
                {
                    dt = norviNia.Core.PublicAssistant.GetFirstWorkDate(m.NextTime);
                }
                else
                {
                    dt = m.NextTime;
                }

                s2 = "";
                if (dt != DateTime.MinValue)
                {
                    s2 = dt.ToString("yyyy年MM月dd日 HH点mm分");
                }

                // The time is flagged as invalid when it is unset, falls after the end date, or is
                // already past; a known date is still shown inside the warning span.
                if (dt == DateTime.MinValue || (m.EndDate != DateTime.MinValue && dt > m.EndDate) || dt < DateTime.Now)
                {
                    //还是应显示日期，方便查看。
                    if (s2 == "")
                    {
                        s += string.Format("<td class=\"dsCell{0}\" id=\"{2}\">{1}</td>", className, noTimeInfo, timecellId);
                    }
                    else
                    {
                        s += string.Format("<td class=\"dsCell{0}\" id=\"{2}\">{1}</td>", className, string.Format(noTimeInfoFmt, s2), timecellId);
                    }
                }
                else
                {
                    s += string.Format("<td class=\"dsCell{0}\" id=\"{2}\">{1}</td>", className, s2, timecellId);
                }
            }

            s2 = "";
            // Only 0 and 1 have their own labels; every other state value is shown as deleted.
            if (m.State == 0)
            {
                s2 = "暂停";
            }
            else if (m.State == 1)
            {
                s2 = "启用";
            }
            else
            {
                s2 = "已删除";
            }
            s += string.Format("<td class=\"dsCell{0}\" nowrap>{1}</td>", className, s2);

            //卫生局及示范区，定制流程显示的字段
            if (NewAssistant.ParseConfigBoolean("attachwindefz", false))
            {                
                s += string.Format("<td class=\"dsCell{0}\" nowrap>{1}</td>", className, m.AutoDraft?"是":"否");
            }
            s += string.Format("<td class=\"dsCell{0}\" nowrap>{1}</td>", className, HttpUtility.HtmlEncode(m.CreatorName));
            // Only the task's date and time are inserted here, formatted as numbers, so it is not
            // encoded.
            s += string.Format("<td class=\"dsCell{0}\">{1}</td>", className, m.CreateTime.ToString("yyyy-MM-dd HH:mm:ss"));

            s += "</tr>";
        }
        s += "</table>";
        return s;
    }
}
