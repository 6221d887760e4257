using System;
using System.Data;
using norviNia.Web.DataEntity.WorkStatistic;
using norviNia.Web.IDAL.WorkStatistic;

namespace norviNia.Web.OracleDAL.WorkStatistic
{
    /// <summary>
    /// 工作统计：在时段内办理过（工作项进入时间在时段内）的业务，按业务性质（ENG_PROCESS.BIZCHARACTER：
    /// 1 领导交办、7 上报、11 协作、21 自助）及是否超时统计
    /// </summary>
    public class NewStatisticDal : INewStatistic
    {
        /// <summary>时段（:p1 至 :p2）内有满足条件的工作项的业务</summary>
        private static string Worked(string assignCondition)
        {
            // assignCondition is pasted into the SQL and may refer only to a and b and to
            // placeholders. Every query using this must bind :p1/:p2 to start and end. between
            // includes both ends.
            return "p.oid in (select b.processoid from eng_assignment a inner join eng_activity b on a.activityoid = b.oid " +
                "where " + assignCondition + " and a.entertime between :p1 and :p2) ";
        }

        private string _lastError = "";

        public override string GetLastErr()
        {
            return _lastError;
        }

        /// <summary>查询失败时记下原因并返回 null</summary>
        private DataTable Try(Func<DataTable> query)
        {
            // Callers must treat null as failure, with the reason in GetLastErr.
            try
            {
                return query();
            }
            catch (Exception ex)
            {
                _lastError = ex.Message;
                return null;
            }
        }

        private DataTable UserRows(string userCondition, object userArg, ParameterInfo para)
        {
            // The lateral subquery runs Counts once per user. Every matching user gets a row even
            // with no work, with all counts 0. :p0 is userArg; :p1 and :p2 are the dates.
            return Try(() => DbAccess.Query("select u.oid as \"EmployeeOid\", u.name as \"UserName\", s.* from eng_user u cross join lateral " +
                "(select " + WorkSql.Counts + "from eng_process p where " + Worked("a.performeroid = u.oid") + ") s " +
                "where " + userCondition + " order by u.orderid, u.oid", userArg, para.StartDate, para.EndDate));
        }

        private DataTable DeptRows(string deptSource, ParameterInfo para)
        {
            // deptSource must yield oid, shortname and orderid under alias d. Each department row
            // counts work on the posts of that department and its sub-departments. :p0 is always
            // DepOid.
            return Try(() => DbAccess.Query("select d.oid as \"Deptoid\", d.shortname as \"DeptName\", s.* from " + deptSource + " d cross join lateral " +
                "(select " + WorkSql.Counts + "from eng_process p where " + Worked("a.postoid in " + WorkSql.DeptPosts("d.oid")) + ") s " +
                "order by d.orderid, d.oid", para.DepOid, para.StartDate, para.EndDate));
        }

        /// <summary>
        /// The parenthesis is left open: callers append a post subquery and ")". Users with delflag
        /// other than 0 are excluded.
        /// </summary>
        private const string DeptUsers = "u.delflag = 0 and u.oid in (select up.useroid from eng_userpost up where up.postoid in ";

        public override DataTable GetDepBizCharacter(ParameterInfo workStatisticPara)
        {
            return DeptRows("dbo.pkg_con_common_msfungetdepttree(:p0, 0, 0)", workStatisticPara);
        }

        public override DataTable GetUserBizCharacter(ParameterInfo workStatisticPara)
        {
            return UserRows(DeptUsers + WorkSql.DeptPosts(":p0") + ")", workStatisticPara.DepOid, workStatisticPara);
        }

        public override DataTable GetMutilDepLeaderInfo(ParameterInfo workStatisticPara)
        {
            // Null falls back to the whole department. An empty non-null array matches no user, so
            // no rows.
            if (workStatisticPara.SelectEmployeeOIDs == null)
            {
                return GetUserBizCharacter(workStatisticPara);
            }
            return UserRows("u.oid = any(:p0)", workStatisticPara.SelectEmployeeOIDs, workStatisticPara);
        }

        public override DataTable GetPersonalWorkSum(ParameterInfo workStatisticPara)
        {
            return UserRows("u.oid = :p0", workStatisticPara.UserOid, workStatisticPara);
        }

        /// <summary>部门的统计数，并填入参数的 Total* 属性</summary>
        public override DataTable GetWorkBizInfoNumByDepOID(ParameterInfo workStatisticPara)
        {
            // Returns one row, counted over the department and all its sub-departments.
            DataTable dt = DeptRows("(select * from eng_department where oid = :p0)", workStatisticPara);
            // The Total* properties stay unchanged on error or when the department oid matches
            // nothing.
            if (dt != null && dt.Rows.Count > 0)
            {
                DataRow row = dt.Rows[0];
                // These names must match the aliases in WorkSql.Counts.
                workStatisticPara.TotalFromSuperior = Convert.ToInt32(row["FromSuperior"]);
                workStatisticPara.TotalToSuperior = Convert.ToInt32(row["ToSuperior"]);
                workStatisticPara.TotalBetweenDepts = Convert.ToInt32(row["BetweenDepts"]);
                workStatisticPara.TotalWithinDept = Convert.ToInt32(row["WithinDept"]);
                workStatisticPara.TotalDelaySum = Convert.ToInt32(row["BizDelayTotal"]);
                workStatisticPara.TotalDelayFromSuperior = Convert.ToInt32(row["FromSuperiorDelay"]);
                workStatisticPara.TotalDelayToSuperior = Convert.ToInt32(row["ToSuperiorDelay"]);
                workStatisticPara.TotalDelayBetweenDepts = Convert.ToInt32(row["BetweenDeptsDelay"]);
                workStatisticPara.TotalDelayWithinDept = Convert.ToInt32(row["WithinDeptDelay"]);
            }
            return dt;
        }

        /// <summary>
        /// 业务明细（分页，:p6 为部门）：BizEmunValue 除以 50 的余数为业务性质（0 为全部），不小于 50 时只取超时的业务
        /// </summary>
        private DataTable Detail(string worked, object scopeArg, ParameterInfo para)
        {
            // Example: 57 gives character 7, delayed only; 50 gives every character, delayed only;
            // 21 gives character 21, delayed or not.
            int character = para.BizEmunValue % 50;
            int total = 0, pageCount = 0;
            // Placeholder order: :p0 scope, :p1/:p2 dates, :p3 title, :p4 character, :p5 delayed
            // flag, :p6 DepOid. Worked ends with a space, so "and" can follow directly.
            DataTable dt = Try(() => WorkSql.Page("select " + WorkSql.ProcColumns + WorkSql.ProcFrom + "where " + worked +
                "and coalesce(p.subject, '') like :p3 and (:p4 = 0 or p.bizcharacter = :p4) and (:p5 = 0 or " + WorkSql.ProcDelayed + ")",
                "p.starttime desc, p.oid desc", para.CurPageIndex, para.PageSize, out total, out pageCount,
                scopeArg, para.StartDate, para.EndDate, WorkSql.Like(para.Title), character, para.BizEmunValue >= 50 ? 1 : 0, para.DepOid));
            // If the query fails, total and pageCount stay 0 and are stored as such.
            para.TotalRecordNum = total;
            para.TotalPageNum = pageCount;
            return dt;
        }

        public override DataTable GetBizCharacterDetialByDepOid(ParameterInfo workStatisticPara)
        {
            return Detail(Worked("a.postoid in " + WorkSql.DeptPosts(":p0")), workStatisticPara.DepOid, workStatisticPara);
        }

        /// <summary>用户办理的业务；给了部门（:p6）时只算用户在该部门岗位上的工作</summary>
        public override DataTable GetBizCharacterDetialByUserOid(ParameterInfo workStatisticPara)
        {
            // A zero :p6 counts all of the user's work, on any post.
            return Detail(Worked("a.performeroid = :p0 and (:p6 = 0 or a.postoid in " + WorkSql.DeptPosts(":p6") + ")"), workStatisticPara.UserOid, workStatisticPara);
        }

        public override DataTable GetPersonalWorkDetial(ParameterInfo workStatisticPara)
        {
            return Detail(Worked("a.performeroid = :p0"), workStatisticPara.UserOid, workStatisticPara);
        }

        /// <summary>时段内的督办信息（分页）</summary>
        private DataTable Hastned(string scope, object scopeArg, ParameterInfo para)
        {
            int total = 0, pageCount = 0;
            // Sender and accepter names fall back to the stored names when the user row is
            // missing. The inner joins drop records whose assignment, activity or process is gone.
            DataTable dt = Try(() => WorkSql.Page("select h.oid, h.title, h.content, h.state, h.senddate, h.acceptdate, h.assignmentoid, " +
                "coalesce(su.name, h.sendername) as \"SendUserName\", coalesce(au.name, h.acceptername) as \"AcceptUserName\", " +
                "hb.processoid, p.secrecylevel from frm_hastninfo h inner join eng_assignment ha on ha.oid = h.assignmentoid " +
                "inner join eng_activity hb on hb.oid = ha.activityoid inner join eng_process p on p.oid = hb.processoid " +
                "left join eng_user su on su.oid = h.senderoid left join eng_user au on au.oid = h.accepteroid " +
                "where " + scope + " and h.senddate between :p1 and :p2 and coalesce(h.title, '') like :p3",
                "h.senddate desc, h.oid desc", para.CurPageIndex, para.PageSize, out total, out pageCount,
                scopeArg, para.StartDate, para.EndDate, WorkSql.Like(para.Title)));
            para.TotalRecordNum = total;
            para.TotalPageNum = pageCount;
            return dt;
        }

        public override DataTable GetUserHastnedInfo(ParameterInfo workStatisticPara)
        {
            return Hastned("h.accepteroid = :p0", workStatisticPara.UserOid, workStatisticPara);
        }

        public override DataTable GetDeptHastnedInfo(ParameterInfo workStatisticPara)
        {
            return Hastned("ha.postoid in " + WorkSql.DeptPosts(":p0"), workStatisticPara.DepOid, workStatisticPara);
        }
    }
}
