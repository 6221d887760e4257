using System;
using System.Data;
using System.Windows.Forms;

namespace norviNia.EForm.Designer
{
    /// <summary>
    /// 数据表设计：数据表的字段与索引
    /// </summary>
    public class TableEditor
    {
        private readonly MainForm _parent;

        public TableEditor() { }

        public TableEditor(MainForm parent)
        {
            _parent = parent;
        }

        /// <summary>
        /// 数据表各字段的结构：BaseTableName、ColumnName、DataType、AllowDBNull、IsLong、ColumnSize
        /// </summary>
        public DataTable GetSchemaTable(string tableName)
        {
            DataTable data = MainForm.IServer.ExecuteDataTable(string.Format("select * from {0} where 1=2", tableName));
            DataTable schema = new DataTable("SchemaTable");
            schema.Columns.Add("BaseTableName", typeof(string));
            schema.Columns.Add("ColumnName", typeof(string));
            schema.Columns.Add("DataType", typeof(Type));
            schema.Columns.Add("AllowDBNull", typeof(bool));
            schema.Columns.Add("IsLong", typeof(bool));
            schema.Columns.Add("ColumnSize", typeof(int));
            foreach (DataColumn col in data.Columns)
            {
                schema.Rows.Add(tableName, col.ColumnName, col.DataType, col.AllowDBNull, col.DataType == typeof(string) && col.MaxLength < 0, col.MaxLength);
            }
            return schema;
        }

        public void tabControl1SelectedIndexChanged() { }
        public void iniData(string tableNameEn, string tableNameCn, string catalogOid) { }
        public void ToolStripMenuItemDelFieldClick() { }
        public void CheckFields(DataGridViewCellEventArgs e, DataGridView dgFieldInfo) { }
        public void ToolStripMenuItemDelUniqueNameClick(DataGridView dgIndexDefined, DataGridView dgIndexName) { }
        public void dvUniqeNameCellEndEdit(DataGridViewCellEventArgs e, DataGridView dgIndexName) { }
        public void dvUniqeNameCellClick(DataGridView dgIndexDefined, DataGridView dgIndexName, DataGridViewCellEventArgs e) { }
        public void ToolStripMenuItemDelUniqueFieldClick(DataGridView dgIndexDefined, DataGridView dgIndexName) { }
        public void dvUniqeFieldCellEndEdit(DataGridViewCellEventArgs e) { }
        public void btnCancelClick() { }
        public void CreateOrEditTable() { }
        public void pictureBoxDelClick() { }
    }
}
