using System.Data;
using norviNia.Web.DataEntity.PrintCenter;

namespace norviNia.Web.IDAL.PrintCenter
{
    /// <summary>
    /// 抽象类,在实际中实现这个类中定义的方法
    /// </summary>
    public abstract class IPrintLog
    {
        /// <summary>
        /// 插入一个新的打印记录
        /// </summary>
        /// <param name="printLogInfo">包含打印记录的结构体</param>
        /// <returns>bool值，成功（true）或者 失败（false）</returns>
        public abstract bool InsertPrintLogInfo(PrintLogInfo printLogInfo);

        /// <summary>
        /// 插入一个记录，表示重打请求成功
        /// </summary>
        /// <param name="printLogInfo">包含打印记录的结构体</param>
        /// <returns>bool值，成功（true）或者 失败（false）</returns>
        public abstract bool InsertRePrintLogInfo(PrintLogInfo printLogInfo);


        /// <summary>
        /// 通过前台提供的搜索信息，查询符合条件的信息 
        /// </summary>
        /// <param name="printControlInfo">包含控件的结构体</param>
        /// <returns>符合要求的打印记录</returns>
        public abstract DataTable GetQueryPrintLogInfo(PrintControlInfo printControlInfo);

        /// <summary>
        /// 查询出这次打印时的复印份数
        /// </summary>
        /// <param name="vProcessOID">业务编号</param>
        /// <returns></returns>
        public abstract DataTable GetBizRequestNum(long vProcessOID);

        /// <summary>
        /// 查询正文与附件的打印情况
        /// </summary>
        /// <param name="vProcessOID">业务编号</param>
        /// <returns>打印状态和份数</returns>
        public abstract DataTable GetPrintDetailLogInfo(long vProcessOID);

        /// <summary>
        /// 查询重打申请信息
        /// </summary>
        /// <param name="vRequestOID">重打申请</param>
        /// <returns>重打申请信息</returns>
        public abstract DataTable GetRequestInfo(long vRequestOID);

        /// <summary>
        /// 查询自定义打印信息
        /// </summary>
        /// <param name="vProcessOID">业务编号</param>
        /// <returns>信息</returns>
        public abstract DataTable GetCustomPrintedLogInfo(long vProcessOID);
        /// <summary>
        /// 取得上一次操作的错误消息
        /// </summary>
        /// <returns></returns>
        public abstract string GetLastErr();
    }
}
