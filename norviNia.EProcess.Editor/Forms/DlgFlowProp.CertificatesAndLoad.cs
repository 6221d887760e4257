/*
 * Lets the user edit a workflow definition's properties in a dialog, covering business forms,
 * print settings, required certificates and initial loading. The button handler appends rows to
 * the dtForm table, and XFormDataBind refreshes the form list from that table. The certificate
 * grid is driven by workFlowProp.CertificateList: every add or delete edits that list, and
 * CertificatDataBind then rebuilds the grid from it. DlgFlowProp_Load builds the grids, then
 * attaches the print and certificate handlers, then copies values from workFlowProp into the
 * controls. All handlers change workFlowProp directly, so that object holds the edited state
 * shared by this part of the dialog.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using norviNia.EProcess.Core.WfProcessModel;
using norviNia.EProcess.Editor.Common;
using norviNia.EProcess.Common;
using norviNia.EProcess.Core;
using norviNia.Utility;
using System.Drawing;
using norviNia.EProcess.ServerMeta;
using norviNia.EForm.Handler;
using CsListItem = norviNia.EProcess.Core.Common.CsListItem;

/// <winsummary>
/// 流程属性定义
/// </winsummary>

namespace norviNia.EProcess.Editor.Forms
{
    public partial class DlgFlowProp : Form
    {
        #region 按钮事件处理 ----
        /// <summary>
        /// Adds the form picked in DlgBizForm to dtForm after a duplicate check. Form types 0 and 1
        /// are matched by OID. Type-2 rows are matched by version, ignoring case, and take
        /// generated OIDs. FORMTYPE and OID cells are parsed as numbers, so a non-numeric value
        /// throws.
        /// </summary>
        private void butAddForm_Click(object sender, EventArgs e)
        {
            DlgBizForm dlgForm = new DlgBizForm();
            if (dlgForm != null && dlgForm.ShowDialog() == DialogResult.OK)
            {
                long nXOid = 0;
                foreach (DataRow row in dtForm.Rows)
                {
                    // The first pass does two jobs: it rejects duplicates and finds the largest
                    // OID among type-2 rows. The type-2 new OID is built from that largest value.
                    if (Int32.Parse(row["FORMTYPE"].ToString()) == 0 || Int32.Parse(row["FORMTYPE"].ToString()) == 1 )
                    {
                        // A type-0 or type-1 row only counts as a duplicate when the new form is
                        // also not type 2 and the OIDs match. Adding a type-2 form never clashes
                        // with these rows.
                        if (dlgForm.FromType != 2 && long.Parse(row["OID"].ToString()) == dlgForm.Oid)
                        {
                            MessageBox.Show(dlgForm.NodeName + "已添加，请重新选择。", "流程编辑器提示");
                            return;
                        }
                    }
                    else if (Int32.Parse(row["FORMTYPE"].ToString()) == 2)
                    {
                        long lXOid = long.Parse(row["OID"].ToString());
                        if (lXOid > nXOid)
                        {
                            nXOid = lXOid;
                        }
                        // Type-2 forms are compared on TABLEEDITION against the dialog's Version,
                        // not on OID. Two type-2 entries with the same version text in any letter
                        // case are rejected.
                        if (dlgForm.FromType == 2 && row["TABLEEDITION"].ToString().ToLower() == dlgForm.Version.ToLower())
                        {
                            MessageBox.Show(dlgForm.NodeName + "已添加，请重新选择。", "流程编辑器提示");
                            return;
                        }
                    }
                }
                // New type-2 OID is one above the largest existing type-2 OID. With type-2 rows
                // holding OIDs 3 and 7 this gives 8. With no type-2 rows it gives 1.
                nXOid++;
                int numForm = 0;
                // Counts rows in the same ordering group to work out ORDERID. Type 0 counts only
                // type-0 rows. Types 1 and 2 share one group, because any non-zero type counts.
                foreach (DataRow row in dtForm.Rows)
                {
                    if(dlgForm.FromType == 0)
                    {
                        if (Convert.ToInt32(row["FORMTYPE"]) == 0)
                        {
                            numForm = numForm + 1;
                        }
                    }
                    else
                    {
                        if (Convert.ToInt32(row["FORMTYPE"]) != 0)
                        {
                            numForm = numForm + 1;
                        }
                    }
                }
                
                DataRow newDr = dtForm.NewRow();
                // Only type 2 uses the generated number. Other types keep the OID returned by the
                // dialog, which is the value the duplicate check compared against.
                if (dlgForm.FromType == 2)
                {
                    newDr["OID"] = nXOid;
                }
                else
                {
                    newDr["OID"] = dlgForm.Oid;
                }
                newDr["FORMTYPE"] = dlgForm.FromType;
                newDr["TABLENAME"] = dlgForm.NodeName;
                newDr["BUSSINESSNAME"] = dlgForm.BizName;
                newDr["TABLEEDITION"] = dlgForm.Version;
                newDr["BUSSINESSOID"] = dlgForm.CatalogOid;
                // Appends the new form at the end of its group. Example: two type-1 rows and one
                // type-2 row, then adding a type-2 form, gives numForm 3 and ORDERID 4.
                newDr["ORDERID"] = numForm + 1;
                dtForm.Rows.Add(newDr);
                XFormDataBind();
            }
        }

        #endregion

        /// <summary>
        /// Index 0 sets width 210 and height 297, and index 1 sets 297 and 420. Any other index
        /// leaves both numeric boxes unchanged.
        /// </summary>
        private void cbbPaperSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbbPaperSize.SelectedIndex == 0)
            {
                numWidth.Value = 210;
                numHeight.Value = 297;
            }
            else if (cbbPaperSize.SelectedIndex == 1)
            {
                numWidth.Value = 297;
                numHeight.Value = 420;
            }
        }

        /// <summary>
        /// Entries with a null Name or Value are skipped. Every accepted entry starts unchecked.
        /// </summary>
        public void AddEntityItem(CsListItem item)
        {
            if ((item.Name != null) && (item.Value != null))
            {
                ckFlowEntities.Items.Add(item, false);
            }
        }

        /// <summary>
        /// Keeps IsPrintTable in step with the checkbox. Turning printing off also clears every
        /// check and PrintActivityId, then locks the list. This means no print node stays selected
        /// while printing is disabled.
        /// </summary>
        private void ckFormPrint_CheckedChanged(object sender, EventArgs e)
        {
            workFlowProp.IsPrintTable = ckFormPrint.Checked;
            if (!ckFormPrint.Checked)
            {
                for (int i = 0; i < ckFlowEntities.Items.Count; i++)
                {
                    ckFlowEntities.SetItemChecked(i, false);
                }
                workFlowProp.PrintActivityId = null;
                ckFlowEntities.Enabled = false;
            }
            else
            {
                ckFlowEntities.Enabled = true;
            }            
        }

        /// <summary>
        /// Makes the node list act as a single choice. When the current item becomes checked, every
        /// other item is unchecked, and its Value is stored as PrintActivityId. Unchecking an item
        /// leaves PrintActivityId as it was.
        /// </summary>
        private void ckFlowEntities_SelectedValueChanged(object sender, EventArgs e)
        {
            int selectedIndex = ckFlowEntities.SelectedIndex;
            if (selectedIndex == -1)
            {
                return;
            }
            bool changeState = ckFlowEntities.GetItemChecked(selectedIndex);
            if (changeState)
            {
                for (int i = 0; i < ckFlowEntities.Items.Count; i++)
                {
                    // With printing off, the selected item is unchecked as well, so no item stays
                    // checked.
                    if (!ckFormPrint.Checked || (i != selectedIndex))
                    {
                        ckFlowEntities.SetItemChecked(i, false);
                    }
                }
                CsListItem item = (CsListItem)ckFlowEntities.Items[selectedIndex];
                workFlowProp.PrintActivityId = item.Value.ToString();
            }
        }

        #region 证书设置
        /// <summary>
        /// Columns are inserted at the end in a fixed order: OID, NAME, BUSSINESSNAME, then the Add
        /// and Delete buttons. That gives them indices 0 to 4, and the click handler checks for
        /// button columns at 3 and 4. The text columns bind by DataPropertyName to the same-named
        /// columns of the table built in CertificatDataBind.
        /// </summary>
        private void ConstructCertificatdg()
        {
            dgCertificate.Columns.Clear();
            DataGridViewTextBoxColumn colName = new DataGridViewTextBoxColumn();
            colName.HeaderText = "OID";
            colName.Name = "OID";
            colName.DisplayIndex = 0;
            colName.DataPropertyName = "OID";
            colName.SortMode = DataGridViewColumnSortMode.NotSortable;
            colName.ReadOnly = true;
            dgCertificate.Columns.Insert(dgCertificate.Columns.Count, colName);

            DataGridViewTextBoxColumn col1 = new DataGridViewTextBoxColumn();
            col1.HeaderText = "名称";
            col1.Name = "NAME";
            col1.DisplayIndex = 1;
            col1.DataPropertyName = "NAME";
            col1.SortMode = DataGridViewColumnSortMode.NotSortable;
            col1.ReadOnly = true;
            dgCertificate.Columns.Insert(dgCertificate.Columns.Count, col1);

            DataGridViewTextBoxColumn col2 = new DataGridViewTextBoxColumn();
            col2.HeaderText = "分类名称";
            col2.Name = "BUSSINESSNAME";
            col2.DisplayIndex = 2;
            col2.DataPropertyName = "BUSSINESSNAME";
            col2.SortMode = DataGridViewColumnSortMode.NotSortable;
            col2.ReadOnly = true;
            dgCertificate.Columns.Insert(dgCertificate.Columns.Count, col2);

            DataGridViewButtonColumn btnadd = new DataGridViewButtonColumn();
            btnadd.HeaderText = "";
            btnadd.Text = "添加";
            btnadd.Name = "ADD";
            btnadd.UseColumnTextForButtonValue = true;
            btnadd.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            btnadd.FlatStyle = FlatStyle.Standard;
            btnadd.CellTemplate.Style.BackColor = Color.Honeydew;
            btnadd.DisplayIndex = 3;
            dgCertificate.Columns.Insert(dgCertificate.Columns.Count, btnadd);

            DataGridViewButtonColumn btndel = new DataGridViewButtonColumn();
            btndel.HeaderText = "";
            btndel.Text = "删除";
            btndel.Name = "DEL";
            btndel.UseColumnTextForButtonValue = true;
            btndel.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            btndel.FlatStyle = FlatStyle.Standard;
            btndel.CellTemplate.Style.BackColor = Color.Honeydew;
            btndel.DisplayIndex = 4;
            dgCertificate.Columns.Insert(dgCertificate.Columns.Count, btndel);
            // The click handler is attached here, so the buttons only react after this method has
            // run.
            dgCertificate.CellContentClick +=new DataGridViewCellEventHandler(dgCertificate_CellContentClick);
            CertificatDataBind();
        }

        /// <summary>
        /// Builds a new table from CertificateList on every call and makes it the grid source.
        /// After each list change the grid therefore shows exactly what the list holds.
        /// </summary>
        private void CertificatDataBind()
        {
            DataTable dt = new DataTable("CERTIFITABLE");
            DataColumn colOid = new DataColumn("OID", typeof(long));
            dt.Columns.Add(colOid);
            DataColumn col1 = new DataColumn("NAME", typeof(string));
            dt.Columns.Add(col1);
            DataColumn col2= new DataColumn("BUSSINESSNAME", typeof(string));
            dt.Columns.Add(col2);
            DataRow dr;
            
            foreach (ProcessFormItem item in workFlowProp.CertificateList)
            {
                dr = dt.NewRow();
                dr["OID"] = item.OID;
                dr["NAME"] = item.Name;
                dr["BUSSINESSNAME"] = item.BussinessName;
                dt.Rows.Add(dr);  
            }
            
            // An empty list still gets one placeholder row with OID -1 and empty text. That keeps
            // a row whose Add button can be clicked. Deleting this row matches no list item, so
            // the list stays as it is.
            if (dt.Rows.Count == 0)
            {
                dr = dt.NewRow();
                dr["OID"] = -1;
                dr["NAME"] = "";
                dr["BUSSINESSNAME"] = "";
                dt.Rows.Add(dr);
            }
            dgCertificate.DataSource = dt;
        }

        /// <summary>
        /// Only clicks on button cells in data rows are handled, and header clicks (RowIndex -1)
        /// are skipped. Column 4 deletes and column 3 adds. Any exception, such as a failed parse
        /// of the OID cell, is shown in a message box rather than passed up.
        /// </summary>
        private void dgCertificate_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if ((dgCertificate.Columns[e.ColumnIndex] is DataGridViewButtonColumn) && e.RowIndex != -1)
                {                  
                    //删除指定的证书
                    if (e.ColumnIndex == 4)
                    {
                        int rowDel = e.RowIndex;
                        // Cell indices 0 and 1 are read as OID and NAME, matching the order in
                        // which the columns are inserted.
                        string oidD = dgCertificate.Rows[rowDel].Cells[0].Value.ToString();
                        string name = dgCertificate.Rows[rowDel].Cells[1].Value.ToString();
                        if (MessageBox.Show("确认删除 " + name + "？", "流程编辑器提示", MessageBoxButtons.YesNo) ==DialogResult.Yes)
                        {
                            // Removes only the first item with a matching OID. The break leaves
                            // the loop straight after Remove, before the enumeration goes on over
                            // the changed list.
                            foreach (ProcessFormItem item in workFlowProp.CertificateList)
                            {
                                if (item.OID == long.Parse(oidD))
                                {
                                    workFlowProp.CertificateList.Remove(item);
                                    break;
                                }
                            }
                        }
                        // The grid is rebuilt even when the user answers No, so it always reflects
                        // the current list.
                        CertificatDataBind();
                    }
                    // 选择证书
                    if (e.ColumnIndex == 3)
                    {
                        //选择的是指定的证书
                        if (rbCertificate.Checked)
                        {
                            DlgCertificate dlg = new DlgCertificate(1);
                            if (dlg.ShowDialog() == DialogResult.OK)
                            {
                                string bname = dlg.CertificateName;
                                long foid = dlg.CertificateOid;
                                string tname = dlg.CertificateTypeName;
                                // Duplicates are detected by OID alone. Choosing a certificate
                                // that is already in the list leaves it unchanged.
                                foreach (ProcessFormItem item in workFlowProp.CertificateList)
                                {
                                    if (item.OID == foid)
                                    {
                                        MessageBox.Show("此证书已经选择。", "流程编辑器提示");
                                        return;
                                    }
                                }
                                ProcessFormItem noidItem = new ProcessFormItem();
                                noidItem.OID = foid;
                                noidItem.Name = bname;
                                noidItem.BussinessName = tname;
                                workFlowProp.CertificateList.Add(noidItem);
                                CertificatDataBind();
                            }
                        }
                        // 选择的是指定的类型
                        if (rbCertificateType.Checked)
                        {
                            DlgCertificate dlg = new DlgCertificate(0);
                            if (dlg.ShowDialog() == DialogResult.OK)
                            {
                                string bname = dlg.CertificateTypeName;
                                long tpoid = dlg.CertificateTypeOid;
                                // Type OIDs are checked against the same list of OIDs that
                                // certificate entries use.
                                foreach (ProcessFormItem item in workFlowProp.CertificateList)
                                {
                                    if (item.OID == tpoid)
                                    {
                                        MessageBox.Show("此分类已经选择。", "流程编辑器提示");
                                        return;
                                    }
                                }
                                ProcessFormItem noidItem = new ProcessFormItem();
                                noidItem.OID = tpoid;
                                noidItem.Name = bname; 
                                noidItem.BussinessName = "";
                                workFlowProp.CertificateList.Add(noidItem);
                                CertificatDataBind();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "流程编辑器提示");
            }
        }

        /// <summary>
        /// CheckedChanged also fires on the button being unchecked, so the Checked guard limits the
        /// action to the newly chosen mode. Existing entries may be of the other kind, so the user
        /// is offered a chance to clear them first. IsCertificate is set to true whether or not
        /// they agree.
        /// </summary>
        private void rbCertificate_CheckedChanged(object sender, EventArgs e)
        {
            if (rbCertificate.Checked)
            {
                if (workFlowProp.CertificateList.Count > 0)
                {
                    if (MessageBox.Show("是否删除设置证书信息？", "流程编辑器提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        workFlowProp.CertificateList.Clear();
                        CertificatDataBind();
                    }
                }
                workFlowProp.IsCertificate = true;
            }
        }

        /// <summary>
        /// Mirror of the certificate-mode handler. Choosing type mode offers to clear existing
        /// entries and sets IsCertificate to false whatever the answer.
        /// </summary>
        private void rbCertificateType_CheckedChanged(object sender, EventArgs e)
        {
            if (rbCertificateType.Checked)
            {
                if (workFlowProp.CertificateList.Count > 0)
                {
                    if (MessageBox.Show("是否删除设置证书信息？", "流程编辑器提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        workFlowProp.CertificateList.Clear();
                        CertificatDataBind();
                    }
                }
                workFlowProp.IsCertificate = false;
            }
        }
        #endregion

        #region 载入界面处理
        /// <summary>
        /// 载入界面处理
        /// </summary>
        private void DlgFlowProp_Load(object sender, EventArgs e)
        {
            #region 初始化参数
            // long.MinValue and long.MaxValue are both treated as "no saved definition yet".
            // Either one gives the title marked as new; any other value is shown in the title.
            if (_bizDefOID == long.MinValue || _bizDefOID == long.MaxValue)
            {
                this.Text = "流程属性(新建)";
            }
            else
            {
                this.Text = string.Format("流程属性({0})", _bizDefOID);
            }
            #endregion

            #region 初始化数据
            InitFormControls();
            // The attachment limit is multiplied by 1024 before it is passed to FormatFileSizeInMB
            // for the note text.
            label25.Text = string.Format("备注：附件大小不能超过 {0}；附件模板所有操作即时生效。", FormatFileSizeInMB( _maxAttachFileLenKB * 1024));

            // Default result mode; it is replaced further down when workFlowProp is present.
            cbResultMode.SelectedIndex = 1;
            ConstructVarGridView();            
            ConstructXFromDlg();
            XFormDataBind();
            ConstructCertificatdg();
            ConstructXFromDg();

            InitAttachFiles();
            #endregion

            #region 注、册事件
            // These handlers are attached only after the setup above. Control changes made before
            // this point, including any during InitFormControls, do not run them.
            ckFormPrint.CheckedChanged += new EventHandler(ckFormPrint_CheckedChanged);// 在表单的属性窗口启动或关闭打印。
            ckFlowEntities.SelectedValueChanged += new EventHandler(ckFlowEntities_SelectedValueChanged);//更改表单在流程中的那个节点中打印。

            rbCertificate.CheckedChanged += new EventHandler(rbCertificate_CheckedChanged);
            rbCertificateType.CheckedChanged += new EventHandler(rbCertificateType_CheckedChanged);
            #endregion

            // The node list starts enabled only when the loaded definition prints tables. This
            // matches the state that ckFormPrint_CheckedChanged keeps afterwards.
            if (workFlowProp != null && workFlowProp.IsPrintTable)
            {
                ckFlowEntities.Enabled = true;
            }
            else
            {
                ckFlowEntities.Enabled = false;
            }
            #region //////////////////////////////只是赋值用啊！
            if (workFlowProp != null)
            {
                // Clearing first keeps the list from doubling if Load runs again. Entries from
                // MsgUserList come first, then those from MsgNFUserList, all in one list box.
                listBoxMsg.Items.Clear();
                foreach (string userOid in workFlowProp.MsgUserList)
                {
                    listBoxMsg.Items.Add(userOid);
                }
                foreach (string userOid in workFlowProp.MsgNFUserList)
                {
                    listBoxMsg.Items.Add(userOid);
                }
            }

            if (workFlowProp != null)
            {
                if (workFlowProp.CustomHandler != null)
                {
                    txtDll.Text = workFlowProp.CustomHandler;
                }
                if (workFlowProp.CustomHandlerType != null)
                {
                    txtDllType.Text = workFlowProp.CustomHandlerType;
                }
                foreach (string bizName in workFlowProp.InputTables)
                {
                    InputBizTables.Add(bizName);
                }
                // Called after InputBizTables has been filled from workFlowProp.InputTables.
                InitBizTableName();
                procDateLimitSetting = workFlowProp.procTimeLimitSetting.Clone();
                ckBefore.Checked = workFlowProp.EnableEventBeforeDraft;
                ckAfter.Checked = workFlowProp.EnableEventAfterDraft;
                ckFinBefore.Checked = workFlowProp.EnableEventBeforeFinish;
                ckFinishAfter.Checked = workFlowProp.EnableEventAfterFinish;
                // An out-of-range stored mode falls back to index 1. Example: with three items, a
                // stored mode of 5 selects index 1.
                if (workFlowProp.ProcessResultMode > cbResultMode.Items.Count - 1)
                {
                    cbResultMode.SelectedIndex = 1;
                }
                else
                {
                    cbResultMode.SelectedIndex = workFlowProp.ProcessResultMode;
                }
                listBoxFlowMsg.Items.Clear();
                foreach (string userOid in workFlowProp.MsgFlowUserList)
                {
                    listBoxFlowMsg.Items.Add(userOid);
                }
                foreach (string userOid in workFlowProp.MsgFlowNFUserList)
                {
                    listBoxFlowMsg.Items.Add(userOid);
                }
                txtLimit.Text = workFlowProp.procTimeLimitSetting.TimeLimitDesc;
                // SubBizOids entries are matched by the OID inside their 【】 brackets (see
                // SetAllBusiness).
                SetAllBusiness(workFlowProp.SubBizOids);
            }
            //消息发送用户筛选条件
            if (workFlowProp != null)
            {
                IMUsersFilter ufilter = workFlowProp.MsgUserListFilter;
                // Each known filter value picks a fixed combo index. A value outside the three
                // cases leaves the combo selection unchanged.
                switch (ufilter)
                {
                    case IMUsersFilter.AllUsers:
                        comboFUser.SelectedIndex = 0;
                        break;
                    case IMUsersFilter.FlowDefineUser:
                        comboFUser.SelectedIndex = 1;
                        break;
                    case IMUsersFilter.SelectUser:
                        comboFUser.SelectedIndex = 2;
                        break;
                }
                IMUsersFilter dufilter = workFlowProp.MsgFlowUserListFilter;
                switch (dufilter)
                {
                    case IMUsersFilter.AllUsers:
                        comboDeyFUser.SelectedIndex = 0;
                        break;
                    case IMUsersFilter.FlowDefineUser:
                        comboDeyFUser.SelectedIndex = 1;
                        break;
                    case IMUsersFilter.SelectUser:
                        comboDeyFUser.SelectedIndex = 2;
                        break;
                }
                //更改人员紧急程度
                
                switch (workFlowProp.DefaultImportance)
                {
                    case WorkImportance.Normal:
                        cboxZycd.SelectedIndex = 0;
                        break;
                    case WorkImportance.Important:
                        cboxZycd.SelectedIndex = 1;
                        break;
                    case WorkImportance.VeryImportant:
                        cboxZycd.SelectedIndex = 2;
                        break;
                }
            }
            #endregion

            foreach (TabPage tb in tabFlow.TabPages)
            {
                // The tabs titled 证书 and 打印 (the certificate and print pages) are removed from the
                // tab control. Their grids and handlers are still set up above.
                if (tb.Text == "证书" || tb.Text == "打印")
                {
                    tabFlow.TabPages.Remove(tb);
                }
            }
           
            //办理通知与通知超时
            ddlSendSMSMode.SelectedIndex = 0;
            ddlSendEMAILMode.SelectedIndex = 0;
            // The SMS and email modes are reset to index 0 first. Stored values replace them only
            // when a definition is loaded.
            if (workFlowProp != null)
            {
                chkShowInternalAttachPage.Checked = workFlowProp.showInternalAttachPage;
                chkShowInternalFlowImagePage.Checked = workFlowProp.showInternalFlowImagePage;
                ddlSendSMSMode.SelectedIndex = workFlowProp.sendSMSMode;
                ddlSendEMAILMode.SelectedIndex = workFlowProp.sendEMAILMode;
                txtSubjectFormat.Text = workFlowProp.subjectFormat;
                chkConsiderWorkDaySettings.Checked = workFlowProp.procTimeLimitSetting.considerWorkDaySettings;
                chkConsiderWorkTimeSettings.Checked = workFlowProp.procTimeLimitSetting.considerWorkTimeSettings;
            }
            
        }
        /// <summary>
        /// Fills listBoxBiz with every business returned by the server and checks those whose oid
        /// appears in selbiz. Each selbiz entry is parsed by taking the text between its first 【
        /// and its first 】.
        /// </summary>
        private void SetAllBusiness(List<string> selbiz)
        {
            try
            {
                List<string> OldBiz = new List<string>();
                int st = 0;
                int ed = 0;
                string tmpstr = "";
                foreach (string item in selbiz)
                {
                    st = item.IndexOf("【");
                    ed = item.IndexOf("】");
                    // Example: for "部门\名称【123】", st points at 【 and ed at 】, giving a length of ed
                    // - st - 1 and the result "123". An entry missing either bracket throws, and
                    // the catch below ends the whole method.
                    tmpstr = item.Substring(st + 1, ed - st - 1);
                    OldBiz.Add(tmpstr);
                }
                listBoxBiz.Items.Clear();
                DataSet ds = ProcessItemInfo.IServer.GetAllBusiness();
                if (ds != null && ds.Tables.Count > 0)
                {
                    string sid;
                    string name;
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        sid = dr["oid"].ToString();
                        // Rows whose deptoid is "5000" are shown as name【oid】. All others get a
                        // department prefix, as deptname\name【oid】. Both forms end in the
                        // bracketed oid that the parser above reads.
                        if (dr["deptoid"].ToString() == "5000")
                        {
                            name = string.Format("{0}【{1}】", dr["name"], dr["oid"]);
                        }
                        else
                        {
                            name = string.Format("{0}\\{1}【{2}】", dr["deptname"], dr["name"], dr["oid"]);
                        }
                        // Matching is on the raw oid string, so only the bracketed number matters,
                        // not the displayed name or department.
                        if (OldBiz.Contains(sid))
                        {
                            listBoxBiz.Items.Add(name, true);
                        }
                        else
                        {
                            listBoxBiz.Items.Add(name, false);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion
    }
}
