/*
 * Static CreateInstance returns a new ExceptionLogDal from the root OracleDAL namespace, typed as
 * IExceptionLog.
 */
using norviNia.Web.IDAL;
using norviNia.Web.OracleDAL;

namespace norviNia.Web.DALFactory
{
    /// <summary>
    /// ExceptionLog工厂类
    /// </summary>
    public class ExceptionLogDFactory
    {
        public static IExceptionLog CreateInstance()
        {
            return new ExceptionLogDal();
        }
    }
}
