using System;
using System.Data;
using System.Data.Common;
using norviNia.Core.Database;

namespace norviNia.Core.Engine
{
    /// <summary>
    /// 引擎的一次操作所用的数据库连接（需要时带事务）。值以参数 :p0、:p1 … 依次传入
    /// </summary>
    internal sealed class EngineSession : IDisposable
    {
        private readonly DbConnection _conn;
        private DbTransaction _tran;

        /// <param name="configFilePath">配置文件或连接串，null 时用本程序配置文件的 MDConnection</param>
        public EngineSession(string configFilePath, bool transactional)
        {
            // A null path uses the parameterless helper and so this program's configuration.
            DatabaseHelper db = configFilePath == null ? new DatabaseHelper() : new DatabaseHelper(configFilePath);
            _conn = db.CreateConnection();
            // The connection is opened here and stays open until Dispose.
            _conn.Open();
            if (transactional)
            {
                _tran = _conn.BeginTransaction();
            }
        }

        private DbCommand Command(string sql, object[] args)
        {
            DbCommand cmd = _conn.CreateCommand();
            // Every command joins the transaction when there is one; otherwise the transaction is
            // null.
            cmd.Transaction = _tran;
            cmd.CommandText = sql;
            for (int i = 0; i < args.Length; i++)
            {
                DbParameter p = cmd.CreateParameter();
                // Parameters are named by position, p0, p1 and so on, matching :p0 and :p1 in the
                // SQL text.
                p.ParameterName = "p" + i;
                // Null arguments become DBNull, so every parameter has a value.
                p.Value = args[i] ?? DBNull.Value;
                cmd.Parameters.Add(p);
            }
            return cmd;
        }

        public DataTable Query(string sql, params object[] args)
        {
            using (DbCommand cmd = Command(sql, args))
            using (DbDataReader reader = cmd.ExecuteReader())
            {
                DataTable dt = new DataTable();
                // The whole result is loaded into memory before the reader closes.
                dt.Load(reader);
                return dt;
            }
        }

        /// <summary>第一行，没有时为 null</summary>
        public DataRow Row(string sql, params object[] args)
        {
            DataTable dt = Query(sql, args);
            return dt.Rows.Count == 0 ? null : dt.Rows[0];
        }

        public long Int64(string sql, params object[] args)
        {
            using (DbCommand cmd = Command(sql, args))
            {
                object o = cmd.ExecuteScalar();
                // No row and a SQL null both give 0.
                return o == null || o == DBNull.Value ? 0 : Convert.ToInt64(o);
            }
        }

        public int Execute(string sql, params object[] args)
        {
            using (DbCommand cmd = Command(sql, args))
            {
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>新对象的 OID（PKG_PUBLIC.GETOBJECTID）</summary>
        public long NewOID(string table)
        {
            return PublicAssistant.NewObjectID(table);
        }

        public void Commit()
        {
            // Commit clears the transaction, so a later Dispose does not roll back and a second
            // Commit does nothing.
            if (_tran != null)
            {
                _tran.Commit();
                _tran = null;
            }
        }

        /// <summary>未提交的事务回滚</summary>
        public void Dispose()
        {
            if (_tran != null)
            {
                _tran.Rollback();
            }
            _conn.Dispose();
        }

        /// <summary>
        /// Null and DBNull map to 0, so a missing OID and OID 0 read the same.
        /// </summary>
        public static long L(object o)
        {
            return o == null || o == DBNull.Value ? 0 : Convert.ToInt64(o);
        }

        public static int I(object o)
        {
            return o == null || o == DBNull.Value ? 0 : Convert.ToInt32(o);
        }

        /// <summary>
        /// MinValue stands for no date; DbDate turns it back into DBNull for writing.
        /// </summary>
        public static DateTime T(object o)
        {
            return o == null || o == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(o);
        }

        public static object DbDate(DateTime dt)
        {
            return dt == DateTime.MinValue ? (object)DBNull.Value : dt;
        }
    }
}
