using System;
using System.Collections.Generic;
using norviNia.Core;
using norviNia.Core.Meta;

namespace norviNia.Web.Business.CurWork
{
    public partial class AsstBll
    {
        // The statistics pages hand these statements to the paging procedure (PKG_PUBLIC.GetPagedRecordSet) and to
        // "select count(*) from (...)", so the values are written into them: numbers and dates as literals, the
        // importance level as a quoted string.
        private static string Lit(DateTime dt)
        {
            // Seconds precision: milliseconds are dropped, so an end bound ending in .5 seconds
            // excludes times later in that second.
            return "timestamp '" + dt.ToString("yyyy-MM-dd HH:mm:ss") + "'";
        }

        private static string Lit(string s)
        {
            // Single quotes are doubled so the text stays one SQL literal: a'b becomes 'a''b'.
            return "'" + s.Replace("'", "''") + "'";
        }

        // Conditions common to the three statistics: the work item a (on post ap) is in the department deptOID
        // (with its sub-departments; 5000 or 0 for all) or is the user's, the process p is of the business bizOID
        // (0 free flows, 1 or -1 for all), in the given state (-1 for all), of the given importance and level.
        private static List<string> Scope(long deptOID, long userOID, long bizOID, int procState, WorkImportance? importance, string impLevel)
        {
            // Callers join these with " and ". The list is never empty, because a state condition
            // is always added.
            List<string> w = new List<string>();
            // A user filter replaces the department filter; deptOID is then ignored.
            if (userOID > 0)
            {
                w.Add("a.performeroid = " + userOID);
            }
            else if (deptOID > 0 && deptOID != 5000)
            {
                w.Add("ap.departmentoid in (select oid from " + PublicAssistant.GetDeptTreeDataSql(deptOID, 2, true, false, false, false) + " dt)");
            }
            // 0 selects processes with no definition. 1 and negative values add no condition.
            if (bizOID == 0)
            {
                w.Add("p.definitionoid is null");
            }
            else if (bizOID > 1)
            {
                // A business matches definitions by oid or by equal name, so every definition
                // sharing the name is included.
                w.Add("p.definitionoid in (select d.oid from eng_businessdefinition d inner join eng_business bz on bz.definitionoid = d.oid or bz.name = d.name where bz.oid = " + bizOID + ")");
            }
            // A negative procState does not mean every state; it limits the rows to states 2, 4,
            // 10 and 14.
            w.Add(procState >= 0 ? "p.state = " + procState : "p.state in (2, 4, 10, 14)");
            if (importance.HasValue)
            {
                w.Add("p.importance = " + (int)importance.Value);
            }
            if (!string.IsNullOrEmpty(impLevel))
            {
                w.Add("p.definitionoid in (select d.oid from eng_businessdefinition d inner join eng_business bz on bz.definitionoid = d.oid or bz.name = d.name where bz.implevel = " + Lit(impLevel) + ")");
            }
            return w;
        }

        /// <summary>
        /// The leading and trailing spaces let this sit between the select list and a following
        /// join or "where".
        /// </summary>
        private const string ItemFrom = " from eng_assignment a inner join eng_activity b on a.activityoid = b.oid inner join eng_process p on b.processoid = p.oid " +
            "left join eng_actualpost ap on a.postoid = ap.oid left join eng_user u on a.performeroid = u.oid ";

        /// <summary>
        /// DateTime.MinValue leaves that side open. Both bounds are inclusive.
        /// </summary>
        private static void Between(List<string> w, string column, DateTime startDT, DateTime endDT)
        {
            if (startDT != DateTime.MinValue) w.Add(column + " >= " + Lit(startDT));
            if (endDT != DateTime.MinValue) w.Add(column + " <= " + Lit(endDT));
        }

        /// <summary>
        /// 延时工作项的查询：到达时间在时段内、超过环节时限的工作项（未办的在业务运行中时超过到现在，已办的离开时晚于时限）；
        /// workItemState 1 只取未办的，2 只取已办的，-1 全部。列：procoid、bizdefoid、subject、importance、procstate、activityid、activityname、
        /// actstate、assignoid、assignstate、performeroid、username、postname、deptoid、entertime、leavetime、limitdate、delayreason；
        /// orderBy 给出排序（到达时间先后）
        /// </summary>
        public string ConstructDelayedItemsSqlString(long deptOID, long userOID, long bizOID, DateTime startDT, DateTime endDT, int workItemState,
            int procState, WorkImportance? importance, string impLevel, ref string orderBy)
        {
            List<string> w = Scope(deptOID, userOID, bizOID, procState, importance, impLevel);
            Between(w, "a.entertime", startDT, endDT);
            string open = "a.state in (1, 2, 3)";
            // An open item is late only while its process is in state 2 and the database clock has
            // passed the limit. A finished item is late when it left after the limit. Activities
            // without a limit never count.
            w.Add("b.limitdate is not null and ((" + open + " and p.state = 2 and localtimestamp > b.limitdate) or (a.state in (10, 11, 12, 13, 14, 15, 16, 17, 18, 19) and a.leavetime > b.limitdate))");
            // Any workItemState other than 1 or 2 keeps both open and finished items.
            if (workItemState == 1) w.Add(open);
            if (workItemState == 2) w.Add("not " + open);
            // orderBy names columns of the outer select, which is why the inner query is wrapped
            // as t_d.
            orderBy = "entertime desc, assignoid desc";
            return "select * from (select p.oid as procoid, p.definitionoid as bizdefoid, p.subject, coalesce(p.importance, 0) as importance, p.state as procstate, " +
                "b.activityid, b.activityname, b.state as actstate, a.oid as assignoid, a.state as assignstate, a.performeroid, u.name as username, ap.name as postname, " +
                "coalesce(ap.departmentoid, 0) as deptoid, a.entertime, a.leavetime, b.limitdate, a.delayreason" + ItemFrom +
                "where " + string.Join(" and ", w.ToArray()) + ") t_d";
        }

        /// <summary>
        /// 被退回的统计：各业务每个环节上被退回（由退回的工作项发来）的人、其部门及被退回次数（不少于 minTimes），首次被退回的时间、
        /// 退回人与那时的环节；退回时间在时段内。列：procoid、bizdefoid、subject、importance、procstate、actid、actname、useroid、username、deptoid、
        /// backedtimes、firstbktime、firstbkusername、firstbkactoid
        /// </summary>
        public string ConstructBackTimesSqlString(long deptOID, long userOID, long bizOID, DateTime startDT, DateTime endDT, int procState, int minTimes,
            WorkImportance? importance, string impLevel, ref string orderBy)
        {
            List<string> w = Scope(deptOID, userOID, bizOID, procState, importance, impLevel);
            Between(w, "a.entertime", startDT, endDT);
            // Only items sent from work items in state 12 or 16 count.
            w.Add("f.state in (12, 16)");
            orderBy = "backedtimes desc, firstbktime";
            // count(distinct a.oid) is used because one item can have several assignlog rows. The
            // lowest oid is taken as the first return; when it has several senders, the one with
            // the lowest oid gives the name. minTimes below 1 is raised to 1.
            return "select * from (select x.*, (select a1.entertime from eng_assignment a1 where a1.oid = x.firstassignoid) as firstbktime, " +
                "(select fu.name from eng_assignlog l1 inner join eng_assignment f1 on l1.fromassignoid = f1.oid inner join eng_user fu on f1.performeroid = fu.oid " +
                "where l1.assignoid = x.firstassignoid order by f1.oid limit 1) as firstbkusername, " +
                "(select a1.activityoid from eng_assignment a1 where a1.oid = x.firstassignoid) as firstbkactoid " +
                "from (select p.oid as procoid, p.definitionoid as bizdefoid, p.subject, coalesce(p.importance, 0) as importance, p.state as procstate, " +
                "b.activityid as actid, max(b.activityname) as actname, a.performeroid as useroid, max(u.name) as username, coalesce(ap.departmentoid, 0) as deptoid, " +
                "count(distinct a.oid) as backedtimes, min(a.oid) as firstassignoid" + ItemFrom +
                "inner join eng_assignlog l on l.assignoid = a.oid inner join eng_assignment f on l.fromassignoid = f.oid " +
                "where " + string.Join(" and ", w.ToArray()) +
                " group by p.oid, p.definitionoid, p.subject, p.importance, p.state, b.activityid, a.performeroid, ap.departmentoid" +
                " having count(distinct a.oid) >= " + Math.Max(minTimes, 1) + ") x) t_b";
        }

        /// <summary>
        /// 拒签的统计：各业务每个环节上拒签（拒绝签收发来的工作）的人、其部门及拒签次数（不少于 minTimes），首次拒签的时间与工作项、
        /// 被首次拒签的人（呈送人）；拒签时间在时段内。列：procoid、bizdefoid、subject、importance、procstate、actid、actname、useroid、username、deptoid、
        /// rejecttimes、firstrejecttime、firstrejectassignoid、rejectedusername
        /// </summary>
        public string ConstructRejectTimesSqlString(long deptOID, long userOID, long bizOID, DateTime startDT, DateTime endDT, int procState, int minTimes,
            WorkImportance? importance, string impLevel, ref string orderBy)
        {
            List<string> w = Scope(deptOID, userOID, bizOID, procState, importance, impLevel);
            // Rejections are placed in time by leavetime, while the other two statistics use
            // entertime.
            Between(w, "a.leavetime", startDT, endDT);
            w.Add("a.state = " + (int)AssignmentState.拒绝改派);
            orderBy = "rejecttimes desc, firstrejecttime";
            // No log join is made in the grouped part, so count(*) counts each rejected item once.
            // minTimes below 1 is raised to 1.
            return "select * from (select x.*, (select fu.name from eng_assignlog l1 inner join eng_assignment f1 on l1.fromassignoid = f1.oid " +
                "inner join eng_user fu on f1.performeroid = fu.oid where l1.assignoid = x.firstrejectassignoid order by f1.oid limit 1) as rejectedusername " +
                "from (select p.oid as procoid, p.definitionoid as bizdefoid, p.subject, coalesce(p.importance, 0) as importance, p.state as procstate, " +
                "b.activityid as actid, max(b.activityname) as actname, a.performeroid as useroid, max(u.name) as username, coalesce(ap.departmentoid, 0) as deptoid, " +
                "count(*) as rejecttimes, min(a.leavetime) as firstrejecttime, min(a.oid) as firstrejectassignoid" + ItemFrom +
                "where " + string.Join(" and ", w.ToArray()) +
                " group by p.oid, p.definitionoid, p.subject, p.importance, p.state, b.activityid, a.performeroid, ap.departmentoid" +
                " having count(*) >= " + Math.Max(minTimes, 1) + ") x) t_r";
        }
    }
}
