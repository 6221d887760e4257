using System;
using System.Collections.Generic;
using System.Data;
using norviNia.Core.Meta;
using norviNia.Core.Meta.Objects;

namespace norviNia.Core.Engine.EAPI
{
    public partial class ProcessController
    {
        // The users whose work in the process is still open (waiting, accepted, suspended, waiting to join, draft).
        private static List<long> OpenPerformers(EngineSession s, long procOID)
        {
            List<long> users = new List<long>();
            foreach (DataRow r in s.Query("select distinct a.performeroid from eng_assignment a inner join eng_activity b on a.activityoid = b.oid " +
                "where b.processoid = :p0 and a.state in (1, 2, 3, 4, 5)", procOID).Rows)
            {
                users.Add(EngineSession.L(r["performeroid"]));
            }
            return users;
        }

        private static DataRow ReadProcess(EngineSession s, long procOID)
        {
            DataRow r = s.Row("select oid, subject, state, limitdate, suspendtime from eng_process where oid = :p0", procOID);
            if (r == null)
            {
                throw new Exception(string.Format("业务【{0}】不存在。", procOID));
            }
            return r;
        }

        /// <summary>
        /// 中止业务：运行中或已暂停的业务记为被中止，记下中止人、时间与原因；其未办完的工作项记为管理员撤销，运行中的环节记为被取消。
        /// 返回未办完工作的处理人，失败时返回 null
        /// </summary>
        public List<long> CancelProcess(long procOID, long userOID, long postOID, string reason)
        {
            List<long> users = null;
            bool ok = Run(s =>
            {
                DataRow r = ReadProcess(s, procOID);
                ProcessState state = (ProcessState)EngineSession.I(r["state"]);
                if (state != ProcessState.运行中 && state != ProcessState.Suspended)
                {
                    throw new Exception(string.Format("业务【{0}】不在运行中或暂停中，不能中止。", r["subject"]));
                }
                users = OpenPerformers(s, procOID);
                DateTime now = DateTime.Now;
                s.Execute("update eng_assignment set state = :p0, leavetime = :p1, isactionpassive = 1 where state in (1, 2, 3, 4, 5) " +
                    "and activityoid in (select oid from eng_activity where processoid = :p2)", (int)AssignmentState.管理员撤销, now, procOID);
                s.Execute("update eng_activity set state = :p0, canceluseroid = :p1, canceltime = :p2, cancelreason = :p3 where processoid = :p4 and state in (1, 2)",
                    (int)ActivityState.Terminated, userOID, now, reason, procOID);
                s.Execute("update eng_process set state = :p0, endtime = :p1, enderoid = :p2, enderpostoid = :p3, info = :p4 where oid = :p5",
                    (int)ProcessState.Abandoned, now, userOID, postOID > 0 ? (object)postOID : null, reason, procOID);
            });
            return ok ? users : null;
        }

        /// <summary>
        /// 暂停业务：运行中的业务记为已暂停，记下暂停人、时间与原因（其工作在恢复前不能办理）。返回未办完工作的处理人，失败时返回 null
        /// </summary>
        public List<long> SuspendProcess(long procOID, long userOID, string reason)
        {
            List<long> users = null;
            bool ok = Run(s =>
            {
                DataRow r = ReadProcess(s, procOID);
                if ((ProcessState)EngineSession.I(r["state"]) != ProcessState.运行中)
                {
                    throw new Exception(string.Format("业务【{0}】不在运行中，不能暂停。", r["subject"]));
                }
                users = OpenPerformers(s, procOID);
                s.Execute("update eng_process set state = :p0, suspenduseroid = :p1, suspendtime = :p2, suspendmsg = :p3 where oid = :p4",
                    (int)ProcessState.Suspended, userOID, DateTime.Now, reason, procOID);
            });
            return ok ? users : null;
        }

        /// <summary>
        /// 恢复业务：已暂停的业务恢复运行。limitTimeResetMode 为时限的顺延方式：1 顺延运行中环节的时限，2 顺延业务的时限，
        /// 3 两者都顺延，各顺延暂停的时长；0 不变。返回未办完工作的处理人，失败时返回 null
        /// </summary>
        public List<long> ResumeProcess(long procOID, long userOID, string reason, int limitTimeResetMode)
        {
            List<long> users = null;
            bool ok = Run(s =>
            {
                DataRow r = ReadProcess(s, procOID);
                if ((ProcessState)EngineSession.I(r["state"]) != ProcessState.Suspended)
                {
                    throw new Exception(string.Format("业务【{0}】不在暂停中，不能恢复。", r["subject"]));
                }
                users = OpenPerformers(s, procOID);
                DateTime suspended = EngineSession.T(r["suspendtime"]);
                double seconds = suspended == DateTime.MinValue ? 0 : (DateTime.Now - suspended).TotalSeconds;
                if ((limitTimeResetMode & 1) != 0 && seconds > 0)
                {
                    foreach (DataRow a in s.Query("select oid, limitdate from eng_activity where processoid = :p0 and state in (1, 2) and limitdate is not null", procOID).Rows)
                    {
                        s.Execute("update eng_activity set limitdate = :p0 where oid = :p1", EngineSession.T(a["limitdate"]).AddSeconds(seconds), EngineSession.L(a["oid"]));
                    }
                }
                DateTime procLimit = EngineSession.T(r["limitdate"]);
                if ((limitTimeResetMode & 2) != 0 && seconds > 0 && procLimit != DateTime.MinValue)
                {
                    procLimit = procLimit.AddSeconds(seconds);
                }
                s.Execute("update eng_process set state = :p0, limitdate = :p1 where oid = :p2", (int)ProcessState.运行中, EngineSession.DbDate(procLimit), procOID);
            });
            return ok ? users : null;
        }

        // The cancel reason and the suspension of a process as GetProcess reads them.
        private static void ReadControlInfo(DataRow r, Process p)
        {
            p.Info = r["info"].ToString();
            p.SuspendUserOID = EngineSession.L(r["suspenduseroid"]);
            p.SuspendTime = EngineSession.T(r["suspendtime"]);
            p.SuspendMsg = r["suspendmsg"].ToString();
        }
    }
}
