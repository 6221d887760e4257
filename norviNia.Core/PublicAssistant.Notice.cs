using System;
using System.Data;
using System.Data.Common;

namespace norviNia.Core
{
    public static partial class PublicAssistant
    {
        /// <summary>
        /// The condition "column within the days from .. to" (both days included); a bound of DateTime.MinValue
        /// (no date chosen) is left out; "" when both are.
        /// </summary>
        public static string GetColumnDateFilter(string columnName, DateTime from, DateTime to)
        {
            string filter = "";
            if (from != DateTime.MinValue)
            {
                filter = string.Format("{0} >= {1}", columnName, GetStringToDateTimeExp(from.Date));
            }
            if (to != DateTime.MinValue)
            {
                filter += (filter == "" ? "" : " and ") + string.Format("{0} < {1}", columnName, GetStringToDateTimeExp(to.Date.AddDays(1)));
            }
            return filter;
        }

        /// <summary>
        /// The users (column useroid) of the department deptOID, with its sub-departments when withSubDepts, through
        /// the command's connection; deleted users only when withDels; the department's own users left out when noRootDeptUsers.
        /// </summary>
        public static DataSet GetDeptUsers(DbCommand cmd, long deptOID, bool withSubDepts, bool withDels, bool noRootDeptUsers, bool forSelect)
        {
            string depts = withSubDepts
                ? "with recursive d(oid) as (select oid from eng_department where oid = {0} union select c.oid from eng_department c inner join d on c.parentoid = d.oid where c.isdeleted = 0) select oid from d"
                : "select {0}";
            string sql = string.Format("select u.oid as useroid, u.id as userid, u.name as username, u.departmentoid from eng_user u where u.departmentoid in (" + depts + ")", deptOID);
            if (!withDels)
            {
                sql += " and u.delflag = 0";
            }
            if (noRootDeptUsers)
            {
                sql += string.Format(" and u.departmentoid <> {0}", deptOID);
            }
            cmd.CommandText = sql + " order by u.orderid, u.name";
            cmd.Parameters.Clear();
            DataSet ds = new DataSet();
            using (DbDataReader rd = cmd.ExecuteReader())
            {
                ds.Load(rd, LoadOption.OverwriteChanges, "users");
            }
            return ds;
        }
    }
}
