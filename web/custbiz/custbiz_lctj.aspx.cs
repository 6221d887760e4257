/*
 * Builds a per-user workflow statistics table for a chosen business process and time window. On
 * first load Page_Load checks login and a root-department right, fills the year, month and
 * business lists, and restores the last business and user selection from per-user cookies. The
 * selected users are kept in ViewState between postbacks. Selecting users or changing the time
 * type renders only the name column, while btnOK_Click renders full figures. GetRenderHtml loads
 * matching processes, walks each process's trace steps, totals them per user in userProcSummary
 * objects and writes the HTML into dsHtmlString; leftTime, rightTime and the lctj_* config flags
 * decide which processes and steps count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using norviNia.Web.Business.CurWork;
using norviNia.Core.Database;
using norviNia.Core.Meta;
using norviNia.Core.Meta.Objects;
using norviNia.Web.Common;
using norviNia.Web.DataEntity;
using norviNia.Utility;

public partial class custbiz_lctj : BasePageV3
{
    /// <summary>
    /// HTML table produced by GetRenderHtml; each event handler shown reassigns it.
    /// </summary>
    protected string dsHtmlString;

    HandlerBll hdbll = new HandlerBll();
    DatabaseHelper _dbHelper = new DatabaseHelper();

    #region ui-utils
    /// <summary>
    /// Page-wide totals; reset to "?" whenever only the name grid is rendered, and filled with real
    /// counts after a full render.
    /// </summary>
    protected string totalProcCount = "?";
    protected string totalDelayCount = "?";
    #endregion

    protected void Page_Load(object sender, EventArgs e)
    {
        // Expiring now and setting NoCache stop the browser from reusing a cached copy of the
        // report.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);

        // A non-positive user OID counts as not logged in; the error replaces the response and
        // nothing else runs.
        if (NewAssistant.CurrentUserOID <= 0)
        {
            BaseHelper.WebClearResponseAndShowError("请登录。");
            return;
        }

        if (!this.IsPostBack)
        {   // 第一次打开页面。
            try
            {
                NewAssistant.bindDateTimeYearByMinProcTime(ddlYear, false);
                NewAssistant.bindDateTimeMon(ddlMonth, false);

                // Defaults to the current year and month; the month is padded to two digits, so
                // March selects "03".
                ddlYear.SelectedValue = DateTime.Now.Year.ToString();
                ddlMonth.SelectedValue = DateTime.Now.Month.ToString().PadLeft(2, '0');

                // Only a user holding this right on some department may use the page; the
                // department's OID is kept in ViewState through mngRootDeptOID.
                DeptData rootdept = NewAssistant.GetFirstDeptThatCurrentUserCanManage(null, "根机构工作统计权");
                if (rootdept == null)
                    throw new Exception("访问被拒绝。");       // 没有根机构的管理权限，则没有该子页面的访问权限。

                this.mngRootDeptOID = rootdept.OID;

                // The all-process entry sits at index 0 with value "1", which GetRenderHtml passes
                // on as the business OID like any other entry; index 0 also makes rows use the
                // common link rather than the custom one.
                ddlBizs.Items.Add(new ListItem("(全部流程)", "1"));
                DataTable dt = this._dbHelper.ExecuteDataTable("select oid, name from ENG_BUSINESS order by name");
                foreach (DataRow r in dt.Rows)
                {
                    ddlBizs.Items.Add(new ListItem(r[1].ToString(), r[0].ToString()));
                }

                // A count of one means ENG_BUSINESS returned no rows, so a placeholder is shown
                // and every control that would start a query is disabled.
                if (ddlBizs.Items.Count == 1)
                {
                    ddlBizs.Items.Add("(没有可用的业务流程)");
                    ddlBizs.SelectedIndex = 0;
                    ddlBizs.Enabled = false;
                    this.btnSelUser.Enabled = false;
                    this.btnOK.Enabled = false;
                    this.rdTimeType.Enabled = false;
                }
                else
                {
                    this.ddlBizs.SelectedIndex = 0;
                }

                #region init cookies
                // Restores the business chosen at the last successful OK click; if the saved OID
                // is no longer in the list, setting SelectedValue throws and the stale cookie is
                // deleted.
                string c = BaseHelper.WebGetCookieVal(cookieSelBz) ?? "";
                if (!string.IsNullOrEmpty(c))
                {
                    try
                    {
                        this.ddlBizs.SelectedValue = c;
                    }
                    catch
                    {
                        BaseHelper.WebDeleteCookie(cookieSelBz);
                    }
                }

                // Starts with an empty list so later handlers find selusers non-null after a first
                // load.
                this.selusers = new List<selectedUserPost>();

                // The cookie holds only user OIDs. The list is rebuilt from them, and the same
                // string seeds the hidden field that btnSelUser_Click reads back; any failure
                // deletes the cookie.
                c = BaseHelper.WebGetEncodedCookieVal(cookieSelUsers, 75);
                if (!string.IsNullOrEmpty(c))
                {
                    try
                    {
                        this.selusers = selectedUserPost.createListByJustSelUserOIDString(c);

                        hdselectedusers.Value = c;
                        selectedUserPost.resetListMembers(this.selusers);
                        selectedUserPost.sortByUserName(this.selusers);
                    }
                    catch
                    {
                        BaseHelper.WebDeleteCookie(cookieSelUsers);
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Any setup failure, including the missing right, replaces the page with the error
                // and skips rendering.
                BaseHelper.WebClearResponseAndShowError(ex);
                return;
            }

            // Shows the date controls that match the initial time type before the first,
            // names-only render.
            this.ontimetypechanged();

            this.dsHtmlString = GetRenderHtml(true);
        }

        // Runs on every request, postbacks included.
        BaseHelper.WebRegJSMustInFrame();
    }
    #region cookie info
    /// <summary>
    /// Cookie names carry the current user's OID, so each user on the same browser keeps separate
    /// saved selections.
    /// </summary>
    private string cookieSelUsers
    {
        get
        {
            return string.Format("_eco_c_lctj_u{0}", NewAssistant.CurrentUserOID);
        }
    }
    private string cookieSelBz
    {
        get
        {
            return string.Format("_eco_c_lctj_bz{0}", NewAssistant.CurrentUserOID);
        }
    }
    #endregion

    protected void btnSelUser_Click(object sender, EventArgs e)
    {
        try
        {
            // The hidden field carries the client's full selection string; only the user OIDs are
            // saved in the cookie for 24 months, and Page_Load rebuilds the list from them.
            this.selusers = selectedUserPost.createListBySelString(this.hdselectedusers.Value);

            string newcookie = selectedUserPost.getListJustUserOIDString(this.selusers);
            BaseHelper.WebAddEncodedCookie(cookieSelUsers, newcookie, 75, DateTime.Now.AddMonths(24));

            selectedUserPost.sortByUserName(this.selusers);
        }
        catch (Exception ex)
        {
            // On a bad selection the hidden field and list are emptied, so the names-only grid
            // below renders no rows.
            BaseHelper.WebAlert("处理选择用户异常：\r\n" + ex);
            this.hdselectedusers.Value = "";
            this.selusers.Clear();
        }

        this.dsHtmlString = GetRenderHtml(true);
    }

    protected void btnOK_Click(object sender, EventArgs e)
    {
        try
        {
            // Validation errors land in the catch, which still renders the names-only grid before
            // alerting.
            if (this.selusers.Count == 0)
                throw new Exception("请选择用户。");

            // Index 2 is the custom range, the only time type that needs both calendars.
            if ( this.rdTimeType.SelectedIndex == 2 )
            {
                if (!this.calStart.HasDateValue || !this.calEnd.HasDateValue)
                    throw new Exception("请选取统计时间段。");
            }
            if(calStart.SelectedDate > calEnd.SelectedDate)
                throw new Exception("时间段选取错误：截至时间不能小于起始时间。");

            // The business is remembered only after validation passes.
            BaseHelper.WebAddCookie(cookieSelBz, this.ddlBizs.SelectedValue, DateTime.Now.AddMonths(24));

            this.dsHtmlString = GetRenderHtml(false);
        }
        catch (Exception ex)
        {
            dsHtmlString = GetRenderHtml(true);
            BaseHelper.WebAlert(ex);
        }
    }


    /// <summary>
    /// Query string for the page's process-list links. pst is the completed-state number unless
    /// lctj_allproc is on, when it stays empty; ast joins the numeric values of assignStates with
    /// commas, so three states give "a,b,c" with no trailing comma, and it is empty when
    /// assignStates is null; dates are day-only and empty for MinValue.
    /// </summary>
    protected string procListPageArgs
    {
        get
        {
            string a = "";
            if (!BaseHelper.ParseConfigValueBoolean("lctj_allproc", false))
            {
                a = ((int)ProcessState.已完成).ToString();
            }

            string b = "";
            if (this.assignStates != null)
            {
                foreach (AssignmentState s in this.assignStates)
                {
                    if (b == "")
                        b = ((int)s).ToString();
                    else
                        b += "," + ((int)s).ToString();
                }
            }

            string c = "biz={0}&lltime={1}&lrtime={2}&pst={3}&ast={4}";
            return string.Format(c, ddlBizs.SelectedValue, (leftTime == DateTime.MinValue ? "" : leftTime.ToString("yyyy-MM-dd")), (rightTime == DateTime.MinValue ? "" : rightTime.ToString("yyyy-MM-dd")), a, b);
        }
    }

    /// <summary>
    /// Assignment states passed to the process query. The three base states are always included;
    /// lctj_b_Rejected adds 管理员回退 and 管理员撤销, and lctj_b_ReAssigned adds 管理员改派; both flags default
    /// to true. With lctj_allproc off (its default) and both flags on, null is returned instead of
    /// the six-state list, so default settings pass null.
    /// </summary>
    private AssignmentState[] assignStates
    {
        get
        {
            if (BaseHelper.ParseConfigValueBoolean("lctj_allproc", false))
            {

                if (BaseHelper.ParseConfigValueBoolean("lctj_b_Rejected", true) && BaseHelper.ParseConfigValueBoolean("lctj_b_ReAssigned", true))
                    return new AssignmentState[] { AssignmentState.待办理, AssignmentState.办理中, AssignmentState.办理完毕, AssignmentState.管理员回退, AssignmentState.管理员撤销, AssignmentState.管理员改派 };

                if (BaseHelper.ParseConfigValueBoolean("lctj_b_Rejected", true)) // 包含退回
                    return new AssignmentState[] { AssignmentState.待办理, AssignmentState.办理中, AssignmentState.办理完毕, AssignmentState.管理员回退, AssignmentState.管理员撤销 };

                if (BaseHelper.ParseConfigValueBoolean("lctj_b_ReAssigned", true)) // 包含改派
                    return new AssignmentState[] { AssignmentState.待办理, AssignmentState.办理中, AssignmentState.办理完毕, AssignmentState.管理员改派 };

                return new AssignmentState[] { AssignmentState.待办理, AssignmentState.办理中, AssignmentState.办理完毕 };
            }
            else
            {
                if (BaseHelper.ParseConfigValueBoolean("lctj_b_Rejected", true) && BaseHelper.ParseConfigValueBoolean("lctj_b_ReAssigned", true))
                    return null;

                if (BaseHelper.ParseConfigValueBoolean("lctj_b_Rejected", true))    // 加上了退回的
                    return new AssignmentState[] { AssignmentState.待办理, AssignmentState.办理中, AssignmentState.办理完毕, AssignmentState.管理员回退, AssignmentState.管理员撤销 };

                if (BaseHelper.ParseConfigValueBoolean("lctj_b_ReAssigned", true))  // 加上了改派的
                    return new AssignmentState[] { AssignmentState.待办理, AssignmentState.办理中, AssignmentState.办理完毕, AssignmentState.管理员改派 };

                return new AssignmentState[] { AssignmentState.待办理, AssignmentState.办理中, AssignmentState.办理完毕 };
            }
        }
    }


    [Serializable]
    public class userProcSummary
    {
        public selectedUserPost userInfo;
        public int procCount;
        public int delayCount;
        public int scoreCount;
        public float scoreSum;
        public int wkItemCount;
        public int wkItemTimeSumInSS;
        public int delayTimeSumInSS;
        public int hastnedCount;

        public Process procObj;
    }

    /// <summary>
    /// With justUsers true or no users selected, only names plus seven empty cells are returned;
    /// otherwise processes are queried and totalled before the same eight columns are rendered.
    /// </summary>
    private string GetRenderHtml(bool justUsers)
    {
        string td_head = "<td class=\"dsCellHead\" nowrap>{0}</td>";
        string td_data = "<td class=\"dsCell{0}\" nowrap>{1}</td>";

        string html = "";

        html += "<table class=\"dsTable\" border=\"0\" cellpadding=\"4\" cellspacing=\"0\">";
        html += "<tr class=\"dsRowHead\">";
        html += string.Format(td_head, "姓名");
        html += string.Format(td_head, "工作小计");
        html += string.Format(td_head, "延迟工作");
        html += string.Format(td_head, "平均得分");
        html += string.Format(td_head, "总时长");
        html += string.Format(td_head, "平均时长");
        html += string.Format(td_head, "被督办次数");
        html += string.Format(td_head, "超时时长");
        html += "</tr>";

        int i;
        selectedUserPost su;
        string classSuffix;
        int j;

        #region only user
        // 只渲染一个基本的格子
        if (justUsers || this.selusers.Count == 0)
        {
            // Totals show "?" until a full query runs.
            totalProcCount = "?";
            totalDelayCount = "?";

            for (i = 0; i < this.selusers.Count; i++)
            {
                su = this.selusers[i];

                classSuffix = "";
                // Odd rows get the Alt suffix, so rows alternate between dsRow and dsRowAlt and
                // cells between dsCell and dsCellAlt.
                if ((i % 2) != 0)
                    classSuffix = "Alt";

                html += string.Format("<tr class=\"dsRow{0}\" onmouseover=\"currentClassName=this.className;this.className='dsRowMouseOver';\" onmouseout=\"this.className=currentClassName;\">", classSuffix);

                html += string.Format(td_data, classSuffix, string.IsNullOrEmpty(su.userName) ? "&nbsp;" : su.userName);
                // Seven blank cells fill the remaining headed columns.
                for (j = 1; j <= 7; j++)
                {
                    html += string.Format(td_data, classSuffix, "&nbsp;");
                }

                html += "</tr>";
            }

            html += "</table>";
            return html;
        }
        #endregion

        string s = "";
        TraceEntryList steps;
        userProcSummary ups;
        bool bStepPerson, bStepDelay;
        string stepUserOIDString, evalUserOIDString;
        Dictionary<long, userProcSummary> userProcSums = new Dictionary<long, userProcSummary>();
        List<long> users = new List<long>();

        #region create dictionaries
        // users and their proc informations.
        foreach (selectedUserPost u in this.selusers) 
        {
            // Each selected user gets one summary keyed by OID, and a repeated OID shares one
            // entry; s collects the OIDs as a comma list for the SQL IN clause.
            users.Add(u.userOID);

            ups =new userProcSummary();
            ups.userInfo = u;
            userProcSums[u.userOID] = ups;

            s += u.userOID.ToString() + ",";
        }
        #endregion

        #region fill the userprocsum dictionaries, by traveling all procs.
        // The trailing comma is trimmed; s is non-empty here because the names-only branch already
        // returned when no users were selected.
        s = s.TrimEnd(',');
        // Hasten records for the selected users, matched to steps later by ASSIGNMENTOID; bHasData
        // skips the per-step lookup when there are none.
        DataTable hsttdt = this._dbHelper.ExecuteDataTable(string.Format("select oid, ACCEPTEROID, ASSIGNMENTOID from FRM_HASTNINFO where ACCEPTEROID in ({0})", s));
        bool bHasData = hsttdt.Rows.Count > 0;

        ProcessList prcls = null;
        // The two calls differ only in the process-state filter: completed processes only, unless
        // lctj_allproc is on. Both pass the selected business OID, assignStates and the
        // leftTime/rightTime window.
        if (BaseHelper.ParseConfigValueBoolean("lctj_allproc", false))
        {
            prcls = hdbll.GetProcessListByUser(users.ToArray(), 0, null, null,
                DateTime.MinValue, DateTime.MinValue, null,
                0, Convert.ToInt64(this.ddlBizs.SelectedValue), 0, null, null,
                this.assignStates,
                DateTime.MinValue, DateTime.MinValue,
                this.leftTime, this.rightTime, false, 
                null,
                false, null, null, false, false, true, false, true);
        }
        else
        {
            prcls = hdbll.GetProcessListByUser(users.ToArray(), 0, null, new ProcessState[] { ProcessState.已完成 },
                DateTime.MinValue, DateTime.MinValue, null,
                0, Convert.ToInt64(this.ddlBizs.SelectedValue), 0, null, null,
                this.assignStates,
                DateTime.MinValue, DateTime.MinValue,
                this.leftTime, this.rightTime, false,
                null,
                false, null, null, false, false, true, false, true);
        }

        // dtDelayCount counts processes with at least one delayed counted step, whoever performed
        // it.
        int dtStepPersonCount; int dtDelayCount = dtStepPersonCount = 0;
        foreach (Process pr in prcls)
        {
            steps = hdbll.gettrances(pr.Oid, false);
            // Per-process flags and marker strings make each process count at most once, both in
            // the page totals and per user.
            bStepPerson = bStepDelay = false;
            stepUserOIDString = evalUserOIDString = "";

            foreach (TraceEntry te in steps)
            {
                // A step with no leave time is not finished and is ignored.
                if ( te.LeaveTime == DateTime.MinValue )
                    continue;
                if (te.State == AssignmentState.无 || te.State == AssignmentState.管理员跳转 || te.State == AssignmentState.已改派 || te.State == AssignmentState.拒绝改派)
                    continue;            // not a actual assigned step.

                // A step must have left within the window; a MinValue bound is open, so with only
                // a start date every later step counts.
                if (!this.leftTime.Equals(DateTime.MinValue) && !this.rightTime.Equals(DateTime.MinValue))
                {
                    if (te.LeaveTime < this.leftTime) continue;
                    if (te.LeaveTime > this.rightTime) continue;
                }
                else if (!this.leftTime.Equals(DateTime.MinValue))
                {
                    if (te.LeaveTime < this.leftTime) continue;
                }
                else if (!this.rightTime.Equals(DateTime.MinValue))
                {
                    if (te.LeaveTime > this.rightTime) continue;
                }

                if (!bStepPerson)       // 统计流程被经手数量
                {
                    dtStepPersonCount++;
                    bStepPerson = true;
                }

                bool delayed = te.IsDelayed(pr.State);
                if (!bStepDelay && delayed)       // 统计流程被超时
                {
                    dtDelayCount++;
                    bStepDelay = true;
                }

                // Steps by users outside the selection still affect the page totals above but add
                // nothing here.
                if (userProcSums.ContainsKey(te.PerformerOID))    // 是统计范围内的 user.
                {
                    ups = userProcSums[te.PerformerOID];
                    ups.procObj = pr;

                    #region basic procs stats

                    // Markers are wrapped in brackets so OID 12 is not found inside [123]; a user
                    // with three steps in one process adds 1 to procCount but 3 to wkItemCount.
                    s = string.Format("[{0}]", te.PerformerOID);
                    if (stepUserOIDString.IndexOf(s) < 0)               // 同一个user，即使经手多次，也只统计一次
                    {
                        ups.procCount++;
                        stepUserOIDString += s;
                    }

                    if (delayed)
                    {
                        if (evalUserOIDString.IndexOf(s) < 0)               // 同一个user，即使延迟多次，也只统计一次
                        {
                            ups.delayCount++;
                            evalUserOIDString += s;
                        }
                        // Delay seconds add up on every delayed step, while delayCount rises only
                        // once per process.
                        ups.delayTimeSumInSS += te.GetDelayedSeconds(pr.State);
                    }
                    #endregion

                    #region work time
                    ups.wkItemCount++;
                    if (te.HandlingDuration != null)
                    {
                        ups.wkItemTimeSumInSS += (int)te.HandlingDuration;
                    }
                    #endregion

                    #region eval stats
                    if (te.EvalScore != null)
                    {
                        ups.scoreCount++;
                        ups.scoreSum += (float)te.EvalScore;
                    }
                    if (bHasData)
                    {
                        // Each hasten row whose ASSIGNMENTOID equals this step's assignment adds
                        // one.
                        ups.hastnedCount += hsttdt.Select(string.Format("ASSIGNMENTOID={0}", te.AssignOID)).Length;
                    }
                    #endregion
                }
            }
        }

        // The process total is every process the query returned, including one with no step in the
        // window.
        totalProcCount = prcls.Count.ToString();
        totalDelayCount = dtDelayCount.ToString();
        #endregion

        #region render rows
        // Total possible evaluation score, used to format each average.
        int sum = NewAssistant.GetEvalTotalScore();
        string linkCus = "<a href=\"javascript:opencustbz({0}, {1})\" style=\"font-weight: bold;\">{2}&nbsp;</a>";
        string linkCmm = "<a href=\"javascript:opencommonbz({0}, {1})\" style=\"font-weight: bold;\">{2}&nbsp;</a>";
        for (i = 0; i < this.selusers.Count; i++)
        {
            su = this.selusers[i];
            ups = userProcSums[su.userOID];

            classSuffix = "";
            if ((i%2) != 0)
                classSuffix = "Alt";

            html += string.Format("<tr class=\"dsRow{0}\" onmouseover=\"currentClassName=this.className;this.className='dsRowMouseOver';\" onmouseout=\"this.className=currentClassName;\">", classSuffix);

            html += string.Format(td_data, classSuffix, string.IsNullOrEmpty(su.userName) ? "&nbsp;" : su.userName);

            // The custom link is used only when a single business is selected and the user's last
            // counted process is customized; the second link argument is 0 for the process count
            // and 1 for the delay count.
            if (ups.procObj != null && this.ddlBizs.SelectedIndex > 0 && ups.procObj.IsCustomizedBiz )
            {
                html += string.Format(td_data, classSuffix, ups.procCount > 0 ? string.Format(linkCus, su.userOID, 0, ups.procCount) : "0");
                html += string.Format(td_data, classSuffix, ups.delayCount > 0 ? string.Format(linkCus, su.userOID, 1, ups.delayCount) : "0");
            }
            else
            {
                html += string.Format(td_data, classSuffix, ups.procCount > 0 ? string.Format(linkCmm, su.userOID, 0, ups.procCount) : "0");
                html += string.Format(td_data, classSuffix, ups.delayCount > 0 ? string.Format(linkCmm, su.userOID, 1, ups.delayCount) : "0");
            }

            // Average score is scoreSum / scoreCount, so 270 over 3 scored steps gives 90; with no
            // scored steps the cell is blank.
            html += string.Format(td_data, classSuffix, ups.scoreCount > 0 ? 
                NewAssistant.FormatEvalScore(sum, ((float)ups.scoreSum / (float)ups.scoreCount)) : "&nbsp;");

            html += string.Format(td_data, classSuffix, ups.wkItemCount > 0 ?
                BaseHelper.SecondsToTimeTextDescription(ups.wkItemTimeSumInSS, "0") : "0");

            // Average time uses integer division: 7200 seconds over 3 steps gives 2400; the count
            // check avoids dividing by zero.
            html += string.Format(td_data, classSuffix, ups.wkItemCount > 0 ? 
                BaseHelper.SecondsToTimeTextDescription(ups.wkItemTimeSumInSS / ups.wkItemCount, "0") : "0");

            html += string.Format(td_data, classSuffix, ups.hastnedCount);

            html += string.Format(td_data, classSuffix, BaseHelper.SecondsToTimeTextDescription(ups.delayTimeSumInSS, "0"));

            html += "</tr>";
        }

        html += "</table>";

        return html;
        #endregion
    }


    #region time types
    /// <summary>
    /// 0月 1年 2时段
    /// </summary>
    protected void rdTimeType_SelectedIndexChanged(object sender, EventArgs e)
    {
        ontimetypechanged();
        // Changing the time type puts the table back to the names-only grid.
        this.dsHtmlString = GetRenderHtml(true);
    }

    /// <summary>
    /// Index 0 (month) shows the year and month lists, 1 (year) only the year list, and any other
    /// index the two calendars and their label.
    /// </summary>
    private void ontimetypechanged()
    {
        if (this.rdTimeType.SelectedIndex == 0)
        {
            this.ddlYear.Visible = true;
            this.ddlMonth.Visible = true;
            this.calStart.Visible = false;
            this.lbCal.Visible = false;
            this.calEnd.Visible = false;
        }
        else if (this.rdTimeType.SelectedIndex == 1)
        {
            this.ddlYear.Visible = true;
            this.ddlMonth.Visible = false;
            this.calStart.Visible = false;
            this.lbCal.Visible = false;
            this.calEnd.Visible = false;
        }
        else
        {
            this.ddlYear.Visible = false;
            this.ddlMonth.Visible = false;
            this.calStart.Visible = true;
            this.lbCal.Visible = true;
            this.calEnd.Visible = true;
        }
    }

    /// <summary>
    /// Start of the counting window: the first day of the selected month, the first day of the
    /// selected year, or the start calendar's date.
    /// </summary>
    private DateTime leftTime
    {
        get
        {
            if (this.rdTimeType.SelectedIndex == 0)
            {
                return new DateTime(Convert.ToInt32(this.ddlYear.SelectedValue), Convert.ToInt32(this.ddlMonth.SelectedValue), 1);
            }
            else if (this.rdTimeType.SelectedIndex == 1)
            {
                return new DateTime(Convert.ToInt32(this.ddlYear.SelectedValue), 1, 1);
            }
            else
            {
                return this.calStart.SelectedDate;
            }
        }
    }

    /// <summary>
    /// End of the counting window. For month 02 of a leap year, the first of the next month minus
    /// one day gives the 29th; the year type gives the last day of that year. An empty end calendar
    /// returns MinValue, which the step filter treats as open.
    /// </summary>
    private DateTime rightTime
    {
        get
        {
            DateTime dt = DateTime.MinValue;

            if (this.rdTimeType.SelectedIndex == 0)
            {
                DateTime t = new DateTime(Convert.ToInt32(this.ddlYear.SelectedValue), Convert.ToInt32(this.ddlMonth.SelectedValue), 1);
                t = t.AddMonths(1);
                dt = t.AddDays(-1);
            }
            else if (this.rdTimeType.SelectedIndex == 1)
            {
                dt = new DateTime(Convert.ToInt32(this.ddlYear.SelectedValue) + 1, 1, 1).AddDays(-1);
            }
            else
            {
                if (!this.calEnd.HasDateValue)
                    return DateTime.MinValue;

                dt = this.calEnd.SelectedDate;
            }

            // Rebuilding the value as a day string plus 23:59:59 keeps steps that leave later on
            // the end day inside the window.
            return DateTime.Parse(dt.ToString("yyyy-MM-dd") + " 23:59:59");
        }
    }
    #endregion

    #region properties...
    /// <summary>
    /// Kept in ViewState; reads 0 until Page_Load sets it.
    /// </summary>
    protected long mngRootDeptOID
    {
        get
        {
            if (this.ViewState["mngRootDeptOID"] == null) return 0;
            return (long)this.ViewState["mngRootDeptOID"];
        }
        set
        {
            this.ViewState["mngRootDeptOID"] = value;
        }
    }
    /// <summary>
    /// The selected users live in ViewState across postbacks; this returns null only if never set,
    /// which the first load prevents.
    /// </summary>
    protected List<selectedUserPost> selusers
    {
        get
        {
            if (this.ViewState["selusers"] == null) return null;
            return (List<selectedUserPost>)this.ViewState["selusers"];
        }
        set
        {
            this.ViewState["selusers"] = value;
        }
    }

    #endregion
}
