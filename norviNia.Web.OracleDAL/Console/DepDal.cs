using System;
using System.Collections.Generic;
using System.Data;
using norviNia.Web.IDAL.Console;

namespace norviNia.Web.OracleDAL.Console
{
    /// <summary>
    /// 组织结构信息（ENG_DEPARTMENT）
    /// </summary>
    public class DepDal : IDep
    {
        /// <summary>
        /// The fragment ends before "where" so callers can add joins and conditions. The left join
        /// keeps offline users with isonline 0. distinct merges the repeats a user gets from joins
        /// that match several posts.
        /// </summary>
        private const string OnlineUsers = "select distinct u.oid, u.id, u.name, u.orderid, u.departmentoid, u.offjoboid, o.oid as oloid, o.incustombrowser as isinecos, " +
            "case when o.useroid is null then 0 else 1 end as isonline from eng_user u left join con_onlineuser o on o.useroid = u.oid ";

        /// <summary>历史记录的一段有效期与 :p1（开始日期）到 :p2（结束日期，含当天）相交；日期为空时不限</summary>
        internal const string InRange = "begindate < coalesce(cast(nullif(:p2, '') as timestamp) + interval '1 day', 'infinity') " +
            "and (enddate is null or enddate > coalesce(cast(nullif(:p1, '') as timestamp), '-infinity'))";

        /// <summary>
        /// Users with several posts in the department appear once per post.
        /// </summary>
        public DataTable GetDepPostUsersWithOnlineInfo(long deptOID)
        {
            return DbAccess.Query("select u.oid, u.id, u.name, u.orderid, u.offjoboid, o.oid as oloid, o.incustombrowser as isinecos, up.userpriority, ap.oid as postoid, ap.name as postname, " +
                "case when o.useroid is null then 0 else 1 end as isonline from eng_actualpost ap " +
                "inner join eng_userpost up on up.postoid = ap.oid inner join eng_user u on up.useroid = u.oid and u.delflag = 0 " +
                "left join con_onlineuser o on o.useroid = u.oid where ap.departmentoid = :p0 and ap.isdeleted = 0 " +
                "order by ap.oid, up.userpriority, u.orderid", deptOID);
        }

        public DataTable GetDepUsersWithOnlineInfo(long deptOID, string filter)
        {
            // filter goes after the alias t, so it can use only the output columns and must bring
            // its own "where".
            return DbAccess.Query("select * from (" + OnlineUsers + "where u.departmentoid = :p0 and u.delflag = 0) t " + filter +
                " order by orderid, oid", deptOID);
        }

        public DataTable GetUserByDepOid(long strDepOid)
        {
            return DbAccess.Query("select * from eng_user where departmentoid = :p0 and delflag = 0 order by orderid, oid", strDepOid);
        }

        public DataTable GetAllDep(string strWhere)
        {
            string sql = "select * from eng_department where isdeleted = 0";
            // A null, empty or blank strWhere adds no condition.
            if (!string.IsNullOrEmpty(strWhere) && strWhere.Trim() != "")
            {
                sql += " and (" + strWhere + ")";
            }
            return DbAccess.Query(sql + " order by levelno, orderid, oid");
        }

        public DataTable GetHistroyDep(string strWhere, string startDate, string endDate)
        {
            // 时间段内有效过的部门（现行的和历史上的）；同一部门取时间段内最后的一段
            string sql = "select distinct on (oid) * from (select oid, parentoid, shortname, longname, isgroup, levelno, orderid, " +
                "createtime as begindate, cast(null as timestamp) as enddate from eng_department where isdeleted = 0 " +
                "union all select * from eng_departmenthis) h where " + InRange;
            if (!string.IsNullOrEmpty(strWhere) && strWhere.Trim() != "")
            {
                sql += " and (" + strWhere + ")";
            }
            // null fills :p0 so that the dates land on :p1 and :p2. distinct on keeps the first
            // row per oid, so the current row (null enddate) wins, otherwise the last ended
            // segment. The outer query then sorts by tree order.
            return DbAccess.Query("select * from (" + sql + " order by oid, enddate desc nulls first) t order by levelno, orderid, oid",
                null, startDate, endDate); // InRange 用 :p1、:p2
        }

        public DataTable GetPostByDepOid(long strDepOid)
        {
            return DbAccess.Query("select * from eng_actualpost where departmentoid = :p0 and isdeleted = 0 order by oid", strDepOid);
        }

        public DataTable GetHistroyPostByDepOid(long strDepOid, string startDate, string endDate, int levelno)
        {
            // 时间段内部门中有效过的岗位，基本岗位级别不高于 levelno
            return DbAccess.Query("select distinct on (h.oid) h.*, d.shortname as parentname from (select oid, departmentoid, name, " +
                "superioroid, underlyingpostoid, createtime as begindate, cast(null as timestamp) as enddate from eng_actualpost " +
                "where isdeleted = 0 union all select * from eng_actualposthis) h left join eng_underlyingpost u on h.underlyingpostoid = u.oid " +
                "left join eng_department d on h.departmentoid = d.oid where h.departmentoid = :p0 and coalesce(u.levelno, 0) <= :p3 and " +
                InRange + " order by h.oid, h.enddate desc nulls first", strDepOid, startDate, endDate, levelno);
        }

        public DataTable GetDepinfoDepOid(long strDepOid)
        {
            return DbAccess.Query("select * from eng_department where oid = :p0", strDepOid);
        }

        /// <summary>部门的上级链，从指定部门开始，到最上级部门为止</summary>
        internal List<DataRow> UpPath(long depOid)
        {
            // The first element is the department itself and the last is the top. The loop stops
            // at a null or 0 parent, at a missing row, or after 100 steps, so a cycle in parentoid
            // cannot loop forever.
            List<DataRow> path = new List<DataRow>();
            while (depOid > 0 && path.Count < 100)
            {
                DataTable dt = GetDepinfoDepOid(depOid);
                if (dt.Rows.Count == 0)
                {
                    break;
                }
                path.Add(dt.Rows[0]);
                object parent = dt.Rows[0]["parentoid"];
                depOid = parent == DBNull.Value ? 0 : Convert.ToInt64(parent);
            }
            return path;
        }

        public long GetTopDep(long curDepOid)
        {
            List<DataRow> path = UpPath(curDepOid);
            // An unknown department returns its own oid.
            return path.Count == 0 ? curDepOid : Convert.ToInt64(path[path.Count - 1]["oid"]);
        }

        public DataTable GetDepUsersbypost(long depOid, string filter)
        {
            return DbAccess.Query("select * from (" + OnlineUsers + "inner join eng_userpost up on up.useroid = u.oid " +
                "inner join eng_actualpost ap on up.postoid = ap.oid and ap.isdeleted = 0 where ap.departmentoid = :p0 and u.delflag = 0) t " +
                filter + " order by orderid, oid", depOid);
        }

        public string GetDeptNameByOID(long DeptOID)
        {
            object o = DbAccess.Scalar("select shortname from eng_department where oid = :p0", DeptOID);
            return o == null || o == DBNull.Value ? "" : o.ToString();
        }

        /// <summary>当前部门是指定部门本身或在其下级时返回1，否则返回0</summary>
        public int JudgeInclude(long ParentDepoid, long CurDepoid)
        {
            // A department counts as included in itself. Departments more than 100 levels down are
            // not found.
            foreach (DataRow row in UpPath(CurDepoid))
            {
                if (Convert.ToInt64(row["oid"]) == ParentDepoid)
                {
                    return 1;
                }
            }
            return 0;
        }

        public string GetFullDepName(long DepOId)
        {
            List<DataRow> path = UpPath(DepOId);
            List<string> names = new List<string>();
            // Reversed so the top comes first: top A with child B gives "A/B". An unknown
            // department gives "".
            for (int i = path.Count - 1; i >= 0; i--)
            {
                names.Add(path[i]["shortname"].ToString());
            }
            return string.Join("/", names.ToArray());
        }

        public DataTable GetDepCatalogInfoByOid(long DepCatalogOID)
        {
            return DbAccess.Query("select * from eng_deptbusinesscatalog where oid = :p0", DepCatalogOID);
        }

        public DataTable GetBizPlanByDepOid(long DepOid)
        {
            return DbAccess.Query("select * from eng_deptbusinesscatalog where departmentoid = :p0 order by orderid, oid", DepOid);
        }

        public DataTable GetDeptLeader(long DepOid)
        {
            // 部门主管：部门内没有本部门上级岗位的岗位上的用户
            return DbAccess.Query("select u.oid, u.oid as useroid, u.id, u.name, u.name as username, ap.oid as postoid, ap.name as postname from eng_actualpost ap " +
                "inner join eng_userpost up on up.postoid = ap.oid inner join eng_user u on up.useroid = u.oid and u.delflag = 0 " +
                "where ap.departmentoid = :p0 and ap.isdeleted = 0 and not exists (select 1 from eng_actualpost s " +
                "where s.oid = ap.superioroid and s.departmentoid = ap.departmentoid and s.isdeleted = 0) order by u.orderid", DepOid);
        }

        public DataTable GetretransmitPostUser(long DepOid)
        {
            return DbAccess.Query("select u.oid as useroid, u.id, u.name as username, ap.oid as postoid, ap.name as postname " +
                "from con_retransmitpost r inner join eng_actualpost ap on r.postoid = ap.oid and ap.isdeleted = 0 " +
                "inner join eng_userpost up on up.postoid = ap.oid inner join eng_user u on up.useroid = u.oid and u.delflag = 0 " +
                "where r.depoid = :p0 order by up.userpriority, u.orderid", DepOid);
        }

        public void GetDepCount(long depoid, ref int subdep, ref int subgroup, ref int subuser, ref int subpost)
        {
            // Direct children only: isgroup 0 are departments and 1 are groups.
            subdep = (int)DbAccess.ScalarInt64("select count(*) from eng_department where parentoid = :p0 and isgroup = 0 and isdeleted = 0", depoid);
            subgroup = (int)DbAccess.ScalarInt64("select count(*) from eng_department where parentoid = :p0 and isgroup = 1 and isdeleted = 0", depoid);
            subuser = (int)DbAccess.ScalarInt64("select count(*) from eng_user where departmentoid = :p0 and delflag = 0", depoid);
            subpost = (int)DbAccess.ScalarInt64("select count(*) from eng_actualpost where departmentoid = :p0 and isdeleted = 0", depoid);
        }

        public DataTable GetUpDep(long depoid)
        {
            // A top department, or an unknown oid, gives an empty table.
            return DbAccess.Query("select p.* from eng_department p inner join eng_department d on d.parentoid = p.oid where d.oid = :p0", depoid);
        }
    }
}
