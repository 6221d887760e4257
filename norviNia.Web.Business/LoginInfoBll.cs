using norviNia.Web.DataEntity;
using norviNia.Web.DALFactory;
using norviNia.Web.IDAL;

namespace norviNia.Web.Business
{
    /// <summary>
    /// 登录日志
    /// </summary>
    public class LoginInfoBll
    {
        private readonly ILoginInfo dal = LoginInfoDfactory.CreateInstance();

        /// <summary>最后一次操作的错误消息</summary>
        public string ErrMsg
        {
            get { return dal.GetLastError(); }
        }

        /// <summary>增加登录日志，返回日志OID，失败返回-1</summary>
        public long AddLoginLog(LoginInfoData model)
        {
            return dal.AddLoginLog(model);
        }

        /// <summary>记录退出时间</summary>
        public int UpdateLoginLog(long loginLogOid)
        {
            return dal.UpdateLoginLog(loginLogOid);
        }
    }
}
