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
        /// <summary>
        /// Shared select for post members. Callers append the where and order text after the
        /// trailing space. Users with delflag other than 0 are dropped by the inner join. isonline
        /// is 1 only when a con_onlineuser row exists. useroffjoboid turns a null offjoboid into 0.
        /// </summary>
        private const string PostUsers = "select u.oid, u.id, u.name, u.orderid, up.postoid, up.userpriority, " +
            "case when o.useroid is null then 0 else 1 end as isonline, u.offjoboid, coalesce(u.offjoboid, 0) as useroffjoboid, " +
            "o.oid as oloid, o.incustombrowser as isinecos, " +
            "case when ap.assignfirstuser = '1' then 1 else 0 end as assignfirstuser from eng_userpost up " +
            "inner join eng_user u on up.useroid = u.oid and u.delflag = 0 left join con_onlineuser o on o.useroid = u.oid " +
            "left join eng_actualpost ap on ap.oid = up.postoid ";

        private string _lastError = "";

        public DataTable GetUsersByPostsWithOnlineInfo(long[] postOIDs)
        {
            // Ordering by postoid first keeps each post's members together. Within a post, members
            // are ordered by priority and then orderid.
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
            // Only the superior must be undeleted; the post given is matched even if deleted. If
            // there is no superior, or it is deleted, the table is empty.
            return DbAccess.Query("select s.* from eng_actualpost s inner join eng_actualpost p on p.superioroid = s.oid " +
                "where p.oid = :p0 and s.isdeleted = 0", PostOID);
        }

        public DataTable GetSamePost(long PostOID)
        {
            // Posts with the same superior, excluding the post itself. A post with a null
            // superioroid gets no rows, because null never equals null in the join.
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
            // Current assignments get a null enddate and are unioned with eng_userposthis via
            // select *. That table's columns must therefore line up as useroid, postoid,
            // userpriority, begindate, enddate. distinct collapses repeated holdings of the post
            // by one user.
            return DbAccess.Query("select distinct u.oid, u.id, u.name, u.orderid from (select useroid, postoid, userpriority, " +
                "createtime as begindate, cast(null as timestamp) as enddate from eng_userpost union all select * from eng_userposthis) h " +
                "inner join eng_user u on h.useroid = u.oid where h.postoid = :p0 and " + DepDal.InRange + " order by u.orderid, u.oid",
                PostOID, startDate, endDate);
        }

        /// <summary>从岗位列表中选出与参照岗位同部门的岗位（次序不变）</summary>
        public long[] GetDealPostList(long[] OriginalPostList, long ReferencePostOid)
        {
            // The reference post itself is not checked for isdeleted. The SQL result is used only
            // for membership.
            DataTable dt = DbAccess.Query("select p.oid from eng_actualpost p inner join eng_actualpost r on p.departmentoid = r.departmentoid " +
                "where r.oid = :p0 and p.oid = any(:p1) and p.isdeleted = 0", ReferencePostOid, OriginalPostList);
            List<long> list = new List<long>();
            // Walking the input array keeps the caller's order, and duplicate OIDs in the input
            // stay duplicated. Empty input gives an empty array.
            foreach (long oid in OriginalPostList)
            {
                if (dt.Select("oid = " + oid).Length > 0)
                {
                    list.Add(oid);
                }
            }
            return list.ToArray();
        }

        public DataTable GetPostBusByPostOID(long PostOID)
        {
            return DbAccess.Query("select b.* from eng_business b inner join eng_actualpost p on b.departmentoid = p.departmentoid " +
                "where p.oid = :p0 order by b.orderid, b.oid", PostOID);
        }

        /// <summary>岗位及其所有上级岗位所在的部门</summary>
        public DataTable GetBetweenDeptsByPostOID(long PostOID)
        {
            // The recursive union drops repeated rows, so a cycle in superioroid ends the walk. A
            // deleted superior stops the climb at that point.
            return DbAccess.Query("with recursive p as (select oid, superioroid, departmentoid from eng_actualpost where oid = :p0 " +
                "union select s.oid, s.superioroid, s.departmentoid from eng_actualpost s inner join p on s.oid = p.superioroid and s.isdeleted = 0) " +
                "select d.* from eng_department d where d.oid in (select departmentoid from p) order by d.levelno, d.orderid", PostOID);
        }

        public DataTable GetPostDepAllPath(long PostOID)
        {
            List<DataRow> path = new DepDal().UpPath(GetDeptOIDByPostOID(PostOID));
            // An empty path gives a table with no columns, because there is no row table to clone.
            DataTable dt = path.Count > 0 ? path[0].Table.Clone() : new DataTable();
            // Imports in reverse of the order UpPath returns.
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
            // Follows only the first superior row each step. The cap of 100 rows stops a
            // superioroid cycle from looping forever. Nearest superior comes first.
            while (sup.Rows.Count > 0 && (all == null || all.Rows.Count < 100))
            {
                if (all == null) all = sup.Clone();
                all.ImportRow(sup.Rows[0]);
                sup = GetSupPost(Convert.ToInt64(sup.Rows[0]["oid"]));
            }
            // With no superior, returns the empty result of GetSupPost instead of null.
            return all ?? sup;
        }

        public DataTable GetAllDownPost(long PostOID)
        {
            DataTable all = GetDownPost(PostOID);
            // Rows appended during the loop are visited too, so this walks all levels
            // breadth-first. The 10000 limit bounds the work if posts form a cycle.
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
            return new DepDal().GetBizPlanByDepOid(GetDeptOIDByPostOID(PostOID));
        }

        public long GetDeptOIDByPostOID(long PostOID)
        {
            return DbAccess.ScalarInt64("select departmentoid from eng_actualpost where oid = :p0", PostOID);
        }
    }
}
