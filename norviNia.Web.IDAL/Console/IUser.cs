using System.Data;

namespace norviNia.Web.IDAL.Console
{
    /// <summary>
    /// 用户处理
    /// </summary>
    public interface IUser
    {
        /// <summary>
        /// 验证 员工登录状态信息
        /// </summary>
        /// <param name="strUserId">用户ID</param>
        /// <param name="strPwd">用户口令,已经被系统MD5加密的密文</param>
        /// <param name="checkIP">是否需要检查IP限制</param>
        /// <returns>返回Failed:不成功；OK+":"+用户OID成功，返回索引格式：OK:OID</returns>
        string CheckUserLogin(string strUserId, string strPwd, bool checkIP);

        /// <summary>
        /// 验证密码的复杂性规则
        /// </summary>
        /// <param name="aPwd">仅加密授权密码的字符串</param>
        /// <returns></returns>
        string VerifyPassWord(string aPwd);

        /// <summary>
        /// 获取用户信息,通过用户Id
        /// </summary>
        /// <param name="strUserId">用户ID</param>
        /// <returns>用户信息</returns>
        DataTable GetUserInfo(string strUserId);

        /// <summary>
        /// 获取用户信息,通过用户Oid
        /// </summary>
        /// <param name="strUserOid">用户oid</param>
        /// <returns>用户信息</returns>
        DataTable GetUserInfoByOid(long strUserOid);

        /// <summary>
        /// 获取用户岗位在职信息
        /// </summary>
        /// <param name="strUserId">用户ID</param>
        /// <returns>用户岗位在职信息</returns>
        DataTable GetUserPost(string strUserId);

        /// <summary>
        /// 获取用户岗位在职信息
        /// </summary>
        /// <param name="strUserOid">用户OID</param>
        /// <returns>用户岗位在职信息</returns>
        DataTable GetUserPostByOid(long strUserOid);

        /// <summary>
        /// 取得用户主管的岗位的取得
        /// </summary>
        /// <param name="strUserOid"></param>
        /// <returns></returns>
        DataTable GetUserLeaderPost(long strUserOid);

        /// <summary>
        /// 取得用户的岗位的部门信息
        /// </summary>
        /// <param name="strUserOid">用户的编号</param>
        /// <returns></returns>
        DataTable Getuserpostdeps(long strUserOid);

        /// <summary>
        /// 获取未被代理的岗位OID
        /// </summary>
        /// <param name="strUserOid">用户的oid编号</param>
        /// <returns></returns>
        DataTable GetNotConsignPostByUserOid(long strUserOid);

        /// <summary>
        /// 取得系统用户信息
        /// </summary>
        /// <returns></returns>
        DataTable GetSysAllUserInfo();

        /// <summary>
        /// 通过用户OID，查询用户的个人信息
        /// </summary>
        /// <param name="strUserOid">用户OID</param>
        /// <returns>用户联系信息</returns>
        DataTable GetSysUserInfoByUserOID(long strUserOid);


        /// <summary>
        /// 获得用户所有部门信息
        /// </summary>
        /// <param name="vUserOID">用户ID</param>
        /// <returns></returns>
        DataTable GetDepInfoByUserOid(long vUserOID);

        /// <summary>
        /// 获得用户所在的最上级部门ID
        /// </summary>
        /// <param name="vUserOID">员工ID</param>
        /// <returns>部门ID</returns>
        string GetTopDepOidByUserOID(long vUserOID);

        /// <summary>
        /// 获得用户所在部门的详细信息（部门/部门/部门 岗位）
        /// </summary>
        /// <param name="vUserOid">人员ID</param>
        /// <returns></returns>
        string GetFullUserDepNameByOid(long vUserOid);

        /// <summary>
        /// 获取在线用户列表
        /// </summary>
        /// <returns></returns>
        DataTable GetImOnlineUserList();

        /// <summary>
        /// 修改登陆密码
        /// </summary>
        /// <param name="userOId">用户OID</param>
        /// <param name="NewPWD">新密码</param>
        /// <returns>影响行数，返回-1为操作失败，0为没有修改成功</returns>
        int ModifyPWD(long userOId, string NewPWD);

        /// <summary>
        /// 根据登录用户id获取对应的业务系统
        /// </summary>
        /// <param name="UserLoginID">登录Id</param>
        /// <returns></returns>
        DataTable GetBizSystemInfo(string UserLoginID);

        /// <summary>
        /// 根据业务系统OID，获取前台业务系统所需要的参数
        /// </summary>
        /// <param name="BizSystemOID">业务系统OID</param>
        /// <param name="MappingUserID">映射用户ID</param>
        /// <param name="URL">业务系统URL</param>
        /// <returns>是否成功获取到数据（返回true成功，返回false失败）</returns>
        bool GetOtherInfoByBizOID(long BizSystemOID, ref string MappingUserID, ref string URL);

        /// <summary>
        /// 决定用户是否是norviNia系统中已经被禁用的用户，如果是，将返回所对应的norviNia的ID，其它关连系统的ID和URL
        /// </summary>
        /// <param name="UserCode">映射用户ID</param>
        /// <param name="BizSysID">业务系统ID</param>
        /// <returns>如果是norviNia中被禁用的，返回相应的norviNia ID，否则返回""</returns>
        string MappingUserCheck(string UserCode, long BizSysID);

        /// <summary>
        ///  查询用户的顶级一级部门的业务编码并排序,如果用户是兼职,那顶级部门有多个
        /// </summary>
        /// <param name="userOid"></param>
        /// <returns></returns>
        DataTable GetTopDepBizCatalog(long userOid);

        /// <summary>
        /// 获得最后一次调用方法错误消息
        /// </summary>
        string GetLastError();

        /// <summary>
        /// 获得用户当前的工作任务，在欢迎页调用
        /// </summary>
        /// <returns>xml格式的字符串</returns>
        string GetUserCurWork(long UserOID);
        #region 屏幕保护口令重新登录系统
        /// <summary>
        /// 设置用户重新登录密码设置
        /// </summary>
        /// <param name="userOid">用户OId</param>
        /// <param name="isSet">是否密码设置成功</param>
        /// <param name="confirmCode">重新登录的密码</param>
        /// <returns></returns>
        int SetConfirmCode(long userOid, int isSet, string confirmCode);
        #endregion
    }
}
