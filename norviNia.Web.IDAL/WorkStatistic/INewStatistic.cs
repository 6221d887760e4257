using System.Data;
using norviNia.Web.DataEntity.WorkStatistic;

namespace norviNia.Web.IDAL.WorkStatistic
{
    /// <summary>
    /// 抽象类
    /// </summary>
    public abstract class INewStatistic
    {
        #region 公共操作
        /// <summary>
        /// 获得最后一次操作失败的信息
        /// </summary>
        /// <returns></returns>
        public abstract string GetLastErr();
        #endregion
        #region 部门类型统计
        /// <summary>
        /// 获得部门承办业务统计
        /// </summary>
        /// <param name="workStatisticPara"></param>
        /// <returns></returns>
        public abstract DataTable GetDepBizCharacter(ParameterInfo workStatisticPara);
        #endregion
        #region 个人类型统计
        /// <summary>
        /// 获得个人承办业务统计
        /// </summary>
        /// <param name="workStatisticPara"></param>
        /// <returns></returns>
        public abstract DataTable GetUserBizCharacter(ParameterInfo workStatisticPara);
        #endregion
        #region 业务统计明细
        /// <summary>
        /// 根据部门编号获得业务统计明细
        /// </summary>
        /// <param name="workStatisticPara"></param>
        /// <returns></returns>
        public abstract DataTable GetBizCharacterDetialByDepOid(ParameterInfo workStatisticPara);
        /// <summary>
        /// 根据用户编号获得业务统计明细
        /// </summary>
        /// <param name="workStatisticPara"></param>
        /// <returns></returns>
        public abstract DataTable GetBizCharacterDetialByUserOid(ParameterInfo workStatisticPara);
        #endregion
        #region  部门工作统计
        /// <summary>
        /// 获得部门承办业务统计数
        /// </summary>
        /// <param name="workStatisticPara"></param>
        /// <returns></returns>
        public abstract DataTable GetWorkBizInfoNumByDepOID(ParameterInfo workStatisticPara);
        /// <summary>
        /// 获得多部门落实情况
        /// </summary>
        /// <param name="workStatisticPara"></param>
        /// <returns></returns>
        public abstract DataTable GetMutilDepLeaderInfo(ParameterInfo workStatisticPara);
        /// <summary>
        /// 获得个人办结情况
        /// </summary>
        /// <param name="workStatisticPara"></param>
        /// <returns></returns>
        public abstract DataTable GetUserHastnedInfo(ParameterInfo workStatisticPara);
        /// <summary>
        /// 获得部门办结情况
        /// </summary>
        /// <param name="workStatisticPara"></param>
        /// <returns></returns>
        public abstract DataTable GetDeptHastnedInfo(ParameterInfo workStatisticPara);
        /// <summary>
        /// 获得个人办理业务统计总数
        /// </summary>
        /// <param name="workStatisticPara"></param>
        /// <returns></returns>
        public abstract DataTable GetPersonalWorkSum(ParameterInfo workStatisticPara);
        /// <summary>
        /// 获得个人办理业务统计明细
        /// </summary>
        /// <param name="workStatisticPara"></param>
        /// <returns></returns>
        public abstract DataTable GetPersonalWorkDetial(ParameterInfo workStatisticPara);
        #endregion
    }
}
