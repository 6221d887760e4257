/*
 * Builds and drives the editor's navigation tree of business categories, business items and
 * process definition versions, loading each level from the server only when a node is first
 * expanded. Every new node gets one placeholder child so the tree shows an expand mark, and
 * navTreeView_BeforeExpand swaps that placeholder for real rows. Double-clicking a process version
 * deserializes its flow into drawingPanel and fills its metadata through InitFlowProp. The context
 * menu and the department and catalog switches enable actions by node type, catalog mode and the
 * edited node. State is shared through _selFlowNode, _isFlowModified, isNewFlow and the static
 * ProcessItemInfo.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Diagnostics;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

using norviNia.EProcess.Core;
using norviNia.EProcess.Core.Base;
using norviNia.EProcess.Common;
using norviNia.EProcess.Editor.Common;
using norviNia.EForm.Handler;
using norviNia.EProcess.Framework;
using norviNia.EProcess.Framework.Controls;
using norviNia.EProcess.Framework.Utilities;

namespace norviNia.EProcess.Editor
{
    public partial class MainForm : Form
    {
        private void BindTopNode()
        {
            // Editing state is reset before the server is queried, so the open flow is closed even
            // if loading the top level fails afterwards.
            this.drawingPanel.CurrentDocument = null;
            this.drawingPanel.Visible = false;
            //清除历史，当前的流程只能到保存时为止
            History<EntityCollection>.Delete();
            this._isFlowModified = false;

            ProcessItemInfo.ProcessDefItem = null;
            this._selFlowNode = null;
            this._copyingEntities.Clear();

            // The data bindings and the preview are rebuilt from the cleared state so no panel
            // keeps showing entities of the closed flow.
            BuildDataBind(false);
            Helper.UsingIdList.Clear();
            ActivityItemDataBind();
            this.preViewPanel.Invalidate();

            try
            {
                // A null result returns before the tree is cleared, so the old nodes stay visible;
                // an empty table clears the tree and adds nothing.
                DataSet dsNode = ProcessItemInfo.IServer.GetBusinessTop();
                if (dsNode == null)
                    return;
                navTreeView.Nodes.Clear();

                // Each row needs NAME, OID and CODE; a non-numeric OID throws inside long.Parse,
                // and the catch below reports it, leaving the rows added before it in the tree.
                foreach (DataRow dr in dsNode.Tables[0].Rows)
                {
                    TreeNodeInfo nodeInfo = new Editor.Common.TreeNodeInfo();
                    TreeNode node = new TreeNode();
                    node.Text = dr["NAME"].ToString();
                    nodeInfo.Oid = long.Parse(dr["OID"].ToString());
                    nodeInfo.Code = dr["CODE"].ToString();

                    nodeInfo.NodeType = NodeInfoType.Bussiness;
                    nodeInfo.IsLoadedChild = false;
                    node.Tag = nodeInfo;
                    node.ImageIndex = 0;
                    node.SelectedImageIndex = 0;
                    // The placeholder child only gives the node an expand mark; its own
                    // TreeNodeInfo is never attached, and the node carries the parent's info as
                    // its tag instead.
                    TreeNodeInfo childNodeInfo = new Editor.Common.TreeNodeInfo();
                    TreeNode childNode = new TreeNode();
                    childNode.Text = "数据加载中...";
                    childNodeInfo.Oid = long.MinValue;
                    childNodeInfo.NodeType = NodeInfoType.None;
                    childNodeInfo.IsLoadedChild = false;
                    childNode.Tag = nodeInfo;
                    childNode.ImageIndex = 0;
                    node.Nodes.Add(childNode);
                    this.navTreeView.Nodes.Add(node);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "流程编辑器提示");
            }
        }

        /// <summary>
        /// Appends business item nodes under pnode without clearing it first, so the caller removes
        /// the placeholder or old children beforehand.
        /// </summary>
        private void BindBussinessInfo(TreeNode pnode)
        {
            try
            {
                TreeNodeInfo nodeInfo = (TreeNodeInfo)pnode.Tag;
                // The query is filtered by the current user and the selected department, so
                // switching department through itemn_Click changes what this returns.
                DataSet dsNode = ProcessItemInfo.IServer.GetBussinessInfo(nodeInfo.Oid, ProcessItemInfo.UserOid, ProcessItemInfo.DeptNameOid);
                if (dsNode == null || dsNode.Tables.Count == 0)
                    return;

                foreach (DataRow dr in dsNode.Tables[0].Rows)
                {
                    norviNia.EProcess.Editor.Common.TreeNodeInfo tempInfo = new norviNia.EProcess.Editor.Common.TreeNodeInfo();
                    TreeNode node = new TreeNode();
                    string dptname = null;
                    //业务目录中，需要得到部门的名称
                    if (dr["DEPARTMENTOID"] != DBNull.Value)
                    {
                        dptname = ProcessItemInfo.IServer.GetDepartMentCNName(long.Parse(dr["DEPARTMENTOID"].ToString()));
                    }
                    if (dptname != null)
                    {
                        node.Text = string.Format("{0}", dr["NAME"].ToString());
                    }
                    else
                    {
                        node.Text = dr["NAME"].ToString();
                    }
                    tempInfo.Oid = long.Parse(dr["OID"].ToString());
                    tempInfo.Name = dr["NAME"].ToString();
                    tempInfo.NodeType = NodeInfoType.BussinessInfo;
                    tempInfo.IsLoadedChild = false;
                    tempInfo.Code = dr["CODE"].ToString();

                    // STATE decides the icons: 1 selects image 2 when selected, any other value
                    // selects 8; navTreeView_BeforeExpand and navTreeView_AfterCollapse use the
                    // same State to choose 3 or 9 and 2 or 8.
                    long state = int.Parse(dr["STATE"].ToString());

                    tempInfo.State = (int)state;
                    tempInfo.CreateOID = long.Parse(dr["CREATOROID"].ToString());
                    // DeptOid is only set when the row has a department, so rows without one keep
                    // the TreeNodeInfo default.
                    if (dr["DEPARTMENTOID"] != DBNull.Value)
                    {
                        tempInfo.DeptOid = long.Parse(dr["DEPARTMENTOID"].ToString());
                    }
                    node.Tag = tempInfo;
                    node.ImageIndex = 2;
                    if (state == 1)
                    {
                        node.SelectedImageIndex = 2;
                    }
                    else
                    {
                        node.SelectedImageIndex = 8;
                    }
                    // Same lazy-load placeholder as in BindTopNode, replaced on first expand.
                    TreeNodeInfo childNodeInfo = new TreeNodeInfo();
                    TreeNode childNode = new TreeNode();
                    childNode.Text = "数据加载中...";
                    childNodeInfo.Oid = long.MinValue;
                    childNodeInfo.NodeType = NodeInfoType.None;
                    childNodeInfo.IsLoadedChild = false;
                    childNode.Tag = tempInfo;
                    childNode.ImageIndex = 2;
                    node.Nodes.Add(childNode);
                    pnode.Nodes.Add(node);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "流程编辑器提示");
            }
        }


        /// <summary>
        /// Adds one child per stored version of the business item, looked up by the item's Name
        /// rather than its Oid.
        /// </summary>
        private void BindProcessDefine(TreeNode pnode)
        {

            try
            {
                TreeNodeInfo nodeInfo = (TreeNodeInfo)pnode.Tag;
                DataSet dsNode = ProcessItemInfo.IServer.GetProcessDefine(nodeInfo.Name);
                if (dsNode == null || dsNode.Tables.Count == 0)
                    return;
                // The running definition's oid is fetched once for the whole list; long.MinValue
                // and long.MaxValue are treated as no running definition.
                long runFlowDefOid = ProcessItemInfo.IServer.GetRunFlowDefinitionOid(nodeInfo.Name);
                foreach (DataRow dr in dsNode.Tables[0].Rows)
                {
                    TreeNodeInfo tempInfo = new TreeNodeInfo();
                    TreeNode node = new TreeNode();
                    node.Text = dr["VERSION"].ToString();
                    tempInfo.Oid = long.Parse(dr["OID"].ToString());
                    tempInfo.NodeType = NodeInfoType.Process;
                    tempInfo.IsLoadedChild = false;
                    tempInfo.Name = dr["NAME"].ToString();
                    // Only the exact text "1" in STATE counts as released; any other value or an
                    // empty cell gives an unreleased version.
                    tempInfo.IsRelease = dr["STATE"].ToString() == "1" ? true : false;
                    tempInfo.CreateOID = long.Parse(dr["CREATOROID"].ToString());
                    node.Tag = tempInfo;
                    if (tempInfo.IsRelease)
                    {
                        node.ImageIndex = 6;
                        node.SelectedImageIndex = 7;

                        // A released version whose OID equals the running definition's oid gets
                        // images 10 and 11 instead of 6 and 7; for example, with runFlowDefOid 42
                        // only the row whose OID is 42 is marked.
                        if (runFlowDefOid != long.MinValue && runFlowDefOid != long.MaxValue
                            && runFlowDefOid == long.Parse(dr["OID"].ToString()))
                        {
                            node.ImageIndex = 10;
                            node.SelectedImageIndex = 11;
                        }

                    }
                    else
                    {
                        node.ImageIndex = 4;
                        node.SelectedImageIndex = 5;
                    }
                    //排除刚新增，并没有保存流程情况
                    if (_selFlowNode != null && this.isNewFlow)
                    {
                        TreeNodeInfo selInfo = (TreeNodeInfo)_selFlowNode.Tag;

                        if (selInfo.Oid == tempInfo.Oid)
                            continue;
                    }


                    pnode.Nodes.Add(node);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "流程编辑器提示");
            }
        }

        /// <summary>
        /// Handles picking a department from the department menu; it rebinds the whole tree, which
        /// also closes any open flow through BindTopNode.
        /// </summary>
        private void itemn_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem n = (ToolStripMenuItem)sender;

            // Clicking the department that is already checked does nothing, so the tree is not
            // reloaded needlessly.
            if (n.Checked)
                return;

            string deptName = n.Text;
            ProcessItemInfo.DeptName = deptName;
            // The Tag must hold a numeric department oid; Convert.ToInt64 throws on other text,
            // and a null Tag keeps the previous oid while the name still changes.
            if (n.Tag != null)
            {
                ProcessItemInfo.DeptNameOid = Convert.ToInt64(n.Tag.ToString());
            }
            // The new DeptNameOid must be set before this call because BindBussinessInfo passes it
            // to the server on the next expand.
            this.BindTopNode();
            this.navTabPage.Text = "业务规划【" + deptName + "】";
            RefreshButtonsState();

        }


        /// <summary>
        /// Rebuilds the enabled state of the tree's context menu each time it opens, starting from
        /// everything disabled and turning on only what the current node and mode allow.
        /// </summary>
        private void contextMenuTree_Opening(object sender, CancelEventArgs e)
        {
            // Build and release are hidden here; the Enabled changes made to them further down do
            // not make them visible again.
            this.ToolBuildMenuItem.Visible = false;
            this.ToolReleaseMenuItem.Visible = false;
            foreach (ToolStripItem n in contextMenuTree.Items)
            {
                n.Enabled = false;
            }
            this.MenuItemDept.Enabled = true;
            //部门切换 开始

            {
                // Exactly the department item whose Tag matches DeptNameOid is checked; items
                // without a Tag are left untouched.
                bool isExistChecked = false;//是否已经有菜单项为选中的
                foreach (ToolStripItem n in MenuItemDept.DropDown.Items)
                {
                    if (n.Tag != null)
                    {
                        if (Convert.ToInt64(((ToolStripMenuItem)n).Tag.ToString()) == ProcessItemInfo.DeptNameOid)
                        {
                            ((ToolStripMenuItem)n).Checked = true;
                            isExistChecked = true;
                        }
                        else
                        {
                            ((ToolStripMenuItem)n).Checked = false;
                        }
                    }
                }
                // If no item matches, the first drop-down item is checked, and the cast assumes
                // that item is a ToolStripMenuItem.
                if (!isExistChecked)
                {
                    if (this.MenuItemDept.DropDown.Items.Count > 0)
                    {
                        ((ToolStripMenuItem)MenuItemDept.DropDown.Items[0]).Checked = true;
                    }
                }
                //部门切换 结束
                this.MenuItemCreateBiz.Enabled = true;
                // Only the switch to the catalog that is not active is enabled, so the user can
                // never pick the mode already in use.
                if (ProcessItemInfo.IsBizCatalog)
                {
                    this.DepBizMenuItem.Enabled = true;
                    this.BizMenuItem.Enabled = false;
                }
                else
                {
                    this.DepBizMenuItem.Enabled = false;
                    this.BizMenuItem.Enabled = true;

                }

                TreeNode node = this.navTreeView.SelectedNode;
                // With no selected node the menu keeps only the department, create-business and
                // catalog switch items enabled.
                if (node == null || node.Tag == null)
                    return;
                TreeNodeInfo nodeInfo = (TreeNodeInfo)node.Tag;
                switch (nodeInfo.NodeType)
                {
                    case NodeInfoType.BussinessInfo:
                        {
                            this.PropBusssinesMenuItem.Enabled = true;
                            this.DelProcessMenuItem.Enabled = false;
                            this.PropProcessMenuItem.Enabled = false;
                            // Copying needs an open flow because it saves the document in
                            // drawingPanel, whatever node is selected in the tree.
                            if (this._selFlowNode != null)
                            {
                                this.ToolCopyMenuItem.Enabled = true;
                            }
                            //如果是在企业业务目录
                            if (ProcessItemInfo.IsBizCatalog)
                            {
                                this.MenuItemCreateFlow.Enabled = true;
                                if (this._selFlowNode != null)
                                {
                                    this.ToolCopyMenuItem.Enabled = true;
                                }
                            }
                            else
                            {
                                this.MenuItemCreateFlow.Enabled = true;
                            }

                            break;
                        }
                    // Deletion is allowed for released versions; unreleased ones in catalog mode
                    // also need a parent node, which every version node loaded by
                    // BindProcessDefine has.
                    case NodeInfoType.Process:
                        {
                            this.PropProcessMenuItem.Enabled = true;
                            if (nodeInfo.IsRelease)
                            {
                                this.DelProcessMenuItem.Enabled = true;
                            }
                            else
                            {
                                if (ProcessItemInfo.IsBizCatalog)
                                {
                                    TreeNode pnode = node.Parent;
                                    if (pnode != null)
                                    {
                                        DelProcessMenuItem.Enabled = true;
                                    }
                                }
                                else
                                {
                                    DelProcessMenuItem.Enabled = true;
                                }
                            }
                            this.PropBusssinesMenuItem.Enabled = false;
                            if (this._selFlowNode != null)
                            {
                                TreeNodeInfo selNodeOid = (TreeNodeInfo)_selFlowNode.Tag;
                                TreeNodeInfo curNode = (TreeNodeInfo)node.Tag;
                                
                                // Build and release are enabled only when the right-clicked
                                // version is the one open in the editor and is not yet released;
                                // for another node they are disabled.
                                if (selNodeOid.Oid == curNode.Oid)//只有当该Flow正在被编辑的时候才能 生成 和 发布
                                {
                                    if (!selNodeOid.IsRelease)
                                    {
                                        this.ToolBuildMenuItem.Enabled = true;
                                        this.ToolReleaseMenuItem.Enabled = true;
                                    }
                                }
                                else
                                {
                                    this.ToolBuildMenuItem.Enabled = false;
                                    this.ToolReleaseMenuItem.Enabled = false;
                                }
                            }
                            break;
                        }
                }
                //如果在业务目录模式下
                if (ProcessItemInfo.IsBizCatalog)
                {
                    if (nodeInfo.NodeType == NodeInfoType.Bussiness)
                    {
                        this.MenuItemCreateBiz.Enabled = true;
                    }
                    else
                    {
                        this.MenuItemCreateBiz.Enabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// Dispatches every tree context menu item by its Tag text, so each Tag in the designer
        /// must match one of these case labels exactly.
        /// </summary>
        private void treeContextMenuItem_Click(object sender, EventArgs e)
        {
            //Ctrl key
            bool isCtrlKey = Control.ModifierKeys == Keys.Control;
            bool isShiftKey = Control.ModifierKeys == Keys.Shift;

            // With Ctrl+Shift held ModifierKeys equals Control|Shift, so both equality tests above
            // are false; this test sets both flags instead.
            bool isCtrlShiftKey = ((Control.ModifierKeys & Keys.Control) != 0 && (Control.ModifierKeys & Keys.Shift) != 0);

            if (isCtrlShiftKey)
            {
                isCtrlKey = true;
                isShiftKey = true;
            }

            ToolStripMenuItem mitem = (ToolStripMenuItem)sender;
            // Items without a Tag are ignored.
            if (mitem.Tag == null)
                return;
            switch (mitem.Tag.ToString())
            {
                case "BizProp"://流程属性
                    {
                        ShowBiznessProp(isCtrlKey, isShiftKey);
                        RefreshButtonsState();
                        break;
                    }
                case "BulidFlow":
                    {
                        // The flag is set before BuildFlow so it can tell a build started from the
                        // menu apart from other callers.
                        _userClickToBuild = true;
                        BuildFlow(isCtrlKey, isShiftKey);
                        RefreshButtonsState();
                        break;
                    }
                case "DelFlow":
                    {
                        DeleteFlow();
                        RefreshButtonsState();
                        break;
                    }
                case "ReleaseFlow":
                    {
                        ReleaseFlow(isCtrlKey, isShiftKey);
                        RefreshButtonsState();
                        break;
                    }
                case "CopyFlow":
                    {
                        SaveAsDB();
                        RefreshButtonsState();
                        break;
                    }
                case "CreateBiz":
                    {
                        CreateBizness();
                        RefreshButtonsState();
                        break;
                    }
                case "CreateFlow":
                    {
                        NewFlow(isCtrlKey, isShiftKey);
                        RefreshButtonsState();
                        break;
                    }
                // Switching to the enterprise catalog closes the open flow without a save prompt
                // once the user confirms, then rebuilds the tree from the top categories.
                case "BizCatalog":
                    {
                        if (MessageBox.Show("确认在企业业务规划和部门业务规划之间切换？", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            _selFlowNode = null;
                            this.SetStauteInfo();
                            this.drawingPanel.CurrentDocument = null;
                            this.drawingPanel.Visible = false;
                            ProcessItemInfo.IsBizCatalog = true;
                            BindTopNode();
                            RefreshButtonsState();
                            this.preViewPanel.Refresh();

                        }
                        break;
                    }
                // Switching to the department catalog clears the selection and panel the same way,
                // then rebinds through the parameterless BindBussinessInfo overload instead of
                // BindTopNode.
                case "DepBizCatalog":
                    {
                        if (MessageBox.Show("确认在企业业务规划和部门业务规划之间切换？", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            _selFlowNode = null;
                            this.SetStauteInfo();
                            this.drawingPanel.CurrentDocument = null;
                            this.drawingPanel.Visible = false;
                            ProcessItemInfo.IsBizCatalog = false;
                            BindBussinessInfo();
                            RefreshButtonsState();
                            this.preViewPanel.Refresh();

                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Opens the double-clicked version in the drawing panel; only Process nodes are handled,
        /// other node types do nothing besides the save prompt.
        /// </summary>
        private void navTreeView_DoubleClick(object sender, EventArgs e)
        {
            //Ctrl key
            bool isCtrlKey = Control.ModifierKeys == Keys.Control;
            bool isShiftKey = Control.ModifierKeys == Keys.Shift;

            // Same modifier handling as in treeContextMenuItem_Click; the flags are passed on to
            // Save.
            bool isCtrlShiftKey = ((Control.ModifierKeys & Keys.Control) != 0 && (Control.ModifierKeys & Keys.Shift) != 0);

            if (isCtrlShiftKey)
            {
                isCtrlKey = true;
                isShiftKey = true;
            }
            TreeNode node = this.navTreeView.SelectedNode;
            if (node == null || node.Tag == null)
                return;

            // Unsaved changes are offered for saving before any other flow replaces the current
            // document; answering No discards them.
            if (_selFlowNode != null && _isFlowModified)
            {
                string strName = getCurrentDefNameAndVer();
                if (MessageBox.Show("流程\"" + strName + "\"已被修改，是否保存？", "流程编辑器提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    this.Save(false, isCtrlKey, isShiftKey);
                }
            }
            try
            {
                TreeNodeInfo nodeInfo = (TreeNodeInfo)node.Tag;
                switch (nodeInfo.NodeType)
                {
                    case NodeInfoType.Process:
                        {
                            // In catalog mode a version node without a parent is not opened.
                            if (ProcessItemInfo.IsBizCatalog)
                            {
                                ProcessItemInfo.IServer.GetDepartMentTopOid(ProcessItemInfo.UserOid);
                                TreeNode pNode = node.Parent;
                                if (pNode == null)
                                    return;
                            }
                            // The selection is recorded before the flow is fetched, so if anything
                            // below throws, the catch clears it together with the document.
                            this._selFlowNode = node;
                            this.SetStauteInfo();

                            CSObject csobj = ProcessItemInfo.IServer.GetWorkFlow(nodeInfo.Oid, true);
                            byte[] stream = null;
                            if (csobj != null)
                            {
                                // Reading OriginalBuffer may throw while the buffer is unpacked,
                                // and the error is rethrown with a client-side message for the
                                // outer catch to show.
                                try
                                {
                                    stream = csobj.OriginalBuffer;
                                }
                                catch (Exception ex)
                                {
                                    throw new Exception(string.Format("客户端解压流程失败：{0}", ex.Message));
                                }
                            }

                            // When the server returns no flow or no buffer, the panel is left as
                            // it was, but the node still becomes the selected flow.
                            if (stream != null)
                            {
                                this.drawingPanel.Visible = true;
                                //反序列化 开始
                                BinaryFormatter bf = new BinaryFormatter();
                                MemoryStream ms = new MemoryStream(stream);
                                // The bytes must hold a serialized CsFlowDocument; any other
                                // object makes the cast throw and sends control to the catch.
                                this.drawingPanel.CurrentDocument = (CsDocument)(CsFlowDocument)bf.Deserialize(ms);
                                //设置判定是否有于实施流程相关的委托
                                this.drawingPanel.CurrentDocument.IsHaveRealseFlowActivity = new IsHaveRealseActivity(IsReleaseHaveActivity);
                                //反序列化 结束
                                InitFlowProp(nodeInfo.Oid);
                                ProcessItemInfo.FlowOid = nodeInfo.Oid;
                                ProcessItemInfo.ProcessDefItem = ((CsFlowDocument)this.drawingPanel.CurrentDocument).ProcessDefinitionInfo;
                                this._isFlowModified = false;
                                this.drawingPanel.Reset(this.drawingPanel.CurrentDocument, this.drawingPanel.CurrentCommand, this.drawingPanel.CurrentScaleX, this.drawingPanel.CurrentScaleY);
                                System.Drawing.Graphics g = System.Drawing.Graphics.FromHwnd(this.drawingPanel.Handle);
                                g.PageUnit = GraphicsUnit.Millimeter;
                                // The canvas size is in millimetres; a Graphics set to millimetre
                                // units converts it to pixels so the scroll area covers the whole
                                // canvas.
                                int width = PageUnitConvert.PageToPixelX(this.drawingPanel.CurrentDocument.CanvasSize.Width, g);
                                int height = PageUnitConvert.PageToPixelY(this.drawingPanel.CurrentDocument.CanvasSize.Height, g);
                                this.drawingPanel.AutoScrollMinSize = new Size(width, height);
                                this.drawingPanel.Invalidate();
                                // Undo history and copied entities belong to the previous flow and
                                // are cleared so they cannot be applied to the new one.
                                this.InitAllID();
                                this._copyingEntities.Clear();
                                History<EntityCollection>.Delete();
                                BuildDataBind(false);

                            }

                            // Clearing the current command leaves the panel in its default mode
                            // rather than in a drawing tool picked for the previous flow.
                            drawingPanel.SetCommand(null);
                            RefreshButtonsState();
                            drawingPanel.Focus();
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                // Any failure while opening resets the editor to the same empty state BindTopNode
                // creates, then shows the message.
                this.drawingPanel.CurrentDocument = null;
                this.drawingPanel.Visible = false;
                //清除历史，当前的流程只能到保存时为止
                History<EntityCollection>.Delete();
                this._isFlowModified = false;

                ProcessItemInfo.ProcessDefItem = null;
                this._selFlowNode = null;
                this._copyingEntities.Clear();

                BuildDataBind(false);
                Helper.UsingIdList.Clear();
                ActivityItemDataBind();
                this.preViewPanel.Invalidate();
                RefreshButtonsState();
                MessageBox.Show(ex.Message, "流程编辑器提示");
            }
        }

        /// <summary>
        /// Copies creator, releaser, reviser, their times, version and author from the server row
        /// into the open document's ProcessDefinitionInfo.
        /// </summary>
        private void InitFlowProp(long oid)
        {
            try
            {
                DataSet ds = ProcessItemInfo.IServer.GetWrokFlowInfo(oid);
                // Nothing is copied unless exactly one row comes back; zero or several rows leave
                // the document's values unchanged.
                if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count == 1)
                {
                    DataRow dr = ds.Tables[0].Rows[0];
                    string createUser = "";
                    string relaseUser = "";
                    string revisioneUser = "";
                    // Null cells are skipped, and user oids equal to long.MinValue or
                    // long.MaxValue are treated as unset, so no name lookup happens for them.
                    if (dr["CREATOROID"] != DBNull.Value)
                    {
                        long createOid = long.Parse(dr["CREATOROID"].ToString());
                        if (createOid != long.MaxValue
                            && createOid != long.MinValue)
                        {
                            createUser = ProcessItemInfo.IServer.GetUserCNName(createOid);
                            ((CsFlowDocument)drawingPanel.CurrentDocument).ProcessDefinitionInfo.CreateUserName = createUser;
                            ((CsFlowDocument)drawingPanel.CurrentDocument).ProcessDefinitionInfo.CreateUserOid = createOid;
                        }
                    }
                    if (dr["CREATETIME"] != DBNull.Value)
                    {
                        ((CsFlowDocument)drawingPanel.CurrentDocument).ProcessDefinitionInfo.CreateTime = dr["CREATETIME"].ToString();
                    }
                    if (dr["RELEASEROID"] != DBNull.Value)
                    {
                        long releaseOid = long.Parse(dr["RELEASEROID"].ToString());
                        if (releaseOid != long.MaxValue
                            && releaseOid != long.MinValue)
                        {
                            relaseUser = ProcessItemInfo.IServer.GetUserCNName(releaseOid);
                            ((CsFlowDocument)drawingPanel.CurrentDocument).ProcessDefinitionInfo.RealseUserName = relaseUser;
                            ((CsFlowDocument)drawingPanel.CurrentDocument).ProcessDefinitionInfo.RealseUserOid = releaseOid;

                        }
                    }
                    if (dr["RELEASETIME"] != DBNull.Value)
                    {
                        ((CsFlowDocument)drawingPanel.CurrentDocument).ProcessDefinitionInfo.RealseTime = dr["RELEASETIME"].ToString();
                    }
                    if (dr["REVISOROID"] != DBNull.Value)
                    {
                        long revisionOid = long.Parse(dr["REVISOROID"].ToString());
                        if (revisionOid != long.MaxValue
                            && revisionOid != long.MinValue)
                        {
                            revisioneUser = ProcessItemInfo.IServer.GetUserCNName(revisionOid);
                            ((CsFlowDocument)drawingPanel.CurrentDocument).ProcessDefinitionInfo.RevisioneUserName = revisioneUser;
                            ((CsFlowDocument)drawingPanel.CurrentDocument).ProcessDefinitionInfo.RevisioneUserOid = revisionOid;
                        }
                    }
                    if (dr["REVISIONTIME"] != DBNull.Value)
                    {
                        ((CsFlowDocument)drawingPanel.CurrentDocument).ProcessDefinitionInfo.RevisioneTime = dr["REVISIONTIME"].ToString();
                    }
                    if (dr["VERSION"] != DBNull.Value)
                    {
                        ((CsFlowDocument)drawingPanel.CurrentDocument).ProcessDefinitionInfo.VersionNum = dr["VERSION"].ToString();
                    }
                    if (dr["AUTHOR"] != DBNull.Value)
                    {
                        ((CsFlowDocument)drawingPanel.CurrentDocument).ProcessDefinitionInfo.Author = dr["AUTHOR"].ToString();
                    }
                }

            }
            catch (Exception ex)
            {
                // Errors are only shown, not rethrown, so navTreeView_DoubleClick goes on loading
                // the flow with whatever fields were filled.
                MessageBox.Show(ex.Message, "流程编辑器提示");
            }
        }

        /// <summary>
        /// Swaps the business item icon to its expanded variant and, in catalog mode, loads the
        /// node's children on the first expansion.
        /// </summary>
        private void navTreeView_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            if (e.Node.Tag == null)
                return;
            TreeNodeInfo nodeInfo = (TreeNodeInfo)e.Node.Tag;
            if (nodeInfo.NodeType == NodeInfoType.BussinessInfo)
            {
                if (nodeInfo.State == 1)
                {
                    e.Node.ImageIndex = 3;
                }
                else
                {
                    e.Node.ImageIndex = 9;
                }
            }
            // In department mode nothing is loaded here, so the placeholder children stay as they
            // are.
            if (ProcessItemInfo.IsBizCatalog)//表示企业级的业务规划
            {
                if (nodeInfo.IsLoadedChild)
                {
                    return;
                }
                else
                {
                    // The flag is set before loading, so if a server call below fails, the node is
                    // not reloaded on its next expansion.
                    nodeInfo.IsLoadedChild = true;
                    e.Node.Tag = nodeInfo;
                    ArrayList al = new ArrayList();
                    // All children are collected first and removed afterwards because removing
                    // nodes while enumerating the collection would change it during the loop; the
                    // unsaved new flow's node is kept so the open document keeps its tree node.
                    foreach (TreeNode n in e.Node.Nodes)
                    {
                        if (this._selFlowNode != null && this.isNewFlow && (n == this._selFlowNode))
                        {
                            continue;
                        }
                        else
                        {
                            al.Add(n);
                        }
                    }
                    foreach (TreeNode n in al)
                    {
                        e.Node.Nodes.Remove(n);
                    }

                    // This runs for every node type, so a category node gets both its business
                    // items and, through the else branch, its sub-categories.
                    this.BindBussinessInfo(e.Node);
                    // Business item nodes additionally receive their process versions; other nodes
                    // get sub-categories from GetBussinessChild.
                    if (((TreeNodeInfo)(e.Node.Tag)).NodeType == NodeInfoType.BussinessInfo)
                    {
                        this.BindProcessDefine(e.Node); 
                    }
                    else
                    {
                        try
                        {
                            DataSet dsNode = ProcessItemInfo.IServer.GetBussinessChild(nodeInfo.Oid);
                            // A null result stops here after the placeholder is gone, so the node
                            // shows only the business items added above.
                            if (dsNode == null)
                                return;
                            // Sub-category nodes are built like the top nodes in BindTopNode, each
                            // with its own loading placeholder.
                            foreach (DataRow dr in dsNode.Tables[0].Rows)
                            {
                                TreeNodeInfo tempInfo = new Editor.Common.TreeNodeInfo();
                                TreeNode node = new TreeNode();
                                node.Text = dr["NAME"].ToString();
                                tempInfo.Oid = long.Parse(dr["OID"].ToString());
                                tempInfo.Code = dr["CODE"].ToString();
                                tempInfo.NodeType = NodeInfoType.Bussiness;
                                tempInfo.IsLoadedChild = false;
                                node.Tag = tempInfo;
                                node.ImageIndex = 0;
                                node.SelectedImageIndex = 0;
                                TreeNodeInfo childNodeInfo = new TreeNodeInfo();
                                TreeNode childNode = new TreeNode();
                                childNode.Text = "数据加载中...";
                                childNodeInfo.Oid = long.MinValue;
                                childNodeInfo.NodeType = NodeInfoType.None;
                                childNodeInfo.IsLoadedChild = false;
                                childNode.Tag = tempInfo;
                                childNode.ImageIndex = 0;
                                node.Nodes.Add(childNode);
                                e.Node.Nodes.Add(node);
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message, "流程编辑器提示");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Restores the collapsed icon of a business item, mirroring the choice made in
        /// navTreeView_BeforeExpand.
        /// </summary>
        private void navTreeView_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Tag == null)
                return;
            TreeNodeInfo nodeInfo = (TreeNodeInfo)e.Node.Tag;
            if (nodeInfo.NodeType == NodeInfoType.BussinessInfo)
            {
                if (nodeInfo.State == 1)
                {
                    e.Node.ImageIndex = 2;
                }
                else
                {
                    e.Node.ImageIndex = 8;
                }
            }
        }

        /// <summary>
        /// Selecting a node changes which actions apply, so the toolbar state is recomputed on each
        /// selection.
        /// </summary>
        private void navTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            RefreshButtonsState();          
        }
    }
}
