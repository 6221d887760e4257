using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using Npgsql;
using NpgsqlTypes;

namespace norviNia.Core.Database
{
    /// <summary>
    /// 数据库访问类。连接串取配置文件 connectionStrings 中的 MDConnection（网站为 Web.config，
    /// 服务为构造时给出的配置文件）；数据库为 PostgreSQL（Npgsql）。
    /// </summary>
    public partial class DatabaseHelper : IDisposable
    {
        /// <summary>
        /// 连接串在配置文件中的名称
        /// </summary>
        private const string ConnectionStringName = "MDConnection";

        /// <summary>
        /// Null until the configuration-file constructor sets it or the first CreateConnection
        /// reads MDConnection from this program's own configuration file.
        /// </summary>
        private string _connectionString;
        private readonly int _commandTimeout = 30;

        /// <summary>
        /// 连接串取本程序配置文件（网站为 Web.config）的 MDConnection，在第一次连接时读取
        /// </summary>
        public DatabaseHelper()
        {
        }

        public DatabaseHelper(int commandTimeout)
            : this()
        {
            // Zero or a negative value keeps the default of 30 seconds.
            if (commandTimeout > 0) _commandTimeout = commandTimeout;
        }

        /// <summary>
        /// 按给出的配置文件（如 ECOServices.config）的 MDConnection 建立；给出的不是文件而是连接串时直接使用
        /// </summary>
        public DatabaseHelper(string configFilePath)
        {
            // An existing file always wins, so a path that exists is read as a configuration file
            // even if it contains "=".
            if (File.Exists(configFilePath))
            {
                ExeConfigurationFileMap map = new ExeConfigurationFileMap();
                map.ExeConfigFilename = configFilePath;
                Configuration conf = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
                ConnectionStringSettings cs = conf.ConnectionStrings.ConnectionStrings[ConnectionStringName];
                if (cs == null) throw new Exception(string.Format("{0} 中没有数据库连接串 {1}。", configFilePath, ConnectionStringName));
                _connectionString = cs.ConnectionString;
            }
            else if (configFilePath != null && configFilePath.Contains("="))
            {
                // A value that is not an existing file but contains "=" is used as the connection
                // string itself. A null value falls through to the exception below.
                _connectionString = configFilePath;
            }
            else
            {
                throw new Exception(string.Format("配置文件 {0} 不存在。", configFilePath));
            }
        }

        /// <summary>
        /// 每次执行各自打开并关闭连接，实例不持有连接，没有要释放的资源
        /// </summary>
        public void Dispose()
        {
        }

        public norviNiaDatabaseType DatabaseType
        {
            get { return norviNiaDatabaseType.PostgreSQL; }
        }

        #region 连接与命令
        public DbConnection CreateConnection()
        {
            // The connection string is read here on first use, so a missing MDConnection fails at
            // the first query rather than at construction.
            if (_connectionString == null)
            {
                ConnectionStringSettings cs = ConfigurationManager.ConnectionStrings[ConnectionStringName];
                if (cs == null) throw new Exception(string.Format("配置文件中没有数据库连接串 {0}。", ConnectionStringName));
                _connectionString = cs.ConnectionString;
            }
            return new NpgsqlConnection(_connectionString);
        }

        /// <summary>
        /// 命令（未指定连接）
        /// </summary>
        public DbCommand CreateCommand(string sql)
        {
            NpgsqlCommand cmd = new NpgsqlCommand(AdaptSql(sql));
            cmd.CommandTimeout = _commandTimeout;
            return cmd;
        }

        public void ClearPool(DbConnection conn)
        {
            NpgsqlConnection.ClearPool((NpgsqlConnection)conn);
        }

        public DbDataAdapter GetDataAdapter(DbCommand cmd)
        {
            // The caller's command is changed in place and keeps the adapted text afterwards.
            cmd.CommandText = AdaptSql(cmd.CommandText);
            return new NpgsqlDataAdapter((NpgsqlCommand)cmd);
        }

        public DbCommandBuilder GetCommandBuilder(DbDataAdapter adapter)
        {
            return new NpgsqlCommandBuilder((NpgsqlDataAdapter)adapter);
        }

        private NpgsqlCommand newCommand(NpgsqlConnection conn, string sql)
        {
            NpgsqlCommand cmd = conn.CreateCommand();
            cmd.CommandText = AdaptSql(sql);
            cmd.CommandTimeout = _commandTimeout;
            return cmd;
        }
        #endregion

        #region 执行SQL
        public DataSet ExecuteDataSet(string sql)
        {
            using (NpgsqlConnection conn = (NpgsqlConnection)CreateConnection())
            {
                conn.Open();
                using (NpgsqlCommand cmd = newCommand(conn, sql))
                {
                    return fillDataSet(cmd);
                }
            }
        }

        public DataSet ExecuteDataSet(DbCommand cmd)
        {
            cmd.CommandText = AdaptSql(cmd.CommandText);
            bool opened = false;
            // A connection created here stays attached to the caller's command after it is closed.
            if (cmd.Connection == null) cmd.Connection = CreateConnection();
            // Only a connection opened here is closed here. A connection the caller had already
            // opened stays open.
            if (cmd.Connection.State != ConnectionState.Open) { cmd.Connection.Open(); opened = true; }
            try
            {
                return fillDataSet((NpgsqlCommand)cmd);
            }
            finally
            {
                if (opened) cmd.Connection.Close();
            }
        }

        private static DataSet fillDataSet(NpgsqlCommand cmd)
        {
            DataSet ds = new DataSet();
            using (NpgsqlDataAdapter da = new NpgsqlDataAdapter(cmd))
            {
                da.Fill(ds);
            }
            // Callers read Tables[0] without checking, so a statement that returns no result set
            // still yields one empty table.
            if (ds.Tables.Count == 0) ds.Tables.Add(new DataTable());
            return ds;
        }

        /// <summary>
        /// 带位置参数的查询：SQL 中以 @p0、@p1…… 引用 parameterValues 中的值
        /// </summary>
        public DataTable ExecuteDataTable(string sql, params object[] parameterValues)
        {
            using (NpgsqlConnection conn = (NpgsqlConnection)CreateConnection())
            {
                conn.Open();
                using (NpgsqlCommand cmd = newCommand(conn, sql))
                {
                    for (int i = 0; parameterValues != null && i < parameterValues.Length; i++)
                    {
                        // Parameters are named by position, so the first value is @p0. A null
                        // value is sent as DBNull.
                        cmd.Parameters.AddWithValue("p" + i, parameterValues[i] ?? DBNull.Value);
                    }
                    return fillDataSet(cmd).Tables[0];
                }
            }
        }

        /// <summary>
        /// 首行；没有数据时为 null
        /// </summary>
        public DataRow ExecuteDataRow(string sql)
        {
            // No parameters are passed here, so params gives an empty array.
            DataTable dt = ExecuteDataTable(sql);
            return dt.Rows.Count > 0 ? dt.Rows[0] : null;
        }

        /// <summary>
        /// 第一列的值的列表
        /// </summary>
        public List<T> ExecuteDataTableList<T>(string sql)
        {
            List<T> list = new List<T>();
            foreach (DataRow row in ExecuteDataTable(sql).Rows)
            {
                // Each first-column value goes through convertValue, so a NULL becomes default(T),
                // for example 0 for int.
                list.Add(convertValue<T>(row[0]));
            }
            return list;
        }

        public DbDataReader ExecuteReader(string sql)
        {
            NpgsqlConnection conn = (NpgsqlConnection)CreateConnection();
            conn.Open();
            try
            {
                // The reader owns the connection, so closing the reader closes it. The caller must
                // close or dispose the reader.
                return newCommand(conn, sql).ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch
            {
                // If the reader was never created, nothing else will close the connection, so it
                // is closed here before rethrowing.
                conn.Close();
                throw;
            }
        }

        public int ExecuteNonQuery(string sql)
        {
            using (NpgsqlConnection conn = (NpgsqlConnection)CreateConnection())
            {
                conn.Open();
                using (NpgsqlCommand cmd = newCommand(conn, sql))
                {
                    return cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// 依次执行多条语句；useTransaction 为 true 时在一个事务中执行，出错全部回滚
        /// </summary>
        public void ExecuteNonQueries(string[] sqls, bool useTransaction)
        {
            using (NpgsqlConnection conn = (NpgsqlConnection)CreateConnection())
            {
                conn.Open();
                // Without a transaction each statement stands alone, and the ones before a failing
                // statement stay applied.
                NpgsqlTransaction tran = useTransaction ? conn.BeginTransaction() : null;
                try
                {
                    foreach (string sql in sqls)
                    {
                        // Null or blank entries are skipped, not sent.
                        if (sql == null || sql.Trim() == "") continue;
                        using (NpgsqlCommand cmd = newCommand(conn, sql))
                        {
                            cmd.Transaction = tran;
                            cmd.ExecuteNonQuery();
                        }
                    }
                    if (tran != null) tran.Commit();
                }
                catch
                {
                    if (tran != null) tran.Rollback();
                    throw;
                }
            }
        }

        /// <summary>
        /// 第一行第一列；没有数据时为 null
        /// </summary>
        public object ExecuteScalar(string sql)
        {
            using (NpgsqlConnection conn = (NpgsqlConnection)CreateConnection())
            {
                conn.Open();
                using (NpgsqlCommand cmd = newCommand(conn, sql))
                {
                    // Gives null when there is no row and DBNull when the first column is NULL.
                    // Callers below treat both as no value.
                    return cmd.ExecuteScalar();
                }
            }
        }

        /// <summary>
        /// 没有数据或为空值时返回 default(T)
        /// </summary>
        public T ExecuteScalar<T>(string sql)
        {
            return convertValue<T>(ExecuteScalar(sql));
        }

        public int ExecuteScalarInt32(string sql)
        {
            return ExecuteScalar<int>(sql);
        }

        public long ExecuteScalarInt64(string sql)
        {
            return ExecuteScalar<long>(sql);
        }

        public string ExecuteScalarString(string sql)
        {
            object o = ExecuteScalar(sql);
            return (o == null || o == DBNull.Value) ? null : o.ToString();
        }

        private static T convertValue<T>(object o)
        {
            // Null and DBNull give default(T): 0 for int, null for int?.
            if (o == null || o == DBNull.Value) return default(T);
            // For a Nullable<T>, convert to the underlying type. For example, a long value with T
            // = int? is converted to int.
            Type t = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            if (t.IsInstanceOfType(o)) return (T)o;
            // Throws when the value cannot be converted, for example a long of 3000000000 into int
            // overflows.
            return (T)Convert.ChangeType(o, t);
        }

        /// <summary>
        /// 带参数的查询，SQL 中以 @name 引用参数
        /// </summary>
        public DataTable GetDataTable(string sql, params DBParameter[] parameters)
        {
            using (NpgsqlConnection conn = (NpgsqlConnection)CreateConnection())
            {
                conn.Open();
                using (NpgsqlCommand cmd = newCommand(conn, sql))
                {
                    if (parameters != null)
                    {
                        foreach (DBParameter p in parameters)
                        {
                            // The name is used as given, and the SQL refers to it as @name.
                            cmd.Parameters.AddWithValue(p.Name, p.Value ?? DBNull.Value);
                        }
                    }
                    return fillDataSet(cmd).Tables[0];
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// GetDataTable 的参数：名称与值
    /// </summary>
    public class DBParameter
    {
        public DBParameter(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; set; }
        public object Value { get; set; }
    }
}
