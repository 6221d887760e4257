/*
 * Each static call constructs a separate OnlineUserInfoDal and returns it typed as
 * IOnlineUserInfo.
 */
using norviNia.Web.IDAL.OnlineUser;
using norviNia.Web.OracleDAL.OnlineUser;

namespace norviNia.Web.DALFactory.OnlineUser
{
    public class OnlineUserInfoDFactory
    {
        public static IOnlineUserInfo CreateInstance()
        {
            return new OnlineUserInfoDal();
        }
    }
}
