using System.Data.Common;

namespace norviNia.Core
{
    public static partial class PublicAssistant
    {
        /// <summary>{ oid, short name } of the level-2 department holding deptOID, read through the caller's open command</summary>
        public static object[] GetTopDeptOIDByDeptOID2(DbCommand comm, long deptOID)
        {
            return TopDept(DeptTable(comm), deptOID);
        }
    }
}
