using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web.UI.WebControls;
using norviNia.Web.DataEntity.OracleDb;
using norviNia.Web.OracleDAL;

namespace norviNia.Web.DataEntity.MySqlDb
{
    /// <summary>
    /// Reads the LE tables (db/95_workinfototal.sql) for the work statistics. The values come back as an SQL list that
    /// quotes each value and leads it with a comma (",'a','b'"), to follow a value in an IN list; Replace(1,
    /// DataDirection.RightToLeft) drops the first comma.
    /// </summary>
    public static class DropListItem
    {
        /// <summary>How an entity stands to the entities of a relation</summary>
        public enum RelativeType
        {
            /// <summary>it belongs to them, as a user to the departments he holds a post in</summary>
            Belong
        }

        private static readonly string[] Compares = { "=", "<>", "<", "<=", ">", ">=" };

        /// <summary>The property values of the relations by which entities of the type belong to the listed ones ("'1','2'")</summary>
        public static string LoadTableByRelation(string relationOids, LETable entity, LETable relation, RelativeType type, LinkTable dim)
        {
            LinkTable all = new LinkTable();
            all.Add(new ChildCollection("ENTITYNAME", entity.ToString(), true));
            all.Add(new ChildCollection("RELATIONNAME", relation.ToString(), true));
            all.AddRange(dim ?? new LinkTable());
            return SqlList(Values(all, LETable.LERELATION, "PROPERTYVALUE", "RELATIONOID", ListValues(relationOids)));
        }

        /// <summary>The property values of the entity's relations with entities of the type (a department's with the departments of its tree)</summary>
        public static string LoadTableByRelation(string entityOid, LETable relation, LinkTable dim)
        {
            LinkTable all = new LinkTable();
            all.Add(new ChildCollection("ENTITYID", entityOid, false));
            all.Add(new ChildCollection("RELATIONNAME", relation.ToString(), true));
            all.AddRange(dim ?? new LinkTable());
            return SqlList(Values(all, LETable.LERELATION, "PROPERTYVALUE", null, null));
        }

        /// <summary>The OIDs of the table's rows that meet the conditions</summary>
        public static string LoadTableInfo(LinkTable dim, LETable table)
        {
            return SqlList(Values(dim, table, "OID", null, null));
        }

        /// <summary>The column of the table's rows that meet the conditions: an SQL list, or else the values as they are, comma-separated</summary>
        public static string LoadTableInfo(LinkTable dim, LETable table, string column, bool sqlList)
        {
            List<string> values = Values(dim, table, column, null, null);
            return sqlList ? SqlList(values) : string.Join(",", values);
        }

        /// <summary>
        /// The distinct values of a column among the rows of an LE table that meet the conditions and, when anyColumn is
        /// given, whose anyColumn is one of anyValues. Columns ending in DATE are compared as dates, the others as text.
        /// </summary>
        internal static List<string> Values(LinkTable dim, LETable table, string column, string anyColumn, string[] anyValues)
        {
            List<object> args = new List<object>();
            StringBuilder sql = new StringBuilder("select distinct " + Name(column) + " from ");
            if (table == LETable.LERELATION)
            {
                sql.Append("lerelation where 1 = 1");
            }
            else
            {
                sql.Append("leentity where entityname = :p0");
                args.Add(table.ToString());
            }
            if (anyColumn != null)
            {
                sql.AppendFormat(" and {0}::text = any(:p{1})", Name(anyColumn), args.Count);
                args.Add(anyValues);
            }
            foreach (ChildCollection c in dim ?? new LinkTable())
            {
                string name = Name(c.PropertyName.TrimEnd("0123456789".ToCharArray()));
                bool date = name.EndsWith("DATE", StringComparison.OrdinalIgnoreCase);
                if (!Compares.Contains(c.Compare))
                {
                    throw new ArgumentException("不能比较：" + c.Compare);
                }
                sql.AppendFormat(" and {0}{1} {2} :p{3}", name, date ? "" : "::text", c.Compare, args.Count);
                args.Add(date ? (object)DateTime.Parse(c.PropertyValue) : c.PropertyValue);
            }
            return DbAccess.Query(sql + " order by 1", args.ToArray()).Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToList();
        }

        private static string Name(string name)
        {
            if (!Regex.IsMatch(name, "^[A-Za-z_]+$"))
            {
                throw new ArgumentException("不是列名：" + name);
            }
            return name;
        }

        private static string SqlList(IEnumerable<string> values)
        {
            return string.Concat(values.Select(v => ",'" + v.Replace("'", "''") + "'"));
        }

        /// <summary>The values of an SQL list of quoted values</summary>
        internal static string[] ListValues(string list)
        {
            return list.Split(',').Select(v => v.Trim().Trim('\'')).Where(v => v != "").ToArray();
        }
    }

    /// <summary>The way text of the LE tables is read</summary>
    public sealed class DataDirection
    {
        /// <summary>From its right end towards its left: the text moves left, losing its first characters</summary>
        public static readonly DataDirection RightToLeft = new DataDirection();

        private DataDirection()
        {
        }

        /// <summary>
        /// Binds the grid to the counts of the listed DEPARTMENT rows (DropListItem.LoadTableInfo): for each sub-department
        /// its processes (Total), the hastened ones (ByHanstenSum) and the delayed ones (Delaytime)
        /// </summary>
        public static void StatisticsCounts(GridView grid, string keys)
        {
            grid.DataSource = DbAccess.Query("select deptoid as \"Deptoid\", title as \"DepName\", count(distinct processoid) as \"Total\", " +
                "count(distinct processoid) filter (where ishastened = 1) as \"ByHanstenSum\", " +
                "count(distinct processoid) filter (where isdelay = 1) as \"Delaytime\" from leentity " +
                "where entityname = 'DEPARTMENT' and oid = any(:p0) group by deptoid, title " +
                "order by (select orderid from eng_department where oid = deptoid), deptoid", (object)DropListItem.ListValues(keys));
            grid.DataBind();
        }
    }

    public static class DataDirectionText
    {
        /// <summary>The text moved by count characters in the direction: RightToLeft drops its first count characters</summary>
        public static string Replace(this string text, int count, DataDirection direction)
        {
            return text.Length > count ? text.Substring(count) : "";
        }
    }
}
