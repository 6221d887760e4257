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
        /// <summary>
        /// 提交工作项时可去的环节及其参与者设置；定义指定了处理人（发起人、指定人员）的，处理人已填入。
        /// 汇聚环节带上业务中能到达它的其他运行中的环节
        /// </summary>
        public ActionInstruction GetSubmitInstruction(long assignOID)
        {
            try
            {
                using (EngineSession s = Open(false))
                {
                    WorkItem wi = ReadWorkItem(s, assignOID, false, false, false);
                    if (wi.BizDefOID <= 0)
                    {
                        throw new Exception("自由流程的工作没有定义的后续环节。");
                    }
                    ProcessDefinition def = ProcessDefinition.Load(s, wi.BizDefOID);
                    ActionInstruction action = def.GetSubmitInstruction(wi.ActivityID);
                    // Other running activities, read once and reused for every join target.
                    DataTable running = s.Query("select oid, activityid, activityname from eng_activity where processoid = :p0 and state = :p1 and oid <> :p2",
                        wi.ProcessOID, (int)ActivityState.Running, wi.ActivityOID);
                    foreach (ActivityInstruction ai in action.ActivityInstructions)
                    {
                        SetDefinedPerformers(s, ai, wi);
                        if (def.Get(ai.ActivityID).IsJoin)
                        {
                            // True if any other activity is running, even one that cannot reach
                            // this join.
                            ai.HasSomeActivityRunning = running.Rows.Count > 0;
                            // The latest instance of the join still waiting in 初始化, which
                            // EnterActivity would reuse.
                            ai.ActivityOID = s.Int64("select max(oid) from eng_activity where processoid = :p0 and activityid = :p1 and state = :p2",
                                wi.ProcessOID, ai.ActivityID, (int)ActivityState.初始化);
                            List<string> others = new List<string>();
                            foreach (DataRow r in running.Rows)
                            {
                                // Names only the running activities that can still reach the join.
                                if (def.CanReach(r["activityid"].ToString(), ai.ActivityID))
                                {
                                    others.Add(r["activityname"].ToString());
                                }
                            }
                            ai.OtherActsCanReachThisAct = others.ToArray();
                        }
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

        // The performers a definition names itself: the initiator, or the given users on their first posts.
        private static void SetDefinedPerformers(EngineSession s, ActivityInstruction ai, WorkItem wi)
        {
            // Other participant types leave the instruction untouched for the caller to fill.
            switch (ai.ActivityParticipantSettings.ParticipantType)
            {
                case ParticipantType.Initiator:
                    ai.PerformerInstructions.Add(new PerformerInstruction(wi.InitiatorOID, wi.InitiatorPostOID, 0, 0));
                    ai.IsCustomizedPerformers = true;
                    break;
                case ParticipantType.Performers:
                    foreach (long user in ai.ActivityParticipantSettings.AdditionalData)
                    {
                        // Takes the post with the lowest priority value, with ties going to the
                        // lowest OID. A user with no post is skipped silently.
                        long post = s.Int64("select postoid from eng_userpost where useroid = :p0 order by priority, postoid limit 1", user);
                        if (post > 0) ai.PerformerInstructions.Add(new PerformerInstruction(user, post, 0, 0));
                    }
                    // Marked customized even if no user had a post and the list ended up empty.
                    ai.IsCustomizedPerformers = true;
                    break;
            }
        }

        /// <summary>
        /// 提交工作项（在办的或拟办的）到所给的环节及处理人。会签环节等其余处理人都提交后才进入后续环节；
        /// 汇聚环节在别的运行中的环节还能到达它时，其工作项先建为初始化状态，最后一条分支到达时才开始
        /// </summary>
        public bool Submit(long assignOID, ActivityInstructionList activities, CopyFilesDelegate copyFiles)
        {
            return Run(s =>
            {
                WorkItem wi = ReadWorkItem(s, assignOID, false, false, false);
                CheckRunning(wi);
                // Only accepted work or a draft can be submitted.
                if (wi.State != AssignmentState.签收未办 && wi.State != AssignmentState.拟办)
                {
                    throw new Exception(string.Format("工作【{0}】不在办理中，不能提交。", wi.Subject));
                }
                if (activities == null || activities.Count == 0)
                {
                    throw new Exception("没有指定要提交到的环节。");
                }
                ProcessDefinition def = wi.BizDefOID > 0 ? ProcessDefinition.Load(s, wi.BizDefOID) : null;
                if (def != null)
                {
                    // Targets must be direct successors of the current activity. More than one is
                    // allowed only from a split.
                    List<string> next = def.Next(wi.ActivityID);
                    foreach (ActivityInstruction ai in activities)
                    {
                        if (!next.Contains(ai.ActivityID))
                        {
                            throw new Exception(string.Format("环节【{0}】不能提交到【{1}】。", wi.ActivityName, ai.ActivityName));
                        }
                    }
                    if (activities.Count > 1 && !def.Get(wi.ActivityID).IsSplit)
                    {
                        throw new Exception(string.Format("环节【{0}】只能提交到一个环节。", wi.ActivityName));
                    }
                }
                // Every target is checked for performers before anything is written.
                foreach (ActivityInstruction ai in activities)
                {
                    if (ai.PerformerInstructions.Count == 0)
                    {
                        throw new Exception(string.Format("没有指定环节【{0}】的处理人。", ai.ActivityName));
                    }
                }
                SetState(s, assignOID, AssignmentState.已转交, true);
                // Other items of the activity still pending, accepted or suspended (1, 2, 3) mean
                // a countersign is open. The lambda returns, Run still commits this item's state,
                // and nothing further happens. Only the last submitter's instructions create the
                // next activities.
                if (s.Int64("select count(*) from eng_assignment where activityoid = :p0 and state in (1, 2, 3)", wi.ActivityOID) > 0)
                {
                    return;
                }
                // Completed before EnterActivity runs, so a join does not count the sending
                // activity as still running.
                s.Execute("update eng_activity set state = :p0 where oid = :p1", (int)ActivityState.Completed, wi.ActivityOID);
                // Free-process ids are numbered from the count of activity rows. With 3 rows, the
                // targets become A4, A5, and so on.
                long n = s.Int64("select count(*) from eng_activity where processoid = :p0", wi.ProcessOID);
                foreach (ActivityInstruction ai in activities)
                {
                    if (def == null)
                    {
                        ai.ActivityID = "A" + (++n);
                        // A free target without a name is called 办理.
                        ai.ActivityName = string.IsNullOrEmpty(ai.ActivityName) ? "办理" : ai.ActivityName;
                    }
                    long actOID = EnterActivity(s, def, wi, ai);
                    if (copyFiles != null)
                    {
                        copyFiles(wi.ActivityOID, actOID);
                    }
                }
            });
        }

        // Creates (or, for a join, reuses) the activity an instruction goes to and the work items of its
        // performers; returns the activity's OID.
        private static long EnterActivity(EngineSession s, ProcessDefinition def, WorkItem from, ActivityInstruction ai)
        {
            bool wait = false;
            long actOID = 0;
            // Only a join in a defined process can wait. Everything else starts at once.
            if (def != null && def.Get(ai.ActivityID).IsJoin)
            {
                foreach (DataRow r in s.Query("select activityid from eng_activity where processoid = :p0 and state = :p1",
                    from.ProcessOID, (int)ActivityState.Running).Rows)
                {
                    // Waits while any running activity can still reach the join.
                    wait |= def.CanReach(r["activityid"].ToString(), ai.ActivityID);
                }
                // Reuses the newest instance of the join that is still waiting, so all branches
                // land in one activity.
                actOID = s.Int64("select max(oid) from eng_activity where processoid = :p0 and activityid = :p1 and state = :p2",
                    from.ProcessOID, ai.ActivityID, (int)ActivityState.初始化);
            }
            // An explicit LimitDate wins. Otherwise the limit is computed from the activity's
            // time-limit settings, counting work days and hours if these are set.
            DateTime limit = ai.LimitDate;
            if (limit == DateTime.MinValue && ai.ActTimeLimitSetting.HasTimeLimit)
            {
                limit = PublicAssistant.GetDateTimeAfterDuration(DateTime.Now, ai.ActTimeLimitSetting.tmLengthTotalSeconds,
                    ai.ActTimeLimitSetting.considerWorkDaySettings, ai.ActTimeLimitSetting.considerWorkTimeSettings, PublicAssistant.getWorkTimeSettings());
            }
            if (actOID == 0)
            {
                actOID = s.NewOID("ENG_ACTIVITY");
                s.Execute("insert into eng_activity (oid, activityid, activityname, limitdate, processoid, state) values (:p0, :p1, :p2, :p3, :p4, :p5)",
                    actOID, ai.ActivityID, ai.ActivityName, EngineSession.DbDate(limit), from.ProcessOID,
                    (int)(wait ? ActivityState.初始化 : ActivityState.Running));
                // A new activity takes the forms of the activity it was sent from.
                CopyActivityForms(s, from.ActivityOID, actOID);
            }
            else if (!wait)
            {
                // The last branch has arrived. The waiting instance starts, and its initialized
                // items become unaccepted with a fresh entry time.
                s.Execute("update eng_activity set state = :p0 where oid = :p1", (int)ActivityState.Running, actOID);
                s.Execute("update eng_assignment set state = :p0, entertime = :p1 where activityoid = :p2 and state = :p3",
                    (int)AssignmentState.未签收, DateTime.Now, actOID, (int)AssignmentState.初始化);
            }
            foreach (PerformerInstruction pi in ai.PerformerInstructions)
            {
                // Added after the promotion above, so this branch's performers get the matching
                // state directly.
                NewAssignment(s, actOID, pi.PerformerOID, pi.PerformerPostOID, wait ? AssignmentState.初始化 : AssignmentState.未签收, from);
            }
            return actOID;
        }

        internal static long NewAssignment(EngineSession s, long actOID, long userOID, long postOID, AssignmentState state, WorkItem from)
        {
            long oid = s.NewOID("ENG_ASSIGNMENT");
            // Work sent to a post its user has delegated (a confirmed FRM_CONSIGNREG) is the trustee's, with the user as consigner.
            long trustee = from == null ? 0 : s.Int64("select max(replaceuseroid) from frm_consignreg where state = 1 and useroid = :p0 and userpostoid = :p1", userOID, postOID);
            // When delegated, the trustee becomes the performer and the original user and post go
            // to the consigner columns. With from null, the sender columns are null. If several
            // registrations match, max picks the highest trustee OID.
            s.Execute("insert into eng_assignment (oid, activityoid, performeroid, postoid, entertime, state, fromuseroid, frompostoid, isactionpassive, consigneroid, consignerpostoid) " +
                "values (:p0, :p1, :p2, :p3, :p4, :p5, :p6, :p7, 0, :p8, :p9)",
                oid, actOID, trustee > 0 ? trustee : userOID, postOID, DateTime.Now, (int)state, from == null ? (object)null : from.PerformerOID, from == null ? (object)null : from.PerformerPostOID,
                trustee > 0 ? (object)userOID : null, trustee > 0 ? (object)postOID : null);
            if (from != null)
            {
                // Links the new item to the one that sent it. No row is written for the first item
                // of a process.
                s.Execute("insert into eng_assignlog (assignoid, fromassignoid) values (:p0, :p1)", oid, from.AssignOID);
            }
            return oid;
        }

        /// <summary>
        /// 分发：把待签收或在办的工作交给所给的人在同一环节办理，本工作项记为已改派
        /// </summary>
        public bool Reassign(long assignOID, PerformerInstructionList performers, CopyFilesDelegate copyFiles)
        {
            return Run(s =>
            {
                WorkItem wi = ReadWorkItem(s, assignOID, false, false, false);
                CheckRunning(wi);
                // Only pending or accepted items can be reassigned.
                if (wi.State != AssignmentState.未签收 && wi.State != AssignmentState.签收未办)
                {
                    throw new Exception(string.Format("工作【{0}】不在待签收或办理中，不能分发。", wi.Subject));
                }
                if (performers == null || performers.Count == 0)
                {
                    throw new Exception("没有选取用户。");
                }
                // The new items stay in the same activity and pass wi as sender, so delegation and
                // the send log apply as they do on submit.
                SetState(s, assignOID, AssignmentState.已改派, true);
                foreach (PerformerInstruction pi in performers)
                {
                    NewAssignment(s, wi.ActivityOID, pi.PerformerOID, pi.PerformerPostOID, AssignmentState.未签收, wi);
                }
            });
        }

        /// <summary>
        /// 改派：把未办完的工作项改由另一用户（岗位）办理，记下原处理人、改派人、时间与原因。成功返回 null，否则返回原因
        /// </summary>
        public string ReassignWork(long assignOID, long toUserOID, long toPostOID, long byUserOID, string reason)
        {
            bool ok = Run(s =>
            {
                WorkItem wi = ReadWorkItem(s, assignOID, false, false, false);
                CheckRunning(wi);
                // Suspended work (挂起未办) may also be reassigned.
                if (wi.State != AssignmentState.未签收 && wi.State != AssignmentState.签收未办 && wi.State != AssignmentState.挂起未办)
                {
                    throw new Exception(string.Format("工作【{0}】已办理完毕，不能改派。", wi.Subject));
                }
                // The same user on another post is allowed.
                if (wi.PerformerOID == toUserOID && wi.PerformerPostOID == toPostOID)
                {
                    throw new Exception("改派的对象就是当前的处理人。");
                }
                // SQL evaluates the right-hand sides before assigning, so formeruseroid and
                // formerpostoid receive the old performer and post. edituseroid is cleared.
                s.Execute("update eng_assignment set formeruseroid = performeroid, formerpostoid = postoid, performeroid = :p0, postoid = :p1, " +
                    "reassignuseroid = :p2, reassigntime = :p3, reassignreason = :p4, edituseroid = null where oid = :p5",
                    toUserOID, toPostOID, byUserOID, DateTime.Now, reason, assignOID);
            });
            // Unlike the other methods, success returns null and failure returns the message.
            return ok ? null : _lastError;
        }

        /// <summary>
        /// 收回：已提交（reassigned 时为已分发）而接收人都还未签收的工作，接收人的工作项删除，本工作项恢复为在办（分发的恢复为待签收）
        /// </summary>
        public bool TakeBack(long assignOID, bool reassigned)
        {
            return Run(s =>
            {
                WorkItem wi = ReadWorkItem(s, assignOID, false, false, true);
                if (wi.ProcState != ProcessState.运行中)
                {
                    throw new Exception("业务不在运行中，不能收回。");
                }
                // The item's state must match the kind of send being taken back, and there must be
                // recipients.
                if (wi.State != (reassigned ? AssignmentState.已改派 : AssignmentState.已转交) || wi.ToPerformers.Count == 0)
                {
                    throw new Exception(string.Format("工作【{0}】不能收回。", wi.Subject));
                }
                // Every recipient is checked first, so nothing is deleted if one has already
                // accepted.
                foreach (Performer p in wi.ToPerformers)
                {
                    if (p.Action != AssignmentState.未签收 && p.Action != AssignmentState.初始化)
                    {
                        throw new Exception(string.Format("工作【{0}】已被接收人签收，不能收回。", wi.Subject));
                    }
                }
                foreach (Performer p in wi.ToPerformers)
                {
                    s.Execute("update eng_assignment set state = :p0, leavetime = :p1 where oid = :p2", (int)AssignmentState.已删除, DateTime.Now, p.AssignOID);
                    // Deletes the recipient's activity only if it is not the sender's own (as with
                    // a reassign) and no open items (states 1–4) remain. This item has already
                    // been marked deleted by then.
                    s.Execute("update eng_activity set state = :p0 where oid = (select activityoid from eng_assignment where oid = :p1) and oid <> :p2 " +
                        "and not exists (select 1 from eng_assignment a where a.activityoid = eng_activity.oid and a.state in (1, 2, 3, 4))",
                        (int)ActivityState.已删除, p.AssignOID, wi.ActivityOID);
                }
                // A reassign returns to pending (未签收) and a submit returns to accepted (签收未办).
                // leavetime is cleared.
                s.Execute("update eng_assignment set state = :p0, leavetime = null where oid = :p1",
                    (int)(reassigned ? AssignmentState.未签收 : AssignmentState.签收未办), assignOID);
                // Reopens the sender's activity, which Submit had completed.
                s.Execute("update eng_activity set state = :p0 where oid = :p1", (int)ActivityState.Running, wi.ActivityOID);
            });
        }

        /// <summary>
        /// 提交后，提交给提交人自己的工作自动签收；返回签收的说明，没有时为 null
        /// </summary>
        public string AutoAcceptOwnWork(long assignOID)
        {
            string msg = null;
            bool ok = Run(s =>
            {
                WorkItem wi = ReadWorkItem(s, assignOID, false, false, true);
                foreach (Performer p in wi.ToPerformers)
                {
                    // Matches on the user only, not the post.
                    if (p.UserOID == wi.PerformerOID && p.Action == AssignmentState.未签收)
                    {
                        SetState(s, p.AssignOID, AssignmentState.签收未办, false);
                        msg = string.Format("提交给自己的工作【{0}】已自动签收。", wi.Subject);
                    }
                }
            });
            // Returns null when nothing was accepted. On failure, the error message comes back in
            // the same string.
            return ok ? msg : _lastError;
        }
    }
}
