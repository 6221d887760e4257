using System;
using System.Collections.Generic;
using System.Data;
using norviNia.Core;
using norviNia.Core.Engine.EAPI;
using norviNia.Core.Meta;
using norviNia.Core.Meta.Objects;
using norviNia.Web.OracleDAL;

namespace norviNia.Web.Business.CurWork
{
    public partial class HandlerBll
    {
        /// <summary>
        /// _error is set only on failure, so an earlier message survives a later success.
        /// </summary>
        private bool Done(ProcessController pc, bool ok)
        {
            if (!ok)
            {
                _error = pc.LastError;
            }
            return ok;
        }

        // Tells the initiator and the current performers of each process (the operator aside) what happened.
        private static void NotifyInvolved(IEnumerable<long> procOIDs, long userOID, string action, string reason, bool sendSMS)
        {
            foreach (long procOID in procOIDs)
            {
                // Only assignments in states 1 to 4 count. The union drops duplicate rows, so an
                // initiator who is also a performer, or a performer with several items, gets one
                // message per process.
                DataTable dt = DbAccess.Query("select p.subject, p.initiatoroid as useroid from eng_process p where p.oid = :p0 union " +
                    "select p.subject, a.performeroid from eng_process p inner join eng_activity b on b.processoid = p.oid " +
                    "inner join eng_assignment a on a.activityoid = b.oid where p.oid = :p0 and a.state in (1, 2, 3, 4)", procOID);
                foreach (DataRow r in dt.Rows)
                {
                    long receiver = Convert.ToInt64(r["useroid"]);
                    // The operator is never told of his own action.
                    if (receiver == userOID) continue;
                    // Without a reason the text ends in "。"; with reason "x" and action "中止" it
                    // ends "已被中止：x".
                    PublicAssistant.InsertMessage2(userOID, 0, receiver, 0, string.Format("业务【{0}】已被{1}{2}", r["subject"], action,
                        string.IsNullOrEmpty(reason) ? "。" : "：" + reason), DateTime.Now, sendSMS, 0, 0, 0, 0, procOID, 0);
                }
            }
        }

        /// <summary>
        /// 中止业务（cascade 时连同其下游流程）；notify 时通知发起人及当前处理人，sendSMS 时另发短信
        /// </summary>
        public bool cancel(long procOID, long userOID, long userPostOID, bool notify, string reason, bool cascade, bool sendSMS)
        {
            ProcessController pc = new ProcessController();
            // Cancel returns every process it affected, including downstream ones under cascade,
            // or null on failure. Only the returned processes are notified.
            List<long> done = pc.Cancel(procOID, userOID, userPostOID, reason, cascade);
            if (done != null && notify) NotifyInvolved(done, userOID, "中止", reason, sendSMS);
            return Done(pc, done != null);
        }

        /// <summary>暂停业务（cascade 时连同其下游流程）；notify 时通知发起人及当前处理人</summary>
        public bool suspend(long procOID, long userOID, int userPostOID, bool notify, string reason, bool cascade, bool sendSMS)
        {
            ProcessController pc = new ProcessController();
            List<long> done = pc.Suspend(procOID, userOID, reason, cascade);
            if (done != null && notify) NotifyInvolved(done, userOID, "暂停", reason, sendSMS);
            return Done(pc, done != null);
        }

        /// <summary>恢复暂停的业务，时限按 limitTimeResetMode 处理（见 ProcessController.Resume）；notify 时通知发起人及当前处理人</summary>
        public bool resume(long procOID, long userOID, int userPostOID, bool notify, string reason, int limitTimeResetMode, bool cascade, bool sendSMS)
        {
            ProcessController pc = new ProcessController();
            List<long> done = pc.Resume(procOID, userOID, reason, limitTimeResetMode, cascade);
            if (done != null && notify) NotifyInvolved(done, userOID, "恢复", reason, sendSMS);
            return Done(pc, done != null);
        }

        // Tells the performers of an activity (or only one work item) that their work was cancelled.
        private static void NotifyCancelled(DataTable items, long userOID, string reason, bool sendSMS)
        {
            foreach (DataRow r in items.Rows)
            {
                PublicAssistant.InsertMessage2(userOID, 0, Convert.ToInt64(r["performeroid"]), 0, string.Format("您在业务【{0}】中环节【{1}】的工作已被取消：{2}",
                    r["subject"], r["activityname"], reason), DateTime.Now, sendSMS, 0, 0, 0, 0, Convert.ToInt64(r["oid"]), 0);
            }
        }

        /// <summary>
        /// where is ANDed to the state filter and must use :p0 for oid.
        /// </summary>
        private static DataTable OpenItems(string where, long oid)
        {
            return DbAccess.Query("select a.oid, a.performeroid, b.activityname, p.subject from eng_assignment a inner join eng_activity b on a.activityoid = b.oid " +
                "inner join eng_process p on b.processoid = p.oid where a.state in (1, 2, 3, 4) and " + where, oid);
        }

        /// <summary>取消固定流程中工作项所在的环节，通知其处理人</summary>
        public bool CancelBizActivity(long assignOID, long userOID, string reason, bool sendSMS)
        {
            // The open items are read before CancelActivity runs, so the list holds those who had
            // work before it. They are told only if the cancel succeeds.
            DataTable items = OpenItems("a.activityoid = (select activityoid from eng_assignment where oid = :p0)", assignOID);
            ProcessController pc = new ProcessController();
            bool ok = Done(pc, pc.CancelActivity(assignOID, userOID, reason));
            if (ok) NotifyCancelled(items, userOID, reason, sendSMS);
            return ok;
        }

        /// <summary>取消自由流程中工作项所在的环节，通知其处理人</summary>
        public bool CancelFreeActivity(long assignOID, long userOID, string reason, bool sendSMS)
        {
            // Free processes cancel an activity exactly as fixed ones.
            return CancelBizActivity(assignOID, userOID, reason, sendSMS);
        }

        /// <summary>取消一个处理人的工作，通知该处理人</summary>
        public bool AbandonBizAssignment(long assignOID, long userOID, string reason, bool sendSMS)
        {
            DataTable items = OpenItems("a.oid = :p0", assignOID);
            ProcessController pc = new ProcessController();
            bool ok = Done(pc, pc.AbandonAssignment(assignOID, userOID, reason));
            if (ok) NotifyCancelled(items, userOID, reason, sendSMS);
            return ok;
        }

        /// <summary>改环节的办理时限；sendIM 为 1 时给环节的处理人发消息</summary>
        public bool UpdateActivityLimitDate(long assignOID, DateTime limitDate, long userOID, int userPostOID, int sendIM, bool sendSMS)
        {
            ProcessController pc = new ProcessController();
            if (!Done(pc, pc.UpdateActivityLimitDate(assignOID, limitDate)))
            {
                return false;
            }
            // Only the value 1 sends messages; any other value sends none.
            if (sendIM == 1)
            {
                foreach (DataRow r in OpenItems("a.activityoid = (select activityoid from eng_assignment where oid = :p0)", assignOID).Rows)
                {
                    PublicAssistant.InsertMessage2(userOID, 0, Convert.ToInt64(r["performeroid"]), 0, string.Format("业务【{0}】中环节【{1}】的办理时限已改为{2}。",
                        r["subject"], r["activityname"], LimitText(limitDate)), DateTime.Now, sendSMS, 0, 0, 0, 0, Convert.ToInt64(r["oid"]), 0);
                }
            }
            return true;
        }

        /// <summary>改业务的办理时限；sendIM 为 1 时给发起人及当前处理人发消息</summary>
        public bool UpdateProcessLimitDate(long procOID, DateTime limitDate, long userOID, int userPostOID, int sendIM, bool sendSMS)
        {
            ProcessController pc = new ProcessController();
            if (!Done(pc, pc.UpdateProcessLimitDate(procOID, limitDate)))
            {
                return false;
            }
            if (sendIM == 1)
            {
                // LimitText is passed as the reason, so a removed limit reads "已被修改办理时限为：不限".
                NotifyInvolved(new long[] { procOID }, userOID, "修改办理时限为", LimitText(limitDate), sendSMS);
            }
            return true;
        }

        /// <summary>业务的流程图示（PNG，见 ProcessController.GetImage）；失败返回 null</summary>
        public byte[] getimage(long procOID, bool waitOrAcceptedOnly)
        {
            ProcessController pc = new ProcessController();
            byte[] img = pc.GetImage(procOID, waitOrAcceptedOnly);
            Done(pc, img != null);
            return img;
        }

        /// <summary>
        /// DateTime.MinValue means no limit, the same value SaveDraftWork stores as a database
        /// null.
        /// </summary>
        private static string LimitText(DateTime limitDate)
        {
            return limitDate == DateTime.MinValue ? "不限" : limitDate.ToString("yyyy-MM-dd HH:mm");
        }
    }
}
