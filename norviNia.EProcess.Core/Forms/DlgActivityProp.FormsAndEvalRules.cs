/*
 * Edits three parts of an activity's properties inside the activity property dialog: its
 * participants, its interactive forms and its evaluation rules. Participants are written straight
 * into _activityItemInfo.ParticipantList and redrawn with ParticipantDataBind. Forms and
 * evaluation rules are staged in the DataTables dtForm and EvalForm, which are bound to dgXForm
 * and dgValView and changed through button columns, picker dialogs and the rule editor controls.
 * ConstructXFromDg and ConstructValListDg each build grid columns, define the table schema, load
 * rows from the activity and attach handlers, so each expects to run once per dialog. InitEavlRule
 * must run before rules are added or double-clicked, because it fills the rule-property combo and
 * sets the score range.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing.Design;
using System.Drawing;
using norviNia.EProcess.Framework;
using norviNia.EProcess.Core.Common;
using norviNia.EProcess.Core.WfActivityModel;
using norviNia.EProcess.Common;

namespace norviNia.EProcess.Core.Forms
{
    public partial class DlgActivityProp : Form
    {
         #region 交互表单
         /// <summary>
         /// Handles the two button columns of the participant grid: column 0 adds a participant
         /// through a DlgDepartMent picker, and column 1 removes one. The participant type chosen
         /// in comboParticipant1 decides which kind of node the picker offers and whether more than
         /// one participant is allowed. Any other participant type is refused with a message.
         /// </summary>
         private void ActivityDataGrid_CellContentClick(object sender, DataGridViewCellEventArgs e)
         {
             // The header row reports RowIndex -1, and clicks on non-button cells are ignored.
             if (ActivityDataGrid.Columns[e.ColumnIndex] is DataGridViewButtonColumn && e.RowIndex != -1)
             {
                 if (comboParticipant1.SelectedIndex < 0)
                 {
                     MessageBox.Show("请选择参与者类型。", "流程编辑器提示");
                     return;
                 }
                 if (e.ColumnIndex == 0)
                 {//添加
                     // The text check also catches a selected item whose text is empty.
                     if (comboParticipant1.Text == "")
                     {
                         MessageBox.Show("请选择参与者类型。", "流程编辑器提示");
                         return;
                     }
                     DlgDepartMent dlg = null;
                     switch (comboParticipant1.Text)
                     {
                         case "指定处理人":
                             // For a designated handler, the add is refused when the list already
                             // holds one participant, which keeps a single handler.
                             if (_activityItemInfo.ParticipantList.Count == 1)
                             {
                                 MessageBox.Show("只能指定一个代理人。", "流程编辑器提示");
                                 return;
                             }
                             // The picker is opened at user level for a handler, at post level for
                             // posts, and at department level for choosing within departments.
                             dlg = new DlgDepartMent(DepartMentNodeType.User);
                             break;
                         case "指定岗位":
                             // A designated post follows the same single-entry rule as a
                             // designated handler.
                             if (_activityItemInfo.ParticipantList.Count == 1)
                             {
                                 MessageBox.Show("只能指定一个岗位。", "流程编辑器提示");
                                 return;
                             }
                             dlg = new DlgDepartMent(DepartMentNodeType.Post);
                             break;
                         // The two "choose from" types have no count limit, so they can collect
                         // many departments or posts.
                         case "在指定的机构中进行选取":
                             dlg = new DlgDepartMent(DepartMentNodeType.DepartMent);
                             break;
                         case "在指定的岗位中进行选取":
                             dlg = new DlgDepartMent(DepartMentNodeType.Post);
                             break;
                         default:
                             MessageBox.Show(comboParticipant1.Text + "不能添加成员。", "流程编辑器提示");
                             return;
                     }
                     if (dlg != null && dlg.ShowDialog() == DialogResult.OK)
                     {
                          string strNodeName = dlg.NodeName;
                          long OID = dlg.Oid;
                          string depName = dlg.DepartMentName;

                         //检查重复
                          foreach (ParticipantItem pItem in _activityItemInfo.ParticipantList)
                          {
                              // Duplicates are judged only by Oid across the whole list, so the
                              // same Oid chosen again under another department is still refused.
                              if (pItem.Oid == OID)
                              {
                                  MessageBox.Show("已经添加，请重新选择。", "流程编辑器提示");
                                  return;
                              }
                          }

                         //数据添加到列表中
                          ParticipantItem pItem1 = new ParticipantItem();
                          pItem1.Oid = OID;
                          pItem1.Name = strNodeName;
                          pItem1.DepartmentName = depName;

                          //指定处理人，要求同时选择部门
                          if (comboParticipant1.Text == "指定处理人")
                          {
                              // Only a designated handler records the post chosen in the picker
                              // through PostOid. Other types leave PostOid unset.
                              pItem1.PostOid = dlg.PostOid;
                          }
                          // The participant goes straight into the activity model, not into a
                          // staging table, so it is part of _activityItemInfo as soon as it is
                          // added.
                          _activityItemInfo.ParticipantList.Add(pItem1);

                          //数据绑定
                          ParticipantDataBind();
                     }
                 }
                 else if (e.ColumnIndex == 1)
                 {//删除
                     int rowIndex = e.RowIndex;
                     // The prompt text is built from cell 3 (name) and cell 4 (long department
                     // name). These positions depend on the column layout that ParticipantDataBind
                     // produces.
                     string strName = ActivityDataGrid.Rows[rowIndex].Cells[3].Value.ToString();
                     string strDep = ActivityDataGrid.Rows[rowIndex].Cells[2].Value.ToString();
                     string depLongName = ActivityDataGrid.Rows[rowIndex].Cells[4].Value.ToString();
                     if (MessageBox.Show("确认删除 " + strName + " " + depLongName + "？", "流程编辑器提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                     {
                         // The grid row index is used as the list index, so the grid rows and
                         // ParticipantList must stay in the same order.
                         _activityItemInfo.ParticipantList.RemoveAt(rowIndex);
                     }
                     // The grid is rebound whether or not the deletion was confirmed.
                     ParticipantDataBind();
                 }
             }
        }

         /// <summary>
         /// 构造活动XForm列表
         /// </summary>
         private void ConstructXFromDg()
         {
             #region DataGridView
             // The columns are rebuilt from scratch and auto-generation is off, so only these ten
             // columns appear. Each one maps to a dtForm column through DataPropertyName. The
             // handlers address columns by position: 6 is ORDERID, 7 is CustomTag, 8 is the
             // common-tag button and 9 is delete. Changing the insertion order therefore breaks
             // dgXForm_DataError and dgXForm_CellContentClick.
             dgXForm.Columns.Clear();
             dgXForm.AutoGenerateColumns = false;

             DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
             col.HeaderText = "OID";
             col.Width = 50;
             col.Name = "OID";
             col.DisplayIndex = 0;
             col.DataPropertyName = "OID";
             col.SortMode = DataGridViewColumnSortMode.NotSortable;
             col.ReadOnly = true;
             // Inserting at Columns.Count appends, so the grid position matches the order in which
             // the columns are created.
             dgXForm.Columns.Insert(dgXForm.Columns.Count, col);

             DataGridViewTextBoxColumn col1 = new DataGridViewTextBoxColumn();
             col1.HeaderText = "表单名称";
             col1.Width = 200;
             col1.Name = "XFormName";
             col1.DisplayIndex = 1;
             col1.DataPropertyName = "XFormName";
             col1.SortMode = DataGridViewColumnSortMode.NotSortable;
             col1.ReadOnly = true;
             dgXForm.Columns.Insert(dgXForm.Columns.Count, col1);

             DataGridViewTextBoxColumn col2 = new DataGridViewTextBoxColumn();
             col2.HeaderText = "表名";
             col2.Width = 100;
             col2.Name = "XFormName";
             col2.DisplayIndex = 2;
             // This column displays XFormType, which holds the business table name, or an empty
             // string for a form that has no business table.
             col2.DataPropertyName = "XFormType";
             col2.SortMode = DataGridViewColumnSortMode.NotSortable;
             col2.ReadOnly = true;
             dgXForm.Columns.Insert(dgXForm.Columns.Count, col2);

             //允许添加
             DataGridViewCheckBoxColumn col3 = new DataGridViewCheckBoxColumn();
             col3.HeaderText = "允许添加数据";
             col3.Width = 90;
             col3.Name = "CanAdd";
             col3.DisplayIndex = 3;
             col3.DataPropertyName = "CanAdd";
             col3.SortMode = DataGridViewColumnSortMode.NotSortable;
             // The three permission checkboxes are editable, and edits go straight into dtForm
             // through the binding.
             col3.ReadOnly = false;
             dgXForm.Columns.Insert(dgXForm.Columns.Count, col3);

             //允许修改
             DataGridViewCheckBoxColumn col4 = new DataGridViewCheckBoxColumn();
             col4.HeaderText = "允许修改数据";
             col4.Width = 90;
             col4.Name = "CanEdit";
             col4.DisplayIndex = 4;
             col4.DataPropertyName = "CanEdit";
             col4.SortMode = DataGridViewColumnSortMode.NotSortable;
             col4.ReadOnly = false;
             dgXForm.Columns.Insert(dgXForm.Columns.Count, col4);

             //允许删除
             DataGridViewCheckBoxColumn col5 = new DataGridViewCheckBoxColumn();
             col5.HeaderText = "允许删除数据";
             col5.Width = 90;
             col5.Name = "CanDelete";
             col5.DisplayIndex = 5;
             col5.DataPropertyName = "CanDelete";
             col5.SortMode = DataGridViewColumnSortMode.NotSortable;
             col5.ReadOnly = false;
             dgXForm.Columns.Insert(dgXForm.Columns.Count, col5);


             DataGridViewTextBoxColumn col6 = new DataGridViewTextBoxColumn();
             col6.Width = 40;
             col6.HeaderText = "排序";
             col6.Name = "ORDERID";
             col6.DisplayIndex = 6;
             col6.DataPropertyName = "ORDERID";
             col6.SortMode = DataGridViewColumnSortMode.NotSortable;
             // ORDERID can be edited and is bound to an int column. Non-numeric input raises
             // DataError, which dgXForm_DataError turns into a message.
             dgXForm.Columns.Insert(dgXForm.Columns.Count, col6);

             //自定义标签
             DataGridViewTextBoxColumn col7 = new DataGridViewTextBoxColumn();
             col7.HeaderText = "自定义标识";
             col7.Name = "CustomTag";
             col7.Width = 120;
             col7.DisplayIndex = 7;
             col7.DataPropertyName = "CustomTag";
             col7.SortMode = DataGridViewColumnSortMode.NotSortable;
             col7.ReadOnly = false;
             dgXForm.Columns.Insert(dgXForm.Columns.Count, col7);

             //常用标签
             DataGridViewButtonColumn col8 = new DataGridViewButtonColumn();
             col8.HeaderText = "";
             col8.Text = "常用标识";
             col8.Name = "CYBS";
             // With UseColumnTextForButtonValue, every row's button shows the column Text, not a
             // cell value.
             col8.UseColumnTextForButtonValue = true;
             col8.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
             col8.FlatStyle = FlatStyle.Standard;
             col8.CellTemplate.Style.BackColor = Color.Honeydew;
             col8.DisplayIndex = 8;
             dgXForm.Columns.Insert(dgXForm.Columns.Count, col8);

             DataGridViewButtonColumn col9 = new DataGridViewButtonColumn();
             col9.HeaderText = "";
             col9.Text = "删除";
             col9.Width = 30;
             col9.Name = "DEL";
             col9.UseColumnTextForButtonValue = true;
             col9.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
             col9.FlatStyle = FlatStyle.Standard;
             col9.CellTemplate.Style.BackColor = Color.Honeydew;
             col9.DisplayIndex = 9;
             dgXForm.Columns.Insert(dgXForm.Columns.Count, col9);

             // The handler is attached here rather than in the designer, so every call to this
             // method adds another subscription.
             dgXForm.CellContentClick += new DataGridViewCellEventHandler(dgXForm_CellContentClick);
             #endregion

             dgXForm.DataError += new DataGridViewDataErrorEventHandler(dgXForm_DataError);
             
             #region DataTable
             // dtForm's schema. Domainnames and BizTBName have no grid column but travel with each
             // row. ORDERID is an int, so grid edits must parse as whole numbers.
             DataColumn colOID = new DataColumn("OID", typeof(long));
             dtForm.Columns.Add(colOID);
             DataColumn colDesc = new DataColumn("XFormName", typeof(string));
             dtForm.Columns.Add(colDesc);
             DataColumn colXFormType = new DataColumn("XFormType", typeof(string));
             dtForm.Columns.Add(colXFormType);
             DataColumn colCanAdd = new DataColumn("CanAdd", typeof(bool));
             dtForm.Columns.Add(colCanAdd);
             DataColumn colCanEdit = new DataColumn("CanEdit", typeof(bool));
             dtForm.Columns.Add(colCanEdit);
             DataColumn colCanDelete = new DataColumn("CanDelete", typeof(bool));
             dtForm.Columns.Add(colCanDelete);
             DataColumn colCustomTag = new DataColumn("CustomTag", typeof(string));
             dtForm.Columns.Add(colCustomTag);
             DataColumn colDomainnames = new DataColumn("Domainnames", typeof(string));
             dtForm.Columns.Add(colDomainnames);
             DataColumn colBizTBName = new DataColumn("BizTBName", typeof(string));
             dtForm.Columns.Add(colBizTBName);


             //OrderID
             DataColumn collOrderID = new DataColumn("ORDERID", typeof(int));
             dtForm.Columns.Add(collOrderID);
             #endregion

             // The rows are rebuilt, one for each ActivityXFormItem of the activity, in the order
             // of ActivityXForms.
             dtForm.Rows.Clear();
             foreach (ActivityXFormItem item in _activityItemInfo.ActivityXForms)
             {
                 DataRow newrow = dtForm.NewRow();
                 newrow["OID"] = item.XFormOID;
                 newrow["XFormName"] = item.XFormName;
                 // XFormType gets an empty string when there is no business table, so the display
                 // column never shows null.
                 if (string.IsNullOrEmpty(item.XBizTBName))
                 {
                     newrow["XFormType"] = "";
                 }
                 else
                 {
                     newrow["XFormType"] = item.XBizTBName;
                 }

                 newrow["CanAdd"] = item.CanAdd;
                 newrow["CanEdit"] = item.CanEdit;
                 newrow["CanDelete"] = item.CanDelete;
                 newrow["CustomTag"] = item.CustomTag;
                 newrow["Domainnames"] = item.XFormDomainNameString;
                 newrow["BizTBName"] = item.XBizTBName;
                 newrow["ORDERID"] = item.OrderID;

                 dtForm.Rows.Add(newrow);
             }
             // The table is bound only after all rows are in.
             XFormDataBind();
         }

         /// <summary>
         /// Only the ORDERID column (index 6) has its conversion errors swallowed, with a message
         /// asking for a number. For every other column, ThrowException is set so the grid raises
         /// the error.
         /// </summary>
         private void dgXForm_DataError(object sender, DataGridViewDataErrorEventArgs e)
         {
             if (e.ColumnIndex == 6)
             {//排序列
                 e.ThrowException = false;
                 MessageBox.Show("请在排序列输入一个有效的数值数据。", "流程编辑器提示");
                 return;
             }
             e.ThrowException = true;
         }

         /// <summary>
         /// 更新绑定表单
         /// </summary>
         private void XFormDataBind()
         {
             // Called after every change. dtForm is the only store for the form list, and the grid
             // just reflects it.
             dgXForm.DataSource = dtForm;

         }

        /// <summary>
        /// 按钮操作：更改常用标识或删除表单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
         private void dgXForm_CellContentClick(object sender, DataGridViewCellEventArgs e)
         {
             // Column 8 opens DlgPublicSign with the process's ActFormCustomTags and the row's
             // current CustomTag (cell 7), then writes the chosen sign back into cell 7. Through
             // the binding, that also updates dtForm. Column 9 deletes the row at the grid's row
             // index from dtForm. Any exception, such as a null cell value, ends in a message box.
             try
             {
                 if (dgXForm.Columns[e.ColumnIndex] is DataGridViewButtonColumn && e.RowIndex != -1)
                 {
                     if (e.ColumnIndex == 8)
                     {//公有标识
                         int rowIndex = e.RowIndex;
                         string oldCommonTag = dgXForm.Rows[rowIndex].Cells[7].Value.ToString();
                         DlgPublicSign dlg = new DlgPublicSign(ProcessItemInfo.ActFormCustomTags, oldCommonTag);
                         if (dlg.ShowDialog() == DialogResult.OK)
                         {
                             dgXForm.Rows[rowIndex].Cells[7].Value = dlg.CommonSign;
                             XFormDataBind();
                         }
                     }
                     else if (e.ColumnIndex == 9)
                     {//删除
                         int rowIndex = e.RowIndex;
                         string formName = dgXForm.Rows[rowIndex].Cells[1].Value.ToString();

                         if (MessageBox.Show("确认删除表单：" + formName + "？", "流程编辑器提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                         {
                             // The grid row index is used directly as the dtForm row index.
                             dtForm.Rows.RemoveAt(rowIndex);
                         }
                         XFormDataBind();
                     }
                 }
             }
             catch (Exception ex)
             {
                 MessageBox.Show(ex.Message);
             }
        }

        /// <summary>
        /// 选择业务对象
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
         private void butAddForm_Click(object sender, EventArgs e)
        {
            // Picks a form through DlgBizXForm and appends it to dtForm. The picked name and OID
            // are kept in the fields xFormname and XFormoid. A form without a business table
            // counts as a duplicate when its OID is already present. A business form counts as a
            // duplicate when its table name matches case-insensitively, whatever its OID.
            DlgBizXForm dlg = new DlgBizXForm();//选择表单接口
            if (dlg != null && dlg.ShowDialog() == DialogResult.OK)
            {
                xFormname = dlg.FormName;
                XFormoid = dlg.Oid;
                string BizTBName = "";
                string Domains = dlg.Domainnames;
                BizTBName = dlg.BizTableName;

                //检查重复
                foreach (DataRow drForm in dtForm.Rows)
                {
                    if (string.IsNullOrEmpty(BizTBName))
                    {
                        // A plain form's OID is compared against every row, including the
                        // generated OIDs of business forms.
                        if (long.Parse(drForm["OID"].ToString()) == XFormoid)
                        {
                            MessageBox.Show(xFormname + "已添加，请重新选择。", "流程编辑器提示");
                            return;
                        }
                    }
                    else if (drForm["BizTBName"].ToString().ToLower() == BizTBName.ToLower())
                    {
                        MessageBox.Show(xFormname + "已添加，请重新选择。", "流程编辑器提示");
                        return;
                    }
                }

                //find max
                long maxOID = 0;
                // Only rows with a business table count toward the maximum. For example, business
                // OIDs 1 and 3 give a new OID of 4, or 5 when a plain form of the step holds 4.
                foreach (DataRow drForm in dtForm.Rows)
                {
                    //只加载业务对象的最大值。
                    if (drForm["BizTBName"].ToString() != "")
                    {
                        long OID = long.Parse(drForm["OID"].ToString());
                        if (OID > maxOID) maxOID = OID;
                    }
                }

                maxOID = maxOID + 1;
                while (dtForm.Select("OID = " + maxOID).Length > 0) maxOID++;

                DataRow newRow = dtForm.NewRow();
                // A plain form keeps the OID from the picker. A business form, which is identified
                // by its table name, gets the generated OID instead.
                if (string.IsNullOrEmpty(BizTBName))
                {
                    newRow["OID"] = XFormoid;
                }
                else
                {
                    newRow["OID"] = maxOID;
                }
                newRow["XFormName"] = xFormname;
                // New forms start with add, edit and delete disabled and with an empty custom tag.
                newRow["CanAdd"] = false;
                newRow["CanEdit"] = false;
                newRow["CanDelete"] = false;
                newRow["CustomTag"] = "";
                newRow["Domainnames"] = Domains;
                newRow["BizTBName"] = BizTBName;
                if (string.IsNullOrEmpty(BizTBName))
                {
                    newRow["XFormType"] = "";
                }
                else
                {
                    newRow["XFormType"] = BizTBName;
                }

                // The order number follows the row count, not the highest existing ORDERID. With
                // three rows, the new row gets 4.
                newRow["ORDERID"] = dtForm.Rows.Count + 1;
                dtForm.Rows.Add(newRow);
                XFormDataBind();
            }
        }
         #endregion
         #region 评价交互段

         /// <summary>
         /// 初始化评分属性细则
         /// </summary>
         private void InitEavlRule()
         {
             #region DataGridView
             //Eavl_Rule
             if (ProcessItemInfo.EvalTotalScore == 1)
             {
                 // A total of 1 allows scores from 0 to 1 in steps of 0.01.
                 numEavlRule.Maximum = 1;
                 numEavlRule.Minimum = 0;
                 numEavlRule.DecimalPlaces = 2;
                 numEavlRule.Increment = decimal.Parse("0.01");
             }
             else if (ProcessItemInfo.EvalTotalScore == 10)
             {
                 // A total of 10 allows scores from 0 to 10 in steps of 0.1.
                 numEavlRule.Maximum = 10;
                 numEavlRule.Minimum = 0;
                 numEavlRule.DecimalPlaces = 1;
                 numEavlRule.Increment = decimal.Parse("0.1");
             }
             else if (ProcessItemInfo.EvalTotalScore == 100)
             {
                 // A total of 100 allows whole-point scores from 0 to 100. DecimalPlaces is not
                 // set here, and any other total leaves the control as it was.
                 numEavlRule.Maximum = 100;
                 numEavlRule.Minimum = 0;
                 numEavlRule.Increment = decimal.Parse("1");
             }
             //Eavl_Rule
             cbEavlRule.Items.Clear();
             // The "<无>" item, with value "0", is always at index 0. butValAdd_Click treats index
             // 0 as "no property" and exempts code 0 from the uniqueness check. The remaining
             // items come from the NAME and CODE columns of the first table in EvalPropertyItems.
             CsListItem item = new CsListItem("<无>", "0");
             cbEavlRule.Items.Add(item);
             foreach (DataRow dr in ProcessItemInfo.EvalPropertyItems.Tables[0].Rows)
             {
                 CsListItem item1 = new CsListItem(dr["NAME"].ToString(), dr["CODE"].ToString());
                 cbEavlRule.Items.Add(item1);
             }
             if (cbEavlRule.Items.Count > 0)
             {
                 cbEavlRule.SelectedIndex = 0;
             }

             //强制评分
             chkVal.Checked = _activityItemInfo.ForceEval;
             // The label shows the configured total score, for example "(总分100分)".
             lbTotal.Text = string.Format("(总分{0}分)", ProcessItemInfo.EvalTotalScore);
             #endregion
         }

    /// <summary>
    /// Builds dgValView and EvalForm, then loads one row for each ActivityEvalRule. Columns 0 to 2
    /// (RuleOID, OrderID, RuleCode) are hidden but hold the keys the handlers read. Cell 0 supplies
    /// the RuleOID, cell 3 the name, and the buttons sit at indexes 6, 7 and 8. Double-clicking any
    /// of the data columns, which all have indexes below 6, loads that row into the editor
    /// controls.
    /// </summary>
    private void ConstructValListDg()
         {
             #region DataGridView
             dgValView.Columns.Clear();
             dgValView.AutoGenerateColumns = false;
             dgValView.ShowCellToolTips = true;

             DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
             col.HeaderText = "RuleOID";
             col.Name = "RuleOID";
             col.DisplayIndex = 0;
             col.DataPropertyName = "RuleOID";
             col.SortMode = DataGridViewColumnSortMode.NotSortable;
             col.ReadOnly = true;
             col.Visible = false;//不显示
             dgValView.Columns.Insert(dgValView.Columns.Count, col);


             DataGridViewTextBoxColumn colOder = new DataGridViewTextBoxColumn();
             colOder.HeaderText = "OrderID";
             colOder.Name = "OrderID";
             colOder.DisplayIndex = 1;
             colOder.DataPropertyName = "OrderID";
             colOder.SortMode = DataGridViewColumnSortMode.NotSortable;
             colOder.ReadOnly = true;
             colOder.Visible = false;//不显示
             dgValView.Columns.Insert(dgValView.Columns.Count, colOder);



             DataGridViewTextBoxColumn col0 = new DataGridViewTextBoxColumn();
             col0.HeaderText = "RuleCode";
             col0.Name = "RuleCode";
             col0.DisplayIndex = 2;
             col0.DataPropertyName = "RuleCode";
             col0.SortMode = DataGridViewColumnSortMode.NotSortable;
             col0.ReadOnly = true;
             col0.Visible = false;//不显示
             dgValView.Columns.Insert(dgValView.Columns.Count, col0);

             DataGridViewTextBoxColumn col1 = new DataGridViewTextBoxColumn();
             col1.HeaderText = "评分标准";//“评分项目”
             col1.Width = 200;
             col1.Name = "ValName";
             col1.DisplayIndex = 3;
             col1.DataPropertyName = "ValName";
             col1.SortMode = DataGridViewColumnSortMode.NotSortable;
             col1.ReadOnly = true;
             col1.ToolTipText = "双击内容选择修改";
             dgValView.Columns.Insert(dgValView.Columns.Count, col1);

             //增加分数列表
             DataGridViewTextBoxColumn col2 = new DataGridViewTextBoxColumn();
             col2.HeaderText = "标准分";
             col2.Width = 70;
             col2.Name = "PerValue";
             col2.DisplayIndex = 4;
             col2.DataPropertyName = "PerValue";
             col2.SortMode = DataGridViewColumnSortMode.NotSortable;
             col2.ReadOnly = true;
             col2.ToolTipText = "双击内容选择修改";
             dgValView.Columns.Insert(dgValView.Columns.Count, col2);

             //增加评分细则
             DataGridViewTextBoxColumn colRule = new DataGridViewTextBoxColumn();
             colRule.HeaderText = "细则属性";
             colRule.Width = 90;
             colRule.Name = "RuleName";
             colRule.DisplayIndex = 5;
             colRule.DataPropertyName = "RuleName";
             colRule.SortMode = DataGridViewColumnSortMode.NotSortable;
             colRule.ReadOnly = true;
             colRule.ToolTipText = "双击内容选择修改";
             dgValView.Columns.Insert(dgValView.Columns.Count, colRule);

             //删除
             DataGridViewButtonColumn col3 = new DataGridViewButtonColumn();
             col3.HeaderText = "";
             col3.Text = "删除";
             col3.Width = 30;
             col3.Name = "DEL";
             col3.UseColumnTextForButtonValue = true;
             col3.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
             col3.FlatStyle = FlatStyle.Standard;
             col3.CellTemplate.Style.BackColor = Color.Honeydew;
             col3.DisplayIndex = 6;
             dgValView.Columns.Insert(dgValView.Columns.Count, col3);

             //上移
             DataGridViewButtonColumn col4 = new DataGridViewButtonColumn();
             col4.HeaderText = "";
             col4.Text = "上移";
             col4.Width = 30;
             col4.Name = "DEL";
             col4.UseColumnTextForButtonValue = true;
             col4.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
             col4.FlatStyle = FlatStyle.Standard;
             col4.CellTemplate.Style.BackColor = Color.Honeydew;
             col4.DisplayIndex = 7;
             dgValView.Columns.Insert(dgValView.Columns.Count, col4);

             //下移
             DataGridViewButtonColumn col5 = new DataGridViewButtonColumn();
             col5.HeaderText = "";
             col5.Text = "下移";
             col5.Width = 30;
             col5.Name = "DEL";
             col5.UseColumnTextForButtonValue = true;
             col5.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
             col5.FlatStyle = FlatStyle.Standard;
             col5.CellTemplate.Style.BackColor = Color.Honeydew;
             col5.DisplayIndex = 8;
             dgValView.Columns.Insert(dgValView.Columns.Count, col5);

             // Both handlers are attached here, so each call to this method adds another
             // subscription.
             dgValView.CellContentClick += new DataGridViewCellEventHandler(dgValView_CellContentClick);
             dgValView.CellDoubleClick += new DataGridViewCellEventHandler(dgValView_CellDoubleClick);
             #endregion

             #region DataTable

             //RuleOID
             DataColumn colOID = new DataColumn("RuleOID", typeof(long));
             EvalForm.Columns.Add(colOID);

             //规则顺序号
             DataColumn collOrderID = new DataColumn("OrderID", typeof(int));
             EvalForm.Columns.Add(collOrderID);
             
             //RuleCode
             DataColumn collRuleCode = new DataColumn("RuleCode", typeof(int));
             EvalForm.Columns.Add(collRuleCode);

             //ValName
             DataColumn colName = new DataColumn("ValName", typeof(string));
             EvalForm.Columns.Add(colName);
             //PerValue
             DataColumn colperValue = new DataColumn("PerValue", typeof(float));
             // PerValue holds the score in points, the same unit as numEavlRule, not the rule's
             // stored RuleScore.
             EvalForm.Columns.Add(colperValue);
             //RuleName
             DataColumn colRuleName = new DataColumn("RuleName", typeof(string));
             EvalForm.Columns.Add(colRuleName);
             #endregion
             EvalForm.Rows.Clear();
             foreach (ActivityEvalRule ruleItem in _activityItemInfo.ActEvalRules)
             {
                 DataRow dr = EvalForm.NewRow();
                 dr["RuleOID"] = ruleItem.RuleOID;
                 dr["OrderID"] = ruleItem.OrderID;
                 dr["RuleCode"] = ruleItem.RulePropCode;
                 // A linear search for the property whose CODE equals the rule's code. When
                 // nothing matches, RuleName stays DBNull.
                 foreach(DataRow propRow in ProcessItemInfo.EvalPropertyItems.Tables[0].Rows)
                 {
                     if (int.Parse(propRow["CODE"].ToString()) == ruleItem.RulePropCode)
                     {
                         dr["RuleName"] = propRow["NAME"].ToString();
                         break;
                     }
                 }
                 // Code 0 means no property, so the name is blanked even if a property row happens
                 // to carry code 0.
                 if (ruleItem.RulePropCode == 0) dr["RuleName"] = "";
                 dr["ValName"] = ruleItem.RuleDesc;
                 // RuleScore is passed through PercentToValue before it is displayed.
                 dr["PerValue"] = PercentToValue(ruleItem.RuleScore);
                 EvalForm.Rows.Add(dr);
             }
             EvalDataBind();
         }

        /// <summary>
        /// 绑定表格
        /// </summary>
         private void EvalDataBind()
         {
             // Sorting DefaultView makes the bound grid show rows in OrderID order, not in
             // EvalForm.Rows order. Because of this, grid indexes cannot be used as table indexes,
             // and a row moves in the grid only when its OrderID changes.
             EvalForm.DefaultView.Sort = "OrderID";
             dgValView.DataSource = EvalForm;
         }

        /// <summary>
        /// 按钮操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
         private void dgValView_CellContentClick(object sender, DataGridViewCellEventArgs e)
         {
             // Column 6 deletes a rule. Column 7 passes the RuleOIDs of the row above and of the
             // clicked row to EavalValueMoveUp. Column 8 passes the RuleOIDs of the clicked row
             // and of the row below to EavalValueMoveDown. Both moves use the displayed (sorted)
             // order, and any exception is reported in a message box.
             try
             {
                 if (dgValView.Columns[e.ColumnIndex] is DataGridViewButtonColumn && e.RowIndex != -1)
                 {
                     if (e.ColumnIndex == 6)
                     {//删除
                         int rowIndex = e.RowIndex;
                         string formName = dgValView.Rows[rowIndex].Cells[3].Value.ToString();

                         if (MessageBox.Show("确认删除表单：" + formName + "？", "流程编辑器提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                         {
                             // The grid rows follow the sorted view, so the row to remove is taken
                             // from the grid row's bound item.
                             EvalForm.Rows.Remove(((DataRowView)dgValView.Rows[rowIndex].DataBoundItem).Row);
                         }
                         // The grid is rebound whether or not the deletion was confirmed.
                         EvalDataBind();
                     }
                     if (e.ColumnIndex == 7)
                     {//上移
                         int rowIndex = e.RowIndex;
                         // The top row has no row above it, so clicking its up button does
                         // nothing.
                         if (rowIndex > 0)
                         {
                             string ruleOID1 = dgValView.Rows[rowIndex - 1].Cells[0].Value.ToString();
                             string ruleOID2 = dgValView.Rows[rowIndex].Cells[0].Value.ToString();
                             EavalValueMoveUp(long.Parse(ruleOID1), long.Parse(ruleOID2));
                             EvalDataBind();
                         }
                     }

                     if (e.ColumnIndex == 8)
                     {//下移
                         int rowIndex = e.RowIndex;
                         // The last row has no row below it. For example, with 4 rules, only rows
                         // 0 to 2 can move down.
                         if (rowIndex < EvalForm.Rows.Count - 1)
                         {
                             string ruleOID1 = dgValView.Rows[rowIndex].Cells[0].Value.ToString();
                             string ruleOID2 = dgValView.Rows[rowIndex + 1].Cells[0].Value.ToString();
                             EavalValueMoveDown(long.Parse(ruleOID1), long.Parse(ruleOID2));
                             EvalDataBind();
                         }
                         EvalDataBind();
                     }
                 }
             }
             catch (Exception ex)
             {
                 MessageBox.Show(ex.Message);
             }
        }

        /// <summary>
        /// 双击操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgValView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Loads the double-clicked rule into the editor: its name into tbEavlName, its score
            // into numEavlRule, its property into cbEavlRule, and its RuleOID into tbOID. The row
            // is looked up by RuleOID in EvalForm rather than by grid index, because the grid
            // shows the sorted view.
            try
            {
                // Indexes 6 and above are the button columns, so double-clicking them does not
                // open the editor.
                if (e.RowIndex != -1 && e.ColumnIndex < 6)
                {
                    int rowIndex = e.RowIndex;
                    string ruleOID = dgValView.Rows[rowIndex].Cells[0].Value.ToString();
                    //修改

                    //EvalForm
                    foreach (DataRow drForm in EvalForm.Rows)
                    {
                        if (long.Parse(drForm["RuleOID"].ToString()) == long.Parse(ruleOID))
                        {
                            tbEavlName.Text = drForm["ValName"].ToString();
                            // A score outside numEavlRule's Minimum and Maximum makes
                            // NumericUpDown throw, and the catch block reports it.
                            numEavlRule.Value = decimal.Parse(drForm["PerValue"].ToString());
                            // The combo item whose value equals RuleCode is selected, with 0 as "<无>".
                            for (int k = 0; k < cbEavlRule.Items.Count; k++)
                            {
                                // If no combo item matches, the previous selection stays.
                                if (int.Parse(((CsListItem)cbEavlRule.Items[k]).Value.ToString()) == int.Parse(drForm["RuleCode"].ToString()))
                                {
                                    cbEavlRule.SelectedIndex = k;
                                    break;
                                }
                            }
                            tbOID.Text = ruleOID;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        } 

        /// <summary>
        /// 评分标准增加按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void butValAdd_Click(object sender, EventArgs e)
        {
            // Validates the editor input, then scans EvalForm for the highest RuleOID and OrderID
            // and for duplicate names or property codes. It appends a new rule numbered one above
            // each maximum. For example, RuleOIDs 1 and 4 with OrderIDs 0 and 1 give RuleOID 5 and
            // OrderID 2. On an empty table, i starts at 0 and j at -1, so the first rule gets
            // RuleOID 1 and OrderID 0.
            try
            {
                if (string.IsNullOrEmpty(tbEavlName.Text) || numEavlRule.Value == 0)
                {
                    MessageBox.Show("评分标准为空或标准分为零！请输入合法内容。");
                    return;
                }

                // SelectedIndex is below 0 only when no item is selected. InitEavlRule normally
                // selects "<无>".
                if (cbEavlRule.SelectedIndex < 0)
                {
                    MessageBox.Show("细节属性为必须项，请到控制台初始化细节属性。");
                    return;
                }

                int i = 0;
                int j = -1;
                bool bExist = false;

                bool bRuleExist = false;
                CsListItem ruleitem = (CsListItem)cbEavlRule.SelectedItem;
                //从"无"列表项开始，只要双击的时候判断是否为"无"项就明白只有从0开始即可
                foreach (DataRow dr in EvalForm.Rows)
                {
                    //取RuleOID最大值
                    if (int.Parse(dr["RuleOID"].ToString()) > i)
                    {
                        i = int.Parse(dr["RuleOID"].ToString());
                    }
                    //找到OrderID最大值
                    if (int.Parse(dr["OrderID"].ToString()) > j)
                    {
                        j = int.Parse(dr["OrderID"].ToString());
                    }

                    // Names are compared against the trimmed input with exact, case-sensitive
                    // matching.
                    if (dr["ValName"].ToString() == tbEavlName.Text.Trim())
                    {
                        bExist = true;
                    }

                    // Only a real property (code above 0) has to be unique. Any number of rules
                    // may use "<无>".
                    if (int.Parse(ruleitem.Value.ToString()) > 0 && int.Parse(dr["RuleCode"].ToString()) == int.Parse(ruleitem.Value.ToString()))
                    {
                        bRuleExist = true;
                    }
                }

                if (bExist)
                {
                    MessageBox.Show("评分标准不允许重复。");
                    return;
                }
                if (bRuleExist)
                {
                    MessageBox.Show("细节属性不允许重复。");
                    return;
                }

                DataRow newRow = EvalForm.NewRow();
                newRow["RuleOID"] = i+1;
                newRow["OrderID"] = j + 1;
                //数据库获取
                newRow["RuleCode"] = int.Parse(ruleitem.Value.ToString());
                newRow["ValName"] = tbEavlName.Text.Trim();
                // The decimal is converted to float through its string form, so both the
                // conversion and the parse use the current culture.
                newRow["PerValue"] = float.Parse(numEavlRule.Value.ToString());
                // Index 0 is the "<无>" item, so the rule gets a blank property name.
                if (cbEavlRule.SelectedIndex == 0)
                {
                    newRow["RuleName"] = "";
                }
                else
                {
                    newRow["RuleName"] = ruleitem.Name;
                }
                EvalForm.Rows.Add(newRow);

                EvalDataBind();

                // Resetting the editor to 0 works because InitEavlRule sets Minimum to 0 for every
                // supported total.
                numEavlRule.Value = 0;
                cbEavlRule.SelectedIndex = 0;
                tbEavlName.Text = "";
                
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
         }
         #endregion
    }
}
