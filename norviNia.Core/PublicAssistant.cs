using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Web;
using norviNia.Core.Database;

namespace norviNia.Core
{
    /// <summary>
    /// Shared lookups of the organisation (departments, posts, users, rights), new object ids, the
    /// operation and exception logs, and date expressions for SQL.
    /// </summary>
    public static partial class PublicAssistant
    {
        /// <summary>the root department</summary>
        public const long RootDeptOID = 5000;

        #region data of departments, posts and users

        public class asDeptPostUserInfo
        {
            public long userOID;
            public string userName = "";
            public long userDeptOID;
            public string userDeptPath = "";
            public long postOID;
            public string postName = "";
            public long postDeptOID;
            public string postDeptPath = "";
        }

        /// <summary>runs sql with the values as parameters @p0, @p1 ... on comm's connection and transaction (a new connection when comm is null)</summary>
        private static DataTable Query(DbCommand comm, string sql, params object[] values)
        {
            if (comm == null)
            {
                DBParameter[] parameters = new DBParameter[values.Length];
                for (int i = 0; i < values.Length; i++)
                {
                    parameters[i] = new DBParameter("p" + i, values[i]);
                }
                return new DatabaseHelper().GetDataTable(sql, parameters);
            }
            using (DbCommand cmd = comm.Connection.CreateCommand())
            {
                cmd.Transaction = comm.Transaction;
                cmd.CommandText = sql;
                for (int i = 0; i < values.Length; i++)
                {
                    DbParameter p = cmd.CreateParameter();
                    p.ParameterName = "p" + i;
                    p.Value = values[i] ?? DBNull.Value;
                    cmd.Parameters.Add(p);
                }
                DataTable dt = new DataTable();
                using (DbDataReader dr = cmd.ExecuteReader())
                {
                    dt.Load(dr);
                }
                return dt;
            }
        }

        private static DataTable DeptTable(DbCommand comm)
        {
            return Query(comm, "select oid, parentoid, shortname, levelno, isgroup, isdeleted, orderid from eng_department");
        }

        /// <summary>
        /// The names of the departments from the top down to deptOID, joined by "\"; the root
        /// department above it only when includeRoot (the root itself is named). "" for an unknown department.
        /// </summary>
        public static string GetDeptPath(long deptOID, bool includeRoot)
        {
            return GetDeptPath(null, deptOID, includeRoot);
        }

        public static string GetDeptPath(DbCommand comm, long deptOID, bool includeRoot)
        {
            return DeptPath(DeptTable(comm), deptOID, includeRoot || deptOID == RootDeptOID);
        }

        private static string DeptPath(DataTable depts, long deptOID, bool includeRoot)
        {
            string path = "";
            List<long> seen = new List<long>();
            long oid = deptOID;
            while (oid > 0 && !seen.Contains(oid))
            {
                seen.Add(oid);
                DataRow[] rows = depts.Select("oid = " + oid);
                if (rows.Length == 0)
                {
                    break;
                }
                long parent = rows[0]["parentoid"] == DBNull.Value ? 0 : Convert.ToInt64(rows[0]["parentoid"]);
                if (oid != RootDeptOID && parent > 0 || includeRoot || oid == deptOID)
                {
                    path = path == "" ? rows[0]["shortname"].ToString() : rows[0]["shortname"] + "\\" + path;
                }
                oid = parent;
            }
            return path;
        }

        /// <summary>
        /// rootDeptOID and the departments under it (columns of eng_department); deleted ones only
        /// with includeDeleted, only department groups with groupsOnly, the name path without the
        /// root department in column "namepath" with withNamePath, ordered by level and order id
        /// with ordered. treeMode is taken as the callers pass it; the whole tree is returned.
        /// </summary>
        public static DataSet GetDeptTreeData(long rootDeptOID, int treeMode, bool includeDeleted, bool withNamePath, bool groupsOnly, bool ordered)
        {
            DataTable depts = DeptTable(null);
            DataTable tree = depts.Clone();
            if (withNamePath)
            {
                tree.Columns.Add("namepath", typeof(string));
            }
            List<long> inTree = new List<long>();
            inTree.Add(rootDeptOID);
            DataView dv = new DataView(depts, "", ordered ? "levelno, orderid, oid" : "", DataViewRowState.CurrentRows);
            bool added = true;
            while (added)
            {
                added = false;
                foreach (DataRowView drv in dv)
                {
                    long oid = Convert.ToInt64(drv["oid"]);
                    if (!inTree.Contains(oid) && drv["parentoid"] != DBNull.Value && inTree.Contains(Convert.ToInt64(drv["parentoid"])))
                    {
                        inTree.Add(oid);
                        added = true;
                    }
                }
            }
            foreach (DataRowView drv in dv)
            {
                long oid = Convert.ToInt64(drv["oid"]);
                if (!inTree.Contains(oid)
                    || !includeDeleted && Convert.ToInt32(drv["isdeleted"]) != 0
                    || groupsOnly && Convert.ToInt32(drv["isgroup"]) == 0)
                {
                    continue;
                }
                DataRow nr = tree.NewRow();
                foreach (DataColumn col in depts.Columns)
                {
                    nr[col.ColumnName] = drv[col.ColumnName];
                }
                if (withNamePath)
                {
                    nr["namepath"] = DeptPath(depts, oid, false);
                }
                tree.Rows.Add(nr);
            }
            DataSet ds = new DataSet();
            ds.Tables.Add(tree);
            return ds;
        }

        /// <summary>{ oid, short name } of the level-2 department (child of the root) that holds deptOID; the root itself gives the root</summary>
        public static object[] GetTopDeptOIDByDeptOID2(long deptOID)
        {
            return TopDept(DeptTable(null), deptOID);
        }

        public static object[] GetTopDeptOIDByPostOID2(long postOID)
        {
            DataTable post = Query(null, "select departmentoid from eng_actualpost where oid = @p0", postOID);
            long deptOID = post.Rows.Count == 0 ? 0 : Convert.ToInt64(post.Rows[0]["departmentoid"]);
            return TopDept(DeptTable(null), deptOID);
        }

        private static object[] TopDept(DataTable depts, long deptOID)
        {
            long oid = deptOID;
            string name = "";
            List<long> seen = new List<long>();
            while (oid > 0 && !seen.Contains(oid))
            {
                seen.Add(oid);
                DataRow[] rows = depts.Select("oid = " + oid);
                if (rows.Length == 0)
                {
                    break;
                }
                name = rows[0]["shortname"].ToString();
                long parent = rows[0]["parentoid"] == DBNull.Value ? 0 : Convert.ToInt64(rows[0]["parentoid"]);
                if (oid == RootDeptOID || parent == RootDeptOID || parent <= 0)
                {
                    return new object[] { oid, name };
                }
                oid = parent;
            }
            return new object[] { deptOID, name };
        }

        /// <summary>the path of the department business catalog (names from the top, joined by "\")</summary>
        public static string GetDeptBizCatalogPath(long deptCatalogOID)
        {
            DataTable cats = Query(null, "select oid, parentoid, name from eng_deptbusinesscatalog");
            string path = "";
            List<long> seen = new List<long>();
            long oid = deptCatalogOID;
            while (oid > 0 && !seen.Contains(oid))
            {
                seen.Add(oid);
                DataRow[] rows = cats.Select("oid = " + oid);
                if (rows.Length == 0)
                {
                    break;
                }
                path = path == "" ? rows[0]["name"].ToString() : rows[0]["name"] + "\\" + path;
                oid = rows[0]["parentoid"] == DBNull.Value ? 0 : Convert.ToInt64(rows[0]["parentoid"]);
            }
            return path;
        }

        public static asDeptPostUserInfo GetDeptPostUserInfo(long userOID, long postOID, bool includeRoot)
        {
            return GetDeptPostUserInfo(null, userOID, postOID, includeRoot);
        }

        /// <summary>the user's name and department, and the post's name and department, with the department paths</summary>
        public static asDeptPostUserInfo GetDeptPostUserInfo(DbCommand comm, long userOID, long postOID, bool includeRoot)
        {
            DataTable depts = DeptTable(comm);
            return DeptPostUserInfo(comm, depts, userOID, postOID, includeRoot);
        }

        private static asDeptPostUserInfo DeptPostUserInfo(DbCommand comm, DataTable depts, long userOID, long postOID, bool includeRoot)
        {
            asDeptPostUserInfo info = new asDeptPostUserInfo();
            info.userOID = userOID;
            info.postOID = postOID;
            DataTable user = Query(comm, "select name, departmentoid from eng_user where oid = @p0", userOID);
            if (user.Rows.Count > 0)
            {
                info.userName = user.Rows[0]["name"].ToString();
                info.userDeptOID = user.Rows[0]["departmentoid"] == DBNull.Value ? 0 : Convert.ToInt64(user.Rows[0]["departmentoid"]);
                info.userDeptPath = DeptPath(depts, info.userDeptOID, includeRoot);
            }
            DataTable post = Query(comm, "select name, departmentoid from eng_actualpost where oid = @p0", postOID);
            if (post.Rows.Count > 0)
            {
                info.postName = post.Rows[0]["name"].ToString();
                info.postDeptOID = post.Rows[0]["departmentoid"] == DBNull.Value ? 0 : Convert.ToInt64(post.Rows[0]["departmentoid"]);
                info.postDeptPath = DeptPath(depts, info.postDeptOID, includeRoot);
            }
            return info;
        }

        /// <summary>GetDeptPostUserInfo for each pair userOIDs[i], postOIDs[i]</summary>
        public static List<asDeptPostUserInfo> GetDeptPostUserInfos(IList<long> userOIDs, IList<long> postOIDs, bool includeRoot)
        {
            DataTable depts = DeptTable(null);
            List<asDeptPostUserInfo> infos = new List<asDeptPostUserInfo>();
            for (int i = 0; i < userOIDs.Count; i++)
            {
                infos.Add(DeptPostUserInfo(null, depts, userOIDs[i], postOIDs != null && i < postOIDs.Count ? postOIDs[i] : 0, includeRoot));
            }
            return infos;
        }

        /// <summary>{ user name, path of the user's department }; null for an unknown user</summary>
        public static string[] GetUserNameAndDeptPath(long userOID, bool includeRoot)
        {
            DataTable user = Query(null, "select name, departmentoid from eng_user where oid = @p0", userOID);
            if (user.Rows.Count == 0)
            {
                return null;
            }
            long deptOID = user.Rows[0]["departmentoid"] == DBNull.Value ? 0 : Convert.ToInt64(user.Rows[0]["departmentoid"]);
            return new string[] { user.Rows[0]["name"].ToString(), GetDeptPath(deptOID, includeRoot) };
        }

        #endregion

        #region folders of attachments

        /// <summary>
        /// The folder of table tableName of the file-store configuration (fsConfigFile: rows with
        /// Path and StartTime) in use at time: the row with the latest StartTime not after time (a
        /// row without StartTime is always in use). A relative Path is taken from the folder of
        /// fsConfigFile.
        /// </summary>
        private static string LocationPath(string fsConfigFile, string tableName, DateTime time)
        {
            DataSet ds = new DataSet();
            ds.ReadXml(fsConfigFile);
            DataTable dt = ds.Tables[tableName];
            if (dt == null || dt.Rows.Count == 0)
            {
                throw new Exception(string.Format("{0} 中没有 {1}。", fsConfigFile, tableName));
            }
            DataRow found = null;
            DateTime foundStart = DateTime.MinValue;
            foreach (DataRow row in dt.Rows)
            {
                DateTime start = DateTime.MinValue;
                if (dt.Columns.Contains("StartTime") && row["StartTime"].ToString().Trim() != "")
                {
                    start = DateTime.Parse(row["StartTime"].ToString());
                }
                if (start <= time && (found == null || start >= foundStart))
                {
                    found = row;
                    foundStart = start;
                }
            }
            if (found == null)
            {
                found = dt.Rows[0];
            }
            string path = found["Path"].ToString().Trim().TrimEnd('\\', '/');
            if (!System.IO.Path.IsPathRooted(path.Replace('\\', '/')))
            {
                path = System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(fsConfigFile)) + "\\" + path;
            }
            return path;
        }

        /// <summary>the folder of the attachments of a process: {attach location}\yyyy\MM\{procOID}</summary>
        public static string GetProcessAttachFilePath(string fsConfigFile, long procOID, DateTime procStartTime)
        {
            return string.Format("{0}\\{1:yyyy}\\{1:MM}\\{2}", LocationPath(fsConfigFile, "AttachLocation", procStartTime), procStartTime, procOID);
        }

        /// <summary>the folder of the attachments of an activity: the process folder\{actOID}</summary>
        public static string GetActivityAttachFilePath(string fsConfigFile, long procOID, long actOID, DateTime procStartTime)
        {
            return string.Format("{0}\\{1}", GetProcessAttachFilePath(fsConfigFile, procOID, procStartTime), actOID);
        }

        /// <summary>the folder of the archived attachments of a process: {archive location}\yyyy\MM\{procOID}</summary>
        public static string GetArchiveAttachFilePath(string fsConfigFile, long procOID, DateTime archiveTime)
        {
            return string.Format("{0}\\{1:yyyy}\\{1:MM}\\{2}", LocationPath(fsConfigFile, "ArchiveLocation", archiveTime), archiveTime, procOID);
        }

        #endregion

        #region rights

        /// <summary>whether one of the user's posts holds the right of that name</summary>
        public static bool IsUserHasRight(long userOID, string rightName)
        {
            return Query(null, "select pr.postoid from eng_userpost up inner join con_postright pr on pr.postoid = up.postoid " +
                "inner join con_right r on r.oid = pr.rightoid inner join eng_actualpost ap on ap.oid = up.postoid and ap.isdeleted = 0 " +
                "where up.useroid = @p0 and r.name = @p1", userOID, rightName).Rows.Count > 0;
        }

        /// <summary>
        /// The departments the user manages: the root department when the user holds
        /// rootRightName, else the departments of the user's posts that hold rightName.
        /// </summary>
        public static DataTable GetRootDeptsThatUserHasRight(long userOID, string rightName, string rootRightName)
        {
            DataTable dt;
            if (!string.IsNullOrEmpty(rootRightName) && IsUserHasRight(userOID, rootRightName))
            {
                dt = Query(null, "select oid, parentoid, shortname, levelno, isgroup, isdeleted, orderid from eng_department where oid = @p0", RootDeptOID);
            }
            else
            {
                dt = Query(null, "select distinct d.oid, d.parentoid, d.shortname, d.levelno, d.isgroup, d.isdeleted, d.orderid " +
                    "from eng_department d inner join eng_actualpost ap on ap.departmentoid = d.oid and ap.isdeleted = 0 " +
                    "inner join eng_userpost up on up.postoid = ap.oid inner join con_postright pr on pr.postoid = ap.oid " +
                    "inner join con_right r on r.oid = pr.rightoid where up.useroid = @p0 and r.name = @p1", userOID, rightName);
            }
            // the callers show each department with its full path
            dt.Columns.Add("deptpath", typeof(string));
            foreach (DataRow dr in dt.Rows)
            {
                dr["deptpath"] = GetDeptPath(Convert.ToInt64(dr["oid"]), true);
            }
            return dt;
        }

        /// <summary>the user's manager post (level above 10) in the root department with the highest level; 0 when none</summary>
        public static long GetUserTopManagerPostInRootDept(long userOID)
        {
            DataTable dt = Query(null, "select t1.oid from eng_actualpost t1 inner join eng_underlyingpost t2 on t1.underlyingpostoid = t2.oid " +
                "and t2.isdeleted = 0 and t2.levelno > 10 inner join eng_userpost t3 on t1.oid = t3.postoid " +
                "where t3.useroid = @p0 and t1.departmentoid = @p1 and t1.isdeleted = 0 order by t2.levelno desc", userOID, RootDeptOID);
            return dt.Rows.Count == 0 ? 0 : Convert.ToInt64(dt.Rows[0]["oid"]);
        }

        #endregion

        #region ids and logs

        /// <summary>a new unique id for objects of objectType (a table name), from the database's id generator</summary>
        public static long NewObjectID(string objectType)
        {
            DatabaseHelper db = new DatabaseHelper();
            DbParameter paramType = db.CreateParameter("v_ObjectType", norviNiaDataType.String, objectType);
            DbParameter paramOID = db.CreateParameter("v_OID", norviNiaDataType.BigInt, null, ParameterDirection.Output);
            string proc = "PKG_PUBLIC.GETOBJECTID";
            if (db.DatabaseType == norviNiaDatabaseType.PostgreSQL)
            {
                proc = "PKG_PUBLIC_GETOBJECTID";
            }
            db.ExecuteSPNonQuery(proc, new DbParameter[] { paramType, paramOID }, true);
            return Convert.ToInt64(db.GetParameterValue(paramOID));
        }

        /// <summary>writes a line of the operation log (CON_OPLOGO): opContent is what was changed (a record's OID, which
        /// data management's log links and marks when the record is deleted), opDes says more</summary>
        public static void NewOperationLog(long userOID, string opModel, string opLocation, string ip, string opObject, string opType,
            string opContent, string opDes, string logType)
        {
            DataTable user = Query(null, "select id, name from eng_user where oid = @p0", userOID);
            Query(null, "insert into con_oplogo(userid, username, useroid, ip, opmodel, oplocation, opobject, optype, opdes, opcontent, logtype, optime) " +
                "values (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11)",
                user.Rows.Count == 0 ? null : user.Rows[0]["id"], user.Rows.Count == 0 ? null : user.Rows[0]["name"], userOID, ip,
                opModel, opLocation, opObject, opType, opDes, opContent, logType, DateTime.Now);
        }

        public static void NewException(Exception ex)
        {
            NewException(ex.GetType().FullName, ex.ToString());
        }

        /// <summary>
        /// writes an error to the exception log (CON_EXCEPTION) with the page, client address and
        /// user of the current request; a failure to write is swallowed, as logging must not raise
        /// </summary>
        public static void NewException(string exType, string message)
        {
            string pageUrl = null;
            string userIP = null;
            long userOID = 0;
            HttpContext ctx = HttpContext.Current;
            if (ctx != null)
            {
                try
                {
                    pageUrl = ctx.Request.RawUrl;
                    userIP = ctx.Request.UserHostAddress;
                }
                catch (HttpException)
                {
                }
                if (ctx.Session != null && ctx.Session["UserOid"] != null)
                {
                    long.TryParse(ctx.Session["UserOid"].ToString(), out userOID);
                }
            }
            NewException(userOID, userIP, pageUrl, exType, message);
        }

        /// <summary>writes an error of the given user, client address and page to the exception log; a failure to write is swallowed</summary>
        public static void NewException(long userOID, string userIP, string pageUrl, string exType, string message)
        {
            try
            {
                Query(null, "insert into con_exception(oid, extype, message, pageurl, userip, useroid, extime) values (@p0, @p1, @p2, @p3, @p4, @p5, @p6)",
                    NewObjectID("CON_EXCEPTION"), exType, message, pageUrl, userIP, userOID, DateTime.Now);
            }
            catch
            {
            }
        }

        #endregion

        #region text

        /// <summary>the SQL expression of a date and time for the database of db</summary>
        public static string GetStringToDateTimeExp(DatabaseHelper db, DateTime dt)
        {
            string s = dt.ToString("yyyy-MM-dd HH:mm:ss");
            if (db.DatabaseType == norviNiaDatabaseType.PostgreSQL)
            {
                return string.Format("to_timestamp('{0}', 'yyyy-mm-dd hh24:mi:ss')", s);
            }
            if (db.DatabaseType == norviNiaDatabaseType.Oracle)
            {
                return string.Format("to_date('{0}', 'yyyy-mm-dd hh24:mi:ss')", s);
            }
            return string.Format("convert(datetime, '{0}', 120)", s);
        }

        public static string GetStringToDateTimeExp(DateTime dt)
        {
            return GetStringToDateTimeExp(new DatabaseHelper(), dt);
        }

        /// <summary>whether html holds what may not be posted: script, event handlers, javascript: urls, frames and objects</summary>
        public static bool ecoHaveNotAllowedHtmlContent(string html)
        {
            if (string.IsNullOrEmpty(html))
            {
                return false;
            }
            return System.Text.RegularExpressions.Regex.IsMatch(html,
                @"<\s*(script|iframe|frame|object|embed|applet)\b|\bon[a-z]+\s*=|javascript\s*:|vbscript\s*:",
                System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        }

        #endregion
    }
}
