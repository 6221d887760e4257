using System;
using System.Linq;
using norviNia.Core;
using norviNia.Core.Engine.EAPI;
using norviNia.Core.Meta;
using norviNia.Core.Meta.EAPI;
using norviNia.Core.Meta.Objects;
using norviNia.Web.DALFactory.CurWork;

namespace norviNia.Web.Business.CurWork
{
    public partial class HandlerBll : IBizRelationHandlerV3
    {
        /// <summary>
        /// Done copies this handler's LastError, so the handler call being checked must be the last
        /// one made on it before Done.
        /// </summary>
        private WorkListHandler _wlh = new WorkListHandler();

        /// <summary>
        /// _error is written only on failure, so a success leaves an earlier failure's message in
        /// place.
        /// </summary>
        private bool Done(bool ok)
        {
            if (!ok)
            {
                _error = _wlh.LastError;
            }
            return ok;
        }

        /// <summary>读取工作项（见 WorkListHandler.GetWorkItem）；没有时返回 null，原因在 Error 中</summary>
        public WorkItem GetWorkItem(long assignOID, bool withFromPerformers, bool withOtherPerformers, bool withToPerformers)
        {
            WorkItem wi = _wlh.GetWorkItem(assignOID, withFromPerformers, withOtherPerformers, withToPerformers);
            Done(wi != null);
            return wi;
        }

        /// <summary>签收</summary>
        public bool act(long assignOID)
        {
            return Done(_wlh.Accept(assignOID));
        }

        /// <summary>拒签，退回给呈送人；sendSMS 时以短信告知</summary>
        public bool Reject(long assignOID, string reason, bool sendSMS, CopyFilesDelegate copyFiles)
        {
            // The notification is sent only after a successful refusal. NotifyBack always returns
            // true, so the result is the refusal's.
            return Done(_wlh.Reject(assignOID, reason, false)) && NotifyBack(assignOID, "拒签", reason, sendSMS);
        }

        /// <summary>拒签分发来的工作，退回给分发人</summary>
        public bool RejectReassign(long assignOID, string reason, bool sendSMS, CopyFilesDelegate copyFiles)
        {
            // The true flag sends the work back to the distributor rather than to the sender.
            return Done(_wlh.Reject(assignOID, reason, true)) && NotifyBack(assignOID, "拒签", reason, sendSMS);
        }

        /// <summary>分发给所给的人</summary>
        public bool Reassign(long assignOID, PerformerInstructionList performers, bool sendSMS, CopyFilesDelegate copyFiles)
        {
            return Done(_wlh.Reassign(assignOID, performers, copyFiles)) && NotifyNew(assignOID, sendSMS);
        }

        /// <summary>改派（管理员）：成功返回 null，否则返回原因</summary>
        public string reassignWork(long assignOID, long toUserOID, long toPostOID, long byUserOID, string reason, bool notify, bool sendSMS, bool sendEmail)
        {
            string err = _wlh.ReassignWork(assignOID, toUserOID, toPostOID, byUserOID, reason);
            // The item is reloaded only when the reassignment succeeded. Without it, nothing is
            // updated and no message is sent.
            WorkItem wi = err == null ? _wlh.GetWorkItem(assignOID, false, false, false) : null;
            if (wi != null)
            {
                CurWorkFactory.Create().UpdateBizCharacter(wi.ProcessOID);
            }
            // sendSMS and sendEmail take effect only when notify is set.
            if (wi != null && notify)
            {
                PublicAssistant.InsertMessage2(byUserOID, 0, toUserOID, 0, string.Format("工作【{0}】已改派给您办理。", wi.Subject), DateTime.Now, sendSMS, 0, 0, 0, 0, assignOID, 0);
                if (sendEmail)
                {
                    RegEmail(assignOID, 0, MessageSourceType.ReAssign);
                }
            }
            return err;
        }

        /// <summary>提交工作项时可去的环节；失败返回 null</summary>
        public ActionInstruction GetSubmitInstruction(long assignOID)
        {
            ActionInstruction ai = _wlh.GetSubmitInstruction(assignOID);
            Done(ai != null);
            return ai;
        }

        /// <summary>提交到所给的环节及处理人；sendSMS 时以短信告知新的处理人</summary>
        public bool SubmitBizWork(long assignOID, ActivityInstructionList activities, bool sendSMS, CopyFilesDelegate copyFiles)
        {
            // Notifications go out only after a successful submit. NotifyNew always returns true.
            return Done(_wlh.Submit(assignOID, activities, copyFiles)) && NotifyNew(assignOID, sendSMS);
        }

/// <summary>
        /// 提交自由流程的工作：每个指示一个新环节（各有其处理人）；nextAssignOIDs 为新建的工作项
        /// </summary>
        public bool SubmitFree(long assignOID, ActivityInstructionList activities, bool sendSMS, CopyFilesDelegate copyFiles, ref long[] nextAssignOIDs)
        {
            // On failure, nextAssignOIDs is left unchanged.
            if (!SubmitBizWork(assignOID, activities, sendSMS, copyFiles))
            {
                return false;
            }
            WorkItem wi = _wlh.GetWorkItem(assignOID, false, false, true);
            // Read after the submit from the submitted item's to-performers. The result is an
            // empty array when the item can't be reloaded, even though the submit succeeded.
            nextAssignOIDs = wi == null ? new long[0] : wi.ToPerformers.Select(p => p.AssignOID).ToArray();
            return true;
        }

                public string checkAndAutoAccept(long assignOID)
        {
            return checkAndAutoAccept(assignOID, false);
        }

        /// <summary>提交给自己的工作自动签收；返回说明，没有时为 null</summary>
        public string checkAndAutoAccept(long assignOID, bool quiet)
        {
            return _wlh.AutoAcceptOwnWork(assignOID);
        }

        /// <summary>删除草稿</summary>
        public bool DeleteDraft(long assignOID)
        {
            ProcessController pc = new ProcessController();
            if (!pc.DeleteDraft(assignOID))
            {
                // The failure reason comes from ProcessController, not from the work list handler.
                _error = pc.LastError;
                return false;
            }
            return true;
        }

        // Tells the people a work item went to that new work has come; the process's work character follows its new handlers.
        private bool NotifyNew(long assignOID, bool sendSMS)
        {
            // Loaded with to-performers so each message can point to the recipient's own new work
            // item. A failed load is ignored.
            WorkItem wi = _wlh.GetWorkItem(assignOID, false, false, true);
            if (wi != null)
            {
                CurWorkFactory.Create().UpdateBizCharacter(wi.ProcessOID);
                foreach (Performer p in wi.ToPerformers)
                {
                    PublicAssistant.InsertMessage2(wi.PerformerOID, 0, p.UserOID, 0, string.Format("您有新的工作【{0}】待签收。", wi.Subject),
                        DateTime.Now, sendSMS, 0, 0, 0, 0, p.AssignOID, 0);
                }
            }
            return true;
        }

        // Tells the sender (or distributor) a work item was refused.
        private bool NotifyBack(long assignOID, string action, string reason, bool sendSMS)
        {
            WorkItem wi = _wlh.GetWorkItem(assignOID, true, false, false);
            if (wi != null)
            {
                // Senders are told first. When there are none, as with distributed work, the
                // reassigners are told instead.
                foreach (Performer p in wi.FromPerformers.Count > 0 ? wi.FromPerformers : wi.ReAssigners)
                {
                    PublicAssistant.InsertMessage2(wi.PerformerOID, 0, p.UserOID, 0, string.Format("工作【{0}】已被{1}：{2}", wi.Subject, action, reason),
                        DateTime.Now, sendSMS, 0, 0, 0, 0, assignOID, 0);
                }
            }
            return true;
        }
    }
}
