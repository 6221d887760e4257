using System.Data;

namespace norviNia.Web.IDAL.ReviewSpecRight
{
    /// <summary>
    /// Contract for the special-rights settings. It declares no error accessor, so a false or empty
    /// result cannot be told apart from a failure through this contract. The history query pages
    /// its results, returning the page count and total through its ref parameters.
    /// </summary>
    public interface IReviewSpecRight
    {
        /// <summary>
        /// 根据用户OID，判断是否为业务提交岗位
        /// </summary>
        /// <param name="OID">用户的OID</param>
        /// <returns>是，true；否，false</returns>
        bool GetIsReviewPost(long OID);

        /// <summary>
        /// 获得特殊权限设置的详细信息
        /// </summary>
        /// <param name="OID">特殊权限设置OID</param>
        /// <returns>返回的实例列表信息</returns>
        DataTable GetReviewSpecRightData(long OID);


        /// <summary>
        /// 更新业务提交特殊权限
        /// </summary>
        /// <param name="model">历史审批特权权限实体</param>
        /// <returns></returns>
        bool UpdateReviewSpecRightData(norviNia.Web.DataEntity.ReviewSpecRight.ReviewSpecRightData model);

        /// <summary>
        /// 特殊权限设置历史记录
        /// </summary>
        /// <param name="UserDepOid"></param>
        /// <param name="In_CurPage"></param>
        /// <param name="In_PageSize"></param>
        /// <param name="In_PageCount"></param>
        /// <param name="In_PageTotalCount"></param>
        /// <returns></returns>
        DataTable GetSpecialRightHistory(long UserDepOid, int In_CurPage, int In_PageSize, ref int In_PageCount, ref int In_PageTotalCount);

        /// <summary>
        /// 根据用户判断是否已经进行了特殊权限的设置
        /// </summary>
        /// <param name="OID"></param>
        /// <returns></returns>
        DataTable GetIsAlreadySpecialRight(long OID);

        /// <summary>
        /// 获得当前特殊权限的设置
        /// </summary>
        /// <param name="OID"></param>
        /// <returns></returns>
        DataTable GetCurrentSpecialRight(long OID);
    }
}
