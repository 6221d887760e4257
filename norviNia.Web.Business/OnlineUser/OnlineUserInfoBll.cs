using System.Data;
using norviNia.Web.DALFactory.OnlineUser;
using norviNia.Web.IDAL.OnlineUser;

namespace norviNia.Web.Business.OnlineUser
{
    /// <summary>
    /// 在线用户
    /// </summary>
    public class OnlineUserInfoBll
    {
        private readonly IOnlineUserInfo dal = OnlineUserInfoDFactory.CreateInstance();

        public int LoadOnlineUserCountByDep(long lDeptOID, ref int lCount, ref int lOnlCount)
        {
            return dal.LoadOnlineUserCountByDep(lDeptOID, ref lCount, ref lOnlCount);
        }

        public DataTable LoadOnlineUserCountByDepForPage(long lDeptOID, ref int lCount, ref int lOnlCount, int pIndex, int pSize, ref int pCount, ref int totalCount)
        {
            return dal.LoadOnlineUserCountByDepForPage(lDeptOID, ref lCount, ref lOnlCount, pIndex, pSize, ref pCount, ref totalCount);
        }

        public int DeleteOnLineUser(long userOid)
        {
            return dal.DeleteOnLineUser(userOid);
        }

        public int DeleteDetail(long userOid, string aLocation)
        {
            return dal.DeleteDetail(userOid, aLocation);
        }
    }
}
