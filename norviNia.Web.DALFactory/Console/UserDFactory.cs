/*
 * Returns a new UserDal as IUser, resolved through the OracleDAL.Console using directive.
 */
using norviNia.Web.IDAL.Console;
using norviNia.Web.OracleDAL.Console;

namespace norviNia.Web.DALFactory.Console
{
    public class UserDFactory 
    {
        public static IUser CreateInstance()
        {
            return new UserDal();
        }
    }
}
