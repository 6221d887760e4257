/*
 * This instance method returns a new PrintControlDal as IPrintControl, though the factory is named
 * PrintCenter.
 */
using norviNia.Web.IDAL.PrintCenter;

namespace norviNia.Web.DALFactory.PrintCenter
{
    public class PrintCenterDFactory 
    {
        public IPrintControl CreateInstance()
        {
            return new norviNia.Web.OracleDAL.PrintCenter.PrintControlDal();
        }
    }
}
