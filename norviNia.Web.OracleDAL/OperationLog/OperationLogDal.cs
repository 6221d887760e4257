using System;
using norviNia.Web.DataEntity.OperationLog;
using norviNia.Web.IDAL.OperationLog;

namespace norviNia.Web.OracleDAL.OperationLog
{
    /// <summary>
    /// 操作日志（CON_OPLOGO）
    /// </summary>
    public class OperationLogDal : IOperationLog
    {
        private string _lastErr = "";

        /// <summary>
        /// Returns false instead of throwing when the insert fails; the message is then read
        /// through GetLastErr.
        /// </summary>
        public override bool WriteOperLog(OperationLogInfo para_LogStructObj)
        {
            try
            {
                OperationLogInfo o = para_LogStructObj;
                DbAccess.Execute("insert into con_oplogo (useroid, optime, opmodel, oplocation, ip, opcontent, opobject, optype, opdes, logtype) " +
                    "values (:p0, :p1, :p2, :p3, :p4, :p5, :p6, :p7, :p8, :p9)",
                    o.Useroid, o.Optime, o.Opmodel, o.Oplocation, o.Ip, o.Opcontent, o.Opobject, o.Optype, o.Opdes, o.LogType);
                return true;
            }
            catch (Exception ex)
            {
                _lastErr = ex.Message;
                return false;
            }
        }

        public override string GetLastErr()
        {
            return _lastErr;
        }
    }
}
