using System;
using System.Collections.Generic;
using System.Data;
using norviNia.Web.DataEntity.ReviewSpecRight;
using norviNia.Web.IDAL.ReviewSpecRight;
using norviNia.Web.OracleDAL.PersonalAssistant;

namespace norviNia.Web.OracleDAL.ReviewSpecRight
{
    /// <summary>
    /// 业务提交特殊权限（FRM_REVIEWSPECRIGHT）：每个用户一条当前（ISCANCEL = 0）的设置，撤销了的为历史；
    /// ISPASSED = 1 为已核定
    /// </summary>
    public class ReviewSpecRightDal : IReviewSpecRight
    {
        /// <summary>部门管理员的基础岗位：其岗位不是业务岗位</summary>
        private const long DepAdminUnderlyingPost = 10100;

        /// <summary>
        /// The trailing space lets "where ..." be appended. The left joins keep rows that have no
        /// creator or verifier yet.
        /// </summary>
        private const string RightSelect = "select r.*, u.name as username, c.name as creatorname, v.name as verusername " +
            "from frm_reviewspecright r left join eng_user u on r.useroid = u.oid left join eng_user c on r.createoruseroid = c.oid " +
            "left join eng_user v on r.veruseroid = v.oid ";

        /// <summary>用户是否有业务提交岗位（部门管理员岗位以外的岗位）</summary>
        public bool GetIsReviewPost(long OID)
        {
            // coalesce makes a post with no underlying post count as a business post. Deleted
            // posts (isdeleted <> 0) are ignored.
            return DbAccess.ScalarInt64("select count(*) from eng_userpost up inner join eng_actualpost ap on up.postoid = ap.oid and ap.isdeleted = 0 " +
                "where up.useroid = :p0 and coalesce(ap.underlyingpostoid, 0) <> :p1", OID, DepAdminUnderlyingPost) > 0;
        }

        public DataTable GetReviewSpecRightData(long OID)
        {
            return DbAccess.Query(RightSelect + "where r.oid = :p0", OID);
        }

        /// <summary>用户（Useroid）当前的设置改为 model 的值，没有当前设置时新增一条</summary>
        public bool UpdateReviewSpecRightData(ReviewSpecRightData model)
        {
            try
            {
                // Position i in this list binds :pi in both statements. The insert appends the new
                // oid as :p13. A DateTime.MinValue createtime becomes now, and a MinValue vertime
                // is stored as null (not yet verified).
                List<object> v = new List<object> { model.Useroid, model.Depoid, model.Postoid, model.Retransmituseroid, model.Createoruseroid,
                    model.Createtimr == DateTime.MinValue ? DateTime.Now : model.Createtimr, model.Verpostoid, model.Veruseroid,
                    model.Vertime == DateTime.MinValue ? (object)null : model.Vertime, model.Ispassed, model.Reason, model.IsCancel, model.CancelIspass };
                // Only the current row (iscancel = 0) is touched, so cancelled rows stay as
                // history. A nonzero model.IsCancel turns the current row into history.
                int n = DbAccess.Execute("update frm_reviewspecright set depoid = :p1, postoid = :p2, retransmituseroid = :p3, createoruseroid = :p4, " +
                    "createtime = :p5, verpostoid = :p6, veruseroid = :p7, vertime = :p8, ispassed = :p9, reason = :p10, iscancel = :p11, " +
                    "cancelispass = :p12 where useroid = :p0 and iscancel = 0", v.ToArray());
                // Inserts only when the user has no current row, which keeps current rows at one
                // per user.
                if (n == 0)
                {
                    v.Add(DbAccess.NewOid("frm_reviewspecright"));
                    n = DbAccess.Execute("insert into frm_reviewspecright (oid, useroid, depoid, postoid, retransmituseroid, createoruseroid, createtime, " +
                        "verpostoid, veruseroid, vertime, ispassed, reason, iscancel, cancelispass) " +
                        "values (:p13, :p0, :p1, :p2, :p3, :p4, :p5, :p6, :p7, :p8, :p9, :p10, :p11, :p12)", v.ToArray());
                }
                return n > 0;
            }
            catch (Exception)
            {
                // No message is kept here; the caller only sees false.
                return false;
            }
        }

        /// <summary>部门的设置记录，新的在前</summary>
        public DataTable GetSpecialRightHistory(long UserDepOid, int In_CurPage, int In_PageSize, ref int In_PageCount, ref int In_PageTotalCount)
        {
            List<object> args = new List<object>();
            // Rows with the same createtime are ordered by oid so pages do not overlap.
            string sql = RightSelect + "where r.depoid = " + PagedQuery.Arg(args, UserDepOid) + " order by r.createtime desc, r.oid desc";
            return PagedQuery.Page(sql, args, In_CurPage, In_PageSize, ref In_PageCount, ref In_PageTotalCount);
        }

        /// <summary>用户当前（未撤销）的设置</summary>
        public DataTable GetIsAlreadySpecialRight(long OID)
        {
            // Expected to return at most one row, since UpdateReviewSpecRightData inserts only
            // when no current row exists.
            return DbAccess.Query(RightSelect + "where r.useroid = :p0 and r.iscancel = 0", OID);
        }

        /// <summary>用户当前已核定的设置</summary>
        public DataTable GetCurrentSpecialRight(long OID)
        {
            return DbAccess.Query(RightSelect + "where r.useroid = :p0 and r.iscancel = 0 and r.ispassed = 1", OID);
        }
    }
}
