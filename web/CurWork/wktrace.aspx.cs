/*
 * Builds the read-only trace table for one workflow process, shown either from a single work item
 * (query "assign") or from a process or archive record (query "proc" or "archive"). Page_Load
 * checks the session, resolves the work item or process, then opens one connection and runs
 * getTraceList before bindTraceList. getTraceList turns each trace entry into a TraceInfo row. It
 * resolves names, status text and transfer targets, and records the running activities.
 * bindTraceList then renders those rows into traceHtml, asking canViewWorkItemDetail for each row
 * whether the performer name becomes a detail link. The two steps share wkTraces, runningActs and
 * the assignLogs cache, so binding depends on the list having been built first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;

using norviNia.Core;
using norviNia.Core.Database;
using norviNia.Core.Meta;
using norviNia.Core.Meta.Objects;
using norviNia.Utility;
using norviNia.Web.Business.CurWork;
using norviNia.Web.Common.SysBizInfo;
using norviNia.Web.DataEntity.CurWork;


public partial class CurWork_wktrace : BasePageV3, System.Web.SessionState.IRequiresSessionState
{
    SysBizString cfg = SysBizString.Instance;
    HandlerBll hdbll = new HandlerBll();
    CurWorkBll wkbll = new CurWorkBll();

    WorkItem wkItem;
    Process procItem;
    DatabaseHelper _dbHelper;

    /// <summary>
    /// Filled by getTraceList in trace-list order, except that a finished process has its last-left
    /// entry moved to the end. The row number shown is the 1-based index in this list.
    /// </summary>
    List<TraceInfo> wkTraces = new List<TraceInfo>();

    protected WkUIType uitype = WkUIType.Unknown;
    /// <summary>
    /// Lower-cased "source" query value. It controls column visibility, editable limits and
    /// detail-link rights in bindTraceList and canViewWorkItemDetail.
    /// </summary>
    protected string uisource = ""; // bktimes=办理时限, biztree=业务树, qksearch=快速搜索, delays=滞留监督, wksearch=待办查询, flowwk=流程处理情况, wkmonitor=流程运行监控, archive=档案查看(无流程时)
    protected string traceHtml = "";

    /// <summary>
    /// Optional highlight targets from the query string, left at 0 when absent or unparsable.
    /// hlAssignOID takes precedence over hlActOID when both are set.
    /// </summary>
    long hlAssignOID;
    long hlActOID;
    protected long assignOID;
    protected long procOID;
    protected long archiveOID;
    protected string procSubject;
    long bizDefOID;
    protected string bkcolor = "#f7f7f7";
    /// <summary>
    /// Taken from whichever of wkItem or procItem was loaded. It feeds the delay calculations and
    /// the finished and running handling in getTraceList.
    /// </summary>
    ProcessState procState = ProcessState.Unknown;
    /// <summary>
    /// Controls whether the delayed-time column appears. The header and every row test it, so the
    /// two stay aligned.
    /// </summary>
    bool showDelaySum;

    /// <summary>
    /// Distinct ActivityOIDs of running activities that have executing or accepted assignments. The
    /// count decides whether a cancel link may appear.
    /// </summary>
    List<long> runningActs = new List<long>();
    /// <summary>
    /// Loaded at most once per request, on the first canViewWorkItemDetail call that needs it, then
    /// reused for every later row.
    /// </summary>
    List<AssignLog> assignLogs;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Expiring immediately and disabling caching makes every visit rebuild the trace from
        // current data.
        Page.Response.Cache.SetExpires(DateTime.Now);
        Page.Response.Cache.SetCacheability(HttpCacheability.NoCache);
        
        if (NewAssistant.CurrentUserOID <= 0)
        {
            NewAssistant.ClearResponseAndShowError(Page.Response, "请登录。");
            return;
        }

        /// 如果是插单呼出的(也就是插单的子页面呼出的)
        if (Request.QueryString["insui"] == "1")
        {
            bkcolor = "#FFFFFF";
        }

        // Appending "" turns a missing parameter into an empty string, so the Trim and ToLower
        // calls never run on null.
        uisource = Request.QueryString["source"] + "";
        uisource = uisource.Trim().ToLower();
        if (Request.QueryString["assign"] != null)
        {
            uitype = WkUIType.ByAssign;
        }
        // Checked after "assign", so when both kinds of parameter are present the page runs by
        // process.
        if (Request.QueryString["proc"] != null || Request.QueryString["archive"] != null)
        {
            uitype = WkUIType.ByProc;
        }
        if (uitype == WkUIType.Unknown)
        {
            NewAssistant.ClearResponseAndShowError(Page.Response);
            return;
        }

        // Failed or missing parses leave the value at 0. The later "<= 0" checks treat that as an
        // invalid request.
        long.TryParse(Request.QueryString["assign"], out assignOID);
        long.TryParse(Request.QueryString["proc"], out procOID);
        long.TryParse(Request.QueryString["archive"], out archiveOID);

        long.TryParse(Request.QueryString["hlassign"], out hlAssignOID);
        long.TryParse(Request.QueryString["hlact"], out hlActOID);

        _dbHelper = new DatabaseHelper(cfg.DBCommandTimeout);

        if (uitype == WkUIType.ByAssign)
        {
            if (assignOID <= 0)
            {
                NewAssistant.ClearResponseAndShowError(Page.Response);
                return;
            }
            // On failure GetWorkItem returns null and leaves its message in hdbll.Error, which is
            // shown to the user.
            wkItem = this.hdbll.GetWorkItem(assignOID, false, false, false);
            if (wkItem == null)
            {
                NewAssistant.ClearResponseAndShowError(Page.Response, this.hdbll.Error);
                return;
            }
            // In work-item mode the process OID comes from the work item, so any "proc" parameter
            // is ignored.
            procOID = wkItem.ProcessOID;
            procSubject = wkItem.Subject;
        }
        else
        {
            // An archive lookup replaces any "proc" value with the process OID stored on a
            // non-deleted archive row. When no row matches, ExecuteScalar yields null and the
            // archive is reported missing.
            if (archiveOID > 0)
            {
                try
                {
                    object oProcOID = _dbHelper.ExecuteScalar(string.Format("select t.processoid from frm_archives t where t.oid = {0} and t.isdeleted = 0", archiveOID));
                    if (oProcOID == null)
                    {
                        NewAssistant.ClearResponseAndShowError(Response, "档案不存在。");
                        return;
                    }
                    procOID = Convert.ToInt64(oProcOID);
                }
                catch (System.Threading.ThreadAbortException)
                {
                }
                catch (Exception ex)
                {
                    NewAssistant.ClearResponseAndShowError(Page.Response, "无法获取档案信息：" + ex.Message);
                    return;
                }
            }

            if (procOID <= 0)
            {
                NewAssistant.ClearResponseAndShowError(Page.Response);
                return;
            }

            procItem = this.hdbll.getproc(procOID);
            if (procItem == null)
            {
                NewAssistant.ClearResponseAndShowError(Page.Response, this.hdbll.Error);
                return;
            }
            procSubject = procItem.Subject;
        }

        // Exactly one of wkItem and procItem is non-null here, because every failing path above
        // has already returned.
        bizDefOID = wkItem != null ? wkItem.BizDefOID : procItem.BizDefOID;
        // The setting defaults to true, so the delay column is shown unless it is configured off.
        showDelaySum = NewAssistant.ParseConfigBoolean("TotalizeDelayedTime", true);
        procState = wkItem != null ? wkItem.ProcState : procItem.State;

        // The reader is passed by ref through the helpers, so this finally block can close
        // whatever reader they left open before the connection is closed.
        DbConnection conn = null;
        DbDataReader dr = null;

        try
        {
            conn = _dbHelper.CreateConnection();
            conn.Open();

            DbCommand comm = conn.CreateCommand();

            // A false result means the trace could not be loaded and an error has already been
            // written, so binding is skipped.
            if (getTraceList(comm, ref dr))
            {
                bindTraceList(comm, ref dr);
            }
        }
        catch (System.Threading.ThreadAbortException)
        {
        }
        catch (Exception ex)
        {
            NewAssistant.ClearResponseAndShowError(Page.Response, ex.Message);
        }
        finally
        {
            if (dr != null && !dr.IsClosed)
                dr.Close();

            if (conn != null && conn.State == ConnectionState.Open)
                conn.Close();
        }
    }

    private bool getTraceList(DbCommand comm, ref DbDataReader dr)
    {
        // A null list means the business layer failed. Its error is shown and false stops
        // Page_Load from rendering.
        norviNia.Core.Meta.Objects.TraceEntryList trcList = hdbll.gettrances(procOID, true);
        if (trcList == null)
        {
            NewAssistant.ClearResponseAndShowError(Page.Response, this.hdbll.Error);
            return false;
        }

        // These caches keep one database lookup per distinct user or post across all entries. The
        // post and department dictionaries are always filled together, so a key found in one
        // exists in the other.
        Dictionary<long, string> userNameDict = new Dictionary<long, string>();
        Dictionary<long, string> postNameDict = new Dictionary<long, string>();
        Dictionary<long, string> postDeptNameDict = new Dictionary<long, string>();
        // Track the entry with the latest LeaveTime. The ">=" lets ties go to the later index. For
        // leave times 10:00, unset (MinValue), 10:00 the result is index 2.
        int curArraySeq = 0;
        DateTime curArrivalTime = DateTime.MinValue;

        //保存转办的关系
        Dictionary<long, long[]> aaToAAs = new Dictionary<long, long[]>();

        for (int k = 0; k < trcList.Count; k++)
        {
            TraceEntry trcEty = trcList[k];
            TraceInfo wkTrc = new TraceInfo();
            wkTrc.traceEntry = trcEty;

            // GetUserNames is asked for one user, and its first element is cached as that user's
            // name.
            if (!userNameDict.ContainsKey(trcEty.PerformerOID))
                userNameDict[trcEty.PerformerOID] = PublicAssistant.GetUserNames(comm, new long[] { trcEty.PerformerOID })[0];
            wkTrc.userName = userNameDict[trcEty.PerformerOID];

            // When a post cannot be resolved it is cached as empty strings, so the entry still
            // renders and the lookup is not repeated.
            if (!postNameDict.ContainsKey(trcEty.PerformerPostOID))
            {
                string[] post = PublicAssistant.GetPostNameAndDeptPath(comm, trcEty.PerformerPostOID, false);
                if (post == null)
                {
                    postNameDict[trcEty.PerformerPostOID] = "";
                    postDeptNameDict[trcEty.PerformerPostOID] = "";
                }
                else
                {
                    postNameDict[trcEty.PerformerPostOID] = post[0];
                    postDeptNameDict[trcEty.PerformerPostOID] = post[1];
                }
            }
            wkTrc.postName = postNameDict[trcEty.PerformerPostOID];
            wkTrc.postDeptName = postDeptNameDict[trcEty.PerformerPostOID];

            // Delay text is set only for a positive minute count. Otherwise it stays "", which
            // later renders as an empty cell.
            int delayedMinutes = trcEty.GetDelayedMinutes(procState);
            if (delayedMinutes > 0)
                wkTrc.delayedMinutesText = BaseHelper.MinutesToTimeTextDescription(delayedMinutes);

            // Both rejection states show the rejection reason in the opinion column instead of the
            // normal opinion.
            if (trcEty.State == AssignmentState.RejectYet || trcEty.State == AssignmentState.Rejected1)
            {
                wkTrc.opinionText = trcEty.RejectReason;
            }
            else
            {
                wkTrc.opinionText = trcEty.Opinion;
            }
            // Base status text. The aborted and passive branches below may replace it.
            wkTrc.stateText = wkbll.FormatWorkState(comm, trcEty.AnotherOperatorOID, trcEty.State);

            // An aborted activity first gets a generic cancelled text. When the cancelling
            // assignment is found in this same list, the text becomes "[user]" plus the action
            // name, with "取消" used when the action is missing or unmapped.
            if (trcEty.ActState == ActivityState.Aborted)
            {
                wkTrc.stateText = "被取消";
                string delUserName = "";
                string cancelActName = "";
                if (trcEty.CancelAssignOID > 0)
                {
                    // Linear search for the entry whose AssignOID matches CancelAssignOID. If none
                    // matches, delUserName stays "" and the generic text is kept.
                    for (int i = 0; i < trcList.Count; i++)
                    {
                        TraceEntry item = trcList[i];
                        if (item.AssignOID == trcEty.CancelAssignOID)
                        {
                            if (!userNameDict.ContainsKey(item.PerformerOID))
                                userNameDict[item.PerformerOID] = PublicAssistant.GetUserNames(comm, new long[] { item.PerformerOID })[0];
                            delUserName = userNameDict[item.PerformerOID];
                            break;
                        }
                    }
                    if (trcEty.CancelAssignAction.HasValue)
                    {
                        switch (trcEty.CancelAssignAction.Value)
                        {
                            case AssignmentState.Accepted:
                                cancelActName = "签收";
                                break;
                            case AssignmentState.Committed:
                                cancelActName = "提交";
                                break;
                            case AssignmentState.Rejected:
                                cancelActName = "退回";
                                break;
                            case AssignmentState.Transferred:
                                cancelActName = "分发";
                                break;
                            case AssignmentState.RejectYet:
                                cancelActName = "拒签";
                                break;
                            case AssignmentState.Deleted:
                                cancelActName = "删除";
                                break;
                        }
                    }
                    if (delUserName != "")
                    {
                        if (cancelActName == "") cancelActName = "取消";
                        wkTrc.stateText = string.Format("已被[{0}]{1}", delUserName, cancelActName);
                    }
                }
            }
            else if (trcEty.IsActionPassive)
            {
                long doUserOID = 0;
                string doUserName = "";
                foreach (Performer other in trcEty.OtherPerformers)
                {
                    if (!other.IsActionPassive)
                    {
                        doUserOID = other.UserOID;
                        break;
                    }
                }
                if (doUserOID > 0)
                {
                    if (!userNameDict.ContainsKey(doUserOID))
                        userNameDict[doUserOID] = PublicAssistant.GetUserNames(comm, new long[] { doUserOID })[0];
                    doUserName = userNameDict[doUserOID];
                }

                // Committed and Finished both map to the submitted wording. Any state not listed
                // here falls back to its enum name.
                if (trcEty.State == norviNia.Core.Meta.AssignmentState.Rejected)
                    wkTrc.stateText = string.Format("已被[{0}]退回", doUserName);
                else if (trcEty.State == AssignmentState.Committed || trcEty.State == AssignmentState.Finished)
                    wkTrc.stateText = string.Format("已被[{0}]提交", doUserName);
                else if (trcEty.State == norviNia.Core.Meta.AssignmentState.RejectYet)
                    wkTrc.stateText = string.Format("已被[{0}]拒签", doUserName);
                else if (trcEty.State == norviNia.Core.Meta.AssignmentState.Rejected1)
                    wkTrc.stateText = string.Format("已被[{0}]拒收", doUserName);
                else if (trcEty.State == norviNia.Core.Meta.AssignmentState.Accepted)
                    wkTrc.stateText = string.Format("已被[{0}]签收", doUserName);
                else if (trcEty.State == norviNia.Core.Meta.AssignmentState.Transferred)
                    wkTrc.stateText = string.Format("已被[{0}]分发", doUserName);
                else
                    wkTrc.stateText = string.Format("已被[{0}]{1}", doUserName, trcEty.State.ToString());
            }

            // A delegated entry resolves the consigner's name and post through the same caches.
            // The result is a "dept\name(post)" text used as the cell tooltip.
            if (trcEty.ConsignerOID > 0)
            {
                if (!userNameDict.ContainsKey(trcEty.ConsignerOID))
                    userNameDict[trcEty.ConsignerOID] = PublicAssistant.GetUserNames(comm, new long[] { trcEty.ConsignerOID })[0];
                if (!postNameDict.ContainsKey(trcEty.ConsignerPostOID))
                {
                    string[] post = PublicAssistant.GetPostNameAndDeptPath(comm, trcEty.ConsignerPostOID, false);
                    if (post == null)
                    {
                        postNameDict[trcEty.ConsignerPostOID] = "";
                        postDeptNameDict[trcEty.ConsignerPostOID] = "";
                    }
                    else
                    {
                        postNameDict[trcEty.ConsignerPostOID] = post[0];
                        postDeptNameDict[trcEty.ConsignerPostOID] = post[1];
                    }
                }

                wkTrc.consignText = string.Format("受【{0}\\{1}({2})】的委托", postDeptNameDict[trcEty.ConsignerPostOID], userNameDict[trcEty.ConsignerOID], postNameDict[trcEty.ConsignerPostOID]);
            }

            if (trcEty.LeaveTime >= curArrivalTime)
            {
                curArrivalTime = trcEty.LeaveTime;
                curArraySeq = k;
            }

            //保存转办的关系
            if (trcEty.ToAssignOIDs != null && trcEty.ToAssignOIDs.Length > 0)
            {
                aaToAAs[trcEty.AssignOID] = trcEty.ToAssignOIDs;
            }

            wkTraces.Add(wkTrc);
        }

        // For a finished process, the last-left entry shows a completed text. A text beginning
        // with "代" keeps its first parenthesised part. For example "代提交(A)" has "(" at 3 and ")"
        // at 5, giving "代完成(A)".
        if (procState == ProcessState.Finished)
        {
            if (wkTraces[curArraySeq].stateText.StartsWith("代"))
            {
                string stateText = wkTraces[curArraySeq].stateText;
                int start = stateText.IndexOf("(");
                int end = stateText.IndexOf(")");
                if (start > 0 && end > 0 && end > start)
                    stateText = "代完成" + stateText.Substring(start, (end - start) + 1);
                else
                    stateText = "代完成";
                wkTraces[curArraySeq].stateText = stateText;
            }
            else
            {
                wkTraces[curArraySeq].stateText = "已完成";
            }

            //当流程为已完成则在最后的环节才显示已完成(否则默认不显示)
            if (curArraySeq < wkTraces.Count - 1)
            {
                TraceInfo temp = wkTraces[curArraySeq];
                //移到最后
                wkTraces.Remove(temp);
                wkTraces.Add(temp);
            }
        }

        // Transfer targets are turned into 1-based row numbers in the final order. Targets not
        // found in the list are dropped, and the numbers are sorted before the tips are built.
        for (int wkSeq = 0; wkSeq < wkTraces.Count; wkSeq++)
        {
            TraceInfo wkTrc = wkTraces[wkSeq];
            //根据转办关系反查序号
            if (aaToAAs.ContainsKey(wkTrc.traceEntry.AssignOID))
            {
                long[] arrayAA = aaToAAs[wkTrc.traceEntry.AssignOID];
                List<int> toWkSeqs = new List<int>();

                for (int i = 0; i < arrayAA.Length; i++)
                {
                    long aa = arrayAA[i];
                    int seq = 0;
                    for (; seq < wkTraces.Count; seq++)
                    {
                        if (wkTraces[seq].traceEntry.AssignOID == aa)
                        {
                            break;
                        }
                    }
                    if (seq < wkTraces.Count)
                        toWkSeqs.Add(seq);
                }

                toWkSeqs.Sort();

                string totip1 = "";
                string totip2 = "";
                // totip1 collects every target. totip2 collects only the first 20, since i runs
                // from 0 and each later tip is appended only while i < 20.
                for (int i = 0; i < toWkSeqs.Count; i++)
                {
                    int seq = toWkSeqs[i];
                    string tip = string.Format("<{0}>{1}", seq + 1, wkTraces[seq].userName);
                    if (totip1 == "")
                    {
                        totip1 = tip;
                        totip2 = tip;
                    }
                    else
                    {
                        totip1 += "\r\n" + tip;
                        if (i < 20)
                            totip2 += "\r\n" + tip;
                    }
                }

                // "?" marks an entry whose targets were all missing from the list. For 25 targets,
                // stateTip lists all 25 plus a "(共25位)" count line, and stateTipMore lists 20 plus
                // a click-for-all line.
                wkTrc.stateTip = totip1 == "" ? "?" : totip1;
                wkTrc.stateTipMore = "";
                if (toWkSeqs.Count > 20)
                    wkTrc.stateTipMore = totip2 + string.Format("\r\n...点击查看全部(共{0}位)", toWkSeqs.Count);
                if (toWkSeqs.Count > 5)
                    wkTrc.stateTip += string.Format("\r\n(共{0}位)", toWkSeqs.Count);
            }
        }

        // Rebuilt on every call, so repeated calls never accumulate stale activities.
        runningActs.Clear();

        // Only running processes are counted. runningActs stays empty otherwise, so the cancel
        // check in bindTraceList can never pass.
        if (procState == ProcessState.Running)
        {
            // 统计有多少并行的环节 用于处理取消该并行环节显示的操作(是否可以取消)
            foreach (TraceInfo wkinfo in wkTraces)
            {
                TraceEntry ti = wkinfo.traceEntry;
                if (ti.ActState == ActivityState.Running)
                {
                    if (ti.State == AssignmentState.Executing
                        || ti.State == AssignmentState.Accepted)
                    {
                        if (!runningActs.Contains(ti.ActivityOID))
                            runningActs.Add(ti.ActivityOID);
                    }
                }
            }
        }

        return true;
    }

    /// <summary>
    /// Display data for one trace row. Every string starts as "" so rendering can compare against
    /// "" without null checks.
    /// </summary>
    [Serializable]
    class TraceInfo
    {
        public TraceEntry traceEntry;
        public string userName = "";
        public string postName = "";
        public string postDeptName = "";
        public string delayedMinutesText = "";
        public string opinionText = "";
        public string stateText = "";
        public string stateTip = "";
        public string stateTipMore = "";
        public string consignText = "";
    }

    /// <summary>
    /// Writes the whole table into traceHtml. Header cells for the activity, delay and operation
    /// columns are conditional, and each row must add its cells under the same conditions to keep
    /// the columns aligned.
    /// </summary>
    private void bindTraceList(DbCommand comm, ref DbDataReader dr)
    {
        traceHtml = "<table class=\"dsTable\" border=\"0\" cellpadding=\"4\" cellspacing=\"0\">";
        traceHtml += "<tr class=\"dsRowHead\">";
        traceHtml += string.Format("<td class=\"dsCellHead\" style=\"width: 30px;\" nowrap>{0}</td>", "序号");
        if (bizDefOID > 0)
            traceHtml += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "所处环节");
        traceHtml += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "处理人");
        traceHtml += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "岗位");
        traceHtml += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "部门");
        traceHtml += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "到达时间");
        traceHtml += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "离开时间");
        traceHtml += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "办理时限");
        if (showDelaySum)
            traceHtml += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "延时时间");
        traceHtml += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "延时原因");
        traceHtml += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "状态");
        traceHtml += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "处理意见");

        // 只有在流程处理情况页 或者业务树
        bool showOper = uitype == WkUIType.ByProc
                && (uisource == "bktimes" || uisource == "biztree" || uisource == "qksearch"
                || uisource == "delays" || uisource == "wksearch" || uisource == "flowwk"
                || uisource == "wkmonitor")
                && procItem != null && procItem.State == ProcessState.Running;

        if (showOper)
        {
            traceHtml += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "操作");
        }
        traceHtml += "</tr>";

        // With no rows, only the header is emitted and the table is closed early.
        if (wkTraces.Count == 0)
        {
            traceHtml += "</table>";
            return;
        }

        // Cell templates. {0} is the row class suffix, "" or "Alt". The other placeholders are
        // filled per row in the loop.
        string tdCommSuffix = "<td class=\"dsCell{0}\">{1}</td>";
        string tdTitleSuffix = "<td class=\"dsCell{0}\" title=\"{1}\">{2}</td>";
        string tdCommNowrapSuffix = "<td class=\"dsCell{0}\" nowrap>{1}</td>";
        string tdTitleNowrapSuffix = "<td class=\"dsCell{0}\" title=\"{1}\" nowrap>{2}</td>";

        // 复制标题
        string tdTitleCopySuffix = "<td class=\"dsCell{0}\" title=\"{1}\" onmouseup=\"wkcomm_tryCopyTitle(true)\" nowrap>{2}</td>";

        // 查看明细
        string tdViewActInfoSuffix = "<td class=\"dsCell{0}\"><a href=\"javascript:wkcomm_viewactinfo({1});\">{2}</a></td>";
        // {4} and {5} in these templates carry the "insui" flag as "1" or "0", so the detail call
        // knows it was opened from the inserted-item sub-page.
        string tdViewActInfoSuffix1 = "<td class=\"dsCell{0}\" nowrap><a href=\"javascript:wkcomm_viewtraceitem({1}, {4});\">{2}</a>{3}</td>";
        string tdViewActInfoSuffix2 = "<td class=\"dsCell{0}\" title=\"{1}\" nowrap><span class=\"weituo\">{2}</span>{3}</td>";
        string tdViewActInfoSuffix3 = "<td class=\"dsCell{0}\" title=\"{1}\" nowrap><a href=\"javascript:wkcomm_viewtraceitem({2}, {5});\">{3}</a>{4}</td>";
        // Appended after the performer name when the entry has a former user, linking to the
        // reassignment details for that AssignOID.
        string tdViewActInfoSuffix4 = "<span>(</span><a href=\"javascript:wkcomm_viewreassignedinfo({0});\">改派</a><span>)</span>";

        // 修改办理时限
        string tdLmtDtModifySuffix = "<td class=\"dsCell{0}\"><a href=\"javascript:modifyactlmtdt({1});\" title=\"点击修改环节办理时限\">{2}</a></td>";

        // 办理时限已过期 标红
        string tdOverdueLmtDtSuffix = "<td class=\"dsCell{0}\" style=\"color: red;\">{1}</td>";
        string tdExpiredLmtDtSuffix = "<td class=\"dsCell{0}\"><a class=\"redlink\" href=\"javascript:modifyactlmtdt({1});\" title=\"点击修改环节办理时限\">{2}</a></td>";

        // 延时原因
        string tdDrSuffix = "<td class=\"dsCell{0}\"><a href=\"javascript:view_delayreason({1});\" title=\"点击查看延迟原因\">{2}</a>{3}</td>";
        // Each hidden textarea keeps the full text, while the visible link shows a shortened copy.
        // The textarea id and the link both carry the entry's AssignOID.
        string hdtxtDrSuffix = "<textarea id=\"hdtxt_dr_{0}\" style=\"display: none;\">{1}</textarea>";

        // 处理意见
        string tdOpSuffix = "<td class=\"dsCell{0}\"><a href=\"javascript:view_opinion({1});\" title=\"点击查看处理意见\">{2}</a>{3}</td>";
        string hdtxtOpSuffix = "<textarea id=\"hdtxt_op_{0}\" style=\"display: none;\">{1}</textarea>";

        // 办理状态
        string tdToUsersSuffix = "<td class=\"dsCell{0}\" title=\"{1}\" nowrap><a href=\"javascript:view_tousers({2}, '{3}');\">{4}</a>{5}</td>";

        // 办理状态(超级隐藏)
        string hdtxtToUsersSuffix = "<textarea id=\"hdtxt_tos_{0}\" style=\"display: none;\">{1}</textarea>";

        // 查看取消信息
        string tdActCancelSuffix = "<td class=\"dsCell{0}\" nowrap><a href=\"javascript:viewactcancelinfo({1});\" title=\"点击查看取消信息\">{2}</a></td>";

        for (int k = 0; k < wkTraces.Count; k++)
        {
            TraceInfo wkTrc = wkTraces[k];
            TraceEntry trcEty = wkTrc.traceEntry;
            string classNameSuffix = "";
            // Odd rows use the "Alt" classes to alternate the row styling.
            if (k % 2 != 0) classNameSuffix = "Alt";

            string temp = "";
            string temp2 = "";

            traceHtml += string.Format("<tr class=\"dsRow{0}\" ", classNameSuffix);

            // An assignment highlight matches exactly one entry. An activity highlight bolds every
            // non-passive entry of that activity.
            bool hilight = false;
            if (hlAssignOID > 0)
            {
                hilight = trcEty.AssignOID == hlAssignOID;
            }
            else if (hlActOID > 0)
            {
                hilight = trcEty.ActivityOID == hlActOID && !trcEty.IsActionPassive;
            }
            if (hilight)
                traceHtml += " style=\"font-weight: bold;\" ";

            traceHtml += " onmouseover=\"currentClassName=this.className;this.className='dsRowMouseOver';\" onmouseout=\"this.className=currentClassName;\">";
            // When ShowAssignOID is on, the number cell's title carries "assign,activity,process"
            // OIDs and a mouse-up handler.
            if (NewAssistant.ParseConfigBoolean("ShowAssignOID", false))
            {
                traceHtml += string.Format(tdTitleCopySuffix, classNameSuffix, string.Format("{0},{1},{2}", trcEty.AssignOID, trcEty.ActivityOID, procOID), k + 1);
            }
            else
            {
                traceHtml += string.Format(tdCommNowrapSuffix, classNameSuffix, k + 1);
            }
            if (bizDefOID > 0)
                traceHtml += string.Format(tdViewActInfoSuffix, classNameSuffix, trcEty.ActivityOID, NewAssistant.ReplaceForInnerText(trcEty.ActivityName));

            // Computed per row, since the answer depends on the source and on this entry's
            // performer, consigner and assignment.
            bool canView = canViewWorkItemDetail(comm, ref dr, trcEty);

            string formerUserMsg = "";
            if (trcEty.FormerUserOID > 0)
                formerUserMsg = string.Format(tdViewActInfoSuffix4, trcEty.AssignOID);
            // Four renderings follow: a link with or without the delegation tooltip, or plain text
            // with or without the tooltip.
            if (canView)
            {
                if (trcEty.ConsignerOID > 0)
                    traceHtml += string.Format(tdViewActInfoSuffix3, classNameSuffix
                       , NewAssistant.ReplaceForInnerText(wkTrc.consignText)
                       , trcEty.AssignOID, NewAssistant.ReplaceForInnerText(wkTrc.userName), formerUserMsg, Request.QueryString["insui"] == "1" ? "1" : "0");
                else
                    traceHtml += string.Format(tdViewActInfoSuffix1, classNameSuffix, trcEty.AssignOID
                        , NewAssistant.ReplaceForInnerText(wkTrc.userName), formerUserMsg, Request.QueryString["insui"] == "1" ? "1" : "0");
            }
            else if (trcEty.ConsignerOID > 0)
                traceHtml += string.Format(tdViewActInfoSuffix2, classNameSuffix
                    , NewAssistant.ReplaceForInnerText(wkTrc.consignText)
                    , NewAssistant.ReplaceForInnerText(wkTrc.userName), formerUserMsg);
            else
                traceHtml += string.Format(tdCommNowrapSuffix, classNameSuffix, NewAssistant.ReplaceForInnerText(wkTrc.userName) + formerUserMsg);
            traceHtml += string.Format(tdCommNowrapSuffix, classNameSuffix, NewAssistant.ReplaceForInnerText(wkTrc.postName));
            traceHtml += string.Format(tdCommNowrapSuffix, classNameSuffix, NewAssistant.ReplaceForInnerText(wkTrc.postDeptName));

            traceHtml += string.Format(tdCommSuffix, classNameSuffix, trcEty.EnterTime.ToString("yyyy-MM-dd HH:mm:ss"));
            // A LeaveTime of MinValue marks an entry that has not left yet, and its cell is left
            // blank.
            traceHtml += string.Format(tdCommSuffix, classNameSuffix, trcEty.LeaveTime == DateTime.MinValue ? "&nbsp;" : trcEty.LeaveTime.ToString("yyyy-MM-dd HH:mm:ss"));

            // The limit becomes editable only for a running process from one of the listed
            // sources, on a running or suspended activity with an open assignment, when the
            // process has a BizOID or free limits are enabled, and when the user holds the right.
            bool canModifyLmtDt = (uisource == "bktimes" || uisource == "biztree" || uisource == "qksearch"
                    || uisource == "delays" || uisource == "wksearch" || uisource == "flowwk"
                    || uisource == "wkmonitor")
                && procItem != null
                && (procItem.BizOID > 0 || cfg.FreeTimeLimitEnabled)
                && procItem.State == ProcessState.Running
                && (trcEty.ActState == ActivityState.Running || trcEty.ActState == ActivityState.Suspended)
                && (trcEty.State == AssignmentState.Created || trcEty.State == AssignmentState.Executing || trcEty.State == AssignmentState.Accepted)
                && NewAssistant.IsCurrentUserCanModifyLimitDate;
            // Overdue styling applies only to activities that are still running or suspended.
            // Finished delays show only in the delay column.
            bool isDelayed = trcEty.IsDelayed(procState)
                    && (trcEty.ActState == ActivityState.Running || trcEty.ActState == ActivityState.Suspended);
            // A LimitDate of MinValue means no limit and shows "不限".
            string limitDtTxt = "不限";
            if (trcEty.LimitDate != DateTime.MinValue)
                limitDtTxt = trcEty.LimitDate.ToString(cfg.TimeLimitUIFormat);
            if (canModifyLmtDt)
            {
                if (isDelayed)
                {
                    traceHtml += string.Format(tdExpiredLmtDtSuffix, classNameSuffix, trcEty.AssignOID, limitDtTxt);
                }
                else
                {
                    traceHtml += string.Format(tdLmtDtModifySuffix, classNameSuffix, trcEty.AssignOID, limitDtTxt);
                }
            }
            else
            {
                // Aborted or cancelled entries that have a limit show an empty cell, with the
                // limit kept only in the tooltip.
                if (trcEty.LimitDate != DateTime.MinValue
                    && (trcEty.ActState == ActivityState.Aborted
                        || trcEty.State == AssignmentState.Cancelled))
                {
                    traceHtml += string.Format(tdTitleSuffix, classNameSuffix, limitDtTxt, "&nbsp;");
                }
                else
                {
                    if (isDelayed)
                    {
                        traceHtml += string.Format(tdOverdueLmtDtSuffix, classNameSuffix, limitDtTxt);
                    }
                    else
                    {
                        traceHtml += string.Format(tdCommSuffix, classNameSuffix, limitDtTxt);
                    }
                }
            }

            if (showDelaySum)
                traceHtml += string.Format(tdOverdueLmtDtSuffix, classNameSuffix, (wkTrc.delayedMinutesText == "" ? "&nbsp;" : wkTrc.delayedMinutesText));

            // Appending "" guards against a null reason. The visible text is cut by
            // CutStringByByteLen with a limit of 20, and the hidden textarea keeps the full
            // reason.
            string delayReasonText = trcEty.DelayReason + "";
            delayReasonText = delayReasonText.Trim();
            if (delayReasonText == "")
            {
                traceHtml += string.Format(tdCommSuffix, classNameSuffix, "&nbsp;");
            }
            else
            {
                temp = BaseHelper.CutStringByByteLen(delayReasonText, 20, 0, "…");
                traceHtml += string.Format(tdDrSuffix, classNameSuffix, trcEty.AssignOID,
                    NewAssistant.ReplaceForInnerText(temp), string.Format(hdtxtDrSuffix, trcEty.AssignOID, NewAssistant.ReplaceForInnerText(delayReasonText)));
            }

            // 如果是中途取消的 后面呼出的是取消的信息 为了明细查看框能显示撤销之前的办理状态情况
            if (trcEty.ActState == ActivityState.Aborted && trcEty.CancelUserOID > 0)
            {
                traceHtml += string.Format(tdActCancelSuffix, classNameSuffix, trcEty.AssignOID, NewAssistant.ReplaceForInnerText(wkTrc.stateText));
            }
            else if (wkTrc.stateTipMore != "")
            {
                traceHtml += string.Format(tdToUsersSuffix, classNameSuffix, NewAssistant.GetHtmlTitleAttrValString(wkTrc.stateTipMore, false), trcEty.AssignOID,
                    HandlerBll.GetAssignStateString2(trcEty.State), NewAssistant.ReplaceForInnerText(wkTrc.stateText), string.Format(hdtxtToUsersSuffix, trcEty.AssignOID, NewAssistant.ReplaceForInnerText(wkTrc.stateTip)));
            }
            else
                traceHtml += string.Format(tdTitleNowrapSuffix, classNameSuffix, NewAssistant.GetHtmlTitleAttrValString(wkTrc.stateTip, false), NewAssistant.ReplaceForInnerText(wkTrc.stateText));

            // Same pattern as the delay reason, but cut with a limit of 60.
            string opinionText = wkTrc.opinionText + "";
            opinionText = opinionText.Trim();
            if (opinionText == "")
            {
                traceHtml += string.Format(tdCommSuffix, classNameSuffix, "&nbsp;");
            }
            else
            {
                temp = BaseHelper.CutStringByByteLen(opinionText, 60, 0, "…");
                traceHtml += string.Format(tdOpSuffix, classNameSuffix, trcEty.AssignOID,
                    NewAssistant.ReplaceForInnerText(temp), string.Format(hdtxtOpSuffix, trcEty.AssignOID, NewAssistant.ReplaceForInnerText(opinionText)));
            }

            // showOper already requires a running procItem, so it is non-null here and the inner
            // state check always passes.
            if (showOper)
            {
                temp = "";
                if (procItem.State == ProcessState.Running)
                {
                    if (trcEty.ActState == ActivityState.Running || trcEty.ActState == ActivityState.Suspended)
                    {
                        // 环节可以被督办 : 当环节为执行中，并且当前用户不是处理人、并且当前用户具有该用户的督办权限时。
                        if (trcEty.State == AssignmentState.Created || trcEty.State == AssignmentState.Executing || trcEty.State == AssignmentState.Accepted)
                        {
                            // The supervise link is offered only for other users' open
                            // assignments. The name is JavaScript-encoded, "%" is escaped as
                            // "%25", and the result is attribute-encoded for the href.
                            if (trcEty.PerformerOID != NewAssistant.CurrentUserOID)
                            {
                                temp += string.Format("<a href=\"javascript:onduban({0}, '{1}', {2});\"><img src=\"../Images/CurWork/DuBan.gif\" border=\"0\" style=\"cursor: hand;\" /></a>", trcEty.PerformerOID, HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(wkTrc.userName).Replace("%", "%25")), trcEty.AssignOID);
                            }
                        }
                    }
                }

                // 取消中途环节只能取消运行中的环节
                if (NewAssistant.ParseConfigBoolean("EnableActivityCancel", false))
                {
                    if (procItem.State == ProcessState.Running && trcEty.ActState == ActivityState.Running)
                    {
                        if (runningActs.Count > 1 || (runningActs.Count == 1 && trcEty.ActivityType == ActivityType.Joint && trcEty.OtherPerformers.Count > 0))
                        {
                            if (trcEty.State == AssignmentState.Executing || trcEty.State == AssignmentState.Accepted)
                            {
                                // 单个环节是会签的需要所有的人都是执行中或已签收才能显示取消链接
                                bool isCancelAllow = false;

                                // Monitor pages use the monitor flag alone. Elsewhere the
                                // initiator flag applies to the initiator and the performer flag
                                // applies to everyone else.
                                if (uisource == "wkmonitor")
                                {
                                    isCancelAllow = cfg.AllowMonitorCancelProcess;
                                }
                                else
                                {
                                    isCancelAllow = (cfg.AllowInitiatorCancelProcess && procItem.InitiatorOID == NewAssistant.CurrentUserOID)
                                                        || (cfg.AllowPerformerCancelProcess && procItem.InitiatorOID != NewAssistant.CurrentUserOID);
                                }

                                if (isCancelAllow)
                                {
                                    // For a joint activity, every other performer must also be
                                    // executing or accepted. One performer in any other state
                                    // hides the link.
                                    foreach (Performer o in trcEty.OtherPerformers)
                                    {
                                        if (o.Action != AssignmentState.Executing && o.Action != AssignmentState.Accepted)
                                        {
                                            isCancelAllow = false;
                                            break;
                                        }
                                    }
                                }

                                if (isCancelAllow)
                                {
                                    // The arguments are AssignOID, the total performer count
                                    // (others plus this one), and the number of "\r\n" pairs in
                                    // ActivityName. For example "A\r\nB" has length 4 and length 2
                                    // after removal, so (4 - 2) / 2 = 1.
                                    temp += string.Format("<a href=\"javascript:oncancelact({0}, {1}, {2});\"><img src=\"../Images/CurWork/QuXiao.gif\" border=\"0\" style=\"cursor: hand;\" /></a>", trcEty.AssignOID
                                        , trcEty.OtherPerformers.Count + 1, (trcEty.ActivityName.Length - trcEty.ActivityName.Replace("\r\n", "").Length) / 2);
                                }
                            }
                        }
                    }
                }

                // "&nbsp;" keeps the operation cell from collapsing when no link applies.
                traceHtml += string.Format(tdCommSuffix, classNameSuffix, temp == "" ? "&nbsp;" : temp);
            }

            traceHtml += "</tr>";
        }
        traceHtml += "</table>";
    }

    /// <summary>
    /// Decides from uisource whether the performer name links to the assignment details. Most
    /// sources return directly. Only "wkitem" in work-item mode, for an assignment other than the
    /// page's own, falls through to the checks after the switch.
    /// </summary>
    private bool canViewWorkItemDetail(DbCommand comm, ref DbDataReader dr, TraceEntry traceEntry)
    {
        switch (uisource)
        {
            case "bktimes":
            case "biztree":
            case "qksearch":
            case "delays":// 滞留监督
                return true;
            case "wkitem":
                if (uitype == WkUIType.ByAssign)
                {
                    if (traceEntry.AssignOID == assignOID)
                        return false;
                    break;
                }
                return false;
            case "wksearch":
                // Search and delegation views allow details only when the current user is this
                // entry's performer or consigner, or initiated the loaded work item or process.
                if (traceEntry.PerformerOID != NewAssistant.CurrentUserOID
                    && traceEntry.ConsignerOID != NewAssistant.CurrentUserOID
                    && (wkItem == null || wkItem.InitiatorOID != NewAssistant.CurrentUserOID)
                    && (procItem == null || procItem.InitiatorOID != NewAssistant.CurrentUserOID))
                {
                    return false;
                }
                return true;
            case "consign":
                if (traceEntry.PerformerOID != NewAssistant.CurrentUserOID
                    && traceEntry.ConsignerOID != NewAssistant.CurrentUserOID
                    && (wkItem == null || wkItem.InitiatorOID != NewAssistant.CurrentUserOID)
                    && (procItem == null || procItem.InitiatorOID != NewAssistant.CurrentUserOID))
                {
                    return false;
                }
                return true;
            case "flowwk":
                return true;
            case "wkmonitor":
                return true;
            case "wkstatistic":
                return false;
            case "archive":
                // 归档的情况下 如果不是管理员就要看有没有归档环节查看权(可能员工的最大授权人是管理员)
                if (!NewAssistant.TopMostUserOIDs.Contains(NewAssistant.CurrentUserOID))
                {
                    return NewAssistant.IsCurrentUserHasRight("归档环节明细查看权");
                }
                return true;
            case "traceitem":
                return false;
            case "olddetialtrace":
                return false;
            default:
                return false;
        }

        // Reached only in work-item mode, so wkItem is non-null. Items with BizOID <= 0 are always
        // viewable.
        if (wkItem.BizOID > 0)
        {
            if (wkItem.InitiatorOID == NewAssistant.CurrentUserOID)
                return true;

            /// 旧数据查看
            if (NewAssistant.lastOldOID > 0 && wkItem.ProcessOID <= NewAssistant.lastOldOID)
                return true;

            // The reader is passed by ref so that Page_Load can close it. The log list is fetched
            // once and reused for every later row.
            if (assignLogs == null)
                assignLogs = this.hdbll.GetAssignLogs(comm, ref dr, wkItem.ProcessOID, assignOID);
            foreach (var item in assignLogs)
            {
                // Detail is allowed when some log records a move from this entry's assignment.
                if (item.FromAssignOID == traceEntry.AssignOID)
                    return true;
            }
            return false;
        }
        return true;
    }
}
