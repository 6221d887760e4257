using norviNia.Web.DataEntity;

namespace norviNia.Web.IDAL
{
    /// <summary>
    /// Login log contract. AddLoginLog returns a long OID, or a negative value on failure, and that
    /// OID is the key UpdateLoginLog later needs. UpdateLoginLog returns an affected-row count, so
    /// 0 means no row matched.
    /// </summary>
    public interface ILoginInfo
    {
        /// <summary>
        /// 获取最后一次错误消息
        /// </summary>
        /// <returns>返回错误信息字符串。</returns>
        string GetLastError();

        /// <summary>
        /// 增加登陆日志
        /// </summary>
        /// <param name="model">登陆日志</param>
        /// <returns>返回值：负值登陆失败；正值为登陆日志的OID</returns>
        long AddLoginLog(LoginInfoData model);

        /// <summary>
        /// 修改登陆日志
        /// </summary>
        /// <param name="loginLogOid">登陆日志Oid</param>
        /// <returns>返回修改的记录数</returns>
        int UpdateLoginLog(long loginLogOid);
    }
}
