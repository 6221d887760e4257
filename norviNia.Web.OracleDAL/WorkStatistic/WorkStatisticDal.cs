using System;
using System.Collections.Generic;
using System.Data;
using norviNia.Web.DataEntity.WorkStatistic;
using norviNia.Web.IDAL.WorkStatistic;

namespace norviNia.Web.OracleDAL.WorkStatistic
{
    /// <summary>
    /// 工作统计（WorkStatisticPara 参数）：时段内发起的业务按部门（部门业务类别所属部门）或发起人分组计数（分页）
    /// </summary>
    public class WorkStatisticDal : IWorkStatistic
    {
        /// <summary>
        /// 条件：发起时间在时段内，标题，只取运行中的（Running），所选的业务性质（Is*，都不选为全部），
        /// 部门业务类别（DepBizCatalogOid，IsRecursive 时含下级类别）
        /// </summary>
        private const string Condition = "where p.starttime between :p0 and :p1 and coalesce(p.subject, '') like :p2 and (:p3 = 0 or p.state = 2) " +
            "and (cardinality(:p4) = 0 or p.bizcharacter = any(:p4)) and (:p5 = 0 or p.deptcatalogoid = :p5 or (:p6 = 1 and p.deptcatalogoid in " +
            "(select oid from dbo.pkg_con_common_msfungetdeptbizcattreebydeptbizcatoid(:p5)))) ";

        private string _lastError = "";

        public override string GetLastErr()
        {
            return _lastError;
        }

        private DataTable Statistic(string columns, string from, string groupBy, WorkStatisticPara para)
        {
            // These codes must match the bizcharacter codes in WorkSql.Counts. An empty array
            // makes :p4 select every character.
            List<int> characters = new List<int>();
            if (para.IsFromSuperior) characters.Add(1);
            if (para.IsToSuperior) characters.Add(7);
            if (para.IsBetweenDepts) characters.Add(11);
            if (para.IsWithinDept) characters.Add(21);
            try
            {
                int total, pageCount;
                // groupBy also serves as the order, so rows come sorted by the group key.
                // Placeholders: :p0/:p1 dates (inclusive), :p2 title, :p3 running flag, :p4
                // characters, :p5 catalog (0 means any), :p6 recursive flag.
                DataTable dt = WorkSql.Page("select " + columns + ", " + WorkSql.Counts + from + Condition + "group by " + groupBy, groupBy, (int)para.CurPage, (int)para.PageSize,
                    out total, out pageCount, para.StartDate, para.EndDate, WorkSql.Like(para.Title), para.Running ? 1 : 0, characters.ToArray(),
                    para.DepBizCatalogOid, para.IsRecursive ? 1 : 0);
                para.TotleRecordCount = total;
                para.PageCount = pageCount;
                return dt;
            }
            catch (Exception ex)
            {
                _lastError = ex.Message;
                return null;
            }
        }

        public override DataTable GetDepStatisticInfo(WorkStatisticPara workStatisticPara)
        {
            // The inner join drops processes that have no department catalog. Counts are grouped
            // by the department that owns the catalog.
            return Statistic("dc.departmentoid, d.shortname as \"DepName\"", "from eng_process p inner join eng_deptbusinesscatalog dc on dc.oid = p.deptcatalogoid " +
                "left join eng_department d on d.oid = dc.departmentoid ", "dc.departmentoid, d.shortname", workStatisticPara);
        }

        public override DataTable GetUserStatisticInfo(WorkStatisticPara workStatisticPara)
        {
            // The left join keeps processes whose initiator has no user row. They are grouped
            // together with a null name.
            return Statistic("p.initiatoroid as \"EmployeeOid\", u.name as \"UserName\"", "from eng_process p left join eng_user u on u.oid = p.initiatoroid ",
                "p.initiatoroid, u.name", workStatisticPara);
        }
    }
}
