using System.Data;

namespace norviNia.Web.IDAL.Console
{
    /// <summary>
    /// Post hierarchy lookups. GetUsersByPostsWithOnlineInfo takes an array so that several posts
    /// can be resolved in one call. The Sup, Same and Down methods return direct neighbours only,
    /// while GetAllSupPost and GetAllDownPost cover every level above or below. GetPostDepUp
    /// returns a path as a string, and GetPostDepAllPath returns a table. GetDeptOIDByPostOID
    /// returns a bare long, so the doc gives no separate way to signal that nothing was found.
    /// </summary>
    public interface IPost
    {
        /// <summary>
        /// 获取一个或多个岗位的用户信息
        /// </summary>
        /// <param name="postOIDs">岗位OID数组</param>
        /// <returns>用户列表信息</returns>
        DataTable GetUsersByPostsWithOnlineInfo(long[] postOIDs);

        /// <summary>
        /// 获取指定岗位详细信息
        /// </summary>
        /// <param name="postOid">岗位Oid</param>
        /// <returns>DataTable岗位信息</returns>
        DataTable GetPostInfoByOID(long postOid);

        /// <summary>
        /// 获得指定岗位的本级部门和下级部门路径
        /// </summary>
        /// <param name="postOid">岗位OID</param>
        /// <returns>历史+本级部门+下级部门路径</returns>
        string GetPostDepUp(long postOid);

        /// <summary>
        /// 取得最后一次错误消息
        /// </summary>
        /// <returns>返回错误信息</returns>
        string GetLastError();

        /// <summary>
        /// 获得岗位的上级岗位
        /// </summary>
        /// <param name="PostOID">岗位ID</param>
        /// <returns>上级岗位</returns>
        DataTable GetSupPost(long PostOID);

        /// <summary>
        /// 获得岗位的同级岗位信息
        /// </summary>
        /// <param name="PostOID">岗位ID</param>
        /// <returns>返回同级岗位</returns>
        DataTable GetSamePost(long PostOID);

        /// <summary>
        /// 获得岗位的下级岗位
        /// </summary>
        /// <param name="PostOID">岗位ID</param>
        /// <returns>返回下级岗位</returns>
        DataTable GetDownPost(long PostOID);

        /// <summary>
        /// 获得岗位的用户
        /// </summary>
        /// <param name="PostOID">岗位ID</param>
        /// <returns>返回用户</returns>
        DataTable GetUserByPost(long PostOID);

        /// <summary>
        /// Historical counterpart of GetUserByPost, limited to the given date range; the dates are
        /// passed as strings.
        /// </summary>
        DataTable GetHistroyUserByPost(long PostOID, string startDate, string endDate);

        /// <summary>
        /// Takes a list of post OIDs and one reference post OID and returns a new array. What it
        /// keeps from the list is not documented, so do not assume it has the same length or order
        /// as the input.
        /// </summary>
        long[] GetDealPostList(long[] OriginalPostList, long ReferencePostOid);

        /// <summary>
        /// 获得岗位的业务范围
        /// </summary>
        /// <param name="PostOID">岗位ID</param>
        /// <returns>返回业务范围</returns>
        DataTable GetPostBusByPostOID(long PostOID);

        /// <summary>
        /// 获得岗位层级中的部门集合
        /// </summary>
        /// <param name="PostOID">岗位ID</param>
        /// <returns>返回层级中的部门</returns>
        DataTable GetBetweenDeptsByPostOID(long PostOID);

        /// <summary>
        /// 获得岗位的部门路径
        /// </summary>
        /// <param name="PostOID">岗位ID</param>
        /// <returns>返回部门路径</returns>
        DataTable GetPostDepAllPath(long PostOID);

        /// <summary>
        /// 所有上级岗位
        /// </summary>
        /// <param name="PostOID"></param>
        /// <returns></returns>
        DataTable GetAllSupPost(long PostOID);

        /// <summary>
        /// 所有下级岗位
        /// </summary>
        /// <param name="PostOID"></param>
        /// <returns></returns>
        DataTable GetAllDownPost(long PostOID);

        /// <summary>
        /// 获取岗位上年度、当月已发起的业务类型
        /// </summary>
        /// <param name="PostOID">岗位Oid</param>
        DataTable GetBizPlanByPostOID(long PostOID);

        /// <summary>
        /// 根据岗位编号得到岗位所在的部门编号
        /// </summary>
        /// <param name="PostOID">岗位编号</param>
        /// <returns>岗位所在部门编号</returns>
        long GetDeptOIDByPostOID(long PostOID);
    }
}
