using System;
using System.Collections.Generic;
using System.Data;
using norviNia.Core.Meta;
using norviNia.Core.Meta.Objects;

namespace norviNia.Core.Engine.EAPI
{
    public partial class ProcessController
    {
        // The process and (cascade) its downstream processes that are in the given state.
        private static List<long> ProcessAndChildren(EngineSession s, long procOID, bool cascade, ProcessState state)
        {
            // Breadth-first walk down parentprocessoid links.
            List<long> oids = new List<long>();
            Queue<long> queue = new Queue<long>();
            queue.Enqueue(procOID);
            while (queue.Count > 0)
            {
                long oid = queue.Dequeue();
                if (oids.Contains(oid)) continue;
                // The start process is always included without a state check, so callers check its
                // state with StateOf first.
                if (oid == procOID || s.Int64("select count(*) from eng_process where oid = :p0 and state = :p1", oid, (int)state) > 0)
                {
                    oids.Add(oid);
                }
                // Without cascade, only the start process is returned.
                if (!cascade) break;
                // Children are walked even when their parent is not in the state. A running
                // grandchild under a finished child is still collected.
                foreach (DataRow r in s.Query("select oid from eng_process where parentprocessoid = :p0", oid).Rows)
                {
                    queue.Enqueue(EngineSession.L(r["oid"]));
                }
            }
            return oids;
        }

        private static ProcessState StateOf(EngineSession s, long procOID)
        {
            DataRow r = s.Row("select state from eng_process where oid = :p0", procOID);
            if (r == null)
            {
                throw new Exception(string.Format("业务【{0}】不存在。", procOID));
            }
            return (ProcessState)EngineSession.I(r["state"]);
        }

        /// <summary>
        /// 暂停运行中的业务（cascade 时连同其运行中的下游流程），记下暂停人、时间与原因；暂停期间其工作不能办理。返回暂停了的业务
        /// </summary>
        public List<long> Suspend(long procOID, long userOID, string reason, bool cascade)
        {
            List<long> done = null;
            bool ok = Run(s =>
            {
                if (StateOf(s, procOID) != ProcessState.运行中)
                {
                    throw new Exception("业务不在运行中，不能暂停。");
                }
                // Only running processes are touched. Already suspended descendants keep their own
                // suspend user, time and reason.
                done = ProcessAndChildren(s, procOID, cascade, ProcessState.运行中);
                foreach (long oid in done)
                {
                    s.Execute("update eng_process set state = :p0, suspenduseroid = :p1, suspendtime = :p2, suspendmsg = :p3 where oid = :p4",
                        (int)ProcessState.Suspended, userOID, DateTime.Now, reason, oid);
                }
            });
            // When Run reports failure the result is null, even if done was filled.
            return ok ? done : null;
        }

        /// <summary>
        /// 恢复暂停的业务（cascade 时连同其暂停的下游流程）。时限按 resetMode 处理：0 不变，1 业务及运行中环节的时限顺延暂停的时长，
        /// 2 只顺延已超过的时限，3 运行中环节的时限按定义自现在起重新计算。返回恢复了的业务
        /// </summary>
        public List<long> Resume(long procOID, long userOID, string reason, int resetMode, bool cascade)
        {
            List<long> done = null;
            bool ok = Run(s =>
            {
                if (StateOf(s, procOID) != ProcessState.Suspended)
                {
                    throw new Exception("业务不在暂停状态，不能恢复。");
                }
                done = ProcessAndChildren(s, procOID, cascade, ProcessState.Suspended);
                foreach (long oid in done)
                {
                    // suspendtime must be read before the final update below clears it.
                    DataRow p = s.Row("select suspendtime, definitionoid from eng_process where oid = :p0", oid);
                    // Without a recorded suspendtime the pause counts as zero, so modes 1 and 2
                    // leave the limits unchanged.
                    TimeSpan paused = DateTime.Now - (p["suspendtime"] == DBNull.Value ? DateTime.Now : EngineSession.T(p["suspendtime"]));
                    if (resetMode == 1 || resetMode == 2)
                    {
                        // Example: suspended at 10:00 and resumed at 12:00 gives a 2 h pause. Mode
                        // 2 moves an 11:00 limit to 13:00 and leaves a 15:00 limit alone, while
                        // mode 1 moves both.
                        string onlyPast = resetMode == 2 ? " and limitdate < localtimestamp" : "";
                        s.Execute("update eng_process set limitdate = limitdate + :p0 where oid = :p1 and limitdate is not null" + onlyPast, paused, oid);
                        s.Execute("update eng_activity set limitdate = limitdate + :p0 where processoid = :p1 and state in (1, 2) and limitdate is not null" + onlyPast,
                            paused, oid);
                    }
                    else if (resetMode == 3 && p["definitionoid"] != DBNull.Value)
                    {
                        // Mode 3 needs a definition, so processes without definitionoid keep their
                        // limits. The process's own limit is not changed in this mode.
                        ProcessDefinition def = ProcessDefinition.Load(s, EngineSession.L(p["definitionoid"]));
                        foreach (DataRow a in s.Query("select oid, activityid from eng_activity where processoid = :p0 and state in (1, 2)", oid).Rows)
                        {
                            ActivityDefinition ad;
                            // Activities missing from the definition, or without a time limit
                            // there, keep their current limit.
                            if (def.Activities.TryGetValue(a["activityid"].ToString(), out ad) && ad.TimeLimit.HasTimeLimit)
                            {
                                s.Execute("update eng_activity set limitdate = :p0 where oid = :p1", PublicAssistant.GetDateTimeAfterDuration(DateTime.Now,
                                    ad.TimeLimit.tmLengthTotalSeconds, ad.TimeLimit.considerWorkDaySettings, ad.TimeLimit.considerWorkTimeSettings,
                                    PublicAssistant.getWorkTimeSettings()), a["oid"]);
                            }
                        }
                    }
                    s.Execute("update eng_process set state = :p0, suspenduseroid = null, suspendtime = null, suspendmsg = null where oid = :p1",
                        (int)ProcessState.运行中, oid);
                }
            });
            return ok ? done : null;
        }

        /// <summary>
        /// 中止运行中或暂停的业务（cascade 时连同其未结束的下游流程）：业务结束为被中止，记下中止人、岗位、时间与原因。返回中止了的业务
        /// </summary>
        public List<long> Cancel(long procOID, long userOID, long userPostOID, string reason, bool cascade)
        {
            List<long> done = null;
            bool ok = Run(s =>
            {
                ProcessState st = StateOf(s, procOID);
                if (st != ProcessState.运行中 && st != ProcessState.Suspended)
                {
                    throw new Exception("业务已结束，不能中止。");
                }
                // Both lists contain the start process, so they are merged without duplicates.
                done = ProcessAndChildren(s, procOID, cascade, ProcessState.运行中);
                foreach (long oid in ProcessAndChildren(s, procOID, cascade, ProcessState.Suspended))
                {
                    if (!done.Contains(oid)) done.Add(oid);
                }
                foreach (long oid in done)
                {
                    s.Execute("update eng_process set state = :p0, endtime = :p1, enderoid = :p2, enderpostoid = :p3, info = :p4 where oid = :p5",
                        (int)ProcessState.Abandoned, DateTime.Now, userOID, userPostOID > 0 ? (object)userPostOID : null, reason, oid);
                }
            });
            return ok ? done : null;
        }

        /// <summary>
        /// 取消工作项所在的环节：业务中须另有运行中（或等待汇聚）的环节。环节记为被取消（取消人、时间、原因），其未办完的工作项记为管理员撤销；
        /// 等待汇聚的环节若已没有运行中的环节能到达它，即开始办理
        /// </summary>
        public bool CancelActivity(long assignOID, long userOID, string reason)
        {
            return Run(s =>
            {
                WorkItem wi = WorkListHandler.ReadWorkItem(s, assignOID, false, false, false);
                if (wi.ProcState != ProcessState.运行中 || wi.ActState != ActivityState.Running)
                {
                    throw new Exception("该环节已不在运行中，不能取消。");
                }
                // Another activity that is Running or 初始化 must remain, or the process would be
                // left with no activity.
                if (s.Int64("select count(*) from eng_activity where processoid = :p0 and state in (:p1, :p2) and oid <> :p3",
                    wi.ProcessOID, (int)ActivityState.Running, (int)ActivityState.初始化, wi.ActivityOID) == 0)
                {
                    throw new Exception(string.Format("环节【{0}】是业务中唯一运行的环节，不能取消。", wi.ActivityName));
                }
                s.Execute("update eng_activity set state = :p0, canceluseroid = :p1, canceltime = :p2, cancelreason = :p3 where oid = :p4",
                    (int)ActivityState.Terminated, userOID, DateTime.Now, reason, wi.ActivityOID);
                s.Execute("update eng_assignment set state = :p0, leavetime = :p1 where activityoid = :p2 and state in (1, 2, 3, 4)",
                    (int)AssignmentState.管理员撤销, DateTime.Now, wi.ActivityOID);
                // Without a definition, reachability cannot be checked and waiting joins are left
                // as they are.
                if (wi.BizDefOID > 0)
                {
                    // Runs after this activity is marked Terminated, so it no longer counts as a
                    // running activity that could still reach a join.
                    StartWaitingJoins(s, wi.ProcessOID, ProcessDefinition.Load(s, wi.BizDefOID));
                }
            });
        }

        // Join activities that no running activity can reach any more start.
        private static void StartWaitingJoins(EngineSession s, long procOID, ProcessDefinition def)
        {
            // Read once before the loop, so a join started in this loop is not counted as running
            // when later joins are checked.
            DataTable running = s.Query("select activityid from eng_activity where processoid = :p0 and state = :p1", procOID, (int)ActivityState.Running);
            foreach (DataRow j in s.Query("select oid, activityid from eng_activity where processoid = :p0 and state = :p1", procOID, (int)ActivityState.初始化).Rows)
            {
                bool wait = false;
                foreach (DataRow r in running.Rows)
                {
                    // Any single running activity that can still reach the join keeps it waiting.
                    wait |= def.CanReach(r["activityid"].ToString(), j["activityid"].ToString());
                }
                if (!wait)
                {
                    s.Execute("update eng_activity set state = :p0 where oid = :p1", (int)ActivityState.Running, j["oid"]);
                    s.Execute("update eng_assignment set state = :p0, entertime = :p1 where activityoid = :p2 and state = :p3",
                        (int)AssignmentState.未签收, DateTime.Now, j["oid"], (int)AssignmentState.初始化);
                }
            }
        }

        /// <summary>
        /// 取消一个处理人的工作：环节中须另有未办完的工作项；该工作项记为管理员撤销
        /// </summary>
        public bool AbandonAssignment(long assignOID, long userOID, string reason)
        {
            return Run(s =>
            {
                WorkItem wi = WorkListHandler.ReadWorkItem(s, assignOID, false, false, false);
                if (wi.ProcState != ProcessState.运行中 || wi.ActState != ActivityState.Running)
                {
                    throw new Exception("该环节已不在运行中，不能取消。");
                }
                if (wi.State != AssignmentState.未签收 && wi.State != AssignmentState.签收未办 && wi.State != AssignmentState.挂起未办)
                {
                    throw new Exception(string.Format("工作【{0}】已办理完毕，不能取消。", wi.Subject));
                }
                // At least one other unfinished work item must remain in the activity.
                if (s.Int64("select count(*) from eng_assignment where activityoid = :p0 and oid <> :p1 and state in (1, 2, 3)", wi.ActivityOID, assignOID) == 0)
                {
                    throw new Exception("环节中没有其他未办完的处理人，不能取消这一处理人的工作。");
                }
                s.Execute("update eng_assignment set state = :p0, leavetime = :p1 where oid = :p2", (int)AssignmentState.管理员撤销, DateTime.Now, assignOID);
            });
        }

        /// <summary>改工作项所在环节的办理时限（DateTime.MinValue 为不限）；环节须在运行中</summary>
        public bool UpdateActivityLimitDate(long assignOID, DateTime limitDate)
        {
            return Run(s =>
            {
                WorkItem wi = WorkListHandler.ReadWorkItem(s, assignOID, false, false, false);
                // Activities in 初始化 are accepted too, although the message speaks only of running.
                if (wi.ActState != ActivityState.Running && wi.ActState != ActivityState.初始化)
                {
                    throw new Exception(string.Format("环节【{0}】已不在运行中，不能修改办理时限。", wi.ActivityName));
                }
                s.Execute("update eng_activity set limitdate = :p0 where oid = :p1", EngineSession.DbDate(limitDate), wi.ActivityOID);
            });
        }

        /// <summary>改业务的办理时限（DateTime.MinValue 为不限）；业务须未结束</summary>
        public bool UpdateProcessLimitDate(long procOID, DateTime limitDate)
        {
            return Run(s =>
            {
                ProcessState st = StateOf(s, procOID);
                if (st != ProcessState.运行中 && st != ProcessState.Suspended)
                {
                    throw new Exception("业务已结束，不能修改办理时限。");
                }
                s.Execute("update eng_process set limitdate = :p0 where oid = :p1", EngineSession.DbDate(limitDate), procOID);
            });
        }
    }
}
