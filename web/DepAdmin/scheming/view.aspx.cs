/*
 * Shows one scheduled task as a read-only HTML table in dsHtmlString and lets an admin recalculate
 * or skip its next run time. On first load the task is either loaded by the "oid" query value,
 * checked against the admin's department and cached in Session, or taken from an already cached
 * preview object, in which case both buttons are hidden. Later postbacks read the task back
 * through TheTask, which uses the TaskOID kept in ViewState. The effective next time lives in
 * ViewState as ActNextTime. Each button writes the new time to the database, logs it, re-renders
 * the table and registers a client call to refreshnexttime.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using norviNia.Utility;
using norviNia.EConsole.Business;
using norviNia.EConsole.Entity;
using norviNia.EConsole.Common;
using norviNia.Core;
using norviNia.Core.Database;
using norviNia.Core.Utilities;
using norviNia.Scheduler;

public class DepAdmin_scheming_view : BasePage
{
    protected string dsHtmlString;

    protected Button btnReCalculateNextTime;
    protected Button btnSkipOnce;
    protected HtmlForm form1;

    private DatabaseHelper _dbHelper = new DatabaseHelper();

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            if (!IsPostBack)
            {
                ScheduledTask thetask;
                long taskoid;
                // A missing or unparsable "oid" leaves taskoid at 0, which selects the preview
                // branch below.
                long.TryParse(Request.QueryString["oid"], out taskoid);
                if (taskoid <= 0)
                {
                    //现在不带参数了			
                    //临时保存在Session中的
                    if (Session["PreviewScheduledTask"] == null)
                        throw new Exception("此页上的任务对象已失效。");
                    thetask = (ScheduledTask)Session["PreviewScheduledTask"];
                    btnReCalculateNextTime.Visible = false;
                    btnSkipOnce.Visible = false;
                }
                else
                {
                    // The shared preview key is cleared before being set again. The task is also
                    // stored under a key carrying its oid, so TheTask can still find this task on
                    // postbacks after another page instance overwrites the shared key.
                    Session["PreviewScheduledTask"] = null;
                    Session.Remove("PreviewScheduledTask");

                    thetask = ScheduledTasks.GetScheduledTask(taskoid);
                    if (thetask != null && !PublicAssistant.IsSameOrChildDeptOfAnother(thetask.DeptOID, NewAssistant.CurrentAdminDeptOID))
                        throw new Exception("未授权访问。");
                    Session["PreviewScheduledTask"] = thetask;
                    Session["PreviewScheduledTask_" + taskoid] = thetask;
                    // Saving the oid in ViewState switches TheTask to the oid-specific Session key
                    // on later postbacks.
                    ViewState["TaskOID"] = taskoid;

                    btnReCalculateNextTime.Enabled = thetask.State >= 0;
                    btnSkipOnce.Enabled = thetask.State >= 0;
                }

                // An end date more than five seconds in the past disables both buttons and shows
                // only an info message. The early return leaves ActNextTime unset, so it reads as
                // MinValue.
                if (thetask.EndDate != DateTime.MinValue)
                {
                    if (thetask.EndDate <= DateTime.Now.AddSeconds(-5))
                    {
                        btnReCalculateNextTime.Enabled = false;
                        btnSkipOnce.Enabled = false;
                        dsHtmlString = string.Format(NewAssistant.HtmlFmtInfoSpan, "该任务已结束。");
                        return;
                    }
                }
                // When the task skips holidays, the displayed run time is NextTime moved by
                // GetFirstWorkDate. NextTime itself is left unchanged, so the table can show both
                // values.
                ActNextTime = thetask.NextTime;
                if (thetask.NextTime != DateTime.MinValue && thetask.PassHoliday)
                {
                    ActNextTime = PublicAssistant.GetFirstWorkDate(thetask.NextTime);
                }

                dsHtmlString = GetRenderHtml();

            }
        }
        catch (System.Threading.ThreadAbortException) { }
        catch (Exception ex)
        {
            try
            {
                // Any other failure, including the unauthorized check, replaces the whole page
                // output with the exception text.
                Response.Clear();
                Response.Write(ex.Message);
                Response.End();
            }
            catch { }
        }
    }

    #region ReCalculate 和 Skip
    protected void btnReCalculateNextTime_Click(object sender, EventArgs e)
    {
        // TheTask is null when the Session entry has expired.
        if (TheTask == null) { Alert("此页上的任务对象已失效。"); return; }
        try
        {
            // Recalculation takes the current time as its base. MinValue from CalculateNextTime
            // signals failure.
            DateTime newtime = TheTask.CalculateNextTime(DateTime.Now);
            if (newtime == DateTime.MinValue)
                throw new Exception("计算时间失败。");

            updatedb(newtime, false);
        }
        catch (Exception ex)
        {
            Alert(ex.Message);
        }

        // The table is re-rendered and the client refresh is registered even when the update
        // failed, so the page still shows the stored values.
        dsHtmlString = GetRenderHtml();
        refreshnexttimeinparent();
    }

    protected void btnSkipOnce_Click(object sender, EventArgs e)
    {
        if (TheTask == null) { Alert("此页上的任务对象已失效。"); return; }
        try
        {
            // The new time is computed from the current NextTime, which moves past it. A missing
            // or past NextTime falls back to now, so the result is never based on a time already
            // gone.
            DateTime oldtime = TheTask.NextTime;
            if (oldtime == DateTime.MinValue || oldtime < DateTime.Now)
                oldtime = DateTime.Now;

            DateTime newtime = TheTask.CalculateNextTime(oldtime);
            if (newtime == DateTime.MinValue)
                throw new Exception("计算时间失败。");

            updatedb(newtime, true);
        }
        catch (Exception ex)
        {
            Alert(ex.Message);
        }

        dsHtmlString = GetRenderHtml();
        refreshnexttimeinparent();
    }

    /// <summary>
    /// Persists newtime, writes an operation log entry, then updates the task object and
    /// ActNextTime. The skipping flag only changes the logged action name.
    /// </summary>
    private void updatedb(DateTime newtime, bool skipping)
    {
        _dbHelper.ExecuteNonQuery(TheTask.GetSql_UpdateNextTime(newtime));

        // The log detail is "old,new" in "yyyy-MM-dd HH:mm" form. A task with no previous time
        // gives an empty old part, so the detail starts with a comma.
        string prev_nexttime = "";
        if (TheTask.NextTime != DateTime.MinValue)
            prev_nexttime = TheTask.NextTime.ToString("yyyy-MM-dd HH:mm");
        prev_nexttime = prev_nexttime + "," + newtime.ToString("yyyy-MM-dd HH:mm");

        PublicAssistant.NewOperationLog(NewAssistant.CurrentUserOID, "计划任务管理", "控制台", BaseHelper.GetClientIPInHttpRequest(Request),
                "CON_SCHEDULEDTASK", skipping ? "跳过当前时间" : "重新计算时间", string.Format("OID={0}", TheTask.TaskOID), prev_nexttime, null);

        // The in-memory task must be updated after the log is written, because the log reads the
        // old NextTime. GetRenderHtml, called next by both handlers, reads this object.
        TheTask.NextTime = newtime;
        ActNextTime = TheTask.NextTime;
        if (TheTask.NextTime != DateTime.MinValue && TheTask.PassHoliday)
        {
            ActNextTime = PublicAssistant.GetFirstWorkDate(TheTask.NextTime);
        }
    }
    #endregion

    #region show html 和 辅助函数

    #region 显示的东西
    /// <summary>
    /// Builds the table one row at a time through newTRHtml, in a fixed order. Rows for auto-draft
    /// details, delay notices and the time range are added only when their conditions hold.
    /// </summary>
    private string GetRenderHtml()
    {
        // Resetting the shared counter makes every render start its zebra striping on a plain,
        // non-Alt row.
        rowindex = 0;

        string result = "";

        // Placeholder {0} is the visible text and {1} is the tooltip on both the text and the
        // warning icon.
        string warninghtml = "<span class=\"errmsg\" title=\"{1}\">{0}</span>" +
            "<img src=\"../../Images/warning2.gif\" alt=\"\" border=\"0\" title=\"{1}\"/>";

        string td2;
        int i = 0;
        result += "<table class=\"dsTable\" border=\"0\" cellpadding=\"4\" cellspacing=\"0\">";

        //部门
        result += newTRHtml("流程所属部门", TheTask.DeptName);

        //流程名称
        td2 = string.Format("[{0}]{1}\\{2}", TheTask.BizOID, TheTask.BizCatalogName, TheTask.BizName);
        result += newTRHtml("流程名称", td2);

        //流程版本
        if (string.IsNullOrEmpty(TheTask.BizVersion))
            result += newTRHtml("流程当前版本", string.Format(warninghtml, "&lt;无&gt;", "注意：该流程还未启用任何版本，此任务将无法执行。"), "注意：该流程还未启用任何版本，此任务将无法执行。");
        else
            result += newTRHtml("流程当前版本", TheTask.BizVersion);

        //接收这
        List<string> userposts = TheTask.UserPostNameList;
        // In auto-draft, any-user mode with several posts, the first user whose eng_user row has a
        // null offjoboid is highlighted and the others are greyed out. If none qualifies, index 0
        // stays highlighted. Index i of UserOIDs is paired with index i of UserPostNameList.
        if (TheTask.AutoDraft && userposts.Count > 1 && TheTask.IsAnyUser)
        {
            //第一个在岗用户
            int firstuser_operate = 0;
            long[] useroids = TheTask.UserOIDs;
            for (i = 0; i < useroids.Length; i++)
            {
                object _ret = _dbHelper.ExecuteScalar(string.Format("select t.offjoboid from eng_user t where t.oid = {0}", useroids[i]));
                if (_ret == DBNull.Value)
                {
                    firstuser_operate = i;
                    break;
                }
            }

            td2 = "";
            for (i = 0; i < userposts.Count; i++)
            {
                string tmptd = userposts[i];

                if (i != firstuser_operate)
                    tmptd = string.Format("<span style=\"color: #a9a9a9;\">{0}</span>", tmptd);

                if (td2 == "")
                    td2 = tmptd;
                else
                    td2 = td2 + "<br />" + tmptd;
            }

            td2 = "以下第一个在岗用户(若都不在岗，则选用第一个用户)：<br />" + td2;
        }
        else
        {
            td2 = "";
            for (i = 0; i < userposts.Count; i++)
            {
                if (td2 == "")
                    td2 = userposts[i];
                else
                    td2 = td2 + "<br />" + userposts[i];
            }
            // With more than one receiver, a heading states whether any one of them or all of them
            // must act.
            if (userposts.Count > 1)
            {
                if (TheTask.IsAnyUser)
                    td2 = "以下任一用户：<br />" + td2;
                else
                    td2 = "以下所有用户：<br />" + td2;
            }
        }
        result += newTRHtml("执行人", td2);

        //时间设置
        result += newTRHtml("任务时间设置", TheTask.TimeDesc);

        //下次执行时间
        td2 = "";
        // When the holiday shift moved the time, the original date is appended as a postponement
        // note.
        if (ActNextTime != DateTime.MinValue)
        {  
            DateTime endExecutionTime = ActNextTime;

            td2 = endExecutionTime.ToString("yyyy年MM月dd日 HH点mm分");

            if (ActNextTime != TheTask.NextTime)
                td2 = td2 + string.Format("<span class=\"boldlabel\">(由 {0} 顺延)</span>", TheTask.NextTime.ToString("yyyy年MM月dd日"));
        }

        // The row is flagged as invalid when there is no time, the time is past EndDate, or it is
        // already in the past. This is the same test retval uses for its 0/1 flag, so the two must
        // stay in line.
        if (ActNextTime == DateTime.MinValue || (TheTask.EndDate != DateTime.MinValue && ActNextTime > TheTask.EndDate) || ActNextTime < DateTime.Now)
        {
            if (td2 == "")
                result += newTRHtml("下次执行时间", string.Format(warninghtml, "&lt;已失效&gt;", "注意：时间已失效，说明任务已延时，或者时间设置有问题。"), "注意：时间已失效，说明任务已延时，或者时间设置有问题。");
            else
                result += newTRHtml("下次执行时间", string.Format(warninghtml, td2, "注意：时间已失效，说明任务已延时，或者时间设置有问题。"), "注意：时间已失效，说明任务已延时，或者时间设置有问题。");
        }
        else
            result += newTRHtml("下次执行时间", td2);


        // 增加执行时间段输出
        if (Utility.ParseNorviNiaWebCfgBool("pvTaskTimeRange", false))
        {
            td2 = "";
            if (TheTask.NextTime != DateTime.MinValue)
            {
                DateTime startTime = new DateTime(), endTime = new DateTime();
                TheTask.GetTimesInExecTime(TheTask.NextTime, ref startTime, ref endTime, 0, Utility.ParseNorviNiaWebCfgInt("TaskWeekCheckMode", 1));

                DateTime endFirstWorkTime = endTime;
                // Only the window's end date is shifted for holidays. A shifted end gets the same
                // postponement note as the next-time row.
                if (TheTask.PassHoliday)
                {
                    endFirstWorkTime = PublicAssistant.GetFirstWorkDate(endTime);
                }

                td2 = string.Format("{0} 至 {1}", startTime.ToString("yyyy年MM月dd日"), endFirstWorkTime.ToString("yyyy年MM月dd日"));
                // 延期显示
                if (endFirstWorkTime != endTime)
                {
                    td2 = td2 + string.Format("<span class=\"boldlabel\">(由 {0} 顺延)</span>", endTime.ToString("yyyy年MM月dd日"));
                }
            }
            result += newTRHtml("任务时间段", td2);
        }

        //状态
        if (TheTask.State == 0)
            result += newTRHtml("状态", "暂停");
        else if (TheTask.State == 1)
            result += newTRHtml("状态", "启用");
        else
            result += newTRHtml("状态", string.Format(warninghtml, "&lt;已被删除&gt;", "已被删除"));

        if (TheTask.AutoDraft)
        {
            //自动发起
            td2 = "是";
            if (TheTask.MultiInstanceMode)
                td2 = td2 + "(为每个接收人各发起一份业务)";
            if (TheTask.ToDeptOIDsInRow != "" || TheTask.ToUserOIDsInRow != "")
                td2 = td2 + "(已设置接收人)";

            result += newTRHtml("自动发起", td2);


            td2 = "默认";
            // Importance values 0, 1 and 2 map to labels. Any other value keeps the default label.
            if (TheTask.WorkImportance == 0)
                td2 = "一般";
            else if (TheTask.WorkImportance == 1)
                td2 = "紧急";
            else if (TheTask.WorkImportance == 2)
                td2 = "非常紧急";

            //工作紧急程度
            result += newTRHtml("工作紧急程度", td2);

            //工作主题预览
            td2 = TheTask.FormatSubject(TheTask.NextTime);
            // An empty formatted subject falls back to the business name.
            if (string.IsNullOrEmpty(td2))
                td2 = TheTask.BizName;
            result += newTRHtml("工作主题预览", td2);

            //工作要求
            result += newTRHtml("工作要求", NewAssistant.ReplaceForInnerText(TheTask.DraftOpinion).Replace("\r\n", "<br />"));

            //附件列表
            td2 = "";
            // Each attachment name, with its read-only mark, is escaped on its own before being
            // joined with <br /> tags.
            foreach (ScheduledTaskAttach one in TheTask.TaskAttachs)
            {
                string onetd2 = one.FileName;
                if (one.IsReadOnly)
                    onetd2 = onetd2 + "(只读)";

                if (td2 == "")
                    td2 = NewAssistant.ReplaceForInnerText(onetd2);
                else
                    td2 = td2 + "<br />" + NewAssistant.ReplaceForInnerText(onetd2);
            }
            result += newTRHtml(string.Format("自动上传的附件({0})", TheTask.TaskAttachs.Count), td2);
        }
        else
            result += newTRHtml("自动发起", "否");

        //提前通知时间
        if (TheTask.PreInformTimeD == 0 && TheTask.PreInformTimeH == 0 && TheTask.PreInformTimeM == 0)
            result += newTRHtml("提前通知时间", "&lt;不提前通知&gt;");
        else
        {
            //提前1小时通知
            td2 = string.Format("提前{0}天{1}小时{2}分钟通知用户{3}", TheTask.PreInformTimeD, TheTask.PreInformTimeH, TheTask.PreInformTimeM, TheTask.PreInformInterval > 0 ? string.Format("，间隔{0}分钟", TheTask.PreInformInterval) : "，间隔按系统配置");

            result += newTRHtml("提前通知时间", td2);

            //提前通知消息预览
            result += newTRHtml("提前通知消息预览", NewAssistant.ReplaceForInnerText(TheTask.FormatPreInformMsg(TheTask.NextTime)));
        }

        // Delay-message previews are shown only for tasks that are not drafted automatically.
        if (!TheTask.AutoDraft)
        {
            //延时 消息预览
            result += newTRHtml("延时消息预览", NewAssistant.ReplaceForInnerText(TheTask.FormatDelayMsg(TheTask.NextTime)));

            //延时通知的用户
            td2 = "";
            foreach (long oneoid in TheTask.DelayUserOIDs)
            {
                string onetd2 = oneoid.ToString();
                if (TheTask.DelayUserNames.ContainsKey(oneoid)) onetd2 = TheTask.DelayUserNames[oneoid];
                // The name is cut after its first backslash only when that backslash is neither
                // the first nor the last character. For example "A\B" becomes "B", while "\B" and
                // "A\" stay whole. A user with no entry in DelayUserNames shows as the bare oid.
                i = onetd2.IndexOf("\\");
                if (i > 0 && i < onetd2.Length - 1)
                    onetd2 = onetd2.Substring(i + 1);
                if (td2 == "")
                    td2 = onetd2;
                else
                    td2 = td2 + "<br />" + onetd2;
            }
            result += newTRHtml("延时通知的其他用户", td2);

            //通知其他用户 消息预览
            if (td2 != "")
                result += newTRHtml("通知其他用户消息预览", NewAssistant.ReplaceForInnerText(TheTask.FormatDelayMsg2(TheTask.NextTime, TheTask.UserOIDs)));
        }

        //其他
        td2 = "遇节假日顺延：" + (TheTask.PassHoliday ? "是" : "否");
        td2 = td2 + "，发送手机短信：" + (TheTask.SendSMS ? "是" : "否");
        td2 = td2 + "，发送Email：" + (TheTask.SendEmail ? "是" : "否");
        result += newTRHtml("其它", td2);

        //任务创建人
        if (TheTask.CreatorName != "" && TheTask.CreateTime != DateTime.MinValue)
        {
            result += newTRHtml("创建人", TheTask.CreatorName);
            result += newTRHtml("创建时间", TheTask.CreateTime.ToString("yyyy-MM-dd HH:mm:ss"));
        }

        result = result + "</table>";
        return result;
    }
    #endregion

    int rowindex = 0;
    /// <summary>
    /// Appends a row with no tooltip on the value cell.
    /// </summary>
    private string newTRHtml(string td1, string td2)
    {
        return newTRHtml(td1, td2, null);
    }
    private string newTRHtml(string td1, string td2, string title2)
    {
        // Blank cells get a non-breaking space so the table cell does not collapse.
        if (td1 == null || td1.Trim() == "") td1 = "&nbsp;";
        if (td2 == null || td2.Trim() == "") td2 = "&nbsp;";

        string tmp = "";
        // Odd row numbers add the "Alt" suffix to every class, which alternates the row styles.
        // The counter is advanced at the end of each call.
        if (rowindex % 2 != 0) tmp = "Alt";

        string result = string.Format("<tr class=\"dsRow{0}\">", tmp);

        result += string.Format("<td class=\"dsCellBold{0}\" nowrap>{1}</td>", tmp, td1);
        // The title attribute is written only when a tooltip is given.
        if (string.IsNullOrEmpty(title2))
            result += string.Format("<td class=\"dsCell{0}\">{1}</td>", tmp, td2);
        else
            result += string.Format("<td class=\"dsCell{0}\" title=\"{2}\">{1}</td>", tmp, td2, title2);

        result = result + "</tr>";

        rowindex++;
        return result;
    }

    private void refreshnexttimeinparent()
    {
        // retval is wrapped in single quotes inside a call to refreshnexttime, using the script
        // format string from BasePage.
        string preview = string.Format(base.JSFormatString,
            string.Format("refreshnexttime('{0}');", retval)
            );

        // The fixed key means only one such script is registered per response.
        ClientScript.RegisterStartupScript(GetType(), "refreshnexttimeJS", preview);
    }

    #endregion

    #region property

    /// <summary>
    /// Chooses the Session key from the ViewState TaskOID. The shared preview key is used only when
    /// no oid was loaded. It returns null once the Session entry is gone.
    /// </summary>
    private ScheduledTask TheTask { get { return (ScheduledTask)Session[ViewState["TaskOID"] == null ? "PreviewScheduledTask" : "PreviewScheduledTask_" + ViewState["TaskOID"]]; } }

    /// <summary>
    /// Kept in ViewState so it survives postbacks. It reads MinValue when never set, for example
    /// after the ended-task early return.
    /// </summary>
    private DateTime ActNextTime
    {
        get
        {
            if (ViewState["ActNextTime"] == null) return DateTime.MinValue;
            return (DateTime)ViewState["ActNextTime"];
        }
        set
        {
            ViewState["ActNextTime"] = value;
        }
    }

    /// <summary>
    /// Returns "flag,text". The flag is 1 for a valid upcoming time and 0 otherwise, and a missing
    /// time yields just "0,".
    /// </summary>
    private string retval
    {
        get
        {
            if (ActNextTime == DateTime.MinValue || (TheTask.EndDate != DateTime.MinValue && ActNextTime > TheTask.EndDate) || ActNextTime < DateTime.Now)
            {
                if (ActNextTime == DateTime.MinValue)
                    return "0,";
                else
                    return string.Format("0,{0}", ActNextTime.ToString("yyyy年MM月dd日 HH点mm分"));
            }
            else
                return string.Format("1,{0}", ActNextTime.ToString("yyyy年MM月dd日 HH点mm分"));
        }
    }
    #endregion
}
