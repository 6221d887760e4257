using System;
using System.Data;
using norviNia.Web.DALFactory;

namespace norviNia.EConsole.Business
{
    public partial class LoginfoBll
    {
        /// <summary>
        /// LogQuery needs alias a and the departmentoid column. The left join keeps logs whose user
        /// is gone, but their null department drops them whenever depId is set.
        /// </summary>
        private const string From = "(select l.*, u.name as username, u.departmentoid from con_loginfo l left join eng_user u on u.id = l.userid) a";
        private const string Columns = "a.oid, a.userid, a.username, a.logintime, a.logofftime, a.success, a.ip, a.loginlocation, a.reson, a.memoinfo";

        /// <summary>登录日志的一页（depId 为 0 时不限部门）</summary>
        public DataSet GetList(long depId, DateTime start, DateTime end, string condition, int pageIndex, int pageSize, ref long recordCount)
        {
            // Newest first; oid breaks ties between equal login times so pages do not overlap.
            return new LogQuery(From, "logintime", depId, start, end, condition).GetPage(Columns, "a.logintime desc, a.oid desc", pageIndex, pageSize, ref recordCount);
        }

        /// <summary>导出的登录日志</summary>
        public DataSet GetListForExport(long depId, DateTime start, DateTime end, string condition, int maxCount)
        {
            return new LogQuery(From, "logintime", depId, start, end, condition).GetAll(Columns, "a.logintime desc, a.oid desc", maxCount);
        }

        /// <summary>记下退出时间</summary>
        public int UpdateLogOffTime(long loginLogOid)
        {
            return LoginInfoDfactory.CreateInstance().UpdateLoginLog(loginLogOid);
        }
    }
}
