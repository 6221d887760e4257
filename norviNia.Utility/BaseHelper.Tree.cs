using System;
using System.Data;
using System.Linq;
using System.Web.UI.WebControls;

namespace norviNia.Utility
{
    public partial class BaseHelper
    {
        /// <summary>
        /// Adds the rows of a tree table to a drop-down list, each child after its parent and indented
        /// by its level with branch lines (style 111, the one the callers use). rowFilter/sort select
        /// and order the rows; a row is a child of the row whose keyColumn (valueColumn when null)
        /// equals its parentColumn; the top rows have parentColumn = rootValue (empty/null when
        /// rootValue is null), compared ignoring case when ignoreCase. The item of selectedValue is
        /// selected.
        /// </summary>
        public static void WebBindTreeInDropDownListRecursive(DropDownList ddl, DataTable table, string rowFilter, string sort,
            string keyColumn, string parentColumn, string rootValue, bool ignoreCase, string textColumn, string valueColumn,
            string selectedValue, short treeStyle)
        {
            StringComparison cmp = ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            DataView dv = new DataView(table, rowFilter, sort, DataViewRowState.CurrentRows);
            AddTreeLevel(ddl, dv, keyColumn ?? valueColumn, parentColumn, rootValue, ignoreCase, valueColumn, delegate(DataRowView row)
            {
                string value = row[valueColumn].ToString();
                ListItem li = new ListItem(row[textColumn].ToString(), value);
                li.Selected = selectedValue != null && string.Equals(value, selectedValue, cmp) && ddl.Items.Cast<ListItem>().All(x => !x.Selected);
                return li;
            }, "", 0);
        }

        /// <summary>makes the drop-down item of a row of the tree table (its text is indented after)</summary>
        public delegate ListItem CreateItemForTreeDropDownListDelegate(DataRowView drv);

        /// <summary>
        /// As above, the items made by createItem; a row is a child of the row whose keyColumn (valueColumn when null) equals its
        /// parentColumn
        /// </summary>
        public static void WebBindTreeInDropDownListRecursive(DropDownList ddl, DataTable table, string rowFilter, string sort,
            string keyColumn, string parentColumn, string rootValue, bool ignoreCase, string valueColumn, short treeStyle,
            CreateItemForTreeDropDownListDelegate createItem)
        {
            DataView dv = new DataView(table, rowFilter, sort, DataViewRowState.CurrentRows);
            AddTreeLevel(ddl, dv, keyColumn ?? valueColumn, parentColumn, rootValue, ignoreCase, valueColumn, createItem, "", 0);
        }

        private static void AddTreeLevel(DropDownList ddl, DataView dv, string keyColumn, string parentColumn, string parentValue, bool ignoreCase,
            string valueColumn, CreateItemForTreeDropDownListDelegate createItem, string indent, int depth)
        {
            StringComparison cmp = ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            System.Collections.Generic.List<DataRowView> children = new System.Collections.Generic.List<DataRowView>();
            foreach (DataRowView row in dv)
            {
                string parent = row[parentColumn] == DBNull.Value ? "" : row[parentColumn].ToString();
                if (string.Equals(parent, parentValue ?? "", cmp) && depth < 64)
                {
                    children.Add(row);
                }
            }
            for (int i = 0; i < children.Count; i++)
            {
                bool last = i == children.Count - 1;
                ListItem li = createItem(children[i]);
                li.Text = indent + (last ? "└" : "├") + li.Text;
                ddl.Items.Add(li);
                AddTreeLevel(ddl, dv, keyColumn, parentColumn, children[i][keyColumn].ToString(), ignoreCase, valueColumn, createItem,
                    indent + (last ? "　" : "│"), depth + 1);
            }
        }

        /// <summary>the size of a file in KB, e.g. "12.5KB"</summary>
        public static string FormatFileSizeInKB(string path)
        {
            return string.Format("{0:0.#}KB", new System.IO.FileInfo(path).Length / 1024.0);
        }
    }
}
