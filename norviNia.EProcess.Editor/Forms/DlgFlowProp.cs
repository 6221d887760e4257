/*
 * Edits a workflow's properties in a dialog: general text fields, print and certificate options,
 * process variables, result conditions and attached forms. Each grid is backed by a DataTable.
 * dtFlowResult and dtForm are kept in fields, get their columns and rows once from the Construct
 * methods, and are then changed in place by the click handlers. The variable table is rebuilt from
 * workFlowProp.VariableList after every add or delete. Deleting a variable also removes the
 * result-condition rows that use it and appends its ID to _removedVariableIDs. ConstructXFromDg
 * must run before a variable deletion touches dtFlowResult, since that code reads its VariableName
 * column.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using norviNia.EProcess.Framework;
using norviNia.EProcess.Framework.Utilities;
using norviNia.EProcess.Editor.Common;
using norviNia.EProcess.Core;
using norviNia.EProcess.Core.WfActivityModel;
using norviNia.EProcess.Core.WfProcessModel;
using norviNia.EProcess.Common;
using norviNia.EProcess.Core.Forms;
using CsListItem = norviNia.EProcess.Core.Common.CsListItem;

namespace norviNia.EProcess.Editor.Forms
{
    public partial class DlgFlowProp : Form
    {
        #region Constructors

        /// <summary>
        /// The limit is in kilobytes, and only a positive value replaces the 10 * 1024 default. For
        /// example, 2048 sets a 2 MB limit, while 0 or -1 keeps 10240.
        /// </summary>
        public DlgFlowProp(int maxAttachFileLenKB)
        {
            InitializeComponent();

            if (maxAttachFileLenKB > 0)
            {
                _maxAttachFileLenKB = maxAttachFileLenKB;
            }
        }

        #endregion Constructors

        #region Event handler

        private void InitFormControls()
        {
            // Does nothing until workFlowProp is set, so the controls keep their designer values.
            if (workFlowProp == null) return;
            // A released workflow locks author, version and archive, while the other fields are
            // still filled below.
            if (_isRelease)
            {
                tbAuthor.ReadOnly = true;
                tbVersion.ReadOnly = true;
                tbArchive.ReadOnly = true;
            }
            tbAuthor.Text = workFlowProp.Author;
            tbVersion.Text = workFlowProp.VersionNum;
            tbArchive.Text = workFlowProp.PigeonholeCatalogName;
            tbCreateTime.Text = workFlowProp.CreateTime;
            tbCreateUser.Text = workFlowProp.CreateUserName;
            tbReleaseTime.Text = workFlowProp.RealseTime;
            tbReleaseUser.Text = workFlowProp.RealseUserName;
            tbRevisionTime.Text = workFlowProp.RevisioneTime;
            tbRevisionUser.Text = workFlowProp.RevisioneUserName;
            ckFormPrint.Checked = workFlowProp.IsPrintTable;
            // Checks exactly the entries whose value text equals PrintActivityId and unchecks the
            // rest. An empty or unmatched id therefore leaves every entry unchecked.
            for (int i = 0; i < ckFlowEntities.Items.Count; i++)
            {
                CsListItem item = (CsListItem)ckFlowEntities.Items[i];
                if (item.Value.ToString() == workFlowProp.PrintActivityId)
                {
                    ckFlowEntities.SetItemChecked(i, true);
                }
                else
                {
                    ckFlowEntities.SetItemChecked(i, false);
                }
            }
            // The two radio buttons are always set opposite to each other, so exactly one reflects
            // IsCertificate.
            if (workFlowProp.IsCertificate)
            {
                rbCertificate.Checked = true;
                rbCertificateType.Checked = false;
            }
            else
            {
                rbCertificate.Checked = false;
                rbCertificateType.Checked = true;
            }
        }

        private void cbResultMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only the fourth mode (index 3) allows custom conditions. Choosing any other mode
            // disables the add button and discards every condition row, and switching back to
            // index 3 does not restore them.
            if (cbResultMode.SelectedIndex == 3)
            {
                butFlowResultAdd.Enabled = true;
            }
            else
            {
                butFlowResultAdd.Enabled = false;
                if (dtFlowResult.Rows.Count > 0)
                {
                    dtFlowResult.Rows.Clear();
                    FlowResultDataBind();
                }
            }
        }

        private void ConstructXFromDg()
        {
            // Clearing the columns first fixes their Columns indices: 0 to 3 are text and 4 is the
            // delete button, which dgResultMode_CellContentClick checks by number.
            // AutoGenerateColumns is off, so binding dtFlowResult adds no extra columns.
            dgResultMode.Columns.Clear();
            dgResultMode.AutoGenerateColumns = false;
            DataGridViewTextBoxColumn relation = new DataGridViewTextBoxColumn();
            relation.HeaderText = "关系";
            relation.Width = 50;
            relation.Name = "RelationName";
            relation.DisplayIndex = 0;
            relation.DataPropertyName = "RelationName";
            relation.SortMode = DataGridViewColumnSortMode.NotSortable;
            relation.ReadOnly = true;
            dgResultMode.Columns.Insert(dgResultMode.Columns.Count, relation);

            DataGridViewTextBoxColumn param = new DataGridViewTextBoxColumn();
            param.HeaderText = "变量";
            param.Width = 150;
            param.Name = "VariableName";
            param.DisplayIndex = 1;
            param.DataPropertyName = "VariableName";
            param.SortMode = DataGridViewColumnSortMode.NotSortable;
            param.ReadOnly = true;
            dgResultMode.Columns.Insert(dgResultMode.Columns.Count, param);

            DataGridViewTextBoxColumn type = new DataGridViewTextBoxColumn();
            type.HeaderText = "操作符";
            type.Width = 50;
            type.Name = "OperateName";
            type.DisplayIndex = 2;
            type.DataPropertyName = "OperateName";
            type.SortMode = DataGridViewColumnSortMode.NotSortable;
            type.ReadOnly = true;
            dgResultMode.Columns.Insert(dgResultMode.Columns.Count, type);

            DataGridViewTextBoxColumn defaultValue = new DataGridViewTextBoxColumn();
            defaultValue.HeaderText = "值";
            defaultValue.Width = 100;
            defaultValue.Name = "SetValue";
            defaultValue.DisplayIndex = 3;
            defaultValue.DataPropertyName = "SetValue";
            defaultValue.SortMode = DataGridViewColumnSortMode.NotSortable;
            defaultValue.ReadOnly = true;
            dgResultMode.Columns.Insert(dgResultMode.Columns.Count, defaultValue);

            DataGridViewButtonColumn del = new DataGridViewButtonColumn();
            del.HeaderText = "";
            del.Text = "删除";
            del.Width = 30;
            del.Name = "DEL";
            del.UseColumnTextForButtonValue = true;
            del.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            del.FlatStyle = FlatStyle.Standard;
            del.CellTemplate.Style.BackColor = Color.Honeydew;
            del.DisplayIndex = 4;
            dgResultMode.Columns.Insert(dgResultMode.Columns.Count, del);
            dgResultMode.CellContentClick += new DataGridViewCellEventHandler(dgResultMode_CellContentClick);
            // The DataColumn names match the grid columns' DataPropertyName values, which is how
            // binding fills the cells. Because dtFlowResult is a field, running this method twice
            // on one instance would add a column name that already exists, and DataTable rejects
            // that.
            DataColumn relationColumn = new DataColumn("RelationName", typeof(string)); ;
            dtFlowResult.Columns.Add(relationColumn);
            DataColumn variableNameColimn = new DataColumn("VariableName", typeof(string));
            dtFlowResult.Columns.Add(variableNameColimn);

            DataColumn operateNameColumn = new DataColumn("OperateName", typeof(string));
            dtFlowResult.Columns.Add(operateNameColumn);
            DataColumn setValueColumn = new DataColumn("SetValue", typeof(string));
            dtFlowResult.Columns.Add(setValueColumn);

            dtFlowResult.Rows.Clear();
            // Each stored FilterItem becomes one row in list order, with its Value shown under
            // SetValue.
            foreach (FilterItem item in WorkFlowProp.ProcessResultConditions)
            {
                DataRow row = dtFlowResult.NewRow();
                row["RelationName"] = item.RelationName;
                row["VariableName"] = item.VariableName;
                row["OperateName"] = item.OperateName;
                row["SetValue"] = item.Value;
                dtFlowResult.Rows.Add(row);
            }
            FlowResultDataBind();
        }

        private void FlowResultDataBind()
        {
            // Assigning the same table again makes the grid show the current rows; each change to
            // dtFlowResult is followed by this call.
            dgResultMode.DataSource = dtFlowResult;
        }

        private void dgResultMode_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Header clicks arrive with RowIndex -1 and are ignored. The grid row index is
                // used directly on dtFlowResult.Rows. That works because every column is
                // NotSortable and no view sort is set, so grid order matches table order.
                if (dgResultMode.Columns[e.ColumnIndex] is DataGridViewButtonColumn && e.RowIndex != -1 && e.ColumnIndex == 4)//删除
                {
                    int index = e.RowIndex;
                    if (MessageBox.Show("确认删除？", "流程编辑器提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        dtFlowResult.Rows.RemoveAt(index);
                    }
                    // Runs whether the user answers Yes or No.
                    FlowResultDataBind();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void butFlowResultAdd_Click(object sender, EventArgs e)
        {
            // Returns without a message when no variable is selected or the value is empty.
            if (cbVariant.SelectedIndex < 0 || (cbVariant.SelectedIndex < 0) || String.IsNullOrEmpty(tbValue.Text)) return;
            // A relation is required only from the second condition on. For example, "amount >
            // 100" can be the first row with a blank relation, but a following "status = 1" needs
            // a relation such as AND.
            if (dtFlowResult.Rows.Count > 0 && String.IsNullOrEmpty(cbRelation.Text))
            {
                MessageBox.Show("请选择关系。");
                return;
            }
            // The duplicate test compares variable, operator and value but not the relation. If
            // "OR x = 1" exists, then "AND x = 1" is rejected.
            foreach (DataRow row in dtFlowResult.Rows)
            {
                if (row["VariableName"].ToString() == cbVariant.Text && row["OperateName"].ToString() == cbNumRation.Text && row["SetValue"].ToString() == tbValue.Text)
                {
                    MessageBox.Show("关系已存在。");
                    return;
                }
            }
            DataRow drow = dtFlowResult.NewRow();
            drow["RelationName"] = cbRelation.Text;
            drow["VariableName"] = cbVariant.Text;
            drow["OperateName"] = cbNumRation.Text;
            drow["SetValue"] = tbValue.Text;
            dtFlowResult.Rows.Add(drow);
            FlowResultDataBind();
        }

        /// <summary>
        /// 变量列表相关代码
        /// </summary>
        private void ConstructVarGridView()
        {
            // Adds the variable columns in Columns order: name, type combo, initial value, add
            // button and delete button. The four type strings must match the ones VarDataBind
            // writes and the ones the click handler switches on, or rows show a blank type and new
            // variables fall back to string.
            DataGridViewTextBoxColumn name = new DataGridViewTextBoxColumn();
            name.HeaderText = "名称";
            name.Name = "PARAMNAME";
            name.DisplayIndex = 0;
            name.DataPropertyName = "PARAMNAME";
            name.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgVariable.Columns.Insert(dgVariable.Columns.Count, name);

            DataGridViewComboBoxColumn type = new DataGridViewComboBoxColumn();
            type.Name = "PARAMTYPE";
            type.HeaderText = "类型";
            type.Items.Add("字符串");
            type.Items.Add("数字");
            type.Items.Add("日期");
            type.Items.Add("布尔");

            type.DataPropertyName = "PARAMTYPE";
            type.DisplayIndex = 1;
            type.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgVariable.Columns.Insert(dgVariable.Columns.Count, type);

            DataGridViewTextBoxColumn defaultValue = new DataGridViewTextBoxColumn();
            defaultValue.HeaderText = "初始值";
            defaultValue.Name = "DEFAULTVALUE";
            defaultValue.DisplayIndex = 2;
            defaultValue.DataPropertyName = "DEFAULTVALUE";
            defaultValue.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgVariable.Columns.Insert(dgVariable.Columns.Count, defaultValue);

            DataGridViewButtonColumn add = new DataGridViewButtonColumn();
            add.HeaderText = "";
            add.Text = "添加";
            add.Name = "SUBMIT";
            add.UseColumnTextForButtonValue = true;
            add.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            add.FlatStyle = FlatStyle.Standard;
            add.CellTemplate.Style.BackColor = Color.Honeydew;
            add.DisplayIndex = 3;
            dgVariable.Columns.Insert(dgVariable.Columns.Count, add);

            DataGridViewButtonColumn del = new DataGridViewButtonColumn();
            del.HeaderText = "";
            del.Text = "删除";
            del.Name = "DEL";
            del.UseColumnTextForButtonValue = true;
            del.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            del.FlatStyle = FlatStyle.Standard;
            del.CellTemplate.Style.BackColor = Color.Honeydew;
            del.DisplayIndex = 4;
            dgVariable.Columns.Insert(dgVariable.Columns.Count, del);
            // The handler is attached each time this method runs.
            dgVariable.CellContentClick += new DataGridViewCellEventHandler(dgVariable_CellContentClick);

            VarDataBind();
        }

        private void VarDataBind()
        {
            // Builds a new table on every call from workFlowProp.VariableList alone. Anything
            // typed in the grid but not yet added is discarded on the next rebuild.
            DataTable dataTable = new DataTable("PARAMS");
            DataColumn dataParamname = new DataColumn("PARAMNAME", typeof(string));
            dataTable.Columns.Add(dataParamname);
            DataColumn dataParamType = new DataColumn("PARAMTYPE", typeof(string));
            dataTable.Columns.Add(dataParamType);
            DataColumn dataDefaultValue = new DataColumn("DEFAULTVALUE", typeof(string));
            dataTable.Columns.Add(dataDefaultValue);
            foreach (ProcessVariableItem item in workFlowProp.VariableList)
            {
                DataRow row;
                // Variables with DefaultVariable set are left out of the grid and of cbVariant.
                if (item.DefaultVariable == false)
                {
                    row = dataTable.NewRow();
                    row["PARAMNAME"] = item.Name;
                    string ty = null;
                    // Maps VarType to the combo text. For example, NUMBER with Value 5 gives "数字"
                    // and "5". A null Value leaves DEFAULTVALUE as DBNull. A VarType outside the
                    // four cases still adds a row, with only the name filled.
                    switch (item.VarType)
                    {
                        case VariableType.BOOLEAN:
                            ty = "布尔";
                            row["PARAMTYPE"] = ty;
                            if (item.Value != null)
                            {
                                row["DEFAULTVALUE"] = item.Value.ToString();
                            }
                            break;

                        case VariableType.DATE:
                            ty = "日期";
                            row["PARAMTYPE"] = ty;
                            if (item.Value != null)
                            {
                                row["DEFAULTVALUE"] = item.Value.ToString();
                            }
                            break;

                        case VariableType.NUMBER:
                            ty = "数字";
                            row["PARAMTYPE"] = ty;
                            if (item.Value != null)
                            {
                                row["DEFAULTVALUE"] = item.Value.ToString();
                            }
                            break;

                        case VariableType.STRING:
                            ty = "字符串";
                            row["PARAMTYPE"] = ty;
                            if (item.Value != null)
                            {
                                row["DEFAULTVALUE"] = item.Value.ToString();
                            }
                            break;

                        default:
                            break;
                    }
                    dataTable.Rows.Add(row);
                }
            }

            // The trailing blank row is where a new variable is typed before its add button is
            // pressed. Each rebuild supplies a fresh one.
            DataRow dr = dataTable.NewRow();
            dr["PARAMNAME"] = "";
            dr["PARAMTYPE"] = null;
            dr["DEFAULTVALUE"] = null;
            dataTable.Rows.Add(dr);
            dgVariable.DataSource = dataTable;
            dgVariable.Refresh();
            // cbVariant is bound to the same table, so it lists the same names, including the
            // trailing blank row. Its Text becomes VariableName for new result conditions.
            cbVariant.DataSource = dataTable;
            cbVariant.DisplayMember = "PARAMNAME";
        }

        private void dgVariable_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // e.ColumnIndex is the position in the Columns collection, not DisplayIndex. This
                // handler treats index 0 as add and index 1 as delete, and reads name, type and
                // value from cells 2, 3 and 4.
                if (dgVariable.Columns[e.ColumnIndex] is DataGridViewButtonColumn && e.RowIndex != -1)
                {
                    if (e.ColumnIndex == 0)//添加
                    {
                        int index = e.RowIndex;
                        // ToString on a DBNull cell gives "", so the empty check below catches
                        // blank cells. A null Value throws instead and ends in the catch message.
                        string paramname = dgVariable.Rows[index].Cells[2].Value.ToString();
                        string paramtype = dgVariable.Rows[index].Cells[3].Value.ToString();
                        string pamamvalue = dgVariable.Rows[index].Cells[4].Value.ToString();
                        if (string.IsNullOrEmpty(paramname) || string.IsNullOrEmpty(paramtype) || string.IsNullOrEmpty(pamamvalue))
                        {
                            MessageBox.Show("名称、类型、默认值不能为空。", "流程编辑器提示");
                            return;
                        }
                        // The name must not match any existing variable, including hidden default
                        // ones, by exact case-sensitive comparison.
                        foreach (ProcessVariableItem item in workFlowProp.VariableList)
                        {
                            if (item.Name == paramname)
                            {
                                MessageBox.Show("此变量已经存在。", "流程编辑器提示");
                                return;
                            }
                        }
                        // A type text outside the four cases keeps the STRING default.
                        VariableType type = VariableType.STRING;
                        switch (paramtype)
                        {
                            case "字符串":
                                type = VariableType.STRING;
                                break;

                            case "数字":
                                type = VariableType.NUMBER;
                                break;

                            case "日期":
                                type = VariableType.DATE;
                                break;

                            case "布尔":
                                type = VariableType.BOOLEAN;
                                break;

                            default:
                                break;
                        }
                        // DefaultVariable is false so that VarDataBind shows the new variable in
                        // the grid.
                        ProcessVariableItem item1 = new ProcessVariableItem();
                        item1.ID = Helper.CreateId();
                        item1.Name = paramname;
                        item1.VarType = type;
                        item1.DefaultVariable = false;
                        item1.ID = Helper.CreateId();
                        switch (paramtype)
                        {
                            case "字符串":
                                item1.Value = pamamvalue;
                                break;

                            case "数字":
                                // Parsing uses the current culture. Text that is not a valid number,
                                // date or bool throws, and the catch below shows the message
                                // without adding the variable.
                                if (pamamvalue != "")
                                    item1.Value = decimal.Parse(pamamvalue);
                                break;

                            case "日期":
                                if (pamamvalue != "")
                                    item1.Value = DateTime.Parse(pamamvalue);
                                break;

                            case "布尔":
                                if (pamamvalue != "")
                                    item1.Value = bool.Parse(pamamvalue);
                                break;

                            default:
                                break;
                        }
                        // The rebuild that follows shows the new row and resets the blank entry
                        // row.
                        workFlowProp.VariableList.Add(item1);
                        VarDataBind();
                    }
                    if (e.ColumnIndex == 1)
                    {
                        int index = e.RowIndex;
                        string paramname = dgVariable.Rows[index].Cells[2].Value.ToString();
                        // The prompt warns that settings using the variable go too, but in this
                        // dialog only the matching result-condition rows are removed.
                        if (MessageBox.Show("确认删除变量 " + paramname + "？\r\n" +
                            "(注：本流程中所有使用了该变量的相应设置项将被一并删除)",
                             "流程编辑器提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            // Only the first variable with that name is removed. The break is
                            // required, because the next MoveNext of a foreach throws
                            // InvalidOperationException once its List has been changed. The ID is
                            // recorded before removal.
                            foreach (ProcessVariableItem item in workFlowProp.VariableList)
                            {
                                if (item.Name == paramname)
                                {
                                    _removedVariableIDs.Add(item.ID);
                                    workFlowProp.VariableList.Remove(item);
                                    break;
                                }
                            }

                            // 从流程输出结果删除变量=='paramname'的项
                            List<DataRow> removeList = new List<DataRow>();
                            // Matching rows are collected first and removed afterward, because
                            // changing DataRowCollection during its own foreach throws. For
                            // example, with conditions on "amount" and "status", deleting "amount"
                            // removes only the "amount" rows.
                            foreach (DataRow row in dtFlowResult.Rows)
                            {
                                if (row["VariableName"].ToString() == paramname)
                                {
                                    removeList.Add(row);
                                }
                            }
                            if (removeList.Count > 0)
                            {
                                foreach (DataRow rowRemove in removeList)
                                {
                                    dtFlowResult.Rows.Remove(rowRemove);
                                }
                                FlowResultDataBind();
                            }
                        }
                        // Runs even when deletion is declined, so the grid is always rebuilt from
                        // the list.
                        VarDataBind();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "流程编辑器提示");
            }
        }

        private void ConstructXFromDlg()
        {
            // After the clear, the Columns indices are 0 OID, 1 hidden type, 2 name, 3 category, 4
            // version or table name, 5 order, 6 custom tag, 7 common-tags button and 8 delete.
            // dgForm_CellContentClick and dgForm_DataError rely on these numbers.
            dgForm.Columns.Clear();
            dgForm.AutoGenerateColumns = false;
            DataGridViewTextBoxColumn tableOid = new DataGridViewTextBoxColumn();
            tableOid.HeaderText = "OID";
            tableOid.Width = 80;
            tableOid.Name = "TABLEOID";
            tableOid.DisplayIndex = 0;
            tableOid.DataPropertyName = "OID";
            tableOid.SortMode = DataGridViewColumnSortMode.NotSortable;
            tableOid.ReadOnly = true;
            dgForm.Columns.Insert(dgForm.Columns.Count, tableOid);

            DataGridViewTextBoxColumn formType = new DataGridViewTextBoxColumn();
            formType.HeaderText = "类别";
            formType.Width = 40;
            formType.Name = "TABLETYPE";
            formType.DisplayIndex = 1;
            formType.DataPropertyName = "FORMTYPE";
            formType.SortMode = DataGridViewColumnSortMode.NotSortable;
            formType.ReadOnly = true;
            formType.Visible = false;
            dgForm.Columns.Insert(dgForm.Columns.Count, formType);

            DataGridViewTextBoxColumn tableName = new DataGridViewTextBoxColumn();
            tableName.HeaderText = "名称";
            tableName.Width = 200;
            tableName.Name = "TABLENAME";
            tableName.DisplayIndex = 2;
            tableName.DataPropertyName = "TABLENAME";
            tableName.SortMode = DataGridViewColumnSortMode.NotSortable;
            tableName.ReadOnly = true;
            dgForm.Columns.Insert(dgForm.Columns.Count, tableName);

            DataGridViewTextBoxColumn bussinessName = new DataGridViewTextBoxColumn();
            bussinessName.HeaderText = "所属分类";
            bussinessName.Name = "BUSSINESSNAME";
            bussinessName.DisplayIndex = 3;
            bussinessName.DataPropertyName = "BUSSINESSNAME";
            bussinessName.SortMode = DataGridViewColumnSortMode.NotSortable;
            bussinessName.ReadOnly = true;
            dgForm.Columns.Insert(dgForm.Columns.Count, bussinessName);

            DataGridViewTextBoxColumn tableEdition = new DataGridViewTextBoxColumn();
            tableEdition.Width = 100;
            tableEdition.HeaderText = "版本或表名";
            tableEdition.Name = "TABLEEDITION";
            tableEdition.DisplayIndex = 4;
            tableEdition.DataPropertyName = "TABLEEDITION";
            tableEdition.ReadOnly = true;
            tableEdition.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgForm.Columns.Insert(dgForm.Columns.Count, tableEdition);

            // Order and custom tag are the only text columns not marked ReadOnly, so users can
            // edit them in the grid.
            DataGridViewTextBoxColumn orderID = new DataGridViewTextBoxColumn();
            orderID.Width = 40;
            orderID.HeaderText = "排序";
            orderID.Name = "ORDERID";
            orderID.DisplayIndex = 5;
            orderID.DataPropertyName = "ORDERID";
            orderID.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgForm.Columns.Insert(dgForm.Columns.Count, orderID);

            DataGridViewTextBoxColumn cutomerTag = new DataGridViewTextBoxColumn();
            cutomerTag.Width = 80;
            cutomerTag.HeaderText = "自定义标识";
            cutomerTag.Name = "CUTOMERTAG";
            cutomerTag.DisplayIndex = 6;
            cutomerTag.DataPropertyName = "CUTOMERTAG";
            cutomerTag.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgForm.Columns.Insert(dgForm.Columns.Count, cutomerTag);

            DataGridViewButtonColumn commonSigns = new DataGridViewButtonColumn();
            commonSigns.HeaderText = "";
            commonSigns.Text = "常用标识";
            commonSigns.Name = "CYBS";
            commonSigns.UseColumnTextForButtonValue = true;
            commonSigns.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            commonSigns.FlatStyle = FlatStyle.Standard;
            commonSigns.CellTemplate.Style.BackColor = Color.Honeydew;
            commonSigns.DisplayIndex = 7;
            dgForm.Columns.Insert(dgForm.Columns.Count, commonSigns);

            DataGridViewButtonColumn del = new DataGridViewButtonColumn();
            del.HeaderText = "";
            del.Text = "删除";
            del.Name = "DEL";
            del.UseColumnTextForButtonValue = true;
            del.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            del.FlatStyle = FlatStyle.Standard;
            del.CellTemplate.Style.BackColor = Color.Honeydew;
            del.DisplayIndex = 8;
            dgForm.Columns.Insert(dgForm.Columns.Count, del);
            dgForm.CellContentClick += new DataGridViewCellEventHandler(dgForm_CellContentClick);
            // Routes conversion errors, such as non-numeric text in the integer order column, to
            // dgForm_DataError.
            dgForm.DataError += new DataGridViewDataErrorEventHandler(dgForm_DataError);

            // BUSSINESSOID has no grid column and is kept only in the table. As with dtFlowResult,
            // adding these columns a second time on the same instance is rejected.
            DataColumn oid = new DataColumn("OID", typeof(long));
            dtForm.Columns.Add(oid);

            DataColumn formTypeDataColumn = new DataColumn("FORMTYPE", typeof(long));//0:单表(文件) 1:流程表单(页面) 2:业务单据
            dtForm.Columns.Add(formTypeDataColumn);

            DataColumn tableNameData = new DataColumn("TABLENAME", typeof(string));
            dtForm.Columns.Add(tableNameData);

            DataColumn btableData = new DataColumn("BUSSINESSNAME", typeof(string));
            dtForm.Columns.Add(btableData);

            DataColumn btableOidData = new DataColumn("BUSSINESSOID", typeof(long));
            dtForm.Columns.Add(btableOidData);

            DataColumn tableEditionData = new DataColumn("TABLEEDITION", typeof(string));
            dtForm.Columns.Add(tableEditionData);

            DataColumn cutomerTagData = new DataColumn("CUTOMERTAG", typeof(string));
            dtForm.Columns.Add(cutomerTagData);

            DataColumn orderIdData = new DataColumn("ORDERID", typeof(int));
            dtForm.Columns.Add(orderIdData);

            dtForm.Rows.Clear();
            // FormList entries come first, with type 0 and Edition under TABLEEDITION. Their
            // custom tag and business OID stay DBNull.
            foreach (ProcessFormItem item in workFlowProp.FormList)
            {
                DataRow row = dtForm.NewRow();
                row["OID"] = item.OID;
                row["FORMTYPE"] = 0;
                row["TABLENAME"] = item.Name;
                row["BUSSINESSNAME"] = item.BussinessName;
                row["TABLEEDITION"] = item.Edition;
                row["ORDERID"] = item.OrderID;
                dtForm.Rows.Add(row);
            }
            // Each XForm gets type 1 when XBizTBName is empty. Otherwise it gets type 2 and shows
            // XBizTBName under TABLEEDITION, which is why that column's header reads version or
            // table name.
            foreach (ProcessXFormItem item in workFlowProp.ProcessXForms)
            {
                DataRow row = dtForm.NewRow();
                row["OID"] = item.XFormOID;
                if (string.IsNullOrEmpty(item.XBizTBName))
                {
                    row["FORMTYPE"] = 1;
                }
                else
                {
                    row["FORMTYPE"] = 2;
                    row["TABLEEDITION"] = item.XBizTBName;
                }
                row["TABLENAME"] = item.XFormName;
                row["BUSSINESSOID"] = item.BizDefOID;
                row["BUSSINESSNAME"] = item.BizDefName;
                row["CUTOMERTAG"] = item.CustomTag;
                row["ORDERID"] = item.OrderID;
                dtForm.Rows.Add(row);
            }

            XFormDataBind();
        }

        private void dgForm_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Column 5 is ORDERID, typed int. Entering "abc" there suppresses the exception and
            // shows a prompt instead. Errors in any other column are rethrown.
            if (e.ColumnIndex == 5)
            {
                e.ThrowException = false;
                MessageBox.Show("请在排序列输入一个有效的数值数据。", "流程编辑器提示");
            }
            else
            {
                e.ThrowException = true;
            }
        }

        private void XFormDataBind()
        {
            dgForm.DataSource = dtForm;
        }

        private void dgForm_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (dgForm.Columns[e.ColumnIndex] is DataGridViewButtonColumn && e.RowIndex != -1)
                {
                    // Passes the current tag text and ProcessItemInfo.ProcFormCustomTags to
                    // DlgPublicSign. Only OK writes CommonSign back into cell 6. A FormList row's
                    // DBNull tag is passed as "".
                    if (e.ColumnIndex == 7)//常用标识
                    {
                        int index = e.RowIndex;
                        string tagsString = dgForm.Rows[index].Cells[6].Value.ToString();
                        DlgPublicSign dr = new DlgPublicSign(ProcessItemInfo.ProcFormCustomTags, tagsString);
                        if (dr.ShowDialog() == DialogResult.OK)
                        {
                            dgForm.Rows[index].Cells[6].Value = dr.CommonSign;
                            XFormDataBind();
                        }
                    }
                    else if (e.ColumnIndex == 8)//删除
                    {
                        int index = e.RowIndex;
                        // Deletes by grid row index, relying on the same unsorted order as the
                        // result grid. The rebind runs even when the answer is No.
                        string tableName = dgForm.Rows[index].Cells[2].Value.ToString();
                        if (MessageBox.Show("确认删除表单：" + tableName + "？", "流程编辑器提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            dtForm.Rows.RemoveAt(index);
                        }
                        XFormDataBind();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "流程编辑器提示");
            }
        }

        #endregion

        #region Local members



        /// <summary>
        /// Backs the result-condition grid. Its rows change through add, delete, a mode switch away
        /// from index 3, and variable deletion.
        /// </summary>
        DataTable dtFlowResult = new DataTable("FlowResult");//流程结果条件表

        List<string> InputBizTables = new List<string>();
        /// <summary>
        /// Backs the forms grid, with rows of all three form types in one table.
        /// </summary>
        DataTable dtForm = new DataTable("XForms");//表单表

        private int _maxAttachFileLenKB = 10 * 1024; // 附件大小限制(10M)，

        // 记录删除变量的ID的列表
        internal List<string> _removedVariableIDs = new List<string>(); 
       
        #endregion Local members
    }
}
