using System;
using System.Data;
using System.Data.Common;
using norviNia.Core.Database;

namespace norviNia.Core
{
    public static partial class PublicAssistant
    {
        /// <summary>
        /// The business data catalogs (ENG_BUSINESSCATALOG) from rootOID down (0: all), as a table with oid, parentoid,
        /// name and namepath (the names from the top, joined by "\"); the row rootOID itself only when includeRoot.
        /// </summary>
        public static DataSet GetBizCatalogTreeData(long rootOID, bool includeRoot)
        {
            DataTable tree = ecoGetTreeDataTable("eng_businesscatalog", rootOID);
            tree.Columns["eco_namepath"].ColumnName = "namepath";
            if (rootOID != 0 && !includeRoot && tree.Rows.Count > 0)
            {
                tree.Rows.RemoveAt(0);
            }
            DataSet ds = new DataSet();
            ds.Tables.Add(tree);
            return ds;
        }

        /// <summary>
        /// The condition "column op dt"; when dateOnly the value is a whole day: "=" takes the day's times,
        /// "&lt;&gt;" the times outside it, "&gt;" and "&lt;=" compare with the day's end.
        /// </summary>
        public static string GetColumnDateTimeExp(DatabaseHelper db, string columnName, string op, DateTime dt, bool dateOnly)
        {
            if (!dateOnly)
            {
                return string.Format("{0} {1} {2}", columnName, op, GetStringToDateTimeExp(db, dt));
            }
            string dayStart = GetStringToDateTimeExp(db, dt.Date);
            string nextDay = GetStringToDateTimeExp(db, dt.Date.AddDays(1));
            switch (op)
            {
                case "=":
                    return string.Format("({0} >= {1} and {0} < {2})", columnName, dayStart, nextDay);
                case "<>":
                    return string.Format("({0} < {1} or {0} >= {2})", columnName, dayStart, nextDay);
                case ">":
                    return string.Format("{0} >= {1}", columnName, nextDay);
                case "<=":
                    return string.Format("{0} < {1}", columnName, nextDay);
                default:
                    return string.Format("{0} {1} {2}", columnName, op, dayStart);
            }
        }

        /// <summary>The column schema of tableName (see DatabaseHelper.GetSchemaTable2).</summary>
        public static DataTable GetSchemaTable(string tableName)
        {
            return new DatabaseHelper().GetSchemaTable2(tableName);
        }

        /// <summary>GetDeptUsers on a connection of its own.</summary>
        public static DataSet GetDeptUsers(long deptOID, bool withSubDepts, bool withDels, bool noRootDeptUsers, bool forSelect)
        {
            using (DbConnection conn = new DatabaseHelper().CreateConnection())
            {
                conn.Open();
                using (DbCommand cmd = conn.CreateCommand())
                {
                    DataSet ds = GetDeptUsers(cmd, deptOID, withSubDepts, withDels, noRootDeptUsers, forSelect);
                    if (forSelect)
                    {
                        // a picker's item: the name, and "user OID,name,department OID,department path" as value
                        cmd.CommandText = "select oid, delflag from eng_user";
                        DataTable flags = new DataTable();
                        using (DbDataReader rd = cmd.ExecuteReader())
                        {
                            flags.Load(rd);
                        }
                        DataTable dt = ds.Tables[0];
                        dt.Columns.Add("userdelflag", typeof(string));
                        dt.Columns.Add("_ctrltxt", typeof(string));
                        dt.Columns.Add("_ctrlval", typeof(string));
                        foreach (DataRow row in dt.Rows)
                        {
                            long dept = Convert.ToInt64(row["departmentoid"]);
                            row["userdelflag"] = flags.Select("oid = " + row["useroid"])[0]["delflag"].ToString();
                            row["_ctrltxt"] = row["username"];
                            row["_ctrlval"] = string.Format("{0},{1},{2},{3}", row["useroid"], row["username"], dept, GetDeptPath(cmd, dept, false));
                        }
                    }
                    return ds;
                }
            }
        }
    }
}
