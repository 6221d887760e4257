/*
 * Each static call returns a new OracleDAL CommonInfoDal behind the ICommonInfo interface.
 */
using norviNia.Web.IDAL.Console;

namespace norviNia.Web.DALFactory.Console
{
    public class CommonInfoDFactory 
    {
        public static ICommonInfo CreateInstance()
        {
            return new norviNia.Web.OracleDAL.Console.CommonInfoDal();
        }
    }
}
