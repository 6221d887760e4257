/*
 * Lets a user choose performers and time limits for each parallel branch of a workflow step, then
 * submits the step. Page_Load takes the branch list from session, keyed per assignment when
 * present. On first load it drops the first running join branch, records in ViewState which
 * branches already had performers, and builds the table markup with sethtml. Popups write
 * "post:user:name" entries into one hidden input per row. On submit, getsel parses row i's hidden
 * input and date fields into shared lists and lmtDTs, so it must run for a row before that row's
 * lists are read; ParallelSubmit_Click then copies the values into the branches, validates them
 * and submits.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Collections.Generic;
using norviNia.Web.Common.SysBizInfo;
using norviNia.Web.Business.CurWork;
using norviNia.Core.Meta;
using norviNia.Core.Meta.EAPI;
using norviNia.Utility;
using norviNia.Core;
using norviNia.Web.Business.FileOperation;
using norviNia.Core.Engine.EAPI;

public partial class CurWork_SelectHandler_ParallelActs : BasePage, System.Web.SessionState.IRequiresSessionState
{
    protected CheckBox chkSendSMS;
    protected ImageButton ParallelSubmit;
    protected Label TipInfo;
    protected HtmlForm form1;

    /// <summary>
    /// Parsed from the request on every load; it keys the session entry and goes into the popup
    /// URLs and into SubmitBizWork.
    /// </summary>
    private long AssignOID;
    /// <summary>
    /// One entry per parallel branch; row index i in the HTML and in every form field name
    /// ("seluserstr{i}", "txtLimitDate{i}") is the index into this list.
    /// </summary>
    private ActivityInstructionList aiList;

    /// <summary>
    /// Only its CopyFiles member is used, passed to SubmitBizWork.
    /// </summary>
    FileWrite fw = new FileWrite();

    /// <summary>
    /// Table markup built by sethtml; protected so the page markup can emit it.
    /// </summary>
    protected string acthtml = "";

    private SysBizString cfg = SysBizString.Instance;

    /// <summary>
    /// postOIDs, userOIDs and userNames hold one row's parsed selection, filled by getsel; entry j
    /// of each list belongs to the same performer.
    /// </summary>
    private List<long> postOIDs = new List<long>();
    private List<long> userOIDs = new List<long>();
    private List<string> userNames = new List<string>();

    /// <summary>
    /// Parsed time limit per row index; DateTime.MinValue means the row has no limit.
    /// </summary>
    private Dictionary<int, DateTime> lmtDTs = new Dictionary<int, DateTime>();

    #region 响应处理

    protected DefaultProfile Profile
    {
        get { return (DefaultProfile)this.Context.Profile; }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)this.Context.ApplicationInstance;
        }
    }

    /// <summary>
    /// A missing AssignOID makes Request["AssignOID"].ToString() throw, so the page needs it on
    /// every request.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Marks the response as expiring now and not cacheable, so the browser fetches a fresh
        // form each time.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        // The SMS box is usable only when the application value "SMSState" is "1"; its default
        // state is read from config only on first load, so a postback keeps the user's choice.
        chkSendSMS.Enabled = (Application["SMSState"].ToString() == "1");
        if (!IsPostBack && chkSendSMS.Enabled)
        {
            chkSendSMS.Checked = NewAssistant.ParseConfigBoolean("defstatesmscheckbox", true);
        }
        AssignOID = Convert.ToInt64(Request["AssignOID"].ToString());
        // Uses the per-assignment key "submit_AIList_{AssignOID}" when it is set, otherwise the
        // shared "mActionList" entry.
        if (Session[string.Format("submit_AIList_{0}", AssignOID)] == null)
        {
            aiList = (ActivityInstructionList)Session["mActionList"];
        }
        else
        {
            aiList = (ActivityInstructionList)Session[string.Format("submit_AIList_{0}", AssignOID)];
        }

        if (!IsPostBack)
        {
            #region 移除可能处于Running状态的并行环节
            // Only the first branch that both has a running activity and is the corresponding join
            // is removed; any later matching branch stays.
            int idx = -1;
            for (int i = 0; i < aiList.Count; i++)
            {
                if ((aiList[i].HasSomeActivityRunning && aiList[i].IsCorrespondingJoinActivity))
                {
                    idx = i;
                    break;
                }
            }
            if (idx >= 0) { aiList.RemoveAt(idx); }
            #endregion

            // 1 marks a branch that had performers before the user chose anything. It is kept in
            // ViewState so postbacks still see the first-load state after the click handler has
            // added performers.
            AlreadyHasPerformer = new int[aiList.Count];
            for (int i = 0; i < aiList.Count; i++)
            {
                var ai = aiList[i];
                if (ai.PerformerInstructions.Count > 0)
                {
                    AlreadyHasPerformer[i] = 1;
                }
                else
                {
                    AlreadyHasPerformer[i] = 0;
                }
            }

            // On postback the table is rebuilt by ParallelSubmit_Click instead, after it has
            // applied the posted selections.
            sethtml();
        }
    }

    /// <summary>
    /// 设置HTML显示
    /// </summary>
    private void sethtml()
    {
        #region HTML的构造
        acthtml = "<table border=\"0\" cellpadding=\"4\" cellspacing=\"1\" width=\"100%\" class=\"TableBody\">";

        acthtml += "<tr class=\"TableRowAlert\"><td style=\"font-weight: bold;font-size: 10pt;\">环节名称</td><td style=\"width: 100px; font-weight: bold;font-size: 10pt;\">处理人</td><td style=\"font-weight: bold;font-size: 10pt;\">办理时限</td>";
        acthtml += "<td style=\"width: 100px; font-weight: bold;font-size: 10pt;\">可选/必选</td></tr>";
        // Placeholders: {0} row class suffix, {1} full branch name tooltip, {2} shortened name,
        // {3} performer tooltip, {4} performer link or text, {5} time-limit inputs, {6} note
        // tooltip, {7} required/optional label.
        string tmpl = "<tr class=\"TableRow{0}\"><td style=\"font-size: 10pt;\" title=\"{1}\">{2}</td><td style=\"width: 100px; font-size: 10pt;\" title=\"{3}\">{4}</td><td nowrap>{5}</td><td style=\"width: 100px; font-size: 10pt;\" title=\"{6}\">{7}</td></tr>";
        // Passes the popup URL, a 450x350 size, and the ids of the row's hidden input and link to
        // ShowWindow.
        string sel = "<a id=\"hlseluser{1}\" href=\"javascript:ShowWindow('{0}', 450, 350, 'seluserstr{1}', 'hlseluser{1}');\">{2}</a>";
        // Per-row hidden input whose value is what getsel parses: entries "post:user:name" joined
        // by "|".
        string partik = "<input id=\"seluserstr{0}\" name=\"seluserstr{0}\" type=\"hidden\" value=\"{1}\"/>";
        string outers = "<div style=\"display: none;\">{0}</div>";
        string outer = "";
        // 办理时限
        string limittmpl = "<input id=\"txtLimitDate{0}\" name=\"txtLimitDate{0}\" value=\"{1}\" style=\"width: 70px;\" onclick=\"ShowDateControl(this);\" onblur=\"CheckDateByText(this)\" onkeydown=\"return false;\" class=\"TEXT\" />&nbsp;";
        string hourtmpl = "<input id=\"txtLimitHour{0}\" name=\"txtLimitHour{0}\" value=\"{1}\" style=\"width: 20px; display: {2};\" onblur=\"checkHour(23)\" onkeypress=\"IsNumeric(false,2,0)\" class=\"TEXT\" /><span style=\"display: {2};\">时</span>";
        string minutetmpl = "<input id=\"txtLimitMinute{0}\" name=\"txtLimitMinute{0}\" value=\"{1}\" style=\"width: 20px; display: {2};\" onblur=\"checkMinute(59)\" onkeypress=\"IsNumeric(false,2,0)\" class=\"TEXT\" /><span style=\"display: {2};\">分</span>";
        string limittmpl_ro = "<input id=\"txtLimitDate{0}\" name=\"txtLimitDate{0}\" value=\"{1}\" style=\"width: 70px; font-size: 9pt; background-color: #E0E0E0;\" readonly />&nbsp;";
        string hourtmpl_ro = "<input id=\"txtLimitHour{0}\" name=\"txtLimitHour{0}\" value=\"{1}\" style=\"width: 20px; font-size: 9pt; background-color: #E0E0E0; display: {2};\" readonly /><span style=\"display: {2};\">时</span>";
        string minutetmpl_ro = "<input id=\"txtLimitMinute{0}\" name=\"txtLimitMinute{0}\" value=\"{1}\" style=\"width: 20px; font-size: 9pt; background-color: #E0E0E0; display: {2};\" readonly /><span style=\"display: {2};\">分</span>";

        // Precision "D" hides the hour and minute boxes, "H" hides only minutes, and any other
        // value shows both. The hidden boxes are still posted, but getsel replaces their values
        // with 23 and 59.
        string hourDisplay = "inline";
        string minuteDisplay = "inline";
        switch (cfg.TimeLimitPrecision)
        {
            case "D":
                hourDisplay = "none";
                minuteDisplay = "none";
                break;
            case "H":
                minuteDisplay = "none";
                break;
            default:
                break;
        }

        for (int i = 0; i < aiList.Count; i++)
        {
            var ai = aiList[i];
            string ptname = "";
            string ptnames = "";
            string ptset = "";

            // For performers A and B, ptset becomes "postA:userA:A|postB:userB:B", ptnames "A,B",
            // and ptname "A..." because it differs from ptnames.
            if (ai.PerformerInstructions.Count > 0)
            {
                foreach (PerformerInstruction p in ai.PerformerInstructions)
                {
                    string cnname = NewAssistant.GetUserCnName(p.PerformerOID);
                    string ptstr = string.Format("{0}:{1}:{2}",
                        p.PerformerPostOID, p.PerformerOID, cnname
                    );

                    if (ptset == "")
                    { ptset = ptstr; }
                    else
                    { ptset = ptset + "|" + ptstr; }

                    if (ptname == "")
                    { ptname = cnname; }

                    if (ptnames == "")
                    {
                        ptnames = cnname;
                    }
                    else
                    {
                        ptnames = ptnames + "," + cnname;
                    }
                }

                if (ptname != ptnames)
                {
                    ptname = ptname + "...";
                }
                ptname = HttpUtility.HtmlEncode(ptname);
                ptnames = HttpUtility.HtmlEncode(ptnames);
            }

            // Encoded for the value attribute, so the browser posts back the raw ptset string.
            outer += string.Format(partik, i, HttpUtility.HtmlEncode(ptset));

            string seluser = "";
            //选用户的弹出窗
            switch (ai.ActivityParticipantSettings.ParticipantType)
            {
                case ParticipantType.Dept:
                    seluser = "SpecifiedPostSelectSingle.aspx?forwork=1&AssignOID=" + AssignOID.ToString() + "&Index=" + i.ToString();
                    break;
                case ParticipantType.UndefinedDept:
                    seluser = "SpecifiedPostSelectSingle.aspx?forwork=1&AssignOID=" + AssignOID.ToString() + "&Index=" + i.ToString();
                    break;
                case ParticipantType.DeptPostLevel:
                    seluser = "SelectUserByDept.aspx?AssignOID=" + AssignOID.ToString() + "&Index=" + i.ToString();
                    break;
                case ParticipantType.DeptPostLevels:
                    seluser = "SelectUserByDept.aspx?AssignOID=" + AssignOID.ToString() + "&Index=" + i.ToString();
                    break;
                default:
                    seluser = "SpecifiedPostSelectSingle.aspx?forwork=1&AssignOID=" + AssignOID.ToString() + "&Index=" + i.ToString();
                    break;
            }

            string seluserEle = "";
            string ptnameLink = "";

            // No performer shows a "select user" link. A performer present since first load shows
            // plain text and cannot be changed. A performer chosen on this page stays a link so
            // the user can choose again.
            if (ptname == "")
            {
                seluserEle = "点击选择用户";
                ptnameLink = string.Format(sel, seluser, i, "选择用户");
            }
            else
            {
                if (AlreadyHasPerformer[i] == 1)
                {
                    seluserEle = ptnames;
                    ptnameLink = ptname;
                }
                else
                {
                    seluserEle = ptnames + ".点击重新选择";
                    ptnameLink = string.Format(sel, seluser, i, ptname);
                }
            }

            var tdcolor = "";
            // Odd rows get class "TableRowAlert" and even rows "TableRow", giving alternating
            // styles.
            if (i % 2 != 0)
            {
                tdcolor = "Alert";
            }

            var actname = ai.ActivityName;
            // Names longer than 30 bytes are cut and get "..."; the full name is kept for the
            // tooltip.
            var shortname = BaseHelper.GetSubStringByByteLen(actname, 0, 30);
            if (shortname != actname)
            {
                shortname = shortname + "...";
            }
            // actname goes into an attribute, so quotes are escaped; shortname goes into cell
            // content, so angle brackets are escaped.
            actname = actname.Replace("\r", "").Replace("\n", " ").Replace("\"", "&quot;");
            shortname = shortname.Replace("\r", "").Replace("\n", " ").Replace("<", "&lt;").Replace(">", "&gt;");

            // 处理限时
            string txtLimitOutput = "";
            string lmtctrlName = "txtLimitDate" + i.ToString();
            string hourctrlName = "txtLimitHour" + i.ToString();
            string minutectrlName = "txtLimitMinute" + i.ToString();
            // On postback the posted values are echoed so user input survives; appending "" turns
            // a missing field into an empty string.
            string lmtDate = (Request.Form[lmtctrlName] + "");
            string lmtHour = (Request.Form[hourctrlName] + "");
            string lmtMinute = (Request.Form[minutectrlName] + "");
            if (!IsPostBack && ai.ActTimeLimitSetting.HasTimeLimit)
            {
                // On first load the branch's configured limit is computed from now, moved to the
                // first work date when work-day settings apply, and prefilled only when it is
                // still in the future; otherwise the boxes stay empty.
                var dt = ai.ActTimeLimitSetting.GetLimitDateTime(DateTime.Now);
                if (ai.ActTimeLimitSetting.considerWorkDaySettings)
                {
                    dt = PublicAssistant.GetFirstWorkDate(dt);
                }

                if (dt > DateTime.Now)
                {
                    lmtDate = dt.ToString("yyyy-MM-dd");
                    lmtHour = dt.Hour.ToString().PadLeft(2, '0');
                    lmtMinute = dt.Minute.ToString().PadLeft(2, '0');
                }
            }
            lmtDate = HttpUtility.HtmlEncode(lmtDate);
            lmtHour = HttpUtility.HtmlEncode(lmtHour);
            lmtMinute = HttpUtility.HtmlEncode(lmtMinute);
            // 是否需要设置成为只读的文本框
            Boolean ctrlReadOnly = false;
            // Mode 1 makes every row's time inputs read-only, mode 2 only rows whose branch has a
            // configured limit, and any other mode leaves them editable.
            switch (cfg.BizTimeLimitReadOnlyMode)
            {
                case 1:
                    ctrlReadOnly = true;
                    break;
                case 2:
                    ctrlReadOnly = ai.ActTimeLimitSetting.HasTimeLimit;
                    break;
            }

            if (ctrlReadOnly)
            {
                txtLimitOutput = string.Format(limittmpl_ro, i, lmtDate);
                txtLimitOutput += string.Format(hourtmpl_ro, i, lmtHour, hourDisplay);
                txtLimitOutput += string.Format(minutetmpl_ro, i, lmtMinute, minuteDisplay);
            }
            else
            {
                txtLimitOutput = string.Format(limittmpl, i, lmtDate);
                txtLimitOutput += string.Format(hourtmpl, i, lmtHour, hourDisplay);
                txtLimitOutput += string.Format(minutetmpl, i, lmtMinute, minuteDisplay);
            }

            string strhtnote = "";
            string ctrlReq = "必选";
            // A branch with an activity already running is shown as optional with a warning. The
            // click handler likewise requires performers only for branches without a running
            // activity.
            if (ai.HasSomeActivityRunning)
            {
                strhtnote = "此条并行处理路径上已经有环节在执行，请按需决定是否需要再次提交(参见[流程图示],注意要保证能够一次聚合)。";
                ctrlReq = "可选...";
            }
            acthtml += string.Format(tmpl,
                tdcolor, actname, shortname, seluserEle, ptnameLink, txtLimitOutput, strhtnote, ctrlReq
            );
        }

        acthtml += "</table>";
        // The hidden selection inputs go after the table inside a hidden div, so every row's value
        // is posted.
        acthtml += string.Format(outers, outer);
        #endregion
    }
    #endregion

    #region 事件处理

    /// <summary>
    /// 提交的单击事件处理
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void ParallelSubmit_Click(object sender, ImageClickEventArgs e)
    {
        // Holds the first parse error; the loop stops at the row whose getsel failed, and later
        // rows keep their earlier performers.
        string strMsg = null;
        //处理用户选择页面返回的选择信息
        for (int i = 0; i < aiList.Count; i++)
        {
            var ai = aiList[i];
            strMsg = getsel(i);

            if (strMsg != null)
            {
                TipInfo.Text = strMsg;
                break;
            }

            // Performers present since first load are kept, and that row's posted selection is
            // ignored.
            if (ai.PerformerInstructions.Count > 0 && AlreadyHasPerformer[i] == 1)
            {
                continue;
            }

            // Replaced with the posted selection. An empty hidden field leaves the branch with no
            // performers, which marks it as not selected.
            ai.PerformerInstructions.Clear();

            for (int j = 0; j < postOIDs.Count; j++)
            {
                PerformerInstruction p = new PerformerInstruction();
                p.PerformerPostOID = postOIDs[j];
                p.PerformerOID = userOIDs[j];

                ai.PerformerInstructions.Add(p);
            }
        }

        // Rebuilds the table before any validation returns, so the page shows the posted
        // selections together with any message.
        sethtml();

        if (strMsg != null)
        {
            return;
        }

        for (int i = 0; i < aiList.Count; i++)
        {
            var ai = aiList[i];
            if (ai.PerformerInstructions.Count == 0 && !ai.HasSomeActivityRunning)
            {
                TipInfo.Text = "请给[必选]环节选择处理人。";
                return;
            }

            // 限时值设置
            if (!lmtDTs.ContainsKey(i) || lmtDTs[i] == DateTime.MinValue)
            {
                ai.LimitDate = DateTime.MinValue;
            }
            else
            {
                // The limit must be at least now plus MinTimeLimitInMinutes (default 0). With 30
                // configured and now 10:00, a limit of 10:20 is rejected.
                if (lmtDTs[i] < DateTime.Now.AddMinutes(NewAssistant.ParseConfigInt32("MinTimeLimitInMinutes", 0)))
                {
                    TipInfo.Text = "请检查办理时限设置（不能小于当前系统时间，也不能过小）。";
                    return;
                }
                ai.LimitDate = lmtDTs[i];
            }
        }

        //如果没有选择
        List<ActivityInstruction> tmpList = new List<ActivityInstruction>();
        // Branches left without performers are collected; if that is every branch, nothing can be
        // submitted.
        for (int i = 0; i < aiList.Count; i++)
        {
            var ai = aiList[i];
            if (ai.PerformerInstructions.Count == 0)
            {
                tmpList.Add(ai);
            }
        }

        if (tmpList.Count == aiList.Count)
        {
            TipInfo.Text = "至少要选择一个环节去提交。注意要保证能够一次聚合(可参照[流程图示])。";
            return;
        }

        //最后的提交
        HandlerBll hb = new HandlerBll();
        // Snapshot of the full list so it can be restored if submission fails.
        ActivityInstructionList tmplist = new ActivityInstructionList();
        foreach (ActivityInstruction p in aiList)
        {
            tmplist.Add(p);
        }

        // Unselected optional branches are removed, so only branches with performers are
        // submitted.
        foreach (ActivityInstruction p in tmpList)
        {
            aiList.Remove(p);
        }

        if (hb.SubmitBizWork(AssignOID, aiList, chkSendSMS.Checked, fw.CopyFiles))
        {
            NewAssistant.TryEndEditWork(hb, AssignOID, true, false);

            strMsg = "工作已提交至：\\n\\n";
            strMsg += new CurWorkBll().FromatWorkTip(aiList, false);

            //显示提交成功的对话框，并在对话框中写提示关闭本窗口。
            ClientScript.RegisterClientScriptBlock(GetType(), "ShowMessage", "ShowMessage('" + strMsg + "')", true);
        }
        else
        {
            TipInfo.Text = hb.Error;

            //复原为未添加过用户的结果集
            aiList.Clear();
            foreach (ActivityInstruction p in tmplist)
            {
                aiList.Add(p);
            }
        }
    }

    /// <summary>
    /// 获得用户选择的字符串 
    /// </summary>
    /// <param name="n"></param>
    /// <returns></returns>
    private string getsel(int n)
    {
        // Clears the shared lists and resets this row's limit first, so a row without a date, or
        // one whose parse fails, is left with no limit.
        postOIDs.Clear();
        userOIDs.Clear();
        userNames.Clear();
        lmtDTs[n] = DateTime.MinValue;

        try
        {
            // 限定时值的设置
            string limitDateStr = (Request.Form["txtLimitDate" + n.ToString()] + "");
            if (limitDateStr.Length > 0)
            {
                string limitHourStr = (Request.Form["txtLimitHour" + n.ToString()] + "");
                string limitMinuteStr = (Request.Form["txtLimitMinute" + n.ToString()] + "");

                // An empty hour, or precision "D", becomes 23. An empty minute, or precision "D"
                // or "H", becomes 59. Seconds are always 59, so a "D" date ends at 23:59:59 and
                // hour 9 under "H" gives 09:59:59.
                if (limitHourStr.Trim() == "" || cfg.TimeLimitPrecision == "D")
                { limitHourStr = "23"; }
                if (limitMinuteStr.Trim() == "" || cfg.TimeLimitPrecision == "D" || cfg.TimeLimitPrecision == "H")
                { limitMinuteStr = "59"; }

                // DateTime.Parse uses the current culture; text it cannot read throws and is
                // returned as the error message.
                DateTime limitDt = DateTime.Parse(string.Format("{0} {1}:{2}:59"
                    , limitDateStr, limitHourStr, limitMinuteStr));

                lmtDTs[n] = limitDt;
            }

            string str = ((Request.Form["seluserstr" + n.ToString()] + ""));
            str = str.Trim();

            // An empty field yields no performers and no error.
            if (str == "")
            {
                return null;
            }
            // Several entries are split on "|". Each entry must have at least three
            // colon-separated parts with numeric first two parts, or the conversion or indexing
            // throws.
            if (str.IndexOf('|') > 0)
            {
                foreach (string tmp in str.Split('|'))
                {
                    //"岗位OID" + ":" + "用户OID" + ":" + "当前用户的中文名"
                    string[] tmpstr = tmp.Split(':');
                    postOIDs.Add(Convert.ToInt64(tmpstr[0]));
                    userOIDs.Add(Convert.ToInt64(tmpstr[1]));
                    userNames.Add(tmpstr[2].Trim());
                }
            }
            else
            {
                string[] tmpstr = str.Split(':');
                postOIDs.Add(Convert.ToInt64(tmpstr[0]));
                userOIDs.Add(Convert.ToInt64(tmpstr[1]));
                userNames.Add(tmpstr[2].Trim());
            }

            return null;
        }
        catch (Exception ex)
        {
            // Any exception's message is returned and shown in TipInfo by the caller; the lists
            // may be partly filled at that point.
            return ex.Message;
        }
    }
    #endregion

    /// <summary>
    /// 活动的处理人是否已经选择 
    /// </summary>
    private int[] AlreadyHasPerformer
    {
        get
        {
            return (int[])ViewState["AlreadyHasPerformer"];
        }
        set
        {
            ViewState["AlreadyHasPerformer"] = value;
        }
    }
}
