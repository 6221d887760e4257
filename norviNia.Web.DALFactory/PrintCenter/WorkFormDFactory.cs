/*
 * Same instance-method pattern, yielding a new WorkFormDal behind IWorkForm on each call.
 */
using norviNia.Web.IDAL.PrintCenter;

namespace norviNia.Web.DALFactory.PrintCenter
{
    public class WorkFormDFactory
    {
        public IWorkForm CreateInstance()
        {
            return new norviNia.Web.OracleDAL.PrintCenter.WorkFormDal();
        }
    }
}
