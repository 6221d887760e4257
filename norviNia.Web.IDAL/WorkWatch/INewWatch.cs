/*
 * Declares, as an abstract base with no fields or shared state, the work-watch queries for
 * departments and individuals. Each query takes a ParameterInfo filter, a process OID or a
 * department OID, and returns its rows as a DataTable. GetLastErr returns the text of the most
 * recent failed operation, so a caller runs a query first and reads GetLastErr only after that
 * call shows a failure.
 */
using System.Data;
using norviNia.Web.DataEntity.WorkWatch;

namespace norviNia.Web.IDAL.WorkWatch
{
    /// <summary>
    /// This class does not inherit from IWorkWatch, although four member names match. Its filters
    /// are ParameterInfo rather than WorkWatchPara, so a subclass of one cannot be used where the
    /// other is expected.
    /// </summary>
    public abstract class INewWatch
    {
        #region 公共函数
        /// <summary>
        /// 获得部门办理业务类型
        /// </summary>
        public abstract DataTable GetDepWorkWatchInfo(ParameterInfo workWatchPara);
        /// <summary>
        /// 获得个人办理业务类型
        /// </summary>
        public abstract DataTable GetUserWorkWatchInfo(ParameterInfo workWatchPara);
        /// <summary>
        /// 获得工作办理流程
        /// </summary>
        /// <returns></returns>
        public abstract DataTable GetWorkDetailInfo(long processOid);
        /// <summary>
        /// 根据部门获取流程图片
        /// </summary>
        public abstract DataTable GetImageDataInfo(long depOid);
        /// <summary>
        /// 获得上一次操作失败的原因
        /// </summary>
        public abstract string GetLastErr();
		
        #endregion
        #region 部门工作监控
        /// <summary>
        /// 获得部门办理业务类型
        /// </summary>
        public abstract DataTable GetDepWorkKind(ParameterInfo workWatchPara);
        #endregion
        #region 个人工作监控
        /// <summary>
        /// 获得个人办理业务种类
        /// </summary>
        public abstract DataTable GetUserWorkKind(ParameterInfo workWatchPara);
        #endregion
        #region 业务监控明细
        /// <summary>
        /// 获得部门办理业务明细
        /// </summary>
        public abstract DataTable GetWorkDetialByDepOid(ParameterInfo workWatchPara);
        /// <summary>
        /// 获得个人办理业务明细
        /// </summary>
        public abstract DataTable GetWorkDetialByUserOid(ParameterInfo workWatchPara);
        #endregion
        #region  部门工作统计
        /// <summary>
        /// 获得部门承办业务
        /// </summary>
        public abstract DataTable GetWorkBizInfoByDepOID(ParameterInfo workWatchPara);
        /// <summary>
        /// 获得部门承办业务统计数
        /// </summary>
        public abstract DataTable GetWorkBizInfoNumByDepOID(ParameterInfo workWatchPara);
        #endregion
    }
}
