using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using Npgsql;
using NpgsqlTypes;

namespace norviNia.Core.Database
{
    public partial class DatabaseHelper
    {
        #region 参数
        /// <summary>
        /// A null result leaves NpgsqlDbType unset, so Npgsql infers the database type from the
        /// value.
        /// </summary>
        private static NpgsqlDbType? toNpgsqlDbType(norviNiaDataType type)
        {
            switch (type)
            {
                case norviNiaDataType.String:
                case norviNiaDataType.MULTIPLELINESTRING:
                    return NpgsqlDbType.Text;
                case norviNiaDataType.Numeric: return NpgsqlDbType.Numeric;
                case norviNiaDataType.DateTime: return NpgsqlDbType.Timestamp;
                case norviNiaDataType.Int32: return NpgsqlDbType.Integer;
                case norviNiaDataType.BigInt: return NpgsqlDbType.Bigint;
                case norviNiaDataType.Cursor: return NpgsqlDbType.Refcursor;
                case norviNiaDataType.Blob: return NpgsqlDbType.Bytea;
                default: return null;
            }
        }

        public DbParameter CreateParameter(string name, norviNiaDataType type, object value)
        {
            return CreateParameter(name, type, value, ParameterDirection.Input, 0);
        }

        public DbParameter CreateParameter(string name, norviNiaDataType type, object value, ParameterDirection direction)
        {
            return CreateParameter(name, type, value, direction, 0);
        }

        public DbParameter CreateParameter(string name, norviNiaDataType type, object value, ParameterDirection direction, int size)
        {
            NpgsqlParameter p = new NpgsqlParameter();
            p.ParameterName = name;
            NpgsqlDbType? t = toNpgsqlDbType(type);
            if (t.HasValue) p.NpgsqlDbType = t.Value;
            p.Direction = direction;
            if (size > 0) p.Size = size;
            // A null value is stored as DBNull so the parameter is sent as SQL NULL.
            p.Value = value ?? DBNull.Value;
            return p;
        }

        /// <summary>
        /// 数组参数：以 separator 连接成一个字符串传给过程（过程内自行拆分）；null 为空值
        /// </summary>
        public DbParameter CreateInArrayParameter<T>(string name, norviNiaDataType type, T[] values, string separator)
        {
            // The type argument is not used; the result is always a String parameter. For example,
            // {1, 2, 3} with "," gives "1,2,3". An empty array gives an empty string, which is not
            // the same as null.
            string s = values == null ? null : string.Join(separator, values.Select(v => Convert.ToString(v)));
            return CreateParameter(name, norviNiaDataType.String, s);
        }

        public DbParameter AddParameter(DbCommand cmd, string name, norviNiaDataType type, object value)
        {
            return AddParameter(cmd, name, type, value, ParameterDirection.Input);
        }

        public DbParameter AddParameter(DbCommand cmd, string name, norviNiaDataType type, object value, ParameterDirection direction)
        {
            DbParameter p = CreateParameter(name, type, value, direction);
            cmd.Parameters.Add(p);
            return p;
        }

        public DbParameter AddInArrayParameter(DbCommand cmd, string name, norviNiaDataType type, string[] values)
        {
            DbParameter p = CreateInArrayParameter(name, type, values, ",");
            cmd.Parameters.Add(p);
            return p;
        }

        /// <summary>
        /// 输出数组参数（PostgreSQL 数组）
        /// </summary>
        public DbParameter AddOutArrayParameter(DbCommand cmd, string name, norviNiaDataType type, int size)
        {
            NpgsqlParameter p = new NpgsqlParameter();
            p.ParameterName = name;
            // The array flag is combined with the element type. An element type with no mapping
            // falls back to a text array.
            p.NpgsqlDbType = NpgsqlDbType.Array | (toNpgsqlDbType(type) ?? NpgsqlDbType.Text);
            p.Direction = ParameterDirection.Output;
            p.Size = size;
            cmd.Parameters.Add(p);
            return p;
        }

        /// <summary>
        /// 参数值；空值为 null
        /// </summary>
        public object GetParameterValue(DbParameter p)
        {
            // Both null and DBNull come back as null.
            return (p.Value == null || p.Value == DBNull.Value) ? null : p.Value;
        }

        public long[] GetArrayParameterValueInt64s(DbParameter p)
        {
            object v = GetParameterValue(p);
            if (v == null) return new long[0];
            if (v is string)
                return ((string)v).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(s => long.Parse(s.Trim())).ToArray();
            // When the value is an array, null and DBNull elements are dropped before conversion.
            return ((System.Collections.IEnumerable)v).Cast<object>().Where(o => o != null && o != DBNull.Value).Select(o => Convert.ToInt64(o)).ToArray();
        }

        public object GetDataReaderValue(DbDataReader reader, string column, norviNiaDataType type)
        {
            object v = reader[column];
            // DBNull is returned unchanged rather than as null, unlike GetParameterValue.
            if (v == DBNull.Value) return v;
            switch (type)
            {
                case norviNiaDataType.BigInt: return Convert.ToInt64(v);
                case norviNiaDataType.Int32: return Convert.ToInt32(v);
                case norviNiaDataType.Numeric: return Convert.ToDecimal(v);
                case norviNiaDataType.DateTime: return Convert.ToDateTime(v);
                case norviNiaDataType.String: return Convert.ToString(v);
                default: return v;
            }
        }
        #endregion

        #region 存储过程
        /// <summary>
        /// 执行存储过程。PostgreSQL 上过程是函数：以 select * from 过程名(输入参数...) 调用，
        /// 包名中的“.”换为“_”；输出参数取结果行中的同名列，游标输出参数读取为 DataSet 中的表（按参数顺序），
        /// 没有游标输出参数时 DataSet 中为过程返回的行。过程总在一个事务中执行（游标须在事务内读取），useTransaction 不再区分。
        /// </summary>
        public DataSet ExecuteSPDataSet(string procName, DbParameter[] parameters, bool useTransaction)
        {
            DataSet ds = new DataSet();
            executeProcedure(procName, parameters, ds);
            return ds;
        }

        public int ExecuteSPNonQuery(string procName, DbParameter[] parameters, bool useTransaction)
        {
            return executeProcedure(procName, parameters, null);
        }

        private int executeProcedure(string procName, DbParameter[] parameters, DataSet ds)
        {
            // A null parameter array is treated as empty, which gives a call such as "proc()".
            parameters = parameters ?? new DbParameter[0];
            StringBuilder sb = new StringBuilder();
            // For example, "PKG_A.Proc" with two inputs becomes "select * from PKG_A_Proc(@p0,
            // @p1)". Input and InputOutput parameters go in array order, so that order must match
            // the function's argument order.
            sb.Append("select * from ").Append(procName.Replace(".", "_")).Append("(");
            List<NpgsqlParameter> inputs = new List<NpgsqlParameter>();
            foreach (DbParameter p in parameters)
            {
                if (p.Direction == ParameterDirection.Input || p.Direction == ParameterDirection.InputOutput)
                {
                    if (inputs.Count > 0) sb.Append(", ");
                    NpgsqlParameter np = (NpgsqlParameter)p;
                    // 以副本作输入参数（输出值另行写回原参数）
                    object value = np.Value ?? DBNull.Value;
                    // v_sql 是交给过程执行的 SQL 语句（如 PKG_PUBLIC.GetPagedRecordSet），同样按 PostgreSQL 改写
                    if (value is string && string.Equals(np.ParameterName, "v_sql", StringComparison.OrdinalIgnoreCase)) value = AdaptSql((string)value);
                    // The clone is renamed and forced to Input, so the caller's parameter is left
                    // unchanged and can receive the output value later.
                    NpgsqlParameter ip = np.Clone();
                    // Positional names p0, p1, and so on cannot clash with the caller's parameter
                    // names.
                    ip.ParameterName = "p" + inputs.Count;
                    ip.Direction = ParameterDirection.Input;
                    ip.Value = value;
                    inputs.Add(ip);
                    sb.Append("@").Append(ip.ParameterName);
                }
            }
            sb.Append(")");

            using (NpgsqlConnection conn = (NpgsqlConnection)CreateConnection())
            {
                conn.Open();
                // Refcursors close when the transaction ends, so each cursor is fetched before the
                // commit below.
                using (NpgsqlTransaction tran = conn.BeginTransaction())
                {
                    DataTable result = new DataTable();
                    using (NpgsqlCommand cmd = conn.CreateCommand())
                    {
                        cmd.CommandText = sb.ToString();
                        cmd.CommandTimeout = _commandTimeout;
                        cmd.Transaction = tran;
                        cmd.Parameters.AddRange(inputs.ToArray());
                        using (NpgsqlDataAdapter da = new NpgsqlDataAdapter(cmd))
                        {
                            da.Fill(result);
                        }
                    }
                    // Output values come only from the first returned row. With no rows, every
                    // output gets DBNull.
                    DataRow row = result.Rows.Count > 0 ? result.Rows[0] : null;
                    foreach (DbParameter p in parameters)
                    {
                        // InputOutput, Output and ReturnValue parameters all receive values here.
                        if (p.Direction == ParameterDirection.Input) continue;
                        object val = DBNull.Value;
                        if (row != null)
                        {
                            // A column is matched by parameter name. A return value, or any output
                            // when the result has a single column, falls back to the first column.
                            // Otherwise the output stays DBNull.
                            if (result.Columns.Contains(p.ParameterName)) val = row[p.ParameterName];
                            else if (p.Direction == ParameterDirection.ReturnValue || result.Columns.Count == 1) val = row[0];
                        }
                        if (((NpgsqlParameter)p).NpgsqlDbType == NpgsqlDbType.Refcursor)
                        {
                            if (ds != null && val != DBNull.Value)
                            {
                                using (NpgsqlCommand fetch = conn.CreateCommand())
                                {
                                    // The cursor name is quoted as an identifier, and any embedded
                                    // double quotes are doubled.
                                    fetch.CommandText = string.Format("fetch all in \"{0}\"", val.ToString().Replace("\"", "\"\""));
                                    fetch.CommandTimeout = _commandTimeout;
                                    fetch.Transaction = tran;
                                    // Each table is named after its parameter, and tables are
                                    // added in parameter order.
                                    DataTable dt = new DataTable(p.ParameterName);
                                    using (NpgsqlDataAdapter da = new NpgsqlDataAdapter(fetch))
                                    {
                                        da.Fill(dt);
                                    }
                                    ds.Tables.Add(dt);
                                }
                            }
                        }
                        // For a cursor parameter, the value written back is the cursor name, not
                        // its rows.
                        p.Value = val;
                    }
                    // 没有游标输出参数时，过程返回的行即为结果表
                    if (ds != null && ds.Tables.Count == 0) ds.Tables.Add(result);
                    tran.Commit();
                    // This is the number of rows the function returned, not the number of rows it
                    // affected.
                    return result.Rows.Count;
                }
            }
        }
        #endregion
    }
}
