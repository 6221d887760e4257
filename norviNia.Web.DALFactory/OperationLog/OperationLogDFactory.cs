/*
 * Non-static CreateInstance means a factory object is needed before obtaining each new
 * OperationLogDal.
 */
using norviNia.Web.IDAL.OperationLog;

namespace norviNia.Web.DALFactory.OperationLog
{
    public class OperationLogDFactory 
    {
        public IOperationLog CreateInstance()
        {
            return new norviNia.Web.OracleDAL.OperationLog.OperationLogDal();
        }
    }
}
