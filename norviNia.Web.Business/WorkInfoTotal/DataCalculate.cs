using System;
using System.Linq;
using norviNia.Web.DataEntity.MySqlDb;
using norviNia.Web.DataEntity.OracleDb;

namespace norviNia.Utility.Data
{
    /// <summary>Values of a column of an LE table (db/95_workinfototal.sql) among the rows that meet conditions</summary>
    public static class DataCalculate
    {
        /// <summary>The first value; "" when no row meets the conditions</summary>
        public static string GetListValue(LinkTable dim, LETable table, string column)
        {
            return DropListItem.Values(dim, table, column, null, null).DefaultIfEmpty("").First();
        }

        /// <summary>Hands each value to the callback</summary>
        public static void GetListValue1(LinkTable dim, LETable table, string column, Action<string> each)
        {
            DropListItem.Values(dim, table, column, null, null).ForEach(each);
        }
    }
}
