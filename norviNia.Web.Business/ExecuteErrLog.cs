using System;
using norviNia.Web.DALFactory;
using norviNia.Web.DataEntity;

namespace norviNia.Web.Business
{
    /// <summary>
    /// 写异常日志
    /// </summary>
    public class ExecuteErrLog
    {
        /// <summary>
        /// A new DAL instance is made per call. Its exceptions reach the caller.
        /// </summary>
        public static void WriteExceptionLogInfo(ExceptionData data)
        {
            ExceptionLogDFactory.CreateInstance().AddExceptionLog(data);
        }
    }
}
