using System.Data;
using norviNia.Core;
using norviNia.Core.Database;

namespace norviNia.EConsole.Business
{
    /// <summary>
    /// 码表的列
    /// </summary>
    public class ColumnsBll
    {
        /// <summary>
        /// 码表的列结构（DbDataReader.GetSchemaTable 的列）：BaseColumnName 为大写列名，ColumnName 为列的中文名（列注释），没有注释时同 BaseColumnName
        /// </summary>
        public DataTable GetSchemaTable(string tableName)
        {
            DatabaseHelper db = new DatabaseHelper();
            DataTable dt = db.GetSchemaTable2(tableName);
            // Comments are looked up by the lower-cased table name. attnum > 0 skips system
            // columns, and dropped columns are left out.
            DataTable comments = db.GetDataTable(
                "select a.attname, col_description(a.attrelid, a.attnum) as cnname from pg_attribute a " +
                "where a.attrelid = to_regclass(@p0) and a.attnum > 0 and not a.attisdropped", new DBParameter("p0", tableName.ToLower()));
            foreach (DataRow row in dt.Rows)
            {
                string name = row["BaseColumnName"].ToString();
                row["BaseColumnName"] = name.ToUpper();
                row["ColumnName"] = name.ToUpper();
                // This matches on the name as read, before it is upper-cased. Quotes are doubled
                // for DataTable.Select filter syntax. An empty comment keeps the upper-case name.
                foreach (DataRow c in comments.Select(string.Format("attname = '{0}'", name.Replace("'", "''"))))
                {
                    if (c["cnname"].ToString() != "")
                    {
                        row["ColumnName"] = c["cnname"].ToString();
                    }
                }
            }
            return dt;
        }

        /// <summary>新记录的OID</summary>
        public long GetNewID()
        {
            return PublicAssistant.NewObjectID("CON_TABLES");
        }
    }
}
