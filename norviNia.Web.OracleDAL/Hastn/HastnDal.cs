using System;
using System.Collections.Generic;
using System.Data;
using norviNia.Web.DataEntity.Hastn;
using norviNia.Web.IDAL.Hastn;
using norviNia.Web.OracleDAL.PersonalAssistant;

namespace norviNia.Web.OracleDAL.Hastn
{
    /// <summary>
    /// 督办（FRM_HASTNINFO）。STATE：0 未回执，1 已回执。查询按载体中有值的字段过滤：OID、SENDEROID、ACCEPTEROID、
    /// ACTIVITYOID（业务）、Assignmentoid 与时间段 para_StartDate..para_EndDate（含结束日）；分页查询的页码、每页条数取自
    /// para_CurPage、para_PageSize，总页数、总条数写回 para_PageCount、para_PageTotalCount。
    /// </summary>
    public class HastnDal : IHastn
    {
        /// <summary>
        /// The subquery lets the filters use h.* and the joined name columns under the single alias
        /// h. "where 1 = 1" lets Where append " and ..." clauses unconditionally. The user table
        /// name wins over the stored name.
        /// </summary>
        private const string HastnSelect = "select * from (select h.*, coalesce(s.name, h.sendername) as senderusername, " +
            "coalesce(a.name, h.acceptername) as accepterusername from frm_hastninfo h left join eng_user s on h.senderoid = s.oid " +
            "left join eng_user a on h.accepteroid = a.oid) h where 1 = 1 ";

        private string _lastErr = "";

        /// <summary>载体中有值的字段的条件；时间段用 dateCol 列</summary>
        private static string Where(HastnInfo info, string dateCol, List<object> args)
        {
            string where = "";
            // Only values above 0 filter. Each value is passed through PagedQuery.Arg with the
            // same args list, in the order the conditions are appended.
            if (info.OID > 0) where += " and h.oid = " + PagedQuery.Arg(args, info.OID);
            if (info.SENDEROID > 0) where += " and h.senderoid = " + PagedQuery.Arg(args, info.SENDEROID);
            if (info.ACCEPTEROID > 0) where += " and h.accepteroid = " + PagedQuery.Arg(args, info.ACCEPTEROID);
            if (info.ACTIVITYOID > 0) where += " and h.activityoid = " + PagedQuery.Arg(args, info.ACTIVITYOID);
            if (info.Assignmentoid > 0) where += " and h.assignmentoid = " + PagedQuery.Arg(args, info.Assignmentoid);
            // DateTime.Parse throws on unparsable text, and nothing here catches it. dateCol is
            // spliced into the SQL, so only column names from this class are passed.
            if (!string.IsNullOrEmpty(info.para_StartDate))
                where += " and h." + dateCol + " >= " + PagedQuery.Arg(args, DateTime.Parse(info.para_StartDate).Date);
            if (!string.IsNullOrEmpty(info.para_EndDate))
                where += " and h." + dateCol + " < " + PagedQuery.Arg(args, DateTime.Parse(info.para_EndDate).Date.AddDays(1));
            return where;
        }

        /// <summary>指定状态的记录，按 dateCol 倒序分页</summary>
        private static DataTable Page(HastnInfo info, int state, string dateCol)
        {
            List<object> args = new List<object>();
            // The state argument is appended after the Where arguments, matching its position in
            // the SQL. oid desc keeps page boundaries stable when dates tie.
            string sql = HastnSelect + Where(info, dateCol, args) + " and h.state = " + PagedQuery.Arg(args, state) + " order by h." + dateCol + " desc, h.oid desc";
            int pCount = 0, total = 0;
            DataTable dt = PagedQuery.Page(sql, args, info.para_CurPage, info.para_PageSize, ref pCount, ref total);
            info.para_PageCount = pCount;
            info.para_PageTotalCount = total;
            return dt;
        }

        /// <summary>新督办，未回执；返回它的 OID，失败返回 -1</summary>
        public override long InserNewRecord(HastnInfo _HastnInfo)
        {
            try
            {
                long oid = DbAccess.NewOid("frm_hastninfo");
                // :p4 is used twice: a null ACCEPTERNAME is filled from the accepter's user name.
                // state is always inserted as 0.
                DbAccess.Execute("insert into frm_hastninfo (oid, title, content, senderoid, accepteroid, senddate, state, activityoid, issendphone, " +
                    "sendername, acceptername, assignmentoid) values (:p0, :p1, :p2, :p3, :p4, :p5, 0, :p6, :p7, :p8, " +
                    "coalesce(:p9, (select name from eng_user where oid = :p4)), :p10)",
                    oid, _HastnInfo.TITLE, _HastnInfo.CONTENT, _HastnInfo.SENDEROID, _HastnInfo.ACCEPTEROID,
                    _HastnInfo.SENDDATE == DateTime.MinValue ? DateTime.Now : _HastnInfo.SENDDATE, _HastnInfo.ACTIVITYOID, _HastnInfo.ISSENDPHONE,
                    _HastnInfo.SENDERNAME, _HastnInfo.ACCEPTERNAME, _HastnInfo.Assignmentoid);
                // OID is set on the caller's object only after the insert succeeds.
                _HastnInfo.OID = oid;
                return oid;
            }
            catch (Exception ex)
            {
                _lastErr = ex.Message;
                return -1;
            }
        }

        /// <summary>回执：写入回执内容 LASTREASON、状态 STATE 与回执时间 ACCEPTDATE（没有时为现在）</summary>
        public override bool UpdateOldRecord(HastnInfo _HastnInfo)
        {
            try
            {
                // STATE comes from the caller as given. Returns true only if a row with that OID
                // exists.
                return DbAccess.Execute("update frm_hastninfo set lastreason = :p0, state = :p1, acceptdate = :p2 where oid = :p3",
                    _HastnInfo.LASTREASON, _HastnInfo.STATE, _HastnInfo.ACCEPTDATE == DateTime.MinValue ? DateTime.Now : _HastnInfo.ACCEPTDATE,
                    _HastnInfo.OID) > 0;
            }
            catch (Exception ex)
            {
                _lastErr = ex.Message;
                return false;
            }
        }

        /// <summary>符合条件的第一条记录；没有时返回 null</summary>
        public override HastnInfo GetHastnInfoStruct(HastnInfo _HastnInfo)
        {
            // Rows come newest first by senddate, so the first match is the most recent. With no
            // filter fields set, that is the newest record overall.
            DataTable dt = GetAllHastnInfo(_HastnInfo);
            if (dt.Rows.Count == 0)
            {
                return null;
            }
            DataRow r = dt.Rows[0];
            HastnInfo info = new HastnInfo();
            info.OID = Convert.ToInt64(r["oid"]);
            info.TITLE = Convert.ToString(r["title"]);
            info.CONTENT = Convert.ToString(r["content"]);
            info.LASTREASON = Convert.ToString(r["lastreason"]);
            info.SENDEROID = r["senderoid"] == DBNull.Value ? 0 : Convert.ToInt64(r["senderoid"]);
            info.ACCEPTEROID = r["accepteroid"] == DBNull.Value ? 0 : Convert.ToInt64(r["accepteroid"]);
            // A non-empty stored name wins over the name from the user table.
            info.SENDERNAME = Convert.ToString(r["sendername"]) != "" ? Convert.ToString(r["sendername"]) : Convert.ToString(r["senderusername"]);
            info.ACCEPTERNAME = Convert.ToString(r["acceptername"]) != "" ? Convert.ToString(r["acceptername"]) : Convert.ToString(r["accepterusername"]);
            info.SENDDATE = r["senddate"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(r["senddate"]);
            info.ACCEPTDATE = r["acceptdate"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(r["acceptdate"]);
            info.STATE = r["state"] == DBNull.Value ? 0 : Convert.ToInt32(r["state"]);
            info.ACTIVITYOID = r["activityoid"] == DBNull.Value ? 0 : Convert.ToInt64(r["activityoid"]);
            info.ISSENDPHONE = r["issendphone"] == DBNull.Value ? 0 : Convert.ToInt32(r["issendphone"]);
            info.Assignmentoid = r["assignmentoid"] == DBNull.Value ? 0 : Convert.ToInt64(r["assignmentoid"]);
            return info;
        }

        /// <summary>被督办人未回执的督办（按督办时间）</summary>
        public override DataTable GetHastnInfoByOther(HastnInfo _allHastnInfo)
        {
            // Same query as GetHastnInfoBySender. Which side is filtered depends on whether the
            // caller sets ACCEPTEROID or SENDEROID.
            return Page(_allHastnInfo, 0, "senddate");
        }

        /// <summary>被督办人已回执的督办（按回执时间）</summary>
        public override DataTable GetOldHastnInfoByOther(HastnInfo _allHastnInfo)
        {
            // Same query as GetHastnInfoBySendBack; the caller's OID fields decide the side.
            return Page(_allHastnInfo, 1, "acceptdate");
        }

        /// <summary>督办人发出、未回执的督办（按督办时间）</summary>
        public override DataTable GetHastnInfoBySender(HastnInfo _allHastnInfo)
        {
            return Page(_allHastnInfo, 0, "senddate");
        }

        /// <summary>督办人发出、已回执的督办（按回执时间）</summary>
        public override DataTable GetHastnInfoBySendBack(HastnInfo _allHastnInfo)
        {
            return Page(_allHastnInfo, 1, "acceptdate");
        }

        /// <summary>符合条件的全部记录（按督办时间倒序）</summary>
        public override DataTable GetAllHastnInfo(HastnInfo _allHastnInfo)
        {
            List<object> args = new List<object>();
            return DbAccess.Query(HastnSelect + Where(_allHastnInfo, "senddate", args) + " order by h.senddate desc, h.oid desc", args.ToArray());
        }

        public override string GetLastErr()
        {
            return _lastErr;
        }
    }
}
