using System.Data;
using norviNia.Web.DataEntity.OnlineUser;

namespace norviNia.Web.IDAL.OnlineUser
{
    /// <summary>
    /// 在线用户监控IDAL
    /// </summary>
    public interface IOnlineUserInfo
    {
        /// <summary>
        /// 获得某部门登陆情况
        /// </summary>
        /// <param name="lDeptOID">部门OID</param>
        /// <param name="lCount">ref该部门总人数</param>
        /// <param name="lOnlCount">ref登陆总人数</param>
        /// <returns>某部门登陆情况</returns>
        int LoadOnlineUserCountByDep(long lDeptOID, ref int lCount, ref int lOnlCount);

        /// <summary>
        /// 获得某部门登陆情况
        /// </summary>
        /// <param name="lDeptOID">部门OID</param>
        /// <param name="lCount">ref该部门总人数</param>
        /// <param name="lOnlCount">ref登陆总人数</param>
        /// <returns>某部门登陆情况</returns>
        DataTable LoadOnlineUserCountByDepForPage(long lDeptOID, ref int lCount, ref int lOnlCount, int pIndex, int pSize, ref int pCount, ref int totalCount);

        /// <summary>
        /// 写入信息
        /// </summary>
        /// <param name="entity">在线用户实体</param>
        /// <returns>写入行数</returns>
        int InsertOrUpdate(OnlineuserData entity);

        /// <summary>
        /// 修改详细日志
        /// </summary>
        /// <param name="model">model</param>
        /// <returns>修改行数</returns>
        int UpdateDetail(OnlineuserData model);

        /// <summary>
        /// 用户离线
        /// </summary>
        /// <param name="userOid">用户OID</param>
        /// <returns></returns>
        int DeleteOnLineUser(long userOid);

        /// <summary>
        /// 删除在线用户详细日志
        /// </summary>
        /// <param name="UserOID">用户OID</param>
        /// <param name="aLocation">站点文件名全称</param>
        /// <returns>影响行数</returns>
        int DeleteDetail(long UserOID, string aLocation);

        /// <summary>
        /// 获得在线用户总人数
        /// </summary>
        /// <returns>在线用户总人数</returns>
        int GetOnLineUserCount();

        /// <summary>
        /// 获得在线用户接口类最后产生的操作错误
        /// </summary>
        /// <returns>返回错误</returns>
        string GetLastError();
    }
}
