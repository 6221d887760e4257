/*
 * Renders and submits the step where the user picks handlers and deadlines for a work item whose
 * next activities run as parallel paths. Page_Load reads the work item and the activity
 * instruction list from session. On first load it also records which activities already run, hides
 * certain waiting join activities, notes which rows came with performers, and calls sethtml to
 * build the table markup and client dictionaries. State that must survive postbacks is kept in
 * ViewState (row flags, running IDs, not-running count) and in session (the hidden join list and
 * the instruction list itself). On postback ParallelSubmit_Click reads each row's posted checkbox,
 * deadline and performer string through getsel, rebuilds the markup, checks path counts, joins,
 * performers and deadlines, then hands a flattened list to HandlerBll.SubmitBizWork.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.SessionState;

using norviNia.Utility;
using norviNia.Core;
using norviNia.Core.Meta;
using norviNia.Core.Meta.EAPI;
using norviNia.Core.Meta.Objects;
using norviNia.EProcess.Common;
using norviNia.Core.Engine.EAPI;
using norviNia.Web.Common;
using norviNia.Web.Common.SysBizInfo;
using norviNia.Web.Business;
using norviNia.Web.Business.FileOperation;
using norviNia.Web.Business.CurWork;

/// <summary>
/// 工作选取处理人界面处理类
/// </summary>
public partial class CurWork_SelectHandler_ParallelActs3 : BasePage, IRequiresSessionState
{
    /// <summary>
    /// Taken from the AssignOID request value on every load; it picks the session instruction list
    /// and is passed to every HandlerBll call on submit.
    /// </summary>
    private long AssignOID;
    /// <summary>
    /// Re-read from session on every request rather than kept in ViewState; submit writes
    /// performers and LimitDate straight into its instructions.
    /// </summary>
    private ActivityInstructionList aiList;
    /// <summary>
    /// Process OID of the work item, used when registering the submit e-mail.
    /// </summary>
    protected long procOID;
    protected int isDynamic;
    private WorkItem wkItem;
    /// <summary>
    /// Loaded before anything else in Page_Load; sethtml passes it to GetDateTimeAfterDuration for
    /// work-time limits.
    /// </summary>
    private PublicAssistant.asWorkTimeSettings wkTimeSettings;

    /// <summary>
    /// Its CopyFiles method is handed to SubmitBizWork as the CopyFilesDelegate.
    /// </summary>
    private FileWrite fw = new FileWrite();
    /// <summary>
    /// Whole table markup built by sethtml; it is reset at the start of sethtml, so running sethtml
    /// again on submit replaces the markup rather than appending to it.
    /// </summary>
    protected string acthtml = "";
    SysBizString cfg = SysBizString.Instance;
    /// <summary>
    /// Hint text built at the end of sethtml; submitTipsDisplay becomes "block" only when this is
    /// non-empty.
    /// </summary>
    protected string submitTips = "";
    protected string submitTipsDisplay = "none";
    /// <summary>
    /// Becomes "1" only when the insbfrm query value is exactly "1".
    /// </summary>
    protected string insbfrm = "0";
    HandlerBll hdbll = new HandlerBll();
    /// <summary>
    /// Scratch lists that getsel refills for one row at a time. Entries at the same index in
    /// postOIDs, userOIDs and userNames describe one performer, and ParallelSubmit_Click must use
    /// them before the next getsel call clears them.
    /// </summary>
    List<long> postOIDs = new List<long>();
    List<long> userOIDs = new List<long>();
    List<string> userNames = new List<string>();
    /// <summary>
    /// Deadline that getsel parsed for each row index; DateTime.MinValue means no deadline was
    /// entered.
    /// </summary>
    Dictionary<int, DateTime> lmtDTs = new Dictionary<int, DateTime>();

    protected void Page_Load(object sender, EventArgs e)
    {
        // Expire immediately and forbid caching, so each visit re-renders from the current session
        // state.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        try
        {
            // A failure here replaces the response with the error and stops the page before the
            // work item is read.
            wkTimeSettings = PublicAssistant.getWorkTimeSettings();
        }
        catch (Exception ex)
        {
            BaseHelper.WebClearResponseAndShowError(ex);
            return;
        }

        AssignOID = Convert.ToInt64(Request["AssignOID"].ToString());
        wkItem = hdbll.GetWorkItem(AssignOID, false, true, false);
        procOID = wkItem.ProcessOID;
        if (Request.QueryString["insbfrm"] == "1")
        {
            insbfrm = "1";
        }

        isDynamic = (wkItem.IsParallelPathDynamic) ? 1 : 0;

        // SMS and e-mail checkbox defaults are set only on first load, so the user's choice
        // survives postbacks.
        if (!IsPostBack)
        {
            NewAssistant.initSMSAndEmailCheckBoxState(chkSendSMS, chkSendEmail, AssignOID);
        }

        // A list stored for this specific assignment wins; otherwise the generic mActionList entry
        // is used.
        if (Session[string.Format("submit_AIList_{0}", AssignOID)] == null)
        {
            aiList = (ActivityInstructionList)Session["mActionList"];
        }
        else
        {
            aiList = (ActivityInstructionList)Session[string.Format("submit_AIList_{0}", AssignOID)];
        }

        // The running and removal analysis runs once; its results are kept in ViewState and
        // session for the postback.
        if (!IsPostBack)
        {
            // Counted over the full list before join rows are removed, so RunningParallels.Count +
            // NotRunningParallelCount can later exceed aiList.Count; sethtml uses that to mention
            // join activities.
            NotRunningParallelCount = 0;
            RunningParallels = new List<string>();
            for (int i = 0; i < this.aiList.Count; i++)
            {
                if (this.aiList[i].HasSomeActivityRunning)
                {
                    RunningParallels.Add(this.aiList[i].ActivityID);
                }
                else
                {
                    NotRunningParallelCount++;
                }
            }

            // A waiting join (undecided or N-of-M) is hidden when it already has a running
            // activity, another running activity can still reach it, and it lists reaching
            // activities; these rows are kept in RemovedJoinActs for the join checks on submit.
            RemovedJoinActs = new List<ActivityInstruction>();
            for (int i = 0; i < this.aiList.Count; i++)
            {
                if (aiList[i].ActivityFlowPattern == FlowPattern.JoinUndecidedNofMThenTrigger
                    || aiList[i].ActivityFlowPattern == FlowPattern.JoinUndecidedTrigger)
                {
                    if (!aiList[i].NoOtherRunningActCanReachThisWaitingJointAct && aiList[i].HasSomeActivityRunning
                        && aiList[i].OtherActsCanReachThisAct != null && aiList[i].OtherActsCanReachThisAct.Length > 0)
                    {
                        RemovedJoinActs.Add(aiList[i]);
                    }
                }
            }

            // If every row would be hidden, none are, so the list never comes out empty. For
            // example, with two rows that are both such joins, the removal list is cleared and
            // both rows stay.
            if (RemovedJoinActs.Count >= this.aiList.Count)
            {
                RemovedJoinActs.Clear();
            }

            // Removal edits the instruction list itself, so every later index i (checkbox, hidden
            // field, AlreadyHasPerformer) counts rows after removal.
            foreach (ActivityInstruction removedAct in RemovedJoinActs)
            {
                this.aiList.Remove(removedAct);
            }

            // One flag per remaining row, set to 1 when the row already came with performers;
            // submit uses 1 to keep those performers unless they are customized and changeable.
            this.AlreadyHasPerformer = new int[this.aiList.Count];
            for (int i = 0; i < this.aiList.Count; i++)
            {
                ActivityInstruction sai = this.aiList[i];
                if (sai.PerformerInstructions.Count > 0)
                {
                    this.AlreadyHasPerformer[i] = 1;
                }
                else
                {
                    this.AlreadyHasPerformer[i] = 0;
                }
            }

            // Postbacks do not call sethtml here; ParallelSubmit_Click rebuilds the markup after
            // reading the posted values.
            sethtml();
        }
    }

    //设置html
    private void sethtml()
    {
        // Builds acthtml: one row per instruction with a checkbox, a link to the activity, a
        // performer link or text, and date/hour/minute inputs. After the table come a hidden div
        // of seluserstr inputs, a registered script that fills the client dictionaries, and the
        // submit hint. Each input id and name carries the row index i, which is what getsel and
        // ParallelSubmit_Click read back. On first load values come from the instructions; on
        // postback the checkbox state and time inputs come from Request.Form, so the user's
        // entries are shown again.
        acthtml = "<table border=\"0\" cellpadding=\"4\" cellspacing=\"1\" width=\"100%\" class=\"TableBody\">";
        acthtml += "<tr class=\"TableRowAlert\"><td style=\"font-weight: bold;width: 40px; font-size: 10pt; background-image: url(../../images/title.gif);\">选取</td><td style=\"font-weight: bold;font-size: 10pt; background-image: url(../../images/title.gif);\">环节名称</td><td style=\"width: 80px; font-weight: bold;font-size: 10pt; background-image: url(../../images/title.gif);\">处理人</td><td style=\"font-weight: bold;font-size: 10pt; background-image: url(../../images/title.gif);\">办理时限</td><td style=\"width: 80px; font-weight: bold;font-size: 10pt; background-image: url(../../images/title.gif);\">是否已提交</td></tr>";
        // Slots: {0} row class suffix, {1} full-name tooltip, {2} name link, {3} performer
        // tooltip, {4} performer cell, {5} deadline inputs, {6}/{7} submitted tooltip and text,
        // {8} checkbox.
        string rowformat = "<tr class=\"TableRow{0}\"><td style=\"width: 40px; font-size: 10pt;\">{8}</td><td style=\"font-size: 10pt;\" title=\"{1}\">{2}</td><td style=\"width: 80px; font-size: 10pt;\" title=\"{3}\">{4}</td><td nowrap>{5}</td><td style=\"width: 80px; font-size: 10pt;\" title=\"{6}\">{7}</td></tr>";
        // Post-based picker link: {0} row index, {1} ActivityID, {2} AssignOID, {3} link text, {4}
        // tooltip.
        string showsellinkhtml = "<a id=\"hlseluser{0}\" href=\"javascript:onseluserfromposts({0}, '{1}', '{2}');\" title=\"{4}\">{3}</a>";
        string showselDeptlinkhtml = "<a id=\"hlseluser{0}\" href=\"javascript:onseluserfromdept('{1}');\" title=\"{3}\">{2}</a>";
        string viewsellinkhtml = "<a href=\"javascript:viewselusers('{0}');\" title=\"{2}\">{1}</a>";
        // Hidden field that the client picker writes back; getsel parses its value as the
        // performer string.
        string seluserstrhtml = "<input id=\"seluserstr{0}\" name=\"seluserstr{0}\" type=\"hidden\" value=\"{1}\"/>";
        string seluserhl = "<div style=\"display: none;\">{0}</div>";
        string allseluserstr = "";
        string actnamelinkhtml = "<a href=\"javascript:viewactinfo2({0}, '{1}');\">{2}</a>";
        string td0format = "<div id=\"dtdiv{0}\" style=\"display: {1};\">{2}</div>";
        string td1format = "<div id=\"userhldiv{0}\" style=\"display: {1};\">{2}</div>";
        string chkinputhtml = "<input id=\"actchk{0}\" name=\"actchk{0}\" onclick=\"onactchkclick(this)\" type=\"checkbox\" style=\"cursor: hand;\" {1}/>";
        string txtDateinputhtml = "<input id=\"txtLimitDate{0}\" name=\"txtLimitDate{0}\" value=\"{1}\" style=\"width: 70px;\" onclick=\"ShowDateControl(this);\" onblur=\"CheckDateByText(this)\" onkeydown=\"return false;\" class=\"TEXT\" />&nbsp;";
        string txtHourinputhtml = "<input id=\"txtLimitHour{0}\" name=\"txtLimitHour{0}\" value=\"{1}\" style=\"width: 20px; display: {2};\" onblur=\"checkHour(23)\" onkeypress=\"IsNumeric(false,2,0)\" class=\"TEXT\" /><span style=\"display: {2};\">时</span>";
        string txtMinuteinputhtml = "<input id=\"txtLimitMinute{0}\" name=\"txtLimitMinute{0}\" value=\"{1}\" style=\"width: 20px; display: {2};\" onblur=\"checkMinute(59)\" onkeypress=\"IsNumeric(false,2,0)\" class=\"TEXT\" /><span style=\"display: {2};\">分</span>";
        string readOnlyDateInputHtml = "<input id=\"txtLimitDate{0}\" name=\"txtLimitDate{0}\" value=\"{1}\" style=\"width: 70px; font-size: 9pt; background-color: #E0E0E0;\" readonly />&nbsp;";
        string readOnlyHourInputHtml = "<input id=\"txtLimitHour{0}\" name=\"txtLimitHour{0}\" value=\"{1}\" style=\"width: 20px; font-size: 9pt; background-color: #E0E0E0; display: {2};\" readonly /><span style=\"display: {2};\">时</span>";
        string readOnlyMinuteInputHtml = "<input id=\"txtLimitMinute{0}\" name=\"txtLimitMinute{0}\" value=\"{1}\" style=\"width: 20px; font-size: 9pt; background-color: #E0E0E0; display: {2};\" readonly /><span style=\"display: {2};\">分</span>";

        string limitHourDisplay = "inline";
        string limitMinuteDisplay = "inline";
        // Precision "D" hides the hour and minute inputs and "H" hides only the minute; any other
        // value shows both. Hidden inputs are still rendered and posted.
        switch (cfg.TimeLimitPrecision)
        {
            case "D":
                limitHourDisplay = "none";
                limitMinuteDisplay = "none";
                break;

            case "H":
                limitMinuteDisplay = "none";
                break;
        }

        string initDicJS = "";
        // Holds each department path once per page, keyed by OID, for aiSelDeptNamePaths.
        Dictionary<long, string> selDeptDics = new Dictionary<long, string>();

        //显示活动html
        for (int i = 0; i < this.aiList.Count; i++)
        {
            ActivityInstruction ai = this.aiList[i];
            string hlextuserstr = string.Format("seluserstr{0}", i);
            string viewhlstr = string.Format("hlseluser{0}", i);

            // Client dictionaries are keyed by ActivityID; aiSelClientObjIDs names this row's
            // hidden field and picker link.
            initDicJS += string.Format("aiSelActTypes['{0}'] = {1};", ai.ActivityID, (int)ai.ActivityType);
            initDicJS += string.Format("aiSelActPatterns['{0}'] = {1};", ai.ActivityID, (int)ai.ActivityFlowPattern);
            initDicJS += string.Format("aiSelClientObjIDs['{0}'] = new Array('{1}', '{2}');",
                ai.ActivityID, hlextuserstr, viewhlstr);

            // First load preselects rows that have nothing running yet; on postback only the
            // posted checkbox decides, since an unchecked box is absent from the form.
            bool selected = !ai.HasSomeActivityRunning;
            if (IsPostBack)
            {
                selected = (Request.Form["actchk" + i] != null);
            }
            string defuserdesc = "";
            string alluserdesc = "";
            string allseluser = "";
            // allseluser joins "postOID:userOID:name" entries with '|', the format getsel splits;
            // alluserdesc lists at most showlmt (50) names for the tooltip; defuserdesc is the
            // first name.
            if (ai.PerformerInstructions.Count > 0)
            {
                int showlmt = 50;
                for (int j = 0; j < ai.PerformerInstructions.Count; j++)
                {
                    PerformerInstruction p = ai.PerformerInstructions[j];
                    string cnname = NewAssistant.GetUserCnName(p.PerformerOID);
                    string inserted = string.Format("{0}:{1}:{2}", p.PerformerPostOID, p.PerformerOID, cnname);
                    if (allseluser == "")
                    {
                        allseluser = inserted;
                    }
                    else
                    {
                        allseluser += "|" + inserted;
                    }
                    if (defuserdesc == "")
                    {
                        defuserdesc = cnname;
                    }
                    if (j < showlmt)
                    {
                        if (alluserdesc == "")
                        {
                            alluserdesc = cnname;
                        }
                        else
                        {
                            alluserdesc = alluserdesc + "," + cnname;
                        }
                    }
                }
                // The two strings differ whenever there is more than one name, so performers A and
                // B show as "A...".
                if (defuserdesc != alluserdesc)
                {
                    defuserdesc += "...";
                }

                // Count suffix: 3 performers give "(共3位)"; 60 give the first 50 names followed by
                // "…等等共60位".
                if (ai.PerformerInstructions.Count > 1)
                {
                    if (ai.PerformerInstructions.Count > showlmt)
                    {
                        alluserdesc += string.Format("\r\n…等等共{0}位", ai.PerformerInstructions.Count);
                    }
                    else
                    {
                        alluserdesc += string.Format("\r\n(共{0}位)", ai.PerformerInstructions.Count);
                    }
                }
            }

            // Encoded so that names with quotes or ampersands keep the value attribute intact;
            // every row gets a field, even an empty one.
            allseluserstr += string.Format(seluserstrhtml, i, HttpUtility.HtmlAttributeEncode(allseluser));

            bool isdeptsel = false;
            // OrgDept with several departments lists them all and looks up each path; with one
            // department it lists only that OID; with none, and for OrgMainDept always, it uses
            // '5000'. Other participant types get no aiSelDeptOIDs entry here.
            switch (ai.ActivityParticipantSettings.ParticipantType)
            {
                case ParticipantType.OrgDept:
                    isdeptsel = true;
                    if (ai.ActivityParticipantSettings.AdditionalData != null && ai.ActivityParticipantSettings.AdditionalData.Length > 0)
                    {
                        if (ai.ActivityParticipantSettings.AdditionalData.Length > 1)
                        {
                            string deptOIDs = "";
                            foreach (long deptOID in ai.ActivityParticipantSettings.AdditionalData)
                            {
                                if (deptOIDs == "")
                                {
                                    deptOIDs = string.Format("'{0}'", deptOID);
                                }
                                else
                                {
                                    deptOIDs += string.Format(", '{0}'", deptOID);
                                }
                                if (!selDeptDics.ContainsKey(deptOID))
                                {
                                    string path = "";
                                    try
                                    {
                                        // A failed or empty path lookup falls back to the OID
                                        // text, so the client still has a label.
                                        path = PublicAssistant.GetDeptPath(deptOID, false);
                                    }
                                    catch
                                    {
                                        path = "";
                                    }
                                    if (path == "")
                                    {
                                        path = deptOID.ToString();
                                    }
                                    selDeptDics[deptOID] = path;
                                }
                            }
                            initDicJS += string.Format("aiSelDeptOIDs['{0}'] = new Array({1});", ai.ActivityID, deptOIDs);
                        }
                        else
                        {
                            initDicJS += string.Format("aiSelDeptOIDs['{0}'] = new Array('{1}');", ai.ActivityID,
                                ai.ActivityParticipantSettings.AdditionalData[0]);
                        }
                    }
                    else
                    {
                        initDicJS += string.Format("aiSelDeptOIDs['{0}'] = new Array('5000');", ai.ActivityID);
                    }
                    break;

                case ParticipantType.OrgMainDept:
                    isdeptsel = true;
                    initDicJS += string.Format("aiSelDeptOIDs['{0}'] = new Array('5000');", ai.ActivityID);
                    break;
            }

            string userhltitle;
            string userhlstr;
            // Without performers the cell gets a "选择用户" picker link. Performers the row came with
            // stay as text, or as a view link when there are several, unless they are customized
            // and changeable. Performers filled in on submit always get a re-select link.
            if (defuserdesc == "")
            {
                userhltitle = "点击选择用户";
                if (isdeptsel)
                {
                    userhlstr = string.Format(showselDeptlinkhtml, i, ai.ActivityID, "选择用户", userhltitle);
                }
                else
                {
                    userhlstr = string.Format(showsellinkhtml, i, ai.ActivityID, AssignOID, "选择用户", userhltitle);
                }                
            }
            else
            {
                // AlreadyHasPerformer comes from the first load, so 0 here means the performers
                // came from a submitted picker string.
                if (this.AlreadyHasPerformer[i] == 1)
                {
                    // Fixed performers show the first name, linked to viewselusers only when the
                    // full list is longer.
                    if (!ai.IsCustomizedPerformers || (ai.IsCustomizedPerformers && !ai.IsCustomizedPerformersChangeable))
                    {
                        userhltitle = alluserdesc;
                        userhlstr = defuserdesc;
                        if (alluserdesc != defuserdesc)
                        {
                            userhlstr = string.Format(viewsellinkhtml, ai.ActivityID, userhlstr, NewAssistant.GetHtmlTitleAttrValString(userhltitle, false));
                        }
                    }
                    else
                    {
                        userhltitle = alluserdesc + "\r\n(点击重新选择用户)";
                        if (isdeptsel)
                        {
                            userhlstr = string.Format(showselDeptlinkhtml, i, ai.ActivityID, defuserdesc, NewAssistant.GetHtmlTitleAttrValString(userhltitle, false));                            
                        }
                        else
                        {
                            // Changeable customized performers always reopen the department
                            // picker; for activities that are not department-based, the '5000'
                            // entry is added so that picker has an aiSelDeptOIDs entry.
                            initDicJS += string.Format("aiSelDeptOIDs['{0}'] = new Array('5000');", ai.ActivityID);
                            userhlstr = string.Format(showselDeptlinkhtml, i, ai.ActivityID, defuserdesc, NewAssistant.GetHtmlTitleAttrValString(userhltitle, false));  
                        }
                    }
                }
                else
                {
                    userhltitle = alluserdesc + "\r\n(点击重新选择用户)";
                    if (isdeptsel)
                    {
                        userhlstr = string.Format(showselDeptlinkhtml, i, ai.ActivityID, defuserdesc, NewAssistant.GetHtmlTitleAttrValString(userhltitle, false));                        
                    }
                    else
                    {
                        userhlstr = string.Format(showsellinkhtml, i, ai.ActivityID, AssignOID, defuserdesc, NewAssistant.GetHtmlTitleAttrValString(userhltitle, false));                        
                    }
                }
            }

            string bgcolor = "";
            // Odd rows get the TableRowAlert class for striping.
            if (i % 2 != 0)
            {
                bgcolor = "Alert";
            }
            string actName = ai.ActivityName;
            // Names longer than 30 bytes are cut and marked "..."; the full name stays in the row
            // tooltip.
            string displayActName = BaseHelper.GetSubStringByByteLen(actName, 0, 30);
            if (displayActName != actName)
            {
                displayActName += "...";
            }
            // The tooltip copy escapes only quotes and the visible copy escapes only angle
            // brackets, each matching where it is placed.
            actName = actName.Replace("\r", "").Replace("\n", " ").Replace("\"", "&quot;");
            displayActName = displayActName.Replace("\r", "").Replace("\n", " ").Replace("<", "&lt;").Replace(">", "&gt;");
            string actnamelinkstr = string.Format(actnamelinkhtml,
                this.wkItem.BizDefOID, ai.ActivityID, displayActName);
            string td0hlstr = "";
            string dtTextBoxID = "txtLimitDate" + i.ToString();
            string hourTextBoxID = "txtLimitHour" + i.ToString();
            string minuteTextBoxID = "txtLimitMinute" + i.ToString();
            // On postback these hold the posted values; on first load the form is empty and they
            // start as "".
            string dtText = Request.Form[dtTextBoxID] + "";
            string hourText = Request.Form[hourTextBoxID] + "";
            string minuteText = Request.Form[minuteTextBoxID] + "";
            if (!IsPostBack)
            {
                // MinValue stays when there is no limit or when the work-time calculation fails
                // (the error is logged); both lead to the default-time branch.
                DateTime timeLimitDT = DateTime.MinValue;
                if (ai.ActTimeLimitSetting.HasTimeLimit)
                {
                    if (ai.ActTimeLimitSetting.tmLimitType == TimeLimitType.WorkTime)
                    {
                        try
                        {
                            timeLimitDT = PublicAssistant.GetDateTimeAfterDuration(DateTime.Now,
                                ai.ActTimeLimitSetting.tmLengthTotalSeconds, ai.ActTimeLimitSetting.considerWorkDaySettings,
                                ai.ActTimeLimitSetting.considerWorkTimeSettings, wkTimeSettings);
                        }
                        catch (Exception ex)
                        {
                            PublicAssistant.NewException(ex);
                        }
                    }
                    else
                    {
                        // Calendar limits count from now; with work-day settings on, a deadline
                        // that falls on a non-work day moves to the first work date.
                        timeLimitDT = ai.ActTimeLimitSetting.GetLimitDateTime(DateTime.Now);

                        //判断是否排除非工作日
                        if (ai.ActTimeLimitSetting.considerWorkDaySettings)
                        {
                            //最终期限是否为非工作日,若是的话则需延长至工作日
                            timeLimitDT = PublicAssistant.GetFirstWorkDate(timeLimitDT);
                        }
                    }
                }

                // Only a future deadline fills the date; otherwise the date stays empty and only
                // the hour and minute are preset.
                if (timeLimitDT > DateTime.Now)
                {
                    dtText = timeLimitDT.ToString("yyyy-MM-dd");
                    hourText = timeLimitDT.Hour.ToString().PadLeft(2, '0');
                    minuteText = timeLimitDT.Minute.ToString().PadLeft(2, '0');
                }
                else
                {
                    //初始化默认时分为配置中的默认时刻
                    string defTimeValue = ConfigurationManager.AppSettings["TimeLimitDefaultTime"] + "";
                    // Expects "H:M". TryParse leaves 0 on bad text, so "17:30" gives "17"/"30",
                    // "9:5" gives "09"/"05" and "x:30" gives "00"/"30"; out-of-range values such
                    // as "25:00" leave the inputs empty.
                    string[] defTimeStrs = defTimeValue.Split(':');
                    if (defTimeStrs.Length == 2)
                    {
                        int hour;
                        int minute;
                        Int32.TryParse(defTimeStrs[0], out hour);
                        Int32.TryParse(defTimeStrs[1], out minute);
                        if (hour >= 0 && hour <= 23 && minute >= 0 && minute <= 59)
                        {
                            hourText = hour.ToString().PadLeft(2, '0');
                            minuteText = minute.ToString().PadLeft(2, '0');
                        }
                    } 
                }
            }

            bool readonlyLimitTime = false;
            // Mode 0 follows each activity's readOnlyAtRunTime, mode 1 locks every row, and mode 2
            // locks rows with a configured limit; other values leave the inputs editable.
            // Read-only inputs are still posted, so getsel reads them the same way.
            switch (cfg.BizTimeLimitReadOnlyMode)
            {
                case 0:
                    readonlyLimitTime = ai.ActTimeLimitSetting.readOnlyAtRunTime;
                    break;

                case 1:
                    readonlyLimitTime = true;
                    break;

                case 2:
                    readonlyLimitTime = ai.ActTimeLimitSetting.HasTimeLimit;
                    break;
            }
            
            // Posted values are echoed back, so they are encoded before going into value
            // attributes.
            dtText = HttpUtility.HtmlAttributeEncode(dtText);
            hourText = HttpUtility.HtmlAttributeEncode(hourText);
            minuteText = HttpUtility.HtmlAttributeEncode(minuteText);

            if (readonlyLimitTime)
            {
                td0hlstr = string.Format(readOnlyDateInputHtml, i, dtText);
                td0hlstr += string.Format(readOnlyHourInputHtml, i, hourText, limitHourDisplay);
                td0hlstr += string.Format(readOnlyMinuteInputHtml, i, minuteText, limitMinuteDisplay);
            }
            else
            {
                td0hlstr = string.Format(txtDateinputhtml, i, dtText);
                td0hlstr += string.Format(txtHourinputhtml, i, hourText, limitHourDisplay);
                td0hlstr += string.Format(txtMinuteinputhtml, i, minuteText, limitMinuteDisplay);
            }

            string submitDateTimeStr = "";
            string submittd = "";
            string submityn = "否";
            // The submitted column reads 是 when the activity already has something running.
            if (ai.HasSomeActivityRunning)
            {
                submityn = "是";
            }

            // Cleared so the performer cell has no title attribute; the performer tooltip sits on
            // the link itself.
            userhltitle = "";
            // Unselected rows still render the performer and deadline divs, hidden with display
            // none, which keeps their inputs in the posted form.
            if (selected)
            {
                submittd = string.Format(chkinputhtml, i, "checked");
                userhlstr = string.Format(td1format, i, "block", userhlstr);
                td0hlstr = string.Format(td0format, i, "block", td0hlstr);                
            }
            else
            {                
                submittd = string.Format(chkinputhtml, i, "");
                userhlstr = string.Format(td1format, i, "none", userhlstr);
                td0hlstr = string.Format(td0format, i, "none", td0hlstr);
            }
            
            acthtml += string.Format(rowformat, bgcolor, actName, actnamelinkstr, userhltitle, userhlstr, td0hlstr, submitDateTimeStr, submityn, submittd);
        }

        acthtml += "</table>";
        acthtml += string.Format(seluserhl, allseluserstr);

        foreach (long selDeptOID in selDeptDics.Keys)
        {
            // Backslashes are doubled because each path goes inside a single-quoted JavaScript
            // string.
            initDicJS += string.Format("aiSelDeptNamePaths['{0}'] = '{1}';", selDeptOID, selDeptDics[selDeptOID].Replace("\\", "\\\\"));
        }

        //初始化必要的JS
        this.ClientScript.RegisterClientScriptBlock(this.GetType(), "initaiseldeptJSaf789oI8", string.Format(NewAssistant.JSFormatString, initDicJS));

        // With min 2 and max 2 the hint reads "若有多个环节列出，请选取2个环节进行提交。"; with min 1 and max 3 the
        // middle part is "最少1个，最多3个"; once something is running, the wording becomes
        // "请确保…环节被提交过。".
        submitTips = "";
        if (wkItem.IsParallelPathOptional)
        {
            if (wkItem.MinParallelPaths > 0 || wkItem.MaxParallelPaths > 0)
            {
                if (this.RunningParallels.Count > 0)
                {
                    submitTips = "若有多个环节列出，请确保";
                }
                else
                {
                    submitTips = "若有多个环节列出，请选取";
                }

                if (wkItem.MinParallelPaths > 0 && wkItem.MaxParallelPaths > 0)
                {
                    if (wkItem.MinParallelPaths == wkItem.MaxParallelPaths)
                    {
                        submitTips += string.Format("{0}个", wkItem.MinParallelPaths);
                    }
                    else
                    {
                        submitTips += string.Format("最少{0}个，最多{1}个", wkItem.MinParallelPaths, wkItem.MaxParallelPaths);
                    }
                }
                else if (wkItem.MinParallelPaths > 0)
                {
                    submitTips += string.Format("至少{0}个", wkItem.MinParallelPaths);
                }
                else
                {
                    submitTips += string.Format("最多{0}个", wkItem.MaxParallelPaths);
                }

                if (this.RunningParallels.Count > 0)
                {
                    submitTips += "环节被提交过。";
                }
                else
                {
                    submitTips += "环节进行提交。";
                }
            }
            else
            {
                submitTips = "若有多个环节列出，可任选一个或多个环节进行提交。";
            }
        }

        if (this.RunningParallels.Count > 0)
        {
            if (submitTips.Length > 0)
            {
                submitTips += "另外，";
            }

            submitTips += "有些环节已经提交过了";
            // The sum exceeds the row count only when join rows were hidden on first load, so the
            // note then mentions join activities.
            if ((this.RunningParallels.Count + this.NotRunningParallelCount) > this.aiList.Count)
            {
                submitTips += "(包括聚合环节)";
            }
            submitTips += "，请按需决定是否要再次给所列环节提交。";
        }

        if (submitTips.Length == 0)
        {
            submitTipsDisplay = "none";
        }
        else
        {
            submitTipsDisplay = "block";
        }
    }

    //提交
    protected void ParallelSubmit_Click(object sender, ImageClickEventArgs e)
    {
        //选取要提交的环节及其处理人
        string error = null;
        // Reads back every row, validates the selection and submits it. getsel must run for row i
        // right before the performer update, because both use the shared postOIDs/userOIDs lists.
        // Any failed check sets TipInfo, shows an alert and returns without submitting. sethtml
        // rebuilds the markup before the checks, so the page keeps the user's entries.
        List<ActivityInstruction> submittedActs = new List<ActivityInstruction>();
        for (int i = 0; i < this.aiList.Count; i++)
        {
            ActivityInstruction ai = this.aiList[i];
            if (Request.Form["actchk" + i] != null)
            {
                submittedActs.Add(ai);
            }
            // getsel runs for every row, selected or not, so the deadlines of all rows land in
            // lmtDTs; a parse error stops the loop and later rows are not read.
            error = getsel(i);
            if (error != null)
            {
                this.TipInfo.Text = error;
                Alert(this.TipInfo.Text);
                break;
            }

            // New performers are taken from the posted hidden field when the row had none at
            // load, was not filled in, or has customized performers that may be changed. Other
            // rows that came with performers keep them.
            if (ai.PerformerInstructions.Count <= 0 || this.AlreadyHasPerformer[i] != 1
                || (ai.IsCustomizedPerformers && ai.IsCustomizedPerformersChangeable))
            {
                ai.PerformerInstructions.Clear();
                //添加处理人
                for (int j = 0; j < postOIDs.Count; j++)
                {
                    PerformerInstruction p = new PerformerInstruction();
                    p.PerformerPostOID = postOIDs[j];
                    p.PerformerOID = userOIDs[j];
                    ai.PerformerInstructions.Add(p);
                }
            }
        }
        // Rebuilt after the loop so the re-rendered cells show the performers just read.
        sethtml();

        if (error != null)
        {
            return;
        }

        if (submittedActs.Count == 0)
        {
            this.TipInfo.Text = "请选取要提交的环节。";
            Alert(this.TipInfo.Text);
            return;
        }

        //检查环节数
        if (wkItem.IsParallelPathOptional)
        {
            if (wkItem.MinParallelPaths > 0 || wkItem.MaxParallelPaths > 0)
            {
                // count is the rows already running plus the newly selected ones; for example, 1
                // running and 2 newly selected give 3.
                int count = getcountwithsel(submittedActs);

                if ((wkItem.MinParallelPaths > 0) && (count < wkItem.MinParallelPaths))
                {
                    //最小数量
                    bool hasMoreParallel = false;
                    foreach (ActivityInstruction sai in this.aiList)
                    {
                        // The minimum is enforced only if an unselected, not-running row is left
                        // and the rows counted on first load could reach the minimum. Example: min
                        // 2, nothing running, 3 rows, 1 selected gives count 1; another row exists
                        // and 3 ≥ 2, so the user is told to select 2.
                        if (!sai.HasSomeActivityRunning && !this.RunningParallels.Contains(sai.ActivityID)
                            && !submittedActs.Contains(sai) && (this.RunningParallels.Count + this.NotRunningParallelCount) >= wkItem.MinParallelPaths)
                        {
                            hasMoreParallel = true;
                            break;
                        }
                    }

                    if (hasMoreParallel)
                    {
                        if (this.RunningParallels.Count > 0)
                        {
                            this.TipInfo.Text = string.Format("至少确保{0}个环节被提交过，请重新选取环节。", wkItem.MinParallelPaths);
                        }
                        else
                        {
                            this.TipInfo.Text = string.Format("至少选择{0}个环节去提交。", wkItem.MinParallelPaths);
                        }
                        Alert(this.TipInfo.Text);
                        return;
                    }
                }

                // The maximum is checked only when some row was not running at load. With max 1
                // and nothing running, more than one selection is refused. Otherwise it is refused
                // only when max exceeds running+1: max 3, 1 running and 3 selected give count 4
                // and 3 > 2, so it is refused; max 2, 1 running and 2 selected fail 2 > 2 and
                // pass.
                if ((wkItem.MaxParallelPaths > 0) && (count > wkItem.MaxParallelPaths) && (this.NotRunningParallelCount > 0))
                {
                    //最大数量
                    if (wkItem.MaxParallelPaths == 1 && this.RunningParallels.Count == 0)
                    {
                        this.TipInfo.Text = "只允许选择一个环节去提交。";
                        Alert(this.TipInfo.Text);
                        return;
                    }
                    
                    if (wkItem.MaxParallelPaths > (this.RunningParallels.Count + 1))
                    {
                        if (this.RunningParallels.Count > 0)
                        {
                            this.TipInfo.Text = string.Format("最多允许{0}个环节被提交过，请重新选取环节。", wkItem.MaxParallelPaths);
                        }
                        else
                        {
                            this.TipInfo.Text = string.Format("最多选择{0}个环节去提交。", wkItem.MaxParallelPaths);
                        }
                        Alert(this.TipInfo.Text);
                        return;
                    }
                }
            }
        }
        else
        {
            // Without optional paths, every row that is not running yet must be selected; rows
            // already running may be left out.
            for (int i = 0; i < this.aiList.Count; i++)
            {
                ActivityInstruction ai = this.aiList[i];
                if (!ai.HasSomeActivityRunning && !submittedActs.Contains(ai))
                {
                    this.TipInfo.Text = "尚未提交过的环节必须选择。";
                    Alert(this.TipInfo.Text);
                    return;
                }
            }
        }

        //检查剔除了的聚合环节是否仍需要提交(已跳过检查用户自行选取的聚合环节)
        if (!NewAssistant.ParseConfigBoolean("doNotCheckJoining", false))
        {
            for (int i = 0; i < this.aiList.Count; i++)
            {
                ActivityInstruction ai = this.aiList[i];
                if (ai.ActivityFlowPattern == FlowPattern.JoinUndecidedNofMThenTrigger
                    || ai.ActivityFlowPattern == FlowPattern.JoinUndecidedTrigger)
                {
                    // Phase one covers listed join rows that already run, were not selected, and
                    // that no other running activity can reach: at least one selected activity
                    // must be in the row's reacher list. A null or empty reacher list always
                    // fails, and the message then asks for the join itself.
                    if (ai.HasSomeActivityRunning && !submittedActs.Contains(ai) && ai.NoOtherRunningActCanReachThisWaitingJointAct)
                    {
                        //第一阶段：检查该聚合是否可能被其它环节触发
                        bool allReachableIsNotSubmitted = true;
                        if (ai.OtherActsCanReachThisAct != null && ai.OtherActsCanReachThisAct.Length > 0)
                        {
                            foreach (string otherRActID in ai.OtherActsCanReachThisAct)
                            {
                                bool sell = false;
                                foreach (ActivityInstruction selai in submittedActs)
                                {
                                    if (otherRActID == selai.ActivityID)
                                    {
                                        sell = true;
                                        break;
                                    }
                                }
                                if (sell)
                                {
                                    allReachableIsNotSubmitted = false;
                                    break;
                                }
                            }
                        }

                        if (allReachableIsNotSubmitted)
                        {
                            //必须选定该环节，否则将无法提交
                            string msg = string.Format("必须选取环节【{0}】，", BaseHelper.GetSubStringByByteLen(ai.ActivityName, 0, 30, "…"));
                            if (ai.OtherActsCanReachThisAct != null && ai.OtherActsCanReachThisAct.Length > 0)
                            {
                                msg += "或者在列表中选取其它能够到达该环节的环节，";
                            }
                            msg += "否则流程无法继续执行(无法聚合)，请参考流程图示及流转历史。";
                            this.TipInfo.Text = msg;
                            Alert(this.TipInfo.Text);
                            return;
                        }
                    }
                }
            }

            //第二阶段：检查剔除的聚合是否可能被选取的环节所触发
            if (this.RemovedJoinActs.Count > 0)
            {
                for (int j = 0; j < RemovedJoinActs.Count; j++)
                {
                    ActivityInstruction removedAI = RemovedJoinActs[j];
                    if (removedAI.NoOtherRunningActCanReachThisWaitingJointAct)
                    {
                        if (removedAI.OtherActsCanReachThisAct != null && removedAI.OtherActsCanReachThisAct.Length > 0)
                        {
                            bool allReachableIsNotSubmitted = true;
                            foreach (string otherRActID in removedAI.OtherActsCanReachThisAct)
                            {
                                bool sell = false;
                                foreach (ActivityInstruction selai in submittedActs)
                                {
                                    if (otherRActID == selai.ActivityID)
                                    {
                                        sell = true;
                                        break;
                                    }
                                }
                                if (sell)
                                {
                                    allReachableIsNotSubmitted = false;
                                    break;
                                }
                            }

                            if (allReachableIsNotSubmitted)
                            {
                                //必须选定能够到达该环节的其它环节，否则将无法提交
                                string msg = string.Format("必须选取一个或多个能够到达环节【{0}】的环节，否则流程无法继续执行(无法聚合)，请参考流程图示及流转历史。", BaseHelper.GetSubStringByByteLen(removedAI.ActivityName, 0, 30, "…"));
                                this.TipInfo.Text = msg;
                                Alert(this.TipInfo.Text);
                                return;
                            }
                        }
                    }
                }
            }
        }
        //检查是否都有处理人
        for (int i = 0; i < submittedActs.Count; i++)
        {
            // Each selected row needs at least one performer; an empty picker string leaves the
            // list cleared.
            if (submittedActs[i].PerformerInstructions.Count == 0)
            {
                this.TipInfo.Text = "请给已选环节选择处理人。";
                Alert(this.TipInfo.Text);
                return;
            }
        }

        //办理时限判断
        for (int i = 0; i < this.aiList.Count; i++)
        {
            // Runs over every row, not only selected ones. A deadline becomes LimitDate only when
            // it is at least MinTimeLimitInMinutes (default 0) ahead; an earlier one blocks submit
            // for a selected row and is dropped for an unselected one. Example: setting 30, now
            // 10:00 and a deadline of 10:20 on a selected row give the error.
            ActivityInstruction ai = this.aiList[i];

            if (!lmtDTs.ContainsKey(i) || lmtDTs[i] == DateTime.MinValue)
            {
                //未选择不处理，此情况下为不限时或者为当前环节未享用权限设置任何办理时限
                ai.LimitDate = DateTime.MinValue;
            }
            else
            {
                //最小办理时限区分是否已选择
                if (lmtDTs[i] < DateTime.Now.AddMinutes(NewAssistant.ParseConfigInt32("MinTimeLimitInMinutes", 0)))
                {
                    if (submittedActs.Contains(ai))
                    {
                        this.TipInfo.Text = "请检查办理时限设置（不能小于当前系统时间，也不能过小）。";
                        Alert(this.TipInfo.Text);
                        return;
                    }
                    else
                    {
                        //未选择不处理，此情况下为不限时或者为当前环节未享用权限设置任何办理时限
                        ai.LimitDate = DateTime.MinValue;
                    }
                }
                else
                {
                    ai.LimitDate = lmtDTs[i];
                }
            }
        }

        //提交
        ActivityInstructionList proceedList = new ActivityInstructionList();
        // Flattens the selection: a row with one performer or a countersign type gives one clone,
        // and a SplitAnd row with several performers gives one clone per performer (3 performers,
        // 3 entries). Other rows with several performers are refused.
        foreach (ActivityInstruction ai in submittedActs)
        {
            if (ai.PerformerInstructions.Count == 1 || ai.ActivityType == ActivityType.CounterSign || ai.ActivityType == ActivityType.JointCounterSign)
            {
                proceedList.Add(ai.Clone());
            }
            else 
            {
                if (ai.ActivityFlowPattern != FlowPattern.SplitAnd)
                {
                    Alert(string.Format("环节\r\n【{0}】\r\n只能选择一个人。", ai.ActivityName));
                    return;
                }
                else
                {
                    foreach(PerformerInstruction p in ai.PerformerInstructions)
                    {
                        ActivityInstruction clone = ai.Clone();
                        clone.PerformerInstructions.Clear();
                        clone.PerformerInstructions.Add(p.Clone());
                        proceedList.Add(clone);                        
                    }
                }
            }
        }

        // Submit gets the SMS choice and fw.CopyFiles; on false, hdbll.Error is shown and nothing
        // else runs.
        if (hdbll.SubmitBizWork(AssignOID, proceedList, this.chkSendSMS.Checked, new CopyFilesDelegate(fw.CopyFiles)))
        {
            //终止主表记录的编辑状态
            NewAssistant.TryEndEditWork(hdbll, AssignOID, true, false);

            //构建送发E_Mail
            if (this.chkSendEmail.Checked)
            {
                // E-mail is registered only after a successful submit and only if its box is
                // ticked.
                hdbll.RegEmail(AssignOID, this.procOID, MessageSourceType.Submit);
            }

            // "\\n" writes a JavaScript newline escape into the text, which ShowMessage receives
            // inside single quotes.
            string alertstr = "工作已提交至：\\n\\n";
            alertstr += new CurWorkBll().FromatWorkTip(proceedList, false);

            // A non-null result is an extra message that is appended to the alert.
            string autorecmsg = hdbll.checkAndAutoAccept(AssignOID, false);
            if (autorecmsg != null)
            {
                alertstr += BaseHelper.WebGetJsAlertMsgString("\r\n" + autorecmsg, false);
            }

            // The last argument true makes ASP.NET add the script tags.
            this.ClientScript.RegisterClientScriptBlock(this.GetType(), "ShowMessage", "ShowMessage('" + alertstr + "')", true);
        }
        else
        {
            this.TipInfo.Text = hdbll.Error;
            Alert(this.TipInfo.Text);
        }
    }
    
    //计算已提交过及本次选取的环节数
    private int getcountwithsel(List<ActivityInstruction> selais)
    {
        // Counts the paths that will have run: every row running at first load, plus each selected
        // row that is not running and not already in RunningParallels, so running rows that are
        // selected again are not counted twice.
        int count = this.RunningParallels.Count;
        foreach (ActivityInstruction sai in selais)
        {
            if (!sai.HasSomeActivityRunning && !this.RunningParallels.Contains(sai.ActivityID))
            {
                count++;
            }
        }
        return count;
    }
    
    /// <summary>
    /// Parses row n's posted deadline into lmtDTs[n] and its performer string into postOIDs,
    /// userOIDs and userNames, clearing those lists first. Returns null on success, including when
    /// no performer string was posted (the lists stay empty). Returns the exception message when a
    /// date or number fails to parse or an entry lacks three ':' parts.
    /// </summary>
    private string getsel(int n)
    {
        postOIDs.Clear();
        userOIDs.Clear();
        userNames.Clear();
        // Reset first, so a blank date or a parse failure leaves no deadline for this row.
        lmtDTs[n] = DateTime.MinValue;

        try
        {
            //获取办理时限值
            string dtString = Request.Form["txtLimitDate" + n.ToString()] + "";
            if (dtString.Length > 0)
            {
                string hourString = Request.Form["txtLimitHour" + n.ToString()] + "";
                string minuteString = Request.Form["txtLimitMinute" + n.ToString()] + "";
                // A blank hour or minute defaults to the end of the day, and seconds are always
                // 59, so a date with blank time parses as that date at 23:59:59. DateTime.Parse
                // uses the server's current culture.
                if (hourString.Trim() == "")
                {
                    hourString = "23";
                }
                if (minuteString.Trim() == "")
                {
                    minuteString = "59";
                }
                DateTime dt = DateTime.Parse(string.Format("{0} {1}:{2}:59", dtString, hourString, minuteString));
                lmtDTs[n] = dt;
            }

            string seluserstr = Request.Form["seluserstr" + n.ToString()] + "";
            seluserstr = seluserstr.Trim();
            if (seluserstr == "")
            {
                return null;
            }

            //取岗位OID，人员OID，人员名称
            if (seluserstr.IndexOf('|') > 0)
            {
                string[] uoids = seluserstr.Split('|');
                foreach (string uoid in uoids)
                {
                    string[] cur = uoid.Split(':');
                    postOIDs.Add(Convert.ToInt64(cur[0]));
                    userOIDs.Add(Convert.ToInt64(cur[1]));
                    userNames.Add(cur[2].Trim());
                }
            }
            else
            {
                string[] cur = seluserstr.Split(':');
                postOIDs.Add(Convert.ToInt64(cur[0]));
                userOIDs.Add(Convert.ToInt64(cur[1]));
                userNames.Add(cur[2].Trim());
            }

            return null;
        }
        catch (Exception ex)
        {
            return ex.Message;
        }
    }

    /// <summary>
    /// Per-row flag from the first load, kept in ViewState and indexed after join removal; 1 means
    /// the row came with performers.
    /// </summary>
    private int[] AlreadyHasPerformer
    {
        get { return (int[])ViewState["AlreadyHasPerformer"]; }
        set { ViewState["AlreadyHasPerformer"] = value; }
    }
    /// <summary>
    /// Stored as a long and counted before join removal.
    /// </summary>
    private long NotRunningParallelCount
    {
        get { return (long)ViewState["NotRunningParallelCount"]; }
        set { ViewState["NotRunningParallelCount"] = value; }
    }
    /// <summary>
    /// ActivityIDs of the rows running at first load, collected before join removal.
    /// </summary>
    private List<string> RunningParallels
    {
        get { return (List<string>)ViewState["RunningParallels"]; }
        set { ViewState["RunningParallels"] = value; }
    }

    /// <summary>
    /// Join rows hidden on first load. The session key does not include AssignOID, so it holds
    /// whatever the latest first load of this page in the session stored; it is null when the entry
    /// is missing.
    /// </summary>
    private List<ActivityInstruction> RemovedJoinActs
    {
        get
        {
            if (Session["ParallelActs3.RemovedJoinActs"] == null)
            {
                return null;
            }
            return (List<ActivityInstruction>)Session["ParallelActs3.RemovedJoinActs"];
        }
        set
        {
            Session["ParallelActs3.RemovedJoinActs"] = value;
        }
    }
}
