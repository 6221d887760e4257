using System;
using System.Data;
using norviNia.Web.DataEntity.PrintCenter;
using norviNia.Web.IDAL.PrintCenter;
using norviNia.Web.OracleDAL.WorkStatistic;

namespace norviNia.Web.OracleDAL.PrintCenter
{
    /// <summary>
    /// 打印控制：结束业务的打印任务（CON_PRINTCONTROL）及重打申请（CON_PRINTREQUEST，STATE 1 为已重打）
    /// </summary>
    public class PrintControlDal : IPrintControl
    {
        /// <summary>
        /// Left joins keep tasks with no printer, post, department or process.
        /// </summary>
        private const string PrintList = "select c.oid, c.processoid, c.subject, c.printeroid, c.printerpostoid, c.printedcount, c.changedcount, " +
            "c.creatertime, c.deleteflag, c.printertopoid, u.name as printername, ap.name as printerpostname, d.shortname as depname, p.secrecylevel " +
            "from con_printcontrol c left join eng_user u on u.oid = c.printeroid left join eng_actualpost ap on ap.oid = c.printerpostoid " +
            "left join eng_department d on d.oid = ap.departmentoid left join eng_process p on p.oid = c.processoid ";

        private string _lastError = "";

        public override string GetLastErr()
        {
            return _lastError;
        }

        /// <summary>
        /// 按打印信息的查询参数取一页：scope 可用 :p0（ProcessOID）、:p6（PrinterTopOID）；其余条件为名称、
        /// 起止日期（结束日含当天）、部门名、操作人名，列由调用者给出。页数和总数写回参数
        /// </summary>
        internal static DataTable QueryPage(string select, string scope, string nameCol, string timeCol, string depCol, string userCol,
            string orderBy, PrintControlInfo info)
        {
            // A blank date stays null; the query then skips that bound through ":pN::timestamp is
            // null".
            object start = null, end = null;
            if (!string.IsNullOrEmpty(info.para_StartDate)) start = DateTime.Parse(info.para_StartDate);
            // The end day is inclusive: day D becomes D 23:59:59, so that day's records pass "<=
            // :p3".
            if (!string.IsNullOrEmpty(info.para_EndDate)) end = DateTime.Parse(info.para_EndDate).Date.AddDays(1).AddSeconds(-1);
            int total, pageCount;
            // Parameter positions are fixed: :p0 ProcessOID, :p1 name, :p2 and :p3 the times, :p4
            // department, :p5 user, :p6 PrinterTopOID. scope must use these names. coalesce
            // compares null columns as '' instead of letting the like yield null.
            DataTable dt = WorkSql.Page(select + "where " + scope + " and coalesce(" + nameCol + ", '') like :p1 " +
                "and (:p2::timestamp is null or " + timeCol + " >= :p2) and (:p3::timestamp is null or " + timeCol + " <= :p3) " +
                "and coalesce(" + depCol + ", '') like :p4 and coalesce(" + userCol + ", '') like :p5", orderBy, info.para_Curpage, info.para_PageSize,
                out total, out pageCount, info.ProcessOID, WorkSql.Like(info.para_FormName), start, end,
                WorkSql.Like(info.para_DepName), WorkSql.Like(info.para_OperatorName), info.PrinterTopOID);
            // Totals go back through info, not through the return value.
            info.para_PageTotalCount = total;
            info.para_PageCount = pageCount;
            return dt;
        }

        /// <summary>未删除的打印任务（可按业务、顶级部门）</summary>
        public override DataTable GetPrintInfo(PrintControlInfo printControlInfo)
        {
            // 0 for ProcessOID or PrinterTopOID turns that condition off. Tasks with deleteflag 1
            // are hidden, since DeletePrintWork only sets the flag.
            return QueryPage(PrintList, "c.deleteflag = 0 and (:p0 = 0 or c.processoid = :p0) and (:p6 = 0 or c.printertopoid = :p6)",
                "c.subject", "c.creatertime", "d.shortname", "u.name", "c.creatertime desc, c.oid desc", printControlInfo);
        }

        /// <summary>业务的全部重打申请</summary>
        public override DataTable GetOldPrintInfo(PrintControlInfo printControlInfo)
        {
            return DbAccess.Query("select r.*, u.name as requestusername from con_printrequest r left join eng_user u on u.oid = r.requestuseroid " +
                "where r.processoid = :p0 order by r.requesttime, r.oid", printControlInfo.ProcessOID);
        }

        /// <summary>打印任务所属业务尚未重打的申请</summary>
        public override DataTable GetConRequestNum(long vRecordOID)
        {
            // Requests are joined by process, so this gives the pending (state 0) requests of the
            // task's whole process.
            return DbAccess.Query("select r.oid, r.printentityoid, r.formrecordoids from con_printrequest r inner join con_printcontrol c on c.processoid = r.processoid " +
                "where c.oid = :p0 and r.state = 0 order by r.requesttime, r.oid", vRecordOID);
        }

        private bool Execute(string sql, params object[] args)
        {
            try
            {
                // True only when at least one row changed. A missing row gives false with no
                // message kept.
                return DbAccess.Execute(sql, args) > 0;
            }
            catch (Exception ex)
            {
                _lastError = ex.Message;
                return false;
            }
        }

        /// <summary>打印一次：打印次数加一，记下打印人及其岗位</summary>
        public override bool UpdatePrintCount(PrintControlInfo printControlInfo)
        {
            // The count rises inside the update, so two prints at once both add one. :p0 is the
            // task oid although it is passed first.
            return Execute("update con_printcontrol set printedcount = printedcount + 1, printeroid = :p1, printerpostoid = :p2 where oid = :p0",
                printControlInfo.OID, printControlInfo.PrinterOID, printControlInfo.PrinterPostOID);
        }

        /// <summary>按申请重打一次：申请须是该打印任务所属业务的，重打次数加一</summary>
        public override bool UpdateRePrintCount(long para_RequestOID, long para_ProcessRecordOID)
        {
            // When the request does not exist or belongs to another process, the subquery matches
            // nothing and false is returned. The request's state is not changed here.
            return Execute("update con_printcontrol set changedcount = changedcount + 1 where oid = :p1 " +
                "and processoid = (select processoid from con_printrequest where oid = :p0)", para_RequestOID, para_ProcessRecordOID);
        }

        public override bool DeletePrintWork(PrintControlInfo printControlInfo)
        {
            return Execute("update con_printcontrol set deleteflag = 1 where oid = :p0", printControlInfo.OID);
        }

        private long InsertRequest(long processOid, long entityOid, string formRecordOids, long userOid, string reason)
        {
            // Exceptions are not caught here; callers keep the message. New requests start at
            // state 0 (pending).
            long oid = DbAccess.NewOid("con_printrequest");
            DbAccess.Execute("insert into con_printrequest (oid, processoid, printentityoid, formrecordoids, requestuseroid, requesttime, requestreason, state) " +
                "values (:p0, :p1, :p2, :p3, :p4, :p5, :p6, 0)", oid, processOid, entityOid, formRecordOids, userOid, DateTime.Now, reason);
            return oid;
        }

        public override bool RePrintRequest(long ProcessOID, long EntityOID, long RequestUserOID, string RequestReason)
        {
            try
            {
                // A null formrecordoids means the request covers the whole process.
                InsertRequest(ProcessOID, EntityOID, null, RequestUserOID, RequestReason);
                return true;
            }
            catch (Exception ex)
            {
                _lastError = ex.Message;
                return false;
            }
        }

        /// <summary>重打一个表单的申请；vBizOID 为业务的打印任务（无则为空）</summary>
        public override bool RePrintForm(long EntityOID, long FormRecordoid, long Requestuseroid, string Requestreason, long ProcessOID, ref string vRequestOID, ref string vBizOID)
        {
            try
            {
                // If the insert succeeds and the lookup below fails, the request stays stored,
                // vRequestOID is already set, and false is returned.
                vRequestOID = InsertRequest(ProcessOID, EntityOID, FormRecordoid.ToString(), Requestuseroid, Requestreason).ToString();
                // The lowest oid among undeleted tasks is taken. With no task, Scalar yields null
                // or DBNull and vBizOID becomes "".
                object biz = DbAccess.Scalar("select oid from con_printcontrol where processoid = :p0 and deleteflag = 0 order by oid limit 1", ProcessOID);
                vBizOID = biz == null || biz == DBNull.Value ? "" : biz.ToString();
                return true;
            }
            catch (Exception ex)
            {
                _lastError = ex.Message;
                return false;
            }
        }

        /// <summary>重打所选表单的一个申请</summary>
        public override bool RePrintCustomRequest(long ProcessOID, long[] FormRecordOid, long EntityOID, long RequestUserOID, string RequestReason, ref string vRequestOID)
        {
            try
            {
                // The form record oids are joined by commas: {12, 15} gives "12,15", and an empty
                // array gives "".
                vRequestOID = InsertRequest(ProcessOID, EntityOID, string.Join(",", FormRecordOid), RequestUserOID, RequestReason).ToString();
                return true;
            }
            catch (Exception ex)
            {
                _lastError = ex.Message;
                return false;
            }
        }

        /// <summary>待重打的申请（可按业务、打印任务的顶级部门）</summary>
        public override DataTable GetQueryPrintInfo(PrintControlInfo printControlInfo)
        {
            // The inner join drops requests with no process. The department is the requester's
            // department, so the department filter applies to requesters. The top-department
            // filter goes through the process's print tasks.
            return QueryPage("select r.oid, r.processoid, r.printentityoid, r.formrecordoids, r.requestuseroid, r.requesttime, r.requestreason, " +
                "u.name as requestusername, d.shortname as depname, p.subject, p.secrecylevel from con_printrequest r " +
                "inner join eng_process p on p.oid = r.processoid left join eng_user u on u.oid = r.requestuseroid left join eng_department d on d.oid = u.departmentoid ",
                "r.state = 0 and (:p0 = 0 or r.processoid = :p0) and (:p6 = 0 or r.processoid in (select processoid from con_printcontrol where printertopoid = :p6))",
                "p.subject", "r.requesttime", "d.shortname", "u.name", "r.requesttime, r.oid", printControlInfo);
        }
    }
}
