/*
 * Renders the routing history of one workflow process as an HTML table. Page_Load checks the login
 * and the query string. It then finds the process: a work item ("assign") selects current-work
 * mode, while a process or archive OID ("proc", "archive") selects history mode. getTraceList
 * turns each trace entry into a TraceInfo holding resolved names and state texts, and
 * bindTraceList writes those into the traceHtml field. Page_Load must set wkItem or procItem and
 * procState before getTraceList runs, and getTraceList must fill wkTraces and runningActs before
 * bindTraceList reads them. canViewWorkItemDetail decides per row whether the handler name becomes
 * a detail link.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


using norviNia.Core;
using norviNia.Core.Meta;
using norviNia.Core.Utility;
using norviNia.Core.Meta.Objects;
using norviNia.Core.Meta.Configuration;

using norviNia.Core.Engine;
using norviNia.Core.Database;

using norviNia.Utility;

using norviNia.Web.Common;
using norviNia.Web.Business;

using norviNia.Web.Business.Config;

using DataEntity = norviNia.Utility.DataEntity;

using norviNia.Web.Common.SysBizInfo;

using norviNia.Web.Business.CurWork;

public partial class CurWork_wktrace : BasePageV3
{
    #region 变量声明
    /// <summary>
    /// Shared configuration singleton. It supplies the database command timeout, the time-limit
    /// display format and the flags that allow cancelling a process.
    /// </summary>
    SysBizString cfg = SysBizString.Instance;
    HandlerBll hdbll = new HandlerBll();
    CurWorkBll wkbll = new CurWorkBll();
    /// <summary>
    /// Holds one TraceInfo per trace entry. getTraceList fills it and may move the completed entry
    /// to the end. bindTraceList renders rows in this order, so row numbers and the numbers in
    /// stateTip refer to the same positions.
    /// </summary>
    List<TraceInfo> wkTraces = new List<TraceInfo>();
    /// <summary>
    /// Stays None unless the query string picks a mode. "assign" gives CurWork; "proc" or "archive"
    /// gives CurHistory. The history check runs second, so it wins when both kinds of parameter are
    /// present.
    /// </summary>
    protected WkUIType uitype = WkUIType.None;
    protected string uisource = "";
    /// <summary>
    /// Complete table markup produced by bindTraceList. It stays empty when loading stops early
    /// with an error.
    /// </summary>
    protected string traceHtml = "";
    
    /// <summary>
    /// In current-work mode only wkItem is set; in history mode only procItem is. Later code picks
    /// its source with null checks on wkItem.
    /// </summary>
    WorkItem wkItem;
    Process procItem;
    /// <summary>
    /// Copied from the work item or the process. It decides the delay calculation, the
    /// completed-row relabel and whether runningActs is filled.
    /// </summary>
    ProcessState procState = ProcessState.None;
    /// <summary>
    /// Distinct activity OIDs that still have Notified or Read assignments while the process runs.
    /// Its count decides whether the cancel-activity button may appear.
    /// </summary>
    List<long> runningActs = new List<long>();
    DatabaseHelper _dbHelper;

    /// <summary>
    /// Highlight targets from "hlassign" and "hlact". A positive assignment OID takes precedence
    /// over the activity OID.
    /// </summary>
    long hlAssignOID = 0;
    long hlActOID = 0;
    
    /// <summary>
    /// OIDs parsed from the query string. TryParse leaves 0 when a parameter is missing or invalid,
    /// and 0 or less is treated as absent.
    /// </summary>
    protected long assignOID = 0;
    protected long procOID = 0;
    protected long archiveOID = 0;
    protected string procSubject = "";
    long bizDefOID = 0;
    /// <summary>
    /// When true, an extra delay-time column is rendered in the header and in every row.
    /// </summary>
    bool showDelaySum = true;
    /// <summary>
    /// Assignment log of the current work item's process. It is loaded lazily the first time
    /// canViewWorkItemDetail needs it and reused for every later row.
    /// </summary>
    List<AssignLog> assignLogs;
    
    #endregion

    #region 加载工作项流转历史(getTraceList和bindTraceList)
    protected void Page_Load(object sender, EventArgs e)
    {
        // Expiring the response immediately and disabling caching makes each visit rebuild the
        // trace from current data.
        Response.Cache.SetExpires(System.DateTime.Now);
        Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);
        // Users who are not logged in get an error page and nothing else is loaded.
        if (NewAssistant.CurrentUserOID <= 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, "请登录。");
            return;
        }
        // Appending "" turns a missing parameter into an empty string, so Trim and ToLower never
        // see null. Every later source comparison uses lowercase literals.
        uisource = Request.QueryString["source"] + "";
        uisource = uisource.Trim().ToLower();
        if (Request.QueryString["assign"] != null)
        {
            uitype = WkUIType.CurWork;
        }
        if (Request.QueryString["proc"] != null || Request.QueryString["archive"] != null)
        {
            uitype = WkUIType.CurHistory;
        }
        // Neither assign, proc nor archive was supplied, so there is nothing to show.
        if (uitype == WkUIType.None)
        {
            NewAssistant.ClearResponseAndShowError(Response, null);
            return;
        }

        long.TryParse(Request.QueryString["assign"], out assignOID);
        long.TryParse(Request.QueryString["proc"], out procOID);
        long.TryParse(Request.QueryString["archive"], out archiveOID);
        long.TryParse(Request.QueryString["hlassign"], out hlAssignOID);
        long.TryParse(Request.QueryString["hlact"], out hlActOID);

        // Created only after the mode is known, so requests rejected above never build a database
        // helper.
        _dbHelper = new DatabaseHelper(cfg.DBCommandTimeout);

        if (uitype == WkUIType.CurWork)
        {
            // Current-work mode needs a valid assignment OID.
            if (assignOID <= 0)
            {
                NewAssistant.ClearResponseAndShowError(Response, null);
                return;
            }
            // On a null result, hdbll.Error carries the message that is shown.
            wkItem = hdbll.GetWorkItem(assignOID, false, false, false);
            if (wkItem == null)
            {
                NewAssistant.ClearResponseAndShowError(Response, hdbll.Error);
                return;
            }
            // When opened from the work-item list, only the item's performer may see its trace.
            if (uisource == "wkitem" && wkItem.PerformerOID != NewAssistant.CurrentUserOID)
            {
                NewAssistant.ClearResponseAndShowError(Response, "非法访问。");
                return;
            }
            // In this mode the process comes from the work item, not from the query string.
            procOID = wkItem.ProcessOID;
            procSubject = wkItem.Subject;
        }
        else
        {
            // An archive OID is mapped to its process through frm_archives, ignoring deleted rows.
            // The result replaces any "proc" value.
            if (archiveOID > 0)
            {
                try
                {
                    object resultProcOID = _dbHelper.ExecuteScalar(string.Format("select t.processoid from frm_archives t where t.oid = {0} and t.isdeleted = 0", archiveOID));
                    // ExecuteScalar returns null when no row matches, which means the archive is
                    // missing or deleted.
                    if (resultProcOID == null)
                    {
                        NewAssistant.ClearResponseAndShowError(Response, "档案不存在。");
                        return;
                    }
                    procOID = Convert.ToInt64(resultProcOID);
                }
                catch (System.Threading.ThreadAbortException) { /* Response.End() was called */ }
                catch (Exception ex)
                {
                    // Any other database error is shown with its message and stops the page.
                    NewAssistant.ClearResponseAndShowError(Response, "无法获取档案信息：" + ex.Message);
                    return;
                }
            }
            // Reached when neither "proc" nor a valid archive gave a process OID.
            if (procOID <= 0)
            {
                NewAssistant.ClearResponseAndShowError(Response, null);
                return;
            }
            // Loads the process itself. A null result stops the page with hdbll.Error.
            procItem = hdbll.getproc(procOID, false, false);
            if (procItem == null)
            {
                NewAssistant.ClearResponseAndShowError(Response, hdbll.Error);
                return;
            }
            procSubject = procItem.Subject;
        }
        // wkItem is null only in history mode, where procItem has already been checked as
        // non-null, so this dereference has a source either way.
        bizDefOID = ((wkItem != null) ? wkItem.BizDefOID : procItem.BizDefOID);
        // The "TotalizeDelayedTime" setting defaults to true when absent.
        showDelaySum = NewAssistant.ParseConfigBoolean("TotalizeDelayedTime", true);
        procState = ((wkItem != null) ? wkItem.ProcState : procItem.State);

        // One connection is shared by name lookups and rendering. The reader is passed by
        // reference so helpers can open it and this finally block can close it.
        DbConnection conn = null;
        DbDataReader dr = null;
        try
        {
            conn = _dbHelper.CreateConnection();
            conn.Open();
            DbCommand comm = conn.CreateCommand();

            // bindTraceList runs only when the trace list loaded. On failure getTraceList has
            // already written the error.
            if (getTraceList(comm, ref dr))
            {
                bindTraceList(comm, ref dr);
            }
        }
        catch (System.Threading.ThreadAbortException) { /* Response.End() was called */ }
        catch (Exception ex)
        {
            // Any failure during loading or rendering replaces the output with the exception
            // message.
            NewAssistant.ClearResponseAndShowError(Response, ex.Message);
        }
        finally
        {
            // The reader is closed before the connection. Both checks allow for failures that
            // happen before either is opened.
            if (dr != null && !dr.IsClosed)
            {
                dr.Close();
            }
            if (conn != null && conn.State == System.Data.ConnectionState.Open)
            {
                conn.Close();
            }
        }
    }

    /// <summary>
    /// Builds wkTraces from the process trace and leaves runningActs filled. It returns false only
    /// when the trace list cannot be loaded; in that case the error is already in the response.
    /// </summary>
    private bool getTraceList(DbCommand comm, ref DbDataReader dr)
    {
        // Loads every trace entry of procOID. The second argument is passed as true.
        TraceEntryList traceList = hdbll.gettrances(procOID, true);
        if (traceList == null)
        {
            NewAssistant.ClearResponseAndShowError(Response, hdbll.Error);
            return false;
        }

        // Caches for names resolved through comm, so each user and post is looked up once per
        // request. posts and deps share post OIDs as keys and are always filled together.
        Dictionary<long, string> users = new Dictionary<long, string>();
        Dictionary<long, string> posts = new Dictionary<long, string>();
        Dictionary<long, string> deps = new Dictionary<long, string>();

        int traceLen = traceList.Count;
        // Tracks the entry with the latest leave time. The ">=" comparison lets a later entry win
        // a tie. Starting from MinValue means index 0 is the default.
        int leaveTimeMaxIndex = 0;
        DateTime maxLeaveTime = DateTime.MinValue;
        // Maps an assignment OID to the assignments it handed work on to. It is used after the
        // loop to build the "sent to" tips.
        Dictionary<long, long[]> toAssignOIDs = new Dictionary<long, long[]>();

        for (int i = 0; i < traceLen; i++)
        {
            TraceEntry trance = traceList[i];
            TraceInfo ti = new TraceInfo();
            ti.traceEntry = trance;

            if (!users.ContainsKey(trance.PerformerOID))
            {
                // Only the first name returned for the performer is used.
                users[trance.PerformerOID] = PublicAssistant.GetUserNames(comm, trance.PerformerOID)[0];
            }
            ti.userName = users[trance.PerformerOID];
            if (!posts.ContainsKey(trance.PerformerPostOID))
            {
                string[] postDep = PublicAssistant.GetPostNameAndDeptPath(comm, trance.PerformerPostOID, false);
                // A post that cannot be resolved is cached as empty post and department names
                // rather than looked up again.
                if (postDep == null)
                {
                    posts[trance.PerformerPostOID] = "";
                    deps[trance.PerformerPostOID] = "";
                }
                else
                {
                    posts[trance.PerformerPostOID] = postDep[0];
                    deps[trance.PerformerPostOID] = postDep[1];
                }
            }
            ti.postName = posts[trance.PerformerPostOID];
            ti.postDeptName = deps[trance.PerformerPostOID];
            
            // Delay depends on the process state. Only a positive number of minutes produces text;
            // otherwise the field stays empty and renders as a blank cell.
            int delayMinutes = trance.GetDelayedMinutes(procState);
            if (delayMinutes > 0)
            {
                ti.delayedMinutesText = BaseHelper.MinutesToString(delayMinutes);
            }
            // Rejected rows show the rejection reason in the opinion column instead of the
            // opinion.
            if (trance.State == AssignmentState.Rejected || trance.State == AssignmentState.RejectedByConsigner)
            {
                ti.opinionText = trance.RejectReason;
            }
            else
            {
                ti.opinionText = trance.Opinion;
            }
            ti.stateText = wkbll.FormatWorkState(trance.State);
            // A cancelled activity gets a default cancelled label. If CancelAssignOID matches
            // another entry in this trace, the label names that performer and the action that
            // caused the cancel.
            if (trance.ActState == ActivityState.Cancelled)
            {
                ti.stateText = "被取消";
                string commAssUserName = "";
                string action = "";
                if (trance.CancelAssignOID > 0)
                {
                    // Linear search over the same list. The first entry with a matching assignment
                    // OID is used.
                    for (int j = 0; j < traceLen; j++)
                    {
                        TraceEntry trance2 = traceList[j];
                        if (trance2.AssignOID == trance.CancelAssignOID)
                        {
                            if (!users.ContainsKey(trance2.PerformerOID))
                            {
                                users[trance2.PerformerOID] = PublicAssistant.GetUserNames(comm, trance2.PerformerOID)[0];
                            }
                            commAssUserName = users[trance2.PerformerOID];
                            break;
                        }
                    }
                    if (trance.CancelAssignAction.HasValue)
                    {
                        switch (trance.CancelAssignAction.Value)
                        {
                            case AssignmentState.Read: action = "签收"; break;
                            case AssignmentState.Submitted: action = "提交"; break;
                            case AssignmentState.Completed: action = "完成"; break;
                            case AssignmentState.Dropped: action = "退回"; break;
                            case AssignmentState.Dispatched: action = "分发"; break;
                            case AssignmentState.RejectedByConsigner:
                            case AssignmentState.Rejected: action = "拒签"; break;
                            case AssignmentState.Deleted: action = "删除"; break;
                        }
                    }
                    // When the cancelling entry is not in the list, the default label stays and
                    // the action is ignored. When it is found but its action is not one of the
                    // mapped states, the generic cancel wording is used.
                    if (commAssUserName != "")
                    {
                        if (action == "") { action = "取消"; }
                        ti.stateText = string.Format("已被[{0}]{1}", commAssUserName, action);
                    }
                }
            }
            else if (trance.IsActionPassive)
            {
                // A passive entry was closed by another performer's action. The first non-passive
                // performer in OtherPerformers is named; if there is none, the brackets in the
                // text stay empty.
                long commAssUserOID = 0;
                string commAssUserName = "";
                foreach (Performer perf in trance.OtherPerformers)
                {
                    if (!perf.IsActionPassive)
                    {
                        commAssUserOID = perf.UserOID;
                        break;
                    }
                }
                if (commAssUserOID > 0)
                {
                    if (!users.ContainsKey(commAssUserOID))
                    {
                        users[commAssUserOID] = PublicAssistant.GetUserNames(comm, commAssUserOID)[0];
                    }
                    commAssUserName = users[commAssUserOID];
                }
                // Each passive state is phrased as "already [name]" plus the matching action.
                // Submitted and Completed share the submit wording.
                if (trance.State == AssignmentState.Dropped)
                {
                    ti.stateText = string.Format("已被[{0}]退回", commAssUserName);
                }
                else if ((trance.State == AssignmentState.Submitted) || (trance.State == AssignmentState.Completed))
                {
                    ti.stateText = string.Format("已被[{0}]提交", commAssUserName);
                }
                else if (trance.State == AssignmentState.Rejected)
                {
                    ti.stateText = string.Format("已被[{0}]拒签", commAssUserName);
                }
                else if (trance.State == AssignmentState.RejectedByConsigner)
                {
                    ti.stateText = string.Format("已被[{0}]拒收", commAssUserName);
                }
                else if (trance.State == AssignmentState.Read)
                {
                    ti.stateText = string.Format("已被[{0}]签收", commAssUserName);
                }
                else if (trance.State == AssignmentState.Dispatched)
                {
                    ti.stateText = string.Format("已被[{0}]分发", commAssUserName);
                }
                else
                {
                    // Any other state falls back to the enum name.
                    ti.stateText = string.Format("已被[{0}]{1}", commAssUserName, trance.State.ToString());
                }
            }
            if (trance.ConsignerOID > 0)
            {
                if (!users.ContainsKey(trance.ConsignerOID))
                {
                    users[trance.ConsignerOID] = PublicAssistant.GetUserNames(comm, trance.ConsignerOID)[0];
                }
                if (!posts.ContainsKey(trance.ConsignerPostOID))
                {
                    string[] postDep = PublicAssistant.GetPostNameAndDeptPath(comm, trance.ConsignerPostOID, false);
                    if (postDep == null)
                    {
                        posts[trance.ConsignerPostOID] = "";
                        deps[trance.ConsignerPostOID] = "";
                    }
                    else
                    {
                        posts[trance.ConsignerPostOID] = postDep[0];
                        deps[trance.ConsignerPostOID] = postDep[1];
                    }
                }
                ti.consignText = string.Format("受【{0}\\{1}({2})】的委托", deps[trance.ConsignerPostOID], users[trance.ConsignerOID], posts[trance.ConsignerPostOID]);
            }
            if (trance.LeaveTime >= maxLeaveTime)
            {
                maxLeaveTime = trance.LeaveTime;
                leaveTimeMaxIndex = i;
            }
            // Only entries that actually forwarded to something are recorded.
            if ((trance.ToAssignOIDs != null) && (trance.ToAssignOIDs.Length > 0))
            {
                toAssignOIDs[trance.AssignOID] = trance.ToAssignOIDs;
            }
            wkTraces.Add(ti);
        }

        // In a completed process, the entry that left last is relabelled as completed and moved to
        // the end. For example, with 5 entries where the latest leave time is at index 2, that
        // entry becomes row 5 and rows 4 and 5 move up to 3 and 4.
        if (procState == ProcessState.Completed)
        {
            wkTraces[leaveTimeMaxIndex].stateText = "已完成";
            if (leaveTimeMaxIndex < wkTraces.Count - 1)
            {
                TraceInfo tib = wkTraces[leaveTimeMaxIndex];
                wkTraces.Remove(tib);
                wkTraces.Add(tib);
            }
        }
        // Runs after the reorder, so the positions it collects match the rendered row numbers.
        for (int w = 0; w < wkTraces.Count; w++)
        {
            TraceInfo trancInfo = wkTraces[w];
            if (toAssignOIDs.ContainsKey(trancInfo.traceEntry.AssignOID))
            {
                long[] aOIDs = toAssignOIDs[trancInfo.traceEntry.AssignOID];
                List<int> indexList = new List<int>();
                // Each target assignment is looked up by OID in wkTraces. Targets not present in
                // this trace are skipped.
                for (int a = 0; a < aOIDs.Length; a++)
                {
                    long aOID = aOIDs[a];
                    int f = 0;
                    for (; f < wkTraces.Count; f++)
                    {
                        if (wkTraces[f].traceEntry.AssignOID == aOID)
                        {
                            break;
                        }
                    }
                    if (f < wkTraces.Count)
                    {
                        indexList.Add(f);
                    }
                }
                // Sorting puts the tip lines in row order, whatever order the targets were stored
                // in.
                indexList.Sort();
                string tip = "";
                string tipmore = "";
                // Every target goes into tip as "<row>name" with a 1-based row number. tipmore
                // keeps only the first 20 lines (i from 0 to 19). For example, with 25 targets tip
                // has 25 lines, while tipmore has 20 lines plus a "click to view all (25)" line.
                for (int i = 0; i < indexList.Count; i++)
                {
                    int ti = indexList[i];
                    string ttip = string.Format("<{0}>{1}", ti + 1, wkTraces[ti].userName);
                    if (tip == "")
                    {
                        tip = ttip;
                        tipmore = ttip;
                    }
                    else
                    {
                        tip = tip + "\r\n" + ttip;
                        if (i < 20)
                        {
                            tipmore = tipmore + "\r\n" + ttip;
                        }
                    }
                }
                // "?" marks an entry whose targets were all missing from the list.
                trancInfo.stateTip = tip == "" ? "?" : tip;
                trancInfo.stateTipMore = "";
                // stateTipMore is non-empty only past 20 targets. bindTraceList uses that to
                // switch the state cell to a clickable list.
                if (indexList.Count > 20)
                {
                    trancInfo.stateTipMore = tipmore + string.Format("\r\n...点击查看全部(共{0}位)", indexList.Count);
                }
                // The count suffix is added only when more than 5 targets are listed.
                if (indexList.Count > 5)
                {
                    trancInfo.stateTip += string.Format("\r\n(共{0}位)", indexList.Count);
                }
            }
        }
        runningActs.Clear();
        // Only a running process can have running activities worth cancelling. For other states
        // the list stays empty.
        if (procState == ProcessState.Running)
        {
            foreach (TraceInfo ti in wkTraces)
            {
                TraceEntry trance = ti.traceEntry;
                if (trance.ActState == ActivityState.Running) 
                {
					// An activity counts only while some assignment in it is still Notified or
					// Read. Duplicates are skipped, so the count is the number of distinct
					// activities.
					if (trance.State == AssignmentState.Notified || trance.State == AssignmentState.Read) 
                    {
                        if (!runningActs.Contains(trance.ActivityOID))
                        {
                            runningActs.Add(trance.ActivityOID);
                        }
                    }
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Writes the header and then one row per TraceInfo. The activity, delay-time and operation
    /// columns appear only when bizDefOID &gt; 0, showDelaySum and bcmd are true. The row code
    /// tests the same three conditions so the cells stay aligned with the header.
    /// </summary>
    private void bindTraceList(DbCommand comm, ref DbDataReader dr)
    {
        traceHtml = "<table class=\"dsTable\" border=\"0\" cellpadding=\"4\" cellspacing=\"0\">";
        traceHtml += "<tr class=\"dsRowHead\">";
        traceHtml += string.Format("<td class=\"dsCellHead\" style=\"width: 30px;\" nowrap>{0}</td>", "序号");
        if (bizDefOID > 0)
        {
            traceHtml += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "所处环节");
        }
        traceHtml += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "处理人");
        traceHtml += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "岗位");
        traceHtml += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "部门");
        traceHtml += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "到达时间");
        traceHtml += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "离开时间");
        traceHtml += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "办理时限");
        if (showDelaySum)
        {
            traceHtml += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "延时时间");
        }
        traceHtml += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "延时原因");
        traceHtml += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "状态");
        traceHtml += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "处理意见");
        // The operation column is shown only in history mode, for the listed sources, when the
        // process is still running.
        bool bcmd = 
			uitype == WkUIType.CurHistory && 
			(uisource == "bktimes" || uisource == "biztree" || 
            uisource == "qksearch" || uisource == "delays" || 
            uisource == "wksearch" || uisource == "flowwk" || 
            uisource == "wkmonitor") && procItem != null && 
            procItem.State == ProcessState.Running;
        if (bcmd)
        {
            traceHtml += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "操作");
        }
        traceHtml += "</tr>";

        // An empty trace still produces a table with just the header row.
        if (wkTraces.Count <= 0)
        {
            traceHtml += "</table>";
            return;
        }

        // Cell templates. {0} is either "" or "Alt", which selects the plain or alternate CSS
        // class.
        string dsCell = "<td class=\"dsCell{0}\">{1}</td>";
        string dsCellTip = "<td class=\"dsCell{0}\" title=\"{1}\">{2}</td>";
        string dsCellNoWrap = "<td class=\"dsCell{0}\" nowrap>{1}</td>";
        string dsCellNoWrapTip = "<td class=\"dsCell{0}\" title=\"{1}\" nowrap>{2}</td>";
        // Same as the tooltip cell, but releasing the mouse calls a script that copies the title
        // text.
        string dsCellNoWrapTip2 = "<td class=\"dsCell{0}\" title=\"{1}\" onmouseup=\"wkcomm_tryCopyTitle(true)\" nowrap>{2}</td>";
        string dsCellAct = "<td class=\"dsCell{0}\"><a href=\"javascript:wkcomm_viewactinfo({1});\">{2}</a></td>";
        string dsCellTrace = "<td class=\"dsCell{0}\" nowrap><a href=\"javascript:wkcomm_viewtraceitem({1});\">{2}</a></td>";
        string dsCellConsign = "<td class=\"dsCell{0}\" title=\"{1}\" nowrap><span class=\"weituo\">{2}</span></td>";
        string dsCellTraceConsign = "<td class=\"dsCell{0}\" title=\"{1}\" nowrap><a href=\"javascript:wkcomm_viewtraceitem({2});\">{3}</a></td>";
        string dsCellLmtDt = "<td class=\"dsCell{0}\"><a href=\"javascript:modifyactlmtdt({1});\" title=\"点击修改环节办理时限\">{2}</a></td>";
        string dsCellDelay = "<td class=\"dsCell{0}\" style=\"color: red;\">{1}</td>";
        string dsCellDelays = "<td class=\"dsCell{0}\"><a class=\"redlink\" href=\"javascript:modifyactlmtdt({1});\" title=\"点击修改环节办理时限\">{2}</a></td>";
        string dsCellDelayreason = "<td class=\"dsCell{0}\"><a href=\"javascript:view_delayreason({1});\" title=\"点击查看延迟原因\">{2}</a>{3}</td>";
        string dsCellOpinion = "<td class=\"dsCell{0}\"><a href=\"javascript:view_opinion({1});\" title=\"点击查看处理意见\">{2}</a>{3}</td>";
        // Hidden textareas keyed by AssignOID hold the full delay reason, opinion and forward
        // list. The view_* scripts read them when the truncated cell is clicked.
        string hdtxtDR = "<textarea id=\"hdtxt_dr_{0}\" style=\"display: none;\">{1}</textarea>";
        string hdtxtOP = "<textarea id=\"hdtxt_op_{0}\" style=\"display: none;\">{1}</textarea>";
        string dsCellToUsers = "<td class=\"dsCell{0}\" title=\"{1}\" nowrap><a href=\"javascript:view_tousers({2}, '{3}');\">{4}</a>{5}</td>";
        string hdtxtToUsers = "<textarea id=\"hdtxt_tos_{0}\" style=\"display: none;\">{1}</textarea>";
        string dsCellCancelReason = "<td class=\"dsCell{0}\" nowrap><a href=\"javascript:viewactcancelinfo({1});\" title=\"点击查看取消信息\">{2}</a></td>";

        for (int i = 0; i < wkTraces.Count; i++)
        {
            TraceInfo ti = wkTraces[i];
            TraceEntry trance = ti.traceEntry;

            string cellClassModifyChar = "";
            // Odd row indexes get the alternate style, so rows 2, 4, 6 and so on appear striped.
            if ((i % 2) != 0)
            {
                cellClassModifyChar = "Alt";
            }

            string temps = "";
            string colvle = "";

            traceHtml += string.Format("<tr class=\"dsRow{0}\" ", cellClassModifyChar);
            bool isHilighted = false;
            // Only one highlight rule applies. When an activity is highlighted, passive entries of
            // that activity stay normal.
            if (hlAssignOID > 0)
            {
                isHilighted = (trance.AssignOID == hlAssignOID);
            }
            else if (hlActOID > 0)
            {
                isHilighted = (trance.ActivityOID == hlActOID) && !trance.IsActionPassive;
            }
            if (isHilighted)
            {
                traceHtml += " style=\"font-weight: bold;\" ";
            }
            traceHtml += " onmouseover=\"currentClassName=this.className;this.className='dsRowMouseOver';\" onmouseout=\"this.className=currentClassName;\">";
            // With "ShowAssignOID" on, the row number's title shows assignment, activity and
            // process OIDs, and it can be copied with the mouse.
            if (NewAssistant.ParseConfigBoolean("ShowAssignOID", false))
            {
                traceHtml += string.Format(dsCellNoWrapTip2, cellClassModifyChar, string.Format("{0},{1},{2}", trance.AssignOID, trance.ActivityOID, procOID), (i + 1));
            }
            else
            {
                // The visible number is i + 1, matching the "<n>" numbers in the forward tips.
                traceHtml += string.Format(dsCellNoWrap, cellClassModifyChar, (i + 1));
            }
            if (bizDefOID > 0)
            {
                traceHtml += string.Format(dsCellAct, cellClassModifyChar, trance.ActivityOID, NewAssistant.ReplaceForInnerText(trance.ActivityName));
            }
            // Detail permission is decided per row. Consigned rows keep the consign tooltip
            // whether or not the name is a link.
            bool canViewWorkItemDetail = this.canViewWorkItemDetail(comm, ref dr, trance);
            if (canViewWorkItemDetail)
            {
                if (trance.ConsignerOID > 0)
                {
                    traceHtml += string.Format(dsCellTraceConsign, cellClassModifyChar, NewAssistant.ReplaceForInnerText(ti.consignText), trance.AssignOID, NewAssistant.ReplaceForInnerText(ti.userName));
                }
                else
                {
                    traceHtml += string.Format(dsCellTrace, cellClassModifyChar, trance.AssignOID, NewAssistant.ReplaceForInnerText(ti.userName));
                }
            }
            else if (trance.ConsignerOID > 0)
            {
                traceHtml += string.Format(dsCellConsign, cellClassModifyChar, NewAssistant.ReplaceForInnerText(ti.consignText), NewAssistant.ReplaceForInnerText(ti.userName));
            }
            else
            {
                traceHtml += string.Format(dsCellNoWrap, cellClassModifyChar, NewAssistant.ReplaceForInnerText(ti.userName));
            }
            traceHtml += string.Format(dsCellNoWrap, cellClassModifyChar, NewAssistant.ReplaceForInnerText(ti.postName));
            traceHtml += string.Format(dsCellNoWrap, cellClassModifyChar, NewAssistant.ReplaceForInnerText(ti.postDeptName));
            traceHtml += string.Format(dsCell, cellClassModifyChar, trance.EnterTime.ToString("yyyy-MM-dd HH:mm:ss"));
            // A MinValue leave time means the entry has not left yet, so the cell is blank.
            traceHtml += string.Format(dsCell, cellClassModifyChar, (trance.LeaveTime == DateTime.MinValue) ? "&nbsp;" : trance.LeaveTime.ToString("yyyy-MM-dd HH:mm:ss"));
            // The time limit is editable only for the listed sources, in a running process that
            // has a business OID or free time limits enabled. The row's activity must be running
            // or suspended, its assignment still open, and the current user must hold the right to
            // change limits.
            bool bmd = 
                (uisource == "bktimes" || uisource == "biztree" || 
                uisource == "qksearch" || uisource == "delays" || 
                uisource == "wksearch" || uisource == "flowwk" || 
                uisource == "wkmonitor") && procItem != null &&
                (procItem.BizOID > 0 || cfg.FreeTimeLimitEnabled) && 
                procItem.State == ProcessState.Running && 
                (trance.ActState == ActivityState.Running || trance.ActState == ActivityState.Suspended) && 
                (trance.State == AssignmentState.None || trance.State == AssignmentState.Notified || trance.State == AssignmentState.Read) &&
                NewAssistant.IsCurrentUserCanModifyLimitDate;
            // A row is marked delayed only while its activity is still running or suspended.
            // Finished delayed rows show the delay only in the delay-time column.
            bool isDelayed = trance.IsDelayed(procState) && (trance.ActState == ActivityState.Running || trance.ActState == ActivityState.Suspended);
            // A MinValue limit date means no limit, shown as the default text.
            string limitDt = "不限";
            if (trance.LimitDate != DateTime.MinValue)
            {
                limitDt = trance.LimitDate.ToString(cfg.TimeLimitUIFormat);
            }
            if (bmd)
            {
                if (isDelayed)
                {
                    traceHtml += string.Format(dsCellDelays, cellClassModifyChar, trance.AssignOID, limitDt);
                }
                else
                {
                    traceHtml += string.Format(dsCellLmtDt, cellClassModifyChar, trance.AssignOID, limitDt);
                }
            }
            else
            {
                // For cancelled activities or consigned assignments, the limit appears only as a
                // tooltip over an empty cell.
                if (trance.LimitDate != DateTime.MinValue && (trance.ActState == ActivityState.Cancelled || (trance.State == AssignmentState.Consigned)))
                {
                    traceHtml += string.Format(dsCellTip, cellClassModifyChar, limitDt, "&nbsp;");
                }
                else if (isDelayed)
                {
                    traceHtml += string.Format(dsCellDelay, cellClassModifyChar, limitDt);
                }
                else
                {
                    traceHtml += string.Format(dsCell, cellClassModifyChar, limitDt);
                }
            }

            if (showDelaySum)
            {
                traceHtml += string.Format(dsCellDelay, cellClassModifyChar, ti.delayedMinutesText == "" ? "&nbsp;" : ti.delayedMinutesText);
            }
            // A delay reason that is empty or only spaces gives a blank cell. Otherwise a
            // shortened text links to the full reason in the hidden textarea.
            temps = (trance.DelayReason == null) ? "" : trance.DelayReason.Trim();
            if (temps == "")
            {
                traceHtml += string.Format(dsCell, cellClassModifyChar, "&nbsp;");
            }
            else
            {
                colvle = BaseHelper.CutStringByByteLen(temps, 20, 0, "…");
                traceHtml += string.Format(dsCellDelayreason, cellClassModifyChar, trance.AssignOID, NewAssistant.ReplaceForInnerText(colvle), string.Format(hdtxtDR, trance.AssignOID, NewAssistant.ReplaceForInnerText(temps)));
            }
            // A cancelled activity with a known cancelling user links to its cancellation details
            // instead of showing the state tip.
            if (trance.ActState == ActivityState.Cancelled && (trance.CancelUserOID > 0))
            {
                traceHtml += string.Format(dsCellCancelReason, cellClassModifyChar, trance.AssignOID, NewAssistant.ReplaceForInnerText(ti.stateText));
            }
            else if (ti.stateTipMore != "")
            {
                // With more than 20 forward targets, the title holds the capped list. Clicking
                // passes the assignment OID and a state string to view_tousers, which can read the
                // full list from the hidden textarea.
                traceHtml += string.Format(dsCellToUsers, cellClassModifyChar, NewAssistant.GetHtmlTitleAttrValString(ti.stateTipMore, false), trance.AssignOID, HandlerBll.GetAssignStateString2(trance.State), NewAssistant.ReplaceForInnerText(ti.stateText), string.Format(hdtxtToUsers, trance.AssignOID, NewAssistant.ReplaceForInnerText(ti.stateTip)));
            }
            else
            {
                // Otherwise the state cell's title holds the complete forward tip, which may be
                // empty.
                traceHtml += string.Format(dsCellNoWrapTip, cellClassModifyChar, NewAssistant.GetHtmlTitleAttrValString(ti.stateTip, false), NewAssistant.ReplaceForInnerText(ti.stateText));
            }
            // Opinions are shortened with a limit of 60 instead of the 20 used for delay reasons.
            temps = (ti.opinionText == null) ? "" : ti.opinionText.Trim();
            if (temps == "")
            {
                traceHtml += string.Format(dsCell, cellClassModifyChar, "&nbsp;");
            }
            else
            {
                colvle = BaseHelper.CutStringByByteLen(temps, 60, 0, "…");
                traceHtml += string.Format(dsCellOpinion, cellClassModifyChar, trance.AssignOID, NewAssistant.ReplaceForInnerText(colvle), string.Format(hdtxtOP, trance.AssignOID, NewAssistant.ReplaceForInnerText(temps)));
            }

            // Every row gets an operation cell when the header has the column, even when it holds
            // no buttons.
            if (bcmd)
            {
                temps = "";
                if (procItem.State == ProcessState.Running)
                {
					if (trance.ActState == ActivityState.Running || trance.ActState == ActivityState.Suspended) 
                    {
						if (trance.State == AssignmentState.None || trance.State == AssignmentState.Notified || trance.State == AssignmentState.Read) 
                        {
                            // The urge button appears on another user's open assignment. The name
                            // is escaped for JavaScript, then "%" is encoded, then it is escaped
                            // as an HTML attribute, because it sits in a javascript: URL inside an
                            // href.
                            if (trance.PerformerOID != NewAssistant.CurrentUserOID)
                            {
                                temps += string.Format("<a href=\"javascript:onduban({0}, '{1}', {2});\"><img src=\"../Images/CurWork/DuBan.gif\" border=\"0\" style=\"cursor: hand;\" /></a>", trance.PerformerOID, HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(ti.userName).Replace("%", "%25")), trance.AssignOID);
                            }
                        }
                    }
                }
                // Cancelling an activity needs the "EnableActivityCancel" setting, which defaults
                // to false.
                if (NewAssistant.ParseConfigBoolean("EnableActivityCancel", false) && procItem.State == ProcessState.Running)
                {
                    if (trance.ActState == ActivityState.Running)
                    {
                        // Allowed when more than one activity is running, or when the only running
                        // one is an agency activity with other performers. That leaves the process
                        // something to continue with.
                        if (runningActs.Count > 1 || 
                            (runningActs.Count == 1 && (trance.ActivityType == ActivityType.Agency && trance.OtherPerformers.Count > 0)))
                        {
                            if (trance.State == AssignmentState.Notified || trance.State == AssignmentState.Read)
                            {
                                bool b = false;
                                // From the monitor view, the monitor permission alone decides.
                                if (uisource == "wkmonitor")
                                {
                                    // 监控人
                                    b = cfg.AllowMonitorCancelProcess;
                                }
                                else
                                {
                                    b = cfg.AllowInitiatorCancelProcess && procItem.InitiatorOID == NewAssistant.CurrentUserOID ||
                                        cfg.AllowPerformerCancelProcess && (procItem.InitiatorOID != NewAssistant.CurrentUserOID);
                                }
                                if (b)
                                {
                                    // Any other performer who has already moved past Notified or
                                    // Read blocks the cancel.
                                    foreach (Performer perf in trance.OtherPerformers)
                                    {
                                        if (perf.Action != AssignmentState.Notified && perf.Action != AssignmentState.Read)
                                        {
                                            b = false;
                                            break;
                                        }
                                    }
                                }
                                if (b)
                                {
                                    // The script receives the assignment OID, the performer count
                                    // (others plus this one), and the number of CRLF pairs in the
                                    // activity name. For example, "A\r\nB" is 2 characters longer
                                    // than "AB", which gives 1.
                                    temps += string.Format("<a href=\"javascript:oncancelact({0}, {1}, {2});\"><img src=\"../Images/CurWork/QuXiao.gif\" border=\"0\" style=\"cursor: hand;\" /></a>", trance.AssignOID, trance.OtherPerformers.Count + 1, (trance.ActivityName.Length - trance.ActivityName.Replace("\r\n", "").Length) / 2);
                                }
                            }
                        }
                    }
                }

                traceHtml += string.Format(dsCell, cellClassModifyChar, (temps == "") ? "&nbsp;" : temps);
            }
            traceHtml += "</tr>";
        }
        traceHtml += "</table>";
    }

    #region 是否可以查看工作项详情
    /// <summary>
    /// 是否可以查看工作项详情
    /// </summary>
    private bool canViewWorkItemDetail(DbCommand comm, ref DbDataReader dr, TraceEntry traceEntry)
    {
        // Decides by the lowercased source. Some sources allow every row, some allow no row, and
        // the rest check the current user against the work item, the process or the trace entry.
        switch (uisource)
        {
            case "bktimes":
            case "biztree":
            case "qksearch":
            case "delays":
                return true;
            case "wkitem":
                if (uitype != WkUIType.CurWork)
                {
                    return false;
                }
                // The row for the work item being viewed is never linked. The uitype test here
                // repeats the check just above.
                if ((uitype == WkUIType.CurWork) && (assignOID == traceEntry.AssignOID))
                {
                    return false;
                }
                // Work items with no business OID never allow detail links from this source.
                if (wkItem.BizOID > 0)
                {
                    if (wkItem.InitiatorOID == NewAssistant.CurrentUserOID)
                    {
                        return true;
                    }
                    // Processes whose OID is at or below lastOldOID are always viewable when the
                    // threshold is positive.
                    if (NewAssistant.lastOldOID > 0)
                    {
                        if (wkItem.ProcessOID <= NewAssistant.lastOldOID)
                        {
                            return true;
                        }
                    }
                    // The log is loaded once with the shared command and reader, then reused for
                    // later rows.
                    if (assignLogs == null)
                    {
                        assignLogs = hdbll.GetAssignLogs(comm, ref dr, wkItem.ProcessOID, assignOID);
                    }
                    foreach (AssignLog al in assignLogs)
                    {
                        // A row is viewable when the log shows work forwarded from that
                        // assignment.
                        if (al.FromAssignOID == traceEntry.AssignOID)
                        {
                            return true;
                        }
                    }
                }
                return false;
            // The user must be the row's performer or consigner, or the initiator of the work item
            // or process. The "consign" source applies the same rule.
            case "wksearch":
                if (traceEntry.PerformerOID == NewAssistant.CurrentUserOID || traceEntry.ConsignerOID == NewAssistant.CurrentUserOID)
                {
                    return true;
                }
                if ((wkItem != null && wkItem.InitiatorOID == NewAssistant.CurrentUserOID) || (procItem != null && procItem.InitiatorOID == NewAssistant.CurrentUserOID))
                {
                    return true;
                }
                return false;
            case "consign":
                if (traceEntry.PerformerOID == NewAssistant.CurrentUserOID || traceEntry.ConsignerOID == NewAssistant.CurrentUserOID)
                {
                    return true;
                }
                if ((wkItem != null && wkItem.InitiatorOID == NewAssistant.CurrentUserOID) || (procItem != null && procItem.InitiatorOID == NewAssistant.CurrentUserOID))
                {
                    return true;
                }
                return false;
            case "flowwk":
            case "wkmonitor":
                return true;
            case "wkstatistic":
                return false;
            case "archive":
                // Top-most users always pass. Others need the named archive-detail right.
                if (NewAssistant.TopMostUserOIDs.Contains<long>(NewAssistant.CurrentUserOID))
                {
                    return true;
                }
                return NewAssistant.IsCurrentUserHasRight("归档环节明细查看权");
            case "traceitem":
                return false;
            case "olddetialtrace":
                return false;
            default:
                return false;
        }
    }
    #endregion

    #endregion

    #region TraceInfo
    /// <summary>
    /// Display data for one trace row. Every text starts as "", so empty checks never meet null
    /// unless a caller assigns one.
    /// </summary>
    class TraceInfo
    {
        internal TraceEntry traceEntry;
        internal string userName = "";
        internal string postName = "";
        internal string postDeptName = "";
        internal string delayedMinutesText = "";
        internal string opinionText = "";
        internal string stateText = "";
        internal string stateTip = "";
        /// <summary>
        /// Set only for entries with forward targets. It is non-empty only when there are more than
        /// 20 of them.
        /// </summary>
        internal string stateTipMore = "";
        internal string consignText = "";
    }
    #endregion
}
