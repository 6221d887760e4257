/*
 * Returns a new DepDal as IDep; the second using resolves DepDal to OracleDAL.Console.
 */
using norviNia.Web.IDAL.Console;
using norviNia.Web.OracleDAL.Console;

namespace norviNia.Web.DALFactory.Console
{
    public class DepDFactory 
    {
        public static IDep CreateInstance()
        {
            return new DepDal();
        }
    }
}
