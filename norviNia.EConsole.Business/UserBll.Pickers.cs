using System.Data;
using norviNia.Web.DALFactory.Console;

namespace norviNia.EConsole.Business
{
    public partial class UserBll
    {
        /// <summary>用户的全部岗位</summary>
        public DataTable GetUserPostByOid(long userOid)
        {
            // Returns the factory's table itself, not wrapped in a DataSet.
            return UserDFactory.CreateInstance().GetUserPostByOid(userOid);
        }
    }
}
