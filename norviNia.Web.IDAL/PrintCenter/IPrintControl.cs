using System.Data;
using norviNia.Web.DataEntity.PrintCenter;

namespace norviNia.Web.IDAL.PrintCenter
{
    /// <summary>
    /// 抽象类
    /// </summary>
    public abstract class IPrintControl
    {
        /// <summary>
        /// 取得流程的打印申请信息
        /// </summary>
        /// <param name="printControlInfo">打印信息</param>
        /// <returns></returns>
        public abstract DataTable GetPrintInfo(PrintControlInfo printControlInfo);
        /// <summary>
        /// 取得重打的申请信息，用在对重打数据进行删除时。
        /// </summary>
        /// <param name="printControlInfo">打印信息</param>
        /// <returns></returns>
        public abstract DataTable GetOldPrintInfo(PrintControlInfo printControlInfo);

        /// <summary>
        /// 取得所需的OID
        /// </summary>
        /// <param name="vRecordOID">记录OID</param>
        /// <returns></returns>
        public abstract DataTable GetConRequestNum(long vRecordOID);
        /// <summary>
        /// 更改当时打印数据所对应的打印次数
        /// </summary>
        /// <param name="printControlInfo">打印信息</param>
        /// <returns></returns>
        public abstract bool UpdatePrintCount(PrintControlInfo printControlInfo);

        /// <summary>
        /// 更改当时打印数据所对应的打印次数
        /// </summary>
        /// <param name="para_RequestOID">申请号OID</param>
        /// <param name="para_ProcessRecordOID">附件或正文OID</param>
        /// <returns></returns>
        public abstract bool UpdateRePrintCount(long para_RequestOID, long para_ProcessRecordOID);

        /// <summary>
        /// 删除打印信息
        /// </summary>
        /// <param name="printControlInfo">打印信息</param>
        /// <returns></returns>
        public abstract bool DeletePrintWork(PrintControlInfo printControlInfo);

        /// <summary>
        /// 重打请求
        /// </summary>
        /// <param name="ProcessOID">业务申请编号</param>
        /// <param name="EntityOID">正文或附件编号</param>
        ///<param name="RequestUserOID">请求者编号</param>
        ///<param name="RequestReason">请求原因</param>
        /// <returns></returns>
        public abstract bool RePrintRequest(long ProcessOID, long EntityOID, long RequestUserOID, string RequestReason);
        /// <summary>
        /// 表单打印
        /// </summary>
        /// <param name="EntityOID">正文或附件编号</param>
        /// <param name="FormRecordoid">申请根据编号</param>
        /// <param name="Requestuseroid">请求者编号</param>
        /// <param name="Requestreason">请求原因</param>
        /// <param name="ProcessOID">业务申请表编号</param>
        /// <param name="vRequestOID">请求OID</param>
        /// <param name="vBizOID">业务的OID</param>
        /// <returns></returns>
        public abstract bool RePrintForm(long EntityOID, long FormRecordoid, long Requestuseroid, string Requestreason, long ProcessOID, ref string vRequestOID, ref string vBizOID);
        /// <summary>
        /// 重打请求生成一个重打请求条目（支持自定义附件打印）
        /// </summary>
        /// <param name="ProcessOID">正文编号</param>
        /// <param name="FormRecordOid">附件编号</param>
        /// <param name="EntityOID">正文或附件编号</param>
        /// <param name="RequestUserOID">请求者编号</param>
        /// <param name="RequestReason">原因</param>
        /// <param name="vRequestOID">重打申请记录编号</param>
        /// <returns></returns>
        public abstract bool RePrintCustomRequest(long ProcessOID, long[] FormRecordOid, long EntityOID, long RequestUserOID, string RequestReason, ref string vRequestOID);
        /// <summary>
        /// 取得待重新打印的打印请求
        /// </summary>
        /// <param name="printControlInfo">打印信息</param>
        /// <returns></returns>
        public abstract DataTable GetQueryPrintInfo(PrintControlInfo printControlInfo);

        /// <summary>
        /// 获得上一次操作失败的原因
        /// </summary>
        /// <returns></returns>
        public abstract string GetLastErr();
    }
}
