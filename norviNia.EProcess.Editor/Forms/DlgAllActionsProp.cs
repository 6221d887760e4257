/*
 * A batch-settings dialog that edits one table of forms and also lets the user pick at most one
 * action. The table holds forms with add, edit and delete flags and a custom tag, shown through a
 * grid. On Load the grid columns and table columns are built, then the checked list is filled from
 * ActionList. Rows are added through DlgXBizForm, tags are picked through DlgPublicSign, and rows
 * are removed from the grid's delete button. After an OK close, the caller reads DtForm, the three
 * checkbox flags and SelsetActionID. ActionList must be assigned before the dialog loads, and any
 * table given through DtForm must not already contain the columns that Load adds.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using norviNia.EProcess.Editor.Common;
using CsListItem = norviNia.EProcess.Core.Common.CsListItem;

namespace norviNia.EProcess.Editor.Forms
{
    public partial class DlgAllActionsProp : Form
    {
        /// <summary>
        /// The grid's data source, one row per chosen form; it starts with no columns until
        /// ConstructXFromDg adds them, and the DtForm property hands out this same instance, so
        /// grid edits are visible to the caller directly.
        /// </summary>
        private DataTable dtForm = new DataTable("XForms");

        public DlgAllActionsProp()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 构建Form表格数据源
        /// </summary>
        private void ConstructXFromDg()
        {

            // Clearing the columns and turning off auto-generation makes the grid show exactly
            // these nine columns; the handlers address cells by fixed index (5 ORDERID, 6
            // CustomTag, 7 tag button, 8 delete), so changing the order here breaks them.
            dgXForm.Columns.Clear();
            dgXForm.AutoGenerateColumns = false;

            DataGridViewColumn oidColumn = new DataGridViewTextBoxColumn();
            oidColumn.HeaderText = "OID";
            oidColumn.Width = 50;
            oidColumn.Name = "OID";
            oidColumn.DisplayIndex = 0;
            oidColumn.DataPropertyName = "OID";
            oidColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            oidColumn.ReadOnly = true;
            // Inserting at Columns.Count appends, so each column's index equals its insertion
            // order.
            dgXForm.Columns.Insert(dgXForm.Columns.Count, oidColumn);


            DataGridViewColumn nameColumn = new DataGridViewTextBoxColumn();
            nameColumn.HeaderText = "表单名称";
            nameColumn.Width = 200;
            nameColumn.Name = "XFormName";
            nameColumn.DisplayIndex = 1;
            nameColumn.DataPropertyName = "XFormName";
            nameColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            nameColumn.ReadOnly = true;
            dgXForm.Columns.Insert(dgXForm.Columns.Count, nameColumn);

            // The three permission columns are editable checkboxes bound to Boolean table columns,
            // so ticking a box writes straight into the row.
            DataGridViewColumn CanAddColumn = new DataGridViewCheckBoxColumn();
            CanAddColumn.HeaderText = "允许添加数据";
            CanAddColumn.Width = 90;
            CanAddColumn.Name = "CanAdd";
            CanAddColumn.DisplayIndex = 2;
            CanAddColumn.DataPropertyName = "CanAdd";
            CanAddColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            CanAddColumn.ReadOnly = false;
            dgXForm.Columns.Insert(dgXForm.Columns.Count, CanAddColumn);

            DataGridViewColumn CanEditColumn = new DataGridViewCheckBoxColumn();
            CanEditColumn.HeaderText = "允许修改数据";
            CanEditColumn.Width = 90;
            CanEditColumn.Name = "CanEdit";
            CanEditColumn.DisplayIndex = 3;
            CanEditColumn.DataPropertyName = "CanEdit";
            CanEditColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            CanEditColumn.ReadOnly = false;
            dgXForm.Columns.Insert(dgXForm.Columns.Count, CanEditColumn);

            DataGridViewColumn CanDeleteColumn = new DataGridViewCheckBoxColumn();
            CanDeleteColumn.HeaderText = "允许删除数据";
            CanDeleteColumn.Width = 90;
            CanDeleteColumn.Name = "CanDelete";
            CanDeleteColumn.DisplayIndex = 4;
            CanDeleteColumn.DataPropertyName = "CanDelete";
            CanDeleteColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            CanDeleteColumn.ReadOnly = false;
            dgXForm.Columns.Insert(dgXForm.Columns.Count, CanDeleteColumn);


            // ORDERID is left editable and is bound to an Int32 column, so non-numeric input
            // raises DataError, which dgXForm_DataError handles by its index 5.
            DataGridViewColumn ORDERIDColumn = new DataGridViewTextBoxColumn();
            ORDERIDColumn.Width = 40;
            ORDERIDColumn.HeaderText = "排序";
            ORDERIDColumn.Name = "ORDERID";
            ORDERIDColumn.DisplayIndex = 5;
            ORDERIDColumn.DataPropertyName = "ORDERID";
            ORDERIDColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgXForm.Columns.Insert(dgXForm.Columns.Count, ORDERIDColumn);

            DataGridViewColumn CustomTagColumn = new DataGridViewTextBoxColumn();
            CustomTagColumn.HeaderText = "自定义标识";
            CustomTagColumn.Name = "CustomTag";
            CustomTagColumn.Width = 120;
            CustomTagColumn.DisplayIndex = 6;
            CustomTagColumn.DataPropertyName = "CustomTag";
            CustomTagColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            CustomTagColumn.ReadOnly = false;
            dgXForm.Columns.Insert(dgXForm.Columns.Count, CustomTagColumn);


            // The button columns have no DataPropertyName, so they are unbound;
            // UseColumnTextForButtonValue shows the column Text in every cell.
            DataGridViewButtonColumn CYBSEditColumn = new DataGridViewButtonColumn();
            CYBSEditColumn.HeaderText = "";
            CYBSEditColumn.Text = "常用标识";
            CYBSEditColumn.Name = "CYBS";
            CYBSEditColumn.UseColumnTextForButtonValue = true;
            CYBSEditColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            CYBSEditColumn.FlatStyle = FlatStyle.Standard;
            CYBSEditColumn.CellTemplate.Style.BackColor = Color.Honeydew;
            CYBSEditColumn.DisplayIndex = 7;
            dgXForm.Columns.Insert(dgXForm.Columns.Count, CYBSEditColumn);

            DataGridViewButtonColumn DELColumn = new DataGridViewButtonColumn();
            DELColumn.HeaderText = "";
            DELColumn.Text = "删除";
            DELColumn.Width = 30;
            DELColumn.Name = "DEL";
            DELColumn.UseColumnTextForButtonValue = true;
            DELColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            DELColumn.FlatStyle = FlatStyle.Standard;
            DELColumn.CellTemplate.Style.BackColor = Color.Honeydew;
            DELColumn.DisplayIndex = 8;
            dgXForm.Columns.Insert(dgXForm.Columns.Count, DELColumn);


            // The handlers are attached here together with the columns, which is why they are not
            // wired in the designer file.
            dgXForm.CellContentClick += new DataGridViewCellEventHandler(dgXForm_CellContentClick);
            dgXForm.DataError += new DataGridViewDataErrorEventHandler(dgXForm_DataError);

            // The table also carries Domainnames and FormTName, which have no grid column; they
            // pass through to the caller, and FormTName drives duplicate checks and OID numbering
            // in butAddForm_Click.
            DataColumn oidDataColumn = new DataColumn("OID", typeof(System.Int64));
            dtForm.Columns.Add(oidDataColumn);

            DataColumn nameDataColumn = new DataColumn("XFormName", typeof(System.String));
            dtForm.Columns.Add(nameDataColumn);

            DataColumn CanAddDataColumn = new DataColumn("CanAdd", typeof(System.Boolean));
            dtForm.Columns.Add(CanAddDataColumn);

            DataColumn CanEditDataColumn = new DataColumn("CanEdit", typeof(System.Boolean));
            dtForm.Columns.Add(CanEditDataColumn);

            DataColumn CanDeleteDataColumn = new DataColumn("CanDelete", typeof(System.Boolean));
            dtForm.Columns.Add(CanDeleteDataColumn);

            DataColumn CustomTagDataColumn = new DataColumn("CustomTag", typeof(System.String));
            dtForm.Columns.Add(CustomTagDataColumn);

            DataColumn DomainnamesDataColumn = new DataColumn("Domainnames", typeof(System.String));
            dtForm.Columns.Add(DomainnamesDataColumn);

            DataColumn FormTNameDataColumn = new DataColumn("FormTName", typeof(System.String));
            dtForm.Columns.Add(FormTNameDataColumn);

            DataColumn ORDERIDDataColumn = new DataColumn("ORDERID", typeof(System.Int32));
            dtForm.Columns.Add(ORDERIDDataColumn);

            // Binding happens only after both column sets exist, so every DataPropertyName finds
            // its table column.
            XFormDataBind();
        }

        private void dgXForm_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

            // Column 5 is ORDERID: bad input there shows a message and suppresses the exception,
            // leaving the cell in edit; errors in any other column are rethrown.
            if (e.ColumnIndex == 5)
            {
                e.ThrowException = false;
                System.Windows.Forms.MessageBox.Show("请在排序列输入一个有效的数值数据。","流程编辑器提示");
                return;
            }

            e.ThrowException = true;
        }


        /// <summary>
        /// 绑定数据源
        /// </summary>
        private void XFormDataBind()
        {
            // Reassigning the data source is used after each change to refresh the grid.
            dgXForm.DataSource = dtForm;
        }

        private void dgXForm_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // RowIndex -1 is the header row; only clicks on button cells in data rows are
                // handled.
                if (dgXForm.Columns[e.ColumnIndex] is DataGridViewButtonColumn && e.RowIndex != -1)
                {
                    if (e.ColumnIndex == 7)
                    {
                        int id = e.RowIndex;

                        // Cells[6] is CustomTag; rows added by butAddForm_Click start with an
                        // empty string, which is passed to the picker as the current tag.
                        String customTag = dgXForm.Rows[id].Cells[6].Value.ToString();
                        norviNia.EProcess.Core.Forms.DlgPublicSign editor = new norviNia.EProcess.Core.Forms.DlgPublicSign(norviNia.EProcess.Core.ProcessItemInfo.ActFormCustomTags, customTag);
                        if (editor.ShowDialog() == DialogResult.OK)
                        {
                            // The picked CommonSign is written back through the grid cell, so it
                            // lands in the bound row.
                            dgXForm.Rows[id].Cells[6].Value = editor.CommonSign;
                            XFormDataBind();
                        }
                        return;
                    }
                    else if (e.ColumnIndex == 8)
                    {
                        int id = e.RowIndex;
                        String name = dgXForm.Rows[id].Cells[1].Value.ToString();
                        if (System.Windows.Forms.MessageBox.Show("确认删除表单：" + name + "？", "流程编辑器提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            // The grid row index is used as the table row index; this relies on
                            // the grid listing rows in table order, which holds because every
                            // column is NotSortable.
                            dtForm.Rows.RemoveAt(id);
                        }

                        

                        XFormDataBind();
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from the cell handling, such as a null cell value, is shown as a
                // message instead of propagating.
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }


        private void butAddForm_Click(object sender, EventArgs e)
        {
            DlgXBizForm dlg = new DlgXBizForm();
            if (dlg != null)
                if (dlg.ShowDialog() == DialogResult.OK)
                {

                    String formName = dlg.FormName;

                    long id = dlg.Oid;

                    String domainnames = dlg.Domainnames;

                    string templateFormName = dlg.FormTName;

                    // The loop both checks for duplicates and renumbers forms that have a template
                    // name. Plain forms are matched by OID; template forms are matched by
                    // FormTName ignoring case. Every row with a non-empty FormTName gets OID 1, 2,
                    // ... in table order. For example, with template A (OID 5), plain (OID 42) and
                    // template B (OID 9), A becomes 1 and B becomes 2, and newid ends at 3.
                    long newid = 1;
                    foreach (DataRow dr in dtForm.Rows)
                    {
                        if (string.IsNullOrEmpty(templateFormName))
                        {
                            if (Int64.Parse(dr["OID"].ToString()) == id)
                            {
                                System.Windows.Forms.MessageBox.Show(formName + "已添加，请重新选择。", "流程编辑器提示");
                                return;
                            }

                        }
                        else if(dr["FormTName"].ToString().ToLower()==templateFormName.ToLower())
                        {
                            System.Windows.Forms.MessageBox.Show(formName + "已添加，请重新选择。", "流程编辑器提示");
                            return;
                        }

                        // A DBNull FormTName gives "" from ToString, so such rows keep their OID.
                        if (dr["FormTName"].ToString() != "") {
                            dr["OID"] = newid++;
                        }
                    }

                    DataRow newRow = dtForm.NewRow();
                    // A plain form keeps the OID returned by the picker; a template form takes the
                    // next number after the renumbered rows, 3 in the example above.
                    if (string.IsNullOrEmpty(templateFormName))
                    {
                        newRow["OID"] = id;
                    }
                    else {
                        newRow["OID"] = newid;
                    }
                    newRow["XFormName"] = formName;
                    newRow["CanAdd"] = false;
                    newRow["CanEdit"] = false;
                    newRow["CanDelete"] = false;  
                    newRow["CustomTag"] = "";

                    newRow["FormTName"] = templateFormName;
                    newRow["Domainnames"] = domainnames;
                    // The sort value comes from the row count, not from the largest ORDERID. Three
                    // rows give 4, but after one deletion a new row gets 3 again.
                    newRow["ORDERID"] = dtForm.Rows.Count+1;
                    dtForm.Rows.Add(newRow);
                    XFormDataBind();
                }


        }

        private void DlgAllActionsProp_Load(object sender, EventArgs e)
        {
            // The grid is built first on every load; the action list is filled only when
            // ActionList is set, otherwise it keeps its designer contents.
            ConstructXFromDg();
            if (ActionList != null)
            {
                clbEvaulRule.Items.Clear();
                CsListItem li;
                foreach (DictionaryEntry d in ActionList)
                {
                    // Each hashtable entry becomes one CsListItem built from the entry's value and
                    // key strings; Hashtable enumeration order decides the list order.
                    li = new CsListItem(d.Value.ToString(), d.Key.ToString());
                    clbEvaulRule.Items.Add(li);
                }
            }
        }



        /// <summary>
        /// Returns and replaces the same table the grid is bound to; a replacement assigned after
        /// Load is not rebound by this setter.
        /// </summary>
        public DataTable DtForm
        {
            get { return dtForm; }
            set { dtForm = value; }
        }
        private Hashtable _ActionList;
        public Hashtable ActionList
        {
            get { return _ActionList; }
            set { _ActionList = value; }
        }


        public bool IsAllActionEvaul
        {
            get { return this.ckAllEvaul.Checked; }
        }

        public bool IsAllActionFormsSet
        {
            get { return this.ckAllFormSet.Checked; }
        }

        public bool IsAllActionEvaulSet {
            get { return this.ckAllActionEuval.Checked; }
        }

        /// <summary>
        /// Returns the Value of the first checked item in list order, or null when nothing is
        /// checked.
        /// </summary>
        public string SelsetActionID
        {
            get {
                for (int i = 0; i < this.clbEvaulRule.Items.Count; i++)
                {
                    if (this.clbEvaulRule.GetItemChecked(i))
                    {
                        var item = (CsListItem)this.clbEvaulRule.Items[i];
                        return item.Value.ToString();
                    }
                }
                return null;
            }
        }


        private void DlgAllActionsProp_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only on OK, any ORDERID left blank is set to 0, so the caller never reads DBNull
            // there; on other closes the rows keep their blank values.
            if (this.DialogResult == DialogResult.OK) {
                foreach (DataRow dr in dtForm.Rows)
                {
                    if (dr["ORDERID"] == DBNull.Value)
                    {
                        dr["ORDERID"] = 0;
                    }
                }
            }
        }

        private void clbEvaulRule_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            var currentValue = e.CurrentValue;            
        }

        private void clbEvaulRule_SelectedValueChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when no item is selected, and then there is nothing to enforce.
            var Index = this.clbEvaulRule.SelectedIndex;
            if (Index == -1)
            {
                return;
            }
            bool Status = this.clbEvaulRule.GetItemChecked(Index);
            // With CheckOnClick, a click both selects and checks an item; when the clicked item
            // ends up checked, every other item is unchecked, so clicks leave at most one action
            // checked. Unchecking an item changes nothing else.
            if (Status)
            {
                for (int i = 0; i < this.clbEvaulRule.Items.Count; i++)
                {
                    if (i != Index)
                    {

                        this.clbEvaulRule.SetItemChecked(i, false);

                    }
                }
            }
        }
    }
}
