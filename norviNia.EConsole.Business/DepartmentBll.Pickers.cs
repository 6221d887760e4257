using System.Data;
using norviNia.Web.DALFactory.Console;

namespace norviNia.EConsole.Business
{
    /// <summary>
    /// 选人对话框用到的机构数据：岗位、岗位上的用户、机构的用户（带在线状态）
    /// </summary>
    public partial class DepartmentBll
    {
        public DataTable GetPostByDepOid(long depOid)
        {
            return DepDFactory.CreateInstance().GetPostByDepOid(depOid);
        }

        public DataTable GetDepPostUsersWithOnlineInfo(long deptOID)
        {
            return DepDFactory.CreateInstance().GetDepPostUsersWithOnlineInfo(deptOID);
        }

        public DataTable GetDepUsersWithOnlineInfo(long deptOID, string filter)
        {
            return DepDFactory.CreateInstance().GetDepUsersWithOnlineInfo(deptOID, filter);
        }

        /// <summary>未删除的机构，去掉oid及其下级机构（选上级机构时用）</summary>
        public DataSet GetDeptExceptChildren(long oid)
        {
            // The recursive query gathers oid and all its descendants. Excluding them keeps a
            // department from becoming the parent of itself or of anything below it. union drops
            // repeats, so a cycle in the data cannot recurse forever.
            return GetList("oid not in (with recursive sub(oid) as (select cast(" + oid + " as bigint) union " +
                "select d.oid from eng_department d join sub on d.parentoid = sub.oid) select oid from sub)");
        }
    }
}
