using System;
using System.Data;
using norviNia.Web.DataEntity.WorkWatch;
using norviNia.Web.IDAL.WorkWatch;
using norviNia.Web.OracleDAL.WorkStatistic;

namespace norviNia.Web.OracleDAL.WorkWatch
{
    /// <summary>
    /// 工作监控：运行中及已暂停业务上的未办工作项（ENG_ASSIGNMENT.STATE 1 待签收，2、3 在办），
    /// 工作项超过环节时限（ENG_ACTIVITY.LIMITDATE）且业务运行中为延迟
    /// </summary>
    public class NewWatchDal : INewWatch
    {
        /// <summary>
        /// Only running processes (state 2) can be delayed; suspended ones never are. The limit is
        /// compared with the current time, so counts grow while nothing changes.
        /// </summary>
        private const string ActDelayed = "(b.limitdate is not null and b.limitdate < localtimestamp and p.state = 2)";

        /// <summary>
        /// The where clause is already open and ends with a space, so callers append "and ...".
        /// </summary>
        private const string Pending = "from eng_assignment a inner join eng_activity b on a.activityoid = b.oid " +
            "inner join eng_process p on b.processoid = p.oid where a.state in (1, 2, 3) and p.state in (2, 4) ";

        /// <summary>
        /// Pending keeps only states 1, 2 and 3, so Total always equals WaitingSum + DoingSum.
        /// </summary>
        private const string WorkCounts = "count(*) filter (where a.state = 1) as \"WaitingSum\", count(*) filter (where a.state in (2, 3)) as \"DoingSum\", " +
            "count(*) filter (where a.state = 1 and " + ActDelayed + ") as \"WaitDelaySum\", " +
            "count(*) filter (where a.state in (2, 3) and " + ActDelayed + ") as \"DoingDelaySum\", count(*) as \"Total\" ";

        /// <summary>WorkKind（:p2）：0 全部，1 待签收，2 在办，3 延迟，4 延迟的待签收，5 延迟的在办</summary>
        private const string KindCondition = "((a.state = 1 and :p2 in (0, 1, 3, 4)) or (a.state in (2, 3) and :p2 in (0, 2, 3, 5))) " +
            "and (:p2 < 3 or " + ActDelayed + ") ";

        /// <summary>
        /// Lists the names of every pending performer on the process, comma-separated and ordered
        /// by entertime. The value is null when no item is pending.
        /// </summary>
        private const string WatchColumns = WorkSql.ProcColumns + ", " + WorkSql.ProcStateName + " as \"StateString\", " +
            "(select string_agg(cu.name, ',' order by ca.entertime) from eng_assignment ca inner join eng_activity cb on ca.activityoid = cb.oid " +
            "inner join eng_user cu on cu.oid = ca.performeroid where cb.processoid = p.oid and ca.state in (1, 2, 3)) as \"CurDealUserName\" ";

        private string _lastError = "";

        public override string GetLastErr()
        {
            return _lastError;
        }

        /// <summary>查询失败时记下原因并返回 null</summary>
        private DataTable Try(Func<DataTable> query)
        {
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

        public override DataTable GetDepWorkWatchInfo(ParameterInfo workWatchPara)
        {
            return GetDepWorkKind(workWatchPara);
        }

        public override DataTable GetUserWorkWatchInfo(ParameterInfo workWatchPara)
        {
            return GetUserWorkKind(workWatchPara);
        }

        /// <summary>部门（含下级部门）的工作项合计，填入参数的 Total* 属性</summary>
        private void FillTotals(ParameterInfo para)
        {
            // done counts items with state >= 10 whatever the process state. waiting and doing
            // count only running or suspended processes.
            DataTable dt = DbAccess.Query("select count(*) filter (where a.state >= 10) as done, " +
                "count(*) filter (where a.state = 1 and p.state in (2, 4)) as waiting, count(*) filter (where a.state in (2, 3) and p.state in (2, 4)) as doing, " +
                "count(*) filter (where a.state = 1 and " + ActDelayed + ") as waitdelay, count(*) filter (where a.state in (2, 3) and " + ActDelayed + ") as doingdelay " +
                "from eng_assignment a inner join eng_activity b on a.activityoid = b.oid inner join eng_process p on b.processoid = p.oid " +
                "where a.postoid in " + WorkSql.DeptPosts(":p0"), para.DepOid);
            // An aggregate without group by always yields one row, so Rows[0] exists.
            DataRow row = dt.Rows[0];
            para.TotalDoneWork = Convert.ToInt32(row["done"]);
            para.TotalWaitWork = Convert.ToInt32(row["waiting"]);
            para.TotalDoingWork = Convert.ToInt32(row["doing"]);
            para.TotalWaitDelay = Convert.ToInt32(row["waitdelay"]);
            para.TotalDoingDelay = Convert.ToInt32(row["doingdelay"]);
            // Example: 3 delayed waiting plus 5 delayed doing gives 8.
            para.TotalDelayWork = para.TotalWaitDelay + para.TotalDoingDelay;
        }

        /// <summary>下级部门各自（含其下级）的未办工作项数</summary>
        public override DataTable GetDepWorkKind(ParameterInfo workWatchPara)
        {
            return Try(() =>
            {
                // Totals are set before the list query, so they stay set even if the list query
                // fails.
                FillTotals(workWatchPara);
                // Lists only direct children (parentoid = :p0), each counted with its subtree. The
                // department itself has no row, although FillTotals includes it.
                return DbAccess.Query("select d.oid as departmentoid, d.shortname as \"DepName\", s.* from eng_department d cross join lateral " +
                    "(select " + WorkCounts + Pending + "and a.postoid in " + WorkSql.DeptPosts("d.oid") + ") s " +
                    "where d.parentoid = :p0 and d.isdeleted = 0 order by d.orderid, d.oid", workWatchPara.DepOid);
            });
        }

        /// <summary>部门（含下级部门）各人的未办工作项数</summary>
        public override DataTable GetUserWorkKind(ParameterInfo workWatchPara)
        {
            return Try(() =>
            {
                FillTotals(workWatchPara);
                // Takes users with any post in the subtree. Their counts include pending work on
                // all their posts, inside the department or not.
                return DbAccess.Query("select u.oid as \"EmployeeOid\", u.name as \"UserName\", s.* from eng_user u cross join lateral " +
                    "(select " + WorkCounts + Pending + "and a.performeroid = u.oid) s where u.delflag = 0 and u.oid in " +
                    "(select up.useroid from eng_userpost up where up.postoid in " + WorkSql.DeptPosts(":p0") + ") order by u.orderid, u.oid",
                    workWatchPara.DepOid);
            });
        }

        /// <summary>有满足 WorkKind 的未办工作项的业务（分页）</summary>
        private DataTable WorkDetail(string scope, object scopeArg, ParameterInfo para)
        {
            int total = 0, pageCount = 0;
            // Placeholders: :p0 scope, :p1 title, :p2 WorkKind, :p3 Importance. A negative
            // importance means any, and a null importance counts as 0.
            DataTable dt = Try(() => WorkSql.Page("select " + WatchColumns + WorkSql.ProcFrom + "where p.oid in (select b.processoid " + Pending +
                "and " + scope + " and " + KindCondition + ") and coalesce(p.subject, '') like :p1 and (:p3 < 0 or coalesce(p.importance, 0) = :p3)",
                "p.starttime desc, p.oid desc", para.CurPageIndex, para.PageSize, out total, out pageCount,
                scopeArg, WorkSql.Like(para.Title), para.WorkKind, para.Importance));
            para.TotalRecordNum = total;
            para.TotalPageNum = pageCount;
            return dt;
        }

        public override DataTable GetWorkDetialByDepOid(ParameterInfo workWatchPara)
        {
            return WorkDetail("a.postoid in " + WorkSql.DeptPosts(":p0"), workWatchPara.DepOid, workWatchPara);
        }

        public override DataTable GetWorkDetialByUserOid(ParameterInfo workWatchPara)
        {
            return WorkDetail("a.performeroid = :p0", workWatchPara.UserOid, workWatchPara);
        }

        /// <summary>部门（含下级部门）业务类别下运行中及已暂停的业务；WorkKind 不小于 3 时只取超时的</summary>
        private const string DeptBiz = "p.state in (2, 4) and p.deptcatalogoid in (select c.oid from eng_deptbusinesscatalog c where c.departmentoid in " +
            "(select oid from dbo.pkg_con_common_msfungetdepttree(:p0, 0, 0))) and (:p2 < 3 or " + WorkSql.ProcDelayed + ") ";

        /// <summary>
        /// Selects processes by the department that owns their catalog, not by the posts of their
        /// assignments. A WorkKind below 3 applies no delay filter.
        /// </summary>
        public override DataTable GetWorkBizInfoByDepOID(ParameterInfo workWatchPara)
        {
            int total = 0, pageCount = 0;
            DataTable dt = Try(() => WorkSql.Page("select " + WatchColumns + WorkSql.ProcFrom + "where " + DeptBiz +
                "and coalesce(p.subject, '') like :p1 and (:p3 < 0 or coalesce(p.importance, 0) = :p3)",
                "p.starttime desc, p.oid desc", workWatchPara.CurPageIndex, workWatchPara.PageSize, out total, out pageCount,
                workWatchPara.DepOid, WorkSql.Like(workWatchPara.Title), workWatchPara.WorkKind, workWatchPara.Importance));
            workWatchPara.TotalRecordNum = total;
            workWatchPara.TotalPageNum = pageCount;
            return dt;
        }

        /// <summary>部门承办业务数：总数、运行中、已暂停、超时；总数和超时数也填入参数</summary>
        public override DataTable GetWorkBizInfoNumByDepOID(ParameterInfo workWatchPara)
        {
            DataTable dt = Try(() => DbAccess.Query("select count(*) as \"Total\", count(*) filter (where p.state = 2) as \"RunningSum\", " +
                "count(*) filter (where p.state = 4) as \"SuspendedSum\", count(*) filter (where " + WorkSql.ProcDelayed + ") as \"DelaySum\" " +
                "from eng_process p where " + DeptBiz, workWatchPara.DepOid, WorkSql.Like(workWatchPara.Title), workWatchPara.WorkKind));
            // Total* is set only when the query succeeds. The aggregate always returns one row.
            if (dt != null)
            {
                workWatchPara.TotalRecordNum = Convert.ToInt32(dt.Rows[0]["Total"]);
                workWatchPara.TotalDelayWork = Convert.ToInt32(dt.Rows[0]["DelaySum"]);
            }
            return dt;
        }

        /// <summary>业务的办理过程：各工作项的环节、办理人、时间、意见及是否超时</summary>
        public override DataTable GetWorkDetailInfo(long processOid)
        {
            // isdelayed: with no limit it is 0. A pending item counts as delayed only on a running
            // process past its limit; a finished item counts as delayed when it left after the
            // limit. Items in state 20 are excluded.
            return Try(() => DbAccess.Query("select a.oid as assignoid, b.activityid, b.activityname, b.limitdate, a.entertime, a.leavetime, a.state, " +
                "a.signopinion, a.rejectreason, a.performeroid, u.name as username, a.postoid, ap.name as postname, fu.name as fromusername, " +
                "case when b.limitdate is null then 0 when a.state in (1, 2, 3) then (case when p.state = 2 and localtimestamp > b.limitdate then 1 else 0 end) " +
                "when a.leavetime > b.limitdate then 1 else 0 end as isdelayed " +
                "from eng_assignment a inner join eng_activity b on a.activityoid = b.oid inner join eng_process p on b.processoid = p.oid " +
                "left join eng_user u on u.oid = a.performeroid left join eng_actualpost ap on ap.oid = a.postoid " +
                "left join eng_user fu on fu.oid = a.fromuseroid where b.processoid = :p0 and a.state <> 20 order by a.entertime, a.oid", processOid));
        }

        /// <summary>部门业务的流程环节（图中位置）及各环节上运行中业务的未办工作项数</summary>
        public override DataTable GetImageDataInfo(long depOid)
        {
            // worknum counts pending items on running processes of the business's definition at
            // that activity, from every department.
            return Try(() => DbAccess.Query("select bz.oid as bizoid, bz.name as bizname, bz.definitionoid, ad.activityid, ad.activityname, ad.locationinimage, " +
                "(select count(*) from eng_assignment a inner join eng_activity b on a.activityoid = b.oid inner join eng_process p on b.processoid = p.oid " +
                "where p.definitionoid = bz.definitionoid and b.activityid = ad.activityid and p.state = 2 and a.state in (1, 2, 3)) as worknum " +
                "from eng_business bz inner join eng_activitydefinition ad on ad.bizdefoid = bz.definitionoid " +
                "where bz.departmentoid = :p0 order by bz.orderid, bz.oid, ad.activityid", depOid));
        }
    }
}
