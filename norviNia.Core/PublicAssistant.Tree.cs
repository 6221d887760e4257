using System;
using System.Collections.Generic;
using System.Data;
using norviNia.Core.Database;

namespace norviNia.Core
{
    public static partial class PublicAssistant
    {
        #region trees of tables with OID, PARENTOID and NAME

        /// <summary>
        /// The row rootOID of tableName (rootOID 0: the top rows, whose parentoid is null) and all rows below it,
        /// parents before children, with the column eco_namepath: the names from the top down to the row, joined by "\".
        /// </summary>
        public static DataTable ecoGetTreeDataTable(string tableName, long rootOID)
        {
            DataTable all = new DatabaseHelper().ExecuteDataTable(string.Format("select * from {0}", tableName));
            DataTable tree = all.Clone();
            tree.Columns.Add("eco_namepath", typeof(string));
            Queue<DataRow> queue = new Queue<DataRow>();
            foreach (DataRow row in all.Select(rootOID == 0 ? "parentoid is null" : string.Format("oid = {0}", rootOID)))
            {
                DataRow node = tree.Rows.Add(row.ItemArray);
                node["eco_namepath"] = row["name"].ToString();
                queue.Enqueue(node);
            }
            while (queue.Count > 0)
            {
                DataRow parent = queue.Dequeue();
                foreach (DataRow row in all.Select(string.Format("parentoid = {0}", parent["oid"])))
                {
                    DataRow node = tree.Rows.Add(row.ItemArray);
                    node["eco_namepath"] = parent["eco_namepath"] + "\\" + row["name"];
                    queue.Enqueue(node);
                }
            }
            return tree;
        }

        /// <summary>the names from the top row down to the row oid of tableName, joined by "\"; the top row only when includeRoot</summary>
        public static string ecoGetTreeNamePath(string tableName, long oid, bool includeRoot)
        {
            List<string> names = new List<string>();
            object cur = oid;
            while (cur != null && cur != DBNull.Value)
            {
                DataTable dt = Query(null, string.Format("select name, parentoid from {0} where oid = @p0", tableName), Convert.ToInt64(cur));
                if (dt.Rows.Count == 0)
                {
                    if (names.Count == 0)
                    {
                        throw new Exception(string.Format("{0}中没有OID为{1}的记录。", tableName, oid));
                    }
                    break;
                }
                names.Insert(0, dt.Rows[0]["name"].ToString());
                cur = dt.Rows[0]["parentoid"];
            }
            if (!includeRoot && names.Count > 1)
            {
                names.RemoveAt(0);
            }
            return string.Join("\\", names.ToArray());
        }

        /// <summary>
        /// Renumbers orderColumn (1, 2, ...) of the rows of selSql (ordered as wanted; the row of the table is the one
        /// with the values of selSql's other columns, e.g. its oid, or tablename and columnname). With a filter, the row it
        /// selects first swaps places with the row before it (isUp) or after it. Returns null when done, else the reason why not.
        /// </summary>
        public static string ModifyTableRowOrderID(string tableName, string orderColumn, string selSql, string filter, bool isUp)
        {
            DataTable dt = new DatabaseHelper().ExecuteDataTable(selSql);
            List<DataRow> rows = new List<DataRow>();
            foreach (DataRow row in dt.Rows)
            {
                rows.Add(row);
            }
            if (filter != null)
            {
                DataRow[] sel = dt.Select(filter);
                if (sel.Length == 0)
                {
                    return "未找到要调整顺序的记录。";
                }
                int i = rows.IndexOf(sel[0]);
                int j = isUp ? i - 1 : i + 1;
                if (j < 0 || j >= rows.Count)
                {
                    return isUp ? "已经是第一个了。" : "已经是最后一个了。";
                }
                rows[i] = rows[j];
                rows[j] = sel[0];
            }
            for (int k = 0; k < rows.Count; k++)
            {
                List<object> values = new List<object> { k + 1 };
                List<string> where = new List<string>();
                foreach (DataColumn col in dt.Columns)
                {
                    if (string.Equals(col.ColumnName, orderColumn, StringComparison.OrdinalIgnoreCase)) continue;
                    if (rows[k][col] == DBNull.Value)
                    {
                        where.Add(col.ColumnName + " is null");
                        continue;
                    }
                    where.Add(string.Format("{0} = @p{1}", col.ColumnName, values.Count));
                    values.Add(rows[k][col]);
                }
                Query(null, string.Format("update {0} set {1} = @p0 where {2}", tableName, orderColumn, string.Join(" and ", where.ToArray())), values.ToArray());
            }
            return null;
        }

        #endregion
    }
}
