using System;
using System.Collections.Generic;
using norviNia.Core.Database;

namespace norviNia.Web.Business.Console.TotalScheme
{
    /// <summary>
    /// 写操作日志（CON_OPLOGO）
    /// </summary>
    public class ExecuteOperationLog
    {
        public void SetOperationLog(string modelName, string operateObject, string operateType, string operateContent,
            string operateDes, string userOID, string ip, string logType)
        {
            DatabaseHelper db = new DatabaseHelper();
            Dictionary<string, object> cv = new Dictionary<string, object>();
            // Only on Oracle is OID taken from SEQ_CON_OPLOGO. On other databases the row is
            // written without an OID from this method.
            if (db.DatabaseType == norviNiaDatabaseType.Oracle)
            {
                cv["OID"] = db.ExecuteScalarInt64("select SEQ_CON_OPLOGO.NEXTVAL from dual");
            }
            // userOID must be numeric text. Null or other text throws before anything is written.
            cv["USEROID"] = long.Parse(userOID);
            // This is the web server's local time, not the database time.
            cv["OPTIME"] = DateTime.Now;
            cv["OPMODEL"] = modelName;
            cv["IP"] = ip;
            cv["OPOBJECT"] = operateObject;
            cv["OPTYPE"] = operateType;
            cv["OPCONTENT"] = operateContent;
            cv["OPDES"] = operateDes;
            cv["LOGTYPE"] = logType;
            db.UpdateTableRow("CON_OPLOGO", null, null, cv, true, false);
        }
    }
}
