using norviNia.Web.OracleDAL;

namespace norviNia.Web.Business.Console
{
    public partial class UserBll
    {
        /// <summary>用户所在岗位的基本岗位的最高级别（无基本岗位时为0）</summary>
        public static int GetmaxPostNo(long userOid)
        {
            // coalesce gives 0 when the user has no post or only deleted posts. Posts whose
            // underlying post is missing drop out through the inner join.
            return (int)DbAccess.ScalarInt64("select coalesce(max(u.levelno), 0) from eng_userpost up " +
                "join eng_actualpost ap on ap.oid = up.postoid and ap.isdeleted = 0 " +
                "join eng_underlyingpost u on u.oid = ap.underlyingpostoid where up.useroid = :p0", userOid);
        }
    }
}
