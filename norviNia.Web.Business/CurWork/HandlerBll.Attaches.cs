using System;
using System.Data;
using norviNia.Core;
using norviNia.Core.Meta;
using norviNia.Core.Meta.Objects;
using norviNia.Web.Business.FileOperation;
using norviNia.Web.Common.SysBizInfo;
using norviNia.Web.OracleDAL;

namespace norviNia.Web.Business.CurWork
{
    public partial class HandlerBll
    {
        // An activity's attachments (FRM_ACTIVITYATTACH) with their process and who uploaded them in which work item and activity.
        private const string ActAttachSql =
            "select a.oid, a.title, a.fileext, a.activityoid, a.existsinproc, a.ismodified, a.state as attachstate, a.uploaderoid, a.uploadpostoid, " +
            "a.uploadassignoid, a.uploadtime, ub.activityname as uploadactivityname, p.oid as processoid, p.starttime, p.endtime, p.state " +
            "from frm_activityattach a inner join eng_activity b on a.activityoid = b.oid inner join eng_process p on b.processoid = p.oid " +
            "left join eng_assignment ua on a.uploadassignoid = ua.oid left join eng_activity ub on ua.activityoid = ub.oid ";

        /// <summary>
        /// Adds the activity columns of ActAttachSql to the common fields. Null upload columns
        /// become 0, DateTime.MinValue or, for the activity name, an empty string, so callers test
        /// those values rather than null.
        /// </summary>
        private static AttachedFile ToActAttachedFile(DataRow row)
        {
            AttachedFile af = ToAttachedFile(row);
            af.ActivityOID = Convert.ToInt64(row["activityoid"]);
            af.ExistsInProc = Convert.ToInt32(row["existsinproc"]) != 0;
            // ISMODIFIED stays 0 until SaveAttach sets it to 1, so NeverModified means the file
            // was never saved back.
            af.NeverModified = Convert.ToInt32(row["ismodified"]) == 0;
            // Only attachment state 1 is read-only; a null state counts as writable.
            af.IsReadOnly = row["attachstate"] != DBNull.Value && Convert.ToInt32(row["attachstate"]) == 1;
            af.UploadUserOID = row["uploaderoid"] == DBNull.Value ? 0 : Convert.ToInt64(row["uploaderoid"]);
            af.UploadUserPostOID = row["uploadpostoid"] == DBNull.Value ? 0 : Convert.ToInt64(row["uploadpostoid"]);
            af.UploadAssignOID = row["uploadassignoid"] == DBNull.Value ? 0 : Convert.ToInt64(row["uploadassignoid"]);
            af.UploadTime = row["uploadtime"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(row["uploadtime"]);
            af.UploadActivityName = row["uploadactivityname"].ToString();
            return af;
        }

        /// <summary>
        /// where is appended after the joins, so it may start with further joins as well as a where
        /// clause; args bind to :p0 onward. No rows give an empty list, and any exception puts its
        /// message in _error and returns null.
        /// </summary>
        private AttachedFileList ActAttachedFiles(string where, params object[] args)
        {
            try
            {
                AttachedFileList list = new AttachedFileList();
                foreach (DataRow row in DbAccess.Query(ActAttachSql + where + " order by a.oid", args).Rows)
                {
                    list.Add(ToActAttachedFile(row));
                }
                return list;
            }
            catch (Exception ex)
            {
                _error = ex.Message;
                return null;
            }
        }

        /// <summary>工作项所在环节的全部附件；失败返回 null</summary>
        public AttachedFileList GetActAttachedFiles(long assignOID)
        {
            return ActAttachedFiles("where a.activityoid = (select activityoid from eng_assignment where oid = :p0)", assignOID);
        }

        /// <summary>
        /// 工作项能看到的附件：所在环节中随工作从前面的环节带来的附件、公开的附件（ISPUBLIC 1）及其处理人自己上传的附件；失败返回 null
        /// </summary>
        public AttachedFileList GetAssginAttachedFiles(long assignOID)
        {
            // The inner join on the work item's own assignment limits the list to its activity and
            // supplies w for the visibility test. When the upload assignment is missing,
            // ua.activityoid is null and the last test is not true. Such an attachment shows only
            // if it is public or was uploaded by this performer or this item.
            return ActAttachedFiles("inner join eng_assignment w on w.oid = :p0 and a.activityoid = w.activityoid " +
                "where a.ispublic = 1 or a.uploaderoid = w.performeroid or a.uploadassignoid = w.oid or ua.activityoid <> w.activityoid", assignOID);
        }

        /// <summary>档案中的附件（FRM_ARCHIVESCONTENT 中 ISATTACH 为 1 的）；失败返回 null</summary>
        public AttachedFileList GetArchiveAttaches(long archiveOID)
        {
            try
            {
                AttachedFileList list = new AttachedFileList();
                foreach (DataRow row in DbAccess.Query("select c.oid, c.title, c.attachext as fileext, p.oid as processoid, p.starttime, p.endtime, p.state " +
                    "from frm_archivescontent c inner join frm_archives a on c.archivesoid = a.oid inner join eng_process p on a.processoid = p.oid " +
                    "where a.oid = :p0 and c.isattach = 1 order by c.oid", archiveOID).Rows)
                {
                    list.Add(ToAttachedFile(row));
                }
                return list;
            }
            catch (Exception ex)
            {
                _error = ex.Message;
                return null;
            }
        }

        // The work item may change the attachments of its activity: process and activity running, the item in hand or a draft.
        private WorkItem EditableWorkItem(long assignOID)
        {
            // The state check is the only place this method sets the message; a null from
            // GetWorkItem is passed on as it is.
            WorkItem wi = GetWorkItem(assignOID, false, false, false);
            if (wi != null && (wi.ProcState != ProcessState.运行中 || wi.ActState != ActivityState.Running
                || (wi.State != AssignmentState.签收未办 && wi.State != AssignmentState.拟办)))
            {
                _error = "此工作项已不可编辑。";
                return null;
            }
            return wi;
        }

        // An attachment of the work item's activity that no other work item is changing.
        private AttachedFile OwnAttachment(WorkItem wi, long fileOID)
        {
            AttachedFile af = GetActAttachedFile(fileOID);
            if (af == null)
            {
                return null;
            }
            if (af.ActivityOID != wi.ActivityOID)
            {
                _error = string.Format("附件【{0}】不属于此工作项。", af.FileName);
                return null;
            }
            // An attachment with a null EDITASSIGNOID, or one locked by this very work item,
            // passes; a lock held by any other work item refuses it.
            object editor = DbAccess.Scalar("select editassignoid from frm_activityattach where oid = :p0", fileOID);
            if (editor != null && editor != DBNull.Value && Convert.ToInt64(editor) != wi.AssignOID)
            {
                _error = string.Format("附件【{0}】正由别人修改。", af.FileName);
                return null;
            }
            return af;
        }

        /// <summary>删除工作项所在环节的一个附件，其文件由 deleteFiles 删除</summary>
        public bool DelAttachedFile(long assignOID, long fileOID, DeleteFilesDelegate deleteFiles)
        {
            try
            {
                WorkItem wi = EditableWorkItem(assignOID);
                AttachedFile af = wi == null ? null : OwnAttachment(wi, fileOID);
                if (af == null)
                {
                    return false;
                }
                // The record goes first, and the file is removed only after that delete succeeded.
                // A null deleteFiles leaves the file on disk.
                DbAccess.Execute("delete from frm_activityattach where oid = :p0", fileOID);
                if (deleteFiles != null)
                {
                    deleteFiles(new[] { ActivityFilePath(af) });
                }
                return true;
            }
            catch (Exception ex)
            {
                _error = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 开始修改附件：附件未被锁定时由当前用户在此工作项中锁定，af 为该附件。返回持有锁的用户 OID，失败返回 -1
        /// </summary>
        public long EditAttach(long assignOID, long fileOID, ref AttachedFile af)
        {
            try
            {
                af = GetActAttachedFile(fileOID);
                if (af == null)
                {
                    return -1;
                }
                // The "edituseroid is null" condition takes the lock only when nobody holds it,
                // all in one statement. Reading the holder back tells the caller whether it won:
                // the result equals its own EditorOID only then.
                DbAccess.Execute("update frm_activityattach set edituseroid = :p0, editassignoid = :p1 where oid = :p2 and edituseroid is null",
                    EditorOID(assignOID), assignOID, fileOID);
                return DbAccess.ScalarInt64("select edituseroid from frm_activityattach where oid = :p0", fileOID);
            }
            catch (Exception ex)
            {
                _error = ex.Message;
                return -1;
            }
        }

        /// <summary>结束修改附件，释放此工作项持有的锁</summary>
        public void EndEditAttach(long assignOID, long fileOID)
        {
            try
            {
                // Only the work item holding the lock can release it; a call from any other item
                // changes nothing and reports no error.
                DbAccess.Execute("update frm_activityattach set edituseroid = null, editassignoid = null where oid = :p0 and editassignoid = :p1", fileOID, assignOID);
            }
            catch (Exception ex)
            {
                _error = ex.Message;
            }
        }

        /// <summary>保存修改后的附件：saveFile 把文件写入附件在其环节中的目录及业务附件目录，附件记为已修改</summary>
        public bool SaveAttach(long assignOID, AttachedFile file, SaveFileDelegate saveFile)
        {
            try
            {
                WorkItem wi = EditableWorkItem(assignOID);
                AttachedFile af = wi == null ? null : OwnAttachment(wi, file.OID);
                if (af == null)
                {
                    return false;
                }
                // The same file is written twice, to the activity directory and then to the
                // process attachment directory. The record is marked modified only after both
                // writes returned.
                saveFile(PublicAssistant.GetActivityAttachFilePath(SysBizString.Instance.FSConfigFilePath, af.ProcessOID, af.ActivityOID, af.ProcessStartTime));
                saveFile(PublicAssistant.GetProcessAttachFilePath(SysBizString.Instance.FSConfigFilePath, af.ProcessOID, af.ProcessStartTime));
                DbAccess.Execute("update frm_activityattach set ismodified = 1 where oid = :p0", af.OID);
                return true;
            }
            catch (Exception ex)
            {
                _error = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Activity directory, a backslash, then FileName; FinishBiz uses the same path to find the
        /// file it copies.
        /// </summary>
        private static string ActivityFilePath(AttachedFile af)
        {
            return PublicAssistant.GetActivityAttachFilePath(SysBizString.Instance.FSConfigFilePath, af.ProcessOID, af.ActivityOID, af.ProcessStartTime)
                + "\\" + af.FileName;
        }
    }
}
