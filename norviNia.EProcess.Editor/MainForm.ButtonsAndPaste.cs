/*
 * Keeps the flow editor's toolbars and menus in step with the open drawing, and holds the helpers
 * behind paste, undo/redo, default drawing properties, bulk activity form and evaluation settings,
 * pixel-position precomputation and loading the business tree. RefreshButtonsState reads shared
 * form state (drawingPanel.CurrentDocument, _copyingEntities, _selFlowNode, navTreeView) and
 * derives every enabled and checked flag from it. SetPasteEntityActivityID rewrites the activity
 * IDs held in _copyingEntities, using ActivityIDisExist to test new IDs against the current
 * document. CalculateEntityPixelPosition fills pixel coordinates on flow entities before saving.
 * BindBussinessInfo rebuilds navTreeView from server data and hands each new node to
 * BindProcessDefine.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using norviNia.EProcess.Framework;
using norviNia.EProcess.Core;
using norviNia.EProcess.Core.Entities;
using norviNia.EProcess.Core.Commands;
using norviNia.EProcess.Editor.Common;
using norviNia.EProcess.Framework.Commands;
using norviNia.EProcess.Framework.Utilities;
using norviNia.EProcess.Editor.Forms;
using norviNia.EProcess.Framework.Forms;
using DlgEntityProp = norviNia.EProcess.Framework.Forms.DlgEntityProps;
using norviNia.EProcess.Core.Base;
using norviNia.EProcess.Common;
using norviNia.Utility;
using System.Diagnostics;
using norviNia.EProcess.Editor.Properties;
using System.Security.Cryptography;
using norviNia.EForm.Handler;


namespace norviNia.EProcess.Editor
{
    public partial class MainForm : System.Windows.Forms.Form
    {

        #region -- [ More Suppor Function ] ----------------------------------

        /// <summary>
        /// Works as reset then re-enable: every plain button on the three tool strips is switched
        /// off, a fixed set of application commands is switched on, and only when a document is
        /// open are the drawing, flow, layout and clipboard controls enabled from the document's
        /// selection, history, scale and current command.
        /// </summary>
        private void RefreshButtonsState()
        {
            #region -- [ Common Function ] ----------------------------------
            foreach (ToolStripItem obj in drawToolStrip.Items)
            {
                // The exact type comparison skips items whose type is only derived from
                // ToolStripButton, such as drop-down or split buttons, and also skips separators
                // and labels, so those items keep whatever state they already had.
                if (obj.GetType() == typeof(ToolStripButton))
                {
                    obj.Enabled = false;
                }
            }
            foreach (ToolStripItem obj in flowToolStrip.Items)
            {
                if (obj.GetType() == typeof(ToolStripButton))
                {
                    obj.Enabled = false;
                }
            }
            foreach (ToolStripItem obj in publicToolStrip.Items)
            {
                if (obj.GetType() == typeof(ToolStripButton))
                {
                    obj.Enabled = false;
                }
            }

            //公共工具栏按钮默认状态开启
            toolButtonPointer.Enabled = true;
            // These commands stay usable even when no document is open, so the user can always
            // create, open, get help or exit.
            toolNew.Enabled = true;
            toolOpen.Enabled = true;
            toolHelp.Enabled = true;
            toolAbout.Enabled = true;
            toolExit.Enabled = true;

            // ToolMenuCut is switched off here and is not switched back on anywhere in this
            // method; only menu copy and paste can be re-enabled further down.
            ToolMenuCut.Enabled = false;
            ToolMenuCopy.Enabled = false;
            ToolMenuPaste.Enabled = false;
            toolNavPanel.Enabled = true;
            toolBuildGrid.Enabled = true;
            // The check marks mirror the real visibility of the navigation and build panels, so
            // the toggles stay correct even without a document.
            toolNavPanel.Checked = navPanel.Visible;
            toolBuildGrid.Checked = buildPanel.Visible;
            ToolMenuNav.Checked = navPanel.Visible;
            ToolMenuBuild.Checked = buildPanel.Visible;
            #endregion
            //文档存在，则开启所有工具栏按钮
            if (drawingPanel.CurrentDocument != null)
            {
                #region -- [ Special Function ] ----------------------------------
                toolAddGroup.Enabled = true;
                ToolMenuShowGrid.Checked = drawingPanel.ShowGrid;

                toolFlowProp.Enabled = true;

                #region 构建起草按钮状态
                toolBuild.Enabled = true;
                toolSaveFile.Enabled = true;
                #endregion

                

                toolDrawRoundRect.Enabled = true;
                toolDrawRect.Enabled = true;
                toolDrawLine.Enabled = true;
                toolDrawLines.Enabled = true;
                toolDrawEllipse.Enabled = true;
                toolDrawLabel.Enabled = true;

                // For a flow that IsRealseFlow reports as released, the flow-node tools are
                // disabled while the plain shape tools above stay enabled; toolDelFlow is enabled
                // in both branches.
                if (IsRealseFlow())
                {
                    toolFlowOriginate.Enabled = false;
                    toolDrawEnd.Enabled = false;
                    toolDrawManualTrans.Enabled = false;
                    toolDrawManualRoute.Enabled = false;
                    toolDrawJoinAuditing.Enabled = false;
                    toolDrawAutoRoute.Enabled = false;
                    toolDelFlow.Enabled = true;
                    toolDrawNavigation.Enabled = false;
                }
                else
                {
                    toolFlowOriginate.Enabled = true;
                    toolDrawEnd.Enabled = true;
                    toolDrawManualTrans.Enabled = true;
                    toolDrawManualRoute.Enabled = true;
                    toolDrawJoinAuditing.Enabled = true;
                    toolDrawAutoRoute.Enabled = true;
                    toolDelFlow.Enabled = true;
                    toolDrawNavigation.Enabled = true;
                }

                toolSave.Enabled = true;
                toolSaveAs.Enabled = true;
                toolPrint.Enabled = true;
                toolPrintView.Enabled = true;
                toolPrintSetup.Enabled = true;
                //设置活动列表主活动开启状态，选择了多个活动才能设置主活动
                toolActivityListSet.Enabled = drawingPanel.CurrentDocument.SelectedEntities.Count > 1;
                #endregion
                #region -- [ Catalogue Editor top toolStrip|Release button Status] ---------------
                // The cast assumes every tree node's Tag holds a TreeNodeInfo. toolProcessDefine
                // is only turned on for business-info nodes; otherwise it keeps the state left by
                // the reset.
                if (navTreeView.SelectedNode != null)//只有选中业务信息树的节点才能创建和导入流程图
                {
                    var nodeInfo = (TreeNodeInfo)navTreeView.SelectedNode.Tag;
                    if (nodeInfo.NodeType == NodeInfoType.BussinessInfo)
                    {
                        toolProcessDefine.Enabled = true;
                    }
                }
                #endregion
                #region -- [ Flow Editor |Release button Status ] ----------
                // Release is offered only for a flow-definition node that is not yet released. For
                // example, a selected node with IsRelease true leaves toolRelease off while
                // save-to-database stays on.
                if (_selFlowNode != null)//只有选中部门树上的流程定义节点可以选择init一个流程设计图
                {
                    toolButAllActFromProp.Enabled = true;
                    var treeNode = (TreeNodeInfo)_selFlowNode.Tag;
                    toolRelease.Enabled = !treeNode.IsRelease;
                    toolSaveAsDB.Enabled = true;
                }
                else
                {
                    toolRelease.Enabled = false;
                    toolSaveAsDB.Enabled = false;
                }
                #endregion

                #region -- [ Common Function ] ----------------------------------

                toolShowGrid.Checked = drawingPanel.ShowGrid;
                var hSelect = drawingPanel.CurrentDocument.SelectedEntities.Count;
                var hasGroupSelected = drawingPanel.CurrentDocument.HaveGroupsSelected;
                // Released flows lose copy and paste outright. Otherwise they are enabled only
                // when IsHaveNavActivity is false, and when it is true they keep their reset
                // state. Example: two selected entities and an empty clipboard give copy on and
                // paste off.
                if (IsRealseFlow())
                {
                    toolCut.Enabled = false;
                    toolCopy.Enabled = false;
                    toolPaste.Enabled = false;

                    ToolMenuCut.Enabled = false;
                    ToolMenuCopy.Enabled = false;
                    ToolMenuPaste.Enabled = false;
                }
                else
                {
                    //增加导航容器的粘贴复制判断，若页面中存在一个及以上导航容器则不能再进行Copy和粘贴动作


                    if (!IsHaveNavActivity())
                    {
                        toolCopy.Enabled = (hSelect > 0);
                        toolPaste.Enabled = _copyingEntities.Count > 0;
                        ToolMenuCopy.Enabled = (hSelect > 0);
                        ToolMenuPaste.Enabled = _copyingEntities.Count > 0;
                    }
                }
                toolDefaultProp.Enabled = hSelect > 0;
                // Undo and redo availability come from the static History<EntityCollection>
                // position, not from the current document object.
                toolUndo.Enabled = !History<EntityCollection>.IsAtStart();
                toolRedo.Enabled = !History<EntityCollection>.IsAtEnd();

                toolZoomIn.Enabled = true;
                toolZoomOut.Enabled = true;
                toolZoomToSize.Enabled = true;
                // Restore is enabled as soon as either axis is scaled. For example, X at 1.0 and Y
                // at 1.5 still enables it.
                toolRestore.Enabled = (drawingPanel.CurrentScaleX != 1.0f || (drawingPanel.CurrentScaleY != 1.0f));

                toolShowGrid.Enabled = true;
                toolShowGrid.Checked = drawingPanel.ShowGrid;
                toolGridSetup.Enabled = true;
                toolDefaultProp.Enabled = true;

                // The selection thresholds differ by tool. Aligning needs at least two entities,
                // centering needs one, and equal spacing needs three, so there is a middle entity
                // to move. Same width, height or size needs two and is refused while any group is
                // selected.
                toolAlignLefts.Enabled = (hSelect > 1);
                toolAlignMiddles.Enabled = (hSelect > 1);
                toolAlignRights.Enabled = (hSelect > 1);
                toolAlignTops.Enabled = (hSelect > 1);
                toolAlignCenters.Enabled = (hSelect > 1);
                toolAlignBottoms.Enabled = (hSelect > 1);
                toolToTopLayer.Enabled = (drawingPanel.CurrentDocument.CanToTopLayer());
                toolLayerUp.Enabled = (drawingPanel.CurrentDocument.CanLayerUp());
                toolLayerDown.Enabled = (drawingPanel.CurrentDocument.CanLayerDown());
                toolToBottomLayer.Enabled = (drawingPanel.CurrentDocument.CanToBottomLayer());
                toolCenterH.Enabled = hSelect > 0;
                toolCenterV.Enabled = hSelect > 0;
                toolMakeSpacingEqualH.Enabled = hSelect > 2;
                toolMakeSpacingEqualV.Enabled = hSelect > 2;
                toolMakeSameWidth.Enabled = (!hasGroupSelected) && (hSelect > 1);
                toolMakeSameHeight.Enabled = (!hasGroupSelected) && (hSelect > 1);
                toolMakeSameSize.Enabled = (!hasGroupSelected) && (hSelect > 1);

                // Grouping needs at least two selected entities, while ungrouping depends only on
                // whether a selected group exists.
                toolGroup.Enabled = hSelect > 1;
                toolUnGroup.Enabled = drawingPanel.CurrentDocument.SelectedGroups.Count > 0;
                #endregion
                #region -- [ Draw Tools ] ----------------------------------

                // The pointer is checked exactly when no drawing command is active. Each draw
                // button is checked by comparing the command's exact type, and ellipse and
                // rectangle share CsCreateRectEntity, so they are told apart by
                // _isRectangleNoEllipse.
                toolButtonPointer.Checked = drawingPanel.CurrentCommand == null;
                if (drawingPanel.CurrentCommand != null)
                {
                    toolDrawEllipse.Checked = (drawingPanel.CurrentCommand.GetType() == typeof(CsCreateRectEntity) && _isRectangleNoEllipse == false);
                    toolDrawRect.Checked = (drawingPanel.CurrentCommand.GetType() == typeof(CsCreateRectEntity) && _isRectangleNoEllipse);
                    toolDrawRoundRect.Checked = (drawingPanel.CurrentCommand.GetType() == typeof(CsCreateRoundRect));
                    toolDrawLine.Checked = (drawingPanel.CurrentCommand.GetType() == typeof(CsCreateLine));
                    toolDrawLines.Checked = (drawingPanel.CurrentCommand.GetType() == typeof(CsCreatePolyLines));
                    toolDrawLabel.Checked = (drawingPanel.CurrentCommand.GetType() == typeof(CsCreateLabel));
                    toolFlowOriginate.Checked = drawingPanel.CurrentCommand.GetType() == typeof(CsCreateOrigination);
                    toolDrawEnd.Checked = drawingPanel.CurrentCommand.GetType() == typeof(CsCreateEnd);
                    toolDrawManualTrans.Checked = drawingPanel.CurrentCommand.GetType() == typeof(CsCreateManualTrans);
                    toolDrawManualRoute.Checked = drawingPanel.CurrentCommand.GetType() == typeof(CsCreateManualRoute);
                    toolDrawJoinAuditing.Checked = drawingPanel.CurrentCommand.GetType() == typeof(CsCreateJoinAuditing);
                    toolDrawAutoRoute.Checked = drawingPanel.CurrentCommand.GetType() == typeof(CsCreateAutoRoute);
                }
                else
                {
                    toolDrawEllipse.Checked = false;
                    toolDrawRect.Checked = false;
                    toolDrawRoundRect.Checked = false;
                    toolDrawLine.Checked = false;
                    toolDrawLines.Checked = false;
                    toolDrawLabel.Checked = false;
                    toolFlowOriginate.Checked = false;
                    toolDrawEnd.Checked = false;
                    toolDrawManualTrans.Checked = false;
                    toolDrawManualRoute.Checked = false;
                    toolDrawJoinAuditing.Checked = false;
                    toolDrawAutoRoute.Checked = false;

                }
                #endregion
            }
        }

        /// <summary>
        /// Runs in two passes over _copyingEntities. The first pass gives each originate, activity,
        /// navigation and end entity a new activity ID and records old→new in entityIdHt. For
        /// navigations it also records new ID→old start and end IDs. The second pass points each
        /// navigation's start and end at the new IDs of the copied counterparts. Example: A(a1),
        /// B(b1), N(n1, start a1, end b1) become a2, b2, n2. N's maps hold n2→a1 and n2→b1, so N
        /// ends with start a2 and end b2.
        /// </summary>
        private void SetPasteEntityActivityID()
        {
            var entityIdHt = new Dictionary<string, string>();
            var entityStartIdHt = new Dictionary<string, string>();
            var entityEndIdHt = new Dictionary<string, string>();
            foreach (IEntity ie in _copyingEntities)
            {

                var entity = (CsEntity)ie;
                if (entity.CsEtityType == EntityType.ActivityOriginate || entity.CsEtityType == EntityType.Activity ||
                    entity.CsEtityType == EntityType.Navigation || entity.CsEtityType == EntityType.ActivityEnd)
                {
                    var id = ((CsFlowEntity)entity).ActivityItemInfo.ID;
                    //新建ActivityID
                    var newActivityID = Helper.CreateId();
                    // An empty ID leads to one more draw. An ID already used by an entity in the
                    // current document leads to one more draw as well.
                    if (newActivityID == null || newActivityID == "")
                    {
                        newActivityID = Helper.CreateId();
                    }
                    if (newActivityID != null && newActivityID != "" && ActivityIDisExist(newActivityID))
                    {
                        newActivityID = Helper.CreateId();
                    }
                    ((CsFlowEntity) entity).ActivityItemInfo.ID = newActivityID;
                    // The new ID is recorded in the shared Helper.UsingIdList without adding it
                    // twice.
                    if (!Helper.UsingIdList.Contains(newActivityID))
                    {
                        Helper.UsingIdList.Add(newActivityID);
                    }
                    // If two copied entities share an old ID, only the first mapping is kept.
                    if (!entityIdHt.Keys.Contains(id))
                    {
                        entityIdHt.Add(id, newActivityID);
                    }
                    
                    // The start and end maps are keyed by the new ID because the second pass reads
                    // ActivityItemInfo.ID, which by then already holds the new value.
                    if (entity.CsEtityType == EntityType.Navigation)
                    {

                        var startId = ((CsNavigation)entity).StartActivityID;
                        var endId = ((CsNavigation)entity).EndActivityID;
                        // An empty start or end ID shows a message but copying goes on. That
                        // navigation gets no map entry, so the second pass leaves its start or end
                        // unchanged.
                        if (newActivityID != null && newActivityID != "" && startId != null && startId != "")
                        {
                            if (!entityStartIdHt.Keys.Contains(newActivityID))
                            {
                                entityStartIdHt.Add(newActivityID, startId);
                            }
                        }
                        else 
                        {
                            MessageBox.Show("拷贝生成节点ID有空值。", "流程编辑器提示");
                        }
                        if (newActivityID != null && newActivityID != "" && endId != null && endId != "")
                        {
                            if (!entityEndIdHt.Keys.Contains(newActivityID))
                            {
                                entityEndIdHt.Add(newActivityID, endId);
                            }
                        }
                        else 
                        {
                            MessageBox.Show("拷贝生成节点ID有空值。", "流程编辑器提示");
                        }
                    }
                }
            }
            // This must follow the first pass completely, because a navigation can come before the
            // activities it links, and entityIdHt is only complete once every entity has been
            // renumbered.
            foreach (IEntity ie in _copyingEntities)
            {
                if (ie.CsEtityType == EntityType.Navigation)
                {
                    var refId = ((CsNavigation) ie).ActivityItemInfo.ID;
                    var oldStartId = ((CsNavigation)ie).StartActivityID;
                    var oldEndId = ((CsNavigation)ie).EndActivityID;
                    foreach (var t in entityStartIdHt)
                    {
                        if (refId == t.Key)
                        {
                            string newstartId = null;
                            // If the old start ID belongs to an activity that was not among the
                            // copied entities, no key matches and StartActivityID becomes null;
                            // the end lookup below works the same way.
                            foreach (KeyValuePair<string, string> t1 in entityIdHt)
                            {
                                if (t1.Key == oldStartId)
                                {
                                    newstartId = t1.Value;
                                }
                            }
                            ((CsNavigation) ie).StartActivityID = newstartId;
                            
                            newstartId = null;
                        }
                    }
                    foreach (var t in entityEndIdHt)
                    {
                        if (refId == t.Key)
                        {
                            string newEndId = null;
                            foreach (KeyValuePair<string, string> t1 in entityIdHt)
                            {
                                if (t1.Key == oldEndId)
                                {
                                    newEndId = t1.Value;
                                }
                            }
                            ((CsNavigation)ie).EndActivityID = newEndId;
                            
                            newEndId = null;
                        }
                    }
                }
            }
        }

       

        /// <summary>
        /// Scans the current document linearly and returns true at the first entity whose activity
        /// ID equals id. Origination entities are skipped, and every other entity is cast to
        /// CsFlowEntity.
        /// </summary>
        private bool ActivityIDisExist(string id)
        {
            foreach (IEntity ie in drawingPanel.CurrentDocument.Entities)
            {
                if (ie.CsEtityType != EntityType.Origination)
                {
                    var cid = ((CsFlowEntity)ie).ActivityItemInfo.ID;
                    if (cid == id)
                    {
                        return true;
                    }
                }
            }
            return false;
        }


        /// <summary>
        /// Clears the selection and repaints, then applies redo and repaints again, so the restored
        /// entities appear with nothing selected. Undo below follows the same order.
        /// </summary>
        private void Redo()
        {
            drawingPanel.CurrentDocument.SelectedEntities.Clear();
            drawingPanel.Invalidate();
            drawingPanel.CurrentDocument.Redo();
            drawingPanel.Invalidate();
        }

        private void Undo()
        {
            drawingPanel.CurrentDocument.SelectedEntities.Clear();
            drawingPanel.Invalidate();
            drawingPanel.CurrentDocument.Undo();
            drawingPanel.Invalidate();
        }

        /// <summary>
        /// Loads the static EntityDefaultProperty values into the dialog and writes all seven back
        /// only when the user confirms with OK; Cancel leaves the defaults untouched.
        /// </summary>
        private void ChangeDefaultProp()
        {
            DlgEntityProp dlgProp = new DlgEntityProp();
            dlgProp.Text = "设置默认绘制属性";
            dlgProp.EntityForeColor = EntityDefaultProperty.EntityForeColor;
            dlgProp.EntityPenStyle = EntityDefaultProperty.EntityPenStyle;
            dlgProp.EntityPenWidth = EntityDefaultProperty.EntityPenWidth;
            dlgProp.EntityBackColor = EntityDefaultProperty.EntityBackColor;
            dlgProp.EntityEntityFillMode = EntityDefaultProperty.EntityEntityFillMode;
            dlgProp.EntityHatchStyle = EntityDefaultProperty.EntityHatchStyle;
            dlgProp.EntityHatchForeColor = EntityDefaultProperty.EntityHatchForeColor;
            if (dlgProp.ShowDialog() == DialogResult.OK)
            {
                EntityDefaultProperty.EntityForeColor = (Color)dlgProp.EntityForeColor;
                EntityDefaultProperty.EntityPenStyle = (DashStyle)dlgProp.EntityPenStyle;
                EntityDefaultProperty.EntityPenWidth = (float)dlgProp.EntityPenWidth;
                EntityDefaultProperty.EntityBackColor = (Color)dlgProp.EntityBackColor;
                EntityDefaultProperty.EntityEntityFillMode = (EntityFillMode)dlgProp.EntityEntityFillMode;
                EntityDefaultProperty.EntityHatchStyle = (HatchStyle)dlgProp.EntityHatchStyle;
                EntityDefaultProperty.EntityHatchForeColor = (Color)dlgProp.EntityHatchForeColor;
            }
        }

        //设置流程中的业务活动表单属性
        private void SetAllActionBizFormProp()
        {
            // The whole operation is wrapped so that any exception, including a failed parse of a
            // dialog row, ends in a message box instead of propagating.
            try
            {
                DlgAllActionsProp dlgAllActionProp = new DlgAllActionsProp();

                // Only activities that already carry at least one evaluation rule are offered,
                // keyed by activity ID. A repeated ID makes Hashtable.Add throw into the catch.
                Hashtable ht = new Hashtable();
                //查询出所有的业务活动
                foreach (IEntity ie in drawingPanel.CurrentDocument.Entities)
                {
                    if (ie.CsEtityType == EntityType.Activity)
                    {
                        if (((CsFlowEntity)ie).ActivityItemInfo.ActEvalRules.Count > 0)
                        {
                            ht.Add(((CsFlowEntity)ie).ActivityItemInfo.ID, ((CsFlowEntity)ie).ActivityItemInfo.Name);
                        }
                    }
                }

                dlgAllActionProp.ActionList = ht;

                // After OK, the work happens in three steps. One pass over activities clears forms
                // and rules and collects the chosen activity's rules. A second applies the
                // dialog's form rows. A third applies the rules and the ForceEval flag.
                if (dlgAllActionProp.ShowDialog() == DialogResult.OK)
                {
                    var actEvaRuleList = new List<ActivityEvalRule>();
                    var actEvalActivityId = dlgAllActionProp.SelsetActionID;
                    foreach (IEntity ie in drawingPanel.CurrentDocument.Entities)
                    {
                        if (ie.CsEtityType == EntityType.Activity)
                        {
                            if (dlgAllActionProp.IsAllActionFormsSet)
                            {
                                ((CsFlowEntity)ie).ActivityItemInfo.ActivityXForms.Clear();
                            }

                            // The chosen activity's rules are cloned before the Clear that
                            // follows, because clearing that same list would otherwise empty the
                            // source. Without a chosen activity ID no rules are cleared and none
                            // are collected.
                            if (dlgAllActionProp.IsAllActionEvaulSet && !string.IsNullOrEmpty(actEvalActivityId))
                            {
                                if (((CsFlowEntity)ie).ActivityItemInfo.ID == actEvalActivityId)
                                {
                                    foreach (var evalRule in ((CsFlowEntity)ie).ActivityItemInfo.ActEvalRules)
                                    {
                                        var newEvalRule = evalRule.Clone();

                                        actEvaRuleList.Add(newEvalRule);
                                    }
                                }

                                ((CsFlowEntity)ie).ActivityItemInfo.ActEvalRules.Clear();
                            }
                        }
                    }

                    // Rows are applied in ORDERID order, and each row becomes a fresh
                    // ActivityXFormItem on every activity, so all activities get the same form
                    // list. For example, 3 rows and 4 activities produce 12 items.
                    if (dlgAllActionProp.IsAllActionFormsSet)
                    {
                        var dv = dlgAllActionProp.DtForm.DefaultView;

                        dv.Sort = "ORDERID";

                        foreach (DataRowView drv in dv)
                        {
                            foreach (IEntity ie in drawingPanel.CurrentDocument.Entities)
                            {
                                if (ie.CsEtityType == EntityType.Activity)
                                {
                                    var item = new ActivityXFormItem();
                                    var formtName = "";
                                    if (drv["FormTName"] != DBNull.Value)
                                        formtName = drv["FormTName"].ToString();
                                    // OID and the three permission columns are parsed from text. A
                                    // parse failure throws into the catch after forms may already
                                    // have been cleared and partly refilled.
                                    item.XFormOID = long.Parse(drv["OID"].ToString());
                                    item.XBizTBName = formtName;
                                    item.XFormName = drv["XFormName"].ToString();
                                    item.CustomTag = drv["CustomTag"].ToString();
                                    item.CanAdd = bool.Parse(drv["CanAdd"].ToString());
                                    item.CanEdit = bool.Parse(drv["CanEdit"].ToString());
                                    item.CanDelete = bool.Parse(drv["CanDelete"].ToString());
                                    item.BizDefOID = ProcessItemInfo.FlowOid;
                                    item.ActivityID = ((CsFlowEntity)ie).ActivityItemInfo.ID;
                                    if (drv["Domainnames"] != DBNull.Value)
                                        item.SetDomainNameList(drv["Domainnames"].ToString());
                                    if (drv["ORDERID"] != DBNull.Value)
                                        item.OrderID = Convert.ToInt32(drv["ORDERID"]);
                                    ((CsFlowEntity)ie).ActivityItemInfo.ActivityXForms.Add(item);

                                    // Each activity receives its own clones of the collected
                                    // rules, so no two activities share an ActivityEvalRule
                                    // instance; the evaluation block below assigns them again.
                                    if (actEvaRuleList.Count > 0)
                                    {
                                        var newEvalRules = new List<ActivityEvalRule>();
                                        foreach (var evalRule in actEvaRuleList)
                                        {
                                            var newEvalRule = evalRule.Clone();
                                            newEvalRules.Add(newEvalRule);
                                        }
                                        ((CsFlowEntity)ie).ActivityItemInfo.ActEvalRules = newEvalRules;
                                    }
                                }
                            }
                        }
                    }
                    // ForceEval is set on every activity whenever evaluation is chosen, even when
                    // no rules were collected and the existing rules were left as they were.
                    if (dlgAllActionProp.IsAllActionEvaulSet)
                    {
                        foreach (IEntity ie in drawingPanel.CurrentDocument.Entities)
                        {
                            if (ie.CsEtityType == EntityType.Activity)
                            {
                                if (actEvaRuleList.Count > 0)
                                {
                                    var newEvalRules = new List<ActivityEvalRule>();
                                    foreach (var evalRule in actEvaRuleList)
                                    {
                                        var newEvalRule = evalRule.Clone();
                                        newEvalRules.Add(newEvalRule);
                                    }
                                    ((CsFlowEntity)ie).ActivityItemInfo.ActEvalRules = newEvalRules;
                                }
                                ((CsFlowEntity)ie).ActivityItemInfo.ForceEval = dlgAllActionProp.IsAllActionEvaul;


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

        #region 为了提高性能，将保存到数据库时开始计算的机器绘图还坐标转换
        //在触发保存动作之前，计算一下所有图元的机器像素位置，避免每次刷新页面的时候都会计算，减少刷新界面显示的性能消耗
        private void CalculateEntityPixelPosition(norviNia.EProcess.CsDocument csdoc)
        {
            // A null document is ignored, so nothing is computed and nothing is thrown.
            if (csdoc == null)
            {
                return;
            }

            System.Drawing.Graphics DC = null;
            try
            {
                // The form's graphics context is used only for its device resolution. Its page
                // unit is set to millimeters, so entity coordinates are converted from millimeters
                // to pixels.
                DC = this.CreateGraphics();
                DC.PageUnit = GraphicsUnit.Millimeter;

                // 获取文档的最小外围矩形
                System.Drawing.RectangleF rect = csdoc.Entities.GetMinSurroundingRectangle();

                // 计算平移量
                float offsetX = -rect.X + 2;
                // The offset moves the drawing's bounding rectangle so that its top-left corner
                // lands 2 mm from the origin. Example: rect.X = 30 gives offsetX = -28, so an
                // entity with Left 30 ends at the pixel position of 30 mm plus that of -28 mm.
                float offsetY = -rect.Y + 2;

                var mOffsetX = PageUnitConvert.PageToPixelX(offsetX, DC);
                var mOffsetY = PageUnitConvert.PageToPixelY(offsetY, DC);
                

                foreach (IEntity entity1 in csdoc.Entities)
                {
                    
                    CsEntity entity = (CsEntity)entity1;

                    // Only activity, originate and end entities get pixel positions. Navigations
                    // and plain shapes are left as they are.
                    if (entity.CsEtityType == EntityType.Activity || entity.CsEtityType == EntityType.ActivityOriginate || entity.CsEtityType == EntityType.ActivityEnd)
                    {
                        PointF p1 = new PointF(entity.Left, entity.Top);
                        PointF p2 = new PointF(entity.Right, entity.Bottom);
                        // Both corners are converted, and the shifted results are stored on the
                        // entity and copied to its ActivityItemInfo, which is what gets saved.
                        Point p11 = PageUnitConvert.PageToPixel(p1, DC);
                        Point p12 = PageUnitConvert.PageToPixel(p2, DC);

                       ((CsFlowEntity)entity).PixelLeft = p11.X + mOffsetX;
                        ((CsFlowEntity)entity).PixelTop = p11.Y + mOffsetY;
                        ((CsFlowEntity)entity).PixelRight = p12.X + mOffsetX;
                        ((CsFlowEntity)entity).PixelBottom = p12.Y + mOffsetY;

                       ((CsFlowEntity)entity).ActivityItemInfo.PixelLeft = p11.X + mOffsetX;
                        ((CsFlowEntity)entity).ActivityItemInfo.PixelTop = p11.Y + mOffsetY;
                        ((CsFlowEntity)entity).ActivityItemInfo.PixelRight = p12.X + mOffsetX;
                        ((CsFlowEntity)entity).ActivityItemInfo.PixelBottom = p12.Y + mOffsetY;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as a new Exception carrying the original message, so the
                // calling save step is interrupted instead of saving stale positions.
                throw new Exception(string.Format("无法计算图元像素位置：{0}", ex.Message));
            }
            finally
            {
                // The graphics handle is disposed whether the calculation succeeded or failed.
                if (DC != null)
                {
                    DC.Dispose();
                    DC = null;
                }
            }
        }
        #endregion

        #region 编辑业务信息
        private void BindBussinessInfo()
        {
            try
            {
                // Business info is fetched from the server for the current user. On a null result
                // or one with no tables, the method returns before the tree is cleared, so the
                // existing nodes stay.
                DataSet ds = ProcessItemInfo.IServer.GetDepBussinessInfo(ProcessItemInfo.UserOid); //根据UserOId获取对应的业务信息

                if (ds == null || ds.Tables.Count == 0)
                {
                    return;
                }
                // The tree is cleared only after data has arrived, and is then rebuilt from the
                // first table only.
                navTreeView.Nodes.Clear();

                foreach (DataRow Dr in ds.Tables[0].Rows)
                {
                    var nodeInfo = new TreeNodeInfo();
                    TreeNode currNode = new TreeNode();
                    // Each row must supply NAME, OID, CODE, STATE and CREATOROID. A missing column
                    // or a failed parse throws into the catch, and nodes added before that row
                    // stay in the tree.
                    currNode.Text = Dr["NAME"].ToString();
                    nodeInfo.Oid = long.Parse(Dr["OID"].ToString());
                    nodeInfo.NodeType = NodeInfoType.BussinessInfo;
                    nodeInfo.IsLoadedChild = false;
                    nodeInfo.Code = Dr["CODE"].ToString();
                    nodeInfo.Name = Dr["NAME"].ToString();
                    var dsState = int.Parse(Dr["STATE"].ToString());
                    nodeInfo.CreateOID = long.Parse(Dr["CREATOROID"].ToString());
                    nodeInfo.State = dsState;
                    currNode.Tag = nodeInfo;
                    // A state of 1 gets image index 2. Every other state gets image index 8, both
                    // for normal and selected display.
                    if (dsState == 1) //进行中
                    {
                        currNode.ImageIndex = 2;
                        currNode.SelectedImageIndex = 2;
                    }
                    else 
                    {
                        currNode.ImageIndex = 8;
                        currNode.SelectedImageIndex = 8;
                    }
                    navTreeView.Nodes.Add(currNode);

                    // Each business node is passed to BindProcessDefine right after it is added,
                    // while its IsLoadedChild flag is still false.
                    BindProcessDefine(currNode);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "流程编辑器提示");
            }
        }
        #endregion
        #endregion
    }
}
