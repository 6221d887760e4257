using System.Data;
using norviNia.Web.DALFactory.BulletinNotice;
using norviNia.Web.DataEntity.BulletinNotice;
using norviNia.Web.IDAL.BulletinNotice;

namespace norviNia.Web.Business.BulletinNotice
{
    /// <summary>
    /// 通知公告：待发布、发布、已发布及阅读记录
    /// </summary>
    public partial class BulletinNoticeBll
    {
        /// <summary>
        /// There is one data-layer instance per BLL object. Every method below only delegates to
        /// it.
        /// </summary>
        private readonly IBulletinNotice dal = BulletinNoticeFactory.CreateInstance();

        public DataTable SearchNotice(long OID, BulletinNoticeData model) { return dal.SearchNotice(OID, model); }

        /// <summary>
        /// In_State is an int here but a string in GetAllNotice. Page count and total count come
        /// back through ref.
        /// </summary>
        public DataTable GetNoIssueNotice(long In_UserOID, int In_State, string In_Title, string In_StartDate, string In_EndDate,
                                          int In_CurPage, int In_PageSize, ref int In_PageCount, ref int In_PageTotalCount)
        {
            return dal.GetNoIssueNotice(In_UserOID, In_State, In_Title, In_StartDate, In_EndDate, In_CurPage, In_PageSize, ref In_PageCount, ref In_PageTotalCount);
        }

        public bool IssueNotice(BulletinNoticeData model) { return dal.IssueNotice(model); }

        public DataTable GetAttach(long OID) { return dal.GetAttach(OID); }

        /// <summary>
        /// In_State is passed as a string, unlike GetNoIssueNotice, so the two cannot share a
        /// caller variable.
        /// </summary>
        public DataTable GetAllNotice(long In_UserOID, string In_State, string In_Title, string In_StartDate, string In_EndDate,
                                      int In_CurPage, int In_PageSize, ref int In_PageCount, ref int In_PageTotalCount)
        {
            return dal.GetAllNotice(In_UserOID, In_State, In_Title, In_StartDate, In_EndDate, In_CurPage, In_PageSize, ref In_PageCount, ref In_PageTotalCount);
        }

        public bool SetNoticeToRead(long oid, long userOid) { return dal.SetNoticeToRead(oid, userOid); }

        public DataTable GetReadNoticUser(long OID) { return dal.GetReadNoticUser(OID); }

        public DataTable GetReceiveNoticUser(long OID) { return dal.GetReceiveNoticUser(OID); }
    }
}
