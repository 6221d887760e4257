using System;
using System.Data;

namespace norviNia.EConsole.Business
{
    /// <summary>
    /// 操作日志（CON_OPLOGO），按日志类型（操作日志、授权复核……）
    /// </summary>
    public class OplogoBll
    {
        /// <summary>
        /// The stored userid and username win, and the user's current values fill in when they are
        /// null. departmentoid comes from the user, so logs without a matching user drop out when
        /// depId is set.
        /// </summary>
        private const string From = "(select o.oid, o.optime, coalesce(o.userid, u.id) as userid, coalesce(o.username, u.name) as username, o.ip, o.opmodel, " +
            "o.oplocation, o.opobject, o.optype, o.opcontent, o.opdes, o.logtype, u.departmentoid from con_oplogo o left join eng_user u on u.oid = o.useroid) a";
        private const string Columns = "a.oid, a.optime, a.userid, a.username, a.ip, a.opmodel, a.oplocation, a.opobject, a.optype, a.opcontent, a.opdes";

        public DataSet GetList(long depId, DateTime start, DateTime end, string condition, string logType, int pageIndex, int pageSize, ref long recordCount)
        {
            LogQuery q = new LogQuery(From, "optime", depId, start, end, condition);
            // Always applied, so each call returns a single log type.
            q.Add("a.logtype = @p{0}", logType);
            return q.GetPage(Columns, "a.optime desc, a.oid desc", pageIndex, pageSize, ref recordCount);
        }

        public DataSet GetListForExport(long depId, DateTime start, DateTime end, string condition, string logType, int maxCount)
        {
            LogQuery q = new LogQuery(From, "optime", depId, start, end, condition);
            q.Add("a.logtype = @p{0}", logType);
            return q.GetAll(Columns, "a.optime desc, a.oid desc", maxCount);
        }
    }
}
