/*
 * Edits the properties of a route between a start and an end activity: its name, route type, loop
 * intersection activity IDs, cancel items and condition filters. Load builds the filter grid,
 * drops the tab titled "退回取消节点", and fills the activity combo and the loop-ID list from
 * ProcessItemInfo.ActionIDAndNameList and ActivityItemInfo. Loop IDs live only in the list box
 * until the form closes with OK. Filter rows go into FilterList as soon as a row is submitted or
 * deleted, and DataBind then rebuilds the grid from FilterList. Each read of ActivityItemInfo also
 * copies the name box and route type into the item.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using norviNia.EProcess.Core.WfActivityModel;
using norviNia.EProcess.Core.WfProcessModel;
using norviNia.EProcess.Framework.Controls;
using VariableType = norviNia.EProcess.Core.VariableType;
using norviNia.EProcess.Core.Common;
using norviNia.EProcess.Core.Entities;
using norviNia.EProcess.Framework;
using norviNia.EProcess.Core.Base;
using System.Collections;

namespace norviNia.EProcess.Core.Forms
{
    public partial class DlgNavProp : Form
    {
        #region members
        /// <summary>
        /// Font for the route's label text; btnFont and TextFont replace it and keep lbFont in
        /// step.
        /// </summary>
        private Font font = new Font("Arial", 9);
        #endregion

        public DlgNavProp()
        {
            InitializeComponent();
        }
        private void DlgNavProp_Load(object sender, EventArgs e)
        {
            // Builds the filter columns and binds FilterList into them; this reads ProcessItemInfo
            // and _activityItemInfo, so both must be set before the form loads.
            ConstructParamGridView();
            foreach (TabPage tabPage in tabControl1.TabPages)
            {
                if (tabPage.Text == "退回取消节点")
                {
                    // Only the first tab with this title is removed; the break ends the search
                    // there.
                    this.tabControl1.TabPages.Remove(tabPage);
                    break;
                }
            }
            // Both fills read ProcessItemInfo.ActionIDAndNameList, whose keys are activity IDs and
            // whose values are their names.
            InitDrapDownItemInfo();
            InitListItemInfo();
        }

        private void InitDrapDownItemInfo()
        {
            // Entries are built as "ID【name】", the same text format the loop-ID list uses, so
            // button5 can copy a combo entry straight into ItemIDlist and SetLoopItemID can cut
            // the ID back out at 【.
            comboItem.Items.Clear();
            foreach (KeyValuePair<string, string> item in ProcessItemInfo.ActionIDAndNameList)
            {
                
                string value = null;
                string name = null;
                // A null name is treated as empty, giving "ID【】".
                if (item.Value == null)
                {
                    name = "";
                }
                else
                {
                    name = item.Value;
                }
                // Names over 8 characters are cut to their first 8 plus "...". Example: key "A1"
                // with the 12-character name "ApprovalStep" becomes "A1【Approval...】", while the
                // name "Review" gives "A1【Review】".
                if (name.Length > 8)
                {
                    value = item.Key + "【" + name.Substring(0, 8) + "...】";
                }
                else
                {
                    value =  item.Key + "【" + name  + "】";
                }
                if (value != null)
                {
                    comboItem.Items.Add(value);
                }

            }
        }
      

        private void InitListItemInfo()
        {
            // Shows the stored loop intersection IDs in the same "ID【name】" format; IDs that match
            // no activity are collected and listed after all the matching ones.
            ItemIDlist.Items.Clear();
            List<string> deletedIDlist = new List<string>();
            if (ActivityItemInfo.LoopPathIntersectActivityIDs.Count > 0)
            {
                foreach (string itemID in ActivityItemInfo.LoopPathIntersectActivityIDs)
                {
                    bool isExistItem = false;
                    //验证是否删除了原ID活动
                    foreach (KeyValuePair<string, string> item in ProcessItemInfo.ActionIDAndNameList)
                    {
                        // Each stored ID is searched for linearly in the activity list, and the
                        // first key match wins.
                        if (item.Key == itemID)
                        {
                            isExistItem = true;
                            string value = null;
                            string name = null;
                            if (item.Value == null)
                            {
                                name = "";
                            }
                            else
                            {
                                name = item.Value;
                            }
                            if (name.Length > 8)
                            {
                                value = item.Key + "【" + name.Substring(0, 8) + "...】";
                            }
                            else
                            {
                                value =  item.Key + "【" + name + "】";
                            }

                            ItemIDlist.Items.Add(value);
                            break;
                        }
                    }
                    // The stored ID matched no activity key.
                    if (isExistItem == false)
                    {
                        deletedIDlist.Add(itemID);
                    }
                }
            }
            if (deletedIDlist.Count > 0)
            {
                foreach (string deleteID in deletedIDlist)
                {
                    // The marker text still begins with the ID followed by 【, so SetLoopItemID
                    // keeps such IDs when the dialog is confirmed unless the user deletes them.
                    // Example: "X9【本ID环节已删除】" is saved back as "X9".
                    ItemIDlist.Items.Add(deleteID + "【本ID环节已删除】");
                }
            }
        }


        /// <summary>
        /// Adds the selected combo entry to the loop list unless the exact same text is already
        /// there; nothing happens when no entry is selected.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            if (comboItem.SelectedItem != null && !ItemIDlist.Items.Contains(comboItem.SelectedItem.ToString()))
            {
                ItemIDlist.Items.Add(comboItem.SelectedItem.ToString());
            }
        }

        private void button4_Click(object sender, EventArgs e)
        {
            //确认是否删除
            if (ItemIDlist.SelectedItems.Count > 0 && MessageBox.Show("确认删除？", "流程编辑器提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // Walks from the end so that removing an item does not shift the indexes still to
                // be visited; each selected item is removed.
                for (int i = ItemIDlist.Items.Count - 1; i >= 0; i--)
                {
                    if (ItemIDlist.SelectedItems.Contains(ItemIDlist.Items[i]))
                    {
                        ItemIDlist.Items.Remove(ItemIDlist.Items[i]);
                    }
                }
            }
        }

        private void button3_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("确认清空？", "流程编辑器提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // Clears only the list box; LoopPathIntersectActivityIDs does not change until the
                // form closes with OK.
                ItemIDlist.Items.Clear();
            }
        }

        private void SetLoopItemID()
        {
            // Rebuilds LoopPathIntersectActivityIDs from the list box in list order, discarding
            // the previous contents. Each access goes through the ActivityItemInfo getter, which
            // also copies tbName and the route type into the item.
            ActivityItemInfo.LoopPathIntersectActivityIDs.Clear();
            for (int i = 0; i < ItemIDlist.Items.Count; i++)
            {
                // Every entry this form puts in the list has the ID before its first 【, so cutting
                // there recovers it: "A1【Approval...】" gives "A1".
                int index = ItemIDlist.Items[i].ToString().IndexOf("【");
                string id = ItemIDlist.Items[i].ToString().Substring(0, index);
                ActivityItemInfo.LoopPathIntersectActivityIDs.Add(id);
            }
        }

        private void cbRouteType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 maps to NextActivity in the ActivityItemInfo getter, and the loop-list
            // buttons are usable there.
            if (cbRouteType.SelectedIndex == 0)
            {
                button3.Enabled = true;
                button4.Enabled = true;
                button5.Enabled = true;
            }
            // Index 1 maps to ReturnActivity, which needs an empty loop list, so a non-empty list
            // is cleared after confirmation.
            if (cbRouteType.SelectedIndex == 1)
            {
                if (ItemIDlist.Items.Count > 0)
                {
                    if (MessageBox.Show("循环交点将被清空，是否继续？", "流程编辑器提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        ItemIDlist.Items.Clear();
                    }
                    else
                    {
                        // Setting the index back raises this handler again with index 0, which
                        // re-enables the buttons; the return keeps the code below from disabling
                        // them.
                        cbRouteType.SelectedIndex = 0;
                        return;
                    }
                }
                // The buttons are disabled for index 1; indexes 2 to 4 leave them in whatever
                // state they had.
                button3.Enabled = false;
                button4.Enabled = false;
                button5.Enabled = false;
            }
        }



        /// <summary>
        /// Fills the cancel checklist with one "name(ID)" entry per activity, carrying the ID as
        /// the item value. An entry is pre-checked when CancelItemList already holds its ID. This
        /// reads _activityItemInfo, so it must be called after ActivityItemInfo is set.
        /// </summary>
        public void InitParallList()
        {
            cbCancelList.Items.Clear();
            foreach (KeyValuePair<string, string> item in ProcessItemInfo.ActionIDAndNameList)
            {
                // A null name gives "(ID)", since string concatenation treats null as empty.
                CsListItem csItem = new CsListItem(item.Value + "(" + item.Key + ")", item.Key);
                if (_activityItemInfo.CancelItemList.Contains(item.Key))
                {
                    cbCancelList.Items.Add(csItem, true); 
                }
                else
                {
                    cbCancelList.Items.Add(csItem, false);
                }
            }
        }

        private void SetCancelItem()
        {
            // Rebuilds CancelItemList from the checked entries, using each entry's ID value rather
            // than its display text.
            _activityItemInfo.CancelItemList.Clear();
            for (int i = 0; i < cbCancelList.Items.Count; i++)
            {
                if (cbCancelList.GetItemChecked(i))
                {
                    _activityItemInfo.CancelItemList.Add(((CsListItem)cbCancelList.Items[i]).Value.ToString());
                }
            }
        }

        #region functions
        /// <summary>
        /// Creates the seven grid columns in a fixed order: RELATION, paramNAME, OPERATOR, VALUE,
        /// then the buttons ADD, SUBMIT and DEL. dgFilter_CellContentClick relies on these
        /// positions. The DataPropertyName of the first four must match the DataTable column names
        /// built in DataBind.
        /// </summary>
        private void ConstructParamGridView()
        {
            string[] strVariable = null;
            int m = 0;
            // The variable names become the choices of the paramNAME column.
            strVariable = new string[ProcessItemInfo.ProcessDefItem.VariableList.Count];
            foreach (ProcessVariableItem varItem in ProcessItemInfo.ProcessDefItem.VariableList)
            {
                strVariable[m] = varItem.Name;
                m++;
            }
            // Columns already in the grid are removed first, so the indexes below start at 0.
            this.dgFilter.Columns.Clear();
            #region new column
            DataGridViewComboBoxColumn we;
            we = new DataGridViewComboBoxColumn();
            we.Width = 45;
            we.Name = "RELATION";
            we.HeaderText = "关系";
            // The empty choice lets a row have no relation; submit accepts a blank relation only
            // on row 0.
            we.Items.Add("");
            we.Items.Add("AND");
            we.Items.Add("OR");
            we.DataPropertyName = "RELATION";
            we.DisplayIndex = 0;
            we.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgFilter.Columns.Insert(dgFilter.Columns.Count, we);
            {
                DataGridViewComboBoxColumn xp;
                xp = new DataGridViewComboBoxColumn();
                xp.HeaderText = "变量名称";
                xp.Name = "paramNAME";
                xp.DataPropertyName = "paramNAME";
                xp.DisplayIndex = 1;
                if (strVariable != null) xp.DataSource = strVariable;
                xp.SortMode = DataGridViewColumnSortMode.NotSortable;
                dgFilter.Columns.Insert(dgFilter.Columns.Count, xp);
                {
                    DataGridViewComboBoxColumn pl;
                    pl = new DataGridViewComboBoxColumn();
                    pl.Width = 45;
                    pl.Name = "OPERATOR";
                    pl.HeaderText = "操作符";
                    pl.Items.Add("=");
                    pl.Items.Add(">");
                    pl.Items.Add("<");
                    pl.Items.Add(">=");
                    pl.Items.Add("<=");
                    pl.Items.Add("!=");
                    pl.DataPropertyName = "OPERATOR";
                    pl.DisplayIndex = 2;
                    pl.SortMode = DataGridViewColumnSortMode.NotSortable;
                    dgFilter.Columns.Insert(dgFilter.Columns.Count, pl);
                    {
                        DataGridViewTextBoxColumn lp;
                        lp = new DataGridViewTextBoxColumn();
                        lp.HeaderText = "值";
                        lp.Name = "VALUE";
                        lp.DisplayIndex = 3;
                        lp.DataPropertyName = "VALUE";
                        lp.SortMode = DataGridViewColumnSortMode.NotSortable;
                        lp.ReadOnly = false;
                        dgFilter.Columns.Insert(dgFilter.Columns.Count, lp);
                        {
                            DataGridViewButtonColumn mp;
                            mp = new DataGridViewButtonColumn();
                            mp.HeaderText = "";
                            mp.Text = "新建";
                            mp.Name = "ADD";
                            mp.UseColumnTextForButtonValue = true;
                            mp.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                            mp.FlatStyle = FlatStyle.Standard;
                            mp.CellTemplate.Style.BackColor = Color.Honeydew;
                            mp.DisplayIndex = 4;
                            dgFilter.Columns.Insert(dgFilter.Columns.Count, mp);

                            {
                                DataGridViewButtonColumn aew;
                                aew = new DataGridViewButtonColumn();
                                aew.HeaderText = "";
                                aew.Text = "提交";
                                aew.Name = "SUBMIT";
                                aew.UseColumnTextForButtonValue = true;
                                aew.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                                aew.FlatStyle = FlatStyle.Standard;
                                aew.CellTemplate.Style.BackColor = Color.Honeydew;
                                aew.DisplayIndex = 5;
                                dgFilter.Columns.Insert(dgFilter.Columns.Count, aew);

                                {
                                    DataGridViewButtonColumn mp1;
                                    mp1 = new DataGridViewButtonColumn();
                                    mp1.HeaderText = "";
                                    mp1.Text = "删除";
                                    mp1.Name = "DEL";
                                    mp1.UseColumnTextForButtonValue = true;
                                    mp1.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                                    mp1.FlatStyle = FlatStyle.Standard;
                                    mp1.CellTemplate.Style.BackColor = Color.Honeydew;
                                    mp1.DisplayIndex = 6;
                                    dgFilter.Columns.Insert(dgFilter.Columns.Count, mp1);

                                    // Attached after the columns exist, once for each call of this
                                    // method.
                                    this.dgFilter.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgFilter_CellContentClick);

                                    // Initial binding without a forced blank row; DataBind still
                                    // adds one when FilterList produces no rows.
                                    this.DataBind(false);
                                }
                            }
                        }
                    }
                }
            }
            #endregion
        }
        #endregion
        #region dgFilter button
        private void dgFilter_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {

                // Only clicks on button columns, and never on the header row (-1), are handled.
                // The handler branches on e.ColumnIndex values of 4, 5 and 6, and reads the row's
                // cells at indexes 0 to 3.
                DataGridViewColumn dgc = dgFilter.Columns[e.ColumnIndex];
                if (dgc is DataGridViewButtonColumn)
                {
                    // Grid rows map one to one onto FilterList entries, because DataBind adds a
                    // row for each remaining filter in order, followed by at most one blank row.
                    int j = e.RowIndex;
                    if (e.RowIndex != -1)
                    {
                        #region 新建变量
                        if (e.ColumnIndex == 4)
                        {
                            // Rebinds with an extra blank row for a new condition; unsubmitted
                            // edits in other rows are lost because the table is rebuilt from
                            // FilterList.
                            this.DataBind(true);
                        }
                        #endregion

                        #region 提交
                        if (e.ColumnIndex == 5)
                        {
                            if (MessageBox.Show("提交后，条件设置将被提交，是否继续？", "流程编辑器", MessageBoxButtons.OKCancel) == DialogResult.OK)
                            {

                                // DBNull cell values become empty strings through ToString, so
                                // blank cells fail the empty checks below. A null Value throws and
                                // ends up in the outer catch, which shows the exception message.
                                string paramName = dgFilter.Rows[j].Cells[1].Value.ToString();
                                string compName = dgFilter.Rows[j].Cells[2].Value.ToString();
                                string value = dgFilter.Rows[j].Cells[3].Value.ToString();
                                string relationName = dgFilter.Rows[j].Cells[0].Value.ToString();
                                // A blank relation is stored as null in the filter.
                                if (relationName == "")
                                {
                                    relationName = null;
                                }
                                // Rows after the first need all four cells, including AND or OR;
                                // row 0 may omit the relation.
                                if (e.RowIndex > 0)
                                {
                                    if ((string.IsNullOrEmpty(paramName) == true) || (string.IsNullOrEmpty(compName) == true) || (string.IsNullOrEmpty(value) == true) || (string.IsNullOrEmpty(relationName) == true))
                                    {
                                        MessageBox.Show("请检查是否有空值。", "流程编辑器提示");
                                        return;
                                    }
                                }
                                if (e.RowIndex == 0)
                                {
                                    if ((string.IsNullOrEmpty(paramName) == true) || (string.IsNullOrEmpty(compName) == true) || (string.IsNullOrEmpty(value) == true))
                                    {
                                        MessageBox.Show("请检查是否有空值。", "流程编辑器提示");
                                        return;
                                    }
                                }

                                ProcessVariableItem varItem = null;
                                // Finds the variable by name; the first match wins, and varItem
                                // stays null if none matches.
                                foreach (ProcessVariableItem item in ProcessItemInfo.ProcessDefItem.VariableList)
                                {
                                    if (item.Name == paramName)
                                    {
                                        varItem = item;
                                        break;
                                    }
                                }

                                {
                                    // When j lies within FilterList, the row shows an existing
                                    // filter, which is updated in place. Otherwise the row is the
                                    // blank one, and a new filter is appended. Example: with two
                                    // filters, submitting row 2 (the blank row) takes the else
                                    // branch and FilterList grows to three.
                                    if (_activityItemInfo.FilterList.Count - 1 >= j)
                                    {
                                        FilterItem itemFilt = (FilterItem)_activityItemInfo.FilterList[j];
                                        // Without a matching variable the existing filter is left
                                        // untouched and no message is shown.
                                        if (varItem != null)
                                        {
                                            try
                                            {
                                                // Value is stored with the variable's type: a
                                                // Decimal variable with the text "12.5" stores
                                                // 12.5m, and a Boolean needs true or false in any
                                                // letter case. Types outside the four cases leave
                                                // Value as it was.
                                                switch (varItem.VarType)
                                                {
                                                    case VariableType.String:
                                                        itemFilt.Value = value.ToString();
                                                        break;
                                                    case VariableType.Decimal:
                                                        itemFilt.Value = decimal.Parse(value.ToString());
                                                        break;
                                                    case VariableType.Date:
                                                        itemFilt.Value = DateTime.Parse(value.ToString());
                                                        break;
                                                    case VariableType.Boolean:
                                                        itemFilt.Value = bool.Parse(value.ToString());
                                                        break;
                                                }
                                            }
                                            catch
                                            {
                                                // A parse failure returns before any field of the
                                                // filter changes, since the assignments below are
                                                // skipped.
                                                MessageBox.Show("参数类型和值类型不匹配。", "流程编辑器提示");
                                                return;
                                            }
                                            // Name and VariableName both get the variable name;
                                            // DataBind matches filters to variables through
                                            // VariableName.
                                            itemFilt.OperateName = compName;
                                            itemFilt.RelationName = relationName;
                                            itemFilt.Name = paramName;
                                            itemFilt.VariableName = paramName;
                                            itemFilt.ID = varItem.ID;
                                            // Rebinds without a blank row, so the edited filter is
                                            // shown again from FilterList.
                                            this.DataBind(false);
                                        }
                                    }
                                    else
                                    {
                                        FilterItem itemFilt = new FilterItem();
                                        itemFilt.VariableName = paramName;
                                        itemFilt.OperateName = compName;
                                        itemFilt.RelationName = relationName;
                                        // Unlike the update path, parsing here has no local catch.
                                        // A bad value or a missing variable reaches the outer
                                        // catch, which shows the exception message, and no filter
                                        // is added.
                                        switch (varItem.VarType)
                                        {
                                            case VariableType.String:
                                                itemFilt.Value = value.ToString();
                                                break;
                                            case VariableType.Decimal:
                                                itemFilt.Value = decimal.Parse(value.ToString());
                                                break;
                                            case VariableType.Date:
                                                itemFilt.Value = DateTime.Parse(value.ToString());
                                                break;
                                            case VariableType.Boolean:
                                                itemFilt.Value = bool.Parse(value.ToString());
                                                break;
                                        }
                                        itemFilt.ID = varItem.ID;
                                        _activityItemInfo.FilterList.Add(itemFilt);
                                        // The new filter is appended before rebinding, and true
                                        // adds a fresh blank row beneath it for the next
                                        // condition.
                                        this.DataBind(true);
                                    }
                                }
                            }
                        }
                        #endregion

                        #region 删除
                        if (e.ColumnIndex == 6)
                        {
                            int row = e.RowIndex;
                            // A click on the blank row, or on any row beyond FilterList, only
                            // rebinds, which drops that unsaved row.
                            if (_activityItemInfo.FilterList.Count == 0 || row > _activityItemInfo.FilterList.Count - 1)
                            {
                                this.DataBind(false);
                                return;
                            }
                            // The name for the prompt is read before removal. Since the grid row
                            // index equals the FilterList index, RemoveAt(row) removes the filter
                            // shown in that row.
                            string varName = dgFilter.Rows[row].Cells[1].Value.ToString();
                            if (MessageBox.Show("确认删除变量 " + varName + "？", "流程编辑器提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                            {

                                _activityItemInfo.FilterList.RemoveAt(row);
                            }
                            // Rebinds whether or not the user confirmed, which also discards
                            // unsubmitted edits in other rows.
                            this.DataBind(false);
                        }
                        #endregion

                    }
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "流程编辑器提示");
            }
        }

        /// <summary>
        /// 填充数据
        /// </summary>
        private void DataBind(bool IsNew)
        {
            // The table's column names match the DataPropertyName of the grid's first four
            // columns, so using it as DataSource fills those columns.
            DataTable dt = new DataTable("paramNAME");
            DataColumn dcRelation = new DataColumn("RELATION", typeof(string));
            dt.Columns.Add(dcRelation);
            DataColumn varName = new DataColumn("paramNAME", typeof(string));
            dt.Columns.Add(varName);
            DataColumn dc = new DataColumn("OPERATOR", typeof(string));
            dt.Columns.Add(dc);
            DataColumn dc2 = new DataColumn("VALUE", typeof(string));
            dt.Columns.Add(dc2);


            IList<string> paramNames = new List<string>();
            foreach (ProcessVariableItem varItem in ProcessItemInfo.ProcessDefItem.VariableList)
            {
                paramNames.Add(varItem.Name);
            }


            {
                {
                    // Filters whose VariableName is no longer a process variable are removed from
                    // FilterList itself, while the loop walks the collection returned by Clone.
                    // After this step every remaining filter finds its variable below, so each one
                    // produces exactly one row, in FilterList order.
                    ActivityExtCollection fd = _activityItemInfo.FilterList.Clone();
                    foreach (FilterItem filterItem in fd)
                    {
                        if (!paramNames.Contains(filterItem.VariableName))
                        {
                            _activityItemInfo.FilterList.Remove(filterItem);
                        }
                    }
                }

                {


                    foreach (FilterItem item in _activityItemInfo.FilterList)
                    {
                        DataRow dr = dt.NewRow();
                        ProcessVariableItem varItem = null;
                        foreach (ProcessVariableItem pvItem in ProcessItemInfo.ProcessDefItem.VariableList)
                        {
                            if (pvItem.Name == item.VariableName)
                            {
                                varItem = pvItem;
                                break;
                            }
                        }
                        if (varItem != null)
                        {
                            dr["paramNAME"] = varItem.Name;
                            dr["OPERATOR"] = item.OperateName;
                            // Each of the four types is shown through ToString; a type outside
                            // these cases leaves VALUE empty.
                            switch (varItem.VarType)
                            {
                                case VariableType.String:
                                    dr["VALUE"] = item.Value.ToString();
                                    break;
                                case VariableType.Decimal:
                                    dr["VALUE"] = item.Value.ToString();
                                    break;
                                case VariableType.Date:
                                    dr["VALUE"] = item.Value.ToString();
                                    break;
                                case VariableType.Boolean:
                                    dr["VALUE"] = item.Value.ToString();
                                    break;
                            }
                            dr["RELATION"] = item.RelationName;
                            dt.Rows.Add(dr);

                        }
                    }
                    // A blank row is added when no filter produced a row, so the grid always
                    // offers a row to fill in. IsNew also adds one after the existing filters.
                    if ((dt.Rows.Count == 0) || IsNew)
                    {
                        DataRow drdefault = dt.NewRow();

                        drdefault["paramNAME"] = DBNull.Value;
                        drdefault["OPERATOR"] = DBNull.Value;
                        drdefault["VALUE"] = DBNull.Value;
                        drdefault["RELATION"] = DBNull.Value;
                        dt.Rows.Add(drdefault);
                    }

                    // Replacing the data source discards whatever the grid showed before,
                    // including edits not yet submitted.
                    this.dgFilter.DataSource = dt;

                }
            }
        }
        #endregion
        #region properties
        public string ActivityName
        {
            get { return tbName.Text; }
            set { tbName.Text = value; }
        }
        /// <summary>
        /// 获取或设置约束名称字体
        /// </summary>
        public System.Drawing.Font TextFont
        {
            get { return font; }
            // Setting the font also refreshes lbFont as "name,size", for example "Arial,9".
            set { font = value; lbFont.Text = font.Name + "," + font.Size.ToString(); }
        }
        /// <summary>
        /// 获取或设置约束名称颜色
        /// </summary>
        public System.Drawing.Color TextForeColor
        {
            get { return ddlColor.SelectedColor; }
            set { ddlColor.SelectedColor = value; }
        }
        /// <summary>
        /// 获取或设置约束名称排列方向
        /// </summary>
        public StringFormatFlags FormatFlag
        {
            get
            {
                // No selection (-1) is read the same as index 0.
                if (cbFormatFlag.SelectedIndex == 0 || cbFormatFlag.SelectedIndex == -1)
                    return StringFormatFlags.DirectionRightToLeft;
                else
                    return StringFormatFlags.DirectionVertical;
            }
            set
            {
                // Any other flag value leaves the selection unchanged.
                if (value == StringFormatFlags.DirectionRightToLeft)
                    cbFormatFlag.SelectedIndex = 0;
                if (value == StringFormatFlags.DirectionVertical)
                    cbFormatFlag.SelectedIndex = 1;
            }
        }
        /// <summary>
        /// 获取或设置线条颜色
        /// </summary>
        public object EntityForeColor
        {
            // null means no color is chosen.
            get { return clDdlPenColor.SelectedIndex >= 0 ? (object)clDdlPenColor.SelectedColor : null; }
            set
            {
                // Setting null clears the selection, so the getter returns null.
                if (value == null) { clDdlPenColor.SelectedIndex = -1; return; }
                clDdlPenColor.SelectedColor = (Color)value;
            }
        }
        /// <summary>
        /// 获取或设置线条样式
        /// </summary>
        public object EntityPenStyle
        {
            get { return dashDdlPenStyle.SelectedIndex >= 0 ? (object)dashDdlPenStyle.SelectedDashStyle : null; }
            set
            {
                if (value == null) { dashDdlPenStyle.SelectedIndex = -1; return; }
                dashDdlPenStyle.SelectedDashStyle = (DashStyle)value;
            }
        }
        /// <summary>
        /// 获取或设置线条宽度
        /// </summary>
        public object EntityPenWidth
        {
            // The control's Minimum doubles as a marker: any Minimum other than 0.26 reads as
            // null; otherwise the width is returned as a float.
            get { return (numPenWidth.Minimum != 0.26m) ? null : (object)Convert.ToSingle(numPenWidth.Value); }
            set
            {
                // Setting null lowers Minimum and the value to 0, so later reads return null; this
                // setter never raises Minimum back to 0.26.
                if (value == null) { numPenWidth.Minimum = 0; numPenWidth.Value = numPenWidth.Minimum; return; }
                // Values outside the control's range fall back to Minimum. Example: with Minimum
                // 0.26, setting 0.1 stores 0.26.
                if (Convert.ToDecimal(value) >= numPenWidth.Minimum &&
                    Convert.ToDecimal(value) <= numPenWidth.Maximum)
                    numPenWidth.Value = Convert.ToDecimal(value); else numPenWidth.Value = numPenWidth.Minimum;
            }
        }
        public string StartActivityName
        {
            // Null names are ignored, leaving the box's text as it was.
            set { if (value != null) tbStart.Text = value; }
        }
        public string EndActivityName
        {
            set { if (value != null) tbEnd.Text = value; }
        }
        /// <summary>
        /// 获取或设置流向数据
        /// </summary>
        public ActivityItem ActivityItemInfo
        {
            get
            {
                // Each read writes the dialog's name and route type into the item, so callers get
                // the edited values without a separate save step.
                if (_activityItemInfo != null)
                {
                    _activityItemInfo.Name = tbName.Text;
                    // Indexes map 0 to NextActivity, 1 to ReturnActivity, 2 to NavigationFilter, 3
                    // to FilterReturn and 4 to Other; no selection falls back to NextActivity.
                    switch (cbRouteType.SelectedIndex)
                    {
                        case 0:
                            _activityItemInfo.ActivityNavigation = NavigationType.NextActivity;
                            break;
                        case 1:
                            _activityItemInfo.ActivityNavigation = NavigationType.ReturnActivity;
                            break;
                        case 2:
                            _activityItemInfo.ActivityNavigation = NavigationType.NavigationFilter;
                            break;
                        case 3:
                            _activityItemInfo.ActivityNavigation = NavigationType.FilterReturn;
                            break;
                        case 4:
                            _activityItemInfo.ActivityNavigation = NavigationType.Other;
                            break;
                        default:
                            _activityItemInfo.ActivityNavigation = NavigationType.NextActivity;
                            break;

                    }
                }
                return _activityItemInfo;
            }
            set
            {
                // Null leaves the controls as they are but still clears the stored item, after
                // which the getter returns null.
                if (value != null)
                {
                    tbID.Text = value.ID;
                    tbName.Text = value.Name;
                    // NavigationFilter is shown as index 0 and FilterReturn as index 1, so reading
                    // the item back without changing the combo stores NextActivity or
                    // ReturnActivity. Setting SelectedIndex raises
                    // cbRouteType_SelectedIndexChanged, which toggles the loop-list buttons.
                    switch (value.ActivityNavigation)
                    {
                        case NavigationType.NextActivity:
                            cbRouteType.SelectedIndex = 0;
                            break;
                        case NavigationType.ReturnActivity:
                            cbRouteType.SelectedIndex = 1;
                            break;
                        case NavigationType.NavigationFilter:
                            cbRouteType.SelectedIndex = 0;
                            break;
                        case NavigationType.FilterReturn:
                            cbRouteType.SelectedIndex = 1;
                            break;
                        case NavigationType.Other:
                            cbRouteType.SelectedIndex = 4;
                            break;
                    }
                }
                // Stored after the controls are filled; the getter modifies and returns this same
                // stored value.
                _activityItemInfo = value;
            }
        }
        #endregion

        #region contextmenu
        private void contextMenuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Menu items are told apart by their Tag text; items without a Tag do nothing.
            object tag = e.ClickedItem.Tag;
            if (tag == null)
            {
                return;
            }
            switch (tag.ToString())
            {
                case "PastCancelItem":
                    this.PastCancelItem();
                    break;
                case "ClearSelect":
                   
                    // Unchecks every cancel entry; CancelItemList itself changes only through
                    // SetCancelItem.
                    for (int i = 0; i < cbCancelList.Items.Count; i++)
                    {
                        cbCancelList.SetItemChecked(i, false);
                    }
                    break;
            }
        }
        private void PastCancelItem()
        {
            // Pasting requires clipboard data in the "cancelFormat" format; without it the current
            // checks are kept.
            if (!Clipboard.ContainsData("cancelFormat")) return;

            // All entries are unchecked first, so after pasting the checks mirror the clipboard
            // contents, limited to activities in the list.
            for (int i = 0; i < cbCancelList.Items.Count; i++)
            {
                cbCancelList.SetItemChecked(i, false);
            }
            object lp = Clipboard.GetData("cancelFormat");
            if (lp != null)
            {
                // The clipboard data is cast to EntityCollection. Only entities of type Activity
                // are used, each through the ActivityItemInfo ID of its CsFlowEntity.
                EntityCollection HY = (EntityCollection)lp;
                foreach (CsEntity entity in HY)
                {
                    if (entity.CsEtityType == EntityType.Activity)
                    {
                        string actID = ((CsFlowEntity)entity).ActivityItemInfo.ID;

                        // Every list entry whose ID value equals the activity ID is checked; IDs
                        // with no entry are skipped.
                        for (int i = 0; i < cbCancelList.Items.Count; i++)
                        {
                            if ((((CsListItem)cbCancelList.Items[i]).Value.ToString()) == actID)
                            {
                                cbCancelList.SetItemChecked(i, true);
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region events
        private void DlgNavProp_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only an OK result saves the loop IDs; other results leave
            // LoopPathIntersectActivityIDs as it was, though filters already submitted stay in
            // FilterList.
            if (DialogResult == DialogResult.OK)
            {
                SetLoopItemID();
                // Clears the whole system clipboard, including any "cancelFormat" data used by
                // PastCancelItem.
                Clipboard.Clear();
            }
        }
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The index counts TabPages as they stand after Load removed the tab titled "退回取消节点".
            if (tabControl1.SelectedIndex == 2)
            {
                cbCancelList.Focus();
            }
        }
        private void btnFont_Click(object sender, EventArgs e)
        {
            FontDialog fdlgTextFont = new FontDialog();
            // Vector and vertical fonts are excluded from the choices.
            fdlgTextFont.AllowVectorFonts = false;
            fdlgTextFont.AllowVerticalFonts = false;
            fdlgTextFont.Font = font;
            // The font and label change only on OK; cancelling keeps the current font.
            if (fdlgTextFont.ShowDialog() == DialogResult.OK)
            {
                font = fdlgTextFont.Font;
                lbFont.Text = font.Name + "," + font.Size.ToString();
            }
        }
        #endregion

    }
}
