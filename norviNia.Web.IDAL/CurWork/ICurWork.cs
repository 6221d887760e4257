using System.Data;

namespace norviNia.Web.IDAL.CurWork
{
    /// <summary>
    /// 欢迎页显示用IDAL
    /// </summary>
    public interface ICurWork
    {
        /// <summary>
        ///     获得最后一次错误消息
        /// </summary>
        string LastError { get; }

        /// <summary>
        /// 增加打印流程进度信息
        /// </summary>
        /// <param name="PrinterOID">打印人岗位OId</param>
        /// <param name="ProcessOID">流程实例OId</param>
        /// <param name="Subject">标题</param>
        /// <param name="PrinterPostOID">打印人岗位OId</param>
        /// <param name="TopDeptOID">最上级部门OId</param>
        /// <returns>true</returns>
        bool SetFormPrintTask(long PrinterOID, long ProcessOID, string Subject, long PrinterPostOID, long TopDeptOID);

        /// <summary>
        /// 保存流程实例单证和正文信息
        /// </summary>
        /// <param name="ProcessOID">流程OId</param>
        /// <param name="FormOID">流程实例Oid</param>
        /// <param name="Title">实例标题</param>
        /// <returns></returns>
        bool SetWorkForm(long ProcessOID, long FormOID, string Title);

        /// <summary>
        /// 获得审核人的处理意见
        /// </summary>
        /// <param name="UserOID">处理人ID</param>
        /// <returns></returns>
        DataTable GetUserOpinion(long UserOID);

        /// <summary>
        /// 获得某个Process的业务类型
        /// </summary>
        /// <param name="ProcessOID">Process编号</param>
        string GetWorkType(long ProcessOID);

        /// <summary>
        /// 更新流程实例的工作性质
        /// </summary>
        /// <param name="ProcessOID">流程编号</param>
        bool UpdateBizCharacter(long ProcessOID);

        /// <summary>
        /// 根据业务OID，取得历史审批记录信息
        /// </summary>
        /// <param name="ProcessOID">流程实例OID</param>
        /// <returns>历史审批记录信息</returns>
        DataTable GetHistroyTraceList(long ProcessOID);
    }
}
