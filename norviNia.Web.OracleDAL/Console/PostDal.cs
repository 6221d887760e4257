using System;
using System.Collections.Generic;
using System.Data;
using norviNia.Web.IDAL.Console;

namespace norviNia.Web.OracleDAL.Console
{
    /// <summary>
    /// 岗位（ENG_ACTUALPOST，上级岗位为 SUPERIOROID）
    /// </summary>
    public class PostDal : IPost
    {
        private const string PostUsers = "select u.oid, u.id, u.name, u.orderid, up.postoid, up.userpriority, " +
            "case when o.useroid is null then 0 else 1 end as isonline from eng_userpost up " +
            "inner join eng_user u on up.useroid = u.oid and u.delflag = 0 left join con_onlineuser o on o.useroid = u.oid ";

        private string _lastError = "";

        public DataTable GetUsersByPostsWithOnlineInfo(long[] postOIDs)
        {
            return DbAccess.Query(PostUsers + "where up.postoid = any(:p0) order by up.postoid, up.userpriority, u.orderid", postOIDs);
        }

        public DataTable GetPostInfoByOID(long postOid)
        {
            return DbAccess.Query("select ap.*, d.shortname as depname from eng_actualpost ap left join eng_department d on ap.departmentoid = d.oid " +
                "where ap.oid = :p0", postOid);
        }

        public string GetPostDepUp(long postOid)
        {
            return new DepDal().GetFullDepName(GetDeptOIDByPostOID(postOid));
        }

        public string GetLastError()
        {
            return _lastError;
        }

        public DataTable GetSupPost(long PostOID)
        {
            return DbAccess.Query("select s.* from eng_actualpost s inner join eng_actualpost p on p.superioroid = s.oid " +
                "where p.oid = :p0 and s.isdeleted = 0", PostOID);
        }

        public DataTable GetSamePost(long PostOID)
        {
            return DbAccess.Query("select s.* from eng_actualpost s inner join eng_actualpost p on p.superioroid = s.superioroid " +
                "where p.oid = :p0 and s.oid <> p.oid and s.isdeleted = 0 order by s.oid", PostOID);
        }

        public DataTable GetDownPost(long PostOID)
        {
            return DbAccess.Query("select * from eng_actualpost where superioroid = :p0 and isdeleted = 0 order by oid", PostOID);
        }

        public DataTable GetUserByPost(long PostOID)
        {
            return DbAccess.Query(PostUsers + "where up.postoid = :p0 order by up.userpriority, u.orderid", PostOID);
        }

        public DataTable GetHistroyUserByPost(long PostOID, string startDate, string endDate)
        {
            throw new NotSupportedException("岗位用户的历史记录不在本系统的数据库中。");
        }

        public long[] GetDealPostList(long[] OriginalPostList, long ReferencePostOid)
        {
            throw new NotSupportedException("岗位的办理范围不在本系统的数据库中。");
        }

        public DataTable GetPostBusByPostOID(long PostOID)
        {
            throw new NotSupportedException("岗位的业务范围不在本系统的数据库中。");
        }

        public DataTable GetBetweenDeptsByPostOID(long PostOID)
        {
            throw new NotSupportedException("岗位层级中的部门集合不在本系统的数据库中。");
        }

        public DataTable GetPostDepAllPath(long PostOID)
        {
            List<DataRow> path = new DepDal().UpPath(GetDeptOIDByPostOID(PostOID));
            DataTable dt = path.Count > 0 ? path[0].Table.Clone() : new DataTable();
            for (int i = path.Count - 1; i >= 0; i--)
            {
                dt.ImportRow(path[i]);
            }
            return dt;
        }

        public DataTable GetAllSupPost(long PostOID)
        {
            DataTable all = null;
            DataTable sup = GetSupPost(PostOID);
            while (sup.Rows.Count > 0 && (all == null || all.Rows.Count < 100))
            {
                if (all == null) all = sup.Clone();
                all.ImportRow(sup.Rows[0]);
                sup = GetSupPost(Convert.ToInt64(sup.Rows[0]["oid"]));
            }
            return all ?? sup;
        }

        public DataTable GetAllDownPost(long PostOID)
        {
            DataTable all = GetDownPost(PostOID);
            for (int i = 0; i < all.Rows.Count && i < 10000; i++)
            {
                foreach (DataRow row in GetDownPost(Convert.ToInt64(all.Rows[i]["oid"])).Rows)
                {
                    all.ImportRow(row);
                }
            }
            return all;
        }

        public DataTable GetBizPlanByPostOID(long PostOID)
        {
            throw new NotSupportedException("岗位业务计划的统计不在本系统的数据库中。");
        }

        public long GetDeptOIDByPostOID(long PostOID)
        {
            return DbAccess.ScalarInt64("select departmentoid from eng_actualpost where oid = :p0", PostOID);
        }
    }
}
