using norviNia.Web.DataEntity.OperationLog;

namespace norviNia.Web.IDAL.OperationLog
{
    /// <summary>
    /// Write side of the operation log, meant to be called from the business modules. A false
    /// return means nothing was stored; read GetLastErr for the reason.
    /// </summary>
    public abstract class IOperationLog
    {
        //这一部分应该是用于业务模块调用的

        /// <summary>
        /// 向写种插入一条操作记录
        /// </summary>
        /// <param name="para_LogStructObj"></param>
        /// <returns></returns>
        public abstract bool WriteOperLog(OperationLogInfo para_LogStructObj);

        /// <summary>
        /// 获得上一次操作失败的原因
        /// </summary>
        /// <returns></returns>
        public abstract string GetLastErr();
    }
}
