using System;
using System.Data;
using norviNia.Web.DataEntity.PrintCenter;
using norviNia.Web.IDAL.PrintCenter;

namespace norviNia.Web.OracleDAL.PrintCenter
{
    /// <summary>
    /// 打印的表单记录：业务的表单（ENG_ACTIVITYFORM，PRINTEDFLAG 1 为已打印）
    /// </summary>
    public class WorkFormDal : IWorkForm
    {
        /// <summary>
        /// The trailing space lets callers append either "from ..." or ", f.content from ..."
        /// directly.
        /// </summary>
        private const string FormColumns = "select f.oid, f.formdefoid, f.formtitle, f.processoid, f.printedflag ";

        private string _lastError = "";

        public override string GetLastErr()
        {
            return _lastError;
        }

        /// <summary>工作项（AssignOID）所在业务中打印状态为 PrintedFlag 的表单</summary>
        public override DataTable GetFormInfoByProcessOID(WorkFormInfo workFormInfo)
        {
            // An assignment oid that matches nothing makes the subquery null, so no rows are
            // returned.
            return DbAccess.Query(FormColumns + "from eng_activityform f where f.processoid = (select b.processoid from eng_assignment a " +
                "inner join eng_activity b on a.activityoid = b.oid where a.oid = :p0) and f.printedflag = :p1 order by f.oid",
                workFormInfo.AssignOID, workFormInfo.PrintedFlag);
        }

        /// <summary>重打申请要打印的表单：申请所选的表单，未选时为业务的全部表单</summary>
        public override DataTable GetReFormInfoByProcessOID(long vRequestOID)
        {
            // formrecordoids is a comma-separated list of form oids; null or empty selects every
            // form of the process. A non-numeric entry makes the bigint cast fail and the query
            // throw.
            return DbAccess.Query(FormColumns + "from eng_activityform f inner join con_printrequest r on r.processoid = f.processoid " +
                "where r.oid = :p0 and (coalesce(r.formrecordoids, '') = '' or f.oid = any(string_to_array(r.formrecordoids, ',')::bigint[])) order by f.oid",
                vRequestOID);
        }

        public override DataTable LoadFormContentByPOidAndSubject(long vProcessOID, string vFormTitle)
        {
            // The title match ignores case. If several forms of the process share the title, all
            // are returned, lowest oid first.
            return DbAccess.Query(FormColumns + ", f.content from eng_activityform f where f.processoid = :p0 and lower(f.formtitle) = lower(:p1) order by f.oid",
                vProcessOID, vFormTitle);
        }

        /// <summary>
        /// Returns true only when at least one row changed. An unknown oid therefore gives false
        /// and leaves _lastError as it was.
        /// </summary>
        private bool Execute(string sql, params object[] args)
        {
            try
            {
                return DbAccess.Execute(sql, args) > 0;
            }
            catch (Exception ex)
            {
                _lastError = ex.Message;
                return false;
            }
        }

        public override bool UpdatePrintFormStateByRecordOID(WorkFormInfo workFormInfo)
        {
            return Execute("update eng_activityform set printedflag = :p1 where oid = :p0", workFormInfo.OID, workFormInfo.PrintedFlag);
        }

        /// <summary>重打申请已打印</summary>
        public override bool UpdateRePrintFormStateByRecordOID(long BizRequestInfoOID)
        {
            // State 1 marks the request as printed.
            return Execute("update con_printrequest set state = 1 where oid = :p0", BizRequestInfoOID);
        }

        /// <summary>表单记录的纸张及页边距（表单定义）</summary>
        public override DataTable GetPrintFormMargin(long vPrintFormRecordOID)
        {
            // Inner join: a form whose definition row is missing returns no row.
            return DbAccess.Query("select a.formtitle, b.papertype, b.printderection, b.topmargin, b.bottommargin, " +
                "b.leftmargin, b.rightmargin, b.paperwidth, b.paperheight from eng_activityform a " +
                "inner join eng_formdefinition b on b.oid = a.formdefoid where a.oid = :p0", vPrintFormRecordOID);
        }

        /// <summary>业务中某表单定义的表单内容</summary>
        public override DataTable LoadFormContentByFormOID(long vProcessOID, long vFormOID)
        {
            // vFormOID is matched against formdefoid (the form definition), not the form record
            // oid.
            return DbAccess.Query(FormColumns + ", f.content from eng_activityform f where f.processoid = :p0 and f.formdefoid = :p1 order by f.oid",
                vProcessOID, vFormOID);
        }
    }
}
