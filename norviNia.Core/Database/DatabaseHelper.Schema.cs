using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using Npgsql;
using Npgsql.Schema;

namespace norviNia.Core.Database
{
    public partial class DatabaseHelper
    {
        #region 表结构
        /// <summary>
        /// 表的列结构（同 DbDataReader.GetSchemaTable 的列），另加 PresumedECODataType、ECODataType 两列（列的ECO数据类型：
        /// 字符、数值、日期、二进制；不能识别的为空值）。upperColumnName 为 true 时列名为大写。
        /// </summary>
        public DataTable GetSchemaTableWithECODataType(string tableName, bool upperColumnName)
        {
            DataTable dt = GetSchemaTable2(tableName);
            dt.Columns.Add("PresumedECODataType", typeof(norviNiaDataType));
            dt.Columns.Add("ECODataType", typeof(norviNiaDataType));
            foreach (DataRow row in dt.Rows)
            {
                // Only ColumnName is upper-cased; BaseColumnName keeps the case the database
                // reported.
                if (upperColumnName) row["ColumnName"] = row["ColumnName"].ToString().ToUpper();
                // For an unrecognised type name, both added columns stay DBNull, and ColumnSchema
                // reads that as Unknown.
                norviNiaDataType? t = ecoDataType(row["DataTypeName"].ToString());
                if (t.HasValue)
                {
                    row["PresumedECODataType"] = t.Value;
                    row["ECODataType"] = t.Value;
                }
            }
            return dt;
        }

        /// <summary>
        /// 同 GetSchemaTableWithECODataType(tableName, true)
        /// </summary>
        public DataTable GetSchemaTableWithECODataType2(string tableName)
        {
            return GetSchemaTableWithECODataType(tableName, true);
        }

        /// <summary>
        /// 表的列结构：ColumnName, ColumnOrdinal, ColumnSize（数值列为精度）, NumericPrecision, NumericScale, IsKey,
        /// AllowDBNull, IsLong, IsAutoIncrement, DataType（.NET 类型全名）, DataTypeName（数据库类型名）, BaseColumnName
        /// </summary>
        public DataTable GetSchemaTable2(string tableName)
        {
            ReadOnlyCollection<NpgsqlDbColumn> cols;
            using (NpgsqlConnection conn = (NpgsqlConnection)CreateConnection())
            {
                conn.Open();
                // "where 1 = 0" returns no rows. SchemaOnly with KeyInfo still yields the column
                // metadata, including the key flags.
                using (NpgsqlCommand cmd = newCommand(conn, string.Format("select * from {0} where 1 = 0", tableName)))
                using (NpgsqlDataReader reader = cmd.ExecuteReader(CommandBehavior.SchemaOnly | CommandBehavior.KeyInfo))
                {
                    cols = reader.GetColumnSchema();
                }
            }
            DataTable dt = new DataTable(tableName);
            dt.Columns.Add("ColumnName", typeof(string));
            dt.Columns.Add("ColumnOrdinal", typeof(int));
            dt.Columns.Add("ColumnSize", typeof(int));
            dt.Columns.Add("NumericPrecision", typeof(int));
            dt.Columns.Add("NumericScale", typeof(int));
            dt.Columns.Add("IsKey", typeof(bool));
            dt.Columns.Add("AllowDBNull", typeof(bool));
            dt.Columns.Add("IsLong", typeof(bool));
            dt.Columns.Add("IsAutoIncrement", typeof(bool));
            dt.Columns.Add("DataType", typeof(string));
            dt.Columns.Add("DataTypeName", typeof(string));
            dt.Columns.Add("BaseColumnName", typeof(string));
            foreach (NpgsqlDbColumn c in cols)
            {
                DataRow row = dt.NewRow();
                row["ColumnName"] = c.ColumnName;
                row["ColumnOrdinal"] = c.ColumnOrdinal ?? 0;
                // The name from PostgresType is preferred. If neither name is available, the type
                // name is an empty string.
                string typeName = (c.PostgresType != null ? c.PostgresType.Name : c.DataTypeName) ?? "";
                // 整数列的精度为其二进制位数能完整容纳的十进制位数（如 Oracle 的 NUMBER(p) 给出的十进制精度），不限精度的
                // numeric 按 SQL Server 的习惯给出精度与小数位，有精度无小数位的 numeric(p) 小数位为 0；不限长度的 text/bytea 长度为 int.MaxValue
                int? precision = c.NumericPrecision, scale = c.NumericScale;
                // For example, integer holds up to 2147483647, which is ten digits but only nine
                // digits fully, so its precision is 9. Likewise smallint (32767) gives 4 and
                // bigint (9223372036854775807) gives 18.
                if (typeName == "smallint") { precision = 4; scale = 0; }
                else if (typeName == "integer") { precision = 9; scale = 0; }
                else if (typeName == "bigint") { precision = 18; scale = 0; }
                else if (typeName == "numeric" && !precision.HasValue) { precision = 38; scale = 10; }
                else if (typeName == "numeric" && !scale.HasValue) { scale = 0; }
                if (precision.HasValue) row["NumericPrecision"] = precision.Value;
                if (scale.HasValue) row["NumericScale"] = scale.Value;
                // Precision wins first, then a positive reported size, then int.MaxValue for text
                // and bytea, and otherwise -1. So numeric(10,2) gives 10, varchar(50) gives 50,
                // and varchar with no length gives -1.
                row["ColumnSize"] = precision ?? (c.ColumnSize.HasValue && c.ColumnSize.Value > 0 ? c.ColumnSize.Value
                    : (typeName == "text" || typeName == "bytea" ? int.MaxValue : -1));
                row["IsKey"] = c.IsKey ?? false;
                // When nullability is not reported, the column is treated as nullable.
                row["AllowDBNull"] = c.AllowDBNull ?? true;
                row["IsLong"] = typeName == "text" || typeName == "bytea";
                row["IsAutoIncrement"] = c.IsAutoIncrement ?? false;
                row["DataType"] = c.DataType != null ? c.DataType.FullName : "";
                row["DataTypeName"] = typeName;
                row["BaseColumnName"] = c.BaseColumnName ?? c.ColumnName;
                dt.Rows.Add(row);
            }
            return dt;
        }

        private static norviNiaDataType? ecoDataType(string pgTypeName)
        {
            // Both the full and the short PostgreSQL type names are listed, for example "integer"
            // and "int4". Types not listed, such as boolean, give null.
            switch (pgTypeName)
            {
                case "character varying":
                case "character":
                case "text":
                case "varchar":
                case "bpchar":
                case "name":
                    return norviNiaDataType.String;
                case "smallint":
                case "integer":
                case "bigint":
                case "numeric":
                case "real":
                case "double precision":
                case "int2":
                case "int4":
                case "int8":
                case "float4":
                case "float8":
                    return norviNiaDataType.Numeric;
                case "timestamp without time zone":
                case "timestamp with time zone":
                case "timestamp":
                case "timestamptz":
                case "date":
                    return norviNiaDataType.DateTime;
                case "bytea":
                    return norviNiaDataType.Blob;
                default:
                    return null;
            }
        }
        #endregion

        /// <summary>
        /// 数据库列结构（GetSchemaTableWithECODataType 返回的一行）
        /// </summary>
        [Serializable]
        public class ColumnSchema
        {
            public const string REFTABLE_CON_DICITEMS = "CON_DICITEMS";
            public const string REFTABLE_SYSTEM = "SYSTEM";
            public const string REFTABLE_SPECIFIEDITEMS = "SPECIFIEDITEMS";
            public const string REFCOL_USERNAME = "USERNAME";
            public const string REFCOL_DEPTNAME = "DEPTNAME";
            public const string REFCOL_DEPTPATH = "DEPTPATH";

            /// <summary>
            /// This keeps a reference to the row rather than a copy, so later edits to the row show
            /// through these properties.
            /// </summary>
            protected DataRow _schemaRow;

            public ColumnSchema(DataRow schemaRow)
            {
                _schemaRow = schemaRow;
            }

            /// <summary>
            /// A rowIndex outside the table's rows throws.
            /// </summary>
            public ColumnSchema(DataTable schemaTable, int rowIndex)
                : this(schemaTable.Rows[rowIndex])
            {
            }

            public string Name
            {
                get { return _schemaRow["ColumnName"].ToString(); }
            }

            public bool AllowDBNull
            {
                // Comparing the text to "true" works whether the cell holds a bool or a string,
                // and a DBNull cell reads as false.
                get { return _schemaRow["AllowDBNull"].ToString().ToLower() == "true"; }
            }

            public bool IsKey
            {
                get { return _schemaRow["IsKey"].ToString().ToLower() == "true"; }
            }

            /// <summary>
            /// 长度；数值列为精度（总位数）
            /// </summary>
            public int Size
            {
                get
                {
                    // Numeric columns report NumericPrecision when the schema has it. Otherwise
                    // ColumnSize is used, and DBNull gives 0.
                    if (PresumedECODataType == norviNiaDataType.Numeric && _schemaRow.Table.Columns.Contains("NumericPrecision") && _schemaRow["NumericPrecision"] != DBNull.Value)
                        return Convert.ToInt32(_schemaRow["NumericPrecision"]);
                    return _schemaRow["ColumnSize"] == DBNull.Value ? 0 : Convert.ToInt32(_schemaRow["ColumnSize"]);
                }
            }

            /// <summary>
            /// 小数位数
            /// </summary>
            public int Scale
            {
                get { return _schemaRow["NumericScale"] == DBNull.Value ? 0 : Convert.ToInt32(_schemaRow["NumericScale"]); }
            }

            public norviNiaDataType PresumedECODataType
            {
                // DBNull reads as Unknown. Any other value must be a boxed norviNiaDataType, or
                // the cast throws.
                get { return _schemaRow["PresumedECODataType"] == DBNull.Value ? norviNiaDataType.Unknown : (norviNiaDataType)_schemaRow["PresumedECODataType"]; }
            }

            public norviNiaDataType ECOType
            {
                get { return _schemaRow["ECODataType"] == DBNull.Value ? norviNiaDataType.Unknown : (norviNiaDataType)_schemaRow["ECODataType"]; }
            }
        }
    }
}
