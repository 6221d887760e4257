using System;
using System.Collections.Generic;
using System.Data;
using norviNia.Core.Database;

namespace norviNia.EConsole.Business
{
    /// <summary>
    /// 日志查询：按部门（含下级）、时间段与页面的过滤条件取一页或全部（导出）
    /// </summary>
    internal class LogQuery
    {
        private readonly string _from;
        private readonly List<string> _where = new List<string>();
        private readonly List<object> _args = new List<object>();

        /// <param name="from">日志行的来源（别名 a，含 departmentoid 列）</param>
        public LogQuery(string from, string timeColumn, long depId, DateTime start, DateTime end, string condition)
        {
            _from = from;
            // DateTime.MinValue means no bound; the same holds for end.
            if (start != DateTime.MinValue) Add("a." + timeColumn + " >= @p{0}", start);
            if (end != DateTime.MinValue) Add("a." + timeColumn + " <= @p{0}", end);
            // depId 0 means every department; otherwise the department and its subordinates.
            if (depId != 0) Add("a.departmentoid in (select oid from dbo.pkg_con_common_msfungetdepttree(@p{0}, 2, 1))", depId);
            // Joined as it stands and given no entry in _args.
            if (!string.IsNullOrEmpty(condition)) _where.Add(condition);
        }

        /// <summary>
        /// format must hold {0}, which becomes the parameter number. Call this before GetPage or
        /// GetAll so the count and the rows share the filter.
        /// </summary>
        public void Add(string format, object value)
        {
            _where.Add(string.Format(format, _args.Count));
            _args.Add(value);
        }

        private string Sql(string select)
        {
            string sql = "select " + select + " from " + _from;
            if (_where.Count > 0) sql += " where " + string.Join(" and ", _where.ToArray());
            return sql;
        }

        /// <summary>第 pageIndex 页（从1起）</summary>
        public DataSet GetPage(string columns, string orderBy, int pageIndex, int pageSize, ref long recordCount)
        {
            DatabaseHelper db = new DatabaseHelper();
            // The count uses the same conditions and arguments as the page, so recordCount matches
            // the rows being paged.
            recordCount = Convert.ToInt64(db.ExecuteDataTable(Sql("count(*)"), _args.ToArray()).Rows[0][0]);
            string sql = Sql(columns) + " order by " + orderBy + string.Format(" limit {0} offset {1}", pageSize, Math.Max(pageIndex - 1, 0) * pageSize);
            DataSet ds = new DataSet();
            // Copy gives a new table, since a DataTable can belong to only one DataSet.
            ds.Tables.Add(db.ExecuteDataTable(sql, _args.ToArray()).Copy());
            return ds;
        }

        /// <summary>全部行；超过 maxCount（大于0时）只返回一行一列的记录数</summary>
        public DataSet GetAll(string columns, string orderBy, int maxCount)
        {
            DatabaseHelper db = new DatabaseHelper();
            DataSet ds = new DataSet();
            long count = Convert.ToInt64(db.ExecuteDataTable(Sql("count(*)"), _args.ToArray()).Rows[0][0]);
            // Zero or negative maxCount means no limit. For example, maxCount 5000 with 6200
            // matching rows returns one RECORDCOUNT row holding 6200 instead of the rows.
            if (maxCount > 0 && count > maxCount)
            {
                DataTable dt = new DataTable();
                dt.Columns.Add("RECORDCOUNT", typeof(long));
                dt.Rows.Add(count);
                ds.Tables.Add(dt);
                return ds;
            }
            ds.Tables.Add(db.ExecuteDataTable(Sql(columns) + " order by " + orderBy, _args.ToArray()).Copy());
            return ds;
        }
    }
}
