using System;
using norviNia.Core;
using norviNia.Core.Engine.EAPI;
using norviNia.Core.Meta;
using norviNia.Core.Meta.EAPI;
using norviNia.Core.Meta.Objects;
using norviNia.Scheduler;
using norviNia.Web.OracleDAL;

namespace norviNia.Web.Business.CurWork
{
    public partial class HandlerBll
    {
        /// <summary>
        /// 执行计划任务：以执行人（岗位）发起任务所设流程的启用版本，主题按任务的主题格式取执行时间（为空时用流程名称），
        /// 紧急程度与拟稿意见取任务的设置。newProcOID 为新业务；不是测试（test）时记为任务最近一次自动发起的业务。
        /// 除非 notSubmit，拟稿的工作提交到下一环节：定义指定了处理人（发起人、指定人员）时交给他们，否则留作执行人的草稿。
        /// sendSMS 时以短信告知接收人。成功返回 null，否则返回原因
        /// </summary>
        public string execTask(long taskOID, DateTime time, long userOID, long postOID, string userNameAndPost, string postName,
            bool sendSMS, bool test, bool notSubmit, ref long newProcOID)
        {
            try
            {
                ScheduledTask task = ScheduledTasks.GetScheduledTask(taskOID);
                if (task == null)
                {
                    return "找不到该任务。";
                }
                // A BizDefOID of 0 or less means the workflow has no enabled version. It is
                // checked before anything is started, so nothing is created.
                if (task.BizDefOID <= 0)
                {
                    return string.Format("任务的流程【{0}】没有启用的版本。", task.BizName);
                }
                string subject = task.FormatSubject(time);
                if (string.IsNullOrEmpty(subject))
                {
                    subject = task.BizName;
                }
                ProcessController pc = new ProcessController();
                // An importance of 0 or below falls back to General. A positive value is cast as
                // it stands.
                WorkItem wi = pc.StartProcess(task.BizDefOID, subject, task.WorkImportance > 0 ? (WorkImportance)task.WorkImportance : WorkImportance.General,
                    userOID, postOID, 0, 0, BusinessSecrecyLevel.NONE, 0);
                if (wi == null)
                {
                    return pc.LastError;
                }
                // newProcOID is set as soon as the process exists, so the caller sees it even when
                // a later step returns an error.
                newProcOID = wi.ProcessOID;
                if (task.DraftOpinion != "")
                {
                    DbAccess.Execute("update eng_assignment set signopinion = :p0 where oid = :p1", task.DraftOpinion, wi.AssignOID);
                }
                if (!test)
                {
                    // A test run leaves the task's last auto-drafted business and time as they
                    // were.
                    DbAccess.Execute("update con_scheduledtask set lastautodraftprocoid = :p0, lastautodrafttime = :p1 where oid = :p2", wi.ProcessOID, DateTime.Now, taskOID);
                }
                if (notSubmit)
                {
                    return null;
                }
                ActionInstruction action = GetSubmitInstruction(wi.AssignOID);
                if (action == null)
                {
                    return _error;
                }
                // When the definition names no next activity or no performers, the work stays as
                // the executor's draft and this counts as success.
                if (action.ActivityInstructions.Count == 0 || action.ActivityInstructions[0].PerformerInstructions.Count == 0)
                {
                    return null;
                }
                ActivityInstructionList acts = new ActivityInstructionList();
                // Only the first activity offered is submitted to.
                acts.Add(action.ActivityInstructions[0]);
                return SubmitBizWork(wi.AssignOID, acts, sendSMS, null) ? null : _error;
            }
            catch (Exception ex)
            {
                // Nothing created before the exception is undone. The message becomes the returned
                // reason.
                return ex.Message;
            }
        }
    }
}
