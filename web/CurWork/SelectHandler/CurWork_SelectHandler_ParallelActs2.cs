/*
 * Lets a user pick which of several parallel next activities of one work assignment to submit,
 * give each a performer and a time limit, and then submit them. Page_Load loads the work item and
 * the activity instruction list from session. On the first load it also records which activities
 * already have running instances, takes some waiting join activities out of the list, and notes
 * which rows came with performers. sethtml builds the table markup and the selection tips from
 * that state. ParallelSubmit_Click reads each row's form fields through getsel, checks the
 * selection against the path limits, join reachability, performers and time limits, and then hands
 * the chosen activities to HandlerBll.SubmitBizWork. The row index i links aiList order, the
 * AlreadyHasPerformer array and the form field names such as actchk{i} and seluserstr{i}, so all
 * of them must stay in step across postbacks.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.Core;
using norviNia.Core.Meta;
using norviNia.Core.Meta.Objects;
using norviNia.Core.Meta.EAPI;
using norviNia.Core.Engine.EAPI;
using norviNia.Utility;
using norviNia.Web.Business.CurWork;
using norviNia.Web.Business.FileOperation;
using norviNia.Web.Common;
using norviNia.EProcess.Common;

public partial class CurWork_SelectHandler_ParallelActs2 : BasePage
{
    /// <summary>
    /// Parsed from the AssignOID request value on every request; it also keys the session list and
    /// the selection page links.
    /// </summary>
    private long AssignOID;
    /// <summary>
    /// Taken from session on every request and indexed by row number throughout the page.
    /// </summary>
    private ActivityInstructionList aiList;
    protected long procOID;
    private WorkItem wkItem;

    /// <summary>
    /// Only its CopyFiles method is used, wrapped in a delegate and passed to SubmitBizWork.
    /// </summary>
    private FileWrite fw = new FileWrite();

    /// <summary>
    /// Built only by sethtml; the markup is expected to write it out as the activity table.
    /// </summary>
    protected string acthtml = "";

    //TipInfo为页面的一个Label，用来显示系统提示
    private norviNia.Web.Common.SysBizInfo.SysBizString cfg = norviNia.Web.Common.SysBizInfo.SysBizString.Instance;
    protected string submitTips = "";//显示选择提示
    protected string submitTipsDisplay = "none";//submitTips是否显示可用
    /// <summary>
    /// Becomes "1" only when the query string carries insbfrm=1; otherwise it stays "0".
    /// </summary>
    protected string insbfrm = "0";

    private HandlerBll hdbll = new HandlerBll();
    /// <summary>
    /// getsel refills postOIDs, userOIDs and userNames for one row at a time, clearing them first.
    /// They therefore only ever hold the performers parsed for the most recent row index, and they
    /// line up position by position.
    /// </summary>
    List<long> postOIDs = new List<long>();
    List<long> userOIDs = new List<long>();
    List<string> userNames = new List<string>();
    /// <summary>
    /// Keyed by row index. getsel stores DateTime.MinValue when a row has no date, which
    /// ParallelSubmit_Click treats as no time limit.
    /// </summary>
    Dictionary<int, DateTime> lmtDTs = new Dictionary<int, DateTime>();

    /// <summary>
    /// Kept in ViewState so it survives postbacks. Entry i is 1 when row i had performers at first
    /// load; those rows keep their performers and show no reselect link.
    /// </summary>
    private int[] AlreadyHasPerformer
    {
        get { return (int[])this.ViewState["AlreadyHasPerformer"]; }
        set { this.ViewState["AlreadyHasPerformer"] = value; }
    }

    /// <summary>
    /// Counted on first load before join activities are removed, so RunningParallels.Count plus
    /// this value equals the list size before removal. sethtml compares that sum with aiList.Count
    /// to detect removed rows.
    /// </summary>
    private long NotRunningParallelCount
    {
        get { return (long)this.ViewState["NotRunningParallelCount"]; }
        set { this.ViewState["NotRunningParallelCount"] = value; }
    }

    /// <summary>
    /// Activity IDs that already had running instances at first load; used both for the tips and
    /// for the path count checks.
    /// </summary>
    private List<string> RunningParallels
    {
        get { return (List<string>)this.ViewState["RunningParallels"]; }
        set { this.ViewState["RunningParallels"] = value; }
    }

    /// <summary>
    /// Kept in session rather than ViewState, because it holds ActivityInstruction objects. The
    /// getter returns null when nothing has been stored yet.
    /// </summary>
    private List<ActivityInstruction> RemovedJoinActs
    {
        get
        {
            if (this.Session["ParallelActs2.RemovedJoinActs"] == null)
            {
                return null;
            }
            return (List<ActivityInstruction>)this.Session["ParallelActs2.RemovedJoinActs"];
        }
        set
        {
            this.Session["ParallelActs2.RemovedJoinActs"] = value;
        }
    }
    
    protected void Page_Load(object sender, EventArgs e)
    {
        // Expires the response immediately and disables caching, so the browser always asks for
        // fresh row state.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        // Application["SMSState"] must be set, or ToString throws. The configured default check
        // state is applied only on first load, so a user's own choice survives postbacks.
        chkSendSMS.Enabled = Application["SMSState"].ToString() == "1";
        if (!IsPostBack && chkSendSMS.Enabled)
        {
            chkSendSMS.Checked = NewAssistant.ParseConfigBoolean("defstatesmscheckbox", true);
        }

        // A missing AssignOID throws on ToString, and a non-numeric one throws in Convert.ToInt64.
        AssignOID = Convert.ToInt64(Request["AssignOID"].ToString());
        wkItem = hdbll.GetWorkItem(AssignOID, false, true, false);
        procOID = wkItem.ProcessOID;
        if (Request.QueryString["insbfrm"] == "1")
            insbfrm = "1";
        // A per-assignment session list is preferred; the shared "mActionList" entry is the
        // fallback.
        aiList = Session[string.Format("submit_AIList_{0}", AssignOID)] == null ?
            (ActivityInstructionList)Session["mActionList"] : (ActivityInstructionList)Session[string.Format("submit_AIList_{0}", AssignOID)];
        if (!IsPostBack)
        {
            // These counts are taken once, on first load, and later requests read them back from
            // ViewState.
            NotRunningParallelCount = 0;
            RunningParallels = new List<string>();
            for (int i = 0; i < aiList.Count; i++)
            {
                if (aiList[i].HasSomeActivityRunning)
                {
                    RunningParallels.Add(aiList[i].ActivityID);
                }
                else
                {
                    NotRunningParallelCount++;
                }
            }

            // Waiting join activities that already have a running instance and can be reached from
            // other activities are removed from display. ParallelSubmit_Click checks them
            // separately through RemovedJoinActs.
            RemovedJoinActs = new List<ActivityInstruction>();//为了实现环节聚合判断
            for (int i = 0; i < aiList.Count; i++)
            {
                if (aiList[i].ActivityFlowPattern == FlowPattern.JointTypeWaiting
                    || aiList[i].ActivityFlowPattern == FlowPattern.JointTypeWaiting2)
                {
                    if (aiList[i].HasSomeActivityRunning
                        && (aiList[i].OtherActsCanReachThisAct != null && aiList[i].OtherActsCanReachThisAct.Length > 0))
                    {
                        RemovedJoinActs.Add(aiList[i]);
                    }
                }
            }
            // If every row would be removed, nothing is removed, so the table is never empty. For
            // example, a list of two rows that both qualify gives 2 >= 2, so the removal list is
            // cleared.
            if (RemovedJoinActs.Count >= aiList.Count)//如果全部删除了就没有用了
            {
                RemovedJoinActs.Clear();
            }
            foreach (ActivityInstruction ai in RemovedJoinActs)
            {
                aiList.Remove(ai);
            }

            // Built after the removal, so each index matches a displayed row.
            AlreadyHasPerformer = new int[aiList.Count];
            for (int i = 0; i < aiList.Count; i++)
            {
                ActivityInstruction ai = aiList[i];
                if (ai.PerformerInstructions.Count > 0)
                {
                    AlreadyHasPerformer[i] = 1;
                }
                else
                {
                    AlreadyHasPerformer[i] = 0;
                }
            }
            sethtml();
        }
    }
    /// <summary>
    /// Renders one table row per aiList entry, plus hidden performer inputs and the tip text.
    /// Posted values are carried back on postback, so the page can be re-rendered after a failed
    /// submit without losing input.
    /// </summary>
    private void sethtml()
    {
        acthtml = "<table border=\"0\" cellpadding=\"4\" cellspacing=\"1\" width=\"100%\" class=\"TableBody\">";
        acthtml += "<tr class=\"TableRowAlert\"><td style=\"font-weight: bold;width: 40px; font-size: 10pt; background-image: url(../../images/title.gif);\">选取</td><td style=\"font-weight: bold;font-size: 10pt; background-image: url(../../images/title.gif);\">环节名称</td><td style=\"width: 80px; font-weight: bold;font-size: 10pt; background-image: url(../../images/title.gif);\">处理人</td><td style=\"font-weight: bold;font-size: 10pt; background-image: url(../../images/title.gif);\">办理时限</td><td style=\"width: 80px; font-weight: bold;font-size: 10pt; background-image: url(../../images/title.gif);\">是否已提交</td></tr>";
        string acrow = "<tr class=\"TableRow{0}\"><td style=\"width: 40px; font-size: 10pt;\">{8}</td><td style=\"font-size: 10pt;\" title=\"{1}\">{2}</td><td style=\"width: 80px; font-size: 10pt;\" title=\"{3}\">{4}</td><td nowrap>{5}</td><td style=\"width: 80px; font-size: 10pt;\" title=\"{6}\">{7}</td></tr>";
        string siua = "<a id=\"hlseluser{1}\" href=\"javascript:ShowWindow('{0}', 450, 350, 'seluserstr{1}', 'hlseluser{1}');\" title=\"{3}\">{2}</a>";
        string sauua = "<a href=\"javascript:\" onclick=\"alert(this.title)\" title=\"{1}\">{0}</a>";
        string ahp = "<input id=\"seluserstr{0}\" name=\"seluserstr{0}\" type=\"hidden\" value=\"{1}\"/>";
        string vvhp = "<div style=\"display: none;\">{0}</div>";
        string hvhp = "";
        string aouho = "<a href=\"javascript:viewactinfo2({0}, '{1}');\">{2}</a>";
        string dtua = "<div id=\"dtdiv{0}\" style=\"display: {1};\">{2}</div>";
        string uhld = "<div id=\"userhldiv{0}\" style=\"display: {1};\">{2}</div>";
        string oucc = "<input id=\"actchk{0}\" name=\"actchk{0}\" onclick=\"onactchkclick(this)\" type=\"checkbox\" style=\"cursor: hand;\" {1}/>";
        string lnua = "<input id=\"txtLimitDate{0}\" name=\"txtLimitDate{0}\" value=\"{1}\" style=\"width: 70px;\" onclick=\"ShowDateControl(this);\" onblur=\"CheckDateByText(this)\" onkeydown=\"return false;\" class=\"TEXT\" />&nbsp;";
        string hlua = "<input id=\"txtLimitHour{0}\" name=\"txtLimitHour{0}\" value=\"{1}\" style=\"width: 20px; display: {2};\" onblur=\"checkHour(23)\" onkeypress=\"IsNumeric(false,2,0)\" class=\"TEXT\" /><span style=\"display: {2};\">时</span>";
        string mlvv = "<input id=\"txtLimitMinute{0}\" name=\"txtLimitMinute{0}\" value=\"{1}\" style=\"width: 20px; display: {2};\" onblur=\"checkMinute(59)\" onkeypress=\"IsNumeric(false,2,0)\" class=\"TEXT\" /><span style=\"display: {2};\">分</span>";
        string vjua = "<input id=\"txtLimitDate{0}\" name=\"txtLimitDate{0}\" value=\"{1}\" style=\"width: 70px; font-size: 9pt; background-color: #E0E0E0;\" readonly />&nbsp;";
        string hdhr = "<input id=\"txtLimitHour{0}\" name=\"txtLimitHour{0}\" value=\"{1}\" style=\"width: 20px; font-size: 9pt; background-color: #E0E0E0; display: {2};\" readonly /><span style=\"display: {2};\">时</span>";
        string mkjua = "<input id=\"txtLimitMinute{0}\" name=\"txtLimitMinute{0}\" value=\"{1}\" style=\"width: 20px; font-size: 9pt; background-color: #E0E0E0; display: {2};\" readonly /><span style=\"display: {2};\">分</span>";
        string ashd = "inline";
        string blnc = "inline";
        // Precision "D" hides both the hour and minute boxes, and "H" hides only the minute box.
        // Any other value shows both.
        switch (cfg.TimeLimitPrecision)
        {
            case "D":
                ashd = "none";
                blnc = "none";
                break;
            case "H":
                blnc = "none";
                break;
            default:
                break;
        }
        for (int i = 0; i < aiList.Count; i++)
        {
            ActivityInstruction ai = aiList[i];
            // On first load, rows without running instances start checked. On postback, a checkbox
            // counts as checked only if its field was posted, because unchecked boxes send
            // nothing.
            bool isSelected = !ai.HasSomeActivityRunning;
            if (IsPostBack)
            {
                isSelected = Request.Form[string.Format("actchk{0}", i)] != null;
            }

            string lsitrop = "";
            string lsitrop2 = "";
            string lgitrop2 = "";
            // lgitrop2 collects every performer as postOID:userOID:name joined by "|", which is
            // the same format getsel parses from seluserstr{i}. lsitrop is the first name, and
            // lsitrop2 holds up to 50 comma-separated names.
            if (ai.PerformerInstructions.Count > 0)
            {
                int maxperformernum = 50;
                for (int j = 0; j < ai.PerformerInstructions.Count; j++)
                {
                    PerformerInstruction pi = ai.PerformerInstructions[j];
                    string basc = NewAssistant.GetUserCnName(pi.PerformerOID);
                    string cbc = string.Format("{0}:{1}:{2}", pi.PerformerPostOID, pi.PerformerOID, basc);
                    if (lgitrop2 == "")
                        lgitrop2 = cbc;
                    else
                        lgitrop2 = lgitrop2 + "|" + cbc;
                    if (lsitrop == "")
                        lsitrop = basc;
                    if (j < maxperformernum)
                    {
                        if (lsitrop2 == "")
                            lsitrop2 = basc;
                        else
                            lsitrop2 = lsitrop2 + "," + basc;
                    }
                }
                // The comparison runs before the count suffix is added. For example, performers A,
                // B and C give lsitrop "A..." and lsitrop2 "A,B,C" followed by the three-person
                // count line. A single performer adds no "...", and 60 performers list 50 names
                // and then the total of 60.
                if (lsitrop != lsitrop2)
                    lsitrop += "...";

                if (ai.PerformerInstructions.Count > 1)
                {
                    if (ai.PerformerInstructions.Count > maxperformernum)
                        lsitrop2 += string.Format("\r\n…等等共{0}位", ai.PerformerInstructions.Count);
                    else
                        lsitrop2 += string.Format("\r\n(共{0}位)", ai.PerformerInstructions.Count);
                }
            }
            hvhp += string.Format(ahp, i, lgitrop2);
            string lrs = "";
            // Role, StakeholderRole and any other type open SpecifiedPostSelectSingle with
            // forwork=1. DeptLeader and PostLeader open SelectUserByDept. Index=i lets the chosen
            // users be written back into seluserstr{i}.
            switch (ai.ActivityParticipantSettings.ParticipantType)
            {
                case ParticipantType.Role:
                    lrs = "SpecifiedPostSelectSingle.aspx?forwork=1&AssignOID=" + AssignOID.ToString() + "&Index=" + i.ToString();
                    break;
                case ParticipantType.StakeholderRole:
                    lrs = "SpecifiedPostSelectSingle.aspx?forwork=1&AssignOID=" + AssignOID.ToString() + "&Index=" + i.ToString();
                    break;
                case ParticipantType.DeptLeader:
                    lrs = "SelectUserByDept.aspx?AssignOID=" + AssignOID.ToString() + "&Index=" + i.ToString();
                    break;
                case ParticipantType.PostLeader:
                    lrs = "SelectUserByDept.aspx?AssignOID=" + AssignOID.ToString() + "&Index=" + i.ToString();
                    break;
                default:
                    lrs = "SpecifiedPostSelectSingle.aspx?forwork=1&AssignOID=" + AssignOID.ToString() + "&Index=" + i.ToString();
                    break;
            }
            string eoto = "";
            string arrhp = "";
            // There are three cases. With no performer, the row shows a select link. With
            // preassigned performers, it shows a plain name, turned into an alert link with the
            // full list when that differs. Otherwise it shows a link with the first name for
            // reselecting.
            if (lsitrop == "")
            {
                eoto = "点击选择用户";
                arrhp = string.Format(siua, lrs, i, "选择用户", eoto);
            }
            else if (AlreadyHasPerformer[i] == 1)
            {
                eoto = lsitrop2;
                arrhp = lsitrop;
                if (lsitrop2 != lsitrop)
                {
                    arrhp = string.Format(sauua, arrhp, NewAssistant.GetHtmlTitleAttrValString(eoto,false));
                }
            }
            else
            {
                eoto = lsitrop2 + "\r\n(点击重新选择用户)";
                arrhp = string.Format(siua, lrs, i, lsitrop, NewAssistant.GetHtmlTitleAttrValString(eoto,false));
            }
            string avrcc = "";
            // Odd rows get the alternate "TableRowAlert" class, which gives striped rows.
            if (i % 2 != 0)
                avrcc = "Alert";

            string rdmc = ai.ActivityName;
            // The shown name is cut to 30 bytes with "..." appended. The full name goes into the
            // title attribute, with quotes escaped there and angle brackets escaped in the visible
            // text.
            string dsdt = norviNia.Utility.BaseHelper.GetSubStringByByteLen(rdmc, 0, 30);
            if (dsdt != rdmc)
                dsdt += "...";
            rdmc = rdmc.Replace("\r", "").Replace("\n", " ").Replace("\"", "&quot;");
            dsdt = dsdt.Replace("\r", "").Replace("\n", " ").Replace("<", "&lt;").Replace(">", "&gt;");
            string qratify = string.Format(aouho, wkItem.BizDefOID, ai.ActivityID, dsdt);
            string osdd = "";
            string ldata = "txtLimitDate" + i.ToString();
            string htime = "txtLimitHour" + i.ToString();
            string mintim = "txtLimitMinute" + i.ToString();
            // On postback the time boxes show what was posted, HTML-encoded. On first load
            // Request.Form gives null, and + "" turns that into an empty string.
            string ewrepl = HttpUtility.HtmlEncode(Request.Form[ldata] + "");
            string hldpt = HttpUtility.HtmlEncode(Request.Form[htime] + "");
            string mntpl = HttpUtility.HtmlEncode(Request.Form[mintim] + "");
            // Only on first load is a default deadline computed from the activity setting,
            // counting from now. It is moved to the first work day when that is configured, and
            // used only if it still lies in the future.
            if (!IsPostBack && ai.ActTimeLimitSetting.HasTimeLimit)
            {
                DateTime ldts = ai.ActTimeLimitSetting.GetLimitDateTime(DateTime.Now);
                if (ai.ActTimeLimitSetting.considerWorkDaySettings)
                {
                    ldts = norviNia.Core.PublicAssistant.GetFirstWorkDate(ldts);
                }

                if (ldts > DateTime.Now)
                {
                    ewrepl = ldts.ToString("yyyy-MM-dd");
                    hldpt = ldts.Hour.ToString().PadLeft(2, '0');
                    mntpl = ldts.Minute.ToString().PadLeft(2, '0');
                }
            }
            bool ipisisro = false;
            // Mode 1 makes every row's time fields read-only, and mode 2 does so only for
            // activities with a configured time limit. Any other mode leaves them editable.
            switch (cfg.BizTimeLimitReadOnlyMode)
            {
                case 1:
                    ipisisro = true;
                    break;
                case 2:
                    ipisisro = ai.ActTimeLimitSetting.HasTimeLimit;
                    break;
                default:
                    break;
            }
            if (ipisisro)
            {
                osdd = string.Format(vjua, i, ewrepl);
                osdd += string.Format(hdhr, i, hldpt, ashd);
                osdd += string.Format(mkjua, i, mntpl, blnc);
            }
            else
            {
                osdd = string.Format(lnua, i, ewrepl);
                osdd += string.Format(hlua, i, hldpt, ashd);
                osdd += string.Format(mlvv, i, mntpl, blnc);
            }
            string aarhy = "";
            // The last column shows whether the activity already has a running instance.
            string sushi = "否";
            if (ai.HasSomeActivityRunning)
            {
                sushi = "是";
            }
            eoto = "";
            // Unselected rows still render their performer and time inputs, only hidden with
            // display none. This keeps the fields in the form, so getsel can read every row. The
            // onactchkclick script handles toggling in the browser.
            if (isSelected)
            {
                string lnafila = string.Format(oucc, i, "checked");
                arrhp = string.Format(uhld, i, "block", arrhp);
                osdd = string.Format(dtua, i, "block", osdd);
                acthtml += string.Format(acrow, avrcc, rdmc, qratify, eoto, arrhp, osdd, aarhy, sushi, lnafila);
            }
            else
            {
                string lnafila = string.Format(oucc, i, "");
                arrhp = string.Format(uhld, i, "none", arrhp);
                osdd = string.Format(dtua, i, "none", osdd);
                acthtml += string.Format(acrow, avrcc, rdmc, qratify, eoto, arrhp, osdd, aarhy, sushi, lnafila);
            }
        }
        acthtml += "</table>";
        // The seluserstr{i} hidden inputs collected in hvhp are placed in a hidden div after the
        // table.
        acthtml += string.Format(vvhp, hvhp);

        submitTips = "";
        // Tips are shown only when parallel paths are optional. For example, Min 2, Max 2 and no
        // running paths produce the "please select 2 activities to submit" sentence; Min 0 and Max
        // 0 produce the "select one or more" sentence.
        if (wkItem.IsParallelPathOptional)
        {
            if (wkItem.MinParallelPaths > 0 || wkItem.MaxParallelPaths > 0)
            {
                if (RunningParallels.Count > 0)
                    submitTips = "若有多个环节列出，请确保";
                else
                    submitTips = "若有多个环节列出，请选取";
                if (wkItem.MinParallelPaths > 0 && wkItem.MaxParallelPaths > 0)
                {
                    if (wkItem.MinParallelPaths == wkItem.MaxParallelPaths)
                        submitTips += string.Format("{0}个", wkItem.MinParallelPaths);
                    else
                        submitTips += string.Format("最少{0}个，最多{1}个", wkItem.MinParallelPaths, wkItem.MaxParallelPaths);
                }
                else if (wkItem.MinParallelPaths > 0)
                {
                    submitTips += string.Format("至少{0}个", wkItem.MinParallelPaths);
                }
                else
                {
                    submitTips += string.Format("最多{0}个", wkItem.MaxParallelPaths);
                }
                if (RunningParallels.Count > 0)
                    submitTips += "环节被提交过。";
                else
                    submitTips += "环节进行提交。";
            }
            else
            {
                submitTips = "若有多个环节列出，可任选一个或多个环节进行提交。";
            }
        }
        if (RunningParallels.Count > 0)
        {
            if (submitTips.Length > 0)
                submitTips += "另外，";
            submitTips += "有些环节已经提交过了";
            // The sum is the row count before removal, so exceeding aiList.Count means join rows
            // were hidden, and the note mentions join activities.
            if ((RunningParallels.Count + NotRunningParallelCount) > aiList.Count)
                submitTips += "(包括聚合环节)";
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

    /// <summary>
    /// Each row's form input is read and validated in a fixed order: parse, selection count, joins,
    /// performers, then time limits. The first failure alerts and returns before anything is
    /// submitted.
    /// </summary>
    protected void ParallelSubmit_Click(object sender, ImageClickEventArgs e)
    {
        //获取动作过程中的错误消息
        string errorinfo = null;
        List<ActivityInstruction> selais = new List<ActivityInstruction>();//已选的环节列表
        for (int i = 0; i < aiList.Count; i++)
        {
            if (Request.Form["actchk" + i] != null)
                selais.Add(aiList[i]);

            // A parse error in any row stops the loop, so later rows keep their earlier performers
            // and their time limits go unread.
            errorinfo = getsel(i);//从form里找出选取的人员
            if (errorinfo != null)
            {
                TipInfo.Text = errorinfo;
                this.Alert(TipInfo.Text);
                break;
            }
            else
            {
                // Rows with preassigned performers keep them. All other rows, selected or not, get
                // their performer list replaced with the posted one.
                if ((aiList[i].PerformerInstructions.Count > 0) && (AlreadyHasPerformer[i] == 1))
                    continue;
                aiList[i].PerformerInstructions.Clear();
                for (int j = 0; j < postOIDs.Count; j++)
                {
                    PerformerInstruction pi = new PerformerInstruction();
                    pi.PerformerPostOID = postOIDs[j];
                    pi.PerformerOID = userOIDs[j];
                    aiList[i].PerformerInstructions.Add(pi);
                }
            }
        }
        // Re-rendered before validation, so every return path below still shows the page with the
        // posted values.
        sethtml();
        if (errorinfo != null)
        {
            return;
        }
        if (selais.Count == 0)//至少选一个
        {
            TipInfo.Text = "请选取要提交的环节。";
            this.Alert(TipInfo.Text);
            return;
        }

        if (wkItem.IsParallelPathOptional)
        {
            if (wkItem.MinParallelPaths > 0 || wkItem.MaxParallelPaths > 0)
            {
                // allcount is the number of already running paths plus newly selected rows that
                // were not running.
                int allcount = getcountwithsel(selais);//已选＋已提交
                if (wkItem.MinParallelPaths > 0 && allcount < wkItem.MinParallelPaths)
                {
                    // The minimum error fires only if an unselected, not-running row exists and
                    // the total row count could reach the minimum. For example, Min 3 with 1
                    // running and 2 not running, and one row selected, gives allcount 2, so the
                    // error fires. With only 2 rows in total, 1 + 1 < 3, so it passes.
                    bool tooFewSelected = false;
                    foreach (ActivityInstruction ai in aiList)
                    {
                        if ((!ai.HasSomeActivityRunning) && (!RunningParallels.Contains(ai.ActivityID)) && (!selais.Contains(ai)))
                            if (RunningParallels.Count + NotRunningParallelCount >= wkItem.MinParallelPaths)
                            {
                                tooFewSelected = true;
                                break;
                            }
                    }
                    if (tooFewSelected)
                    {
                        if (RunningParallels.Count > 0)
                            TipInfo.Text = string.Format("至少确保{0}个环节被提交过，请重新选取环节。", wkItem.MinParallelPaths);
                        else
                            TipInfo.Text = string.Format("至少选择{0}个环节去提交。", wkItem.MinParallelPaths);
                        this.Alert(TipInfo.Text);
                        return;
                    }
                }
                // The maximum check applies only when some activity was not running. For example,
                // Max 3 with 1 running and 3 new rows selected gives allcount 4 and 3 > 2, so the
                // error fires. Max 2 with 1 running and 2 selected gives 2 > 2 as false, so
                // submission continues.
                if (wkItem.MaxParallelPaths > 0 && allcount > wkItem.MaxParallelPaths && NotRunningParallelCount > 0)
                {
                    if (wkItem.MaxParallelPaths == 1 && RunningParallels.Count == 0)
                    {
                        TipInfo.Text = "只允许选择一个环节去提交。";
                        this.Alert(TipInfo.Text);
                        return;
                    }
                    else if (wkItem.MaxParallelPaths > (RunningParallels.Count + 1))
                    {
                        if (RunningParallels.Count > 0)
                            TipInfo.Text = string.Format("最多允许{0}个环节被提交过，请重新选取环节。", wkItem.MaxParallelPaths);
                        else
                            TipInfo.Text = string.Format("最多选择{0}个环节去提交。", wkItem.MaxParallelPaths);
                        this.Alert(TipInfo.Text);
                        return;
                    }
                }
            }
        }
        else
        {
            // When parallel paths are not optional, every row without a running instance must be
            // selected.
            for (int i = 0; i < aiList.Count; i++)
            {
                ActivityInstruction ai = aiList[i];
                if (!ai.HasSomeActivityRunning && !selais.Contains(ai))
                {
                    TipInfo.Text = "尚未提交过的环节必须选择。";
                    this.Alert(TipInfo.Text);
                    return;
                }
            }
        }

        // Setting doNotCheckJoining to true skips both join checks.
        if (!NewAssistant.ParseConfigBoolean("doNotCheckJoining", false))
        {
            for (int i = 0; i < aiList.Count; i++)
            {
                ActivityInstruction ai = aiList[i];
                if (ai.ActivityFlowPattern == FlowPattern.JointTypeWaiting //聚合的情况
                    || ai.ActivityFlowPattern == FlowPattern.JointTypeWaiting2)
                {
                    // A listed join row that is running, unselected, and reachable from no other
                    // running activity blocks submission. That holds unless one of the activities
                    // that can reach it is selected.
                    if (ai.HasSomeActivityRunning && !selais.Contains(ai)
                        && ai.NoOtherRunningActCanReachThisWaitingJointAct)
                    {
                        bool noReachingActSelected = true;
                        if (ai.OtherActsCanReachThisAct != null && ai.OtherActsCanReachThisAct.Length > 0)
                        {
                            foreach (string actid in ai.OtherActsCanReachThisAct)
                            {
                                bool reachingActSelected = false;
                                foreach (ActivityInstruction ai2 in selais)
                                {
                                    if (actid == ai2.ActivityID)
                                    {
                                        reachingActSelected = true;
                                        break;
                                    }
                                }
                                if (reachingActSelected) //有一个能到达的环节在选取列表中，就不必强制一定也选了这个聚合环节
                                {
                                    noReachingActSelected = false;
                                    break;
                                }
                            }
                        }
                        if (noReachingActSelected)
                        {
                            string aitiprndm = string.Format("必须选取环节【{0}】，", norviNia.Utility.BaseHelper.GetSubStringByByteLen(ai.ActivityName, 0, 30, "…"));
                            if (ai.OtherActsCanReachThisAct != null && ai.OtherActsCanReachThisAct.Length > 0)
                            {
                                aitiprndm += "或者在列表中选取其它能够到达该环节的环节，";
                            }
                            aitiprndm += "否则流程无法继续执行(无法聚合)，请参考流程图示及流转历史。";
                            TipInfo.Text = aitiprndm;
                            this.Alert(TipInfo.Text);
                            return;
                        }
                    }
                }
            }
            // Hidden join activities have to be reached by at least one selected activity, because
            // they cannot be selected themselves.
            if (RemovedJoinActs.Count > 0)
            {
                foreach (ActivityInstruction ai in RemovedJoinActs)
                {
                    if (ai.NoOtherRunningActCanReachThisWaitingJointAct
                        && ai.OtherActsCanReachThisAct != null && ai.OtherActsCanReachThisAct.Length > 0)
                    {
                        bool noReachingActSelected = true;
                        foreach (string actid in ai.OtherActsCanReachThisAct)
                        {
                            bool reachingActSelected = false;
                            foreach (ActivityInstruction ai2 in selais)
                            {
                                if (actid == ai2.ActivityID)
                                {
                                    reachingActSelected = true;
                                    break;
                                }
                            }
                            if (reachingActSelected) //有一个能到达的环节在选取列表中，就不必强制一定也选了这个聚合环节
                            {
                                noReachingActSelected = false;
                                break;
                            }
                        }
                        if (noReachingActSelected)
                        {
                            string aitiprndm = string.Format("必须选取一个或多个能够到达环节【{0}】的环节，否则流程无法继续执行(无法聚合)，请参考流程图示及流转历史。", norviNia.Utility.BaseHelper.GetSubStringByByteLen(ai.ActivityName, 0, 30, "…"));
                            TipInfo.Text = aitiprndm;
                            this.Alert(TipInfo.Text);
                            return;
                        }
                    }
                }
            }
        }

        for (int i = 0; i < selais.Count; i++)//检查每个选取环节的人员
        {
            if (selais[i].PerformerInstructions.Count == 0)
            {
                //错误信息
                TipInfo.Text = "请给已选环节选择处理人。";
                this.Alert(TipInfo.Text);
                return;
            }
        }

        // A row with no date gets LimitDate MinValue. A date earlier than now plus
        // MinTimeLimitInMinutes fails only for selected rows; unselected rows keep their existing
        // LimitDate. For example, a setting of 30 at 10:00 rejects 10:20.
        for (int i = 0; i < aiList.Count; i++)//获取每个环节的办理时限
        {
            ActivityInstruction ai = aiList[i];
            if ((!lmtDTs.ContainsKey(i)) || lmtDTs[i] == DateTime.MinValue)
            {
                ai.LimitDate = DateTime.MinValue;
                continue;
            }
            if (lmtDTs[i] < DateTime.Now.AddMinutes(NewAssistant.ParseConfigInt32("MinTimeLimitInMinutes",0)))
            {
                if (selais.Contains(ai))
                {
                    TipInfo.Text = "请检查办理时限设置（不能小于当前系统时间，也不能过小）。";
                    this.Alert(TipInfo.Text);
                    return;
                }
            }
            else
            {
                ai.LimitDate = lmtDTs[i];
            }
        }

        //提交流程实例
        ActivityInstructionList submitais = new ActivityInstructionList();
        foreach (ActivityInstruction ai in selais)
        {
            submitais.Add(ai);
        }
        //提交
        if (hdbll.SubmitBizWork(AssignOID, submitais, chkSendSMS.Checked, new CopyFilesDelegate(fw.CopyFiles)))
        {
            NewAssistant.TryEndEditWork(hdbll, AssignOID, true,false);
            string scripts = "工作已提交至：\\n\\n";
            scripts += new CurWorkBll().FromatWorkTip(submitais, false);
            ClientScript.RegisterClientScriptBlock(this.GetType(), "ShowMessage", "ShowMessage('" + scripts + "')", true);
        }
        else
        {
            TipInfo.Text = hdbll.Error;
            this.Alert(TipInfo.Text);
        }
    }

    /// <summary>
    /// Worked example: with RunningParallels at 2 and two selected rows, one of them running, the
    /// result is 3, because running rows are already counted.
    /// </summary>
    private int getcountwithsel(List<ActivityInstruction> selais)
    {
        //步骤1、获取当前已提交的环节
        //步骤2、加入选取的环节
        int retv = RunningParallels.Count;
        foreach (ActivityInstruction ai in selais)
        {
            if ((!ai.HasSomeActivityRunning) && (!RunningParallels.Contains(ai.ActivityID)))
            {
                retv++;
            }
        }
        return retv;
    }
    /// <summary>
    /// Returns null on success or when the row has no performer string, and returns the exception
    /// message on any parse failure. The results go into lmtDTs[n] and the three performer lists.
    /// </summary>
    private string getsel(int n)
    {
        postOIDs.Clear();
        userOIDs.Clear();
        userNames.Clear();
        // Reset first, so a row with an empty date never keeps an earlier value.
        lmtDTs[n] = DateTime.MinValue;
        try
        {
            //处理时限
            string lmtdatestr = Request.Form["txtLimitDate" + n.ToString()] + "";
            if (lmtdatestr.Length > 0)
            {
                string lmthourstr = Request.Form["txtLimitHour" + n.ToString()] + "";
                string lmtminstr = Request.Form["txtLimitMinute" + n.ToString()] + "";
                // A blank or hidden hour becomes 23 and a blank or hidden minute becomes 59, and
                // seconds are always 59. For example, precision "H" with hour "09" yields the date
                // at 09:59:59.
                if (lmthourstr.Trim() == "" || cfg.TimeLimitPrecision == "D") lmthourstr = "23";
                if (lmtminstr.Trim() == "" || cfg.TimeLimitPrecision == "D" || cfg.TimeLimitPrecision == "H") lmtminstr = "59";
                DateTime dt = DateTime.Parse(string.Format("{0} {1}:{2}:59", lmtdatestr, lmthourstr, lmtminstr));
                lmtDTs[n] = dt;
            }
            //处理已选用户序列，格式为postOID:userOID:userName|postOID:userOID:userName|...
            string strUserString = Request.Form["seluserstr" + n.ToString()]+"";
            strUserString = strUserString.Trim();
            // An empty performer string leaves the three lists empty, and the caller then clears
            // that row's performers, unless the row had preassigned ones.
            if (strUserString == "")
            {
                return null;
            }
            else
            {
                // Each entry must have three colon-separated parts. Fewer parts, or a non-numeric
                // OID, throw, and the catch turns that into the returned message.
                if (strUserString.IndexOf('|') > 0)
                {
                    //多处理人的情况
                    string[] strPostAndUser = strUserString.Split('|');
                    foreach (string strItem in strPostAndUser)
                    {
                        string[] strPostAndUsersub = strItem.Split(':');
                        postOIDs.Add(System.Convert.ToInt64(strPostAndUsersub[0]));
                        userOIDs.Add(System.Convert.ToInt64(strPostAndUsersub[1]));
                        userNames.Add(strPostAndUsersub[2].Trim());
                    }
                }
                else
                {
                    string[] strPostAndUsersub = strUserString.Split(':');
                    postOIDs.Add(System.Convert.ToInt64(strPostAndUsersub[0]));
                    userOIDs.Add(System.Convert.ToInt64(strPostAndUsersub[1]));
                    userNames.Add(strPostAndUsersub[2].Trim());
                }
                return null;
            }
        }
        catch(Exception e)
        {
            return e.Message;
        }
    }

}
