using System.Data;
using norviNia.Web.DALFactory.Console;
using norviNia.Web.IDAL.Console;

namespace norviNia.Web.Business.Console
{
    /// <summary>
    /// 岗位
    /// </summary>
    public partial class PostBll
    {
        /// <summary>
        /// Every access goes through the factory. This class holds no data layer instance of its
        /// own.
        /// </summary>
        private static IPost Dal
        {
            get { return PostDFactory.CreateInstance(); }
        }

        public static DataTable GetPostInfo(long postOid) { return Dal.GetPostInfoByOID(postOid); }

        public static string GetPostNameByOID(long postOid)
        {
            DataTable dt = Dal.GetPostInfoByOID(postOid);
            // Returns an empty string when the post has no row, so a missing post looks the same
            // as an unnamed one.
            return dt.Rows.Count > 0 ? dt.Rows[0]["name"].ToString() : "";
        }

        /// <summary>
        /// These members pass the call straight to the data layer, with no checks or conversion
        /// here.
        /// </summary>
        public static string GetDepUpPathByPost(long postOid) { return Dal.GetPostDepUp(postOid); }
        public static DataTable GetSupPost(long postOid) { return Dal.GetSupPost(postOid); }
        public static DataTable GetSamePost(long postOid) { return Dal.GetSamePost(postOid); }
        public static DataTable GetAllSupPost(long postOid) { return Dal.GetAllSupPost(postOid); }
        public static DataTable GetAllDownPost(long postOid) { return Dal.GetAllDownPost(postOid); }
        public static DataTable GetUserByPost(long postOid) { return Dal.GetUserByPost(postOid); }
        public static DataTable GetHistroyUserByPost(long postOid, string startDate, string endDate) { return Dal.GetHistroyUserByPost(postOid, startDate, endDate); }
        public static DataTable GetUsersByPostsWithOnlineInfo(long[] postOids) { return Dal.GetUsersByPostsWithOnlineInfo(postOids); }
        public static long[] GetDealPostList(long[] originalPostList, long referencePostOid) { return Dal.GetDealPostList(originalPostList, referencePostOid); }
        public static DataTable GetPostDepAllPath(long postOid) { return Dal.GetPostDepAllPath(postOid); }
        public static DataTable GetBizPlanByPostOID(long postOid) { return Dal.GetBizPlanByPostOID(postOid); }
        public static long GetDeptOIDByPostOID(long postOid) { return Dal.GetDeptOIDByPostOID(postOid); }
    }
}
