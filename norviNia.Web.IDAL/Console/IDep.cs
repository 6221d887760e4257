using System.Data;

namespace norviNia.Web.IDAL.Console
{
    /// <summary>
    /// 组织结构信息
    /// </summary>
    public interface IDep
    {
        /// <summary>
        /// 获取组织岗位用户信息列表
        /// </summary>
        /// <param name="deptOID">部门OID</param>
        /// <returns>用户列表信息</returns>
        DataTable GetDepPostUsersWithOnlineInfo(long deptOID);

        /// <summary>
        /// 获取组织部门直属用户信息列表
        /// </summary>
        /// <param name="deptOID">部门OID</param>
        /// <param name="filter">查询条件</param>
        /// <returns>用户列表信息</returns>
        DataTable GetDepUsersWithOnlineInfo(long deptOID, string filter);

        /// <summary>
        /// 获得指定部门下的所有用户
        /// </summary>
        /// <param name="strDepOid"></param>
        /// <returns></returns>
        DataTable GetUserByDepOid(long strDepOid);

        /// <summary>
        /// 获取组织机构信息表
        /// </summary>
        /// <param name="strWhere">where条件</param>
        /// <returns>当前组织机构信息表</returns>
        DataTable GetAllDep(string strWhere);


        /// <summary>
        /// Historical counterpart of GetAllDep. It takes the same kind of where string plus a start
        /// date and an end date, both passed as strings.
        /// </summary>
        DataTable GetHistroyDep(string strWhere, string startDate, string endDate);

        /// <summary>
        /// 获取组织机构岗位信息
        /// </summary>
        /// <param name="strDepOid">strDepOid</param>
        /// <returns>组织机构岗位信息</returns>
        DataTable GetPostByDepOid(long strDepOid);

        /// <summary>
        /// 按时间段查找部门中的岗位信息
        /// </summary>
        /// <param name="strDepOid"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="levelno"></param>
        /// <returns></returns>
        DataTable GetHistroyPostByDepOid(long strDepOid, string startDate, string endDate, int levelno);

        /// <summary>
        /// 获取指定OID部门信息
        /// </summary>
        /// <param name="strDepOid">strDepOid</param>
        /// <returns>指定OID部门信息</returns>
        DataTable GetDepinfoDepOid(long strDepOid);

        /// <summary>
        /// 找到指定部门的最上级节点OID
        /// </summary>
        /// <param name="curDepOid"></param>
        /// <returns></returns>
        /// <remarks>作于数据交换平台</remarks>
        long GetTopDep(long curDepOid);

        /// <summary>
        /// 获取指定部门下所有用户
        /// </summary>
        /// <param name="depOid"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        /// <remarks>作于用户管理列表</remarks>
        DataTable GetDepUsersbypost(long depOid, string filter);

        /// <summary>
        /// 获得部门名称
        /// </summary>
        /// <param name="DeptOID">部门OID</param>
        /// <returns>部门名称</returns>
        string GetDeptNameByOID(long DeptOID);

        /// <summary>
        /// Takes a parent department OID and a current department OID and returns an int. Its
        /// meaning is not documented, so read the implementation before you branch on the value.
        /// </summary>
        int JudgeInclude(long ParentDepoid, long CurDepoid);

        /// <summary>
        /// 获得部门的完整描述
        /// </summary>
        /// <param name="DepOId">部门编号</param>
        /// <returns>部门包含的所有层级，由斜杠(/)组合构成</returns>
        string GetFullDepName(long DepOId);

        /// <summary>
        /// 获得部门分类信息表
        /// </summary>
        /// <param name="DepCatalogOID"></param>
        /// <returns></returns>
        DataTable GetDepCatalogInfoByOid(long DepCatalogOID);

        /// <summary>
        /// 获取部门上年度、当月已发起的业务类型
        /// </summary>
        /// <param name="DepOid">部门Oid</param>
        DataTable GetBizPlanByDepOid(long DepOid);

        /// <summary>
        /// 取得部门主管信息
        /// </summary>
        /// <param name="DepOid">部门OID</param>
        /// <returns></returns>
        DataTable GetDeptLeader(long DepOid);

        /// <summary>
        /// 获取部门收发文员岗位信息
        /// 并返回对应的用户吧
        /// </summary>
        /// <param name="DepOid"></param>
        /// <returns></returns>
        DataTable GetretransmitPostUser(long DepOid);

        /// <summary>
        /// 获得一级部门的信息
        /// </summary>
        /// <param name="depoid"></param>
        /// <param name="subdep">子部门总数</param>
        /// <param name="subgroup">子小组总数</param>
        /// <param name="subuser">子用户总数</param>
        /// <param name="subpost">子岗位总数</param>
        void GetDepCount(long depoid, ref int subdep, ref int subgroup, ref int subuser, ref int subpost);

        /// <summary>
        /// 取得部门的父节点
        /// </summary>
        /// <param name="depoid"></param>
        /// <returns></returns>
        DataTable GetUpDep(long depoid);
    }
}
