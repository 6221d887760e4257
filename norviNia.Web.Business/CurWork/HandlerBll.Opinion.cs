using System;
using norviNia.Web.OracleDAL;

namespace norviNia.Web.Business.CurWork
{
    public partial class HandlerBll
    {
        /// <summary>保存工作项的处理意见（ENG_ASSIGNMENT.SIGNOPINION）；工作项须在办或为草稿</summary>
        public bool SaveOpinion(long assignOID, string opinion)
        {
            return SaveAssignText(assignOID, "signopinion", opinion);
        }

        /// <summary>保存工作项的延迟原因（ENG_ASSIGNMENT.DELAYREASON）；工作项须在办或为草稿</summary>
        public bool SaveDelayReason(long assignOID, string reason)
        {
            return SaveAssignText(assignOID, "delayreason", reason);
        }

        /// <summary>
        /// Shared by both savers. column goes into the SQL text itself, not as a bound value, so
        /// callers pass one of the fixed column names.
        /// </summary>
        private bool SaveAssignText(long assignOID, string column, string text)
        {
            try
            {
                // A work item that cannot be edited leaves the column unchanged and gives false.
                if (EditableWorkItem(assignOID) == null)
                {
                    return false;
                }
                // An empty text is stored as null, so clearing the field leaves the column null.
                DbAccess.Execute("update eng_assignment set " + column + " = :p0 where oid = :p1", text == "" ? null : text, assignOID);
                return true;
            }
            catch (Exception ex)
            {
                _error = ex.Message;
                return false;
            }
        }
    }
}
