using norviNia.Web.DataEntity;

namespace norviNia.Web.IDAL
{
    /// <summary>
    /// Exception log sink. Callers have to test the sign of the returned int: a negative value
    /// means the insert failed, a positive value is the new log ID.
    /// </summary>
    public interface IExceptionLog
    {
        /// <summary>
        /// 获取最后一次错误消息
        /// </summary>
        /// <returns>返回错误信息字符串。</returns>
        string GetLastError();

        /// <summary>
        /// 增加异常日志
        /// </summary>
        /// <param name="model">异常信息实体</param>
        /// <returns>返回值：负值插入失败；正值为插入日志的ID</returns>
        int AddExceptionLog(ExceptionData model);
    }
}
