using System.Data;
using norviNia.Web.OracleDAL;
using norviNia.Web.DALFactory.Console;
using norviNia.Web.IDAL.Console;

namespace norviNia.Web.Business.Console
{
    /// <summary>
    /// 组织结构
    /// </summary>
    public class DepBll
    {
        /// <summary>
        /// The getter creates a new data-layer instance on every access, so each static wrapper
        /// below works on its own instance.
        /// </summary>
        private static IDep Dal
        {
            get { return DepDFactory.CreateInstance(); }
        }

        /// <summary>指定层级的部门</summary>
        public static DataTable DataSetByDepLevel(int levelNo)
        {
            // Deleted departments and groups (isgroup not 0) are excluded. Ordering by orderid and
            // then oid keeps ties stable.
            return DbAccess.Query("select * from eng_department where levelno = :p0 and isdeleted = 0 and isgroup = 0 order by orderid, oid", levelNo);
        }

        /// <summary>下一级部门</summary>
        public static DataTable DataSetByNextDepOid(long depOid)
        {
            // This returns only direct children, with the same filters and ordering as the level
            // query.
            return DbAccess.Query("select * from eng_department where parentoid = :p0 and isdeleted = 0 and isgroup = 0 order by orderid, oid", depOid);
        }

        /// <summary>指定层级的下一级部门</summary>
        public DataTable GetNext(int levelNo)
        {
            // For example, levelNo 2 returns every level-3 department, not only the children of
            // one department.
            return DataSetByDepLevel(levelNo + 1);
        }

        public static DataTable GetAllDep(string strWhere) { return Dal.GetAllDep(strWhere); }
        public static DataTable GetHistroyDep(string strWhere, string startDate, string endDate) { return Dal.GetHistroyDep(strWhere, startDate, endDate); }
        public static DataTable GetHistroyPostByDepOid(long depOid, string startDate, string endDate, int levelno) { return Dal.GetHistroyPostByDepOid(depOid, startDate, endDate, levelno); }
        public static DataTable GetBizPlanByDepOid(long depOid) { return Dal.GetBizPlanByDepOid(depOid); }
        public static DataTable GetDepinfoDepOid(long depOid) { return Dal.GetDepinfoDepOid(depOid); }
        public static DataTable GetDepPostUsersWithOnlineInfo(long deptOID) { return Dal.GetDepPostUsersWithOnlineInfo(deptOID); }
        public static DataTable GetDepUsersWithOnlineInfo(long deptOID, string filter) { return Dal.GetDepUsersWithOnlineInfo(deptOID, filter); }
        public static DataTable GetDepUsersbypost(long depOid, string filter) { return Dal.GetDepUsersbypost(depOid, filter); }
        public static DataTable GetDeptLeader(long depOid) { return Dal.GetDeptLeader(depOid); }
        public static string GetDeptNameByOID(long deptOid) { return Dal.GetDeptNameByOID(deptOid); }
        public static string GetFullDepName(long depOid) { return Dal.GetFullDepName(depOid); }
        public static DataTable GetPostByDepOid(long depOid) { return Dal.GetPostByDepOid(depOid); }
        public static DataTable GetretransmitPostUser(long depOid) { return Dal.GetretransmitPostUser(depOid); }
        public static long GetTopDep(long curDepOid) { return Dal.GetTopDep(curDepOid); }
        public static DataTable GetUpDep(long depOid) { return Dal.GetUpDep(depOid); }
        public static int JudgeInclude(long parentDepOid, long curDepOid) { return Dal.JudgeInclude(parentDepOid, curDepOid); }
    }
}
