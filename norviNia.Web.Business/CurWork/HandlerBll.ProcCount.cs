using System;
using System.Collections.Generic;
using norviNia.Core.Meta;
using norviNia.Web.OracleDAL;

namespace norviNia.Web.Business.CurWork
{
    public partial class HandlerBll
    {
        /// <summary>
        /// 某流程（bizOID 为 0 时为不属任何流程的自由流程）中某部门参与（其岗位有工作项）的业务数；deptOID 为 0 时不限部门。
        /// procStates、assignStates 为 null 时不限状态（已删除的业务不计）
        /// </summary>
        public long getProcCountByBiz(long bizOID, long initiatorOID, string subject, ProcessState[] procStates,
            DateTime startFrom, DateTime startTo, long deptCatalogOID, long deptOID, string bizTableName, string bizFilter,
            AssignmentState[] assignStates, DateTime enterFrom, DateTime enterTo, DateTime leaveFrom, DateTime leaveTo,
            bool delayedOnly, string orderBy, bool evaluatedOnly, string evalFilter)
        {
            // args holds the bound values in order, and placeholder :pN is index N, so each Add
            // comes right before the text that names it.
            List<object> args = new List<object>();
            // Processes in state 20 are never counted.
            string sql = "select count(*) from eng_process p where p.state <> 20" + BizAndStateFilter(bizOID, procStates, args);
            // The exists subquery is added only when it narrows the count. Without a department or
            // item states it would only ask that the process have some work item.
            if (deptOID != 0 || assignStates != null)
            {
                sql += " and exists (select 1 from eng_assignment a inner join eng_activity t on a.activityoid = t.oid where t.processoid = p.oid"
                    + AssignStateFilter(assignStates);
                if (deptOID != 0)
                {
                    args.Add(deptOID);
                    // args.Count - 1 is the index of the value just added, e.g. after one bizOID
                    // value the department becomes :p1.
                    sql += string.Format(" and a.postoid in (select oid from eng_actualpost where departmentoid = :p{0})", args.Count - 1);
                }
                sql += ")";
            }
            return DbAccess.ScalarInt64(sql, args.ToArray());
        }

        /// <summary>
        /// 某流程（bizOID 为 0 时为自由流程）中所给用户有工作项的业务数；procStates、assignStates 为 null 时不限状态
        /// </summary>
        public long GetProcessesCountByUser(long[] userOIDs, long initiatorOID, string subject, ProcessState[] procStates,
            DateTime startFrom, DateTime startTo, string bizTableName, long deptCatalogOID, long bizOID, long deptOID,
            string bizFilter, string orderBy, AssignmentState[] assignStates, DateTime enterFrom, DateTime enterTo,
            DateTime leaveFrom, DateTime leaveTo, bool delayedOnly, string delayFilter, bool evaluatedOnly, string evalFilter,
            bool consignedOnly, bool initiatedOnly, bool distinctProcess)
        {
            List<object> args = new List<object>();
            // User OIDs are written into the SQL as numbers, not bound. An empty userOIDs gives
            // "in ()".
            string sql = "select count(*) from eng_process p where p.state <> 20" + BizAndStateFilter(bizOID, procStates, args)
                + " and exists (select 1 from eng_assignment a inner join eng_activity t on a.activityoid = t.oid where t.processoid = p.oid"
                + AssignStateFilter(assignStates) + " and a.performeroid in (" + string.Join(", ", Array.ConvertAll(userOIDs, u => u.ToString())) + "))";
            return DbAccess.ScalarInt64(sql, args.ToArray());
        }

        // 流程的各版本定义与流程同名（eng_businessdefinition.name = eng_business.name）
        private static string BizAndStateFilter(long bizOID, ProcessState[] procStates, List<object> args)
        {
            string sql;
            if (bizOID == 0)
            {
                // Free flows: a null and a 0 definition both count as none.
                sql = " and coalesce(p.definitionoid, 0) = 0";
            }
            else
            {
                args.Add(bizOID);
                // Every version of the flow counts, since definitions are matched to the business
                // by name, not by one definition OID.
                sql = string.Format(" and p.definitionoid in (select d.oid from eng_business b inner join eng_businessdefinition d on b.name = d.name where b.oid = :p{0})", args.Count - 1);
            }
            if (procStates != null)
                sql += " and p.state in (" + string.Join(", ", Array.ConvertAll(procStates, s => ((int)s).ToString())) + ")";
            return sql;
        }

        private static string AssignStateFilter(AssignmentState[] assignStates)
        {
            // Adds nothing for null. It uses the alias a of the enclosing subquery.
            return assignStates == null ? "" : " and a.state in (" + string.Join(", ", Array.ConvertAll(assignStates, s => ((int)s).ToString())) + ")";
        }
    }
}
