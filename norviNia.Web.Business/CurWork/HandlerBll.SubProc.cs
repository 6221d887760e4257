using System;
using System.Collections.Generic;
using System.IO;
using norviNia.Core;
using norviNia.Core.Engine.EAPI;
using norviNia.Core.Meta;
using norviNia.Core.Meta.EAPI;
using norviNia.Core.Meta.Objects;
using norviNia.Web.Common.SysBizInfo;
using norviNia.Web.OracleDAL;

namespace norviNia.Web.Business.CurWork
{
    public partial class HandlerBll
    {
        /// <summary>业务（bizOID 为 ENG_BUSINESS）启用版本的启动设置；失败返回 null</summary>
        public ProcessStartupInstruction GetStartupInstruction(long bizOID)
        {
            ProcessController pc = new ProcessController();
            ProcessStartupInstruction psi = pc.GetStartupInstruction(bizOID);
            Done(pc, psi != null);
            return psi;
        }

        /// <summary>
        /// 由上游业务发起下游业务（bizOID 为 ENG_BUSINESS）：发起人 initUserOID（岗位 initPostOID）收到第一个环节待签收的工作，
        /// 操作人记为业务的拟稿人；所选的上游业务附件带到第一个环节。sendSMS 时以短信通知发起人。返回发起人的工作，失败返回 null。
        /// 发起人部门、时限、业务编号、表单（业务定义的表单总随业务建立）等其余参数不在此使用
        /// </summary>
        public WorkItem NewBiz(long bizOID, long initPostOID, long initUserOID, string subject, long startDeptOID, DateTime limitDate,
            BusinessSecrecyLevel secrecyLevel, long deptCatalogOID, long parentProcOID, string procID, long opUserOID, long opPostOID,
            List<ProcessAttachedFile> attaches, List<long> formDefOIDs, string bizData, bool sendSMS, bool sendEmail, bool autoAccept,
            int importance, DateTime procLimitDate, string xbizTbName, string xbizKey)
        {
            ProcessController pc = new ProcessController();
            WorkItem wi = pc.StartSubProcess(bizOID, parentProcOID, subject, initUserOID, initPostOID, (WorkImportance)importance, secrecyLevel, opUserOID);
            if (!Done(pc, wi != null))
            {
                return null;
            }
            try
            {
                // The start time is read back because the new process's attachment folders are
                // built from it.
                DateTime start = Convert.ToDateTime(DbAccess.Scalar("select starttime from eng_process where oid = :p0", wi.ProcessOID));
                // A null list means no attachments.
                foreach (ProcessAttachedFile f in attaches ?? new List<ProcessAttachedFile>())
                {
                    // The source path comes from the upstream process OID and start time carried
                    // on each attachment.
                    string src = Path.Combine(PublicAssistant.GetProcessAttachFilePath(SysBizString.Instance.FSConfigFilePath, f.ProcessOID, f.ProcessStartTime), f.FileName);
                    string destDir = PublicAssistant.GetActivityAttachFilePath(SysBizString.Instance.FSConfigFilePath, wi.ProcessOID, wi.ActivityOID, start);
                    // A missing source file still gets its attachment row. Existing files are
                    // overwritten, both in the first activity's folder and in the process folder.
                    if (File.Exists(src))
                    {
                        Directory.CreateDirectory(destDir);
                        File.Copy(src, Path.Combine(destDir, f.FileName), true);
                        File.Copy(src, Path.Combine(PublicAssistant.GetProcessAttachFilePath(SysBizString.Instance.FSConfigFilePath, wi.ProcessOID, start), f.FileName), true);
                    }
                    // The row belongs to the new first activity, uploaded by the operator.
                    DbAccess.Execute("insert into frm_activityattach (oid, activityoid, existsinproc, fileext, ismodified, title, state, uploaderoid) " +
                        "values (:p0, :p1, 0, :p2, 0, :p3, 0, :p4)", PublicAssistant.NewObjectID("FRM_ACTIVITYATTACH"), wi.ActivityOID, f.FileExt, f.Title, opUserOID);
                }
                // The new work item's OID is the message's source.
                PublicAssistant.InsertMessage2(opUserOID, 0, initUserOID, 0, string.Format("您有新的工作【{0}】待签收（由上游流程发起）。", subject),
                    DateTime.Now, sendSMS, 0, 0, 0, 0, wi.AssignOID, 0);
            }
            catch (Exception ex)
            {
                // A failure here gives null although the process has already been started.
                _error = ex.Message;
                return null;
            }
            return wi;
        }

        /// <summary>登记下游流程的提醒邮件给其发起人（工作项 assignOID 的处理人）</summary>
        public void RegEmail(long assignOID, long procOID, MessageSourceType sourceType, long parentProcOID, long opUserOID)
        {
            WorkItem wi = _wlh.GetWorkItem(assignOID, false, false, false);
            if (wi == null)
            {
                return;
            }
            // Only users with a non-empty email. Without one, nothing is registered.
            System.Data.DataTable u = DbAccess.Query("select id, name, email from eng_user where oid = :p0 and coalesce(email, '') <> ''", wi.PerformerOID);
            if (u.Rows.Count > 0)
            {
                RegEmail((int)assignOID, (int)procOID, sourceType, wi.PerformerOID, u.Rows[0]["id"].ToString(), u.Rows[0]["name"].ToString(),
                    u.Rows[0]["email"].ToString(), wi.Subject);
            }
        }

        /// <summary>业务状态的名称</summary>
        public static string GetProcStateString(int state)
        {
            switch (state)
            {
                // The same state numbers that ProcConditions lists by default.
                case 2: return "运行中";
                case 4: return "已暂停";
                case 10: return "已结束";
                case 14: return "被中止";
                default: return "无效或未知";
            }
        }

        public static string GetProcStateString(ProcessState state)
        {
            return GetProcStateString((int)state);
        }

        /// <summary>工作项状态的名称（业务不在运行中时，未办完的工作项同样按其状态称呼）</summary>
        public static string GetAssignStateString(AssignmentState state, ProcessState procState)
        {
            // The name is the same whatever the process state.
            return GetAssignStateString2(state);
        }
    }
}
