/*
 * Static data-access helpers that run SQL text, scalar and DataSet queries, and stored procedures
 * through one shared DatabaseHelper, then turn the consignment relations and mobile numbers read
 * from user tables into lookups and readable messages. Batch methods split a semicolon-separated
 * string into statements and run them in one transaction on a fresh connection. Most methods catch
 * exceptions and record the message in a static field that callers read through GetError.
 * Procedure calls rewrite dotted names for PostgreSQL, and user lookups build SQL text by
 * formatting numeric OIDs into it.
 */
using System;
using System.Data;

namespace norviNia.EConsole.Common
{
    /// <summary>
    /// 数据库操作类
    /// </summary>
    public abstract class DataBaseHelper
    {
        /// <summary>
        /// Shared instance used by every method except ExecNonQueries, which creates its own; being
        /// public and static, a reassignment affects all later calls.
        /// </summary>
        public static norviNia.Core.Database.DatabaseHelper DBHelper = new norviNia.Core.Database.DatabaseHelper();
        /// <summary>
        /// Assigned only inside catch blocks, so it holds the message of the most recent failure
        /// among the methods that record errors, regardless of which call is now being checked.
        /// </summary>
        static string _strError = "";
        static DataBaseHelper() { }
        public static string GetError()
        {
            return _strError;
        }

        #region 查询与执行SQL语句
        /// <summary>
        /// 执行没有返回值的SQL语句
        /// </summary>
        /// <param name="strSql">执行的SQL语句</param>
        /// <returns>整数,-1:执行失败,否则为最后一条语句影响的行数</returns>
        public static int ExecNoQuery(string strSql)
        {
            // Runs the statements with the same split-and-transaction behaviour as
            // ExecNoQueryWithTrans.
            return ExecNoQueryWithTrans(strSql);
        }
        /// <summary>
        /// 执行没有返回值的SQL语句,error info 在_strError error is "" then no error
        /// </summary>
        /// <param name="strSQLList">执行的SQL列表</param>
        /// <returns>整数,-1:执行失败,否则为最后一条语句影响的行数</returns>
        public static int ExecNoQueryWithTrans(string strSQLList)
        {
            // Stays -1 if no statement runs, so a string with no statement longer than one
            // character returns -1 even though the empty transaction commits.
            int result = -1;
            System.Data.Common.DbConnection conn = null;
            System.Data.Common.DbTransaction trans = null;
            try
            {
                conn = DBHelper.CreateConnection(); ;
                conn.Open();
                System.Data.Common.DbCommand cmd = conn.CreateCommand();
                // All statements share one transaction, so either every statement commits or a
                // failure rolls back the ones already run.
                trans = conn.BeginTransaction();
                cmd.Transaction = trans;
                string strSql;
                // TrimEnd removes all trailing semicolons before splitting, so "update a set x=1;
                // delete from b;" gives two pieces ("update a set x=1" and " delete from b") and
                // no empty last piece.
                foreach (string piece in strSQLList.TrimEnd(';').Split(';'))
                {
                    strSql = piece.ToString();
                    // Skips pieces of zero or one character after trimming, such as the blank
                    // between ";;" or a lone space.
                    if (strSql.Trim().Length > 1)
                    {
                        cmd.CommandText = strSql;
                        // Overwritten on each statement, so only the affected-row count of the
                        // last executed statement is returned; with two statements affecting 3 and
                        // 5 rows the result is 5.
                        result = cmd.ExecuteNonQuery();
                    }
                }
                trans.Commit();
            }
            catch (Exception e)
            {
                _strError = e.Message;
                result = -1;
                // trans is null when creating or opening the connection or beginning the
                // transaction failed, so there is nothing to roll back.
                if (trans != null)
                {
                    trans.Rollback();
                }
            }
            finally
            {
                // Closes only an open connection, so a connection that failed in Open is left as
                // is.
                if (conn != null && conn.State == System.Data.ConnectionState.Open)
                {
                    conn.Close();
                }
            }

            return result;

        }

        /// <summary>
        /// Same split, skip and transaction rules as ExecNoQueryWithTrans, but the result is null
        /// on success or the exception message on failure; row counts are discarded, _strError is
        /// not set, and a new DatabaseHelper is used instead of the shared DBHelper.
        /// </summary>
        public static string ExecNonQueries(string sqls)
        {
            string result = null;
            System.Data.Common.DbConnection conn = null;
            System.Data.Common.DbTransaction trans = null;
            try
            {
                conn = new norviNia.Core.Database.DatabaseHelper().CreateConnection(); ;
                conn.Open();
                System.Data.Common.DbCommand cmd = conn.CreateCommand();
                trans = conn.BeginTransaction();
                cmd.Transaction = trans;
                string sql = "";
                foreach (string piece in sqls.TrimEnd(';').Split(';'))
                {
                    sql = piece.ToString();
                    if (sql.Trim().Length > 1)
                    {
                        cmd.CommandText = sql;
                        cmd.ExecuteNonQuery();
                    }
                }
                trans.Commit();
            }
            catch (Exception e)
            {
                result = e.Message;
                if (trans != null)
                {
                    trans.Rollback();
                }
            }
            finally
            {
                if (conn != null && conn.State == System.Data.ConnectionState.Open)
                {
                    conn.Close();
                }
            }

            return result;
        }
        /// <summary>
        /// 查询并返回一个结果
        /// </summary>
        /// <param name="strSql">执行的SQL语句</param>
        /// <returns>执行结果,一般是Count,MIN,MAX等</returns>
        public static object ExecScalar(string strSql)
        {
            try
            {
                // A SQL NULL and an empty result both become null below, as does an exception, so
                // null alone does not tell the caller whether the query failed; only GetError can.
                object result = DBHelper.ExecuteScalar(strSql);
                if (result != null && result != DBNull.Value)
                    return result;
            }
            catch (Exception e)
            {
                _strError = e.Message;
            }
            return null;
        }
        /// <summary>
        /// 得到字段的显示名称
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        public static System.Data.DataTable GetSchemaTableWithDisplayName(string table)
        {
            try
            {
                // Returns whatever GetSchemaTable2 produces for the table; on an exception the
                // message is recorded and null is returned.
                return DBHelper.GetSchemaTable2(table);
            }
            catch (Exception e)
            {
                _strError = e.Message;
            }
            return null;
        }
        /// <summary>
        /// 执行SQL语句,返回一个DataSet
        /// </summary>
        /// <param name="strSql">要执行的SQL语句</param>
        /// <returns>执行结果,DataSet表示形式</returns>
        public static System.Data.DataSet ExecQuery(string strSql)
        {
            System.Data.DataSet result = null;
            try
            {
                // On an exception result keeps its initial null and the message is recorded, so
                // callers must null-check the DataSet.
                result = DBHelper.ExecuteDataSet(strSql);
            }
            catch (Exception e)
            {
                _strError = e.Message;
            }
            return result;
        }
        #endregion

        #region 执行带事务的存储过程
        /// <summary>
        /// No catch here, so provider exceptions reach the caller. The output parameter is appended
        /// after the inputs: with two inputs the array has three slots and the output sits at index
        /// 2.
        /// </summary>
        public static object RunProcedure(string storedProcName, System.Data.Common.DbParameter[] InParameters, System.Data.Common.DbParameter OutParameter)
        {
            System.Data.Common.DbParameter[] myParameters = new System.Data.Common.DbParameter[InParameters.Length + 1];
            for (int i = 0; i < InParameters.Length; i++)
            {
                myParameters[i] = InParameters[i];
            }
            myParameters[InParameters.Length] = OutParameter;
            // For PostgreSQL every dot becomes an underscore, so "PKG_A.PROC" is called as
            // "PKG_A_PROC"; other database types keep the name unchanged.
            if (DBHelper.DatabaseType == norviNia.Core.Database.norviNiaDatabaseType.PostgreSQL)
            {
                storedProcName = storedProcName.Replace(".", "_");
            }
            // The row count returned here is ignored; the result is read back from the output
            // parameter object after execution.
            DBHelper.ExecuteSPNonQuery(storedProcName, myParameters, true);
            return DBHelper.GetParameterValue(OutParameter);
        }

        #endregion

        #region 执行带事务的存储过程，返回DataSet
        public static DataSet ExecQueryFromSP(string storedProcName, System.Data.Common.DbParameter[] InParameters, System.Data.Common.DbParameter OutParameter)
        {
            // Wraps the single output parameter in a one-element array and uses the multi-output
            // overload.
            return ExecQueryFromSP(storedProcName, InParameters, new System.Data.Common.DbParameter[] { OutParameter });
        }

        public static DataSet ExecQueryFromSP(string storedProcName, System.Data.Common.DbParameter[] InParameters, System.Data.Common.DbParameter[] OutParameters)
        {
            DataSet result = null;
            try
            {
                // Inputs fill the first slots and outputs follow in order; with 2 inputs and 1
                // output, index 2 takes OutParameters[2 - 2], the first output.
                System.Data.Common.DbParameter[] myParameters = new System.Data.Common.DbParameter[InParameters.Length + OutParameters.Length];
                for (int i = 0; i < InParameters.Length; i++)
                {
                    myParameters[i] = InParameters[i];
                }
                for (int i = InParameters.Length; i < myParameters.Length; i++)
                {
                    myParameters[i] = OutParameters[i - InParameters.Length];
                }
                if (DBHelper.DatabaseType == norviNia.Core.Database.norviNiaDatabaseType.PostgreSQL)
                {
                    storedProcName = storedProcName.Replace(".", "_");
                }
                // Output parameter values are not read back here; the caller gets only the
                // DataSet, or null with _strError set on failure.
                result = DBHelper.ExecuteSPDataSet(storedProcName, myParameters, true);
            }
            catch (Exception e)
            {
                _strError = e.Message;
            }
            return result;
        }
        #endregion
        #region 执行无返回值带事务的存储过程
        public static int ExecNoQueryFromSP(string storedProcName, System.Data.Common.DbParameter[] InParameters)
        {
            int rows = 0;
            try
            {
                if (DBHelper.DatabaseType == norviNia.Core.Database.norviNiaDatabaseType.PostgreSQL)
                {
                    storedProcName = storedProcName.Replace(".", "_");
                }
                // Negative counts are clamped to 0 below, so -1 comes back only when an exception
                // was caught.
                rows = DBHelper.ExecuteSPNonQuery(storedProcName, InParameters, true);
                if (rows < 0)
                    rows = 0;
            }
            catch (Exception e)
            {
                _strError = e.Message;
                rows = -1;
            }
            return rows;
        }
        /// <summary>
        /// Returns the same values as ExecNoQueryFromSP: a negative count becomes 0, and on an
        /// exception result keeps its initial -1.
        /// </summary>
        public static int ExecNoQueryWithTransByProc(string storedProcName, System.Data.Common.DbParameter[] InParameters)
        {
            int result = -1;
            try
            {
                if (DBHelper.DatabaseType == norviNia.Core.Database.norviNiaDatabaseType.PostgreSQL)
                {
                    storedProcName = storedProcName.Replace(".", "_");
                }
                result = DBHelper.ExecuteSPNonQuery(storedProcName, InParameters, true);
                if (result < 0)
                    result = 0;
            }
            catch (Exception e)
            {
                _strError = e.Message;
            }
            return result;
        }
        #endregion

        #region 获取表主键
        /// <summary>
        /// 由其他所有调用此方法来获取最新的表主键，包括OID，PersonTypeOID，RoleOID等
        /// </summary>
        /// <param name="aTbName">获取主键的表名称字符串,不是AOTId</param>
        /// <returns>返回一个新的历史长整型</returns>
        public static long GetNewID(string aTbName)
        {
            // The table name goes in as a string input; v_OID is a BigInt output with no initial
            // value that the procedure fills.
            System.Data.Common.DbParameter param_v_ObjectType = DBHelper.CreateParameter("v_ObjectType", norviNia.Core.Database.norviNiaDataType.String, aTbName);
            System.Data.Common.DbParameter param_v_OID = DBHelper.CreateParameter("v_OID", norviNia.Core.Database.norviNiaDataType.BigInt, null, ParameterDirection.Output);
            string proc = "PKG_PUBLIC.GETOBJECTID";
            // Only PostgreSQL gets the underscored procedure name; every other database type calls
            // the dotted name.
            if (DBHelper.DatabaseType == norviNia.Core.Database.norviNiaDatabaseType.PostgreSQL)
            {
                proc = "PKG_PUBLIC_GETOBJECTID";
            }
            // No catch here, so failures propagate. Convert.ToInt64 turns a null object into 0 and
            // throws if the value cannot be converted.
            DBHelper.ExecuteSPNonQuery(proc, new System.Data.Common.DbParameter[] { param_v_ObjectType, param_v_OID }, true);
            return Convert.ToInt64(DBHelper.GetParameterValue(param_v_OID));
        }
        #endregion

        #region
        public static string IsUserUsedInIMSettingsForDel(long userOID)
        {
            try
            {
                System.Data.Common.DbParameter param1 = DBHelper.CreateParameter("v_userOID", norviNia.Core.Database.norviNiaDataType.BigInt, userOID);
                // The output string is given a size of 4000, which limits how much text the
                // procedure can return through it.
                System.Data.Common.DbParameter param2 = DBHelper.CreateParameter("v_bizInfo", norviNia.Core.Database.norviNiaDataType.String, null, ParameterDirection.Output, 4000);
                string proc = "PKG_BIZ_COMMON.IsUserUsedInIMSettings";
                // Unlike the other procedure calls, the dot-to-underscore rewrite applies to every
                // database type except SqlServer.
                if (DBHelper.DatabaseType != norviNia.Core.Database.norviNiaDatabaseType.SqlServer)
                {
                    proc = proc.Replace(".", "_");
                }
                DBHelper.ExecuteSPNonQuery(proc, new System.Data.Common.DbParameter[] { param1, param2 }, true);
                // A null output means the user is not configured as a business message receiver,
                // and null is returned unchanged; otherwise the returned text is placed between
                // line breaks in the message.
                string errMsg = (string)DBHelper.GetParameterValue(param2);
                if (errMsg != null)
                {
                    errMsg = string.Format("该用户在\r\n{0}\r\n被设置为业务消息接收者。", errMsg);
                }
                return errMsg;
            }
            catch (Exception ex)
            {
                // Exceptions return a message prefixed "异常：", so any non-null result, error or
                // real usage, should be treated as a reason not to delete.
                return "异常：" + ex.Message;
            }
        }

        public static string GetUserMobile(long userOID)
        {
            // Non-positive OIDs return null without querying.
            if (userOID <= 0) return null;
            try
            {
                string sql;
                // Only users whose confirmcode is null match; on PostgreSQL an empty confirmcode
                // also counts.
                if (DBHelper.DatabaseType == norviNia.Core.Database.norviNiaDatabaseType.PostgreSQL)
                {
                    sql = "select mobile from eng_user where oid = {0} and (confirmcode is null or confirmcode = '')";
                }
                else
                {
                    sql = "select mobile from eng_user where oid = {0} and confirmcode is null";
                }
                object result = DBHelper.ExecuteScalar(string.Format(sql, userOID));
                // A DBNull result gives "" from ToString, so SQL NULL, a missing row and a
                // whitespace-only mobile all return null.
                if (result == null || result.ToString().Trim() == "")
                {
                    return null;
                }
                else
                {
                    return result.ToString().Trim();
                }
            }
            catch
            {
            }
            return null;
        }

        public static string[] GetUserMobiles(long[] userOIDs)
        {
            // A null array returns null; an empty array returns an empty result without querying.
            if (userOIDs == null) return null;
            string[] result = new string[userOIDs.Length];
            if (userOIDs.Length == 0) return result;
            try
            {
                string oidList = "";
                for (int i = 0; i < userOIDs.Length; i++)
                {
                    result[i] = null;
                    // Builds a comma-separated IN list; for OIDs [5, 9] the loop gives "5,9," and
                    // the trim below gives "5,9".
                    oidList = oidList + userOIDs[i] + ",";
                }
                oidList = oidList.TrimEnd(',');
                string sql;
                if (DBHelper.DatabaseType == norviNia.Core.Database.norviNiaDatabaseType.PostgreSQL)
                {
                    sql = "select oid, mobile from eng_user where oid in ({0}) and (confirmcode is null or confirmcode = '')";
                }
                else
                {
                    sql = "select oid, mobile from eng_user where oid in ({0}) and confirmcode is null";
                }
                // One query fetches all matching users, and the loop below maps them back to input
                // positions, so result[i] always corresponds to userOIDs[i].
                System.Data.DataSet ds = DBHelper.ExecuteDataSet(string.Format(sql, oidList));
                if (ds.Tables[0].Rows.Count > 0)
                {
                    System.Data.DataView dv = ds.Tables[0].DefaultView;
                    for (int i = 0; i < userOIDs.Length; i++)
                    {
                        // Filters the cached rows for each OID in turn; duplicate input OIDs each
                        // get the same mobile, and OIDs with no row or a blank mobile stay null.
                        dv.RowFilter = string.Format("oid = {0}", userOIDs[i]);
                        if (dv.Count > 0 && dv[0][1].ToString().Trim() != "")
                        {
                            // Column index 1 is mobile, the second column in the select list.
                            result[i] = dv[0][1].ToString().Trim();
                        }
                    }
                }
            }
            catch
            {
            }
            return result;
        }
        #endregion

        #region

        public static string IsUserConsigner(long userOID, long userPostOID)
        {
            try
            {
                // Only consignment records with state 0 or 1 match; the left joins keep a record
                // even when a user or post name is missing.
                string sql = string.Format(
                    "select a.useroid as consigneroid, a.userpostoid as consignerpostoid, b.name as consignername, c.name as consignerpostname, a.replaceuseroid as consigneeoid, d.name as consigneename from frm_consignreg a left join eng_user b on a.useroid = b.oid left join eng_actualpost c on a.userpostoid = c.oid left join eng_user d on a.replaceuseroid = d.oid where (a.state = 0 or a.state = 1) and a.useroid = {0} and a.userpostoid = {1}"
                    , userOID, userPostOID);
                System.Data.DataSet ds = DBHelper.ExecuteDataSet(sql);
                if (ds.Tables[0].Rows.Count == 0)
                {
                    return null;
                }
                // Only the first matching record is described, even if several exist.
                System.Data.DataRow dr = ds.Tables[0].Rows[0];
                string consignerName = dr["consignername"].ToString();
                // A missing joined name reads as "" because DBNull.ToString is empty, so the OID
                // is shown instead; the same fallback is used for post and consignee below.
                if (consignerName == "")
                {
                    consignerName = dr["consigneroid"].ToString();
                }
                string consignerPostName = dr["consignerpostname"].ToString();
                if (consignerPostName == "")
                {
                    consignerPostName = dr["consignerpostoid"].ToString();
                }
                string consigneeName = dr["consigneename"].ToString();
                if (consigneeName == "")
                {
                    consigneeName = dr["consigneeoid"].ToString();
                }
                return string.Format("用户【{0}】将岗位【{1}】委托给了【{2}】。", consignerName, consignerPostName, consigneeName);
            }
            catch (Exception ex)
            {
                return "异常：" + ex.Message;
            }
        }
        /// <summary>
        /// Returns null when the user is not a consignee in any state 0 or 1 record, otherwise a
        /// message naming the user and every consigner; exceptions return a message prefixed "异常：".
        /// </summary>
        public static string IsUserConsignee(long userOID)
        {
            try
            {
                string sql = string.Format(
                    "select a.useroid as consigneroid, a.userpostoid as consignerpostoid, b.name as consignername, c.name as consignerpostname, a.replaceuseroid as consigneeoid, d.name as consigneename from frm_consignreg a left join eng_user b on a.useroid = b.oid left join eng_actualpost c on a.userpostoid = c.oid left join eng_user d on a.replaceuseroid = d.oid where (a.state = 0 or a.state = 1) and a.replaceuseroid = {0}"
                    , userOID);
                System.Data.DataSet ds = DBHelper.ExecuteDataSet(sql);
                if (ds.Tables[0].Rows.Count == 0)
                {
                    return null;
                }
                // The consignee name comes from the first row only, since every row shares the
                // same replaceuseroid.
                string consigneeName = ds.Tables[0].Rows[0]["consigneename"].ToString();
                if (consigneeName == "")
                {
                    consigneeName = ds.Tables[0].Rows[0]["consigneeoid"].ToString();
                }
                string consignerName_s = "";
                // Consigner names from all rows are joined with "、"; rows for consigners A and B
                // give "A、B".
                foreach (System.Data.DataRow dr in ds.Tables[0].Rows)
                {
                    string consignerName = dr["consignername"].ToString();
                    if(consignerName == "")
                    {
                        consignerName = dr["consigneroid"].ToString();
                    }
                    if (consignerName_s == "")
                    {
                        consignerName_s = consignerName;
                    }
                    else
                    {
                        consignerName_s = consignerName_s + "、" + consignerName;
                    }
                }
                return string.Format("用户【{0}】正受【{1}】等的委托。", consigneeName, consignerName_s);
            }
            catch (Exception ex)
            {
                return "异常：" + ex.Message;
            }
        }
        public static string IsUserConsignerOrConsignee(long userOID)
        {
            try
            {
                // Matches records where the user is either consigner or consignee, in state 0 or
                // 1.
                string sql = string.Format(
                    "select a.useroid as consigneroid, a.userpostoid as consignerpostoid, b.name as consignername, c.name as consignerpostname, a.replaceuseroid as consigneeoid, d.name as consigneename from frm_consignreg a left join eng_user b on a.useroid = b.oid left join eng_actualpost c on a.userpostoid = c.oid left join eng_user d on a.replaceuseroid = d.oid where (a.state = 0 or a.state = 1) and (a.useroid = {0} or a.replaceuseroid = {0})"
                    , userOID);
                System.Data.DataSet ds = DBHelper.ExecuteDataSet(sql);
                if (ds.Tables[0].Rows.Count == 0)
                {
                    return null;
                }
                string ret = "";
                // Each record adds a "【consigner-consignee】" pair, with names falling back to
                // OIDs; two records give "【A-B】、【C-A】" under a header line.
                foreach (System.Data.DataRow dr in ds.Tables[0].Rows)
                {
                    string consignerName = dr["consignername"].ToString();
                    if (consignerName == "")
                    {
                        consignerName = dr["consigneroid"].ToString();
                    }
                    string consigneeName = dr["consigneename"].ToString();
                    if (consigneeName == "")
                    {
                        consigneeName = dr["consigneeoid"].ToString();
                    }
                    if (ret == "")
                    {
                        ret = string.Format("【{0}-{1}】", consignerName, consigneeName);
                    }
                    else
                    {
                        ret += string.Format("、【{0}-{1}】", consignerName, consigneeName);
                    }
                }
                return string.Format("存在以下委托关系：\r\n{0}", ret);
            }
            catch (Exception ex)
            {
                return "异常：" + ex.Message;
            }
        }
        #endregion
    }
}
