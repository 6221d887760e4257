using System;
using System.Data;
using norviNia.Web.DALFactory.Hastn;
using norviNia.Web.DataEntity.Hastn;
using norviNia.Web.IDAL.Hastn;
using norviNia.Web.OracleDAL;

namespace norviNia.Web.Business.Hastn
{
    /// <summary>
    /// 督办。STATE：0 未回执，1 已回执；ACTIVITYOID 为督办的业务
    /// </summary>
    public class HastnBll
    {
        /// <summary>
        /// Each HastnBll object makes its own DAL instance.
        /// </summary>
        private IHastn Dal = new HastnDFactory().CreateInstance();

        /// <summary>
        /// 发送督办：vState 为新督办的状态，vIsSendPhone 为是否同发短信；vIsSendEmail 时为被督办人排一封邮件（发件人 vFromName）。
        /// 返回新督办的 OID，失败为 -1
        /// </summary>
        public long InserNewRecord(long vActivityOID, string vTitle, string vContent, long vSenderOID, long vAccepterOID, int vState, bool vIsSendPhone,
            long vAssignmentOID, long vProcessOID, bool vIsSendEmail, string vFromName)
        {
            HastnInfo info = new HastnInfo();
            info.ACTIVITYOID = vActivityOID;
            info.TITLE = vTitle;
            info.CONTENT = vContent;
            info.SENDEROID = vSenderOID;
            info.ACCEPTEROID = vAccepterOID;
            info.STATE = vState;
            info.ISSENDPHONE = vIsSendPhone ? 1 : 0;
            info.Assignmentoid = vAssignmentOID;
            info.SENDDATE = DateTime.Now;
            long oid = Dal.InserNewRecord(info);
            // Mail is queued only when the record was saved. The select yields no row when the
            // accepter has no email address. sourceoid carries the process OID.
            if (oid > 0 && vIsSendEmail)
            {
                DbAccess.Execute("insert into ims_email (emailtype, fromname, receiveremail, receiverid, receivername, receiveroid, regtime, sourceoid, state) " +
                    "select 'hastn', :p0, u.email, u.id, u.name, u.oid, localtimestamp, :p1, 0 from eng_user u where u.oid = :p2 and coalesce(u.email, '') <> ''",
                    vFromName, vProcessOID, vAccepterOID);
            }
            return oid;
        }

        /// <summary>
        /// 回执：写入回执内容，状态改为已回执
        /// </summary>
        public bool UpdateOldRecord(long vRecordOID, string vLastReason)
        {
            HastnInfo info = new HastnInfo();
            info.OID = vRecordOID;
            info.LASTREASON = vLastReason;
            // 1 means receipted, as in the class summary.
            info.STATE = 1;
            info.ACCEPTDATE = DateTime.Now;
            return Dal.UpdateOldRecord(info);
        }

        /// <summary>
        /// Only the OID is set, as the lookup key.
        /// </summary>
        public HastnInfo GetHastnInfoStruct(long vRecordOID)
        {
            HastnInfo info = new HastnInfo();
            info.OID = vRecordOID;
            return Dal.GetHastnInfoStruct(info);
        }

        /// <summary>
        /// 业务上发给被督办人的全部督办
        /// </summary>
        public DataTable GetAllHastnInfoByProcessOID(long vProcessOID, long vAccepterOID)
        {
            HastnInfo info = new HastnInfo();
            // The process OID goes in ACTIVITYOID, which holds the business per the class summary.
            info.ACTIVITYOID = vProcessOID;
            info.ACCEPTEROID = vAccepterOID;
            return Dal.GetAllHastnInfo(info);
        }

        /// <summary>
        /// Callers pass 0 for whichever of sender or accepter the query is not about.
        /// </summary>
        private static HastnInfo Para(long vSenderOID, long vAccepterOID, int vCurPage, int vPageSize, string vStartDate, string vEndDate)
        {
            HastnInfo info = new HastnInfo();
            info.SENDEROID = vSenderOID;
            info.ACCEPTEROID = vAccepterOID;
            info.para_CurPage = vCurPage;
            info.para_PageSize = vPageSize;
            info.para_StartDate = vStartDate;
            info.para_EndDate = vEndDate;
            return info;
        }

        /// <summary>
        /// 发给用户、未回执的督办
        /// </summary>
        public DataTable GetHastnInfoByOther(long vUserOID, int vCurPage, int vPageSize, ref int vPageCount, ref int vTotalCount, string vStartDate, string vEndDate)
        {
            HastnInfo info = Para(0, vUserOID, vCurPage, vPageSize, vStartDate, vEndDate);
            DataTable dt = Dal.GetHastnInfoByOther(info);
            // The DAL fills the page count and total into info, so they are read after the call.
            vPageCount = info.para_PageCount;
            vTotalCount = info.para_PageTotalCount;
            return dt;
        }

        /// <summary>
        /// 发给用户、已回执的督办
        /// </summary>
        public DataTable GetOldHastnInfoByOther(long vUserOID, int vCurPage, int vPageSize, ref int vPageCount, ref int vTotalCount, string vStartDate, string vEndDate)
        {
            HastnInfo info = Para(0, vUserOID, vCurPage, vPageSize, vStartDate, vEndDate);
            DataTable dt = Dal.GetOldHastnInfoByOther(info);
            vPageCount = info.para_PageCount;
            vTotalCount = info.para_PageTotalCount;
            return dt;
        }

        /// <summary>
        /// 用户发出、未回执的督办
        /// </summary>
        public DataTable GetHastnInfoBySender(long vUserOID, int vCurPage, int vPageSize, out int vPageCount, out int vTotalCount, string vStartDate, string vEndDate)
        {
            // These overloads use out, so callers need not initialise the counts.
            HastnInfo info = Para(vUserOID, 0, vCurPage, vPageSize, vStartDate, vEndDate);
            DataTable dt = Dal.GetHastnInfoBySender(info);
            vPageCount = info.para_PageCount;
            vTotalCount = info.para_PageTotalCount;
            return dt;
        }

        /// <summary>
        /// 用户发出、已回执的督办
        /// </summary>
        public DataTable GetHastnInfoBySendBack(long vUserOID, int vCurPage, int vPageSize, out int vPageCount, out int vTotalCount, string vStartDate, string vEndDate)
        {
            HastnInfo info = Para(vUserOID, 0, vCurPage, vPageSize, vStartDate, vEndDate);
            DataTable dt = Dal.GetHastnInfoBySendBack(info);
            vPageCount = info.para_PageCount;
            vTotalCount = info.para_PageTotalCount;
            return dt;
        }
    }
}
