using System;
using norviNia.Web.DataEntity;
using norviNia.Web.IDAL;

namespace norviNia.Web.OracleDAL
{
    /// <summary>
    /// 异常日志（CON_EXCEPTION）
    /// </summary>
    public class ExceptionLogDal : IExceptionLog
    {
        private string _lastError = "";

        public string GetLastError()
        {
            return _lastError;
        }

        public int AddExceptionLog(ExceptionData model)
        {
            try
            {
                // The oid is written to model before the insert, so it is set even when the insert
                // fails. extime is the application server's local time.
                model.Oid = DbAccess.NewOid("con_exception");
                return DbAccess.Execute("insert into con_exception (oid, useroid, userip, pageurl, message, extype, extime) values (:p0, :p1, :p2, :p3, :p4, :p5, :p6)",
                    model.Oid, model.Useroid, model.Userip, model.Pageurl, model.Message, model.Extype, DateTime.Now);
            }
            catch (Exception ex)
            {
                _lastError = ex.Message;
                return -1;
            }
        }
    }
}
