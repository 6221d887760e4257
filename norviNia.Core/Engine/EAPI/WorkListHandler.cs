using System;
using System.Collections.Generic;
using System.Data;
using norviNia.Core.Meta;
using norviNia.Core.Meta.EAPI;
using norviNia.Core.Meta.Objects;

namespace norviNia.Core.Engine.EAPI
{
    /// <summary>
    /// 把一个环节的附件带到另一个环节（提交、分发时由引擎调用）
    /// </summary>
    public delegate void CopyFilesDelegate(long fromActivityOID, long toActivityOID);

    /// <summary>
    /// 工作项的读取与办理：签收、拒签、提交、分发、改派。失败时返回 false/null，原因在 LastError 中
    /// </summary>
    public partial class WorkListHandler
    {
        /// <summary>
        /// Left null by the parameterless constructor, so every session then uses this program's
        /// own configuration.
        /// </summary>
        private readonly string _configFilePath;
        /// <summary>
        /// Holds only the latest failure; a later success does not clear it, so read it only right
        /// after a false or null result.
        /// </summary>
        private string _lastError = "";

        public WorkListHandler()
        {
        }

        /// <param name="configFilePath">数据库连接所在的配置文件（或连接串），null 时用本程序的配置</param>
        public WorkListHandler(string configFilePath)
        {
            _configFilePath = configFilePath;
        }

        public string LastError
        {
            get { return _lastError; }
        }

        /// <summary>
        /// Each call opens a new connection that the caller owns and must dispose; disposing also
        /// rolls back a transaction that was never committed.
        /// </summary>
        internal EngineSession Open(bool transactional)
        {
            return new EngineSession(_configFilePath, transactional);
        }

        // The flow (ENG_BUSINESS) a process belongs to: the one whose enabled version it runs, else one of the same name.
        internal const string BizOfProcess = "(select max(bz.oid) from eng_business bz where bz.definitionoid = p.definitionoid " +
            "or bz.name = (select d.name from eng_businessdefinition d where d.oid = p.definitionoid))";

        /// <summary>
        /// Reads the assignment, its activity, its process and its flow as one row. b.state and
        /// p.state need aliases because a.* already has a state column. The flow join is a left
        /// join, so a process with no matching ENG_BUSINESS row still returns its item, with
        /// bizoid, usesmpui and implevel null.
        /// </summary>
        private const string ItemSql =
            "select a.*, b.activityid, b.activityname, b.state as actstate, b.limitdate as actlimitdate, b.processoid, " +
            "b.canceluseroid, b.canceltime, b.cancelreason, " +
            "p.subject, p.state as procstate, p.importance, p.definitionoid, p.deptcatalogoid, p.archivescatalogoid, p.initiatoroid, " +
            "p.initiatorpostoid, p.starttime, p.limitdate as proclimitdate, p.secrecylevel, bz.oid as bizoid, bz.usesmpui, bz.implevel, " +
            "p.businesscharacter, p.workcontent, p.parentprocessoid " +
            "from eng_assignment a inner join eng_activity b on a.activityoid = b.oid inner join eng_process p on b.processoid = p.oid " +
            "left join eng_business bz on bz.oid = " + BizOfProcess + " where a.oid = :p0";

        /// <summary>
        /// 读取工作项；withFromPerformers 时带上发来（及分发来）的人，withOtherPerformers 时带上同环节的其他处理人，
        /// withToPerformers 时带上它提交或分发给的人。不存在时返回 null
        /// </summary>
        public WorkItem GetWorkItem(long assignOID, bool withFromPerformers, bool withOtherPerformers, bool withToPerformers)
        {
            // ReadWorkItem throws when the item is missing; that exception is caught here too, so
            // a missing item returns null with LastError set.
            try
            {
                using (EngineSession s = Open(false))
                {
                    return ReadWorkItem(s, assignOID, withFromPerformers, withOtherPerformers, withToPerformers);
                }
            }
            catch (Exception ex)
            {
                _lastError = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Throws when the assignment does not exist. The session may hold a transaction, and its
        /// reads then see that transaction's earlier writes.
        /// </summary>
        internal static WorkItem ReadWorkItem(EngineSession s, long assignOID, bool withFrom, bool withOther, bool withTo)
        {
            DataRow r = s.Row(ItemSql, assignOID);
            if (r == null)
            {
                throw new Exception(string.Format("工作项【{0}】不存在。", assignOID));
            }
            WorkItem wi = new WorkItem();
            wi.AssignOID = assignOID;
            // I, L and T turn null columns into 0 or DateTime.MinValue, so an absent OID reads as
            // 0 and an absent time as MinValue.
            wi.State = (AssignmentState)EngineSession.I(r["state"]);
            wi.PerformerOID = EngineSession.L(r["performeroid"]);
            wi.PerformerPostOID = EngineSession.L(r["postoid"]);
            wi.ConsignerOID = EngineSession.L(r["consigneroid"]);
            wi.ConsignerPostOID = EngineSession.L(r["consignerpostoid"]);
            wi.EnterTime = EngineSession.T(r["entertime"]);
            wi.LeaveTime = EngineSession.T(r["leavetime"]);
            wi.Opinion = r["signopinion"].ToString();
            wi.RejectReason = r["rejectreason"].ToString();
            wi.DelayReason = r["delayreason"].ToString();
            wi.FormerUserOID = EngineSession.L(r["formeruseroid"]);
            wi.FormerPostOID = EngineSession.L(r["formerpostoid"]);
            wi.ReassignReason = r["reassignreason"].ToString();
            wi.ReassignUserOID = EngineSession.L(r["reassignuseroid"]);
            wi.ReassignTime = EngineSession.T(r["reassigntime"]);
            wi.ActivityOID = EngineSession.L(r["activityoid"]);
            wi.ActivityID = r["activityid"].ToString();
            wi.ActivityName = r["activityname"].ToString();
            wi.ActState = (ActivityState)EngineSession.I(r["actstate"]);
            wi.ActivityLimitDate = EngineSession.T(r["actlimitdate"]);
            wi.CancelUserOID = EngineSession.L(r["canceluseroid"]);
            wi.CancelTime = EngineSession.T(r["canceltime"]);
            wi.CancelReason = r["cancelreason"].ToString();
            wi.ProcessOID = EngineSession.L(r["processoid"]);
            wi.Subject = r["subject"].ToString();
            wi.ProcState = (ProcessState)EngineSession.I(r["procstate"]);
            wi.Importance = (WorkImportance)EngineSession.I(r["importance"]);
            wi.BizDefOID = EngineSession.L(r["definitionoid"]);
            wi.BizOID = EngineSession.L(r["bizoid"]);
            wi.DeptCatalogOID = EngineSession.L(r["deptcatalogoid"]);
            wi.ArchivesCatalogOID = EngineSession.L(r["archivescatalogoid"]);
            wi.InitiatorOID = EngineSession.L(r["initiatoroid"]);
            wi.InitiatorPostOID = EngineSession.L(r["initiatorpostoid"]);
            wi.ProcessStartTime = EngineSession.T(r["starttime"]);
            wi.ProcessLimitDate = EngineSession.T(r["proclimitdate"]);
            wi.SecrecyLevel = (BusinessSecrecyLevel)EngineSession.I(r["secrecylevel"]);
            // A missing flow row gives a null usesmpui, which reads as 0 and so as not simplified.
            wi.UseSimplifiedUI = EngineSession.I(r["usesmpui"]) == 1;
            // Kept null rather than empty when there is no level, so callers can tell the two
            // cases apart.
            wi.ImpLevel = r["implevel"] == DBNull.Value ? null : r["implevel"].ToString();
            // MinValue means no limit, and such a process must never count as delayed.
            wi.IsProcessDelayed = wi.ProcessLimitDate != DateTime.MinValue && DateTime.Now > wi.ProcessLimitDate;
            wi.BizCharacter = (norviNia.Web.Business.CurWork.BusinessCharacter)EngineSession.I(r["businesscharacter"]);
            wi.TextContent = r["workcontent"].ToString();
            wi.ParentProcessOID = EngineSession.L(r["parentprocessoid"]);
            // With a definition, the item takes its shape from it. Get throws if the activity ID
            // is not in that definition, and the whole read then fails.
            if (wi.BizDefOID > 0)
            {
                ProcessDefinition def = ProcessDefinition.Load(s, wi.BizDefOID);
                ActivityDefinition a = def.Get(wi.ActivityID);
                wi.ActivityType = a.Type;
                wi.IsActivityFirst = a.IsFirst;
                wi.IsActivityLast = def.CanEnd(a.ID);
                wi.HasForwardActivity = def.Next(a.ID).Count > 0;
                wi.CanNotBack = a.CanNotBack;
                wi.CanNotReject = a.CanNotReject;
                wi.IsParallelPathOptional = a.IsParallelPathOptional;
                wi.MinParallelPaths = a.MinParallelPaths;
                wi.MaxParallelPaths = a.MaxParallelPaths;
                wi.IsParallelPathDynamic = a.IsParallelPathDynamic;
                wi.AttachUploadMode = a.AttachUploadMode;
                wi.AttachEditMode = a.AttachEditMode;
                wi.AttachDeleteMode = a.AttachDeleteMode;
            }
            else
            {
                // Without a definition the activity is free. It is first only when no assignlog
                // row leads into this assignment, and it may both end and go forward.
                wi.ActivityType = ActivityType.Free;
                wi.IsActivityFirst = s.Int64("select count(*) from eng_assignlog where assignoid = :p0", assignOID) == 0;
                wi.IsActivityLast = true;
                wi.HasForwardActivity = true;
            }
            if (withFrom)
            {
                foreach (DataRow f in s.Query("select f.*, b.activityid, b.activityname from eng_assignlog l inner join eng_assignment f on l.fromassignoid = f.oid " +
                    "inner join eng_activity b on f.activityoid = b.oid where l.assignoid = :p0 order by f.oid", assignOID).Rows)
                {
                    // Senders whose own assignment was reassigned (已改派) go to ReAssigners, not
                    // FromPerformers; Reject returns the work to one list or the other.
                    Performer p = ToPerformer(f);
                    (p.Action == AssignmentState.已改派 ? wi.ReAssigners : wi.FromPerformers).Add(p);
                }
            }
            if (withOther)
            {
                // Only deleted assignments are left out; rejected ones are still listed.
                foreach (DataRow o in s.Query("select o.*, b.activityid, b.activityname from eng_assignment o inner join eng_activity b on o.activityoid = b.oid " +
                    "where o.activityoid = :p0 and o.oid <> :p1 and o.state <> :p2 order by o.oid",
                    wi.ActivityOID, assignOID, (int)AssignmentState.已删除).Rows)
                {
                    wi.OtherPerformers.Add(ToPerformer(o));
                }
            }
            if (withTo)
            {
                // Recipients that were deleted or that refused (拒绝改派) are not counted among those
                // the item went to.
                foreach (DataRow t in s.Query("select t.*, b.activityid, b.activityname from eng_assignlog l inner join eng_assignment t on l.assignoid = t.oid " +
                    "inner join eng_activity b on t.activityoid = b.oid where l.fromassignoid = :p0 and t.state not in (:p1, :p2) order by t.oid",
                    assignOID, (int)AssignmentState.已删除, (int)AssignmentState.拒绝改派).Rows)
                {
                    wi.ToPerformers.Add(ToPerformer(t));
                }
            }
            return wi;
        }

        /// <summary>
        /// Besides the assignment columns, the row must carry activityid and activityname from the
        /// joined activity.
        /// </summary>
        private static Performer ToPerformer(DataRow r)
        {
            Performer p = new Performer();
            p.AssignOID = EngineSession.L(r["oid"]);
            p.UserOID = EngineSession.L(r["performeroid"]);
            p.PostOID = EngineSession.L(r["postoid"]);
            p.ConsignerOID = EngineSession.L(r["consigneroid"]);
            p.Action = (AssignmentState)EngineSession.I(r["state"]);
            p.Opinion = r["signopinion"].ToString();
            p.RejectReason = r["rejectreason"].ToString();
            p.IsActionPassive = EngineSession.I(r["isactionpassive"]) == 1;
            p.ActivityID = r["activityid"].ToString();
            p.ActivityName = r["activityname"].ToString();
            return p;
        }

        // Runs an action in a transaction; a failure rolls it back and leaves its reason in LastError.
        private bool Run(Action<EngineSession> action)
        {
            try
            {
                // Commit is the last step inside the using block. An exception before it leaves
                // the transaction open, so Dispose rolls back everything the action wrote.
                using (EngineSession s = Open(true))
                {
                    action(s);
                    s.Commit();
                }
                return true;
            }
            catch (Exception ex)
            {
                _lastError = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Both the process and this item's activity must be running. Inside Run the check uses
        /// data read in the same transaction as the writes that follow.
        /// </summary>
        private static void CheckRunning(WorkItem wi)
        {
            if (wi.ProcState != ProcessState.运行中)
            {
                throw new Exception("业务不在运行中，不能办理。");
            }
            if (wi.ActState != ActivityState.Running)
            {
                throw new Exception("该工作所在的环节已不在运行中。");
            }
        }

        /// <summary>
        /// When leave is false, leavetime is set to null rather than kept.
        /// </summary>
        private static void SetState(EngineSession s, long assignOID, AssignmentState state, bool leave)
        {
            s.Execute("update eng_assignment set state = :p0, leavetime = :p1 where oid = :p2",
                (int)state, leave ? (object)DateTime.Now : DBNull.Value, assignOID);
        }

        /// <summary>
        /// 签收：待签收的工作变为在办
        /// </summary>
        public bool Accept(long assignOID)
        {
            return Run(s =>
            {
                WorkItem wi = ReadWorkItem(s, assignOID, false, false, false);
                CheckRunning(wi);
                if (wi.State != AssignmentState.未签收)
                {
                    throw new Exception(string.Format("工作【{0}】不在待签收状态，不能签收。", wi.Subject));
                }
                // Only state and accepttime change; leavetime is left as it is.
                s.Execute("update eng_assignment set state = :p0, accepttime = :p1 where oid = :p2", (int)AssignmentState.签收未办, DateTime.Now, assignOID);
            });
        }

        /// <summary>
        /// 拒签：待签收的工作退给呈送人（toReassigner 时退给分发人），呈送人的工作恢复为在办（分发人的恢复为待签收）
        /// </summary>
        public bool Reject(long assignOID, string reason, bool toReassigner)
        {
            return Run(s =>
            {
                // The senders must be read, because they decide where the work goes back to.
                WorkItem wi = ReadWorkItem(s, assignOID, true, false, false);
                CheckRunning(wi);
                if (wi.State != AssignmentState.未签收)
                {
                    throw new Exception(string.Format("工作【{0}】不在待签收状态，不能拒签。", wi.Subject));
                }
                // The no-reject setting only blocks returning the work to senders; returning it to
                // reassigners is still allowed.
                if (wi.CanNotReject && !toReassigner)
                {
                    throw new Exception(string.Format("环节【{0}】不允许拒签。", wi.ActivityName));
                }
                PerformerList back = toReassigner ? wi.ReAssigners : wi.FromPerformers;
                // Fails before any write, so nothing changes when there is no one to return the
                // work to.
                if (back.Count == 0)
                {
                    throw new Exception(toReassigner ? "找不到分发人。" : "找不到呈送人。");
                }
                // Marked 拒绝改派, so the sender's ToPerformers no longer lists this item.
                s.Execute("update eng_assignment set state = :p0, leavetime = :p1, rejectreason = :p2 where oid = :p3",
                    (int)AssignmentState.拒绝改派, DateTime.Now, reason, assignOID);
                // The count runs in the same transaction, so it sees the update above. The
                // activity completes only when none of its assignments is left in state 1, 2, 3 or
                // 4.
                if (s.Int64("select count(*) from eng_assignment where activityoid = :p0 and state in (1, 2, 3, 4)", wi.ActivityOID) == 0)
                {
                    s.Execute("update eng_activity set state = :p0 where oid = :p1", (int)ActivityState.Completed, wi.ActivityOID);
                }
                // This step runs after the completion check. A sender in this same activity
                // therefore sets it back to running, and each sender's leavetime is cleared.
                foreach (Performer p in back)
                {
                    s.Execute("update eng_assignment set state = :p0, leavetime = null where oid = :p1",
                        (int)(toReassigner ? AssignmentState.未签收 : AssignmentState.签收未办), p.AssignOID);
                    s.Execute("update eng_activity set state = :p0 where oid = (select activityoid from eng_assignment where oid = :p1)",
                        (int)ActivityState.Running, p.AssignOID);
                }
            });
        }
    }
}
