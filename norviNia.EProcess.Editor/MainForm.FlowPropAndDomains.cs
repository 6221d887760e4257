/*
 * Supports editing of flow-wide properties and batch domain settings for the flow document open in
 * drawingPanel. The lookup helpers scan CurrentDocument.Entities in a straight line to resolve a
 * navigation to its start or end activity, or to collect the navigations that lead into an
 * activity. ShowFlowProp fills a DlgFlowProp with the canvas settings, the activity list, the form
 * tables in use and a clone of the process definition. On OK it purges removed variables, may
 * switch off activity events, shifts entities to fit the new canvas, stores the definition and
 * then calls UpdateDomainInfo to drop domain entries whose form left FormList. SetActivityProps
 * copies domain lists from one unselected activity onto every selected activity, and the rest hide
 * panels and build the activity grid.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using norviNia.EProcess.Core;
using norviNia.EProcess.Common;
using System.Collections.Generic;
using norviNia.EProcess.Editor.Forms;
using norviNia.EProcess.ServerMeta;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using norviNia.EProcess.Core.WfActivityModel;
using norviNia.EProcess.Core.WfProcessModel;
using norviNia.Utility;
using norviNia.EProcess.Framework;
using norviNia.EProcess.Framework.Controls;
using norviNia.EProcess.Framework.Utilities;
using norviNia.EProcess.Editor.Common;
using norviNia.EProcess.Core.Base;
using norviNia.EProcess.Core.Entities;
using norviNia.Studio.ModuleMeta;
using CsListItem = norviNia.EProcess.Core.Common.CsListItem;
using CsActivity = norviNia.EProcess.Core.Base.CsFlowEntity;
namespace norviNia.EProcess.Editor
{
	public partial class MainForm : System.Windows.Forms.Form
	{
        #region 获得当前图元信息
        /// <summary>
        /// Collects the ActivityItemInfo of every navigation whose EndActivityID equals id and
        /// whose navigation type is konwnNextstep or unKnownNextstep. The Contains check keeps an
        /// item from being added twice. When nothing matches, the result is an empty collection,
        /// never null.
        /// </summary>
        private ActivityCollection GetActivityEndBackNavList(string id)
        {
            ActivityCollection list = new ActivityCollection(); 
            foreach (IEntity entity in this.drawingPanel.CurrentDocument.Entities)
            {
                if (entity.CsEtityType == EntityType.csNavigation)
                {
                    // Navigation entities carry their navigation type in the same ActivityItemInfo
                    // structure that activities use, hence the cast through CsFlowEntity.
                    if ((((CsFlowEntity)(CsNavigation)entity).ActivityItemInfo.ActivityNavigation == NavigationType.konwnNextstep)
                        || ((CsFlowEntity)(CsNavigation)entity).ActivityItemInfo.ActivityNavigation == NavigationType.unKnownNextstep)
                    {
                        if (((CsNavigation)entity).EndActivityID == id && !list.Contains(((CsFlowEntity)(CsNavigation)entity).ActivityItemInfo))
                        {
                            list.Add(((CsFlowEntity)(CsNavigation)entity).ActivityItemInfo);
                        }
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Works in two passes. The first pass finds the navigation whose ActivityItemInfo.ID
        /// equals id, and the first match wins because of the break. The second pass looks for the
        /// csActivity entity whose ID equals that navigation's StartActivityID. Returns null if no
        /// navigation matches or if the start entity is not a csActivity, for example a start node.
        /// </summary>
        private ActivityItem GetNavStartActivityItem(string id)
        {
            string startid = null;
            foreach (IEntity entity in this.drawingPanel.CurrentDocument.Entities)
            {
                if (entity.CsEtityType == EntityType.csNavigation && ((CsFlowEntity)(CsNavigation)entity).ActivityItemInfo.ID == id)
                {
                    startid = ((CsNavigation)entity).StartActivityID;
                    break;
                }
            }
            if (startid == null)
            {
                return null;
            }
            foreach (IEntity entity in this.drawingPanel.CurrentDocument.Entities)
            {
                if (entity.CsEtityType == EntityType.csActivity && ((CsFlowEntity)(CsActivity)entity).ActivityItemInfo.ID == startid)
                {
                    return ((CsFlowEntity)(CsActivity)entity).ActivityItemInfo;
                }
            }
            return null;
        }

        /// <summary>
        /// Same two-pass lookup as GetNavStartActivityItem, except that the second pass also
        /// accepts csStart entities. A navigation that leaves the start node therefore resolves to
        /// the start node's item instead of null.
        /// </summary>
        private ActivityItem GetNavStartActivityItems(string id)
        {
            string startid = null;
            foreach (IEntity entity in this.drawingPanel.CurrentDocument.Entities)
            {
                if (entity.CsEtityType == EntityType.csNavigation && ((CsFlowEntity)(CsNavigation)entity).ActivityItemInfo.ID == id)
                {
                    startid = ((CsNavigation)entity).StartActivityID;
                    break;
                }
            }
            if (startid == null)
            {
                return null;
            }
            foreach (IEntity entity in this.drawingPanel.CurrentDocument.Entities)
            {
                if (entity.CsEtityType == EntityType.csActivity || entity.CsEtityType == EntityType.csStart)
                {
                    if (((CsFlowEntity)entity).ActivityItemInfo.ID == startid)
                    {
                        return ((CsFlowEntity)entity).ActivityItemInfo;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Mirror of GetNavStartActivityItem using EndActivityID. Only csActivity entities are
        /// matched in the second pass, so an end on any other entity type yields null.
        /// </summary>
        private ActivityItem GetNavEndActivityItem(string id)
        {
            string endid = null;
            foreach (IEntity entity in this.drawingPanel.CurrentDocument.Entities)
            {
                if (entity.CsEtityType == EntityType.csNavigation && ((CsFlowEntity)(CsNavigation)entity).ActivityItemInfo.ID == id)
                {
                    endid = ((CsNavigation)entity).EndActivityID;
                    break;
                }
            }
            if (endid == null)
            {
                return null;
            }
            foreach (IEntity entity in this.drawingPanel.CurrentDocument.Entities)
            {
                if (entity.CsEtityType == EntityType.csActivity && ((CsFlowEntity)(CsActivity)entity).ActivityItemInfo.ID == endid)
                {
                    return ((CsFlowEntity)(CsActivity)entity).ActivityItemInfo;
                }
            }
            return null;
        }
        #endregion

        #region 工具条事件（设置属性）
        /// <summary>
        /// Opens the flow property dialog for the current document and applies its results only
        /// when the user confirms with OK. Any exception inside the method is caught and shown in a
        /// message box.
        /// </summary>
        private void ShowFlowProp()
        {
            try
            {
                // Stays null when no flow node is selected in the tree; later this decides whether
                // the node's text is updated.
                TreeNodeInfo selFlowNodeInfo = null;
                if (this.drawingPanel.CurrentDocument == null)
                    return;
                DlgFlowProp dlg = new DlgFlowProp(getMaxAttachFileLenKB());
                dlg.PlateSize = this.drawingPanel.CurrentDocument.CanvasSize;
                dlg.PlateBackColor = this.drawingPanel.GridBackColor;
                // Without a selected flow node the definition is treated as unreleased and the
                // dialog gets no BizDefOID.
                if (_selFlowNode == null)
                {
                    dlg.IsRelease = false;
                }
                else
                {
                    selFlowNodeInfo = (TreeNodeInfo)_selFlowNode.Tag;
                    dlg.IsRelease = selFlowNodeInfo.IsRelease;
                    dlg.BizDefOID = selFlowNodeInfo.Oid;
                }

                // Each activity form goes into one of two lists. A form with an empty XBizTBName
                // is collected by its XFormOID; otherwise it is collected by table name. Both
                // lists skip duplicates, so two activities that both use table name T1 produce a
                // single T1 entry.
                List<string> xSingleForm_TableNames = new List<string>(); //单表单表名集合
                List<long> xBizForm_TableOids = new List<long>(); //业务表单表OID集合
                if (this.drawingPanel.CurrentDocument != null)
                {
                    foreach (IEntity entity in this.drawingPanel.CurrentDocument.Entities)
                    {
                        if (entity.CsEtityType == EntityType.csActivity)
                        {
                            if (((CsFlowEntity)(CsActivity)entity).ActivityItemInfo.ActivityXForms.Count > 0)
                            {
                                foreach (ActivityXFormItem ax in ((CsFlowEntity)(CsActivity)entity).ActivityItemInfo.ActivityXForms)
                                {
                                    if (string.IsNullOrEmpty(ax.XBizTBName))
                                    {
                                        if (!xBizForm_TableOids.Contains(ax.XFormOID))
                                        {
                                            xBizForm_TableOids.Add(ax.XFormOID);
                                        }
                                    }
                                    else if (!xSingleForm_TableNames.Contains(ax.XBizTBName))
                                    {
                                        xSingleForm_TableNames.Add(ax.XBizTBName);
                                    }
                                }
                            }
                            // Every activity except the HandWrittenish type is offered to the
                            // dialog as a name/ID pair.
                            if (((CsFlowEntity)(CsActivity)entity).ActivityItemInfo.ActivityTypeItem != ActivityType.HandWrittenish)
                            {
                                string name = ((CsFlowEntity)(CsActivity)entity).ActivityItemInfo.Name;
                                string id1 = ((CsFlowEntity)(CsActivity)entity).ActivityItemInfo.ID;

                                CsListItem item1 = new CsListItem(name, id1);
                                dlg.AddEntityItem(item1);
                            }
                        }
                    }
                }
                dlg.XSingleForm_TableNames = xSingleForm_TableNames;
                dlg.XBizForm_TableOids = xBizForm_TableOids;
                // The dialog edits a clone, so cancelling leaves the document's definition
                // untouched; the clone is written back only after OK and the canvas size check.
                ProcessDefinition pd = ((CsFlowDocument)this.drawingPanel.CurrentDocument).ProcessDefinitionInfo.Clone();
                dlg.WorkFlowProp = pd;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // Variables deleted in the dialog are removed from every activity's
                    // DomainReadList and DomainWriteList (matched by VariableID) and from every
                    // navigation's FilterList (matched by ID).
                    if (dlg._removedVariableIDs.Count > 0 && this.drawingPanel.CurrentDocument != null)
                    {
                        foreach (IEntity entity in this.drawingPanel.CurrentDocument.Entities)
                        {
                            if (entity.CsEtityType == EntityType.csActivity)
                            {
                                CsFlowEntity actEntity = (CsFlowEntity)entity;
                                // Matches are gathered into a separate list and removed
                                // afterwards, so the collection being enumerated is never modified
                                // during its own foreach.
                                List<DomainItem> removelist = new List<DomainItem>();
                                foreach (DomainItem ditem in actEntity.ActivityItemInfo.DomainReadList)
                                {
                                    if (dlg._removedVariableIDs.Contains(ditem.VariableID))
                                    {
                                        removelist.Add(ditem);
                                    }
                                }
                                foreach (DomainItem ditem in removelist)
                                {
                                    actEntity.ActivityItemInfo.DomainReadList.Remove(ditem);
                                }
                                // The same buffer is reused for the write list; clearing it stops
                                // read-list items from being removed from the write list as well.
                                removelist.Clear();
                                foreach (DomainItem ditem in actEntity.ActivityItemInfo.DomainWriteList)
                                {
                                    if (dlg._removedVariableIDs.Contains(ditem.VariableID))
                                    {
                                        removelist.Add(ditem);
                                    }
                                }
                                foreach (DomainItem ditem in removelist)
                                {
                                    actEntity.ActivityItemInfo.DomainWriteList.Remove(ditem);
                                }
                            }
                            else if (entity.CsEtityType == EntityType.csNavigation)
                            {
                                CsNavigation navEntity = (CsNavigation)entity;
                                List<FilterItem> removelist = new List<FilterItem>();
                                foreach (FilterItem fitem in ((CsFlowEntity)navEntity).ActivityItemInfo.FilterList)
                                {
                                    if (dlg._removedVariableIDs.Contains(fitem.ID))
                                    {
                                        removelist.Add(fitem);
                                    }
                                }
                                foreach (FilterItem fitem in removelist)
                                {
                                    ((CsFlowEntity)navEntity).ActivityItemInfo.FilterList.Remove(fitem);
                                }
                            }
                        }
                    }
                    // Clearing action DLLs switches off all six before/after/prepare event flags
                    // for submit and back on each activity.
                    if (dlg.IsClearAllActionDll)
                    {
                        foreach (IEntity entity in this.drawingPanel.CurrentDocument.Entities)
                        {
                            if (entity.CsEtityType == EntityType.csActivity)
                            {
                                ((CsFlowEntity)(CsActivity)entity).ActivityItemInfo.EnableEventAfterBack = false;
                                ((CsFlowEntity)(CsActivity)entity).ActivityItemInfo.EnableEventAfterSubmit = false;
                                ((CsFlowEntity)(CsActivity)entity).ActivityItemInfo.EnableEventBeforeBack = false;
                                ((CsFlowEntity)(CsActivity)entity).ActivityItemInfo.EnableEventBeforeSubmit = false;
                                ((CsFlowEntity)(CsActivity)entity).ActivityItemInfo.EnableEventPrepareBack = false;
                                ((CsFlowEntity)(CsActivity)entity).ActivityItemInfo.EnableEventPrepareSubmit = false;
                            }
                        }
                    }
                    // The new canvas must be at least as wide and as tall as the smallest
                    // rectangle around all entities. The return here comes after the variable
                    // purge and event clearing above, so those changes stay applied, while the
                    // definition, canvas size and positions are left unchanged.
                    RectangleF bound = this.drawingPanel.CurrentDocument.Entities.GetMinSurroundingRectangle();
                    if (Convert.ToSingle(dlg.PlateSize.Width) < bound.Size.Width || Convert.ToSingle(dlg.PlateSize.Height) < bound.Size.Height)
                    {
                        MessageBox.Show(this, "设置的流程大小过小，不足以容纳所有图元。",
                            "流程编辑器提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

                    // An offset is negative only when the entities overflow the new canvas on that
                    // side. Example: width 200 and bound.Right 250 give xOffset −50. Because the
                    // size check passed, the shifted left edge equals 200 minus the bound width,
                    // which is not negative.
                    float xOffset = 0.0f;
                    float yOffset = 0.0f;

                    if (bound.Right > Convert.ToSingle(dlg.PlateSize.Width))
                    {
                        xOffset = Convert.ToSingle(dlg.PlateSize.Width) - bound.Right;
                    }

                    if (bound.Bottom > Convert.ToSingle(dlg.PlateSize.Height))
                    {
                        yOffset = Convert.ToSingle(dlg.PlateSize.Height) - bound.Bottom;
                    }

                    // Every entity is moved by the offsets, including when both are zero.
                    foreach (IEntity entity in this.drawingPanel.CurrentDocument.Entities)
                    {
                        CsEntity csentity = (CsEntity)entity;
                        csentity.Move(xOffset, yOffset);
                    }

                    ((CsFlowDocument)this.drawingPanel.CurrentDocument).ProcessDefinitionInfo = dlg.WorkFlowProp;

                    // The definition from the dialog was assigned just above, so the canvas size
                    // and the later domain check both use the edited values.
                    this.drawingPanel.CurrentDocument.CanvasSize = dlg.PlateSize;
                    // The canvas size is treated as millimetres. It is converted to pixels through
                    // a Graphics on the panel so that the scroll area covers the whole canvas.
                    System.Drawing.Graphics g = System.Drawing.Graphics.FromHwnd(drawingPanel.Handle);
                    g.PageUnit = GraphicsUnit.Millimeter;
                    int pxW = PageUnitConvert.PageToPixelX(this.drawingPanel.CurrentDocument.CanvasSize.Width, g);
                    int pxH = PageUnitConvert.PageToPixelY(this.drawingPanel.CurrentDocument.CanvasSize.Height, g);
                    this.drawingPanel.AutoScrollMinSize = new Size(pxW, pxH);
                    this.drawingPanel.GridBackColor = dlg.PlateBackColor;

                    // Runs after the new definition is stored, so domain items are checked against
                    // the edited FormList.
                    this.UpdateDomainInfo();
                    this.SetProcessItemInfo();

                    // Rebuilds the panel with the same document, command and scale, then repaints
                    // it.
                    this.drawingPanel.Reset(this.drawingPanel.CurrentDocument, this.drawingPanel.CurrentCommand, this.drawingPanel.CurrentScaleX, this.drawingPanel.CurrentScaleY);
                    this.drawingPanel.Invalidate();

                    // Only an unreleased version that is selected in the tree gets its node text
                    // renamed to the new VersionNum.
                    if (selFlowNodeInfo != null && !selFlowNodeInfo.IsRelease)
                    {
                        _selFlowNode.Text = dlg.WorkFlowProp.VersionNum;
                    }
                    _isFlowModified = true;
                    SetStauteInfo();
                }
            }
            catch (Exception e)
            {
                // Changes made before the exception stay applied; only the message is shown.
                MessageBox.Show(e.Message, "流程编辑器提示");
            }
        }

        /// <summary>
        /// For each activity, removes read, read-only and write domain items whose Oid matches no
        /// OID in the process FormList. Example: with FormList OIDs 10 and 20, a read list holding
        /// items with Oids 10 and 30 keeps only 10. Each list is enumerated through a Clone so that
        /// Remove on the original does not disturb the loop. Every item is cast to DomainItem, so
        /// an item of another type would throw here.
        /// </summary>
        private void UpdateDomainInfo()
        {
            foreach (IEntity entity in this.drawingPanel.CurrentDocument.Entities)
            {
                if (entity.CsEtityType == EntityType.csActivity)
                {
                    ActivityExtCollection reads = ((CsFlowEntity)(CsActivity)entity).ActivityItemInfo.DomainReadList.Clone();
                    foreach (ActivityExtItem item in reads)
                    {
                        long formOID = ((DomainItem)item).Oid;
                        bool isExisted = false;
                        foreach (ProcessFormItem pformitem in ((CsFlowDocument)this.drawingPanel.CurrentDocument).ProcessDefinitionInfo.FormList)
                        {
                            if (pformitem.OID == formOID)
                            {
                                isExisted = true;
                                break;
                            }
                        }

                        if (!isExisted)
                        {
                            ((CsFlowEntity)(CsActivity)entity).ActivityItemInfo.DomainReadList.Remove(item);
                        }
                    }

                    // Same form check applied to the read-only list.
                    ActivityExtCollection readonly_s = ((CsFlowEntity)(CsActivity)entity).ActivityItemInfo.DomainReadOnlyList.Clone();
                    foreach (ActivityExtItem item in readonly_s)
                    {
                        long formOID = ((DomainItem)item).Oid;
                        bool isExisted = false;
                        foreach (ProcessFormItem pformitem in ((CsFlowDocument)this.drawingPanel.CurrentDocument).ProcessDefinitionInfo.FormList)
                        {
                            if (pformitem.OID == formOID)
                            {
                                isExisted = true;
                                break;
                            }
                        }

                        if (!isExisted)
                        {
                            ((CsFlowEntity)(CsActivity)entity).ActivityItemInfo.DomainReadOnlyList.Remove(item);
                        }
                    }

                    // Same form check applied to the write list.
                    ActivityExtCollection writes = ((CsFlowEntity)(CsActivity)entity).ActivityItemInfo.DomainWriteList.Clone();
                    foreach (ActivityExtItem item in writes)
                    {
                        long formOID = ((DomainItem)item).Oid;
                        bool isExisted = false;
                        foreach (ProcessFormItem pformitem in ((CsFlowDocument)this.drawingPanel.CurrentDocument).ProcessDefinitionInfo.FormList)
                        {
                            if (pformitem.OID == formOID)
                            {
                                isExisted = true;
                                break;
                            }
                        }

                        if (!isExisted)
                        {
                            ((CsFlowEntity)(CsActivity)entity).ActivityItemInfo.DomainWriteList.Remove(item);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Batch-copies domain settings onto the selected activities. It needs at least two
        /// selected entities of any type and at least one selected activity, and it asks for
        /// confirmation before opening the dialog.
        /// </summary>
        private void SetActivityProps()
        {
            //所选图元数目小于2,无需批量设置
            if (this.drawingPanel.CurrentDocument.SelectedEntities.Count < 2)
            {
                return;
            }

            int selActCount = 0;
            foreach (IEntity entity in this.drawingPanel.CurrentDocument.SelectedEntities)
            {
                if (entity.CsEtityType == EntityType.csActivity)
                {
                    selActCount++;
                }
            }
            if (selActCount < 1)
            {
                return;
            }

            if (MessageBox.Show("是否确定批量设置域属性，如果确定，所选环节的属性将被改变", "流程编辑器提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // Only unselected activities with a non-empty ID and a non-null Name are offered
                // as sources, keyed by ID. Two such activities sharing an ID would make
                // Dictionary.Add throw ArgumentException. Because the source is never selected,
                // the copy helpers never clear the list they are reading from.
                IDictionary<string, string> actIdMaps = new Dictionary<string, string>();
                foreach (IEntity entity in this.drawingPanel.CurrentDocument.Entities)
                {
                    if (entity.CsEtityType == EntityType.csActivity)
                    {
                        if (!this.drawingPanel.CurrentDocument.SelectedEntities.Contains(entity))
                        {
                            if (((CsFlowEntity)(CsActivity)entity).ActivityItemInfo.ID != null
                                && ((CsFlowEntity)(CsActivity)entity).ActivityItemInfo.ID != ""
                                && ((CsFlowEntity)(CsActivity)entity).ActivityItemInfo.Name != null
                                && ((CsFlowEntity)(CsActivity)entity).ActivityItemInfo.Name != null)
                            {
                                actIdMaps.Add(((CsFlowEntity)(CsActivity)entity).ActivityItemInfo.ID, ((CsFlowEntity)(CsActivity)entity).ActivityItemInfo.Name);
                            }
                        }
                    }
                }
                DlgActivityProps dlgActPros = new DlgActivityProps();
                dlgActPros.ComboBoxItems = actIdMaps;
                if (dlgActPros.ShowDialog() == DialogResult.OK)
                {
                    // Each of the three source IDs is optional; a null or empty ID leaves that
                    // domain list unchanged on the targets. The three copies are independent of
                    // each other.
                    string selActivityReadOnlyID = dlgActPros.ActivityReadOnlyID;
                    string selActivityReadID = dlgActPros.ActivityReadID;
                    string selActivityWriteID = dlgActPros.ActivityWriteID;
                    if (selActivityReadOnlyID != null && selActivityReadOnlyID != "")
                    {
                        this.SetReadOnlyDomain(selActivityReadOnlyID);
                    }
                    if (selActivityWriteID != null && selActivityWriteID != "")
                    {
                        this.SetWriteDomain(selActivityWriteID);
                    }
                    if (selActivityReadID != null && selActivityReadID != "")
                    {
                        this.SetReadDomain(selActivityReadID);
                    }
                    _isFlowModified = true;
                }
            }
        }

        /// <summary>
        /// Finds the source activity by ID (first match), then replaces the DomainReadList of every
        /// selected activity with the source's items. If no activity has that ID, nothing changes.
        /// </summary>
        private void SetReadDomain(string id)
        {
            ActivityItem readActInfo = null;
            foreach (IEntity entity in this.drawingPanel.CurrentDocument.Entities)
            {
                if (entity.CsEtityType == EntityType.csActivity && ((CsFlowEntity)(CsActivity)entity).ActivityItemInfo.ID == id)
                {
                    readActInfo = ((CsFlowEntity)(CsActivity)entity).ActivityItemInfo;
                    break;
                }
            }
            if (readActInfo != null)
            {
                foreach (IEntity entity in this.drawingPanel.CurrentDocument.SelectedEntities)
                {
                    if (entity.CsEtityType == EntityType.csActivity)
                    {
                        ((CsFlowEntity)(CsActivity)entity).ActivityItemInfo.DomainReadList.Clear();
                        foreach (ActivityExtItem item in readActInfo.DomainReadList)
                        {
                            ((CsFlowEntity)(CsActivity)entity).ActivityItemInfo.DomainReadList.Add(item);

                        }
                    }
                }

            }
            readActInfo = null;
        }

        /// <summary>
        /// Same as SetReadDomain, but for DomainWriteList.
        /// </summary>
        private void SetWriteDomain(string id)
        {
            ActivityItem writeActInfo = null;
            foreach (IEntity entity in this.drawingPanel.CurrentDocument.Entities)
            {
                if (entity.CsEtityType == EntityType.csActivity && ((CsFlowEntity)(CsActivity)entity).ActivityItemInfo.ID == id)
                {
                    writeActInfo = ((CsFlowEntity)(CsActivity)entity).ActivityItemInfo;
                    break;
                }
            }
            if (writeActInfo != null)
            {
                foreach (IEntity entity in this.drawingPanel.CurrentDocument.SelectedEntities)
                {
                    if (entity.CsEtityType == EntityType.csActivity)
                    {
                        ((CsFlowEntity)(CsActivity)entity).ActivityItemInfo.DomainWriteList.Clear();
                        foreach (ActivityExtItem item in writeActInfo.DomainWriteList)
                        {
                            ((CsFlowEntity)(CsActivity)entity).ActivityItemInfo.DomainWriteList.Add(item);
                        }
                    }
                }

            }
            writeActInfo = null;
        }

        /// <summary>
        /// Same as SetReadDomain, but for DomainReadOnlyList.
        /// </summary>
        private void SetReadOnlyDomain(string id)
        {
            ActivityItem readOnlyActInfo = null;
            //找到相关节点的信息
            foreach (IEntity entity in this.drawingPanel.CurrentDocument.Entities)
            {
                if (entity.CsEtityType == EntityType.csActivity && ((CsFlowEntity)(CsActivity)entity).ActivityItemInfo.ID == id)
                {
                    readOnlyActInfo = ((CsFlowEntity)(CsActivity)entity).ActivityItemInfo;
                    break;
                }
            }
            if (readOnlyActInfo != null)
            {
                foreach (IEntity entity in this.drawingPanel.CurrentDocument.SelectedEntities)
                {
                    if (entity.CsEtityType == EntityType.csActivity)
                    {
                        ((CsFlowEntity)(CsActivity)entity).ActivityItemInfo.DomainReadOnlyList.Clear();
                        foreach (ActivityExtItem item in readOnlyActInfo.DomainReadOnlyList)
                        {
                            ((CsFlowEntity)(CsActivity)entity).ActivityItemInfo.DomainReadOnlyList.Add(item);
                        }

                    }
                }
            }
            readOnlyActInfo = null;
        }
        #endregion

        #region 查看或隐藏流程操作流程的工具条相关事件
        /// <summary>
        /// Hides the navigation panel and refreshes the buttons so their state reflects the panel's
        /// visibility.
        /// </summary>
        private void butNavClose_Click(object sender, EventArgs e)
        {
            this.navPanel.Visible = false;
            RefreshButtonsState();
        }

        /// <summary>
        /// Builds a resource manager for the pin resources and reads the current UI culture. Any
        /// exception raised is reported in a message box instead of propagating.
        /// </summary>
        private void SetPinImage()
        {
            try
            {
                System.Resources.ResourceManager rm = new System.Resources.ResourceManager("norviNia.EProcess.Editor.PinWorkFlow", System.Reflection.Assembly.GetExecutingAssembly());
                System.Globalization.CultureInfo culture = System.Windows.Forms.Application.CurrentCulture; //获取当前语言环境 
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "流程编辑器提示");
            }
        }

        /// <summary>
        /// Hides the build panel and refreshes the button states to match.
        /// </summary>
        private void butBuildClose_Click(object sender, System.EventArgs e)
        {
            this.buildPanel.Visible = false;
            RefreshButtonsState();
        }

        private void butBuildPin_Click(object sender, System.EventArgs e)
        {

        }
        #endregion

        /// <summary>
        /// Switching tabs rebinds the activity grid so it reflects the current document.
        /// </summary>
        private void flowTabCtrl_SelectedIndexChanged(object sender, EventArgs e)
        {
            ActivityItemDataBind();
        }

        /// <summary>
        /// Clears the columns first, so repeated calls do not stack duplicates. It then adds two
        /// read-only, sortable text columns bound by DataPropertyName to ID and Name, and finally
        /// binds the data.
        /// </summary>
        private void ContructActivityDataGrid()
        {
            this.dgActivityItem.Columns.Clear();

            DataGridViewTextBoxColumn serialTextColumn = new DataGridViewTextBoxColumn();
            serialTextColumn.HeaderText = "环节ID";
            serialTextColumn.Name = "ID";
            serialTextColumn.DisplayIndex = 0;
            serialTextColumn.DataPropertyName = "ID";
            serialTextColumn.ReadOnly = true;
            serialTextColumn.Width = 80;
            serialTextColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            // Inserting at Columns.Count appends the column, and the same pattern places Name
            // after ID.
            dgActivityItem.Columns.Insert(dgActivityItem.Columns.Count, serialTextColumn);

            DataGridViewTextBoxColumn fromTextColumn = new DataGridViewTextBoxColumn();
            fromTextColumn.HeaderText = "名称";
            fromTextColumn.Name = "Name";
            fromTextColumn.DisplayIndex = 1;
            fromTextColumn.DataPropertyName = "Name";
            fromTextColumn.ReadOnly = true;
            fromTextColumn.Width = 110;
            fromTextColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            dgActivityItem.Columns.Insert(dgActivityItem.Columns.Count, fromTextColumn);
            this.ActivityItemDataBind();
        }
    }
}
