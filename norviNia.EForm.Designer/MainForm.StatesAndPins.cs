/*
 * Keeps the designer window's toolbars, menus, tab pages and sliding panels in step with what is
 * open and selected, and fills the top level of the form and table trees. Connect registers a
 * remoting channel and sets IServer, which DeleteTable, BindTopNode and the operator log use, so
 * it has to succeed before any of them. RefreshButtonState and RefreshTabState read the shared
 * fields _selFormNode, _selTableNode, _isTable and _isCell and the selected indexes of tabCtrl and
 * tabContainer, so they are rerun after events that change these. The pin handlers flip
 * _navPinSize and _buildPinSize, redraw the pins through SetPinImage and refresh the buttons,
 * while mouse-leave handlers hide an unpinned panel.
 */
namespace norviNia.EForm.Designer
{
    using norviNia.EForm.Comm;
    using norviNia.EForm.Designer.Helper;
    using norviNia.EForm.ServerMeta;
    using mshtml;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Reflection;
    using System.Resources;
    using System.Runtime.Remoting.Channels;
    using System.Runtime.Remoting.Channels.Http;
    using System.Runtime.Remoting.Channels.Tcp;
    using System.Windows.Forms;

    public partial class MainForm : Form
    {
        /// <summary>
        /// Deletes the data table behind _selTableNode on the server after the user confirms, then
        /// removes its node from the tree and writes an operator log entry. Nothing happens if no
        /// table node is open, if its Tag is null, or if the node is not of type Table. Any
        /// exception is shown in a message box instead of propagating, including a failed server
        /// call or a _login that long.Parse cannot read.
        /// </summary>
        private void DeleteTable()
        {
            try
            {
                if (this._selTableNode == null)
                {
                    return;
                }
                NodeInfo tag = (NodeInfo) this._selTableNode.Tag;
                if (tag == null)
                {
                    return;
                }
                // The parent is captured here so the node can be removed from the parent's Nodes
                // collection below.
                TreeNode parent = this._selTableNode.Parent;
                if ((tag.NodeType == TreeNodeType.Table) && (MessageBox.Show("确认删除数据表：" + tag.Name, "表单提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes))
                {
                    // The server delete runs first. If it throws, the catch leaves the tree node
                    // and _selTableNode untouched and writes no log entry.
                    IServer.DELETEBiztable(tag.TableName);
                    parent.Nodes.Remove(this._selTableNode);
                    // With the field cleared, later refreshes treat no table as open.
                    this._selTableNode = null;
                    // The log call runs after the local removal. A failure here, such as a
                    // FormatException from long.Parse on _login, is reported even though the table
                    // is already gone from the server and the tree.
                    IServer.WriteOperatorLog("表单设计器", "", "删除数据表", tag.TableName, "确认信息", long.Parse(this._login), this._machineIp);
                }
            }
            catch (Exception exception)
            {
                Common.MessageShow(exception.Message);
            }
        }

        /// <summary>
        /// Saves the open form through the HTML editor helper, and only when a form node is open.
        /// tryCheckAndReloadHTMLSource is called before the save, so its effect on the editor is in
        /// place first. The helper's return value is treated as an error text: null shows the
        /// success message, and any other string is shown unchanged.
        /// </summary>
        private void SaveDB()
        {
            if (this._selFormNode != null)
            {
                this.tryCheckAndReloadHTMLSource();
                string file = this._htmleditor.SaveToolStripMenuItemClick(this.htmlEditor);
                if (file == null)
                {
                    Common.MessageShow("成功保存表单。");
                }
                else
                {
                    Common.MessageShow(file);
                }
            }
        }

        /// <summary>
        /// On a left mouse press on a tagged control button, makes it the only checked plain button
        /// in toolStripCtrl and starts an editor drag with the integer mapped from the Tag text.
        /// Right and middle presses and untagged buttons do nothing. sender must be a
        /// ToolStripButton, or the cast throws InvalidCastException.
        /// </summary>
        private void toolCtrlItem_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ToolStripButton button = (ToolStripButton) sender;
                if (button.Tag != null)
                {
                    foreach (ToolStripItem item in this.toolStripCtrl.Items)
                    {
                        // The exact type comparison skips separators, other item kinds and
                        // subclasses of ToolStripButton, so only plain buttons are unchecked.
                        if (item.GetType() == typeof(ToolStripButton))
                        {
                            ((ToolStripButton) item).Checked = false;
                        }
                    }
                    button.Checked = true;
                    // Tag text is matched case-sensitively. Example: Tag "SingleText" calls
                    // ToolItemDrag(2). A Tag outside these eight cases leaves the button checked
                    // but starts no drag. The values are not contiguous: CheckBox maps to 10.
                    switch (button.Tag.ToString())
                    {
                        case "Demo":
                            this._htmleditor.ToolItemDrag(1);
                            break;

                        case "SingleText":
                            this._htmleditor.ToolItemDrag(2);
                            break;

                        case "manyText":
                            this._htmleditor.ToolItemDrag(3);
                            break;

                        case "Image":
                            this._htmleditor.ToolItemDrag(4);
                            break;

                        case "DrapDown":
                            this._htmleditor.ToolItemDrag(5);
                            break;

                        case "Table":
                            this._htmleditor.ToolItemDrag(6);
                            break;

                        case "ComputeTable":
                            this._htmleditor.ToolItemDrag(7);
                            break;

                        case "CheckBox":
                            this._htmleditor.ToolItemDrag(10);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Applies the same single-check rule as the mouse-down handler on every click. A tagged
        /// item clears the check on each plain ToolStripButton and, if it is a plain
        /// ToolStripButton itself, becomes the checked one. Items without a Tag leave all checks as
        /// they are.
        /// </summary>
        private void toolStripCtrl_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem.Tag != null)
            {
                foreach (ToolStripItem item in this.toolStripCtrl.Items)
                {
                    if (item.GetType() == typeof(ToolStripButton))
                    {
                        ((ToolStripButton) item).Checked = false;
                    }
                }
                if (e.ClickedItem.GetType() == typeof(ToolStripButton))
                {
                    ((ToolStripButton) e.ClickedItem).Checked = true;
                }
            }
        }

        /// <summary>
        /// Registers a client remoting channel that matches the URL scheme, creates a proxy to the
        /// IFormData service at url and stores it in IServer. Returns true once the proxy exists,
        /// or false after showing the error. Activator.GetObject does not contact the server, so
        /// true does not prove the server is reachable; the first real call on IServer does that.
        /// </summary>
        private bool Connect(string url, bool httpBinary)
        {
            try
            {
                // Any URL that does not start with "tcp:" is handled as HTTP, and the prefix test
                // is case-sensitive.
                if (url.StartsWith("tcp:"))
                {
                    TcpChannel channel = new TcpChannel();
                    // Registering a second channel under a name already in use throws, so this
                    // lookup lets Connect be called more than once in a process.
                    if (ChannelServices.GetChannel(channel.ChannelName) == null)
                    {
                        ChannelServices.RegisterChannel(channel, false);
                    }
                }
                else
                {
                    HttpChannel httpChannel = null;
                    // With httpBinary, the client channel uses a binary formatter sink in place of
                    // the HTTP channel's default SOAP formatter.
                    if (httpBinary)
                    {
                        BinaryClientFormatterSinkProvider sinkProvider = new BinaryClientFormatterSinkProvider();
                        httpChannel = new HttpChannel(null, sinkProvider, null);
                    }
                    else
                    {
                        httpChannel = new HttpChannel();
                    }
                    // If an HTTP channel with this name is already registered, the new one is not
                    // registered and the existing channel is the one used.
                    if (ChannelServices.GetChannel(httpChannel.ChannelName) == null)
                    {
                        ChannelServices.RegisterChannel(httpChannel, false);
                    }
                }
                IServer = (IFormData) Activator.GetObject(typeof(IFormData), url);
                return true;
            }
            catch (Exception exception)
            {
                MessageBox.Show(this, exception.Message, "表单设计器", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return false;
        }

        /// <summary>
        /// Stores the local address from Common.GetFirstIP in _machineIp, which DeleteTable passes
        /// to the operator log.
        /// </summary>
        private void GetClientIP()
        {
            this._machineIp = Common.GetFirstIP(false);
        }

        /// <summary>
        /// Recomputes the enabled and checked state of the form toolbar, the menu items and the
        /// status text from the main tab, the open form or table, the tree selections and the cell
        /// and table flags. It first resets a base state and then applies per-tab blocks in a fixed
        /// order, so later blocks override earlier ones. Released forms get their editing commands
        /// disabled. At the end it locks the toolbar while same-width mode is active.
        /// </summary>
        private void RefreshButtonState()
        {
            // The alignment checks are always cleared, and nothing later in this method sets them
            // again.
            this.toolbtnAlignLeft.Checked = false;
            this.toolbtnAlignCenter.Checked = false;
            this.toolbtnAlignRight.Checked = false;
            this.toolbtnVAlignTop.Checked = false;
            this.toolbtnVAlignMiddle.Checked = false;
            this.toolbtnVAlignBottom.Checked = false;
            // Every plain button on formToolStrip starts disabled, and the tab blocks below turn
            // back on only the ones that apply.
            foreach (ToolStripItem item in this.formToolStrip.Items)
            {
                if (item.GetType() == typeof(ToolStripButton))
                {
                    item.Enabled = false;
                }
            }
            this.ToolMenuSaveDb.Enabled = false;
            this.ToolMenueExit.Enabled = true;
            this.ToolMenuBuild.Enabled = false;
            this.ToolMenuUndo.Enabled = false;
            this.ToolMenuRedo.Enabled = false;
            this.ToolMenuNav.Enabled = true;
            this.ToolMenuError.Enabled = true;
            this.ToolMenuHelp.Enabled = true;
            this.ToolMenuAbout.Enabled = true;
            // The panel toggle checks mirror the panels' actual visibility, which the pin and
            // mouse-leave handlers change.
            this.toolStripNav.Checked = this.navPanelContainer.Visible;
            this.toolStripBuild.Checked = this.buildPanel.Visible;
            this.ToolMenuNav.Checked = this.navPanelContainer.Visible;
            this.ToolMenuError.Checked = this.buildPanel.Visible;
            this.toolNew.Enabled = true;
            this.toolInitForm.Enabled = this.tabCtrl.SelectedIndex == 0;
            // toolInitForm is on only when the form tree's selected node is a business category.
            // The selected node's Tag must be a NodeInfo.
            if (this.formTreeView.SelectedNode != null)
            {
                NodeInfo tag = (NodeInfo) this.formTreeView.SelectedNode.Tag;
                if (tag.NodeType == TreeNodeType.Bussiness)
                {
                    this.toolInitForm.Enabled = true;
                }
                else
                {
                    this.toolInitForm.Enabled = false;
                }
            }
            else
            {
                this.toolInitForm.Enabled = false;
            }
            // Tab 0 is form editing. The opened form decides the form-level buttons: a business
            // node allows new and init but not properties, preview, delete or view source, and any
            // other node type allows the reverse.
            if (this.tabCtrl.SelectedIndex == 0)
            {
                TreeNode formNode = this._selFormNode;
                if (formNode != null)
                {
                    NodeInfo openedFormInfo = (NodeInfo) formNode.Tag;
                    this.toolBuild.Enabled = true;
                    this.ToolMenuBuild.Enabled = true;
                    if (openedFormInfo != null)
                    {
                        if (openedFormInfo.NodeType == TreeNodeType.Bussiness)
                        {
                            this.toolNew.Enabled = true;
                            this.toolInitForm.Enabled = true;
                            this.toolProp.Enabled = false;
                            this.toolPrintView.Enabled = false;
                            this.toolDel.Enabled = false;
                            this.toolbtnViewSource.Enabled = false;
                        }
                        else
                        {
                            this.toolNew.Enabled = false;
                            this.toolInitForm.Enabled = false;
                            this.toolProp.Enabled = true;
                            this.toolPrintView.Enabled = true;
                            this.toolDel.Enabled = true;
                            this.toolbtnViewSource.Enabled = true;
                        }
                    }
                    // A released form can never be deleted from here, whatever its node type.
                    if (openedFormInfo.FormState == BizFormState.Release)
                    {
                        this.toolDel.Enabled = false;
                    }
                }
                // The form tree's current selection is applied last, so it overrides toolNew and
                // toolInitForm as set from the opened form. Example: with a form open but a
                // business node selected in the tree, both buttons end up enabled.
                formNode = this.formTreeView.SelectedNode;
                if (formNode != null)
                {
                    NodeInfo selectedFormInfo = (NodeInfo) formNode.Tag;
                    if (selectedFormInfo != null)
                    {
                        if (selectedFormInfo.NodeType == TreeNodeType.Bussiness)
                        {
                            this.toolNew.Enabled = true;
                            this.toolInitForm.Enabled = true;
                        }
                        else
                        {
                            this.toolNew.Enabled = false;
                            this.toolInitForm.Enabled = false;
                        }
                    }
                }
                else
                {
                    this.toolNew.Enabled = false;
                    this.toolInitForm.Enabled = false;
                }
            }
            // Tab 1 is tables. An open table turns toolInitForm off, and toolNew follows whether
            // the opened table node, and then the selected one, is a business node.
            if (this.tabCtrl.SelectedIndex == 1)
            {
                TreeNode tableNode = this._selTableNode;
                if (tableNode != null)
                {
                    NodeInfo openedTableInfo = (NodeInfo) tableNode.Tag;
                    if (openedTableInfo.NodeType == TreeNodeType.Bussiness)
                    {
                        this.toolNew.Enabled = true;
                        this.toolInitForm.Enabled = false;
                    }
                    else
                    {
                        this.toolNew.Enabled = false;
                        this.toolInitForm.Enabled = false;
                    }
                }
                tableNode = this.tableTreeView.SelectedNode;
                if (tableNode != null)
                {
                    NodeInfo selectedTableInfo = (NodeInfo) tableNode.Tag;
                    if (selectedTableInfo != null)
                    {
                        if (selectedTableInfo.NodeType == TreeNodeType.Bussiness)
                        {
                            this.toolNew.Enabled = true;
                        }
                        else
                        {
                            this.toolNew.Enabled = false;
                        }
                    }
                }
                else
                {
                    this.toolNew.Enabled = false;
                }
            }
            // Tab 2 never allows creating new items.
            if (this.tabCtrl.SelectedIndex == 2)
            {
                this.toolNew.Enabled = false;
            }
            // Tabs 0 and 2 both act on the opened form. Each editing button requires the form not
            // to be released. The structural table and cell buttons also require tabContainer page
            // 0 and a selected table (_isTable) or cell (_isCell). Release and modify are
            // complementary, so exactly one of them is enabled.
            if ((this.tabCtrl.SelectedIndex == 0) || (this.tabCtrl.SelectedIndex == 2))
            {
                if (this._selFormNode != null)
                {
                    NodeInfo formInfo = (NodeInfo) this._selFormNode.Tag;
                    this.toolTableProp.Enabled = (formInfo.FormState != BizFormState.Release) && this._isTable;
                    // Example: with a cell selected in an unreleased form and tabContainer on page
                    // 1, the cell property button is enabled but the row, column and merge edits
                    // are not.
                    this.toolDelTable.Enabled = ((this.tabContainer.SelectedIndex == 0) && (formInfo.FormState != BizFormState.Release)) && this._isTable;
                    this.toolTdProp.Enabled = (formInfo.FormState != BizFormState.Release) && this._isCell;
                    this.toolInsertRow.Enabled = ((this.tabContainer.SelectedIndex == 0) && (formInfo.FormState != BizFormState.Release)) && this._isCell;
                    this.toolDelRow.Enabled = ((this.tabContainer.SelectedIndex == 0) && (formInfo.FormState != BizFormState.Release)) && this._isCell;
                    this.toolInsertColumn.Enabled = ((this.tabContainer.SelectedIndex == 0) && (formInfo.FormState != BizFormState.Release)) && this._isCell;
                    this.toolDelColumn.Enabled = ((this.tabContainer.SelectedIndex == 0) && (formInfo.FormState != BizFormState.Release)) && this._isCell;
                    this.toolMergeRight.Enabled = ((this.tabContainer.SelectedIndex == 0) && (formInfo.FormState != BizFormState.Release)) && this._isCell;
                    this.toolMergeDown.Enabled = ((this.tabContainer.SelectedIndex == 0) && (formInfo.FormState != BizFormState.Release)) && this._isCell;
                    this.toolRelease.Enabled = formInfo.FormState != BizFormState.Release;
                    this.toolModForm.Enabled = formInfo.FormState == BizFormState.Release;
                    this.toolComputeTable.Enabled = (this.tabContainer.SelectedIndex == 0) && (formInfo.FormState != BizFormState.Release);
                    this.toolSaveDb.Enabled = formInfo.FormState != BizFormState.Release;
                    this.ToolMenuSaveDb.Enabled = formInfo.FormState != BizFormState.Release;
                    this.toolBuild.Enabled = formInfo.FormState != BizFormState.Release;
                    this.ToolMenuBuild.Enabled = formInfo.FormState != BizFormState.Release;
                    this.toolTableCtrl.Enabled = (this.tabContainer.SelectedIndex == 0) && (formInfo.FormState != BizFormState.Release);
                    this.toolbtnAlignLeft.Enabled = ((this.tabContainer.SelectedIndex == 0) && (formInfo.FormState != BizFormState.Release)) && this._isCell;
                    // All six alignment buttons and the same-width button share the enabled state
                    // computed for toolbtnAlignLeft.
                    this.toolbtnAlignCenter.Enabled = this.toolbtnAlignLeft.Enabled;
                    this.toolbtnAlignRight.Enabled = this.toolbtnAlignLeft.Enabled;
                    this.toolbtnVAlignTop.Enabled = this.toolbtnAlignLeft.Enabled;
                    this.toolbtnVAlignMiddle.Enabled = this.toolbtnAlignLeft.Enabled;
                    this.toolbtnVAlignBottom.Enabled = this.toolbtnAlignLeft.Enabled;
                    this.toolbtnMakeTDSameWidth.Enabled = this.toolbtnAlignLeft.Enabled;
                    // The same-width check reflects the editor's mode only while the button is
                    // usable. Otherwise it shows unchecked.
                    this.toolbtnMakeTDSameWidth.Checked = false;
                    if (this.toolbtnMakeTDSameWidth.Enabled)
                    {
                        this.toolbtnMakeTDSameWidth.Checked = this.htmlEditor.IsMakingTDSameWidth;
                    }
                    // The page-break button is enabled only when the editor's selection type is
                    // Text, compared case-insensitively. When the form is released or there is no
                    // document or selection, this block leaves it unchanged.
                    if (((formInfo.FormState != BizFormState.Release) && (this.htmlEditor.Document != null)) && (((DispHTMLDocument) this.htmlEditor.Document).selection != null))
                    {
                        this.toolbtnPageBreak.Enabled = ((DispHTMLDocument) this.htmlEditor.Document).selection.type.ToLower() == "text";
                    }
                }
                else
                {
                    // With no form open, saving is unavailable on these tabs.
                    this.toolSaveDb.Enabled = false;
                    this.ToolMenuSaveDb.Enabled = false;
                }
            }
            else
            {
                // On the table tab the release, modify and save toolbar buttons are off. The save
                // menu item was already disabled by the reset above.
                this.toolRelease.Enabled = false;
                this.toolModForm.Enabled = false;
                this.toolSaveDb.Enabled = false;
            }
            if (this.tabCtrl.SelectedIndex == 0)
            {
                // The status label shows the full tree path of whatever is open or selected for
                // the current tab, or is empty when nothing is.
                this.toolStripSL1.Text = (this._selFormNode != null) ? ("当前打开表单：" + this._selFormNode.FullPath) : "";
            }
            if (this.tabCtrl.SelectedIndex == 1)
            {
                this.toolStripSL1.Text = (this._selTableNode != null) ? ("当前打开数据表：" + this._selTableNode.FullPath) : "";
            }
            if (this.tabCtrl.SelectedIndex == 2)
            {
                this.toolStripSL1.Text = (this.fieldTreeView.SelectedNode != null) ? ("当前选中字段：" + this.fieldTreeView.SelectedNode.FullPath) : "";
            }
            // While same-width mode is active, every plain toolbar button is disabled again, which
            // leaves the same-width button as the only enabled one.
            if (this.toolbtnMakeTDSameWidth.Enabled && this.toolbtnMakeTDSameWidth.Checked)
            {
                foreach (ToolStripItem item in this.formToolStrip.Items)
                {
                    if (item.GetType() == typeof(ToolStripButton))
                    {
                        item.Enabled = false;
                    }
                }
                this.toolbtnMakeTDSameWidth.Enabled = true;
            }
        }

        /// <summary>
        /// Updates the data-table toolbar and the table-control and compute-table buttons. Delete,
        /// apply and reload require tabContainer page 0. When tabContainer has no pages,
        /// SelectedIndex is -1 and those three keep their previous state. panelTable is shown only
        /// on main tab 1.
        /// </summary>
        private void RefreshTableButtonState()
        {
            if (this.tabContainer.SelectedIndex > -1)
            {
                this.toolDelete.Enabled = this.tabContainer.SelectedIndex == 0;
                this.toolApply.Enabled = this.tabContainer.SelectedIndex == 0;
                this.toolReload.Enabled = this.tabContainer.SelectedIndex == 0;
            }
            this.toolSQL.Enabled = true;
            this.panelTable.Visible = this.tabCtrl.SelectedIndex == 1;
            // On the form tabs, the table-control and compute-table buttons are on only for an
            // unreleased form viewed on tabContainer page 0. With no form open, they are left
            // unchanged.
            if ((this.tabCtrl.SelectedIndex == 0) || (this.tabCtrl.SelectedIndex == 2))
            {
                if (this._selFormNode != null)
                {
                    NodeInfo tag = (NodeInfo) this._selFormNode.Tag;
                    if (tag.FormState != BizFormState.Release)
                    {
                        if (this.tabContainer.SelectedIndex == 0)
                        {
                            this.toolTableCtrl.Enabled = true;
                            this.toolComputeTable.Enabled = true;
                        }
                        else
                        {
                            this.toolTableCtrl.Enabled = false;
                            this.toolComputeTable.Enabled = false;
                        }
                    }
                    else
                    {
                        this.toolTableCtrl.Enabled = false;
                        this.toolComputeTable.Enabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds tabContainer's pages from the fixed list _pageList, based on the main tab and
        /// the opened node. Position in _pageList decides the group: 0 and 2 make the editing set,
        /// 2 alone the released set, and 3 and 4 the table set. Position 1 and any position from 5
        /// on are never shown. The pages are cleared first, so at most one group is shown, in list
        /// order.
        /// </summary>
        private void RefreshTabState()
        {
            IList<TabPage> editFormPages = new List<TabPage>();
            IList<TabPage> releasedFormPages = new List<TabPage>();
            IList<TabPage> tablePages = new List<TabPage>();
            // Example: with five pages, an unreleased open form shows pages 0 and 2, and a
            // released one shows only page 2.
            for (int i = 0; i < this._pageList.Count; i++)
            {
                switch (i)
                {
                    case 0:
                        editFormPages.Add(this._pageList[i]);
                        break;

                    case 2:
                        editFormPages.Add(this._pageList[i]);
                        releasedFormPages.Add(this._pageList[i]);
                        break;

                    case 3:
                    case 4:
                        tablePages.Add(this._pageList[i]);
                        break;
                }
            }
            this.tabContainer.TabPages.Clear();
            // A main tab index outside 0 to 2 leaves tabContainer empty and the panel visibility
            // unchanged.
            switch (this.tabCtrl.SelectedIndex)
            {
                case 0:
                case 2:
                    // With no form open, the main panel is hidden and tabContainer stays empty.
                    if (this._selFormNode == null)
                    {
                        this.mainPanelContainer.Visible = false;
                        return;
                    }
                    else
                    {
                        NodeInfo tag = (NodeInfo) this._selFormNode.Tag;
                        if (tag.FormState == BizFormState.Release)
                        {
                            foreach (TabPage page in releasedFormPages)
                            {
                                this.tabContainer.TabPages.Add(page);
                            }
                        }
                        else
                        {
                            foreach (TabPage page in editFormPages)
                            {
                                this.tabContainer.TabPages.Add(page);
                            }
                        }
                        this.mainPanelContainer.Visible = true;
                        return;
                    }

                // The table pages are added even when no table is open. Only the panel is hidden.
                case 1:
                    if (this._selTableNode == null)
                    {
                        this.mainPanelContainer.Visible = false;
                    }
                    else
                    {
                        this.mainPanelContainer.Visible = true;
                    }
                    foreach (TabPage page in tablePages)
                    {
                        this.tabContainer.TabPages.Add(page);
                    }
                    return;
            }
        }

        /// <summary>
        /// Toggles whether the navigation panel stays pinned and shows it either way. While it is
        /// unpinned, the next mouse-leave of a tree hides it.
        /// </summary>
        private void butNavSizePin_Click(object sender, EventArgs e)
        {
            this._navPinSize = !this._navPinSize;
            this.navPanelContainer.Visible = true;
            this.SetPinImage();
            this.RefreshButtonState();
        }

        /// <summary>
        /// Closing hides the navigation panel but leaves it pinned, so the mouse-leave handlers
        /// will not hide it if it is shown again.
        /// </summary>
        private void butNavClosePin_Click(object sender, EventArgs e)
        {
            this._navPinSize = true;
            this.navPanelContainer.Visible = false;
            this.SetPinImage();
            this.RefreshButtonState();
        }

        /// <summary>
        /// The same toggle for the build panel, whose pin state is _buildPinSize.
        /// </summary>
        private void butBuildSizePin_Click(object sender, EventArgs e)
        {
            this._buildPinSize = !this._buildPinSize;
            this.buildPanel.Visible = true;
            this.SetPinImage();
            this.RefreshButtonState();
        }

        /// <summary>
        /// Unlike closing the navigation panel, closing the build panel also unpins it.
        /// </summary>
        private void butBuildClosePin_Click(object sender, EventArgs e)
        {
            this._buildPinSize = false;
            this.buildPanel.Visible = false;
            this.SetPinImage();
            this.RefreshButtonState();
        }

        /// <summary>
        /// Leaving the form tree hides the navigation panel only when it is not pinned. The buttons
        /// are refreshed either way, so the panel toggle checks match visibility.
        /// </summary>
        private void formTreeView_MouseLeave(object sender, EventArgs e)
        {
            if (!this._navPinSize)
            {
                this.navPanelContainer.Visible = false;
                this.SetPinImage();
            }
            this.RefreshButtonState();
        }

        /// <summary>
        /// The build-panel form of the auto-hide rule, driven by _buildPinSize.
        /// </summary>
        private void tbBuild_MouseLeave(object sender, EventArgs e)
        {
            if (!this._buildPinSize)
            {
                this.buildPanel.Visible = false;
                this.SetPinImage();
            }
            this.RefreshButtonState();
        }

        /// <summary>
        /// The same auto-hide rule as formTreeView_MouseLeave, for the table tree.
        /// </summary>
        private void tableTreeView_MouseLeave(object sender, EventArgs e)
        {
            if (!this._navPinSize)
            {
                this.navPanelContainer.Visible = false;
                this.SetPinImage();
            }
            this.RefreshButtonState();
        }

        /// <summary>
        /// The same auto-hide rule as formTreeView_MouseLeave, for the field tree.
        /// </summary>
        private void fieldTreeView_MouseLeave(object sender, EventArgs e)
        {
            if (!this._navPinSize)
            {
                this.navPanelContainer.Visible = false;
                this.SetPinImage();
            }
            this.RefreshButtonState();
        }

        /// <summary>
        /// Loads pin bitmaps from the PinWorkFlow resources for the current culture: PinSize for a
        /// pinned panel and PinNormal otherwise, once for each of the two pin buttons. A resource
        /// that GetObject does not find returns null, and that button keeps its old image. Other
        /// failures, such as a missing resource set or a resource that is not a Bitmap, are shown
        /// as a message.
        /// </summary>
        private void SetPinImage()
        {
            try
            {
                ResourceManager manager = new ResourceManager("norviNia.EForm.Designer.PinWorkFlow", Assembly.GetExecutingAssembly());
                System.Globalization.CultureInfo currentCulture = Application.CurrentCulture;
                Bitmap navPinImage = null;
                Bitmap buildPinImage = null;
                if (this._navPinSize)
                {
                    navPinImage = (Bitmap) manager.GetObject("PinSize", currentCulture);
                }
                else
                {
                    navPinImage = (Bitmap) manager.GetObject("PinNormal", currentCulture);
                }
                if (this._buildPinSize)
                {
                    buildPinImage = (Bitmap) manager.GetObject("PinSize", currentCulture);
                }
                else
                {
                    buildPinImage = (Bitmap) manager.GetObject("PinNormal", currentCulture);
                }
                if (navPinImage != null)
                {
                    this.butNavSizePin.Image = navPinImage;
                }
                if (buildPinImage != null)
                {
                    this.butBuildSizePin.Image = buildPinImage;
                }
            }
            catch (Exception exception)
            {
                Common.MessageShow(exception.Message);
            }
        }

        /// <summary>
        /// Switching main tabs first turns off same-width mode, so RefreshButtonState does not lock
        /// the toolbar on the new tab. RefreshButtonState runs before RefreshTabState, so it reads
        /// tabContainer.SelectedIndex as it was before the pages are rebuilt.
        /// </summary>
        private void tabCtrl_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.htmlEditor.IsMakingTDSameWidth = false;
            this.RefreshButtonState();
            this.RefreshTabState();
        }

        /// <summary>
        /// Loads the top-level business categories from the server and builds one root node per row
        /// in both the form tree and the table tree, each with a single loading child so the root
        /// shows an expand sign. Rows need OID, CODE and NAME columns, and OID must parse as a
        /// long. The trees are cleared only after a non-null DataSet arrives, so a null result
        /// keeps the existing trees. An exception partway through leaves the rows added so far and
        /// is shown as a message.
        /// </summary>
        private void BindTopNode()
        {
            try
            {
                DataSet businessTop = IServer.GetBusinessTop();
                if (businessTop != null)
                {
                    this.formTreeView.Nodes.Clear();
                    this.tableTreeView.Nodes.Clear();
                    foreach (DataRow row in businessTop.Tables[0].Rows)
                    {
                        NodeInfo info = new NodeInfo();
                        TreeNode node = new TreeNode();
                        node.Text = row["NAME"].ToString();
                        info.Oid = long.Parse(row["OID"].ToString());
                        info.Code = row["CODE"].ToString();
                        info.Name = row["NAME"].ToString();
                        info.NodeType = TreeNodeType.Bussiness;
                        info.IsLoadedChild = false;
                        node.Tag = info;
                        node.ImageIndex = 0;
                        node.SelectedImageIndex = 0;
                        NodeInfo placeholderInfo = new NodeInfo();
                        TreeNode placeholder = new TreeNode();
                        placeholder.Text = "数据加载中...";
                        placeholderInfo.Oid = long.MinValue;
                        placeholderInfo.NodeType = TreeNodeType.None;
                        placeholderInfo.IsLoadedChild = false;
                        placeholder.Tag = info;
                        placeholder.ImageIndex = 0;
                        node.Nodes.Add(placeholder);
                        this.formTreeView.Nodes.Add(node);
                        // The table tree's root gets a separate NodeInfo filled from the same row.
                        NodeInfo tableCategoryInfo = new NodeInfo();
                        TreeNode tableCategoryNode = new TreeNode();
                        tableCategoryNode.Text = row["NAME"].ToString();
                        tableCategoryInfo.Oid = long.Parse(row["OID"].ToString());
                        tableCategoryInfo.Code = row["CODE"].ToString();
                        tableCategoryInfo.Name = row["NAME"].ToString();
                        tableCategoryInfo.NodeType = TreeNodeType.Bussiness;
                        tableCategoryInfo.IsLoadedChild = false;
                        tableCategoryNode.Tag = tableCategoryInfo;
                        tableCategoryNode.ImageIndex = 0;
                        tableCategoryNode.SelectedImageIndex = 0;
                        NodeInfo tablePlaceholderInfo = new NodeInfo();
                        TreeNode tablePlaceholder = new TreeNode();
                        tablePlaceholder.Text = "数据加载中...";
                        tablePlaceholderInfo.Oid = long.MinValue;
                        tablePlaceholderInfo.NodeType = TreeNodeType.None;
                        tablePlaceholderInfo.IsLoadedChild = false;
                        tablePlaceholder.Tag = info;
                        tablePlaceholder.ImageIndex = 0;
                        tableCategoryNode.Nodes.Add(tablePlaceholder);
                        this.tableTreeView.Nodes.Add(tableCategoryNode);
                    }
                }
            }
            catch (Exception exception)
            {
                Common.MessageShow(exception.Message);
            }
        }

        /// <summary>
        /// Searches only the direct children of node, not deeper levels, for the first Form or
        /// FormCollection whose Name equals name by ordinal, case-sensitive comparison. Returns
        /// null for a null or empty name, when no child matches, and skips children with no Tag.
        /// Example: with children A (Table) and A (Form), searching for A returns the Form.
        /// </summary>
        private TreeNode FindFormInNodes(string name, TreeNode node)
        {
            if (((name != "") && (name != null)))
            {
                foreach (TreeNode child in node.Nodes)
                {
                    NodeInfo tag = (NodeInfo) child.Tag;
                    if (tag != null)
                    {
                        if (((tag.NodeType == TreeNodeType.Form) || (tag.NodeType == TreeNodeType.FormCollection)) && (name == tag.Name))
                        {
                            return child;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Turns a Form node into a FormCollection node and adds a clone of the node as a child for
        /// the version. The clone's text depends on state: a released version shows its Version in
        /// brackets, an unreleased one a fixed label, and a revision its Version with the marker
        /// moved after the brackets. The original then takes the form's name as its text, with
        /// IsLoadedChild true. Nodes of other types, or with no Tag, are left as they are.
        /// </summary>
        private void SetSameNameNode(TreeNode node)
        {
            NodeInfo tag = (NodeInfo) node.Tag;
            if (tag != null)
            {
                if (tag.NodeType == TreeNodeType.Form)
                {
                    NodeInfo versionInfo = tag.Clone();
                    TreeNode versionNode = (TreeNode) node.Clone();
                    if (versionInfo.FormState == BizFormState.Release)
                    {
                        versionNode.Text = "【" + versionInfo.Version + "】";
                    }
                    else if (versionInfo.FormState == BizFormState.Normal)
                    {
                        versionNode.Text = "未发布版本";
                    }
                    else if (versionInfo.FormState == BizFormState.Revision)
                    {
                        // Example: Version "1.2修订中" becomes "【1.2】修订中". Replace removes the marker
                        // wherever it occurs, so it is not shown twice.
                        versionNode.Text = "【" + versionInfo.Version.Replace("修订中", "") + "】修订中";
                    }
                    versionNode.Tag = versionInfo;
                    node.Nodes.Add(versionNode);
                    tag.NodeType = TreeNodeType.FormCollection;
                    tag.IsLoadedChild = true;
                    node.Text = tag.Name;
                }
            }
        }
    }
}
