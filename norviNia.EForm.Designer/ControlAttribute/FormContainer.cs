/*
 * Edits a form's data source tables and its domain names, both held by a FormExtHost. On load, a
 * shared table of business table names is fetched, then listBox1 is filled with domains and
 * listBox2 with the tables already selected. The "..." button opens a tree picker, and the chosen
 * node loads candidate tables into listBox3. Add and delete move items between the two bizTbItem
 * lists, and refreshTbListBoxs redraws both list boxes from those lists. Table changes reach the
 * host only in ConfirmOption, but domain add, delete and rename calls write to _exthost.DomainList
 * as soon as they run.
 */
using System;
using System.Data;
using System.Windows.Forms;
using norviNia.EForm.Comm;
using ICSharpCode.TextEditor.Document;
using norviNia.EForm.Designer.Forms;
using System.Collections.Generic;

namespace norviNia.EForm.Designer.ControlAttribute
{
    public partial class FormContainer : Form
    {
        /// <summary>
        /// Host whose DomainList and CtrlDataSourceList are read in BindDataObject and written by
        /// the domain handlers and ConfirmOption.
        /// </summary>
        private FormExtHost _exthost = null;
        /// <summary>
        /// Node last returned by FormTree; it is passed into the next FormTree the user opens.
        /// </summary>
        private TreeNode _tNode = null;
        private MainForm _formdesigner = null;

        /// <summary>
        /// Static, so it is shared by every instance of the dialog and queried only while null. If
        /// the query fails it stays null, is retried on the next Load, and createBizTbItem falls
        /// back to empty Chinese names.
        /// </summary>
        internal static System.Data.DataTable dtBizTableNames;

        public FormContainer()
        {
            InitializeComponent();
        }

        public FormContainer(FormExtHost fExtHost, MainForm _parent)
        {
            InitializeComponent();
            _exthost = fExtHost;
            this._formdesigner = _parent;
        }

        private void FormContainer_Load(object sender, EventArgs e)
        {
            if (dtBizTableNames == null)
            {
                try
                {
                    dtBizTableNames = MainForm.IServer.ExecuteDataTable("select TABLENAME, CNNAME from eng_biztable order by TABLENAME");
                }
                catch (Exception ex)
                {
                    MessageBox.Show("获取业务数据表信息失败：\r\n" + ex.Message + "\r\n数据表中文名称将无法显示。", "表单设计器提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            BindDataObject();
        }

        /// <summary>
        /// List entry pairing a table name with its Chinese name; the list boxes display it through
        /// ToString.
        /// </summary>
        public class bizTbItem
        {
            public string tbName;
            public string cnName;
            public bizTbItem(string tb, string cn)
            {
                this.tbName = tb;
                this.cnName = cn;
            }
            /// <summary>
            /// Used whenever an item moves between _bizTbs and _selBizTbs, so the two lists never
            /// hold the same instance.
            /// </summary>
            public bizTbItem Clone()
            {
                return new bizTbItem(this.tbName, this.cnName);
            }
            public override string ToString()
            {
                if (String.IsNullOrEmpty(this.tbName) && String.IsNullOrEmpty(this.cnName))
                {
                    return "<error:fields are empty>";
                }
                if (String.IsNullOrEmpty(this.cnName))
                {
                    return this.tbName;
                }
                // For example, tbName "T_A" with cnName "甲" displays as "T_A【甲】".
                return String.Format("{0}【{1}】", this.tbName, this.cnName);
            }
        }
        /// <summary>
        /// Candidate tables from the last tree pick, shown in listBox3. The list box is Sorted, so
        /// its order can differ from this list's order.
        /// </summary>
        List<bizTbItem> _bizTbs = new List<bizTbItem>();
        /// <summary>
        /// Tables chosen as data sources, shown in listBox2; ConfirmOption also checks against this
        /// list to decide which host tables to drop.
        /// </summary>
        List<bizTbItem> _selBizTbs = new List<bizTbItem>();

        private void BindDataObject()
        {
            // Empty names are skipped so they never appear in the domain list.
            foreach (string name in _exthost.DomainList.PrepDomainNameList)
            {
                if (name != String.Empty)
                    listBox1.Items.Add(name);
            }
            string[] tableNameList = this._exthost.CtrlDataSourceList.TableNameList;
            foreach (string tbname in tableNameList)
            {
                if (tbname != String.Empty)
                    _selBizTbs.Add(createBizTbItem(tbname));
            }
            refreshTbListBoxs();
        }

        /// <summary>
        /// Looks up the Chinese name in the cached table, returning an item with an empty Chinese
        /// name when the cache is missing or has no match. Returns null for an empty name, which is
        /// why BindDataObject filters empties first.
        /// </summary>
        private bizTbItem createBizTbItem(string tbName)
        {
            if (String.IsNullOrEmpty(tbName))
            {
                return null;
            }
            if (dtBizTableNames == null)
            {
                return new bizTbItem(tbName, "");
            }
            // Single quotes are doubled for the DataTable filter syntax, so O'X becomes
            // TABLENAME='O''X'.
            var rows = dtBizTableNames.Select(String.Format("TABLENAME='{0}'", tbName.ToUpper().Replace("'", "''")));
            if (rows.Length == 0)
            {
                return new bizTbItem(tbName, "");
            }
            return new bizTbItem(tbName, rows[0]["CNNAME"].ToString());
        }
        /// <summary>
        /// Compares names case-insensitively by upper-casing both sides; returns the first match,
        /// or null when none is found.
        /// </summary>
        private bizTbItem findBizTbItem(List<bizTbItem> list, string tbName)
        {
            foreach (var item in list)
            {
                if (item.tbName.ToUpper() == tbName.ToUpper())
                {
                    return item;
                }
            }
            return null;
        }
        /// <summary>
        /// Rebuilds both boxes from scratch, which clears any selection; the add and delete
        /// handlers disable their buttons for that reason.
        /// </summary>
        private void refreshTbListBoxs()
        {
            listBox3.Items.Clear();
            listBox2.Items.Clear();
            foreach (var item in this._bizTbs)
            {
                listBox3.Items.Add(item);
            }

            foreach (var item in this._selBizTbs)
            {
                listBox2.Items.Add(item);
            }
        }
        /// <summary>
        /// Replaces the candidates with the rows of the first table returned for the chosen
        /// category. If the call returns null, the old candidates stay. On an exception a message
        /// is shown, and the boxes are still refreshed.
        /// </summary>
        private void LoadSelectDataSoure(string strSelectedValue)
        {
            System.Data.DataSet nodeds = null;
            try
            {
                nodeds = MainForm.IServer.GetBizColumn(strSelectedValue);
                if (nodeds != null)
                {
                    _bizTbs.Clear();
                    for (int i = 0; i < nodeds.Tables[0].Rows.Count; i++)
                    {
                        // Candidates are not checked against _selBizTbs here, so a table that is
                        // already selected can appear in both boxes.
                        _bizTbs.Add(new bizTbItem(nodeds.Tables[0].Rows[i]["TABLENAME"].ToString(), nodeds.Tables[0].Rows[i]["CNNAME"].ToString()));
                    }
                }
            }
            catch (Exception er)
            {
                Common.MessageShow(er.Message + er.Source);
            }
            refreshTbListBoxs();
        }
        /// <summary>
        /// Returns true only when the trimmed string parses as an int. "12 " gives true, while
        /// "1.5", out-of-range values and null give false, because every exception is swallowed.
        /// </summary>
        public static bool IsNumber(string str)
        {
            bool isNumber = false;
            try
            {
                int result = int.Parse(str.Trim());
                isNumber = true;
            }
            catch
            {
            }
            return isNumber;
        }

        #region 按钮事件

        /// <summary>
        /// 确定
        /// </summary>
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            ConfirmOption();
        }

        /// <summary>
        /// 取消
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// 确定所选择的设置
        /// </summary>
        private void ConfirmOption()
        {
            // Runs in three steps: add the newly selected tables to the host, drop host tables
            // that are no longer selected along with their data source items, then rebuild the
            // control tree and close. Any exception shows a message and leaves the dialog open.
            try
            {
                //添加新的数据源
                for (int i = 0; i < listBox2.Items.Count; i++)
                {
                    bizTbItem item = listBox2.Items[i] as bizTbItem;
                    // Contains here is an exact string match, unlike the case-insensitive
                    // findBizTbItem used below.
                    if (!this._exthost.CtrlDataSourceList.TableNameList.Contains(item.tbName))
                        this._exthost.CtrlDataSourceList.AddTableName(item.tbName);
                }

                //清除已删除的数据源
                IList<string> cnttables = new List<string>();
                // The table names are copied first so that DeleteTableName below does not alter
                // the sequence being walked.
                foreach (string tb in this._exthost.CtrlDataSourceList.TableNameList)
                {
                    cnttables.Add(tb);
                }
                if (cnttables != null)
                {
                    foreach (string tablename in cnttables)
                    {
                        if (findBizTbItem(this._selBizTbs, tablename) == null)
                        {
                            // A clone of the items is walked, because DelDBSoureItem removes
                            // entries from the live CtrlDbSourceList. An item is judged by its
                            // field name, or by its SQL expression when it has no field name.
                            IList<CtrlDataSourceItem> dbsourcelist = this._exthost.CtrlDataSourceList.Clone();
                            foreach (CtrlDataSourceItem mm in dbsourcelist)
                            {
                                if (mm.FieldName != null && mm.FieldName != string.Empty)
                                {
                                    DelDBSoureItem(mm.FieldName, tablename, mm);
                                }
                                else if (mm.SqlExpression != null && mm.SqlExpression != string.Empty)
                                {
                                    DelDBSoureItem(mm.SqlExpression, tablename, mm);
                                }
                            }
                            this._exthost.CtrlDataSourceList.DeleteTableName(tablename);
                        }
                    }
                }

                // Builds a pipe-terminated list, for example "A|B|", for iniControlTree.
                string tbNames = string.Empty;
                for (int i = 0; i < listBox2.Items.Count; i++)
                {
                    bizTbItem item = listBox2.Items[i] as bizTbItem;
                    tbNames += item.tbName + "|";
                }
                HtmlEditor htmlEditor = new HtmlEditor(_formdesigner);
                htmlEditor.iniControlTree(tbNames);
                Close();
            }
            catch (Exception er)
            {
                Common.MessageShow(er.Message + er.Source);
            }
        }
        /// <summary>
        /// 向右添加数据源
        /// </summary>
        private void btnAddTable_Click(object sender, EventArgs e)
        {
            if (listBox3.SelectedItem == null)
                return;
            // The clone is added only if the table is not already selected, but the candidate is
            // removed either way, so a duplicate just disappears from the left box.
            if (findBizTbItem(this._selBizTbs, (listBox3.SelectedItem as bizTbItem).tbName) == null)
                this._selBizTbs.Add((listBox3.SelectedItem as bizTbItem).Clone());
            this._bizTbs.Remove(listBox3.SelectedItem as bizTbItem);
            btnAddTable.Enabled = false;
            refreshTbListBoxs();
        }

        /// <summary>
        /// 向左删除数据源
        /// </summary>
        private void btnDelTable_Click(object sender, EventArgs e)
        {
            if (listBox2.SelectedItem == null)
                return;
            try
            {
                // Returns the selected table to the candidates; the host is not changed until
                // ConfirmOption.
                this._bizTbs.Add((listBox2.SelectedItem as bizTbItem).Clone());
                this._selBizTbs.Remove(listBox2.SelectedItem as bizTbItem);
                btnDelTable.Enabled = false;
            }
            catch (Exception er)
            {
                Common.MessageShow(er.Message + er.Source);
            }
            refreshTbListBoxs();
        }
        private void DelDBSoureItem(string expression, string tableName, CtrlDataSourceItem item)
        {
            // A case-insensitive substring test: the item is removed when the trimmed table name
            // occurs anywhere in the expression.
            if (expression.ToUpper().IndexOf(tableName.Trim().ToUpper()) >= 0)
            {
                this._exthost.CtrlDataSourceList.CtrlDbSourceList.Remove(item);
            }
        }
        /// <summary>
        /// 添加域
        /// </summary>
        private void btnAddField_Click(object sender, EventArgs e)
        {
            // Clearing the box fires textBox1_TextChanged, which re-enables the button, so the
            // button is disabled only after the text has been cleared.
            textBox1.Text = textBox1.Text.Trim();
            //检查非法性
            if (textBox1.Text != "")
            {
                AddDomain(textBox1.Text.Trim());
                textBox1.Text = "";
                btnAddField.Enabled = false;
            }
        }

        /// <summary>
        /// 删除域
        /// </summary>
        private void btnDelField_Click(object sender, EventArgs e)
        {
            if (listBox1.Items.Count == 0)
                return;
            if (listBox1.SelectedItem == null)
            {
                Common.MessageShow("请选中要删除的域名。");
                return;
            }
            if (MessageBox.Show(string.Format("确认要删除域 {0} 吗？\r\n注意：删除域操作会立即生效，使用了该域名的控件的域设置将被清除。", listBox1.SelectedItem), "表单设计器提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                return;
            // Takes effect on the host at once; pressing Cancel afterwards does not restore the
            // domain.
            _exthost.DomainList.DeletePrepDomainName(listBox1.SelectedItem.ToString());
            listBox1.Items.RemoveAt(listBox1.SelectedIndex);
            btnDelField.Enabled = false;
        }

        #endregion

        #region Listbox 及 按钮可用性控制

        private void tabControlForm_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnApp.Enabled = true;
            // Auto-add needs at least one selected table to build its column query.
            this.btnAutoAddDomains.Enabled = this.listBox2.Items.Count > 0;
        }

        private void listBox3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listBox3.SelectedItem != null)
                btnAddTable.Enabled = true;
        }

        private void listBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listBox2.SelectedItem != null)
                btnDelTable.Enabled = true;
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            // Any change enables the button, even whitespace only; btnAddField_Click trims the
            // text and ignores a blank entry.
            btnAddField.Enabled = true;
        }

        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listBox1.SelectedItem != null)
                btnDelField.Enabled = true;
        }

        #endregion

        #region 树形结构控制

        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                FormTree formtree = new FormTree(_tNode);
                formtree.StartPosition = FormStartPosition.CenterParent;
                formtree.ShowDialog();

                // A null result also clears the remembered node, so the next FormTree opens
                // without one.
                _tNode = formtree.GetSelectW();
                if (_tNode != null)
                {
                    textBox2.Text = _tNode.Text;
                    // The node's Name, not its displayed Text, is the key passed to GetBizColumn.
                    LoadSelectDataSoure(_tNode.Name.Trim());
                }
            }
            catch (Exception ex)
            {
                Common.MessageShow(ex.Message);
            }
        }

        #endregion

        #region 域维护

        private void btnAutoAddDomains_Click(object sender, EventArgs e)
        {
            if (this.listBox2.Items.Count == 0)
                return;
            if (MessageBox.Show("确认要自动添加域（把数据源的所有字段中文名作为域名加入）吗？\r\n注：已有的域不会被重复添加。", "表单设计器提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                return;
            // Builds a quoted, comma-separated list from the current selection, for example 'A',
            // 'B', even if it has not been confirmed yet.
            string tbNames = "";
            foreach (bizTbItem item in this._selBizTbs)
            {
                if (tbNames == "")
                {
                    tbNames = "'" + item.tbName + "'";
                }
                else
                {
                    tbNames += ", '" + item.tbName + "'";
                }
            }
            DataTable dt = _formdesigner.getDataTableAndColInfos(tbNames);
            if (dt == null)
                return;
            if (dt.Rows.Count == 0)
            {
                MessageBox.Show("获取数据源字段信息失败：\r\n未找到数据源字段。", "表单设计器提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            foreach (DataRow r in dt.Rows)
            {
                string domainName;
                string tbName = r["TBCNNAME"].ToString();
                string colName = r["COLCNNAME"].ToString();
                // With more than one table selected, the name is prefixed with the table's Chinese
                // name, giving 表.列 instead of just 列, so that columns from different tables stay
                // distinct.
                if (this.listBox2.Items.Count > 1)
                {
                    domainName = tbName + "." + colName;
                }
                else
                {
                    domainName = colName;
                }
                AddDomain(domainName);
            }
        }

        /// <summary>
        /// Checks the list box case-insensitively. A new name is added to the list box and to the
        /// host list and then selected, while an existing name is only selected. Either selection
        /// fires listBox1_SelectedIndexChanged, which enables the delete button.
        /// </summary>
        private void AddDomain(string name)
        {
            int indexOf = -1;
            for (int i = 0; i < listBox1.Items.Count; i++)
            {
                if (listBox1.Items[i].ToString().ToLower() == name.ToLower())
                {
                    indexOf = i;
                    break;
                }
            }
            if (indexOf < 0)
            {
                listBox1.Items.Add(name);
                if (!_exthost.DomainList.PrepDomainNameList.Contains(name))
                    _exthost.DomainList.PrepDomainNameList.Add(name);
                listBox1.SelectedItem = name;
                return;
            }
            listBox1.SelectedIndex = indexOf;
        }
        private void btnDelAllDomains_Click(object sender, EventArgs e)
        {
            if (listBox1.Items.Count == 0)
                return;
            if (MessageBox.Show("确认要删除全部域吗？\r\n注意：删除域操作会立即生效，使用了这些域名的控件的域设置将被清除。", "表单设计器提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                return;
            // Each name is removed from the host before the list box is cleared, and takes effect
            // immediately.
            foreach (string name in listBox1.Items)
            {
                _exthost.DomainList.DeletePrepDomainName(name);
            }
            listBox1.Items.Clear();
            btnDelField.Enabled = false;
        }

        private void btnModifyDomainName_Click(object sender, EventArgs e)
        {
            modifyDomainName(sender);
        }

        private void listBox1_DoubleClick(object sender, EventArgs e)
        {
            modifyDomainName(sender);
        }

        /// <summary>
        /// 修改域名称。
        /// </summary>
        /// <param name="sender">请求源对象</param>
        private void modifyDomainName(Object sender)
        {
            if (listBox1.Items.Count == 0)
                return;
            if (listBox1.SelectedItem == null)
            {
                // A double-click on the list with nothing selected returns silently; only the
                // button shows the prompt.
                if (sender == null || !sender.Equals(listBox1))
                {
                    Common.MessageShow("请选中要修改的域名。");
                }
                return;
            }
            string inputValue = listBox1.SelectedItem.ToString();
            InputDialog dlg = new InputDialog("修改域名称", "请输入域名称：", "注意：修改操作会立即生效，使用了这些域名的控件的域设置将为您一并修改。", inputValue, true, true, null);
            bool nameExists = true;
            // Keeps asking until the name is unique or the user cancels. The selected item is
            // skipped in the comparison, so changing only the letter case of a name is accepted.
            while (nameExists)
            {
                dlg.InputValue = inputValue;
                if (dlg.ShowDialog() != DialogResult.OK)
                    return;
                inputValue = dlg.InputValue;
                nameExists = false;
                for (int i = 0; i < listBox1.Items.Count; i++)
                {
                    if (i != listBox1.SelectedIndex && listBox1.Items[i].ToString().ToLower() == inputValue.ToLower())
                        nameExists = true;
                }
                if (nameExists)
                {
                    Common.MessageShow(String.Format("域名[{0}]已经存在，请改为其它名称。", inputValue));
                }
            }
            // The host renames first, then the list box entry is replaced in place at the selected
            // index.
            _exthost.DomainList.RenameDomain(listBox1.SelectedItem.ToString(), inputValue);
            listBox1.Items[listBox1.SelectedIndex] = inputValue;
        }

        #endregion

    }
}
