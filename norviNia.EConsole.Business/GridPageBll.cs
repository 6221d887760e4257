using System;
using System.Data;
using norviNia.Core.Database;

namespace norviNia.EConsole.Business
{
    /// <summary>
    /// 列表页：按页面拼好的查询取一页，或取全部（导出）
    /// </summary>
    public class GridPageBll
    {
        /// <summary>第 pageIndex 页（从1起），同时给出总页数与总记录数</summary>
        public DataSet GetList(string sql, string orderBy, int pageIndex, int pageSize, ref int pageCount, ref long recordCount)
        {
            DatabaseHelper db = new DatabaseHelper();
            recordCount = db.ExecuteScalarInt64("select count(*) from (" + sql + ") t");
            // Zero or negative pageSize gives one page; otherwise it rounds up, e.g. 45 rows at 20
            // per page make 3 pages.
            pageCount = pageSize > 0 ? (int)Math.Ceiling((decimal)recordCount / pageSize) : 1;
            // A pageIndex below 1 reads as the first page; page 3 at size 20 skips 40 rows.
            return db.ExecuteDataSet("select * from (" + sql + ") t order by " + orderBy +
                string.Format(" limit {0} offset {1}", pageSize, Math.Max(pageIndex - 1, 0) * pageSize));
        }

        public DataSet GetListBySql(string sql)
        {
            return new DatabaseHelper().ExecuteDataSet(sql);
        }
    }
}
