using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using norviNia.Web.DataEntity;
using norviNia.Web.OracleDAL;

namespace norviNia.Web.Business
{
    /// <summary>
    /// The counter of the work statistics, called by name (BasePage.CallCtrlMethod). A method takes its parameters as
    /// name, Constant.ParamSepWord and value, joined by Constant.ParamSepTop. The users' rows come back joined by '|',
    /// their fields by ',': EmployeeOid, UserName, UserId, DepName, ByHanstenSum, Total, UserDelaytime, DepOid, counting
    /// once each process of the user's work items (dbName, view SPTASKLIST) that meet strWhereTotalSum (conditions on the
    /// item's RECEIVEDATE and the user's relations LERelation).
    /// </summary>
    public class CounterControl
    {
        private static Dictionary<string, string> Params(string param)
        {
            return param.Split(new[] { Constant.ParamSepTop }, StringSplitOptions.RemoveEmptyEntries)
                .Select(p => p.Split(new[] { Constant.ParamSepWord }, StringSplitOptions.None)).ToDictionary(p => p[0], p => p[1]);
        }

        /// <summary>The users of the department strDepOid and of the departments below it</summary>
        public string StatisticsCountsUser(string param)
        {
            Dictionary<string, string> p = Params(param);
            return Users(p["dbName"], p["strWhereTotalSum"], "and lerelation.relationoid in (select oid from dbo.pkg_con_common_msfungetdepttree(:p0, 0, 0)) ",
                long.Parse(p["strDepOid"]));
        }

        /// <summary>Every user who belongs to a department</summary>
        public string StatisticsCountsUserMin(string param)
        {
            Dictionary<string, string> p = Params(param);
            return Users(p["dbName"], p["strWhereTotalSum"], "");
        }

        /// <summary>The delayed processes among the work that strWhereTotalSum counts, once for each user</summary>
        public string StatisticsCountsDelayUser(string param)
        {
            return DbAccess.ScalarInt64("select count(distinct (t.useroid, t.processoid)) from lerelation " +
                "join sptasklist t on t.useroid = lerelation.entityoid and t.isdelay = 1 " + Params(param)["strWhereTotalSum"]).ToString();
        }

        private static string Users(string table, string workCondition, string scope, params object[] args)
        {
            if (!Regex.IsMatch(table, "^[A-Za-z_]+$"))
            {
                throw new ArgumentException("不是表名：" + table);
            }
            DataTable dt = DbAccess.Query("select u.oid, u.username, u.userid, d.shortname, count(distinct t.processoid) filter (where t.ishastened = 1), " +
                "count(distinct t.processoid), count(distinct t.processoid) filter (where t.isdelay = 1), u.departmentoid " +
                "from lesysuser u join lerelation on lerelation.entityoid = u.oid and lerelation.entityname = 'USER' " +
                "left join eng_department d on d.oid = u.departmentoid " +
                "left join " + table + " t on t.useroid = u.oid " + workCondition + " where 1 = 1 " + scope +
                "group by u.oid, u.username, u.userid, d.shortname, u.departmentoid, u.orderid order by u.orderid, u.oid", args);
            // the page splits the answer at '|' and ',': names keep them as full-width characters
            return string.Join("|", dt.Rows.Cast<DataRow>().Select(r =>
                string.Join(",", r.ItemArray.Select(v => v.ToString().Replace(',', '，').Replace('|', '｜')))));
        }
    }

    public static class BCommon
    {
        /// <summary>The department and those below it (work groups too when withGroups), their OIDs comma-separated</summary>
        public static string getSubEmployee(string depOid, bool withGroups)
        {
            return string.Join(",", DbAccess.Query("select oid from dbo.pkg_con_common_msfungetdepttree(:p0, :p1, 0)", long.Parse(depOid), withGroups ? 2 : 0)
                .Rows.Cast<DataRow>().Select(r => r[0].ToString()));
        }
    }
}
