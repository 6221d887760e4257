/*
 * Handles mouse input and the right-click context menu of the flow drawing panel, and carries out
 * the bulk edits those menu items trigger on the current flow document. A right mouse press
 * rebuilds contextMenuPanel from scratch each time. Entity-specific operations come first, then
 * the shared designer items, each enabled by selection counts, the copy buffer and the flow's
 * release and navigation state. Every menu item, fixed or generated, routes to
 * panelContextMenu_ItemClicked, which dispatches on the item's visible text; text matching no
 * fixed case goes to the selected entity's DoSpecialWork. The bulk-clear methods each ask for
 * Yes/No confirmation and then walk all document entities, skipping transitions. A separate
 * routine renders a scaled thumbnail of the whole document into preViewPanel, with a rectangle
 * drawn from the panel's scroll offset.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using norviNia.EProcess.Core;
using norviNia.EProcess.Core.Base;
using norviNia.EProcess.Core.Entities;
using norviNia.EProcess.Core.WfActivityModel;
using norviNia.EProcess.Editor.Common;
using norviNia.EProcess.Editor.Forms;
using norviNia.EProcess.Framework;
using norviNia.EProcess.Framework.Controls;
using norviNia.EProcess.Framework.Utilities;
using norviNia.EProcess.ServerMeta;
using norviNia.Studio.ModuleMeta;

namespace norviNia.EProcess.Editor
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Runs on every mouse press on the canvas. It first reapplies any pending manual scroll
        /// position. On a right click with no active command it rebuilds and shows the context
        /// menu, and on any right click it drops the current command. Every press ends by
        /// refreshing button state, restoring _minFormScrollPos if the panel just gained focus, and
        /// reloading the action ID/name list.
        /// </summary>
        private void drawingPanel_MouseDown(object sender, MouseEventArgs e)
        {
            // When _manuScroll is set and _manuScrollPoint holds a position, that position is
            // pushed back to drawPanelParent only if the current scroll differs. Both fields are
            // then reset, so the restore runs once.
            if (_manuScroll)
            {
                Point currPoint = this.drawPanelParent.AutoScrollPosition;
                if (_manuScrollPoint != Point.Empty)
                {
                    if (_manuScrollPoint.X != currPoint.X || _manuScrollPoint.Y != currPoint.Y)
                    {
                        this.drawPanelParent.AutoScrollPosition = _manuScrollPoint;
                    }
                }
                _manuScroll = false;
                _manuScrollPoint = Point.Empty;
            }
            // The menu is built only when no drawing command is active; otherwise a right click
            // just cancels that command further down.
            if (e.Button == MouseButtons.Right)
            {
                if (this.drawingPanel.CurrentCommand == null)
                {
                    // The first fixed item is relabelled to the flow-properties text, which
                    // panelContextMenu_ItemClicked maps to ShowFlowProp. Cut is disabled here
                    // regardless of the selection.
                    this.miPanelProperty.Text = "流程属性";
                    this.miPanelCut.Enabled = false;
                    this.miPanelCopy.Enabled = (this.drawingPanel.CurrentDocument.SelectedEntities.Count > 0);
                    this.miPanelPaste.Enabled = (_copyingEntities.Count > 0);
                    // Select All is offered only when the document has entities and not all of
                    // them are selected. For example, 5 entities with 5 selected disables it,
                    // while 5 with 3 selected enables it.
                    this.miPanelSelectAll.Enabled = ((this.drawingPanel.CurrentDocument.Entities.Count > 0) && (this.drawingPanel.CurrentDocument.SelectedEntities.Count < this.drawingPanel.CurrentDocument.Entities.Count));
                    this.miPanelSelAllProcEntities.Enabled = (this.drawingPanel.CurrentDocument.Entities.Count > 0);
                    this.miPanelSelAllNonProcEntities.Enabled = (this.drawingPanel.CurrentDocument.Entities.Count > 0);
                    this.miPanelDelete.Enabled = (this.drawingPanel.CurrentDocument.SelectedEntities.Count > 0);
                    // Both form-removal items are enabled at this point; the release check below
                    // may turn them off again.
                    this.MenuItemDelFormSet.Enabled = true;
                    this.MenuItemDelForms.Enabled = true;
                    this.MenuItemDelParSet.Enabled = this.drawingPanel.CurrentDocument.Entities.Count > 0;
                    this.miPanelSetAllParToAllUsers.Enabled = this.drawingPanel.CurrentDocument.Entities.Count > 0;
                    this.MenuItemMsgSet.Enabled = this.drawingPanel.CurrentDocument.Entities.Count > 0;
                    this.MenuItemClearLimitDateTime.Enabled = this.drawingPanel.CurrentDocument.Entities.Count > 0;
                    // Each item added below takes the next value of this counter. Entity-specific
                    // items therefore get the lowest merge indices, and the fixed items follow
                    // them.
                    int nextMergeIndex = 0;
                    // 特殊的图元操作
                    contextMenuPanel.Items.Clear();

                    // Entity-specific operations are requested only when the document reports a
                    // SelectedEntity. The click point is handed over in document units so the
                    // entity can choose its operations by where it was hit.
                    if (this.drawingPanel.CurrentDocument.SelectedEntity != null)
                    {
                        // A window Graphics set to millimetre page units is used here only to
                        // convert the click pixel into page coordinates.
                        Graphics g = Graphics.FromHwnd(drawingPanel.Handle);
                        g.PageUnit = GraphicsUnit.Millimeter;

                        // Dividing by the current zoom maps the on-screen page position back to
                        // unscaled document space. For example, a point at 40 mm on screen with
                        // CurrentScaleX of 2 becomes 20 mm.
                        float relateX = PageUnitConvert.PixelToPageX(e.X, g) / drawingPanel.CurrentScaleX;
                        float relateY = PageUnitConvert.PixelToPageY(e.Y, g) / drawingPanel.CurrentScaleY;

                        string[] specialOps = this.drawingPanel.CurrentDocument.SelectedEntity.GetSpecialOperations(relateX, relateY);
                        // Each returned name becomes a menu item whose text is later matched in
                        // panelContextMenu_ItemClicked, where unmatched names reach DoSpecialWork.
                        // A closing separator is added only when at least one operation was added.
                        if (specialOps.GetLength(0) > 0)
                        {
                            foreach (string op in specialOps)
                            {
                                System.Windows.Forms.ToolStripMenuItem mi = new System.Windows.Forms.ToolStripMenuItem();
                                mi.MergeIndex = nextMergeIndex++;
                                mi.Text = op;
                                mi.Click += new EventHandler(panelContextMenu_ItemClicked);
                                contextMenuPanel.Items.Add(mi);
                            }
                            ToolStripSeparator sep = new ToolStripSeparator();
                            sep.MergeIndex = nextMergeIndex++;
                            sep.Text = "-";
                            contextMenuPanel.Items.Add(sep);
                        }

                    }

                    // 基本操作
                    miPanelProperty.MergeIndex = nextMergeIndex++;
                    // The fixed items are re-indexed after any entity-specific items, so their
                    // MergeIndex values shift with the number of special operations.
                    miPanelCut.MergeIndex = nextMergeIndex++;
                    miPanelCopy.MergeIndex = nextMergeIndex++;
                    miPanelPaste.MergeIndex = nextMergeIndex++;
                    miPanelSelectAll.MergeIndex = nextMergeIndex++;
                    miPanelSelAllProcEntities.MergeIndex = nextMergeIndex++;
                    miPanelSelAllNonProcEntities.MergeIndex = nextMergeIndex++;
                    miPanelDelete.MergeIndex = nextMergeIndex++;
                    MenuItemDelForms.MergeIndex = nextMergeIndex++;
                    MenuItemDelFormSet.MergeIndex = nextMergeIndex++;
                    MenuItemDelParSet.MergeIndex = nextMergeIndex++;
                    miPanelSetAllParToAllUsers.MergeIndex = nextMergeIndex++;
                    MenuItemMsgSet.MergeIndex = nextMergeIndex++;
                    MenuItemClearLimitDateTime.MergeIndex = nextMergeIndex++;

                    // Fixed items must be re-added on every right click because Items.Clear above
                    // removed them. A new separator and a new running-state item are inserted
                    // between the selection group and the deletion group.
                    contextMenuPanel.Items.Add(miPanelProperty);
                    contextMenuPanel.Items.Add(miPSp1);
                    contextMenuPanel.Items.Add(miPanelCut);
                    contextMenuPanel.Items.Add(miPanelCopy);
                    contextMenuPanel.Items.Add(miPanelPaste);
                    contextMenuPanel.Items.Add(miPSp2);
                    contextMenuPanel.Items.Add(miPanelSelectAll);
                    contextMenuPanel.Items.Add(miPanelSelAllProcEntities);
                    contextMenuPanel.Items.Add(miPanelSelAllNonProcEntities);
                    //插入设置运行状态标识菜单
                    ToolStripSeparator spt = new ToolStripSeparator();
                    spt.MergeIndex = nextMergeIndex++;
                    spt.Text = "-";
                    contextMenuPanel.Items.Add(spt);

                    // This item is created anew on each right click and wired to the shared click
                    // handler, which maps its text to setActRunningStateFlag.
                    ToolStripMenuItem mi1 = new ToolStripMenuItem();
                    mi1.MergeIndex = nextMergeIndex++;
                    mi1.Text = "设置运行状态标识";
                    mi1.Click += new EventHandler(panelContextMenu_ItemClicked);
                    contextMenuPanel.Items.Add(mi1);

                    contextMenuPanel.Items.Add(miPSp3);
                    contextMenuPanel.Items.Add(miPanelDelete);
                    contextMenuPanel.Items.Add(MenuItemDelForms);
                    contextMenuPanel.Items.Add(MenuItemDelFormSet);
                    contextMenuPanel.Items.Add(MenuItemDelParSet);
                    contextMenuPanel.Items.Add(miPanelSetAllParToAllUsers);
                    contextMenuPanel.Items.Add(MenuItemMsgSet);
                    contextMenuPanel.Items.Add(MenuItemClearLimitDateTime);

                    // These overrides run last, after all enable flags are computed. A flow
                    // reported by IsRealseFlow loses cut, copy, paste, delete and the bulk form
                    // and participant edits. A selection containing a navigation entity loses only
                    // cut, copy and paste.
                    if (IsRealseFlow())
                    {
                        miPanelCut.Enabled = false;
                        miPanelCopy.Enabled = false;
                        miPanelPaste.Enabled = false;
                        miPanelDelete.Enabled = false;
                        MenuItemDelForms.Enabled = false;
                        MenuItemDelFormSet.Enabled = false;
                        MenuItemDelParSet.Enabled = false;
                        miPanelSetAllParToAllUsers.Enabled = false;
                    }
                    else if (IsHaveNavActivity())
                    {
                        miPanelCut.Enabled = false;
                        miPanelCopy.Enabled = false;
                        miPanelPaste.Enabled = false;
                    }
                    // The menu opens at the click point in drawingPanel client coordinates.
                    this.contextMenuPanel.Show(this.drawingPanel, new Point(e.X, e.Y));
                }
                // On any right click, including one made while a command is active, the cursor is
                // reset and the current command cleared. This ends whatever drawing tool was in
                // use.
                this.drawingPanel.Cursor = Cursors.Default;
                this.drawingPanel.SetCommand(null);
            }
            this.RefreshButtonsState();

            // _isDrawPanleFocuse is set by drawingPanel_Enter. On the first press after focus
            // arrives, the scroll position is set back to _minFormScrollPos and the flag is
            // cleared, so later presses leave scrolling alone.
            if (this._isDrawPanleFocuse)
            {
                this.drawPanelParent.AutoScrollPosition = this._minFormScrollPos;
                this._isDrawPanleFocuse = false;
            }

            // Runs after every press, so the action ID/name list is rebuilt whether or not the
            // menu was shown.
            InitActionIDAndNameList();

        }
        /// <summary>
        /// Reports whether the current selection contains any entity other than a transition. It
        /// returns false when no flow tree node is selected, when the node's tag is null or when
        /// nothing is selected. Any exception is shown in a message box and also yields false.
        /// </summary>
        private bool IsHaveActivity()
        {
            try
            {
                TreeNodeInfo nodeInfo = null;
                if (_selFlowNode == null)
                {
                    return false;
                }
                // A Tag of another type throws on this cast; the catch block then shows the
                // message and the method returns false.
                nodeInfo = (TreeNodeInfo)_selFlowNode.Tag;
                if (nodeInfo != null)
                {
                    if (drawingPanel.CurrentDocument.SelectedEntities.Count == 0)
                    {
                        return false;
                    }
                    // Returns on the first match. For example, two transitions plus one activity
                    // give true, while two transitions alone give false.
                    foreach (IEntity entity in drawingPanel.CurrentDocument.SelectedEntities)
                    {
                        if (entity.CsEtityType != EntityType.Transition)
                        {
                            return true;
                        }
                    }
                }

            }
            catch (Exception error)
            {
                MessageBox.Show("流程编辑器提示：" + "\r\n" + error.Message);
            }
            return false;
        }
        /// <summary>
        /// Uses the same guards as IsHaveActivity but returns true only when at least one selected
        /// entity is a navigation entity. drawingPanel_MouseDown uses it to disable cut, copy and
        /// paste.
        /// </summary>
        private bool IsHaveNavActivity()
        {
            try
            {
                TreeNodeInfo nodeInfo = null;
                if (_selFlowNode == null)
                {
                    return false;
                }
                nodeInfo = (TreeNodeInfo)_selFlowNode.Tag;
                if (nodeInfo != null)
                {
                    if (drawingPanel.CurrentDocument.SelectedEntities.Count == 0)
                    {
                        return false;
                    }
                    foreach (IEntity entity in drawingPanel.CurrentDocument.SelectedEntities)
                    {
                        if (entity.CsEtityType == EntityType.Navigation)
                        {
                            return true;
                        }
                    }
                }

            }
            catch (Exception error)
            {
                MessageBox.Show("流程编辑器提示：" + "\r\n" + error.Message);
            }
            return false;
        }
        /// <summary>
        /// Works like IsHaveActivity but also requires the node's TreeNodeInfo to have IsRelease
        /// set. An unreleased flow yields false whatever the selection holds.
        /// </summary>
        private bool IsReleaseHaveActivity()
        {
            try
            {
                TreeNodeInfo nodeInfo = null;
                if (_selFlowNode == null)
                {
                    return false;
                }
                nodeInfo = (TreeNodeInfo)_selFlowNode.Tag;
                if (nodeInfo != null)
                {
                    if (drawingPanel.CurrentDocument.SelectedEntities.Count == 0)
                    {
                        return false;
                    }
                    if (nodeInfo.IsRelease)
                    {
                        foreach (IEntity entity in drawingPanel.CurrentDocument.SelectedEntities)
                        {
                            if (entity.CsEtityType != EntityType.Transition)
                            {
                                return true;
                            }
                        }
                    }
                }

            }
            catch (Exception error)
            {
                MessageBox.Show("流程编辑器提示：" + "\r\n" + error.Message);
            }
            return false;
        }
        /// <summary>
        /// Removes every form bound to the flow after a Yes/No confirmation; choosing No changes
        /// nothing. Navigation entities lose their filter list, and other non-transition entities
        /// lose their read, read-only and write domain lists. Only after that is the process
        /// definition's form list emptied. If an exception occurs, its message is shown and
        /// entities already visited stay cleared.
        /// </summary>
        private void DelForms()
        {
            try
            {
                if (this.drawingPanel.CurrentDocument == null)
                {
                    return;
                }
                string promptStr = "将要删除本流程绑定的所有表单，所有与表单相关的设置也将被一同删除。\r\n确定吗？";
                if (MessageBox.Show(promptStr, "流程编辑器提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // Each entity is classified by CsEtityType and then cast to the matching
                    // concrete type. A cast that fails throws into the catch block below.
                    foreach (IEntity entity in this.drawingPanel.CurrentDocument.Entities)
                    {
                        if (entity.CsEtityType == EntityType.Navigation)
                        {
                            ((CsNavigation)entity).ActivityItemInfo.FilterList.Clear();
                        }
                        else if (entity.CsEtityType != EntityType.Transition)
                        {
                            ActivityItem actItem = ((CsFlowEntity)entity).ActivityItemInfo;
                            actItem.DomainReadList.Clear();
                            actItem.DomainReadOnlyList.Clear();
                            actItem.DomainWriteList.Clear();
                        }
                    }

                    ((CsFlowDocument)this.drawingPanel.CurrentDocument).ProcessDefinitionInfo.FormList.Clear();
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "流程编辑器提示");
            }
        }
        /// <summary>
        /// Performs the same per-entity clearing as DelForms but keeps the flow's form list, so
        /// only the form settings inside each activity are lost.
        /// </summary>
        private void DelFormsSet()
        {
            try
            {
                if (this.drawingPanel.CurrentDocument == null)
                {
                    return;
                }
                string promptStr = "所有环节里与表单相关的设置将被清除。\r\n确定吗？";
                if (MessageBox.Show(promptStr, "流程编辑器提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    foreach (IEntity entity in this.drawingPanel.CurrentDocument.Entities)
                    {
                        if (entity.CsEtityType == EntityType.Navigation)
                        {
                            ((CsNavigation)entity).ActivityItemInfo.FilterList.Clear();
                        }
                        else if (entity.CsEtityType != EntityType.Transition)
                        {
                            ActivityItem actItem = ((CsFlowEntity)entity).ActivityItemInfo;
                            actItem.DomainReadList.Clear();
                            actItem.DomainReadOnlyList.Clear();
                            actItem.DomainWriteList.Clear();
                        }
                    }
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "流程编辑器提示");
            }
        }
        /// <summary>
        /// After confirmation, empties MsgUserList on every entity that is neither a transition nor
        /// a navigation entity.
        /// </summary>
        private void DelActivityMsgSet()
        {
            try
            {
                if (this.drawingPanel.CurrentDocument == null)
                {
                    return;
                }
                string promptStr = "所有环节的业务消息设置将被清除。\r\n确定吗？";
                if (MessageBox.Show(promptStr, "流程编辑器提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    foreach (IEntity entity in this.drawingPanel.CurrentDocument.Entities)
                    {
                        if (entity.CsEtityType != EntityType.Transition && entity.CsEtityType != EntityType.Navigation)
                        {
                            ActivityItem actItem = ((CsFlowEntity)entity).ActivityItemInfo;
                            actItem.MsgUserList.Clear();
                        }
                    }
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "流程编辑器提示");
            }
        }
        /// <summary>
        /// Clears the time limit of each entity other than transitions and navigation entities by
        /// setting its day, hour and minute counts to zero.
        /// </summary>
        private void DelActivityLimitDateSet()
        {
            try
            {
                if (this.drawingPanel.CurrentDocument == null)
                {
                    return;
                }
                string promptStr = "所有环节的办理时限设置将被清除。\r\n确定吗？";
                if (MessageBox.Show(promptStr, "流程编辑器提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    foreach (IEntity entity in this.drawingPanel.CurrentDocument.Entities)
                    {
                        if (entity.CsEtityType != EntityType.Transition && entity.CsEtityType != EntityType.Navigation)
                        {
                            ActivityItem actItem = ((CsFlowEntity)entity).ActivityItemInfo;
                            actItem.DayCount = 0;
                            actItem.HourCount = 0;
                            actItem.MinuteCount = 0;
                        }
                    }
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "流程编辑器提示");
            }
        }
        /// <summary>
        /// Resets participants on each entity other than transitions and navigation entities. The
        /// participant type becomes AllParticipant, the explicit list is emptied and the bound is
        /// set to Unknown.
        /// </summary>
        private void DelParSet()
        {
            try
            {
                if (this.drawingPanel.CurrentDocument == null)
                {
                    return;
                }
                string promptStr = "所有环节的参与者设置将被清除。\r\n确定吗？";
                if (MessageBox.Show(promptStr, "流程编辑器提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    foreach (IEntity entity in this.drawingPanel.CurrentDocument.Entities)
                    {
                        if (entity.CsEtityType != EntityType.Transition && entity.CsEtityType != EntityType.Navigation)
                        {
                            ActivityItem actItem = ((CsFlowEntity)entity).ActivityItemInfo;
                            actItem.ParticipantItem = ParticipantType.AllParticipant;
                            actItem.ParticipantList.Clear();
                            actItem.ParticipantBoundItem = ParticipantBound.Unknown;
                        }
                    }
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "流程编辑器提示");
            }
        }
        /// <summary>
        /// Differs from DelParSet only in the participant type it writes, AllMembers instead of
        /// AllParticipant. The list and bound are reset the same way.
        /// </summary>
        private void SetAllParToAllUsers()
        {
            try
            {
                if (this.drawingPanel.CurrentDocument == null)
                {
                    return;
                }
                string promptStr = "所有环节的参与者设置将被设置为【在所有机构中进行选取】。\r\n确定吗？";
                if (MessageBox.Show(promptStr, "流程编辑器提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    foreach (IEntity entity in this.drawingPanel.CurrentDocument.Entities)
                    {
                        if (entity.CsEtityType != EntityType.Transition && entity.CsEtityType != EntityType.Navigation)
                        {
                            ActivityItem actItem = ((CsFlowEntity)entity).ActivityItemInfo;
                            actItem.ParticipantItem = ParticipantType.AllMembers;
                            actItem.ParticipantList.Clear();
                            actItem.ParticipantBoundItem = ParticipantBound.Unknown;
                        }
                    }
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "流程编辑器提示");
            }
        }
        /// <summary>
        /// Shared click handler for fixed and generated context menu items alike. It dispatches
        /// purely on menuItem.Text, so a label changed where the items are created must be changed
        /// in these cases too, or the click falls to the default branch.
        /// </summary>
        private void panelContextMenu_ItemClicked(object sender, EventArgs e)
        {
            System.Windows.Forms.ToolStripMenuItem menuItem = (System.Windows.Forms.ToolStripMenuItem)sender;
            switch (menuItem.Text)
            {
                case "流程属性":
                    ShowFlowProp();
                    break;
                case "图元属性":
                    this.drawingPanel.CurrentDocument.OnDoubleClick();
                    this.drawingPanel.Invalidate();
                    break;
                // Cut replaces the buffer with the entities CutEntities removes from the document
                // and clears _isCopyEntities. A later paste therefore skips
                // SetPasteEntityActivityID.
                case "剪切":
                    _copyingEntities.Clear();
                    _copyingEntities = this.drawingPanel.CurrentDocument.CutEntities();
                    this.drawingPanel.Invalidate();
                    this._isFlowModified = true;
                    this._isCopyEntities = false;
                    this.RefreshButtonsState();
                    break;
                // Copy fills the buffer with a Clone of each selected entity and sets
                // _isCopyEntities. It also places the list on the system clipboard under a custom
                // format name.
                case "复制":
                    _copyingEntities.Clear();
                    _isCopyEntities = true;
                    foreach (IEntity item in this.drawingPanel.CurrentDocument.SelectedEntities)
                    {
                        CsEntity entity = (CsEntity)item;
                        _copyingEntities.Add(entity.Clone());
                    }
                    System.Windows.Forms.Clipboard.SetData("cancelFormat", _copyingEntities);
                    this.RefreshButtonsState();
                    break;
                // SetPasteEntityActivityID runs before pasting only when the buffer came from
                // Copy; a buffer from Cut is pasted as it is. The buffer itself is left unchanged
                // after the paste.
                case "粘贴":
                    if (_isCopyEntities)
                    {
                        SetPasteEntityActivityID();
                    }
                    this.drawingPanel.CurrentDocument.PasteEntities(_copyingEntities);
                    this.drawingPanel.Invalidate();
                    this._isFlowModified = true;
                    this.RefreshButtonsState();
                    break;
                case "全部选择":
                    this.drawingPanel.CurrentDocument.SelectAll();
                    this.drawingPanel.Invalidate();
                    this.RefreshButtonsState();
                    break;
                case "选择全部流程图元":
                    ((CsFlowDocument)this.drawingPanel.CurrentDocument).SelAllProcEntities();
                    this.drawingPanel.Invalidate();
                    this.RefreshButtonsState();
                    break;
                case "选择全部非流程图元":
                    ((CsFlowDocument)this.drawingPanel.CurrentDocument).SelAllNonProcEntities();
                    this.drawingPanel.Invalidate();
                    this.RefreshButtonsState();
                    break;
                // Deletion asks for confirmation first. Choosing No leaves the selection, the
                // canvas and the button state untouched.
                case "删除":
                    if (MessageBox.Show("确认删除所选图元？", "流程编辑器提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        this.drawingPanel.CurrentDocument.RemoveSelectedEntities();
                        this.drawingPanel.Invalidate();
                        this.RefreshButtonsState();
                    }
                    break;
                case "删除所有表单":
                    this.DelForms();
                    this.RefreshButtonsState();
                    break;
                case "清除所有表单设置":
                    this.DelFormsSet();
                    this.RefreshButtonsState();
                    break;
                case "清除所有参与者设置":
                    this.DelParSet();
                    this.RefreshButtonsState();
                    break;
                case "把所有环节参与者置为所有人":
                    this.SetAllParToAllUsers();
                    this.RefreshButtonsState();
                    break;
                case "清除所有环节办理时限设置":
                    this.DelActivityLimitDateSet();
                    this.RefreshButtonsState();
                    break;
                case "清除所有环节业务消息设置":
                    this.DelActivityMsgSet();
                    this.RefreshButtonsState();
                    break;
                case "设置运行状态标识":
                    this.setActRunningStateFlag();
                    this.RefreshButtonsState();
                    break;
                case "-":
                    break;
                // Any other text is treated as an entity-specific operation and passed to the
                // selected entity. The canvas is repainted only when DoSpecialWork returns true.
                default:
                    if (this.drawingPanel.CurrentDocument.SelectedEntity.DoSpecialWork(menuItem.Text))
                    {
                        this.drawingPanel.Invalidate();
                    }
                    break;
            }
        }
        /// <summary>
        /// Opens the running-state flag dialog for the selected activities. It requires an open
        /// document, a selected flow node that has a parent node, and at least one selected entity
        /// of type Activity; other entity types are ignored. The parent node's Oid, the flow node's
        /// Oid and the collected activity IDs are passed to DlgSetActRunSTFlag.
        /// </summary>
        private void setActRunningStateFlag()
        {
            try
            {
                if (this.drawingPanel.CurrentDocument == null || this._selFlowNode == null || this._selFlowNode.Parent == null)
                {
                    MessageBox.Show("请先打开流程。", "流程编辑器提示");
                    return;
                }
                List<string> actIDList = new List<string>();
                foreach (IEntity ieEntity in this.drawingPanel.CurrentDocument.SelectedEntities)
                {
                    if (ieEntity.CsEtityType == EntityType.Activity)
                    {
                        actIDList.Add(((CsFlowEntity)ieEntity).ActivityItemInfo.ID);
                    }
                }
                if (actIDList.Count == 0)
                {
                    MessageBox.Show("请先选取流程环节。", "流程编辑器提示");
                    return;
                }
                TreeNode selNode = this._selFlowNode.Parent;  //  当前选定的节点的父节点
                long partoid = ((TreeNodeInfo)selNode.Tag).Oid;  //  当前选定节点的父节点的id
                long flowoid = ((TreeNodeInfo)this._selFlowNode.Tag).Oid;  //  当前选定节点id
                DlgSetActRunSTFlag dlgSetActRunningStateFlag = new DlgSetActRunSTFlag(partoid, flowoid, actIDList.ToArray());
                dlgSetActRunningStateFlag.ShowDialog();

            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "流程编辑器提示");
            }
        }
        /// <summary>
        /// Refreshes button state after every release, so buttons follow any selection change made
        /// during the press.
        /// </summary>
        private void drawingPanel_MouseUp(object sender, MouseEventArgs e)
        {
            this.RefreshButtonsState();
        }
        /// <summary>
        /// Records that the panel just received focus; drawingPanel_MouseDown reads this flag to
        /// restore _minFormScrollPos once.
        /// </summary>
        private void drawingPanel_Enter(object sender, EventArgs e)
        {
            _isDrawPanleFocuse = true;
        }
        /// <summary>
        /// A double click with no active command and nothing selected opens the flow properties. In
        /// every case the action list is reloaded.
        /// </summary>
        private void drawingPanel_DoubleClick(object sender, EventArgs e)
        {
            if (this.drawingPanel.CurrentCommand == null && this.drawingPanel.CurrentDocument.SelectedEntities.Count == 0)
            {
                this.ShowFlowProp();
            }
            InitActionIDAndNameList();
        }

        /// <summary>
        /// 预览工作流
        /// </summary>
        private void WorkFlowPreView2()
        {
            // Draws a scaled-down view of the whole document into preViewPanel and then an outline
            // rectangle over it. Nothing is drawn when no document is open.
            if (this.drawingPanel.CurrentDocument == null)
            {
                return;
            }
            Graphics g = Graphics.FromHwnd(preViewPanel.Handle);
            g.PageUnit = GraphicsUnit.Millimeter;
            // The canvas size is converted from millimetres to pixels, and the smaller of the two
            // panel-to-canvas ratios is used so the whole canvas fits. For example, a 200x100
            // panel and a 1000x400 pixel canvas give ratios 0.2 and 0.25, so 0.2 is used.
            int tatalWidth = PageUnitConvert.PageToPixelX(this.drawingPanel.CurrentDocument.CanvasSize.Width, g);
            int tatolHeight = PageUnitConvert.PageToPixelY(this.drawingPanel.CurrentDocument.CanvasSize.Height, g);
            float scaleX = float.Parse(preViewPanel.Width.ToString()) / float.Parse(tatalWidth.ToString());
            float scaleY = float.Parse(preViewPanel.Height.ToString()) / float.Parse(tatolHeight.ToString());
            float smallScale = (scaleX > scaleY) ? scaleY : scaleX;
            g.ScaleTransform(smallScale, smallScale);
            RectangleF clipRect = RectangleF.Empty;
            //计算滚动坐标
            float pageY = PageUnitConvert.PixelToPageY(this.drawingPanel.AutoScrollPosition.Y, g);
            // WinForms reports AutoScrollPosition as negative offsets when scrolled, so negating
            // the page values gives a non-negative origin for the outline. Its width spans the
            // full canvas, and its height follows drawingPanel.Bottom.
            float pageX = PageUnitConvert.PixelToPageX(this.drawingPanel.AutoScrollPosition.X, g);
            clipRect.X = -pageX;
            clipRect.Y = -pageY;
            clipRect.Width = PageUnitConvert.PixelToPageX(tatalWidth, g);
            clipRect.Height = PageUnitConvert.PixelToPageY(this.drawingPanel.Bottom, g);
            //计算滚动后矩形绘图区
            if (this.preViewPanel.Width > this.drawingPanel.CurrentDocument.Entities.GetMinSurroundingRectangle().Width * smallScale)
            {
                // When the scaled bounding box of all entities is narrower than the panel, the
                // drawing is shifted right by half the spare width to centre it horizontally. For
                // example, a panel width of 200 and a scaled width of 150 give a shift of 25.
                g.TranslateTransform((this.preViewPanel.Width - this.drawingPanel.CurrentDocument.Entities.GetMinSurroundingRectangle().Width * smallScale) / 2, 0);
            }
            // A transparent document background is painted white; any other colour fills the
            // canvas rectangle in page units.
            if (this.drawingPanel.CurrentDocument.BackColor == Color.Transparent)
            {
                // 为未绘制活动区域着色
                g.Clear(Color.White);
            }
            if (this.drawingPanel.CurrentDocument.BackColor != Color.Transparent)
            {
                g.FillRectangle(new SolidBrush(this.drawingPanel.CurrentDocument.BackColor), 0, 0, this.drawingPanel.CurrentDocument.CanvasSize.Width, this.drawingPanel.CurrentDocument.CanvasSize.Height);
            }
            // 绘制文档
            foreach (IEntity entity in this.drawingPanel.CurrentDocument.Entities)
            {
                // Each entity draws itself through the scaled and possibly shifted Graphics, after
                // the background and before the outline.
                entity.Draw(g);
            }
            // The outline is drawn last so it stays on top of the entities; the Graphics is then
            // disposed.
            g.DrawRectangle(new Pen(Color.SeaGreen), clipRect.X, clipRect.Y, clipRect.Width, clipRect.Height);
            g.Dispose();
        }


    }
}
