/*
 * Builds and drives the designer's two navigation trees and the HTML form editor's mouse and menu
 * handling. Expanding a business node in either tree loads its children from the server once. The
 * placeholder is cleared, then form nodes or table nodes are bound, then child business nodes are
 * added, each with its own loading placeholder. Double-clicking a form node may save the form
 * being edited before loading the new one; double-clicking in the table tree loads a table. Editor
 * events record the clicked element, cell and table in shared fields (_ctrlobject, _isCell,
 * _ctrlDownTd, _isTable, _ctrlDownTable). The context-menu builder uses these to set item
 * visibility and Tags, and the item-click handler dispatches on those Tags.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Net.Mime;

using norviNia.EForm.Designer.Helper;

using norviNia.EForm.ServerMeta;
using norviNia.EForm.Comm;



using norviNia.EForm.Designer.Properties;

using norviNia.EForm.HTMLControl;
using ICSharpCode.TextEditor.Document;
using mshtml;
using System.Resources;
using norviNia.EForm.Designer;


namespace norviNia.EForm.Designer
{
    public partial class MainForm : Form
    {

        #region 窗体初始装载数据方法

        /// <summary>
        /// Adds one child node per row in the first table of the server's data set for this
        /// business Oid. It acts only on Business-type parents and returns silently when the data
        /// set is null or has no tables. Each row becomes a Form node holding its Oid, name, code,
        /// version and state. A row whose NAME already matches a form under pnode becomes a version
        /// child of that node instead of a sibling. Any exception, for example an unparsable OID,
        /// ends the loop, is shown in a message box, and leaves the nodes already added in place.
        /// </summary>
        private void BindBussinessForm(TreeNode pnode)
        {
            try
            {
                NodeInfo pnodeinfo = (NodeInfo)pnode.Tag;

                if (pnodeinfo.NodeType != TreeNodeType.Bussiness)
                {
                    return;
                }

                DataSet ds = IServer.GetBussinessForm(pnodeinfo.Oid);
                if ((ds == null) || (ds.Tables.Count == 0))
                {
                    return;
                }

                foreach(DataRow row in ds.Tables[0].Rows)
                {
                    NodeInfo nodeInfo = new NodeInfo();
                    TreeNode node = new TreeNode();

                    // The lookup uses the bare NAME, before any version text is added, so rows
                    // with the same name but different versions find the same existing node.
                    TreeNode existedFormNode = FindFormInNodes(row["NAME"].ToString(), pnode);   
                    if(existedFormNode != null)
                    {
                       SetSameNameNode(existedFormNode);
                    }

                    // A null or empty VERSION gives just the name. Otherwise NAME "A" with VERSION
                    // "2" gives "A【2】".
                    if (row["VERSION"] == DBNull.Value || row["VERSION"].ToString() == "")
                    {
                        node.Text = row["NAME"].ToString();
                    }
                    else
                    {
                        node.Text = row["NAME"].ToString() + "【" + row["VERSION"].ToString() + "】";
                    }

                    // long.Parse throws on a non-numeric OID, which jumps to the catch and
                    // abandons the remaining rows.
                    nodeInfo.Oid = long.Parse(row["OID"].ToString());
                    nodeInfo.NodeType = TreeNodeType.Form;
                    nodeInfo.IsLoadedChild = false;
                    nodeInfo.Name = row["NAME"].ToString();
                    nodeInfo.Code = row["CODE"].ToString();
                    nodeInfo.Version = row["VERSION"].ToString();

                    // A null STATE, or any value other than "0", "1" or "2", leaves FormState at
                    // whatever NodeInfo starts with, and the node text is not changed.
                    if (row["STATE"] != DBNull.Value)
                    {
                        switch(row["STATE"].ToString())
                        {
                            case "0":
                                nodeInfo.FormState = BizFormState.Normal;
                                break;
                            case "1":
                                nodeInfo.FormState = BizFormState.Release;
                                break;
                            case "2":
                                nodeInfo.FormState = BizFormState.Revision;
                                // The marker is removed and then appended, so it appears exactly
                                // once at the end. "A【2】修订中" stays "A【2】修订中", and "A【2】" becomes
                                // "A【2】修订中".
                                node.Text = node.Text.Replace("修订中", "") + "修订中";
                                break;
                        }
                    }   //--state (表单设计阶段)
 
                    node.Tag = nodeInfo;
                    // Released forms use image pair 2/4 and every other state uses 3/5. The
                    // revision branch further down overrides this with 9/9 for grouped version
                    // children.
                    if (nodeInfo.FormState == BizFormState.Release)
                    {
                        node.ImageIndex = 2;
                        node.SelectedImageIndex = 4;
                    }
                    else
                    {
                        node.ImageIndex = 3;
                        node.SelectedImageIndex = 5;
                    }
                    if (existedFormNode == null)
                    {
                        pnode.Nodes.Add(node);
                    }
                    else
                    {
                        // For a version child grouped under an existing same-name node, the text
                        // set above is replaced by a name-free label. Version "2" gives "【2】" when
                        // released, an unreleased form gets a fixed label, and a revision gives
                        // "【2】修订中" after any marker already in the version is stripped.
                        if (nodeInfo.FormState == BizFormState.Release) //发布的表单
                        {
                            node.Text = "【" + nodeInfo.Version + "】";
                        }
                        else if (nodeInfo.FormState == BizFormState.Normal) //待发布表单
                        {
                            node.Text = "未发布版本";
                        }
                        else if (nodeInfo.FormState == BizFormState.Revision)
                        {
                            node.Text = "【" + nodeInfo.Version.Replace("修订中", "") + "】修订中";
                            node.ImageIndex = 9;
                            node.SelectedImageIndex = 9;
                        }
                        existedFormNode.Nodes.Add(node);
                    }
                }
            }
            catch (Exception ex)
            {
                Common.MessageShow(ex.Message);
            }
        }

        /// <summary>
        /// Adds one Table node per row returned for this business Oid, labelled TABLENAME【CNNAME】,
        /// with image pair 7/8. It returns on a non-Business parent or a null table, and an empty
        /// table adds nothing. These nodes get no Oid; only TableName and Name (the CNNAME value)
        /// identify them later.
        /// </summary>
        private void BindFormTable(TreeNode pnode)
        {
            try
            {
                NodeInfo pnodeInfo = (NodeInfo)pnode.Tag;

                if (pnodeInfo.NodeType != TreeNodeType.Bussiness)
                {
                    return;
                }

                System.Data.DataTable dt = IServer.GetTableData(pnodeInfo.Oid);
                if (dt == null)
                {
                    return;
                }

                foreach (DataRow row in dt.Rows)
                {
                    NodeInfo nodeInfo = new NodeInfo();
                    TreeNode node = new TreeNode();
                    node.Text = row["TABLENAME"].ToString() + "【" + row["CNNAME"].ToString() + "】";

                    nodeInfo.NodeType = TreeNodeType.Table;
                    nodeInfo.IsLoadedChild = false;
                    nodeInfo.TableName = row["TABLENAME"].ToString();
                    nodeInfo.Name = row["CNNAME"].ToString();

                    node.Tag = nodeInfo;
                    node.ImageIndex = 7;
                    node.SelectedImageIndex = 8;

                    pnode.Nodes.Add(node);
                }
            }
            catch (Exception ex)
            {
                Common.MessageShow(ex.Message);
            }
        }
        #endregion

        #region 原始模型

        /// <summary>
        /// Loads a form-tree business node's children the first time it expands. Nodes without a
        /// Tag are ignored. The open-folder image 1 is set on every expand of a Business node, and
        /// formTreeView_AfterCollapse puts image 0 back. Later expansions return early once
        /// IsLoadedChild is set.
        /// </summary>
        private void formTreeView_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {

            if (e.Node.Tag == null)
            {
                return;
            }

            NodeInfo pnodeInfo = (NodeInfo)e.Node.Tag;

            if (pnodeInfo.NodeType == TreeNodeType.Bussiness)
            {
                e.Node.ImageIndex = 1;
            }

            if (pnodeInfo.IsLoadedChild)    //已加载
            {
                return;
            }
            // The flag is set before any server call, so a failed load still counts as loaded, and
            // expanding again does not retry.
            pnodeInfo.IsLoadedChild = true;
            // Writing the NodeInfo back to the Tag keeps the flag change even if NodeInfo is a
            // value type, where the cast above would have produced a copy.
            e.Node.Tag = pnodeInfo;

            // This removes the "数据加载中..." placeholder added when the node was created. Forms are
            // bound first, so they come before the child business nodes in the list.
            e.Node.Nodes.Clear();
            BindBussinessForm(e.Node);

            //获取所有子类

            try
            {
                // Child business nodes are added after the forms. A null data set stops here,
                // leaving only the forms bound above.
                DataSet dst = IServer.GetBussinessChild(pnodeInfo.Oid);
                if (dst == null)
                {
                    return;
                }

                foreach (DataRow rowt in dst.Tables[0].Rows)
                {
                    NodeInfo nodeBussiness = new NodeInfo();
                    TreeNode bussinessNoad = new TreeNode();
                    bussinessNoad.Text = rowt["NAME"].ToString();

                    nodeBussiness.Oid = long.Parse(rowt["OID"].ToString());
                    nodeBussiness.Code = rowt["CODE"].ToString();
                    nodeBussiness.NodeType = TreeNodeType.Bussiness;
                    nodeBussiness.Name = rowt["NAME"].ToString();
                    nodeBussiness.IsLoadedChild = false;
                    bussinessNoad.Tag = nodeBussiness;
                    bussinessNoad.ImageIndex = 0;
                    bussinessNoad.SelectedImageIndex = 0;

                    // The placeholder child gives the new business node an expand glyph before its
                    // contents are fetched; its own BeforeExpand clears it. The placeholder's Tag
                    // is set to the business NodeInfo, not dummyNodeInfo, so it reads as a
                    // Business node.
                    NodeInfo dummyNodeInfo = new NodeInfo();
                    TreeNode tempNode = new TreeNode();
                    tempNode.Text = "数据加载中...";


                    dummyNodeInfo.Oid = long.MinValue;
                    dummyNodeInfo.NodeType = TreeNodeType.None;
                    dummyNodeInfo.IsLoadedChild = false;
                    tempNode.Tag = nodeBussiness;
                    tempNode.ImageIndex = 0;
                    bussinessNoad.Nodes.Add(tempNode);

                    e.Node.Nodes.Add(bussinessNoad);
                }
            }
            catch (Exception ex)
            {
                Common.MessageShow(ex.Message);
            }
        }

        /// <summary>
        /// Puts back the closed-folder image 0 on a collapsed Business node, undoing the image 1
        /// set in formTreeView_BeforeExpand. Other node types keep their images.
        /// </summary>
        private void formTreeView_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Tag == null)
            {
                return;
            }

            NodeInfo pnodeInfo = (NodeInfo)e.Node.Tag;

            if (pnodeInfo.NodeType == TreeNodeType.Bussiness)
            {
                e.Node.ImageIndex = 0;
            }
        }

        /// <summary>
        /// Same lazy-load pattern as formTreeView_BeforeExpand, but for the table tree. The flag is
        /// set and the placeholder cleared, then BindFormTable adds table nodes, followed by child
        /// business nodes with their own placeholders. Because the flag is set before the server
        /// calls, a failed load is not retried on the next expand.
        /// </summary>
        private void tableTreeView_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            if (e.Node.Tag == null)
            {
                return;
            }

            NodeInfo pnodeInfo = (NodeInfo)e.Node.Tag;

            if (pnodeInfo.NodeType == TreeNodeType.Bussiness)
            {
                e.Node.ImageIndex = 1;
            }

            if (pnodeInfo.IsLoadedChild)    //已加载
            {
                return;
            }
            pnodeInfo.IsLoadedChild = true;
            e.Node.Tag = pnodeInfo;

            e.Node.Nodes.Clear();
            BindFormTable(e.Node);

            //获取所有子类

            try
            {
                DataSet dst = IServer.GetBussinessChild(pnodeInfo.Oid);
                if (dst == null)
                {
                    return;
                }

                foreach (DataRow rowt in dst.Tables[0].Rows)
                {
                    NodeInfo nodeBussiness = new NodeInfo();
                    TreeNode bussinessNoad = new TreeNode();
                    bussinessNoad.Text = rowt["NAME"].ToString();

                    nodeBussiness.Oid = long.Parse(rowt["OID"].ToString());
                    nodeBussiness.Code = rowt["CODE"].ToString();
                    nodeBussiness.NodeType = TreeNodeType.Bussiness;
                    nodeBussiness.Name = rowt["NAME"].ToString();
                    nodeBussiness.IsLoadedChild = false;
                    bussinessNoad.Tag = nodeBussiness;
                    bussinessNoad.ImageIndex = 0;
                    bussinessNoad.SelectedImageIndex = 0;

                    NodeInfo dummyNodeInfo = new NodeInfo();
                    TreeNode tempNode = new TreeNode();
                    tempNode.Text = "数据加载中...";

                    dummyNodeInfo.Oid = long.MinValue;
                    dummyNodeInfo.NodeType = TreeNodeType.None;
                    dummyNodeInfo.IsLoadedChild = false;
                    tempNode.Tag = nodeBussiness;
                    tempNode.ImageIndex = 0;
                    bussinessNoad.Nodes.Add(tempNode);

                    e.Node.Nodes.Add(bussinessNoad);
                }
            }
            catch (Exception ex)
            {
                Common.MessageShow(ex.Message);
            }
        }

        /// <summary>
        /// Puts back the closed-folder image 0 on a collapsed Business node in the table tree.
        /// </summary>
        private void tableTreeView_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Tag == null)
            {
                return;
            }

            NodeInfo pnodeInfo = (NodeInfo)e.Node.Tag;

            if (pnodeInfo.NodeType == TreeNodeType.Bussiness)
            {
                e.Node.ImageIndex = 0;
            }

        }

        /// <summary>
        /// Switches the editor to the double-clicked form. Double-clicking the form already open
        /// does nothing unless _forceReload is set, and only Form nodes trigger a load. Before
        /// switching, the open form may be saved. After a successful save, or when no save is
        /// needed, the new node is stored in _selFormNode, loaded, and its HTML kept as the
        /// baseline for the next unsaved-changes check.
        /// </summary>
        private void formTreeView_DoubleClick(object sender, EventArgs e)
        {
            TreeNode selnode = formTreeView.SelectedNode;

            if (selnode == null)
            {
                return;
            }
            if ((!_forceReload) && _selFormNode != null && _selFormNode == selnode)
            {
                return;
            }

            NodeInfo cnodeInfo = (NodeInfo)selnode.Tag;

            if (cnodeInfo.NodeType == TreeNodeType.Form)
            {
                htmlEditor.IsMakingTDSameWidth = false;
                _isCell = false;
                _isTable = false;
                string ret = null;
                // The save step is skipped when forcing a reload, when no form is open, or when
                // the open form is released. In those cases ret stays null and the switch goes
                // ahead.
                if ((!_forceReload) && (_selFormNode != null) && ((NodeInfo)_selFormNode.Tag).FormState != BizFormState.Release)  //发布的肯定是无需保存了(最好也不要将代码下载，加载后保存)
                {
                    bool sav = true;
                    // The prompt appears only when a baseline exists and the editor HTML differs
                    // from it. With no difference, sav stays true and the form is saved without
                    // asking.
                    if (_selFormNodeHTML != null && _selFormNodeHTML != htmlEditor.DocumentHtml)
                    {
                        string oldFormName = getCurrentFormNameAndVer();
                        DialogResult res = MessageBox.Show("切换到其它表单之前要保存对\"" + oldFormName + "\"的修改吗？", "表单设计器提示",
                             MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                        // Cancel puts the tree selection back on the open form and leaves without
                        // loading anything.
                        if (res == DialogResult.Cancel)
                        {
                            if (_selFormNode != null)
                                formTreeView.SelectedNode = _selFormNode;
                            htmlEditor.IsMakingTDSameWidth = false;
                            RefreshButtonState();
                            return;
                        }
                        else if (res == DialogResult.No)
                        {
                            sav = false;
                        }
                    }
                    if (sav)
                    {
                        // tryCheckAndReloadHTMLSource is called before the save, so the save works
                        // on whatever state that call leaves.
                        tryCheckAndReloadHTMLSource();
                        ret = _htmleditor.SaveToolStripMenuItemClick(htmlEditor);
                    }
                }
                // ret is null when the save succeeded or was skipped, so the dialog only appears
                // after a failed save. Its default button is No, which keeps the current form.
                if (ret == null || MessageBox.Show("您正在设计的表单保存失败，错误信息：\r\n" + ret + "\r\n\r\n确认要切换到其它表单吗（对当前表单的修改将被丢弃）？", "表单设计器提示",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
                {
                    _selFormNode = selnode;
                    LoadForm();
                    // The baseline is taken after LoadForm, so the next comparison measures only
                    // edits made since this load.
                    _selFormNodeHTML = htmlEditor.DocumentHtml;
                }
                else //取消，清除之前的选中状态
                {
                    if (_selFormNode != null)
                        formTreeView.SelectedNode = _selFormNode;
                }
            }
            RefreshButtonState();
        }

        private void formTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        { 
            RefreshButtonState(); 
        }

        private void tableTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        { 
            RefreshButtonState(); 
        }

        /// <summary>
        /// Double-clicking the table already selected does nothing. A Table node becomes
        /// _selTableNode. Any other node type leaves _selTableNode unchanged, but the group box is
        /// relabelled and LoadTable still runs.
        /// </summary>
        private void tableTreeView_DoubleClick(object sender, EventArgs e)
        {
            TreeNode selnode = tableTreeView.SelectedNode;

            if (selnode == null || (_selTableNode != null && _selTableNode == selnode))
            {
                return;
            }

            NodeInfo cnodeInfo = (NodeInfo)selnode.Tag;

            if (cnodeInfo.NodeType == TreeNodeType.Table)
            {
                _selTableNode = selnode;
            }
            groupBox4.Text = "唯一索引定义";
            LoadTable();
            RefreshButtonState();
        }

        /// <summary>
        /// Runs the table toolbar command named by the item's Tag string; items without a Tag are
        /// ignored.
        /// </summary>
        private void toolStripTable_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem.Tag == null)
            {
                return;
            }

            switch (e.ClickedItem.Tag.ToString())
            {
                case "Reload":
                    _tableeditor.btnCancelClick();
                    break;
                case "SQL":
                    // Toggles the panel between 90 and 28 pixels high. Any other height goes to
                    // 90.
                    if (panelTable.Height == 90)
                    {
                        panelTable.Height = 28;
                    }
                    else
                    {
                        panelTable.Height = 90;
                    }
                    RefreshButtonState();
                    break;
                case "Apply":
                    _tableeditor.CreateOrEditTable();
                    // Apply is disabled straight after CreateOrEditTable, and the first tab is
                    // selected when the container has any tabs.
                    toolApply.Enabled = false;
                    if (tabContainer.TabPages.Count > 0)
                    {
                        tabContainer.SelectedIndex = 0;
                    }
                    break;
                case "Delete":
                    _tableeditor.pictureBoxDelClick();
                    break;
            }
        }

        /// <summary>
        /// Maps the held modifier keys to a drag type for treeViewDSItemDrag. Ctrl+Shift gives 3
        /// even with other keys also held, Shift alone gives 2, and Ctrl alone gives 1. Anything
        /// else, including Ctrl+Alt, gives 0, because the single-key tests need an exact match.
        /// </summary>
        private void fieldTreeView_ItemDrag(object sender, ItemDragEventArgs e)
        {
            bool isCtrl = (Control.ModifierKeys == Keys.Control);
            bool isShift = (Control.ModifierKeys == Keys.Shift);
            bool isCtrlShift = (((Control.ModifierKeys & Keys.Control) != 0) && ((Control.ModifierKeys & Keys.Shift) != 0));
            int type = 0;
            if (isCtrlShift)
            {
                type = 3;
            }
            else if (isShift)
            {
                type = 2;
            }
            else if (isCtrl)
            {
                type = 1;
            }
            _htmleditor.treeViewDSItemDrag((TreeNode)e.Item, type);
        }

        private void toolStripTable_MouseMove(object sender, MouseEventArgs e)
        {
            toolStripTable.Focus();
        }

        /// <summary>
        /// Unchecks every plain ToolStripButton on the control toolbar, then checks the pointer
        /// tool. After a mouse-up in the editor, the pointer is the only checked button.
        /// </summary>
        private void htmlEditor_MouseUp(object sender, MouseEventArgs e)
        {
            foreach (ToolStripItem item in toolStripCtrl.Items)
            {
                if (item.GetType() == typeof(ToolStripButton))
                {
                    ((ToolStripButton)item).Checked = false;
                }
            }
            toolPointer.Checked = true;
        }

 
        /// <summary>
        /// Builds the editor context menu for the element under the mouse and always returns the
        /// same ContextMenuStrip. It stores the element in _ctrlobject, which the item-click
        /// handler later acts on, and turns off the same-width TD mode. It then sets item text,
        /// enabled state, visibility and Tags from the element's tag name and from whether its
        /// parent is a TD.
        /// </summary>
        private ContextMenuStrip htmlEditor_HTMLContextMenu(object sender, HTMLStandardEventArgs e)
        {
            this._ctrlobject = e.SrcElement;
            this.htmlEditor.IsMakingTDSameWidth = false;
            this.toolbtnMakeTDSameWidth.Checked = false;
            this.htmlMISetTxtCtrlBorderRemove.Visible = false;
            string objectName = "";
            bool inTableCell = false;

            string name = "";

            if (this._ctrlobject != null)
            {
                objectName = this._ctrlobject.tagName.ToUpper();
                // inTableCell marks an element sitting directly in a table cell, which gets the cell
                // border and cell property items as well.
                inTableCell = (this._ctrlobject.parentElement != null) && (this._ctrlobject.parentElement.tagName == "TD");

                if (objectName == "TD")
                {
                    name = "单元格";
                }
                else if (objectName == "TABLE")
                {
                    name = "表格";
                }
                else if (objectName == "INPUT")
                {
                    // INPUT elements are labelled by their type attribute. Types other than text
                    // and checkbox, such as "button", get the unknown-control label.
                    IHTMLInputElement input = (IHTMLInputElement)this._ctrlobject;
                    if (input.type.ToUpper() == "TEXT")
                    {
                        name = "文本";
                    }
                    else if (input.type.ToUpper() == "CHECKBOX")
                    {
                        name = "选择框";
                    }
                    else
                    {
                        name = "未知控件";
                    }
                }
                else if (objectName == "TEXTAREA")
                {
                    name = "多行文本";
                }
                else if (objectName == "SELECT")
                {
                    name = "下拉框";
                }
                else if (objectName == "IMG")
                {
                    name = "图片";
                }
                else if (objectName == "SPAN")
                {
                    name = "标注";
                }
                else
                {
                    // Tags without a label of their own use the raw tag name, so a UL element
                    // gives "UL属性".
                    name = this._ctrlobject.tagName;
                }
                // The properties item is labelled after the element, for example a TD gives
                // "单元格属性".
                this.CtrlToolStripMenuItem.Text = name + "属性";
            }

            string clipBoardText = "";
            // Reading the clipboard can throw, for instance when another process holds it open.
            // The error is swallowed and the text stays empty, which disables paste-as-text.
            try
            {
                clipBoardText = System.Windows.Forms.Clipboard.GetText() ?? "";
            }
            catch
            {
            }
            this.htmlMIPasteAsText.Enabled = clipBoardText != "";
            // The item's enabled state follows the clipboard, but the item is always hidden here.
            this.htmlMIPasteAsText.Visible = false;

            // Properties and delete are disabled when there is no element, or it is BODY, P, FORM,
            // DIV, STRONG or LABEL, and enabled for every other element.
            if ((((objectName == "")
                || (objectName == "BODY"))
                || ((objectName == "P") || (objectName == "FORM")))
                || ((objectName == "DIV") || (objectName == "STRONG")) 
                || objectName == "LABEL" )
            {
                this.CtrlToolStripMenuItem.Enabled = false;
                this.DeltoolStripMenuItem.Enabled = false;
            }
            else
            {
                this.CtrlToolStripMenuItem.Enabled = true;
                this.DeltoolStripMenuItem.Enabled = true;
            }
            this.FontToolStripMenuItem.Text = "字体设置";

            // Font settings are disabled for no element, BODY, FORM, DIV, IMG, and checkbox
            // inputs, which are recognised by the label chosen above.
            if ((((objectName == "")
                || (objectName == "BODY"))
                || ((objectName == "FORM") || (objectName == "DIV")))
                || (((objectName == "IMG") || (name == "选择框"))))
            {
                this.FontToolStripMenuItem.Enabled = false;
            }
            else
            {
                this.FontToolStripMenuItem.Enabled = true;
            }

            if ((objectName == "DIV") || (objectName == "SPAN"))
            {
                // A page-breaker DIV or SPAN has six items turned off. This method never
                // re-enables Copy, Cut or Paste, so for other elements those keep whatever state
                // they already had.
                if (this.htmlEditor.IsPageBreaker(this._ctrlobject))
                {
                    if (this.CtrlToolStripMenuItem.Enabled)
                    {
                        this.CtrlToolStripMenuItem.Enabled = false;
                    }
                    if (this.DeltoolStripMenuItem.Enabled)
                    {
                        this.DeltoolStripMenuItem.Enabled = false;
                    }
                    if (this.FontToolStripMenuItem.Enabled)
                    {
                        this.FontToolStripMenuItem.Enabled = false;
                    }
                    if (this.CopyToolStripMenuItem.Enabled)
                    {
                        this.CopyToolStripMenuItem.Enabled = false;
                    }
                    if (this.CutToolStripMenuItem.Enabled)
                    {
                        this.CutToolStripMenuItem.Enabled = false;
                    }
                    if (this.PastToolStripMenuItem.Enabled)
                    {
                        this.PastToolStripMenuItem.Enabled = false;
                    }
                }
            }

            // The cell border, width-clearing and separator items appear for a TD and for any
            // element whose direct parent is a TD.
            this.htmlMITDBorders.Visible = objectName == "TD" ? true : inTableCell;
            this.htmlMILeftTDLeftBorders.Visible = objectName == "TD" ? true : inTableCell;
            this.htmlMIRightTDRightBorders.Visible = objectName == "TD" ? true : inTableCell;
            this.htmlMITRBorders.Visible = objectName == "TD" ? true : inTableCell;
            this.htmlMIClearAllTDWidths.Visible = objectName == "TD" ? true : inTableCell;
            this.htmlMISP5.Visible = objectName == "TD" ? true : inTableCell;
            
            // These Tags choose the target in contextMenuStripHtmlShow_ItemClicked. On a TD they
            // point to the enclosing table. On an element inside a cell they point to that parent
            // cell. Otherwise both items are hidden.
            if (objectName == "TD")
            {
                this.htmlMITABLEProps.Tag = "HtmlTableProp";
                this.htmlMITABLEProps.Text = "表格属性";
                this.htmlMITABLEProps.Visible = true;

                this.htmlMITABLEFont.Tag = "HtmlTableFont";
                this.htmlMITABLEFont.Text = "表格字体设置";
                this.htmlMITABLEFont.Visible = true;

                this.FontToolStripMenuItem.Text = "单元格字体设置";
            }
            else if (inTableCell)
            {
                this.htmlMITABLEProps.Tag = "parentTDProp";
                this.htmlMITABLEProps.Text = "单元格属性";
                this.htmlMITABLEProps.Visible = true;

                this.htmlMITABLEFont.Tag = "parentTDFont";
                this.htmlMITABLEFont.Text = "单元格字体设置";
                this.htmlMITABLEFont.Visible = true;
            }
            else
            {
                this.htmlMITABLEProps.Visible = false;
                this.htmlMITABLEFont.Visible = false;
            }
            return this.contextMenuStripHtmlShow;
        }

        private void htmlEditor_MouseDown(object sender, MouseEventArgs e)
        { 
            RefreshButtonState(); 
        }

        /// <summary>
        /// Records the table cell and table under the mouse in the shared fields and flags. While
        /// same-width mode is on, a click on a cell sets that cell's width to _makingTDSameWidth,
        /// but only when the stored width is above zero. A click outside any cell ends the mode.
        /// </summary>
        private void htmlEditor_HTMLMouseDown(object sender, HTMLTableEventArgs e)
        {
            if (e.Cell != null)
            {
                _isCell = true;
                _ctrlDownTd = e.Cell;
            }
            else
            {
                _isCell = false;
                _ctrlDownTd = null;
            }

            if (e.Table != null)
            {
                _isTable = true;
                _ctrlDownTable = e.Table;
            }
            else
            {
                _isTable = false;
                _ctrlDownTable = null;
            }

            if (_isCell)
            {
                if (htmlEditor.IsMakingTDSameWidth)
                {
                    if (_makingTDSameWidth > 0)
                    {
                        ((DispHTMLTableCell)_ctrlDownTd).width = _makingTDSameWidth;
                    }
                }
            }
            else
            {
                    htmlEditor.IsMakingTDSameWidth = false;
            }

            RefreshButtonState();
        }
        #endregion

        #region setAllValue
            /// <summary>
            /// After confirmation, writes each bound column's colcnname value into its bound text
            /// input or textarea, then blanks every text input and textarea not written. Column
            /// info is read only when the host has both control bindings and table names. A null
            /// result aborts with no change, and an empty result shows a warning. When there are no
            /// bindings, every text input and textarea is cleared.
            /// </summary>
            private void setAllTxtCtrlValToFieldNames()
            {
                try
                {
                    if (this._htmleditor == null || this._htmleditor._extHost == null)
                        return;
                    if (System.Windows.Forms.MessageBox.Show(this, "所有输入框的文本值将被置为各自绑定的字段名称，继续吗？\r\n(注：没有绑定字段的输入框的值将被置为空白)", "表单设计器",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                        return;

                    IHTMLElement item;
                    List<string> OkCtrl = new List<string>();
                    // This check decides whether column info is read at all. When it fails, the
                    // loops below blank every text input and textarea.
                    if (this._htmleditor._extHost.CtrlDataSourceList.CtrlDbSourceList.Count > 0
                        && this._htmleditor._extHost.CtrlDataSourceList.TableNameList.Count > 0)
                    {
                        System.Data.DataTable dt = getUsedDataTableAndColInfos();
                        if (dt == null)
                            return;
                        if (dt.Rows.Count == 0)
                        {
                            MessageBox.Show("获取数据源字段信息失败：\r\n未找到数据源字段。", "表单设计器提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }

                        foreach (CtrlDataSourceItem eitem in this._htmleditor._extHost.CtrlDataSourceList.CtrlDbSourceList)
                        {
                            // Only bindings with a control id, table name and field name are used.
                            // The others leave their control unrecorded, so it is blanked below.
                            if (!string.IsNullOrEmpty(eitem.HtmlControlID) && !string.IsNullOrEmpty(eitem.TableName) && !string.IsNullOrEmpty(eitem.FieldName))
                            {
                                string tb = eitem.TableName.ToUpper();
                                string col = eitem.FieldName.ToUpper();
                                // A qualified field keeps only the part after the first dot, so
                                // "T.COL" gives "COL". A leading dot (index 0) is not split.
                                if (col.IndexOf(".") > 0)
                                    col = col.Split('.')[1];

                                // Single quotes are doubled to escape them inside the
                                // DataTable.Select filter string. A table name of O'B becomes
                                // 'O''B'.
                                DataRow[] drs = dt.Select(string.Format("tbname='{0}' and colname='{1}'", tb.Replace("'", "''"), col.Replace("'", "''")));
                                // A binding whose table and column are not found in the column
                                // info is skipped, so its control is blanked below.
                                if (drs.Length == 0)
                                    continue;
                                item = ((DispHTMLDocument)htmlEditor.Document).getElementById(eitem.HtmlControlID);
                                if (item != null && item.tagName != null)
                                {
                                    // Only TEXTAREA and text-type INPUT controls are filled and
                                    // recorded in OkCtrl. Other tags and input types are left as
                                    // they are.
                                    if (item.tagName.ToUpper() == "TEXTAREA")
                                    {
                                        OkCtrl.Add(eitem.HtmlControlID);
                                        item.innerText = drs[0]["colcnname"].ToString();
                                    }
                                    else if (item.tagName.ToUpper() == "INPUT")
                                    {
                                        IHTMLInputElement input = (IHTMLInputElement)item;
                                        if (input.type != null && input.type.ToUpper() == "TEXT")
                                        {
                                            OkCtrl.Add(eitem.HtmlControlID);
                                            input.value = drs[0]["colcnname"].ToString();
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Blanks every text input whose id is empty or not in OkCtrl, so controls
                    // filled above keep their new value.
                    IHTMLElementCollection allInputs = (IHTMLElementCollection)((DispHTMLDocument)htmlEditor.Document).all.tags("INPUT");
                    if (allInputs != null)
                    {
                        for (int i = 0; i < allInputs.length; i++)
                        {
                            item = (IHTMLElement)allInputs.item(i, 0);
                            if (item != null)
                            {
                                IHTMLInputElement input = (IHTMLInputElement)item;
                                if (input.type != null && input.type.ToUpper() == "TEXT")
                                {
                                    if(string.IsNullOrEmpty(item.id) || !OkCtrl.Contains(item.id))
                                        input.value = "";
                                }
                            }
                        }
                    }

                    // Textareas follow the same rule, with innerText cleared in place of value.
                    IHTMLElementCollection allTextareas = (IHTMLElementCollection)((DispHTMLDocument)htmlEditor.Document).all.tags("TEXTAREA");
                    if (allTextareas != null)
                    {
                        for (int i = 0; i < allTextareas.length; i++)
                        {
                            item = (IHTMLElement)allTextareas.item(i, 0);
                            if (item != null)
                            {
                                if (string.IsNullOrEmpty(item.id) || !OkCtrl.Contains(item.id))
                                    item.innerText = "";
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Common.MessageShow(ex.Message);
                }
            }
            #endregion

        #region menustrip

        /// <summary>
        /// Runs the context-menu command for the clicked item. Untagged items are ignored, and the
        /// menu is hidden before the command runs. Items named with one of the border prefixes go
        /// to the border helpers and skip the Tag switch below. The modifier code defaults to 1.
        /// Ctrl alone sets 2 and Shift alone sets 3. Ctrl+Shift sets 4, because that test runs last
        /// and overrides the earlier ones.
        /// </summary>
        private void contextMenuStripHtmlShow_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            bool isCtrl = (Control.ModifierKeys == Keys.Control);
            bool isShift = (Control.ModifierKeys == Keys.Shift);
            bool isCtrlShift = (((Control.ModifierKeys & Keys.Control) != 0) && ((Control.ModifierKeys & Keys.Shift) != 0));
            if (e.ClickedItem.Tag == null)
            {
                return;
            }
            this.contextMenuStripHtmlShow.Hide();
            int method = 1;
            if (isCtrl)
            {
                method = 2;
            }
            if (isShift)
            {
                method = 3;
            }
            if (isCtrlShift)
            {
                method = 4;
            }
            if (e.ClickedItem.Name.StartsWith("htmlMISetTxtCtrlBorder"))
            {
                setAllTxtCtrlBorders(e.ClickedItem.Tag.ToString().ToLower());
                return;
            }
            if (e.ClickedItem.Name.StartsWith("htmlMISetTDBorders"))
            {
                setAllTDBordersInHtmlTable(e.ClickedItem, method);
                return;
            }
            if (e.ClickedItem.Name.StartsWith("htmlMISetLeftTDLeftBorders"))
            {
                setLeftOrRightTDBordersInHtmlTable(e.ClickedItem, ECOHtmlElementBorderIndex.Left, method);
                return;
            }
            if (e.ClickedItem.Name.StartsWith("htmlMISetRightTDRightBorders"))
            {
                setLeftOrRightTDBordersInHtmlTable(e.ClickedItem, ECOHtmlElementBorderIndex.Right, method);
                return;
            }
            if (e.ClickedItem.Name.StartsWith("htmlMISetTRBorders"))
            {
                setAllTDBordersInTR(e.ClickedItem, method);
                return;
            }

            // Every other item is handled by its Tag string, and unknown Tags do nothing. Only the
            // held Ctrl key, not the method code, is passed to SetFont.
            IHTMLElement geHtmlTable = null;
            switch (e.ClickedItem.Tag.ToString())
            {
                case "Copy":
                    Copy();
                    break;
                case "Cut":
                    Cut();
                    break;
                case "Paste":
                    Paste();
                    break;
                case "PasteAsText":
                    htmlEditor.PasteAsText();
                    break;
                case "Del":
                    Delete();
                    break;
                case "CtrlProp":
                    CtrlProp();
                    break;
                case "TableProp":
                    TableProp();
                    break;
                case "Font":
                    SetFont(_ctrlobject, isCtrl);
                    break;
                case "HtmlTableProp":
                    // The table is found from the element saved when the menu opened; if there is
                    // no enclosing table, nothing happens.
                    geHtmlTable = Common.getParentHtmlTable(_ctrlobject);
                    if (geHtmlTable != null)
                        _htmleditor.CtrlToolStripMenuItemClick(geHtmlTable);
                    break;
                case "HtmlTableFont":
                    geHtmlTable = Common.getParentHtmlTable(_ctrlobject);
                    if (geHtmlTable != null)
                        SetFont(geHtmlTable, isCtrl);
                    break;
                case "parentTDProp":
                    // The parent is checked for being a TD again before acting. These Tags are
                    // only set when it was a TD, but the handler does not rely on that.
                    if (this._ctrlobject != null && this._ctrlobject.parentElement != null
                        && this._ctrlobject.parentElement.tagName == "TD")
                    {
                        _htmleditor.CtrlToolStripMenuItemClick(this._ctrlobject.parentElement);
                    }
                    break;
                case "parentTDFont":
                    if (this._ctrlobject != null && this._ctrlobject.parentElement != null
                        && this._ctrlobject.parentElement.tagName == "TD")
                    {
                        SetFont(_ctrlobject.parentElement, isCtrl);
                    }
                    break;
                case "SetAllTxtCtrlVals":
                    setAllTxtCtrlValToFieldNames();
                    break;
                case "SetAllTxtCtrlValNames":
                    setAllTxtCtrlValToCNNames();
                    break;
                case "SetAllTxtCtrlValDomains":
                    setAllTxtCtrlValToDomainNames();
                    break;
                case "ClearAllTxtCtrlVals":
                    clearAllTxtCtrlVals();
                    break;
                case "AutoSetCtrlDomains":
                    autoSetCtrlDomains();
                    break;
                case "AutoAppendCtrlFieldNameToLeftTD":
                    autoAppendCtrlFieldNameToLeftTD();
                    break;
                case "OverWrite":
                    overWriteForm();
                    break;
                case "ClearAllTDWidths":
                    clearAllTDWidthInHtmlTable();
                    break;
            }
        }
        #endregion

    }
}
