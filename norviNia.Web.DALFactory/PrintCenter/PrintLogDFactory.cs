/*
 * Needs a PrintLogDFactory object; each CreateInstance call returns a new PrintLogDal as
 * IPrintLog.
 */
using norviNia.Web.IDAL.PrintCenter;

namespace norviNia.Web.DALFactory.PrintCenter
{
    public class PrintLogDFactory
    {
        public IPrintLog CreateInstance()
        {
            return new norviNia.Web.OracleDAL.PrintCenter.PrintLogDal();
        }
    }
}
