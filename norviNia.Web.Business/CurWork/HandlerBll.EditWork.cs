using System;
using norviNia.Core.Meta;
using norviNia.Core.Meta.EAPI;
using norviNia.Core.Meta.Objects;
using norviNia.Web.OracleDAL;

namespace norviNia.Web.Business.CurWork
{
    public partial class HandlerBll
    {
        /// <summary>
        /// 保存第一个环节（草稿）上所填的：业务的主题、归档位置、部门业务分类、时限（DateTime.MinValue 为不限）与保密级别，
        /// 正文（content 为 null 时不改），工作项的意见与延迟原因
        /// </summary>
        public bool SaveDraftWork(long assignOID, string subject, string opinion, string content, long archivesCatalogOID, DateTime limitDate,
            BusinessSecrecyLevel secrecyLevel, long deptCatalogOID, string delayReason)
        {
            // Each step writes on its own, in this order: process info, limit and secrecy, then
            // opinion, delay reason and content. A failure part way leaves the earlier steps
            // saved.
            WorkItem wi = EditableWorkItem(assignOID);
            // An archive catalog of 0 or less is passed as null.
            if (wi == null || !UpdateProcInfo(wi.ProcessOID, subject, archivesCatalogOID > 0 ? (long?)archivesCatalogOID : null, deptCatalogOID, null, null, null))
            {
                return false;
            }
            try
            {
                // DateTime.MinValue is stored as null, the value LimitText shows as 不限.
                DbAccess.Execute("update eng_process set limitdate = :p0, secrecylevel = :p1 where oid = :p2",
                    limitDate == DateTime.MinValue ? null : (object)limitDate, (int)secrecyLevel, wi.ProcessOID);
            }
            catch (Exception ex)
            {
                _error = ex.Message;
                return false;
            }
            return SaveWork(assignOID, opinion, delayReason, content);
        }

        /// <summary>保存工作项的意见与延迟原因，及业务的正文（content 为 null 时不改）</summary>
        public bool SaveWork(long assignOID, string opinion, string delayReason, string content)
        {
            WorkItem wi = EditableWorkItem(assignOID);
            // Short-circuits, so a failed opinion save stops the later saves. A null content skips
            // the content save and still counts as success.
            return wi != null && SaveOpinion(assignOID, opinion) && SaveDelayReason(assignOID, delayReason)
                && (content == null || SaveWorkContent(wi.ProcessOID, content));
        }

        /// <summary>保存工作项中的各份表单（见 SaveWorkForm）</summary>
        public bool SaveForms(long assignOID, WorkFormList forms)
        {
            // Stops at the first form that fails, and the forms before it stay saved. An empty
            // list returns true.
            foreach (WorkForm wf in forms)
            {
                if (!SaveWorkForm(assignOID, wf))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>从工作项所在环节去掉一份表单（ENG_ACTIVITYFORM.REMOVEASSIGNOID）</summary>
        public bool DelForm(long assignOID, long formOID)
        {
            WorkItem wi = EditableWorkItem(assignOID);
            if (wi == null)
            {
                return false;
            }
            // The row is kept and only marked with the removing work item, and GetWorkForms skips
            // marked rows. The activity condition stops an item from removing another activity's
            // form. A form already removed counts as not found.
            if (DbAccess.Execute("update eng_activityform set removeassignoid = :p0 where oid = :p1 and activityoid = :p2 and removeassignoid is null",
                assignOID, formOID, wi.ActivityOID) == 0)
            {
                _error = "找不到要删除的表单。";
                return false;
            }
            return true;
        }

        /// <summary>结束业务后要做的：业务的表单（不带内容），业务定义所列的下游业务；失败返回 null</summary>
        public ProcessFinishInstruction GetFinishInstruction(long assignOID)
        {
            // A null at any step returns null; the forms are read without content.
            WorkItem wi = GetWorkItem(assignOID, false, false, false);
            Process p = wi == null ? null : getproc(wi.ProcessOID);
            WorkFormList forms = p == null ? null : GetProcWorkForms(wi.ProcessOID, false);
            if (forms == null)
            {
                return null;
            }
            ProcessFinishInstruction pfi = new ProcessFinishInstruction();
            pfi.ProcessOID = wi.ProcessOID;
            pfi.SubBizOIDs.AddRange(p.SubBizOIDs);
            pfi.FormsWithoutContent.AddRange(forms);
            return pfi;
        }

        /// <summary>结束自由流程的业务（见 FinishBiz）</summary>
        public bool FinishFreeWork(long assignOID, ProcessResult result, bool sendSMS, string[] files, ArchiveFilesDelegate archiveFiles)
        {
            return FinishBiz(assignOID, result, sendSMS, files, archiveFiles);
        }
    }
}
