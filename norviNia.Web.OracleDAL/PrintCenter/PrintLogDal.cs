using System;
using System.Data;
using norviNia.Web.DataEntity.PrintCenter;
using norviNia.Web.IDAL.PrintCenter;

namespace norviNia.Web.OracleDAL.PrintCenter
{
    /// <summary>
    /// 打印记录（CON_PRINTLOG）：每打印一个表单（表单记录 ENG_ACTIVITYFORM）一条，重打的记下重打申请
    /// </summary>
    public class PrintLogDal : IPrintLog
    {
        /// <summary>
        /// Only Insert's failure path sets this. A later successful insert leaves the previous
        /// message in place.
        /// </summary>
        private string _lastError = "";

        public override string GetLastErr()
        {
            return _lastError;
        }

        /// <summary>
        /// Writes one row per printed form. A null requestOid marks an ordinary print; a reprint
        /// stores its request, which GetCustomPrintedLogInfo joins on. Errors are caught, the
        /// message is kept for GetLastErr, and false is returned.
        /// </summary>
        private bool Insert(PrintLogInfo printLogInfo, object requestOid)
        {
            try
            {
                // Parameters bind by position: :p0 is the new oid and :p6 the request, so the
                // value list must follow the column list.
                DbAccess.Execute("insert into con_printlog (oid, assignoid, formoid, operatoroid, printtime, canclecount, requestoid) " +
                    "values (:p0, :p1, :p2, :p3, :p4, :p5, :p6)", DbAccess.NewOid("con_printlog"), printLogInfo.AssignOID, printLogInfo.FormOID,
                    printLogInfo.OperatorOID, printLogInfo.PrintTime, printLogInfo.CancleCount, requestOid);
                return true;
            }
            catch (Exception ex)
            {
                _lastError = ex.Message;
                return false;
            }
        }

        public override bool InsertPrintLogInfo(PrintLogInfo printLogInfo)
        {
            return Insert(printLogInfo, null);
        }

        public override bool InsertRePrintLogInfo(PrintLogInfo printLogInfo)
        {
            return Insert(printLogInfo, printLogInfo.RequestOID);
        }

        /// <summary>打印记录（按表单名、打印时间、操作人部门及姓名；可按业务、打印任务的顶级部门）</summary>
        public override DataTable GetQueryPrintLogInfo(PrintControlInfo printControlInfo)
        {
            // A zero in :p0 (process) or :p6 (top department of the print task) turns that filter
            // off. The left joins keep log rows whose form, process, user or department is gone,
            // with those columns null. Ordering by oid after printtime keeps paging stable when
            // print times are equal.
            return PrintControlDal.QueryPage("select lg.oid, lg.assignoid, lg.formoid, lg.operatoroid, lg.printtime, lg.canclecount, lg.requestoid, " +
                "f.formtitle, f.processoid, p.subject, p.secrecylevel, u.name as operatorname, d.shortname as depname from con_printlog lg " +
                "left join eng_activityform f on f.oid = lg.formoid left join eng_process p on p.oid = f.processoid " +
                "left join eng_user u on u.oid = lg.operatoroid left join eng_department d on d.oid = u.departmentoid ",
                "(:p0 = 0 or f.processoid = :p0) and (:p6 = 0 or f.processoid in (select processoid from con_printcontrol where printertopoid = :p6))",
                "f.formtitle", "lg.printtime", "d.shortname", "u.name", "lg.printtime desc, lg.oid desc", printControlInfo);
        }

        /// <summary>业务的打印任务：打印次数、重打次数及重打申请数</summary>
        public override DataTable GetBizRequestNum(long vProcessOID)
        {
            // requestnum counts every request of the process, whatever its state, and repeats the
            // same value on each control row. Control rows with deleteflag other than 0 are left
            // out.
            return DbAccess.Query("select c.oid, c.printedcount, c.changedcount, (select count(*) from con_printrequest r where r.processoid = c.processoid) as requestnum " +
                "from con_printcontrol c where c.processoid = :p0 and c.deleteflag = 0 order by c.oid", vProcessOID);
        }

        /// <summary>业务各表单的打印状态及打印份数</summary>
        public override DataTable GetPrintDetailLogInfo(long vProcessOID)
        {
            // printnum counts reprints too: a form printed once and reprinted twice shows 3.
            return DbAccess.Query("select f.oid, f.formdefoid, f.formtitle, f.printedflag, (select count(*) from con_printlog lg where lg.formoid = f.oid) as printnum " +
                "from eng_activityform f where f.processoid = :p0 order by f.oid", vProcessOID);
        }

        public override DataTable GetRequestInfo(long vRequestOID)
        {
            // Returns an empty table when no request has this oid. The left joins still return the
            // request when its users or process are missing.
            return DbAccess.Query("select r.*, p.subject, u.name as requestusername, ou.name as operatorname from con_printrequest r " +
                "left join eng_process p on p.oid = r.processoid left join eng_user u on u.oid = r.requestuseroid " +
                "left join eng_user ou on ou.oid = r.operatoroid where r.oid = :p0", vRequestOID);
        }

        /// <summary>业务按重打申请打印的记录</summary>
        public override DataTable GetCustomPrintedLogInfo(long vProcessOID)
        {
            // The inner join drops ordinary prints, whose requestoid is null. The filter is on the
            // request's process, not the form's.
            return DbAccess.Query("select lg.*, f.formtitle, u.name as operatorname, r.requestreason, r.requesttime from con_printlog lg " +
                "inner join con_printrequest r on r.oid = lg.requestoid left join eng_activityform f on f.oid = lg.formoid " +
                "left join eng_user u on u.oid = lg.operatoroid where r.processoid = :p0 order by lg.printtime, lg.oid", vProcessOID);
        }
    }
}
