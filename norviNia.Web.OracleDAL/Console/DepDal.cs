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
        private const string OnlineUsers = "select distinct u.oid, u.id, u.name, u.orderid, u.departmentoid, " +
            "case when o.useroid is null then 0 else 1 end as isonline from eng_user u left join con_onlineuser o on o.useroid = u.oid ";

        public DataTable GetDepPostUsersWithOnlineInfo(long deptOID)
        {
            return DbAccess.Query("select u.oid, u.id, u.name, u.orderid, ap.oid as postoid, ap.name as postname, " +
                "case when o.useroid is null then 0 else 1 end as isonline from eng_actualpost ap " +
                "inner join eng_userpost up on up.postoid = ap.oid inner join eng_user u on up.useroid = u.oid and u.delflag = 0 " +
                "left join con_onlineuser o on o.useroid = u.oid where ap.departmentoid = :p0 and ap.isdeleted = 0 " +
                "order by ap.oid, up.userpriority, u.orderid", deptOID);
        }

        public DataTable GetDepUsersWithOnlineInfo(long deptOID, string filter)
        {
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
            if (!string.IsNullOrEmpty(strWhere) && strWhere.Trim() != "")
            {
                sql += " and (" + strWhere + ")";
            }
            return DbAccess.Query(sql + " order by levelno, orderid, oid");
        }

        public DataTable GetHistroyDep(string strWhere, string startDate, string endDate)
        {
            throw new NotSupportedException("组织结构的历史记录不在本系统的数据库中。");
        }

        public DataTable GetPostByDepOid(long strDepOid)
        {
            return DbAccess.Query("select * from eng_actualpost where departmentoid = :p0 and isdeleted = 0 order by oid", strDepOid);
        }

        public DataTable GetHistroyPostByDepOid(long strDepOid, string startDate, string endDate, int levelno)
        {
            throw new NotSupportedException("岗位的历史记录不在本系统的数据库中。");
        }

        public DataTable GetDepinfoDepOid(long strDepOid)
        {
            return DbAccess.Query("select * from eng_department where oid = :p0", strDepOid);
        }

        /// <summary>部门的上级链，从指定部门开始，到最上级部门为止</summary>
        internal List<DataRow> UpPath(long depOid)
        {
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
            throw new NotSupportedException("部门业务计划的统计不在本系统的数据库中。");
        }

        public DataTable GetDeptLeader(long DepOid)
        {
            // 部门主管：部门内没有本部门上级岗位的岗位上的用户
            return DbAccess.Query("select u.oid, u.id, u.name, ap.oid as postoid, ap.name as postname from eng_actualpost ap " +
                "inner join eng_userpost up on up.postoid = ap.oid inner join eng_user u on up.useroid = u.oid and u.delflag = 0 " +
                "where ap.departmentoid = :p0 and ap.isdeleted = 0 and not exists (select 1 from eng_actualpost s " +
                "where s.oid = ap.superioroid and s.departmentoid = ap.departmentoid and s.isdeleted = 0) order by u.orderid", DepOid);
        }

        public DataTable GetretransmitPostUser(long DepOid)
        {
            throw new NotSupportedException("收发文员岗位的设置不在本系统的数据库中。");
        }

        public void GetDepCount(long depoid, ref int subdep, ref int subgroup, ref int subuser, ref int subpost)
        {
            subdep = (int)DbAccess.ScalarInt64("select count(*) from eng_department where parentoid = :p0 and isgroup = 0 and isdeleted = 0", depoid);
            subgroup = (int)DbAccess.ScalarInt64("select count(*) from eng_department where parentoid = :p0 and isgroup = 1 and isdeleted = 0", depoid);
            subuser = (int)DbAccess.ScalarInt64("select count(*) from eng_user where departmentoid = :p0 and delflag = 0", depoid);
            subpost = (int)DbAccess.ScalarInt64("select count(*) from eng_actualpost where departmentoid = :p0 and isdeleted = 0", depoid);
        }

        public DataTable GetUpDep(long depoid)
        {
            return DbAccess.Query("select p.* from eng_department p inner join eng_department d on d.parentoid = p.oid where d.oid = :p0", depoid);
        }
    }
}
