using System;
using System.Data;
using System.Data.Common;
using norviNia.Core.Database;

namespace norviNia.Web.OracleDAL
{
    /// <summary>
    /// Runs the DAL classes' SQL on a connection of the site's DatabaseHelper. Values go in as
    /// parameters :p0, :p1 ... in the order given.
    /// </summary>
    public static class DbAccess
    {
        private static DbCommand Command(DbConnection conn, string sql, object[] args)
        {
            DbCommand cmd = conn.CreateCommand();
            cmd.CommandText = sql;
            for (int i = 0; i < args.Length; i++)
            {
                DbParameter p = cmd.CreateParameter();
                p.ParameterName = "p" + i;
                p.Value = args[i] ?? DBNull.Value;
                cmd.Parameters.Add(p);
            }
            return cmd;
        }

        public static DataTable Query(string sql, params object[] args)
        {
            using (DbConnection conn = new DatabaseHelper().CreateConnection())
            {
                conn.Open();
                using (DbCommand cmd = Command(conn, sql, args))
                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    // named as a data adapter names what it fills, so that a DataView can be bound to it
                    DataTable dt = new DataTable("Table");
                    dt.Load(reader);
                    return dt;
                }
            }
        }

        public static object Scalar(string sql, params object[] args)
        {
            using (DbConnection conn = new DatabaseHelper().CreateConnection())
            {
                conn.Open();
                using (DbCommand cmd = Command(conn, sql, args))
                {
                    return cmd.ExecuteScalar();
                }
            }
        }

        public static int Execute(string sql, params object[] args)
        {
            using (DbConnection conn = new DatabaseHelper().CreateConnection())
            {
                conn.Open();
                using (DbCommand cmd = Command(conn, sql, args))
                {
                    return cmd.ExecuteNonQuery();
                }
            }
        }

        public static long ScalarInt64(string sql, params object[] args)
        {
            object o = Scalar(sql, args);
            return (o == null || o == DBNull.Value) ? 0 : Convert.ToInt64(o);
        }

        /// <summary>New OID for a table, from the global id generator (PKG_PUBLIC.GETOBJECTID)</summary>
        public static long NewOid(string table)
        {
            return norviNia.Core.PublicAssistant.NewObjectID(table.ToUpper());
        }
    }
}
