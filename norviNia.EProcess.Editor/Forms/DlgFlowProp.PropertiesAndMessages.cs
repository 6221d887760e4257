/*
 * Edits the process-level properties of a workflow definition in a dialog and copies them onto the
 * WorkFlowProp model when the dialog closes with OK. The button handlers edit the recipient list
 * boxes, the business-table checklist and the form table dtForm in place. DlgFlowProp_FormClosing
 * then validates the inputs, may update author and version on the server, and rebuilds the model's
 * lists from those controls. Recipients are held as display strings shaped dept\name【oid】, with
 * "(无条件)" appended for unconditional ones, and several handlers rely on that shape. Business
 * tables live in InputBizTables, and each change to it is followed by InitBizTableName, which
 * rebuilds the checklist from it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using norviNia.EProcess.Core;
using norviNia.EProcess.Common;
using norviNia.EProcess.Editor.Common;
using static norviNia.EProcess.Core.ProcessItemInfo;
using WfProcessModel = norviNia.EProcess.Core.WfProcessModel;
using WfActivityModel = norviNia.EProcess.Core.WfActivityModel;
using CsListItem = norviNia.EProcess.Core.Common.CsListItem;

namespace norviNia.EProcess.Editor.Forms
{
    public partial class DlgFlowProp : Form
    {
        #region 绘制图像背景部分属性
        /// <summary>
        /// 流程环节所在平面的大小(具体尺寸的更改制)
        /// </summary>
        public SizeF PlateSize
        {
            // Reads the two numeric boxes as width and height. The paper-size combo is not
            // consulted, so a size typed into the boxes is what callers get.
            get { return new SizeF(Convert.ToSingle(numWidth.Value), Convert.ToSingle(numHeight.Value)); }
            set
            {
                // The setter also picks the paper-size entry by exact float match: 210 x 297
                // selects index 0, and 297 x 420 selects index 1. Anything else, including the
                // swapped 297 x 210, selects index 2. NumericUpDown throws when a value lies
                // outside its Minimum and Maximum.
                numWidth.Value = Convert.ToDecimal(value.Width);
                numHeight.Value = Convert.ToDecimal(value.Height);
                if (value.Width == (float)210 && value.Height == (float)297)
                {
                    cbbPaperSize.SelectedIndex = 0;
                }
                else if (value.Width == (float)297 && value.Height == (float)420)
                {
                    cbbPaperSize.SelectedIndex = 1;
                }
                else
                {
                    cbbPaperSize.SelectedIndex = 2;
                }
            }
        }

        /// <summary>
        /// 流程图背景颜色
        /// </summary>
        public System.Drawing.Color PlateBackColor
        {
            // Delegates straight to the colour picker, so the value read back is whatever the
            // control currently shows.
            get { return comboxBackground.SelectedColor; }
            set { comboxBackground.SelectedColor = value; }
        }
        #endregion

        #region 流程图属性
        /// <summary>
        /// 流程图属性
        /// </summary>
        public WfProcessModel.ProcessDefinition WorkFlowProp
        {
            // FormClosing edits this instance directly. When it is null, the OK path returns after
            // validation without writing anything back.
            get { return workFlowProp; }
            set { workFlowProp = value; }
        }
        /// <summary>
        /// When true, FormClosing skips the server call and leaves the model's Author and
        /// VersionNum untouched. The text boxes are still validated.
        /// </summary>
        public bool IsRelease
        {
            get { return _isRelease; }
            set { _isRelease = value; }
        }
        /// <summary>
        /// long.MinValue, the default, and long.MaxValue both mean there is no stored definition to
        /// update. FormClosing calls IServer.ModifyWorkFlowInfo only for other values.
        /// </summary>
        private long _bizDefOID = long.MinValue;
        public long BizDefOID
        {
            get { return _bizDefOID; }
            set { _bizDefOID = value; }
        }
       
        /// <summary>
        /// Holds recipient oids taken from listBoxMsg. It is refilled only by GetMsgList during an
        /// OK close, so before that it holds whatever was set or left over from an earlier close.
        /// </summary>
        private List<string> _MsgUserList = new List<string>();

        public List<string> MsgUserList
        {
            get { return _MsgUserList; }
            set { _MsgUserList = value; }
        }

        /// <summary>
        /// Filled the same way as _MsgUserList, but from listBoxFlowMsg.
        /// </summary>
        private List<string> _MsgFlowUserList = new List<string>();

        public List<string> MsgFlowUserList
        {
            get { return _MsgFlowUserList; }
            set { _MsgFlowUserList = value; }
        }

        /// <summary>
        /// The clear button sets this to true, and choosing a new custom handler sets it back to
        /// false. Callers can read it to learn whether removal of the process's and all activities'
        /// handlers was requested.
        /// </summary>
        public bool IsClearAllActionDll
        {
            get { return isClearAllActionDll; }
            set { isClearAllActionDll = value; }
        }


        /// <summary>
        /// 权限相关属性
        /// 【单表单】名称列表，table_name
        /// </summary>
        private List<string> _XSingleForm_TableNames = new List<string>();
        /// <summary>
        /// butAutoAdd_Click appends to this list and never clears it. Names from earlier clicks or
        /// from the setter therefore stay and are fed into InputBizTables again on the next click.
        /// </summary>
        public List<string> XSingleForm_TableNames
        {
            get { return _XSingleForm_TableNames; }
            set { _XSingleForm_TableNames = value; }
        }

        /// <summary>
        /// 权限相关属性
        /// 额外添加的【复合表单】OID列表
        /// </summary>
        private List<long> _XBizForm_TableOids = new List<long>();
        /// <summary>
        /// Filled the same way from FORMTYPE 1 rows. butAutoAdd_Click passes it to
        /// IServer.GetUsedBizTables.
        /// </summary>
        public List<long> XBizForm_TableOids
        {
            get { return _XBizForm_TableOids; }
            set { _XBizForm_TableOids = value; }
        }
        /// <summary>
        /// 权限相关属性
        /// 额外添加的【业务数据表】列表
        /// </summary>
        public List<string> InputBizTablesChecked = new List<string>();
        #endregion

        public DlgFlowProp()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs on every close, but only an OK close is validated and saved. Each failed check sets
        /// e.Cancel, so the dialog stays open with the user's input intact.
        /// </summary>
        private void DlgFlowProp_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (this.DialogResult == DialogResult.OK)
            {
                // The trimmed values are written back to the boxes so the checks below and the
                // model see the same text. An author of only spaces becomes empty and is accepted,
                // while an empty version is rejected.
                this.tbVersion.Text = tbVersion.Text.Trim();
                this.tbAuthor.Text = tbAuthor.Text.Trim();
                try
                {
                    if (this.tbVersion.Text == "")
                    {
                        MessageBox.Show("版本不能为空。", "流程编辑器提示");
                        e.Cancel = true;
                        return;
                    }

                    // Rejects any of the listed punctuation characters anywhere in the version.
                    // The author gets the same character check below but may be empty.
                    if (this.tbVersion.Text.IndexOfAny("~`!^*+={}|\\'\"?/".ToCharArray()) >= 0)
                    {
                        MessageBox.Show("版本含有非法字符。", "流程编辑器提示");
                        e.Cancel = true;
                        return;
                    }

                    if (this.tbAuthor.Text.IndexOfAny("~`!^*+={}|\\'\"?/".ToCharArray()) >= 0)
                    {
                        MessageBox.Show("作者含有非法字符。", "流程编辑器提示");
                        e.Cancel = true;
                        return;
                    }
                   
                    // Returning here leaves e.Cancel false, so the dialog still closes with OK.
                    if (workFlowProp == null)
                        return;
                    
                    // Result-mode index 3 needs at least one variable condition row. The other
                    // modes accept an empty table.
                    if(cbResultMode.SelectedIndex==3&&dtFlowResult.Rows.Count==0)
                    {
                        MessageBox.Show("当流程结果模式为“由流程变量值决定”时，变量关系不能为空。");
                        e.Cancel = true;
                        return;
                    }

                    if (!_isRelease)
                    {
                        bool res = false;
                        // The server update runs before any change to the model. A failed update
                        // therefore cancels the close with the model still unchanged.
                        if (_bizDefOID != long.MinValue && _bizDefOID != long.MaxValue)//在发布新版本的时候
                        {
                            res = IServer.ModifyWorkFlowInfo(_bizDefOID, this.tbAuthor.Text.Trim(), this.tbVersion.Text.Trim());
                            if (res == false)
                            {
                                MessageBox.Show("修改失败。");
                                e.Cancel = true;
                                return;
                            }
                        }
                        // Author and version go to the model whether or not the server was called.
                        workFlowProp.Author = this.tbAuthor.Text;
                        workFlowProp.VersionNum = this.tbVersion.Text;
                    }
                    // The condition list is cleared and rebuilt from every row of dtFlowResult, so
                    // rows deleted in the grid disappear and the order follows the table. Each row
                    // becomes one FilterItem whose Value comes from the SetValue column.
                    workFlowProp.ProcessResultMode = cbResultMode.SelectedIndex;
                    workFlowProp.ProcessResultConditions.Clear();
                    foreach(DataRow drFlowResult in dtFlowResult.Rows)
                    {
                        WfActivityModel.FilterItem activityResult = new WfActivityModel.FilterItem();
                        activityResult.RelationName = drFlowResult["RelationName"].ToString();
                        activityResult.VariableName = drFlowResult["VariableName"].ToString();
                        activityResult.OperateName = drFlowResult["OperateName"].ToString();
                        activityResult.Value = drFlowResult["SetValue"].ToString();
                        workFlowProp.ProcessResultConditions.Add(activityResult);
                    }

                    #region 基本资料
                    // All four recipient lists are cleared here and refilled from the list boxes
                    // below, so entries removed in the dialog do not survive on the model.
                    this.workFlowProp.MsgUserList.Clear();
                    this.workFlowProp.MsgNFUserList.Clear();
                    this.workFlowProp.MsgFlowUserList.Clear();
                    this.workFlowProp.MsgFlowNFUserList.Clear(); 
                    
                    // InputTables is replaced with InputBizTables in its current order, which the
                    // up button and auto-detect control.
                    this.workFlowProp.InputTables.Clear();
                    foreach (string table in InputBizTables)
                    {
                        this.workFlowProp.InputTables.Add(table);
                    }

                    // Assigns the limit setting edited through butLimit_Click. Its work-day and
                    // work-time flags are set near the end of this block, on
                    // workFlowProp.procTimeLimitSetting.
                    this.workFlowProp.procTimeLimitSetting = this.procDateLimitSetting;
                    // The handler name and type come from the text boxes, which butDll_Click fills
                    // and butClearDll_Click empties.
                    this.workFlowProp.CustomHandler = txtDll.Text;
                    this.workFlowProp.CustomHandlerType = txtDllType.Text;
                    this.workFlowProp.EnableEventBeforeDraft = ckBefore.Checked;
                    this.workFlowProp.EnableEventAfterDraft = ckAfter.Checked;
                    this.workFlowProp.EnableEventBeforeFinish = ckFinBefore.Checked;
                    this.workFlowProp.EnableEventAfterFinish = ckFinishAfter.Checked;
                    // Only checked entries of listBoxBiz are kept, stored by their display text.
                    this.workFlowProp.SubBizOids.Clear();
                    for (int i = 0; i < this.listBoxBiz.Items.Count; i++)
                    {
                        if (this.listBoxBiz.GetItemChecked(i))
                        {
                            this.workFlowProp.SubBizOids.Add(listBoxBiz.Items[i].ToString());//子业务
                        }
                    }

                    // Indexes 0, 1 and 2 map to the three filters. Any other index, such as -1
                    // when nothing is selected, leaves the model's previous filter in place. The
                    // importance and flow-filter switches below behave the same way.
                    switch (this.comboFUser.SelectedIndex)
                    {
                        case 0: this.workFlowProp.MsgUserListFilter = IMUsersFilter.none; break;
                        case 1: this.workFlowProp.MsgUserListFilter = IMUsersFilter.activeNoRelateProc; break;
                        case 2: this.workFlowProp.MsgUserListFilter = IMUsersFilter.relatedNoActiveProc; break;
                    }

                    switch (this.cboxZycd.SelectedIndex)
                    {
                        case 0: this.workFlowProp.DefaultImportance = WorkImportance.low; break;
                        case 1: this.workFlowProp.DefaultImportance = WorkImportance.middle; break;
                        case 2: this.workFlowProp.DefaultImportance = WorkImportance.high; break;
                    }

                    switch (this.comboDeyFUser.SelectedIndex)
                    {
                        case 0: this.workFlowProp.MsgFlowUserListFilter = IMUsersFilter.none; break;
                        case 1: this.workFlowProp.MsgFlowUserListFilter = IMUsersFilter.activeNoRelateProc; break;
                        case 2: this.workFlowProp.MsgFlowUserListFilter = IMUsersFilter.relatedNoActiveProc; break;
                    }

                    // An entry counts as unconditional when "无条件" appears after its first
                    // character. For entries built by the add handlers, the marker always follows
                    // at least the backslash, so its position is positive. Unconditional entries
                    // go to the NF list with their full display text, and the rest go to
                    // MsgUserList.
                    for (int i = 0; i < this.listBoxMsg.Items.Count; i++)
                    {
                        if (listBoxMsg.Items[i].ToString().IndexOf("无条件") > 0)
                        {
                            this.workFlowProp.MsgNFUserList.Add(listBoxMsg.Items[i].ToString());
                        }
                        else
                        {
                            workFlowProp.MsgUserList.Add(listBoxMsg.Items[i].ToString());
                        }
                    }
                   
                    // Applies the same split to the flow-message list box.
                    for (int i = 0; i < this.listBoxFlowMsg.Items.Count; i++)
                    {
                        if (listBoxFlowMsg.Items[i].ToString().IndexOf("无条件") > 0)
                        {
                            this.workFlowProp.MsgFlowNFUserList.Add(listBoxFlowMsg.Items[i].ToString());
                        }
                        else
                        {
                            workFlowProp.MsgFlowUserList.Add(listBoxFlowMsg.Items[i].ToString());
                        }
                    }
                    #endregion

                    #region 表单
                    // Also refreshes MsgUserList and MsgFlowUserList with bare oids from both list
                    // boxes, unconditional entries included.
                    this.GetMsgList();
                    #endregion

                    //获取工作流表单
                    this.workFlowProp.FormList.Clear();
                    // Both form lists are rebuilt from dtForm. FORMTYPE 0 rows become
                    // ProcessFormItem entries in FormList, while types 1 and 2 become
                    // ProcessXFormItem entries in ProcessXForms. Type 2 additionally takes
                    // XBizTBName from TABLEEDITION, and rows of any other type are dropped. A null
                    // ORDERID leaves OrderID at its default.
                    this.workFlowProp.ProcessXForms.Clear();
                    
                    foreach (DataRow dr in dtForm.Rows)
                    {
                        // A non-numeric FORMTYPE, OID or BUSSINESSOID makes long.Parse throw. The
                        // catch below reports the error and cancels the close.
                        if (long.Parse(dr["FORMTYPE"].ToString()) == 0)
                        {
                            WfProcessModel.ProcessFormItem temp = new WfProcessModel.ProcessFormItem();
                            temp.BussinessName = dr["BUSSINESSNAME"].ToString();
                            temp.Edition = dr["TABLEEDITION"].ToString();
                            temp.OID = long.Parse(dr["OID"].ToString());
                            ((WfProcessModel.ProcessItem)temp).Name = dr["TABLENAME"].ToString();
                            if (dr["ORDERID"] != DBNull.Value) temp.OrderID = Convert.ToInt32(dr["ORDERID"]);
                            workFlowProp.FormList.Add(temp);
                        }
                        else if (long.Parse(dr["FORMTYPE"].ToString()) == 1)
                        { 
                            ProcessXFormItem temp = new ProcessXFormItem();
                            temp.BizDefOID = long.Parse(dr["BUSSINESSOID"].ToString());
                            temp.CustomTag = dr["CUTOMERTAG"].ToString();
                            temp.XFormOID = long.Parse(dr["OID"].ToString());
                            temp.XFormName = dr["TABLENAME"].ToString();
                            temp.BizDefName = dr["BUSSINESSNAME"].ToString();
                            if (dr["ORDERID"] != DBNull.Value) temp.OrderID = Convert.ToInt32(dr["ORDERID"]);
                            workFlowProp.ProcessXForms.Add(temp);
                        }
                        else if (long.Parse(dr["FORMTYPE"].ToString()) == 2)
                        {
                            ProcessXFormItem temp = new ProcessXFormItem();
                            temp.BizDefOID = long.Parse(dr["BUSSINESSOID"].ToString());
                            temp.CustomTag = dr["CUTOMERTAG"].ToString();
                            temp.XFormOID = long.Parse(dr["OID"].ToString());
                            temp.XFormName = dr["TABLENAME"].ToString();
                            temp.BizDefName = dr["BUSSINESSNAME"].ToString();
                            temp.XBizTBName = dr["TABLEEDITION"].ToString();
                            if (dr["ORDERID"] != DBNull.Value) temp.OrderID = Convert.ToInt32(dr["ORDERID"]);
                            workFlowProp.ProcessXForms.Add(temp);
                            
                        }
                    }
                    
                    //表单按顺序号排序
                    if (workFlowProp.FormList.Count > 0)
                    {
                        // FormList is copied to a temporary list, sorted by OrderID and copied
                        // back. List.Sort is not stable, so forms that share an OrderID may come
                        // out in either order.
                        List<WfProcessModel.ProcessFormItem> tempList = new List<WfProcessModel.ProcessFormItem>();
                        foreach (WfProcessModel.ProcessFormItem f in this.workFlowProp.FormList)
                        {
                            tempList.Add(f);
                        }
                        tempList.Sort(delegate(WfProcessModel.ProcessFormItem left, WfProcessModel.ProcessFormItem right)
                        {
                            return left.OrderID.CompareTo(right.OrderID);
                        }
                        );
                        this.workFlowProp.FormList.Clear();
                        foreach (WfProcessModel.ProcessFormItem f in tempList)
                        {
                            this.workFlowProp.FormList.Add(f);
                        }
                    }
                    if (workFlowProp.ProcessXForms.Count > 0)
                    {
                        // Sorted in place by OrderID, with the same caveat about equal values.
                        this.workFlowProp.ProcessXForms.Sort((p, q) => p.OrderID.CompareTo(q.OrderID));
                    }
                    #region 页面配置和通知设置
                    // The display and notification modes are stored as raw combo indexes, so the
                    // order of the combo entries is part of what gets saved.
                    workFlowProp.showInternalAttachPage = chkShowInternalAttachPage.Checked;
                    workFlowProp.showInternalFlowImagePage = chkShowInternalFlowImagePage.Checked;
                    workFlowProp.sendSMSMode = ddlSendSMSMode.SelectedIndex;
                    workFlowProp.sendEMAILMode = ddlSendEMAILMode.SelectedIndex;
                    workFlowProp.subjectFormat = txtSubjectFormat.Text.Trim();
                    #endregion

                    #region 时限设置
                    // These are set after the assignment at the start of this block, so these
                    // checkbox values are the ones saved with the limit setting.
                    workFlowProp.procTimeLimitSetting.considerWorkDaySettings = chkConsiderWorkDaySettings.Checked;
                    workFlowProp.procTimeLimitSetting.considerWorkTimeSettings = chkConsiderWorkTimeSettings.Checked;
                    #endregion
                }
                catch (Exception ex)
                {
                    // Any exception keeps the dialog open. If the message contains one of the
                    // listed primary-key or unique-key violation texts, compared in lower case, a
                    // hint is added that the version number may already exist.
                    e.Cancel = true;
                    string errMsg = ex.Message;
                    if (errMsg.ToLower().IndexOf("ora-00001") >= 0 || errMsg.ToLower().IndexOf("违反了 primary key 约束") >= 0 || errMsg.ToLower().IndexOf("violation of primary key constraint") >= 0 || errMsg.ToLower().IndexOf("违反了 unique key 约束") >= 0 || errMsg.ToLower().IndexOf("violation of unique key constraint") >= 0)
                    {
                        errMsg += "\r\n\r\n(请检查您输入的流程版本号是否已经存在)";
                    }
                    MessageBox.Show(errMsg, "流程编辑器提示");
                }
            }
        }


        /// <summary>
        /// 获取消息列表
        /// </summary>
        private void GetMsgList()
        {
            // Both lists are cleared first, so each call reflects only the current list box
            // contents. For each entry, the text between the first 【 and the first 】 is taken; for
            // example, "Dept\User【42】(无条件)" yields "42".
            _MsgUserList.Clear();
            _MsgFlowUserList.Clear();
            for (int i = 0; i < this.listBoxMsg.Items.Count; i++)
            {
                string userStr = listBoxMsg.Items[i].ToString();
                int p1 = userStr.IndexOf("【");
                int p2 = userStr.IndexOf("】");
                string str = userStr.Substring(p1 + 1, p2 - p1 - 1);
                _MsgUserList.Add(str);
            }

            for (int i = 0; i < this.listBoxFlowMsg.Items.Count; i++)
            {
                string userStr = listBoxFlowMsg.Items[i].ToString();
                int p1 = userStr.IndexOf("【");
                int p2 = userStr.IndexOf("】");
                string str = userStr.Substring(p1 + 1, p2 - p1 - 1);
                _MsgFlowUserList.Add(str);
            }

        }

        /// <summary>
        /// Opens the user picker and, on OK, adds the user as "department\name【oid】"; department
        /// Dept, name User and oid 42 give "Dept\User【42】". The duplicate check compares whole
        /// strings, so an existing "(无条件)" entry for the same user does not block this one.
        /// </summary>
        private void butAddMsg_Click(object sender, EventArgs e)
        {
            DlgDeptUser user = new DlgDeptUser();
            if (user.ShowDialog() == DialogResult.OK)
            {
                string strdpt = user.DepartMentName;
                long uoid = user.Oid;
                string strname = user.NodeName;
                string format = "{0}\\{1}【{2}】";
                string userStr = string.Format(format, strdpt, strname, uoid.ToString());
                if (!listBoxMsg.Items.Contains(userStr))
                {
                    listBoxMsg.Items.Add(userStr);
                }
                else
                {
                    MessageBox.Show("此用户已经被添加。");
                }

            }
        }

        private void butDelMsg_Click(object sender, EventArgs e)
        {
            // Walks from the end so that removing an item does not shift the indexes still to be
            // visited. The confirmation appears only when something is selected.
            if (listBoxMsg.SelectedItems.Count > 0 && MessageBox.Show("确认删除？", "流程编辑器提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                for (int i = listBoxMsg.Items.Count - 1; i >= 0; i--)
                {
                    if (listBoxMsg.SelectedItems.Contains(listBoxMsg.Items[i]))
                    {
                        listBoxMsg.Items.Remove(listBoxMsg.Items[i]);
                    }
                }
            }
        }

        private void butClearMsg_Click(object sender, EventArgs e)
        {
            // The confirmation appears only when the list has items.
            if (listBoxMsg.Items.Count > 0 && MessageBox.Show("确认清空？", "流程编辑器提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                listBoxMsg.Items.Clear();
            }
        }

        /// <summary>
        /// Does the same as butAddMsg_Click, for the flow-message list.
        /// </summary>
        private void butAddFlowMsg_Click(object sender, EventArgs e)
        {
            DlgDeptUser user = new DlgDeptUser();
            if (user.ShowDialog() == DialogResult.OK)
            {
                string strdpt = user.DepartMentName;
                long uoid = user.Oid;
                string strname = user.NodeName;
                string format = "{0}\\{1}【{2}】";
                string userStr = string.Format(format, strdpt, strname, uoid.ToString());
                if (!listBoxFlowMsg.Items.Contains(userStr))
                {
                    listBoxFlowMsg.Items.Add(userStr);
                }
                else
                {
                    MessageBox.Show("此用户已经被添加。");
                }

            }
        }

        private void butDelFlowMsg_Click(object sender, EventArgs e)
        {
            // Uses the same backward removal, over listBoxFlowMsg.
            if (listBoxFlowMsg.SelectedItems.Count > 0 && MessageBox.Show("确认删除？", "流程编辑器提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                for (int i = listBoxFlowMsg.Items.Count - 1; i >= 0; i--)
                {
                    if (listBoxFlowMsg.SelectedItems.Contains(listBoxFlowMsg.Items[i]))
                    {
                        listBoxFlowMsg.Items.Remove(listBoxFlowMsg.Items[i]);
                    }
                }
            }
        }
        private void butClearFlowMsg_Click(object sender, EventArgs e)
        {
            if (listBoxFlowMsg.Items.Count > 0 && MessageBox.Show("确认清空？", "流程编辑器提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                listBoxFlowMsg.Items.Clear();
            }
        }

        /// <summary>
        /// Adds the chosen user as an unconditional recipient by appending "(无条件)". Existing
        /// unconditional entries are cut at their first "(" before comparing, so
        /// "Dept\User【42】(无条件)" is compared as "Dept\User【42】". A user already present as either a
        /// plain or an unconditional entry is therefore rejected.
        /// </summary>
        private void butNFUser_Click(object sender, EventArgs e)
        {
            DlgDeptUser user = new DlgDeptUser();
            if (user.ShowDialog() == DialogResult.OK)
            {
                string strdpt = user.DepartMentName;
                long uoid = user.Oid;
                string strname = user.NodeName;
                string format = "{0}\\{1}【{2}】";
                string userStr = string.Format(format, strdpt, strname, uoid.ToString());
                List<string> listTemp = new List<string>();
                for (int i = 0; i < listBoxMsg.Items.Count; i++)
                {
                    if (listBoxMsg.Items[i].ToString().IndexOf("无条件") > 0)
                    {
                        string tempUserTxt = listBoxMsg.Items[i].ToString();
                        tempUserTxt = tempUserTxt.Substring(0, listBoxMsg.Items[i].ToString().IndexOf("("));
                        listTemp.Add(tempUserTxt);
                    }
                    else
                    {
                        listTemp.Add(listBoxMsg.Items[i].ToString());
                    }

                }
                if (!listTemp.Contains(userStr))
                {
                    //因为需要用户强制发送,所以，此设置中的用户应该重复添加，但还要去掉完全相同的用户
                    userStr += "(无条件)";
                    listBoxMsg.Items.Add(userStr);
                }
                else
                {
                    MessageBox.Show("此用户已经被添加。");
                }
            }
        }

        /// <summary>
        /// Does the same as butNFUser_Click, for listBoxFlowMsg.
        /// </summary>
        private void butDeyNFUser_Click(object sender, EventArgs e)
        {
            DlgDeptUser user = new DlgDeptUser();
            if (user.ShowDialog() == DialogResult.OK)
            {
                string strdpt = user.DepartMentName;
                long uoid = user.Oid;
                string strname = user.NodeName;
                string format = "{0}\\{1}【{2}】";
                string userStr = string.Format(format, strdpt, strname, uoid.ToString());
                List<string> listTemp = new List<string>();
                for (int i = 0; i < listBoxFlowMsg.Items.Count; i++)
                {
                    if (listBoxFlowMsg.Items[i].ToString().IndexOf("无条件") > 0)
                    {
                        string tempUserTxt = listBoxFlowMsg.Items[i].ToString();
                        tempUserTxt = tempUserTxt.Substring(0, listBoxFlowMsg.Items[i].ToString().IndexOf("("));
                        listTemp.Add(tempUserTxt);

                    }
                    else
                    {
                        listTemp.Add(listBoxFlowMsg.Items[i].ToString());
                    }
                }
                if (!listTemp.Contains(userStr))
                {
                    userStr += "(无条件)";
                    listBoxFlowMsg.Items.Add(userStr);
                }
                else
                {
                    MessageBox.Show("此用户已经被添加。");
                }
            }
        }

        /// <summary>
        /// Index 0 means no matching filter, where unconditional recipients have no effect. The
        /// button for adding them is disabled, and existing ones are either deleted or turned back
        /// into plain entries. Any other index re-enables the button.
        /// </summary>
        private void comboFUser_SelectedIndexChanged(object sender, EventArgs e)
        {
            //有一种特殊情况，应该考虑，即：假定上次匹配设置是无条件，并且已经添加过无条件发送用户，
            //那么，此时如果用户强制再次到有条件，则应该弹出提示框通知用户，
            //检查是否要删除已经添加的匹配条件无条件用户
            //如果用户强制点击是，那么删除这些用户,如果用户点击否，那么，去掉(无条件)
            if (this.comboFUser.SelectedIndex == 0)
            {

                bool hasUnconditional = false;
                for (int i = 0; i < listBoxMsg.Items.Count; i++)
                {
                    if (listBoxMsg.Items[i].ToString().IndexOf("无条件") > 0)
                    {
                        hasUnconditional = true;
                    }
                }
                butNFUser.Enabled = false;
                if (hasUnconditional)
                {
                    if (MessageBox.Show("当匹配条件设置为<无>时，添加的[无条件发送用户]已无意义。要删除吗？\r\n点击<是>将删除他们，点击<否>将自动转换为普通用户。", "流程编辑器", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        // Loops backward so RemoveAt does not skip the item that moves into a
                        // removed slot.
                        for (int i = listBoxMsg.Items.Count - 1; i >= 0; i--)
                        {
                            if (listBoxMsg.Items[i].ToString().IndexOf("无条件") > 0)
                            {
                                listBoxMsg.Items.RemoveAt(i);
                            }
                        }
                    }
                    else
                    {
                        for (int i = listBoxMsg.Items.Count - 1; i >= 0; i--)
                        {
                            if (listBoxMsg.Items[i].ToString().IndexOf("无条件") > 0)
                            {
                                // Keeps the text before the first "(", which turns
                                // "Dept\User【42】(无条件)" back into "Dept\User【42】".
                                int pos = listBoxMsg.Items[i].ToString().IndexOf("(");
                                listBoxMsg.Items[i] = listBoxMsg.Items[i].ToString().Substring(0, pos);
                            }
                        }
                    }
                }

            }
            else
            {
                butNFUser.Enabled = true;
            }
        }

        /// <summary>
        /// Mirrors comboFUser_SelectedIndexChanged for the flow-message list and its button.
        /// </summary>
        private void comboDeyFUser_SelectedIndexChanged(object sender, EventArgs e)
        {
            //有一种特殊情况，应该考虑，即：假定上次匹配设置是无条件，并且已经添加过无条件发送用户，
            //那么，此时如果用户强制再次到有条件，则应该弹出提示框通知用户，
            //检查是否要删除已经添加的匹配条件无条件用户
            //如果用户强制点击是，那么删除这些用户,如果用户点击否，那么，去掉(无条件)
            if (this.comboDeyFUser.SelectedIndex == 0)
            {
                bool hasUnconditional = false;
                for (int i = 0; i < listBoxFlowMsg.Items.Count; i++)
                {
                    if (listBoxFlowMsg.Items[i].ToString().IndexOf("无条件") > 0)
                    {
                        hasUnconditional = true;
                    }
                }
                butDeyNFUser.Enabled = false;
                if (hasUnconditional)
                {
                    if (MessageBox.Show("当匹配条件设置为<无>时，添加的[无条件发送用户]已无意义。要删除吗？\r\n点击<是>将删除他们，点击<否>将自动转换为普通用户。", "流程编辑器", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        for (int i = listBoxFlowMsg.Items.Count - 1; i >= 0; i--)
                        {
                            if (listBoxFlowMsg.Items[i].ToString().IndexOf("无条件") > 0)
                            {
                                listBoxFlowMsg.Items.RemoveAt(i);
                            }
                        }
                    }
                    else
                    {
                        for (int i = listBoxFlowMsg.Items.Count - 1; i >= 0; i--)
                        {
                            if (listBoxFlowMsg.Items[i].ToString().IndexOf("无条件") > 0)
                            {
                                int pos = listBoxFlowMsg.Items[i].ToString().IndexOf("(");
                                listBoxFlowMsg.Items[i] = listBoxFlowMsg.Items[i].ToString().Substring(0, pos);
                            }
                        }
                    }
                }
            }
            else
            {
                butDeyNFUser.Enabled = true;
            }
        }

        /// <summary>
        /// The picker starts from the handler stored on the model, not from the text boxes, so an
        /// earlier choice that has not been saved is not shown again. On OK, the text boxes take
        /// the new values for FormClosing to save, and the clear-all flag is reset.
        /// </summary>
        private void butDll_Click(object sender, EventArgs e)
        {
            DlgCustomerDll dlg = new DlgCustomerDll();
            dlg.DllName = this.workFlowProp.CustomHandler;
            dlg.DllType = this.workFlowProp.CustomHandlerType;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                txtDll.Text = dlg.DllName;
                txtDllType.Text = dlg.DllType;
                this.isClearAllActionDll = false;
            }
        }

        /// <summary>
        /// Clears the process handler and its four event checkboxes and raises IsClearAllActionDll.
        /// Nothing reaches the model until an OK close.
        /// </summary>
        private void butClearDll_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("清除本流程及所有环节自定义程序事件？", "确认", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                txtDll.Text = "";
                txtDllType.Text = "";
                ckAfter.Checked = false;
                ckBefore.Checked = false;
                ckFinBefore.Checked = false;
                ckFinishAfter.Checked = false;
                this.isClearAllActionDll = true;

            }
        }

        private void butLimit_Click(object sender, EventArgs e)
        {
            // The dialog receives procDateLimitSetting itself. After OK, the summary text is read
            // back from that same object.
            DlgLimitDate dldt = new DlgLimitDate(this.procDateLimitSetting);

            if (dldt.ShowDialog() == DialogResult.OK)
            {
                this.txtLimit.Text = this.procDateLimitSetting.TimeLimitDesc;
            }

        }
        /// <summary>
        /// Rebuilds the checklist from InputBizTables in list order. Names starting with XBIZ_, in
        /// any case, are looked up in eng_xbiztable and others in eng_biztable, with single quotes
        /// doubled inside the literal. The first CNName found, trimmed, is shown, and an empty or
        /// missing name falls back to the table name. Each CsListItem carries the table name as its
        /// value.
        /// </summary>
        private void InitBizTableName()
        {
            try
            {
                this.cbBizTable.Items.Clear();
                foreach (string biztable in InputBizTables)
                {
                    string tableName = "";//为空表示未取到最新名字，此时使用业务数据表名
                    string sql = string.Format("select CNName from {0} where tablename = '{1}'", biztable.ToUpper().StartsWith("XBIZ_")?"eng_xbiztable":"eng_biztable",biztable.Replace("'", "''"));
                    DataSet ds = IServer.GetDataSet(sql);
                    if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {
                        tableName = ds.Tables[0].Rows[0]["cnname"].ToString().Trim();
                    }
                    if (tableName == "")
                    {
                        tableName = biztable;
                    }

                    CsListItem item = new CsListItem(tableName, biztable);
                    this.cbBizTable.Items.Add(item);
                }
                //将之前已选中的选框保持选中状态
                if (InputBizTablesChecked.Count > 0)
                {
                    // Checks are restored only from InputBizTablesChecked, which is then emptied.
                    // Any rebuild that the up button did not prepare therefore leaves every item
                    // unchecked.
                    for (int i = 0; i < this.cbBizTable.Items.Count; i++)
                    {
                        CsListItem liTemp = (CsListItem)this.cbBizTable.Items[i];
                        if (InputBizTablesChecked.Contains(liTemp.Value.ToString()))
                        {
                            this.cbBizTable.SetItemChecked(i, true);
                        }
                    }
                    InputBizTablesChecked.Clear();
                }
            }
            catch (Exception ex)
            {
                // An exception stops the rebuild, leaving only the items processed so far in the
                // list.
                MessageBox.Show("InitBizTableName error:\r\n" + ex.Message);
            }
        }

        /// <summary>
        /// Collects the tables used by the form rows, each without duplicates. FORMTYPE 0 OIDs go
        /// into a local list, FORMTYPE 1 OIDs into _XBizForm_TableOids, and FORMTYPE 2 TABLEEDITION
        /// names into _XSingleForm_TableNames. The server's dictionary for both OID lists
        /// contributes its keys as further names. Each collected name missing from InputBizTables
        /// is then appended at the end, leaving the existing order untouched.
        /// </summary>
        private void butAutoAdd_Click(object sender, EventArgs e)
        {
            try
            {
                List<long> usedXFormOids = new List<long>();
                foreach (DataRow dr in dtForm.Rows)
                {
                    //添加【流程表单】中所用到的复合表单Form OID
                    if (int.Parse(dr["FORMTYPE"].ToString()) == 0)
                    {
                        if (!usedXFormOids.Contains(long.Parse(dr["OID"].ToString())))
                        {
                            usedXFormOids.Add(long.Parse(dr["OID"].ToString()));
                        }
                    }
                    //添加【环节表单】中所用到的复合表单Form  OID
                    else if (int.Parse(dr["FORMTYPE"].ToString()) == 1)
                    {
                        if (!this._XBizForm_TableOids.Contains(long.Parse(dr["OID"].ToString())))
                        {
                            this._XBizForm_TableOids.Add(long.Parse(dr["OID"].ToString()));
                        }
                    }
                    //添加【环节表单】中所用到的单表Form 对应Table_name
                    else if (int.Parse(dr["FORMTYPE"].ToString()) == 2)
                    {
                        if (!this._XSingleForm_TableNames.Contains(dr["TABLEEDITION"].ToString()))
                        {
                            this._XSingleForm_TableNames.Add(dr["TABLEEDITION"].ToString());
                        }
                    }
                }

                //添加流程表单和环节表单中所用到的复合表的【大数据表】table_name
                Dictionary<string, string> usedBizTables = IServer.GetUsedBizTables(this._XBizForm_TableOids, usedXFormOids);
                foreach (KeyValuePair<string, string> item in usedBizTables)
                {
                    if (!this._XSingleForm_TableNames.Contains(item.Key))
                    {
                        this._XSingleForm_TableNames.Add(item.Key);
                    }
                }

                //更新已添加的【所用到的业务数据表】
                foreach (string tablename in _XSingleForm_TableNames)
                {
                    if (!this.InputBizTables.Contains(tablename))
                    {
                        this.InputBizTables.Add(tablename);
                    }
                }
                // The rebuild drops all checks, because InputBizTablesChecked is not filled here.
                this.InitBizTableName();
                MessageBox.Show("业务数据表检测完成，请与所设置流程表单、环节表单仔细核对,\r\n\r\n并检查各表顺序是否符合备注要求。");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// A table already present is reported by the dialog's CNNameWithPath and not added.
        /// Otherwise it is appended as the last entry.
        /// </summary>
        private void butBizTableAdd_Click(object sender, EventArgs e)
        {
            DlgBizXForm dialog = new DlgBizXForm();
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                if (this.InputBizTables.Contains(dialog.TableName))
                {
                    MessageBox.Show("【" + dialog.CNNameWithPath + "】已添加，不允许重复添加。");
                    return;
                }
                this.InputBizTables.Add(dialog.TableName);
                this.InitBizTableName();
            }
        }

        private void butBizTableDel_Click(object sender, EventArgs e)
        {
            // At least one item must be checked; otherwise a message is shown and nothing changes.
            bool isSelected = false;
            for (int i = 0; i < this.cbBizTable.Items.Count; i++)
            {
                if (this.cbBizTable.GetItemChecked(i))
                {
                    isSelected = true;
                    break;
                }
            }
            if (!isSelected)
            {
                MessageBox.Show("请先选中需删除项。");
                return;
            }
            // Removal is by the table name held in each checked item's value. The checklist itself
            // does not change during the loop, so its indexes stay valid until the rebuild.
            for (int i = 0; i < this.cbBizTable.Items.Count; i++)
            {
                if (this.cbBizTable.GetItemChecked(i))
                {
                    CsListItem li = (CsListItem)this.cbBizTable.Items[i];
                    this.InputBizTables.Remove(li.Value.ToString());
                }
            }
            this.InitBizTableName();
        }

        private void butBizTableClear_Click(object sender, EventArgs e)
        {
            // No confirmation is asked, and the list and checklist are emptied at once.
            this.InputBizTables.Clear();
            this.InitBizTableName();
        }

        /// <summary>
        /// Moves every checked table one place up in InputBizTables. The moved tables stay checked
        /// across the rebuild because they are recorded in InputBizTablesChecked.
        /// </summary>
        private void butBizTableUp_Click(object sender, EventArgs e)
        {
            bool isSelected = false;
            for (int i = 0; i < this.cbBizTable.Items.Count; i++)
            {
                if (this.cbBizTable.GetItemChecked(i))
                {
                    isSelected = true;
                    break;
                }
            }
            if (!isSelected)
            {
                MessageBox.Show("请先选中需上移项。");
                return;
            }
            // Walks from the top down. Each checked item swaps with the one above it in
            // InputBizTables. An item already at the top, or below such items, cannot move, but
            // it is still remembered so it stays checked.
            int top = 0;
            // Checklist indexes match InputBizTables positions because the checklist is built in
            // list order. Moving item i to i - 1 only swaps those two, so later indexes still line
            // up. With A, B, C and only B and C checked, B goes to 0 giving B, A, C, and then C
            // goes to 1 giving B, C, A. With A and B checked, both match top in turn and nothing
            // moves.
            for (int i = 0; i < this.cbBizTable.Items.Count; i++)
            {
                if (this.cbBizTable.GetItemChecked(i))
                {
                    CsListItem li = (CsListItem)this.cbBizTable.Items[i];
                    if (i == top)
                    {
                        top++;
                        if (!InputBizTablesChecked.Contains(li.Value.ToString()))
                        {
                            InputBizTablesChecked.Add(li.Value.ToString());
                        }

                        continue;
                    }
                    // Removing the name and inserting it at i - 1 swaps it with the item directly
                    // above.
                    this.InputBizTables.Remove(li.Value.ToString());
                    this.InputBizTables.Insert(i - 1, li.Value.ToString());

                    if (!InputBizTablesChecked.Contains(li.Value.ToString()))
                    {
                        InputBizTablesChecked.Add(li.Value.ToString());
                    }
                }
            }
            // The rebuild consumes InputBizTablesChecked to re-check the moved and top-held items.
            this.InitBizTableName();
        }
    }
}
