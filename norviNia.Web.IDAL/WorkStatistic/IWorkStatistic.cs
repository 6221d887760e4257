using System.Data;
using norviNia.Web.DataEntity.WorkStatistic;

namespace norviNia.Web.IDAL.WorkStatistic
{
    /// <summary>
    /// 抽象类
    /// </summary>
    public abstract class IWorkStatistic
    {

        #region 部门类型统计
        /// <summary>
        /// 获得指定部门工作统计信息
        /// </summary>
        /// <param name="workStatisticPara">工作统计参数</param>
        /// <returns></returns>
        public abstract DataTable GetDepStatisticInfo(WorkStatisticPara workStatisticPara);
        #endregion
        #region 个人类型统计
        /// <summary>
        /// 获得指定个人工作统计信息
        /// </summary>
        /// <param name="workStatisticPara">工作统计参数</param>
        /// <returns></returns>
        public abstract DataTable GetUserStatisticInfo(WorkStatisticPara workStatisticPara);
        #endregion
        #region 公共操作

        /// <summary>
        /// 获得上一次操作失败的信息
        /// </summary>
        /// <returns></returns>
        public abstract string GetLastErr();
        #endregion
    }
}
