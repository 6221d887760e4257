using System.Data;
using norviNia.Web.DALFactory.Console;

namespace norviNia.EConsole.Business
{
    /// <summary>
    /// 用户的岗位
    /// </summary>
    public partial class UserpostBll
    {
        /// <summary>用户的岗位（含 POSTOID, DEPARTMENTOID, UNDERLYINGPOSTOID）</summary>
        public DataSet GetPostByuserOId(long userOid)
        {
            DataSet ds = new DataSet();
            // The data layer's table is wrapped in a new DataSet, so callers get the same shape as
            // the other list methods.
            ds.Tables.Add(UserDFactory.CreateInstance().GetUserPostByOid(userOid));
            return ds;
        }
    }
}
