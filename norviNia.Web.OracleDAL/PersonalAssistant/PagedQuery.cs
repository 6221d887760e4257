using System;
using System.Collections.Generic;
using System.Data;

namespace norviNia.Web.OracleDAL.PersonalAssistant
{
    /// <summary>
    /// 条件逐个拼出的查询：值放进参数表，按页取数
    /// </summary>
    internal static class PagedQuery
    {
        /// <summary>把值加进参数表，返回它的参数名 :pN</summary>
        public static string Arg(List<object> args, object value)
        {
            args.Add(value);
            // Names are zero-based: the first value added is :p0, so the name must be taken right
            // after the add.
            return ":p" + (args.Count - 1);
        }

        /// <summary>第 pIndex 页（从 1 起，每页 pSize 条）；总页数、总条数由 pCount、totalCount 带回</summary>
        public static DataTable Page(string sql, List<object> args, int pIndex, int pSize, ref int pCount, ref int totalCount)
        {
            // The count runs before limit and offset are added, so it binds only the filter's
            // values.
            totalCount = (int)DbAccess.ScalarInt64("select count(*) from (" + sql + ") t", args.ToArray());
            pCount = pSize > 0 ? (totalCount + pSize - 1) / pSize : 1;
            string limit = " limit " + Arg(args, pSize);
            // Offset is (pIndex - 1) * pSize: page 3 of 20 rows each starts at row 40. pIndex 0 or
            // less reads page 1.
            return DbAccess.Query(sql + limit + " offset " + Arg(args, Math.Max(pIndex - 1, 0) * pSize), args.ToArray());
        }
    }
}
