using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using norviNia.EForm.Comm;

namespace norviNia.EForm.Designer
{
    /// <summary>
    /// 数据表设计：数据表的字段与唯一索引。列表格 dgFieldInfo 的列为列名、中文名称、类型、长度、小数位、允许空；
    /// 已建的列只改中文名称，新加的列与删去的列在“应用”时改表（表不存在时建表，带业务表的内置字段），
    /// 并同步字段字典 ENG_BIZCOLUMN；唯一索引（dgIndexName 的第二列为库中原名，新建的为空）同样在“应用”时建删
    /// </summary>
    public class TableEditor
    {
        /// <summary>新列可选的类型</summary>
        private static readonly string[] Types = { "varchar", "integer", "bigint", "numeric", "timestamp", "text" };

        /// <summary>业务表的内置字段与主键，与控制台建表相同</summary>
        private const string BuildInFields = "ID varchar(50) not null, PROCESSOID bigint not null, FORMTITLE varchar(255) not null";
        /// <summary>
        /// The primary key spans all three built-in fields, which BuildInFields declares not null.
        /// </summary>
        private const string BuildInKey = "ID, PROCESSOID, FORMTITLE";

        private readonly MainForm _parent;
        private string _tableName, _tableCnName, _catalogOid;
        /// <summary>
        /// True when information_schema lists columns for the table. It decides whether the apply
        /// step creates or alters the table.
        /// </summary>
        private bool _exists;
        /// <summary>
        /// Holds upper-cased names of columns already in the table that were removed from the grid.
        /// They are dropped on apply.
        /// </summary>
        private readonly List<string> _droppedFields = new List<string>();
        private readonly List<string> _droppedIndexes = new List<string>();
        /// <summary>
        /// Snapshot of the column names registered in eng_bizcolumn at load time. It decides update
        /// versus insert on apply.
        /// </summary>
        private readonly List<string> _dictFields = new List<string>();

        public TableEditor() { }

        public TableEditor(MainForm parent)
        {
            _parent = parent;
        }

        /// <summary>
        /// 数据表各字段的结构：BaseTableName、ColumnName、DataType、AllowDBNull、IsLong、ColumnSize、NumericPrecision、NumericScale
        /// （类型取自查询结果的列，可空、长度与精度取自 information_schema）
        /// </summary>
        public DataTable GetSchemaTable(string tableName)
        {
            // "where 1=2" returns no rows, only the result columns and their .NET types.
            DataTable data = MainForm.IServer.ExecuteDataTable(string.Format("select * from {0} where 1=2", tableName));
            // Names are compared upper-cased on both sides, so the case of the given table name
            // does not matter.
            DataTable info = MainForm.IServer.ExecuteDataTable("select upper(column_name), is_nullable, character_maximum_length, numeric_precision, numeric_scale from information_schema.columns where upper(table_name) = " + Quote(tableName.ToUpper()));
            DataTable schema = new DataTable("SchemaTable");
            schema.Columns.Add("BaseTableName", typeof(string));
            schema.Columns.Add("ColumnName", typeof(string));
            schema.Columns.Add("DataType", typeof(Type));
            schema.Columns.Add("AllowDBNull", typeof(bool));
            schema.Columns.Add("IsLong", typeof(bool));
            schema.Columns.Add("ColumnSize", typeof(int));
            schema.Columns.Add("NumericPrecision", typeof(int));
            schema.Columns.Add("NumericScale", typeof(int));
            foreach (DataColumn col in data.Columns)
            {
                // The first column's name comes from the expression upper(column_name), so it is
                // bracketed in the Select filter.
                DataRow[] r = info.Select(string.Format("[{0}] = {1}", info.Columns[0].ColumnName, Quote(col.ColumnName.ToUpper())));
                // A column missing from information_schema counts as nullable, with size -1 and
                // precision and scale 0.
                bool nullable = r.Length == 0 || Text(r[0][1]) == "YES";
                int size = r.Length == 0 || r[0][2] == DBNull.Value ? -1 : Convert.ToInt32(r[0][2]);
                int precision = r.Length == 0 || r[0][3] == DBNull.Value ? 0 : Convert.ToInt32(r[0][3]);
                int scale = r.Length == 0 || r[0][4] == DBNull.Value ? 0 : Convert.ToInt32(r[0][4]);
                // IsLong is true only for string columns with no maximum length; varchar(100),
                // with size 100, gives false.
                schema.Rows.Add(tableName, col.ColumnName, col.DataType, nullable, col.DataType == typeof(string) && size < 0, size, precision, scale);
            }
            return schema;
        }

        private static string Quote(string value)
        {
            // Single quotes are doubled: O'Neil becomes 'O''Neil'. null becomes ''.
            return "'" + (value ?? "").Replace("'", "''") + "'";
        }

        private static string Text(object value)
        {
            // null and DBNull both yield ""; other values are trimmed.
            return value == null ? "" : value.ToString().Trim();
        }

        /// <summary>表格的列（第一次显示时建立）</summary>
        private void InitGrids()
        {
            DataGridView dg = _parent.dgFieldInfo;
            // Columns are added once and kept across tables. Other methods address cells by these
            // positions (0 name … 5 nullable).
            if (dg.Columns.Count == 0)
            {
                dg.Columns.Add("COLUMNNAME", "列名");
                dg.Columns.Add("CNNAME", "中文名称");
                dg.Columns.Add("DATATYPE", "类型");
                dg.Columns.Add("LENGTH", "长度");
                dg.Columns.Add("SCALE", "小数位");
                dg.Columns.Add(new DataGridViewCheckBoxColumn { Name = "NULLABLE", HeaderText = "允许空" });
            }
            if (_parent.dgIndexName.Columns.Count == 0)
            {
                _parent.dgIndexName.Columns.Add("INDEXNAME", "索引名称");
                _parent.dgIndexName.Columns.Add("ORIGINAL", "库中名称");
            }
            if (_parent.dgIndexDefined.Columns.Count == 0)
            {
                _parent.dgIndexDefined.Columns.Add("COLUMNNAME", "列名");
            }
        }

        public void tabControl1SelectedIndexChanged()
        {
            InitGrids();
        }

        /// <summary>
        /// 打开数据表：库中已有的列（只读，中文名称取字段字典），表还没建时为字典中登记的列；已有的唯一索引
        /// </summary>
        public void iniData(string tableNameEn, string tableNameCn, string catalogOid)
        {
            // The name is trimmed and upper-cased because every lookup compares upper(...) against
            // it.
            _tableName = tableNameEn.Trim().ToUpper();
            _tableCnName = tableNameCn;
            _catalogOid = catalogOid;
            _droppedFields.Clear();
            _droppedIndexes.Clear();
            InitGrids();
            _parent.txtTableNameEng.Text = _tableName;
            _parent.txtTableNameCn.Text = tableNameCn;
            _parent.tbSQL.Text = "";

            Dictionary<string, string> cnNames = new Dictionary<string, string>();
            foreach (DataRow r in MainForm.IServer.ExecuteDataTable("select columnname, cnname from eng_bizcolumn where upper(tablename) = " + Quote(_tableName) + " order by orderid").Rows)
            {
                // If the dictionary lists a column twice, the later row's Chinese name wins.
                cnNames[Text(r[0]).ToUpper()] = Text(r[1]);
            }
            _dictFields.Clear();
            _dictFields.AddRange(cnNames.Keys);
            DataTable cols = MainForm.IServer.ExecuteDataTable("select column_name, data_type, character_maximum_length, numeric_precision, numeric_scale, is_nullable from information_schema.columns where upper(table_name) = " + Quote(_tableName) + " order by ordinal_position");
            // A table with no columns in information_schema is treated as not yet built.
            _exists = cols.Rows.Count > 0;

            DataGridView dg = _parent.dgFieldInfo;
            dg.Rows.Clear();
            if (_exists)
            {
                foreach (DataRow r in cols.Rows)
                {
                    string name = Text(r["column_name"]).ToUpper();
                    string type = Text(r["data_type"]);
                    // For numeric columns the length column shows precision and the scale column
                    // shows scale. For other types the length column shows the character maximum
                    // length, which is empty for non-character types.
                    string length = type == "numeric" ? Text(r["numeric_precision"]) : Text(r["character_maximum_length"]);
                    string cn;
                    cnNames.TryGetValue(name, out cn);
                    int i = dg.Rows.Add(name, cn, type, length, type == "numeric" ? Text(r["numeric_scale"]) : "", Text(r["is_nullable"]) == "YES");
                    // A non-null Tag marks a column that already exists. CheckFields skips it,
                    // BuildSql never adds it, and deleting it queues a drop.
                    dg.Rows[i].Tag = name;
                    // Only the Chinese name, cell 1, stays editable on existing columns.
                    foreach (int c in new[] { 0, 2, 3, 4, 5 }) dg.Rows[i].Cells[c].ReadOnly = true;
                }
            }
            else
            {
                foreach (KeyValuePair<string, string> col in cnNames)
                {
                    // For a table not yet built, each registered column is proposed as nullable
                    // varchar(100) with no Tag, so it is created on apply.
                    dg.Rows.Add(col.Key, col.Value, "varchar", "100", "", true);
                }
            }

            _parent.dgIndexName.Rows.Clear();
            _parent.dgIndexDefined.Rows.Clear();
            // Only UNIQUE constraints are read. Ordering by name and position keeps each
            // constraint's columns together and in key order.
            DataTable idx = MainForm.IServer.ExecuteDataTable("select tc.constraint_name, kcu.column_name from information_schema.table_constraints tc join information_schema.key_column_usage kcu on kcu.constraint_name = tc.constraint_name and kcu.table_name = tc.table_name where tc.constraint_type = 'UNIQUE' and upper(tc.table_name) = " + Quote(_tableName) + " order by tc.constraint_name, kcu.ordinal_position");
            foreach (DataRow r in idx.Rows)
            {
                string name = Text(r[0]).ToUpper();
                DataGridViewRow row = null;
                foreach (DataGridViewRow x in _parent.dgIndexName.Rows)
                {
                    // Cell 1 holds the database name, so rows for one constraint collect into a
                    // single grid row.
                    if (Text(x.Cells[1].Value) == name) row = x;
                }
                if (row == null)
                {
                    // Both cells hold the name. A non-empty cell 1 marks an existing index, which
                    // is read-only and never re-created.
                    row = _parent.dgIndexName.Rows[_parent.dgIndexName.Rows.Add(name, name)];
                    row.Tag = new List<string>();
                    row.ReadOnly = true;
                }
                ((List<string>)row.Tag).Add(Text(r[1]).ToUpper());
            }
        }

        /// <summary>编辑完一行列定义后检查：列名为字母开头的字母、数字、下划线且不重复，类型为可选的类型，缺省的长度</summary>
        public void CheckFields(DataGridViewCellEventArgs e, DataGridView dgFieldInfo)
        {
            DataGridViewRow row = dgFieldInfo.Rows[e.RowIndex];
            // Existing columns and the new-row placeholder are not checked.
            if (row.IsNewRow || row.Tag != null) return;
            string name = Text(row.Cells[0].Value).ToUpper();
            if (e.ColumnIndex == 0 && name != "")
            {
                // Checked after upper-casing: "1abc" and "a-b" are rejected, while "a_1" becomes
                // "A_1".
                if (!Regex.IsMatch(name, "^[A-Z][A-Z0-9_]*$"))
                {
                    Common.MessageShow("列名只能由字母、数字和下划线组成，并以字母开头。");
                    row.Cells[0].Value = "";
                    return;
                }
                // Duplicates are found case-insensitively against every other row, existing
                // columns included.
                foreach (DataGridViewRow other in dgFieldInfo.Rows)
                {
                    if (other.Index != row.Index && Text(other.Cells[0].Value).ToUpper() == name)
                    {
                        Common.MessageShow("列名【" + name + "】重复。");
                        row.Cells[0].Value = "";
                        return;
                    }
                }
                row.Cells[0].Value = name;
            }
            string type = Text(row.Cells[2].Value).ToLower();
            // A blank type silently becomes varchar; an unknown type shows the message first.
            if (type == "")
            {
                type = "varchar";
            }
            if (Array.IndexOf(Types, type) < 0)
            {
                Common.MessageShow("类型只能是 " + string.Join("、", Types) + "。");
                type = "varchar";
            }
            row.Cells[2].Value = type;
            int n;
            // Only parseability is checked. Defaults are varchar 100 and numeric 18,2. Other types
            // lose their length, and every type except numeric loses its scale.
            if (type == "varchar" && !int.TryParse(Text(row.Cells[3].Value), out n)) row.Cells[3].Value = "100";
            if (type == "numeric" && !int.TryParse(Text(row.Cells[3].Value), out n)) row.Cells[3].Value = "18";
            if (type == "numeric" && !int.TryParse(Text(row.Cells[4].Value), out n)) row.Cells[4].Value = "2";
            if (type != "varchar" && type != "numeric") row.Cells[3].Value = "";
            if (type != "numeric") row.Cells[4].Value = "";
        }

        /// <summary>删去选中的列；库中已有的列在“应用”时从表中删去</summary>
        public void ToolStripMenuItemDelFieldClick()
        {
            foreach (DataGridViewRow row in _parent.dgFieldInfo.SelectedRows)
            {
                if (row.IsNewRow) continue;
                // Only rows loaded from the table are queued for drop; new rows simply vanish.
                if (row.Tag != null) _droppedFields.Add((string)row.Tag);
                _parent.dgFieldInfo.Rows.Remove(row);
            }
        }

        public void pictureBoxDelClick()
        {
            ToolStripMenuItemDelFieldClick();
        }

        /// <summary>删去选中的唯一索引；库中已有的在“应用”时删去</summary>
        public void ToolStripMenuItemDelUniqueNameClick(DataGridView dgIndexDefined, DataGridView dgIndexName)
        {
            foreach (DataGridViewRow row in dgIndexName.SelectedRows)
            {
                if (row.IsNewRow) continue;
                // Only indexes that exist in the database (cell 1 set) are queued for drop.
                if (Text(row.Cells[1].Value) != "") _droppedIndexes.Add(Text(row.Cells[1].Value));
                dgIndexName.Rows.Remove(row);
            }
            // Cleared because the index whose columns were shown may have been removed.
            dgIndexDefined.Rows.Clear();
        }

        /// <summary>索引名称：字母开头的字母、数字、下划线</summary>
        public void dvUniqeNameCellEndEdit(DataGridViewCellEventArgs e, DataGridView dgIndexName)
        {
            DataGridViewRow row = dgIndexName.Rows[e.RowIndex];
            string name = Text(row.Cells[0].Value).ToUpper();
            if (name != "" && !Regex.IsMatch(name, "^[A-Z][A-Z0-9_]*$"))
            {
                Common.MessageShow("索引名称只能由字母、数字和下划线组成，并以字母开头。");
                name = "";
            }
            row.Cells[0].Value = name;
            // Gives a new index an empty column list for the column grid to fill.
            if (row.Tag == null) row.Tag = new List<string>();
        }

        /// <summary>进入一个索引行时列出它的列；库中已有的索引只读</summary>
        public void dvUniqeNameCellClick(DataGridView dgIndexDefined, DataGridView dgIndexName, DataGridViewCellEventArgs e)
        {
            dgIndexDefined.Rows.Clear();
            if (e.RowIndex < 0 || e.RowIndex >= dgIndexName.Rows.Count) return;
            DataGridViewRow index = dgIndexName.Rows[e.RowIndex];
            if (index.Tag == null) index.Tag = new List<string>();
            bool existing = Text(index.Cells[1].Value) != "";
            // An existing index shows its columns read-only with no new-row line; a new index is
            // editable.
            dgIndexDefined.AllowUserToAddRows = !existing;
            foreach (string col in (List<string>)index.Tag)
            {
                dgIndexDefined.Rows[dgIndexDefined.Rows.Add(col)].ReadOnly = existing;
            }
        }

        private List<string> CurrentIndexColumns()
        {
            DataGridViewRow index = _parent.dgIndexName.CurrentRow;
            // Returns null for an existing index, so its stored columns never change.
            if (index == null || Text(index.Cells[1].Value) != "") return null;
            if (index.Tag == null) index.Tag = new List<string>();
            return (List<string>)index.Tag;
        }

        private void StoreIndexColumns(DataGridView dgIndexDefined)
        {
            List<string> cols = CurrentIndexColumns();
            if (cols == null) return;
            // The list is rebuilt from the grid each time; blank rows are left out.
            cols.Clear();
            foreach (DataGridViewRow row in dgIndexDefined.Rows)
            {
                if (!row.IsNewRow && Text(row.Cells[0].Value) != "") cols.Add(Text(row.Cells[0].Value));
            }
        }

        /// <summary>删去索引中选中的列</summary>
        public void ToolStripMenuItemDelUniqueFieldClick(DataGridView dgIndexDefined, DataGridView dgIndexName)
        {
            foreach (DataGridViewRow row in dgIndexDefined.SelectedRows)
            {
                // Read-only rows, which belong to an existing index, are kept.
                if (!row.IsNewRow && !row.ReadOnly) dgIndexDefined.Rows.Remove(row);
            }
            StoreIndexColumns(dgIndexDefined);
        }

        /// <summary>索引的列须是表的列</summary>
        public void dvUniqeFieldCellEndEdit(DataGridViewCellEventArgs e)
        {
            DataGridView dg = _parent.dgIndexDefined;
            DataGridViewCell cell = dg.Rows[e.RowIndex].Cells[e.ColumnIndex];
            string name = Text(cell.Value).ToUpper();
            bool found = false;
            foreach (DataGridViewRow row in _parent.dgFieldInfo.Rows)
            {
                // Matched case-insensitively against the grid, so new unsaved columns count too.
                if (!row.IsNewRow && Text(row.Cells[0].Value).ToUpper() == name) found = true;
            }
            if (name != "" && !found)
            {
                Common.MessageShow("数据表中没有列【" + name + "】。");
                name = "";
            }
            cell.Value = name;
            StoreIndexColumns(dg);
        }

        /// <summary>放弃修改，重新读入数据表</summary>
        public void btnCancelClick()
        {
            // Reloading also empties the drop lists and discards unsaved rows.
            if (_tableName != null) iniData(_tableName, _tableCnName, _catalogOid);
        }

        /// <summary>新列、删去的列与索引的 SQL</summary>
        private List<string> BuildSql()
        {
            List<string> sqls = new List<string>();
            List<string> newCols = new List<string>();
            // Counts every row except the placeholder, blank names included. Thus the third grid
            // row gets orderid 3 even if the second row is blank.
            int order = 0;
            foreach (DataGridViewRow row in _parent.dgFieldInfo.Rows)
            {
                if (row.IsNewRow) continue;
                order++;
                string name = Text(row.Cells[0].Value).ToUpper();
                string cn = Text(row.Cells[1].Value);
                // Rows with a blank name are neither created nor registered.
                if (name == "") continue;
                if (row.Tag == null)
                {
                    string type = Text(row.Cells[2].Value).ToLower();
                    // For example, varchar with length 50 gives varchar(50), and numeric 18 and 2
                    // gives numeric(18, 2).
                    if (type == "varchar") type += "(" + Text(row.Cells[3].Value) + ")";
                    if (type == "numeric") type += "(" + Text(row.Cells[3].Value) + ", " + Text(row.Cells[4].Value) + ")";
                    // not null is added only when the checkbox holds false; an untouched cell
                    // (null) leaves the column nullable.
                    string def = name + " " + type + (row.Cells[5].Value is bool && !(bool)row.Cells[5].Value ? " not null" : "");
                    if (_exists) sqls.Add(string.Format("alter table {0} add {1}", _tableName, def));
                    else newCols.Add(def);
                }
                // Registered columns are updated, which also saves edited Chinese names and
                // renumbers orderid. Other columns are inserted, except ID, PROCESSOID, FORMTITLE
                // and OID.
                if (_dictFields.Contains(name))
                {
                    // An empty Chinese name falls back to the column name.
                    sqls.Add(string.Format("update eng_bizcolumn set cnname = {2}, orderid = {3} where upper(tablename) = {0} and upper(columnname) = {1}", Quote(_tableName), Quote(name), Quote(cn == "" ? name : cn), order));
                }
                else if (Array.IndexOf(new[] { "ID", "PROCESSOID", "FORMTITLE", "OID" }, name) < 0)
                {
                    sqls.Add(string.Format("insert into eng_bizcolumn (tablename, columnname, cnname, orderid) values ({0}, {1}, {2}, {3})", Quote(_tableName), Quote(name), Quote(cn == "" ? name : cn), order));
                }
            }
            if (!_exists)
            {
                newCols.Insert(0, BuildInFields);
                // Placed first so the dictionary and index statements run after the table exists.
                // The built-in fields lead the column list, and the key is named PK_ plus the
                // table name.
                sqls.Insert(0, string.Format("create table {0} ({1}, constraint PK_{0} primary key ({2}))", _tableName, string.Join(", ", newCols.ToArray()), BuildInKey));
            }
            foreach (string col in _droppedFields)
            {
                // The column is dropped first, then its dictionary row.
                sqls.Add(string.Format("alter table {0} drop column {1}", _tableName, col));
                sqls.Add(string.Format("delete from eng_bizcolumn where upper(tablename) = {0} and upper(columnname) = {1}", Quote(_tableName), Quote(col)));
            }
            foreach (string index in _droppedIndexes)
            {
                // Drops come before the new constraints, so an index dropped and re-added under
                // the same name in one apply does not clash.
                sqls.Add(string.Format("alter table {0} drop constraint {1}", _tableName, index));
            }
            foreach (DataGridViewRow row in _parent.dgIndexName.Rows)
            {
                List<string> cols = row.Tag as List<string>;
                // Skips the placeholder, existing indexes, and indexes without a name or columns.
                if (row.IsNewRow || Text(row.Cells[1].Value) != "" || Text(row.Cells[0].Value) == "" || cols == null || cols.Count == 0) continue;
                sqls.Add(string.Format("alter table {0} add constraint {1} unique ({2})", _tableName, Text(row.Cells[0].Value), string.Join(", ", cols.ToArray())));
            }
            return sqls;
        }

        /// <summary>“应用”：建表或改表、同步字段字典，SQL 显示在 SQL 文本中；出错时显示错误并停在出错的语句</summary>
        public void CreateOrEditTable()
        {
            if (_tableName == null) return;
            List<string> sqls = BuildSql();
            // Shown before running, so the whole batch is visible even when a statement fails.
            _parent.tbSQL.Text = string.Join(";\r\n", sqls.ToArray());
            try
            {
                // An exception stops the loop, so the statements after the failing one are not
                // run.
                foreach (string sql in sqls)
                {
                    MainForm.IServer.ExecuteNonQuery(sql);
                }
                // Login must parse as a long; otherwise the catch shows the error and the reload
                // below is skipped.
                MainForm.IServer.WriteOperatorLog("表单设计器", _tableName, _exists ? "修改数据表" : "创建数据表", "", _tableCnName, long.Parse(_parent.Login), "");
            }
            catch (Exception ex)
            {
                Common.MessageShow(ex.Message);
                // Without a reload the grid keeps the user's edits.
                return;
            }
            // iniData clears tbSQL, so the executed SQL is saved and put back.
            string shown = _parent.tbSQL.Text;
            iniData(_tableName, _tableCnName, _catalogOid);
            _parent.tbSQL.Text = shown;
            Common.MessageShow("数据表【" + _tableName + "】已保存。");
        }
    }
}
