using System;
using System.Data;

namespace norviNia.Web.OracleDAL.WorkStatistic
{
    /// <summary>
    /// SQL shared by the statistic, monitoring and print DAL classes: the business list columns and paging.
    /// </summary>
    internal static class WorkSql
    {
        /// <summary>业务（p）已超过办理时限：未结束的算到现在</summary>
        public const string ProcDelayed = "(p.limitdate is not null and coalesce(p.endtime, localtimestamp) > p.limitdate)";

        /// <summary>
        /// States not listed give an empty string.
        /// </summary>
        public const string ProcStateName = "case p.state when 2 then '运行中' when 4 then '已暂停' when 10 then '已结束' when 14 then '被中止' else '' end";

        /// <summary>业务（p）按业务性质、是否超时及有无督办的计数</summary>
        public const string Counts = "count(*) as \"Total\", count(*) filter (where " + ProcDelayed + ") as \"BizDelayTotal\", " +
            "count(*) filter (where p.bizcharacter = 1) as \"FromSuperior\", count(*) filter (where p.bizcharacter = 1 and " + ProcDelayed + ") as \"FromSuperiorDelay\", " +
            "count(*) filter (where p.bizcharacter = 7) as \"ToSuperior\", count(*) filter (where p.bizcharacter = 7 and " + ProcDelayed + ") as \"ToSuperiorDelay\", " +
            "count(*) filter (where p.bizcharacter = 11) as \"BetweenDepts\", count(*) filter (where p.bizcharacter = 11 and " + ProcDelayed + ") as \"BetweenDeptsDelay\", " +
            "count(*) filter (where p.bizcharacter = 21) as \"WithinDept\", count(*) filter (where p.bizcharacter = 21 and " + ProcDelayed + ") as \"WithinDeptDelay\", " +
            "count(*) filter (where exists (select 1 from frm_hastninfo h inner join eng_assignment ha on ha.oid = h.assignmentoid " +
            "inner join eng_activity hb on hb.oid = ha.activityoid where hb.processoid = p.oid)) as \"ByHanstenSum\" ";

        /// <summary>业务列表的列：业务、发起人、部门业务类别</summary>
        public const string ProcColumns = "p.oid as processoid, p.subject, coalesce(p.importance, 0) as importance, p.secrecylevel, p.bizcharacter, " +
            "p.starttime, p.endtime, p.limitdate, p.limitdate as processlimitdate, p.state, " +
            "case when " + ProcDelayed + " then 1 else 0 end as isprocessdelayed, " + ProcStateName + " as processstatename, " +
            "iu.name as creatusername, dc.name as depcatalogname ";

        /// <summary>
        /// The left joins keep processes that have no initiator or catalog row.
        /// </summary>
        public const string ProcFrom = "from eng_process p left join eng_user iu on iu.oid = p.initiatoroid " +
            "left join eng_deptbusinesscatalog dc on dc.oid = p.deptcatalogoid ";

        /// <summary>部门及其下级部门的岗位</summary>
        public static string DeptPosts(string depParam)
        {
            // depParam is inserted as text and may be a placeholder (":p0") or a column reference
            // ("d.oid").
            return "(select ap.oid from eng_actualpost ap where ap.departmentoid in (select oid from dbo.pkg_con_common_msfungetdepttree(" + depParam + ", 0, 0)))";
        }

        /// <summary>
        /// 取第 pageIndex 页（从 1 起）；total 为总记录数，pageCount 为总页数
        /// </summary>
        public static DataTable Page(string sql, string orderBy, int pageIndex, int pageSize, out int total, out int pageCount, params object[] args)
        {
            // The count wraps the whole query, so for a grouped query total is the number of
            // groups.
            total = (int)DbAccess.ScalarInt64("select count(*) from (" + sql + ") t", args);
            // Example: 45 rows with page size 20 give 3 pages, and 0 rows give 0 pages. A pageSize
            // of 0 or less reports 1 page and returns everything unpaged.
            pageCount = pageSize > 0 ? (total + pageSize - 1) / pageSize : 1;
            if (pageSize <= 0)
            {
                return DbAccess.Query(sql + " order by " + orderBy, args);
            }
            // Limit and offset take the next placeholders after the caller's arguments: with 7
            // arguments, :p7 is the limit and :p8 the offset. Page 3 of size 20 gives offset 40. A
            // page index below 1 is treated as 1.
            object[] all = new object[args.Length + 2];
            args.CopyTo(all, 0);
            all[args.Length] = pageSize;
            all[args.Length + 1] = Math.Max(pageIndex - 1, 0) * pageSize;
            return DbAccess.Query(sql + " order by " + orderBy + " limit :p" + args.Length + " offset :p" + (args.Length + 1), all);
        }

        /// <summary>标题条件的 like 值</summary>
        public static string Like(string title)
        {
            // Null or blank matches every title. A % or _ typed in the title acts as a wildcard.
            return "%" + (title ?? "").Trim() + "%";
        }
    }
}
