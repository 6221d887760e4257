using System;
using norviNia.Core;
using norviNia.Core.Engine.EAPI;
using norviNia.Core.Meta.EAPI;
using norviNia.Core.Meta.Objects;

namespace norviNia.Web.Business.CurWork
{
    public partial class HandlerBll
    {
        /// <summary>退回工作项时可退回的前面环节及其处理人；失败返回 null</summary>
        public ActionInstruction GetBackInstruction(long assignOID)
        {
            ActionInstruction ai = _wlh.GetBackInstruction(assignOID);
            Done(ai != null);
            return ai;
        }

        /// <summary>自由流程的工作退回时可退回的前面各步；失败返回 null</summary>
        public ActionInstruction GetFreeBackInstruction(long assignOID)
        {
            ActionInstruction ai = _wlh.GetFreeBackInstruction(assignOID);
            Done(ai != null);
            return ai;
        }

        /// <summary>退回到所给的环节及处理人；sendSMS 时以短信告知退回给的人</summary>
        public bool Backbiz(long assignOID, ActivityInstructionList activities, bool sendSMS, CopyFilesDelegate copyFiles)
        {
            // The notice runs only after Back succeeded, because && short-circuits. NotifyBackTo
            // always returns true, so the result depends on the back alone.
            return Done(_wlh.Back(assignOID, activities, copyFiles)) && NotifyBackTo(assignOID, sendSMS);
        }

        /// <summary>自由流程的工作退回到所给的前面各步</summary>
        public bool BackFree(long assignOID, ActivityInstructionList activities, bool sendSMS, CopyFilesDelegate copyFiles)
        {
            // Free processes are sent back exactly as fixed ones.
            return Backbiz(assignOID, activities, sendSMS, copyFiles);
        }

        // Tells the people a work item was sent back to that it came back to them.
        private bool NotifyBackTo(long assignOID, bool sendSMS)
        {
            // The work item is read again after the back so that ToPerformers names those who
            // received it. If it cannot be read, nobody is told, yet true is still returned.
            WorkItem wi = _wlh.GetWorkItem(assignOID, false, false, true);
            if (wi != null)
            {
                foreach (Performer p in wi.ToPerformers)
                {
                    PublicAssistant.InsertMessage2(wi.PerformerOID, 0, p.UserOID, 0, string.Format("工作【{0}】已被退回给您，请签收。", wi.Subject),
                        DateTime.Now, sendSMS, 0, 0, 0, 0, p.AssignOID, 0);
                }
            }
            return true;
        }
    }
}
