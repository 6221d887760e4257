using System.Data;
using norviNia.Web.DataEntity.PrintCenter;

namespace norviNia.Web.IDAL.PrintCenter
{
    /// <summary>
    /// Print-centre form access. The Re* variants are keyed on a reprint request OID rather than a
    /// process OID, so the reprint path can reach the same form content. Every bool method reports
    /// failure as false and leaves the detail in GetLastErr.
    /// </summary>
    public abstract class IWorkForm
    {
        /// <summary> 
        /// 取得需要打印的正文信息
        /// <param name="workFormInfo">表单信息</param>
        /// </summary>
        /// <returns></returns>
        public abstract DataTable GetFormInfoByProcessOID(WorkFormInfo workFormInfo);

        /// <summary>
        /// 取得需要打印的正文信息,为重新打印的申请提供便利
        /// </summary>
        /// <param name="vRequestOID">重打申请的OID</param>
        /// <returns></returns>
        public abstract DataTable GetReFormInfoByProcessOID(long vRequestOID);
        /// <summary>
        /// 显示表单正文内容
        /// </summary>
        /// <param name="vProcessOID">业务编号</param>
        /// <param name="vFormTitle">标题</param>
        /// <returns></returns>
        public abstract DataTable LoadFormContentByPOidAndSubject(long vProcessOID, string vFormTitle);

        /// <summary>
        /// 更新表单的打印状态
        /// </summary>
        /// <param name="workFormInfo">表单信息</param>
        /// <returns></returns>
        public abstract bool UpdatePrintFormStateByRecordOID(WorkFormInfo workFormInfo);

        /// <summary>
        /// 在重打过程中，更新表单的打印状态
        /// </summary>
        /// <param name="BizRequestInfoOID"></param>
        /// <returns></returns>
        public abstract bool UpdateRePrintFormStateByRecordOID(long BizRequestInfoOID);

        /// <summary>
        /// 取得上一次操作的错误消息
        /// </summary>
        /// <returns></returns>
        public abstract string GetLastErr();

        /// <summary>
        /// Keyed on a print form record OID, the same kind of key the Update*ByRecordOID methods
        /// work against.
        /// </summary>
        public abstract DataTable GetPrintFormMargin(long vPrintFormRecordOID);

        /// <summary>
        /// Despite its name, vProcessOID is the first key; the form OID narrows the result within
        /// that process.
        /// </summary>
        public abstract DataTable LoadFormContentByFormOID(long vProcessOID, long vFormOID);
    }
}
