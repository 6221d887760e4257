using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using Npgsql;
using NpgsqlTypes;

namespace norviNia.Core.Database
{
    public partial class DatabaseHelper
    {
        /// <summary>
        /// 按关键字段更新时没有找到记录的处理方式
        /// </summary>
        public enum WhatToDoWhenNoDataRowFound
        {
            /// <summary>插入一条记录（所给字段的值，含关键字段）</summary>
            Insert,
            /// <summary>插入一条新记录，同 Insert</summary>
            InsertNew,
            /// <summary>抛出异常</summary>
            Do_Exception
        }

        #region 行的插入与更新
        /// <summary>
        /// 插入一行。uniqueCols 给出时，先检查表中是否已有这些字段值都相同的行，有则抛出异常。
        /// </summary>
        public void InsertDataRow(string tableName, string[] cols, object[] vals, string[] uniqueCols = null)
        {
            // Later duplicate column names overwrite earlier ones. If vals is shorter than cols,
            // this throws; extra vals are ignored.
            Dictionary<string, object> values = toDictionary(cols, vals);
            runInConnection(true, (conn, tran) =>
            {
                if (uniqueCols != null && uniqueCols.Length > 0)
                {
                    // Every unique column must appear in cols, or the dictionary lookup throws
                    // KeyNotFoundException.
                    Dictionary<string, object> keys = uniqueCols.ToDictionary(c => c, c => values[c]);
                    // The check and the insert share one transaction and are rolled back together
                    // if the insert fails.
                    if (countRows(conn, tran, tableName, null, keys) > 0)
                        throw new Exception(string.Format("已存在{0}相同的记录。", string.Join("、", uniqueCols)));
                }
                insertRow(conn, tran, tableName, values);
            });
        }

        /// <summary>
        /// 按 keyCols 的值更新其余字段；没有该行时按 whatToDo 处理。
        /// </summary>
        public void UpdateOrInsertDataRow(string tableName, string[] cols, object[] vals, string[] keyCols,
            WhatToDoWhenNoDataRowFound whatToDo = WhatToDoWhenNoDataRowFound.Insert, bool isTransaction = true)
        {
            Dictionary<string, object> values = toDictionary(cols, vals);
            // Every key column must appear in cols. Key columns are used only in the where clause,
            // never in the set list.
            Dictionary<string, object> keys = keyCols.ToDictionary(c => c, c => values[c]);
            Dictionary<string, object> sets = values.Where(kv => !keys.ContainsKey(kv.Key)).ToDictionary(kv => kv.Key, kv => kv.Value);
            runInConnection(isTransaction, (conn, tran) =>
            {
                // With no non-key columns, updateRow counts matching rows instead of updating, so
                // an existing row is not inserted a second time.
                if (updateRow(conn, tran, tableName, null, keys, sets) > 0) return;
                if (whatToDo == WhatToDoWhenNoDataRowFound.Do_Exception)
                    throw new Exception(string.Format("{0} 中没有找到要更新的记录。", tableName));
                // Insert and InsertNew both end up here.
                insertRow(conn, tran, tableName, values);
            });
        }

        /// <summary>
        /// keyVals 为空时插入 colVals；否则按 keyVals（类型见 keyTypes）更新 colVals，没有该行时插入 keyVals 与 colVals。
        /// 系统表与业务表（isSysTable）同样处理；isTransaction 为 true 时在一个事务中执行。
        /// </summary>
        public void UpdateTableRow(string tableName, Dictionary<string, norviNiaDataType> keyTypes, Dictionary<string, object> keyVals,
            Dictionary<string, object> colVals, bool isSysTable, bool isTransaction)
        {
            runInConnection(isTransaction, (conn, tran) =>
            {
                if (keyVals != null && keyVals.Count > 0)
                {
                    if (updateRow(conn, tran, tableName, keyTypes, keyVals, colVals) > 0) return;
                    // Key values are copied first, and colVals then overwrite any column with the
                    // same name.
                    Dictionary<string, object> all = new Dictionary<string, object>(keyVals);
                    foreach (KeyValuePair<string, object> kv in colVals) all[kv.Key] = kv.Value;
                    insertRow(conn, tran, tableName, all);
                }
                else
                {
                    insertRow(conn, tran, tableName, colVals);
                }
            });
        }

        private static Dictionary<string, object> toDictionary(string[] cols, object[] vals)
        {
            Dictionary<string, object> d = new Dictionary<string, object>();
            for (int i = 0; i < cols.Length; i++) d[cols[i]] = vals[i];
            return d;
        }

        private void runInConnection(bool isTransaction, Action<NpgsqlConnection, NpgsqlTransaction> action)
        {
            using (NpgsqlConnection conn = (NpgsqlConnection)CreateConnection())
            {
                conn.Open();
                // Without a transaction, each statement commits on its own, so a later failure
                // leaves earlier statements applied.
                NpgsqlTransaction tran = isTransaction ? conn.BeginTransaction() : null;
                try
                {
                    action(conn, tran);
                    if (tran != null) tran.Commit();
                }
                catch
                {
                    // The rollback happens before the rethrow, and the original exception is
                    // preserved.
                    if (tran != null) tran.Rollback();
                    throw;
                }
            }
        }

        private NpgsqlCommand rowCommand(NpgsqlConnection conn, NpgsqlTransaction tran)
        {
            NpgsqlCommand cmd = conn.CreateCommand();
            cmd.Transaction = tran;
            cmd.CommandTimeout = _commandTimeout;
            return cmd;
        }

        /// <summary>
        /// 值作为参数；文本值不定类型，由数据库按字段类型转换（与 Oracle 的隐式转换一致）
        /// </summary>
        private static string addValue(NpgsqlCommand cmd, object value, Dictionary<string, norviNiaDataType> types, string col)
        {
            // Names come from the current parameter count, so set and where values in one command
            // never collide. For example, two set columns and one key give @p0 and @p1 in the set
            // list and @p2 in the where clause.
            NpgsqlParameter p = new NpgsqlParameter("p" + cmd.Parameters.Count, value ?? DBNull.Value);
            NpgsqlDbType? t = null;
            if (types != null && types.ContainsKey(col)) t = toNpgsqlDbType(types[col]);
            if (t.HasValue) p.NpgsqlDbType = t.Value;
            else if (value is string) p.NpgsqlDbType = NpgsqlDbType.Unknown;
            cmd.Parameters.Add(p);
            return "@" + p.ParameterName;
        }

        private string whereClause(NpgsqlCommand cmd, Dictionary<string, norviNiaDataType> types, Dictionary<string, object> keys)
        {
            // A null key is written as "is null", because "= NULL" never matches any row.
            return string.Join(" and ", keys.Select(kv => (kv.Value == null || kv.Value == DBNull.Value)
                ? kv.Key + " is null" : kv.Key + " = " + addValue(cmd, kv.Value, types, kv.Key)));
        }

        private long countRows(NpgsqlConnection conn, NpgsqlTransaction tran, string tableName, Dictionary<string, norviNiaDataType> types, Dictionary<string, object> keys)
        {
            using (NpgsqlCommand cmd = rowCommand(conn, tran))
            {
                cmd.CommandText = string.Format("select count(*) from {0} where {1}", tableName, whereClause(cmd, types, keys));
                return Convert.ToInt64(cmd.ExecuteScalar());
            }
        }

        private int updateRow(NpgsqlConnection conn, NpgsqlTransaction tran, string tableName, Dictionary<string, norviNiaDataType> types,
            Dictionary<string, object> keys, Dictionary<string, object> sets)
        {
            if (sets == null || sets.Count == 0)
                return (int)countRows(conn, tran, tableName, types, keys);
            using (NpgsqlCommand cmd = rowCommand(conn, tran))
            {
                string setText = string.Join(", ", sets.Select(kv => kv.Key + " = " + addValue(cmd, kv.Value, types, kv.Key)));
                cmd.CommandText = string.Format("update {0} set {1} where {2}", tableName, setText, whereClause(cmd, types, keys));
                return cmd.ExecuteNonQuery();
            }
        }

        private void insertRow(NpgsqlConnection conn, NpgsqlTransaction tran, string tableName, Dictionary<string, object> values)
        {
            using (NpgsqlCommand cmd = rowCommand(conn, tran))
            {
                string valText = string.Join(", ", values.Select(kv => addValue(cmd, kv.Value, null, kv.Key)));
                // Table and column names go into the SQL text as given, so unquoted names follow
                // PostgreSQL's lower-case folding.
                cmd.CommandText = string.Format("insert into {0} ({1}) values ({2})", tableName, string.Join(", ", values.Keys), valText);
                cmd.ExecuteNonQuery();
            }
        }
        #endregion
    }
}
