/*
 * Edits the evaluation rules held in the EvalForm table, converts and formats scores against
 * ProcessItemInfo.EvalTotalScore, and maintains three grids of domain entries on
 * _activityItemInfo: read-only, read and write. Each grid is set up by a method that defines its
 * columns, attaches the delete-button handler and then binds. Every add or delete changes the
 * underlying list first and then rebuilds a fresh DataTable from it, so a grid row index always
 * equals the position of its item in the list. Text appearance properties map directly onto dialog
 * controls, and GetMsgList rebuilds _MsgUserList from the message list box.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using norviNia.EProcess.Framework.Controls;
using norviNia.EProcess.Core.Common;
using norviNia.EProcess.Core.WfProcessModel;
using norviNia.EProcess.Core.WfActivityModel;
using System.Data;

namespace norviNia.EProcess.Core.Forms
{
    public partial class DlgActivityProp : System.Windows.Forms.Form
    {
        /// <summary>
        /// Saves the edited fields back into the EvalForm row whose RuleOID equals the id in tbOID.
        /// It validates first, then checks for duplicates against every other row, and only then
        /// writes, so a rejected edit leaves the table untouched. A parse failure in any row, for
        /// example a non-numeric RuleOID or tbOID, ends in the catch block and only shows the
        /// exception message.
        /// </summary>
        private void butValEdit_Click(object sender, EventArgs e)
        {
            try
            {
                // A blank name or a standard score of zero is rejected before anything else is
                // read.
                if (String.IsNullOrEmpty(this.tbEavlName.Text) || this.numEavlRule.Value == 0)
                {
                    System.Windows.Forms.MessageBox.Show("评分标准为空或标准分为零！请输入合法内容。");
                    return;
                }
                if (this.cbEavlRule.SelectedIndex < 0)
                {
                    System.Windows.Forms.MessageBox.Show("细节属性为必须项。");
                    return;
                }
                // An empty id means no row is being edited. The method returns without a message.
                if (string.IsNullOrEmpty(this.tbOID.Text.Trim()))
                {
                    return;
                }
                // Both flags are set while scanning all rows. The name error is reported first
                // when both apply.
                bool exRuleName = false;
                bool exRuleCode = false;
                CsListItem item = (CsListItem)cbEavlRule.SelectedItem;
                foreach (DataRow dr in EvalForm.Rows)
                {
                    // The row being edited is skipped, so saving it with its own unchanged name or
                    // code is not counted as a duplicate.
                    if (long.Parse(dr["RuleOID"].ToString()) != long.Parse(this.tbOID.Text.Trim()))
                    {
                        if (dr["ValName"].ToString() == tbEavlName.Text.Trim())
                        {
                            exRuleName = true;
                        }
                        // Codes of zero or less are not checked, so several rows may share such a
                        // code. For example, with selected value 0, two rows may both hold
                        // RuleCode 0.
                        if (int.Parse(item.Value.ToString()) > 0)
                        {
                            if (int.Parse(dr["RuleCode"].ToString()) == int.Parse(item.Value.ToString()))
                            {
                                exRuleCode = true;
                            }
                        }
                    }
                }
                if (exRuleName)
                {
                    System.Windows.Forms.MessageBox.Show("评分标准不允许重复。");
                    return;
                }
                if (exRuleCode)
                {
                    System.Windows.Forms.MessageBox.Show("细节属性不允许重复。");
                    return;
                }
                foreach (DataRow dr in EvalForm.Rows)
                {
                    // Only the first row with a matching RuleOID is updated, because the loop
                    // breaks after it.
                    if (long.Parse(dr["RuleOID"].ToString()) == long.Parse(this.tbOID.Text.Trim()))
                    {
                        dr["RuleCode"] = int.Parse(item.Value.ToString());
                        dr["ValName"] = this.tbEavlName.Text.Trim();
                        dr["PerValue"] = float.Parse(this.numEavlRule.Value.ToString());
                        // Index 0 of cbEavlRule stores an empty RuleName. Its code is still
                        // written to RuleCode.
                        if (this.cbEavlRule.SelectedIndex == 0)
                        {
                            dr["RuleName"] = "";
                        }
                        else
                        {
                            dr["RuleName"] = item.Name;
                        }
                        // The inputs are cleared and tbOID is emptied, so a second click without
                        // loading a row returns at the empty-id check.
                        this.numEavlRule.Value = 0;
                        this.cbEavlRule.SelectedIndex = 0;
                        this.tbEavlName.Text = "";
                        this.tbOID.Text = "";
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Scales a percentage to the configured total score. For EvalTotalScore 10, a value of 25
        /// gives 2.5. For 1 it gives 0.25, and for 100 it gives 25. Any other total returns 0.
        /// </summary>
        private float PercentToValue(float val)
        {
            float fval = 0;
            if (ProcessItemInfo.EvalTotalScore == 1)
            {
                fval = val / 100;
            }
            else if (ProcessItemInfo.EvalTotalScore == 10)
            {
                fval = val / 10;
            }
            else if (ProcessItemInfo.EvalTotalScore == 100)
            {
                fval = val / 1;
            }
            return fval;
        }

        /// <summary>
        /// Inverse of PercentToValue. With EvalTotalScore 10, 2.5 becomes 25. Totals other than 1,
        /// 10 or 100 return 0.
        /// </summary>
        private float ValueToPercent(float val)
        {
            float fval = 0;
            if (ProcessItemInfo.EvalTotalScore == 1)
            {
                fval = val * 100;
            }
            else if (ProcessItemInfo.EvalTotalScore == 10)
            {
                fval = val * 10;
            }
            else if (ProcessItemInfo.EvalTotalScore == 100)
            {
                fval = val;
            }
            return fval;
        }

        /// <summary>
        /// Shows as many decimals as the total scale needs: two for a total of 1 (0.25 → "0.25"),
        /// one for 10, and none otherwise, so 37.6 formats as "38".
        /// </summary>
        private string FormatEvalScore(float val)
        {
            if (ProcessItemInfo.EvalTotalScore == 1)
            {
                return val.ToString("0.00");
            }
            else if (ProcessItemInfo.EvalTotalScore == 10)
            {
                return val.ToString("0.0");
            }
            else
            {
                return val.ToString("f0");
            }

        }

        /// <summary>
        /// Returns true only when the PerValue column summed over all EvalForm rows equals
        /// EvalTotalScore exactly. For example, rows 0.3 and 0.7 with a total of 1 pass. An empty
        /// table sums to 0 and fails unless the total is 0.
        /// </summary>
        private bool CheckValueTotal()
        {
            float val = 0f;
            foreach (DataRow dr in EvalForm.Rows)
            {
                val = val + float.Parse(dr["PerValue"].ToString());
                // The running sum is replaced by the value parsed back from its own string form
                // after each addition, so the final comparison uses the sum as it prints.
                val = float.Parse(val.ToString());
            }
            if (val != float.Parse(ProcessItemInfo.EvalTotalScore.ToString()))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Swaps the order of two rows by adjusting OrderID. The row with RuleOID u gains 1 and the
        /// row with RuleOID d loses 1. For example, u at 2 and d at 3 become 3 and 2. Every row
        /// with either id is changed, and errors are only shown in a message box.
        /// </summary>
        private void EavalValueMoveUp(long u,long d)
        {
            try
            {
                foreach (DataRow dr in EvalForm.Rows)
                {
                    if (long.Parse(dr["RuleOID"].ToString()) == u)
                    {
                        dr["OrderID"] = int.Parse(dr["OrderID"].ToString()) + 1;
                    }
                    if (long.Parse(dr["RuleOID"].ToString()) == d)
                    {
                        dr["OrderID"] = int.Parse(dr["OrderID"].ToString()) - 1;
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Adjusts OrderID in the same way as EavalValueMoveUp: +1 for the row with RuleOID u and
        /// -1 for the row with RuleOID d. The caller chooses which id is passed as u.
        /// </summary>
        private void EavalValueMoveDown(long u,long d)
        {
            try
            {
                foreach (DataRow dr in EvalForm.Rows)
                {
                    if (long.Parse(dr["RuleOID"].ToString()) == u)
                    {
                        dr["OrderID"] = int.Parse(dr["OrderID"].ToString()) + 1;
                    }
                    if (long.Parse(dr["RuleOID"].ToString()) == d)
                    {
                        dr["OrderID"] = int.Parse(dr["OrderID"].ToString()) - 1;
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Rebuilds the read-only domain grid: ID, form name, domain name, then a delete button
        /// column at index 3, which the click handler tests for. It then attaches that handler and
        /// fills the grid.
        /// </summary>
        private void RegionReadOnlyDataGird()
        {
            this.dgReadOnly.Columns.Clear();

            DataGridViewTextBoxColumn tc = new DataGridViewTextBoxColumn();
            tc.HeaderText = "表单ID";
            tc.Name = "ID";
            tc.DisplayIndex = 0;
            tc.DataPropertyName = "ID";
            tc.SortMode = DataGridViewColumnSortMode.NotSortable;
            tc.ReadOnly = true;
            this.dgReadOnly.Columns.Insert(this.dgReadOnly.Columns.Count, tc);
            
            DataGridViewTextBoxColumn tcName = new DataGridViewTextBoxColumn();
            tcName.HeaderText = "表单名称";
            tcName.Name = "Name";
            tcName.DisplayIndex = 1;
            tcName.DataPropertyName = "Name";
            tcName.SortMode = DataGridViewColumnSortMode.NotSortable;
            tcName.ReadOnly = true;
            this.dgReadOnly.Columns.Insert(this.dgReadOnly.Columns.Count, tcName);

            DataGridViewTextBoxColumn tcRName = new DataGridViewTextBoxColumn();
            tcRName.HeaderText = "域名称";
            tcRName.Name = "RegionName";
            tcRName.DisplayIndex = 2;
            tcRName.DataPropertyName = "RegionName";
            tcRName.SortMode = DataGridViewColumnSortMode.NotSortable;
            tcRName.ReadOnly = true;
            this.dgReadOnly.Columns.Insert(this.dgReadOnly.Columns.Count, tcRName);

            DataGridViewButtonColumn tc1 = new DataGridViewButtonColumn();
            tc1.HeaderText = "";
            tc1.Text = "删除";
            tc1.Name = "DEL";
            tc1.UseColumnTextForButtonValue = true;
            tc1.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            tc1.FlatStyle = FlatStyle.Standard;
            tc1.CellTemplate.Style.BackColor = Color.Honeydew;
            tc1.DisplayIndex = 3;
            this.dgReadOnly.Columns.Insert(this.dgReadOnly.Columns.Count, tc1);
            // Each call adds one more subscription of the click handler to the grid.
            dgReadOnly.CellContentClick += new DataGridViewCellEventHandler(dgReadOnly_CellContentClick);
            DgReadOnlyDataBind();
        }

        /// <summary>
        /// Builds a new table from DomainReadOnlyList in list order, so a grid row index is the
        /// list index used for deletion.
        /// </summary>
        private void DgReadOnlyDataBind()
        {
            DataTable dt = new DataTable("ReadOnly");
            DataColumn colOid = new DataColumn("ID", typeof(System.Int64));
            dt.Columns.Add(colOid);
            DataColumn col = new DataColumn("Name", typeof(String));
            dt.Columns.Add(col);
            DataColumn col1 = new DataColumn("RegionName", typeof(String));
            dt.Columns.Add(col1);
            foreach (DomainItem item in this._activityItemInfo.DomainReadOnlyList)
            {
                DataRow dr = dt.NewRow();
                dr["ID"] = item.Oid;
                // The form name is looked up by matching the form OID with the item's Oid. Without
                // a match, Name stays DBNull. With several matches, the last one wins because the
                // loop does not stop.
                foreach (ProcessFormItem form in ProcessItemInfo.ProcessDefItem.FormList)
                {
                    if (form.OID == item.Oid)
                    {
                        dr["Name"] = form.Name;
                    }
                }
                dr["RegionName"] = item.DomainName;
                dt.Rows.Add(dr);
            }
            this.dgReadOnly.DataSource = dt;
        }

        /// <summary>
        /// Removes one read-only domain setting after confirmation. Only clicks on the button
        /// column at index 3 of a data row (not the header, RowIndex -1) are handled.
        /// </summary>
        private void dgReadOnly_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (this.dgReadOnly.Columns[e.ColumnIndex] is DataGridViewButtonColumn)
            {
                if (e.RowIndex != -1)
                {
                    if (e.ColumnIndex == 3)
                    {
                        int rowIndex = e.RowIndex;
                        // Cells 1 and 2 hold the form name and domain name in the column order set
                        // up by RegionReadOnlyDataGird.
                        string formName = this.dgReadOnly.Rows[rowIndex].Cells[1].Value.ToString();
                        string rName = this.dgReadOnly.Rows[rowIndex].Cells[2].Value.ToString();

                        if (formName == null) { formName = ""; }
                        if (rName == null) { rName = ""; }

                        if (MessageBox.Show("确认删除表单 " + formName + " 的域 " + rName + " 只读设置？", "流程编辑器提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            // rowIndex is used directly as the list index, which relies on the
                            // table having been built from DomainReadOnlyList in the same order.
                            this._activityItemInfo.DomainReadOnlyList.RemoveAt(rowIndex);

                        }
                        // The grid is rebound whether the user confirms or declines.
                        DgReadOnlyDataBind();

                    }
                }
            }
        }

        /// <summary>
        /// Sets up the read-parameter grid with columns form, domain, variable name and a delete
        /// button at index 3. It then attaches the click handler and binds DomainReadList.
        /// </summary>
        private void ConstructDGParamsRead()
        {
            this.dgParamRead.Columns.Clear();

            DataGridViewTextBoxColumn tcf = new DataGridViewTextBoxColumn();
            tcf.HeaderText = "表单";
            tcf.Name = "TABLEName";
            tcf.DisplayIndex = 0;
            tcf.DataPropertyName = "TABLEName";
            tcf.SortMode = DataGridViewColumnSortMode.NotSortable;
            tcf.ReadOnly = true;
            this.dgParamRead.Columns.Insert(this.dgParamRead.Columns.Count, tcf);

            DataGridViewTextBoxColumn tcr = new DataGridViewTextBoxColumn();
            tcr.HeaderText = "域";
            tcr.Name = "TableRegion";
            tcr.DisplayIndex = 1;
            tcr.DataPropertyName = "TableRegion";
            tcr.SortMode = DataGridViewColumnSortMode.NotSortable;
            tcr.ReadOnly = true;
            this.dgParamRead.Columns.Insert(this.dgParamRead.Columns.Count, tcr);
            DataGridViewTextBoxColumn tc11 = new DataGridViewTextBoxColumn();
            tc11.HeaderText = "变量名称";
            tc11.Name = "NAME";
            tc11.DisplayIndex = 2;
            tc11.DataPropertyName = "paramName";
            tc11.SortMode = DataGridViewColumnSortMode.NotSortable;
            tc11.ReadOnly = true;
            this.dgParamRead.Columns.Insert(this.dgParamRead.Columns.Count, tc11);

            DataGridViewButtonColumn tc11del = new DataGridViewButtonColumn();
            tc11del.HeaderText = "";
            tc11del.Text = "删除";
            tc11del.Name = "DEL";
            tc11del.UseColumnTextForButtonValue = true;
            tc11del.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            tc11del.FlatStyle = FlatStyle.Standard;
            tc11del.CellTemplate.Style.BackColor = Color.Honeydew;
            tc11del.DisplayIndex = 3;
            this.dgParamRead.Columns.Insert(this.dgParamRead.Columns.Count, tc11del);
            dgParamRead.CellContentClick += new DataGridViewCellEventHandler(this.dgParamRead_CellContentClick);
            ParamsDataBindRead();
        }

        /// <summary>
        /// Deletes a DomainReadList entry after confirmation. Cell 2 is the variable name column,
        /// the third defined by ConstructDGParamsRead, and the row index is the list index.
        /// </summary>
        private void dgParamRead_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (this.dgParamRead.Columns[e.ColumnIndex] is DataGridViewButtonColumn)
            {
                if (e.RowIndex != -1)
                {
                    if (e.ColumnIndex == 3)
                    {
                        int rowIndex = e.RowIndex;
                        string pName = this.dgParamRead.Rows[rowIndex].Cells[2].Value.ToString();

                        if (MessageBox.Show("确认删除 " + pName + "？", "流程编辑器提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            this._activityItemInfo.DomainReadList.RemoveAt(rowIndex);
                        }
                        this.ParamsDataBindRead();

                    }
                }
            }
        }

        /// <summary>
        /// Adds a read-domain entry only when a variable, a form and a domain are all selected.
        /// Otherwise the click does nothing. The form combo's value is parsed as the form's OID, so
        /// it must be numeric. Nothing checks for an existing entry, so adding the same selection
        /// twice gives two entries.
        /// </summary>
        private void button1_Click(object sender, EventArgs e) {

            if (this.comboRVar.SelectedIndex > -1 && combomRForm.SelectedIndex > -1 && comboRDomain.SelectedIndex > -1)
            {
                CsListItem formCsLi = (CsListItem)this.combomRForm.SelectedItem;
                CsListItem varCsLi = (CsListItem)comboRVar.SelectedItem;

                string vName = varCsLi.Name;
                long vOid = long.Parse(formCsLi.Value.ToString());
                // The domain name is taken from the combo's Text, not from a list item value.
                string rName = this.comboRDomain.Text;

                var dmItem = new DomainItem();
                dmItem.VariableName = vName;
                dmItem.Oid = vOid;
                dmItem.VariableID = varCsLi.Value.ToString();
                dmItem.DomainName = rName;
                this._activityItemInfo.DomainReadList.Add(dmItem);
                ParamsDataBindRead();
            }
        }

        /// <summary>
        /// Creates a new table for DomainReadList in list order. The form name comes from the first
        /// form whose OID matches the item's Oid, or stays DBNull if none matches.
        /// </summary>
        private void ParamsDataBindRead()
        {

            DataTable dt = new DataTable("PARAMS");
            DataColumn colTN = new DataColumn("TABLEName", typeof(string));
            dt.Columns.Add(colTN);
            DataColumn colTR = new DataColumn("TABLEREGION", typeof(string));
            dt.Columns.Add(colTR);
            DataColumn col = new DataColumn("PARAMNAME", typeof(string));
            dt.Columns.Add(col);
            foreach (DomainItem varItem in _activityItemInfo.DomainReadList)
            {
                DataRow dr = dt.NewRow();
                dr["PARAMNAME"] = varItem.VariableName;
                foreach (ProcessFormItem form in ProcessItemInfo.ProcessDefItem.FormList)
                {
                    if (form.OID == varItem.Oid)
                    {
                        dr["TABLEName"] = form.Name;
                        break;
                    }
                }
                dr["TABLEREGION"] = varItem.DomainName;
                dt.Rows.Add(dr);
            }
            this.dgParamRead.DataSource = dt;
        }

        /// <summary>
        /// Sets up the write-parameter grid, with variable name first, then form, domain and a
        /// delete button at index 3. It then attaches the click handler and binds DomainWriteList.
        /// </summary>
        private void ConstructDGParams()
        {
            this.dgParams.Columns.Clear();

            DataGridViewTextBoxColumn tc1 = new DataGridViewTextBoxColumn();
            tc1.HeaderText = "变量名称";
            tc1.Name = "NAME";
            tc1.DisplayIndex = 0;
            tc1.DataPropertyName = "paramName";
            tc1.SortMode = DataGridViewColumnSortMode.NotSortable;
            tc1.ReadOnly = true;
            this.dgParams.Columns.Insert(this.dgParams.Columns.Count, tc1);

            DataGridViewTextBoxColumn tcf = new DataGridViewTextBoxColumn();
            tcf.HeaderText = "表单";
            tcf.Name = "TABLEName";
            tcf.DisplayIndex = 1;
            tcf.DataPropertyName = "TABLEName";
            tcf.SortMode = DataGridViewColumnSortMode.NotSortable;
            tcf.ReadOnly = true;
            this.dgParams.Columns.Insert(this.dgParams.Columns.Count, tcf);
            DataGridViewTextBoxColumn tcr = new DataGridViewTextBoxColumn();
            tcr.HeaderText = "域";
            tcr.Name = "TableRegion";
            tcr.DisplayIndex = 2;
            tcr.DataPropertyName = "TableRegion";
            tcr.SortMode = DataGridViewColumnSortMode.NotSortable;
            tcr.ReadOnly = true;
            this.dgParams.Columns.Insert(this.dgParams.Columns.Count, tcr);

            DataGridViewButtonColumn tc11 = new DataGridViewButtonColumn();
            tc11.HeaderText = "";
            tc11.Text = "删除";
            tc11.Name = "DEL";
            tc11.UseColumnTextForButtonValue = true;
            tc11.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            tc11.FlatStyle = FlatStyle.Standard;
            tc11.CellTemplate.Style.BackColor = Color.Honeydew;
            tc11.DisplayIndex = 3;
            this.dgParams.Columns.Insert(this.dgParams.Columns.Count, tc11);
            this.dgParams.CellContentClick += new DataGridViewCellEventHandler(this.dgParams_CellContentClick);
            this.ParamsDataBind();
        }

        /// <summary>
        /// Creates a new table for DomainWriteList in list order, looking up each form name the
        /// same way as ParamsDataBindRead.
        /// </summary>
        private void ParamsDataBind()
        {

            DataTable dt = new DataTable("PARAMS");
            DataColumn col = new DataColumn("PARAMNAME", typeof(string));
            dt.Columns.Add(col);
            DataColumn colTN = new DataColumn("TABLEName", typeof(string));
            dt.Columns.Add(colTN);
            DataColumn colTR = new DataColumn("TABLEREGION", typeof(string));
            dt.Columns.Add(colTR);
            foreach (DomainItem varItem in _activityItemInfo.DomainWriteList)
            {
                DataRow dr = dt.NewRow();
                dr["PARAMNAME"] = varItem.VariableName;
                foreach (ProcessFormItem form in ProcessItemInfo.ProcessDefItem.FormList)
                {
                    if (form.OID == varItem.Oid)
                    {
                        dr["TABLEName"] = form.Name;
                        break;
                    }
                }
                dr["TABLEREGION"] = varItem.DomainName;
                dt.Rows.Add(dr);
            }
            this.dgParams.DataSource = dt;


        }

        /// <summary>
        /// Deletes a DomainWriteList entry after confirmation. Cell 0 is the variable name in this
        /// grid's column order, and the grid is rebound on either answer.
        /// </summary>
        private void dgParams_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (this.dgParams.Columns[e.ColumnIndex] is DataGridViewButtonColumn)
            {
                if (e.RowIndex != -1)
                {
                    if (e.ColumnIndex == 3)
                    {
                        int rowIndex = e.RowIndex;
                        string pName = this.dgParams.Rows[rowIndex].Cells[0].Value.ToString();

                        if (MessageBox.Show("确认删除 " + pName + "？", "流程编辑器提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            this._activityItemInfo.DomainWriteList.RemoveAt(rowIndex);
                        }
                        this.ParamsDataBind();

                    }
                }
            }
        }

        /// <summary>
        /// Adds a write-domain entry from the three W combos under the same rules as button1_Click
        /// for read entries: all three must be selected, the form value must parse as a long, and
        /// duplicates are not checked.
        /// </summary>
        private void butAdd_Click(object sender, EventArgs e) {

            if (this.comboWVar.SelectedIndex > -1 && combomWForm.SelectedIndex > -1 && comboWDomain.SelectedIndex > -1)
            {
                CsListItem formCsLi = (CsListItem)this.combomWForm.SelectedItem;
                CsListItem varCsLi = (CsListItem)comboWVar.SelectedItem;

                string vName = varCsLi.Name;
                long vOid = long.Parse(formCsLi.Value.ToString());
                string rName = this.comboWDomain.Text;

                var dmItem = new DomainItem();
                dmItem.VariableName = vName;
                dmItem.Oid = vOid;
                dmItem.VariableID = varCsLi.Value.ToString();
                dmItem.DomainName = rName;
                this._activityItemInfo.DomainWriteList.Add(dmItem);
                ParamsDataBind();

            }

        }
        #region progperty

        /// <summary>
        /// Reads and writes the activity name straight from the tbName text box.
        /// </summary>
        public string ActivityName {
            get { return tbName.Text; }
            set { tbName.Text = value; }
        }

        /// <summary>
        /// The setter stores the font and shows it as "name,size" in lbFont, so the value must be
        /// non-null because its Name and Size are read.
        /// </summary>
        public Font TextFont {
            get { return font; }
            set {
                font = value;
                lbFont.Text = font.Name + "," + font.Size.ToString();
            }
        }

        public System.Drawing.Color TextForeColor {
            get { return comTextColor.SelectedColor; }
            set { comTextColor.SelectedColor = value; }
        }

        public System.Drawing.Color TextBackColor1 {
            get { return comBackColor1.SelectedColor; }
            set { comBackColor1.SelectedColor = value; }
        }
        public System.Drawing.Color TextBackColor2 {
            get { return comBackColor2.SelectedColor; }
            set { comBackColor2.SelectedColor = value; }
        }

        /// <summary>
        /// Maps the combo index to an alignment: 0 is Near, 1 is Far, 2 is Center, and any other
        /// index, including no selection, is Center. The setter maps back the same way and falls
        /// back to index 2.
        /// </summary>
        public System.Drawing.StringAlignment TextAlignMent {
            get {
                switch (alignMentCombox.SelectedIndex) {
                    case 0:
                        return System.Drawing.StringAlignment.Near;
                    case 1:
                        return System.Drawing.StringAlignment.Far;
                    case 2:
                        return System.Drawing.StringAlignment.Center;
                    default:
                        return System.Drawing.StringAlignment.Center;
                }
            }
            set {
                switch (value) {
                    case System.Drawing.StringAlignment.Near:
                        alignMentCombox.SelectedIndex = 0;
                        break;
                    case System.Drawing.StringAlignment.Far:
                        alignMentCombox.SelectedIndex = 1;
                        break;
                    case System.Drawing.StringAlignment.Center:
                        alignMentCombox.SelectedIndex = 2;
                        break;
                    default:
                        alignMentCombox.SelectedIndex = 2;
                        break;
                }
            }
        }

        /// <summary>
        /// Same mapping as TextAlignMent, applied to the vertical alignment combo.
        /// </summary>
        public System.Drawing.StringAlignment TextValignMent {
            get {
                switch (vlignMentCombox.SelectedIndex) {
                    case 0:
                        return System.Drawing.StringAlignment.Near;
                    case 1:
                        return System.Drawing.StringAlignment.Far;
                    case 2:
                        return System.Drawing.StringAlignment.Center;
                    default:
                        return System.Drawing.StringAlignment.Center;
                }
            }
            set {
                switch (value) {
                    case System.Drawing.StringAlignment.Near:
                        vlignMentCombox.SelectedIndex = 0;
                        break;
                    case System.Drawing.StringAlignment.Far:
                        vlignMentCombox.SelectedIndex = 1;
                        break;
                    case System.Drawing.StringAlignment.Center:
                        vlignMentCombox.SelectedIndex = 2;
                        break;
                    default:
                        vlignMentCombox.SelectedIndex = 2;
                        break;
                }
            }
        }
        #endregion

        /// <summary>
        /// Clears _MsgUserList and refills it with the text between the first 【 and the first 】 of
        /// each list box item, in list order. For example, "abc【x】" yields "x". Each item must
        /// contain 【 before 】, or Substring throws.
        /// </summary>
        private void GetMsgList()
        {
            this._MsgUserList.Clear();
            for (int i = 0; i < this.listBoxMsg.Items.Count; i++)
            {
                string text = this.listBoxMsg.Items[i].ToString();
                int start = text.IndexOf("【");
                int end = text.IndexOf("】");
                string userme = text.Substring(start + 1, end - start - 1);
                this._MsgUserList.Add(userme);
            }
        }

    }
}
