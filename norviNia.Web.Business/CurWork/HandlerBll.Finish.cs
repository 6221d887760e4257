using System;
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
        /// <summary>
        /// 结束业务（在办工作所在的环节可以结束业务时）：业务正常结束，结果为 result，工作的附件（其环节的）成为业务的附件
        /// （FRM_PROCESSATTACH，文件复制到业务附件目录），所给的附件（标题加扩展名）由 archiveFiles 归档；sendSMS 时以短信告知发起人
        /// </summary>
        public bool FinishBiz(long assignOID, ProcessResult result, bool sendSMS, string[] files, ArchiveFilesDelegate archiveFiles)
        {
            ProcessController pc = new ProcessController();
            // Everything below runs only after the process is finished, and nothing below reopens
            // it if it fails.
            if (!pc.FinishProcess(assignOID, (int)result))
            {
                _error = pc.LastError;
                return false;
            }
            // If the work item cannot be read, the finish still returns true without copies or
            // messages.
            WorkItem wi = _wlh.GetWorkItem(assignOID, false, false, false);
            if (wi != null)
            {
                string procDir = PublicAssistant.GetProcessAttachFilePath(SysBizString.Instance.FSConfigFilePath, wi.ProcessOID, wi.ProcessStartTime);
                foreach (AttachedFile af in GetActAttachedFiles(assignOID) ?? new AttachedFileList())
                {
                    // An attachment whose file is missing is skipped and gets no FRM_PROCESSATTACH
                    // row.
                    if (!File.Exists(ActivityFilePath(af)))
                    {
                        continue;
                    }
                    // The directory is created only once a file exists to copy, and repeated calls
                    // do no harm. The copy overwrites a file of the same name.
                    Directory.CreateDirectory(procDir);
                    File.Copy(ActivityFilePath(af), procDir + "\\" + af.FileName, true);
                    DbAccess.Execute("insert into frm_processattach (oid, processoid, title, fileext) values (:p0, :p1, :p2, :p3)",
                        PublicAssistant.NewObjectID("FRM_PROCESSATTACH"), wi.ProcessOID, af.Title, af.FileExt);
                }
                if (archiveFiles != null)
                {
                    archiveFiles(wi.ProcessOID, files ?? new string[0]);
                }
                // An initiator who finished his own work is not told.
                if (wi.InitiatorOID != wi.PerformerOID)
                {
                    PublicAssistant.InsertMessage2(wi.PerformerOID, 0, wi.InitiatorOID, 0, string.Format("您发起的工作【{0}】已办理完毕。", wi.Subject),
                        DateTime.Now, sendSMS, 0, 0, 0, 0, assignOID, 0);
                }
            }
            return true;
        }
    }
}
