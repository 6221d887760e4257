using System;
using System.IO;
using norviNia.Core;
using norviNia.Core.Meta;
using norviNia.Core.Meta.Objects;
using norviNia.Web.Business.FileOperation;
using norviNia.Web.Common;
using norviNia.Web.Common.SysBizInfo;
using norviNia.Web.OracleDAL;

namespace norviNia.Web.Business.CurWork
{
    public partial class CurWorkBll
    {
        /// <summary>
        /// 上传附件到工作项所在的环节：文件写入环节的附件目录（{业务附件目录}\{环节OID}\{标题}{扩展名}）及业务附件目录（业务的附件视图在那里读它），登记于 FRM_ACTIVITYATTACH
        /// （上传人、岗位、工作项与时间；isPublic 时对环节中的其他人公开）。同一环节中已有同名附件时不上传
        /// </summary>
        public bool SaveAttachedFiles(byte[] content, string fileExt, AttachedFileType fileType, string title, long assignOID, bool isPublic)
        {
            try
            {
                HandlerBll hb = new HandlerBll();
                WorkItem wi = hb.GetWorkItem(assignOID, false, false, false);
                if (wi == null)
                {
                    _errMsg = hb.Error;
                    return false;
                }
                // Upload is allowed only while the process and the activity are running and the
                // item is in 签收未办 or 拟办.
                if (wi.ProcState != ProcessState.运行中 || wi.ActState != ActivityState.Running
                    || (wi.State != AssignmentState.签收未办 && wi.State != AssignmentState.拟办))
                {
                    _errMsg = "此工作项已不可编辑。";
                    return false;
                }
                title = title.Trim();
                // The explicit list rejects these characters even on hosts whose invalid-name set
                // lacks them. The title is trimmed before the check, and the message shows the
                // trimmed title.
                if (title == "" || title.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || title.IndexOfAny(new[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' }) >= 0)
                {
                    _errMsg = string.Format("附件标题【{0}】无效。", title);
                    return false;
                }
                // The duplicate check is case-insensitive on title and extension within the
                // activity. fileExt is appended as given, so it carries its own dot: "a" + ".doc"
                // gives "a.doc".
                if (DbAccess.ScalarInt64("select count(*) from frm_activityattach where activityoid = :p0 and lower(title) = lower(:p1) and lower(fileext) = lower(:p2)",
                    wi.ActivityOID, title, fileExt) > 0)
                {
                    _errMsg = string.Format("该业务中已经存在附件【{0}{1}】。", title, fileExt);
                    return false;
                }
                // The same file is written to the activity folder and to the process folder. Files
                // already written stay on disk if a later step fails.
                FileWrite fw = new FileWrite(content, title + fileExt);
                fw.SaveFile(PublicAssistant.GetActivityAttachFilePath(SysBizString.Instance.FSConfigFilePath, wi.ProcessOID, wi.ActivityOID, wi.ProcessStartTime));
                fw.SaveFile(PublicAssistant.GetProcessAttachFilePath(SysBizString.Instance.FSConfigFilePath, wi.ProcessOID, wi.ProcessStartTime));
                // The row is added only after both files are written.
                DbAccess.Execute("insert into frm_activityattach (oid, activityoid, existsinproc, fileext, ismodified, title, state, uploaderoid, uploadpostoid, " +
                    "uploadassignoid, uploadtime, ispublic) values (:p0, :p1, 0, :p2, 0, :p3, 0, :p4, :p5, :p6, :p7, :p8)",
                    PublicAssistant.NewObjectID("FRM_ACTIVITYATTACH"), wi.ActivityOID, fileExt, title, wi.PerformerOID, wi.PerformerPostOID, assignOID,
                    DateTime.Now, isPublic ? 1 : 0);
                return true;
            }
            catch (Exception ex)
            {
                _errMsg = ex.Message;
                return false;
            }
        }
    }
}
