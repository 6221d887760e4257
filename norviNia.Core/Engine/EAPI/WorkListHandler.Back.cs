using System;
using System.Collections.Generic;
using System.Data;
using norviNia.Core.Meta;
using norviNia.Core.Meta.EAPI;
using norviNia.Core.Meta.Objects;

namespace norviNia.Core.Engine.EAPI
{
    public partial class WorkListHandler
    {
        // Send-back is allowed from a work item in progress whose activity permits it.
        private static void CheckCanBack(WorkItem wi)
        {
            CheckRunning(wi);
            if (wi.State != AssignmentState.签收未办)
            {
                throw new Exception(string.Format("工作【{0}】不在办理中，不能退回。", wi.Subject));
            }
            if (wi.CanNotBack)
            {
                throw new Exception(string.Format("环节【{0}】不允许退回。", wi.ActivityName));
            }
        }

        /// <summary>
        /// 退回工作项时可退回的环节：业务中已办理过、沿流向能到达当前环节的环节（同一环节取最近的一次），
        /// 处理人为在其中提交过的人；本工作直接由之呈送而来的环节 IsPrecedingActivity
        /// </summary>
        public ActionInstruction GetBackInstruction(long assignOID)
        {
            try
            {
                using (EngineSession s = Open(false))
                {
                    WorkItem wi = ReadWorkItem(s, assignOID, true, false, false);
                    CheckCanBack(wi);
                    if (wi.BizDefOID <= 0)
                    {
                        throw new Exception("自由流程的工作请按自由流程退回。");
                    }
                    ProcessDefinition def = ProcessDefinition.Load(s, wi.BizDefOID);
                    ActionInstruction action = new ActionInstruction();
                    foreach (DataRow r in s.Query("select oid, activityid from eng_activity where processoid = :p0 and state = :p1 and oid <> :p2 order by oid desc",
                        wi.ProcessOID, (int)ActivityState.Completed, wi.ActivityOID).Rows)
                    {
                        string id = r["activityid"].ToString();
                        if (action.ActivityInstructions.GetFirstByID(id) != null || !def.Activities.ContainsKey(id) || !def.CanReach(id, wi.ActivityID))
                        {
                            continue;
                        }
                        ActivityInstruction ai = ProcessDefinition.NewInstruction(def.Get(id));
                        ai.ActivityOID = EngineSession.L(r["oid"]);
                        AddSubmitters(s, ai, wi);
                        action.ActivityInstructions.Add(ai);
                    }
                    return action;
                }
            }
            catch (Exception ex)
            {
                _lastError = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// 自由流程的工作退回时可退回的环节：本工作由之而来的各工作项，逐级往前，每项一个环节
        /// </summary>
        public ActionInstruction GetFreeBackInstruction(long assignOID)
        {
            try
            {
                using (EngineSession s = Open(false))
                {
                    WorkItem wi = ReadWorkItem(s, assignOID, true, false, false);
                    CheckCanBack(wi);
                    ActionInstruction action = new ActionInstruction();
                    HashSet<long> seen = new HashSet<long>();
                    Queue<Performer> queue = new Queue<Performer>(wi.FromPerformers);
                    while (queue.Count > 0)
                    {
                        Performer p = queue.Dequeue();
                        if (!seen.Add(p.AssignOID) || p.UserOID == wi.PerformerOID && p.PostOID == wi.PerformerPostOID)
                        {
                            continue;
                        }
                        ActivityInstruction ai = new ActivityInstruction();
                        ai.ActivityID = p.ActivityID;
                        ai.ActivityName = p.ActivityName;
                        ai.ActivityType = ActivityType.Free;
                        ai.ActivityOID = s.Int64("select activityoid from eng_assignment where oid = :p0", p.AssignOID);
                        ai.IsPrecedingActivity = wi.FromPerformers.Exists(f => f.AssignOID == p.AssignOID);
                        ai.PerformerInstructions.Add(new PerformerInstruction(p.UserOID, p.PostOID, 0, 0));
                        action.ActivityInstructions.Add(ai);
                        foreach (Performer f in ReadWorkItem(s, p.AssignOID, true, false, false).FromPerformers)
                        {
                            queue.Enqueue(f);
                        }
                    }
                    if (action.ActivityInstructions.Count == 0)
                    {
                        throw new Exception("找不到可退回环节。");
                    }
                    return action;
                }
            }
            catch (Exception ex)
            {
                _lastError = ex.Message;
                return null;
            }
        }

        // The people who submitted the given earlier activity; whether the work item came straight from it.
        private static void AddSubmitters(EngineSession s, ActivityInstruction ai, WorkItem wi)
        {
            foreach (DataRow r in s.Query("select oid, performeroid, postoid from eng_assignment where activityoid = :p0 and state in (:p1, :p2) " +
                "and coalesce(isactionpassive, 0) = 0 order by oid", ai.ActivityOID, (int)AssignmentState.已转交, (int)AssignmentState.退回提交).Rows)
            {
                long user = EngineSession.L(r["performeroid"]), post = EngineSession.L(r["postoid"]);
                if (!ai.PerformerInstructions.Exists(p => p.PerformerOID == user && p.PerformerPostOID == post))
                {
                    ai.PerformerInstructions.Add(new PerformerInstruction(user, post, 0, 0));
                }
                ai.IsPrecedingActivity |= wi.FromPerformers.Exists(f => f.AssignOID == EngineSession.L(r["oid"]));
            }
        }

        /// <summary>
        /// 退回：在办的工作退回到所给的前面环节及其处理人（固定流程须是 GetBackInstruction 给出的环节）。本工作项记为退回提交，
        /// 同一环节其他未办完的工作项随之结束，环节离开；所给环节各建新的实例，处理人的工作待签收
        /// </summary>
        public bool Back(long assignOID, ActivityInstructionList activities, CopyFilesDelegate copyFiles)
        {
            return Run(s =>
            {
                WorkItem wi = ReadWorkItem(s, assignOID, true, false, false);
                CheckCanBack(wi);
                if (activities == null || activities.Count == 0)
                {
                    throw new Exception("没有指定要退回到的环节。");
                }
                ProcessDefinition def = wi.BizDefOID > 0 ? ProcessDefinition.Load(s, wi.BizDefOID) : null;
                foreach (ActivityInstruction ai in activities)
                {
                    if (ai.PerformerInstructions.Count == 0)
                    {
                        throw new Exception(string.Format("没有指定环节【{0}】的处理人。", ai.ActivityName));
                    }
                    bool passed = s.Int64("select count(*) from eng_activity where processoid = :p0 and activityid = :p1 and state = :p2 and oid <> :p3",
                        wi.ProcessOID, ai.ActivityID, (int)ActivityState.Completed, wi.ActivityOID) > 0;
                    if (!passed || def != null && (!def.Activities.ContainsKey(ai.ActivityID) || !def.CanReach(ai.ActivityID, wi.ActivityID)))
                    {
                        throw new Exception(string.Format("环节【{0}】不能退回到【{1}】。", wi.ActivityName, ai.ActivityName));
                    }
                }
                SetState(s, assignOID, AssignmentState.退回提交, true);
                s.Execute("update eng_assignment set state = :p0, leavetime = :p1, isactionpassive = 1 where activityoid = :p2 and oid <> :p3 and state in (1, 2, 3, 4)",
                    (int)AssignmentState.退回提交, DateTime.Now, wi.ActivityOID, assignOID);
                s.Execute("update eng_activity set state = :p0 where oid = :p1", (int)ActivityState.Completed, wi.ActivityOID);
                foreach (ActivityInstruction ai in activities)
                {
                    long actOID = EnterActivity(s, null, wi, ai);
                    if (copyFiles != null)
                    {
                        copyFiles(wi.ActivityOID, actOID);
                    }
                }
            });
        }
    }
}
