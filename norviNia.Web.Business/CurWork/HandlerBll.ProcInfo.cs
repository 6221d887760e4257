using System;
using norviNia.Core.Meta;
using norviNia.Web.OracleDAL;

namespace norviNia.Web.Business.CurWork
{
    public partial class HandlerBll
    {
        /// <summary>
        /// 改业务的主题、部门业务分类与紧急程度（办理人提交前在工作页面上所改的）；archivesCatalogOID、importance 为 null 时不改。
        /// 自由流程另有 procID（不在业务上保存）
        /// </summary>
        public bool UpdateProcInfo(long procOID, string subject, long? archivesCatalogOID, long deptCatalogOID, WorkImportance? importance, string impLevel, string procID)
        {
            try
            {
                // subject is always written, even when null. A deptCatalogOID of 0 or less keeps
                // the current category. :p1 is named twice but bound to one value.
                DbAccess.Execute("update eng_process set subject = :p0, deptcatalogoid = case when :p1 > 0 then :p1 else deptcatalogoid end, " +
                    "importance = coalesce(:p2, importance), archivescatalogoid = coalesce(:p3, archivescatalogoid) where oid = :p4",
                    subject, deptCatalogOID, importance.HasValue ? (object)(int)importance.Value : null, archivesCatalogOID, procOID);
                return true;
            }
            catch (Exception ex)
            {
                _error = ex.Message;
                return false;
            }
        }

        /// <summary>保存自由流程业务的正文（ENG_PROCESS.WORKCONTENT）</summary>
        public bool SaveWorkContent(long procOID, string content)
        {
            try
            {
                // The content is stored as given, and an empty string is not turned into null.
                DbAccess.Execute("update eng_process set workcontent = :p0 where oid = :p1", content, procOID);
                return true;
            }
            catch (Exception ex)
            {
                _error = ex.Message;
                return false;
            }
        }

        /// <summary>收回已提交而接收人未签收的工作；notify 时告知接收人</summary>
        public bool TakeBack(long assignOID, bool notify)
        {
            // false marks a take-back of a submission. TakeBackReassign passes true for a
            // reassignment.
            return Done(_wlh.TakeBack(assignOID, false));
        }

        /// <summary>收回已分发而接收人未签收的工作</summary>
        public bool TakeBackReassign(long assignOID, bool notify)
        {
            return Done(_wlh.TakeBack(assignOID, true));
        }
    }
}
