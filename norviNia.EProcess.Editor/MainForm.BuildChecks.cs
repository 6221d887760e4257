/*
 * Validates the flow document open in drawingPanel and records every rule violation as a row in
 * the shared _buildTable. Each check method walks drawingPanel.CurrentDocument.Entities on its
 * own, casts flow entities to CsFlowEntity to read their ActivityItemInfo, and calls MainForm's
 * navigation helpers to reach connected items. Every finding becomes a new row with a severity in
 * ExType (错误 error, 警告 warning, 提示 hint), the offending item's ID and Name where known, and a
 * message in Info. The methods only append rows and never clear the table, so rows accumulate
 * across calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Runtime.Remoting;
using System.Windows.Forms;
using norviNia.EProcess.Common;
using norviNia.EProcess.Core;
using norviNia.EProcess.Core.Base;
using norviNia.EProcess.Core.Entities;
using norviNia.EProcess.Core.WfActivityModel;
using norviNia.EProcess.Framework;
using norviNia.EProcess.Framework.Controls;
using norviNia.EProcess.ServerMeta;
using System.Diagnostics;
using System.Management;

namespace norviNia.EProcess.Editor
{
    public partial class MainForm : Form
    {
        #region CheckMethod

        /// <summary>
        /// 检查过程的规则：过程至少包含两个环节；过程必须包含但只能包含一个始点和一个终点。
        /// </summary>
        private void CheckActivityIsExist()
        {
            // Only Activity entities count toward the minimum of two, so Begin, End and navigation
            // entities do not help. Example: one Begin, one Activity and one End give
            // activityCount 1 and one error row.
            int activityCount = 0;
            foreach (IEntity entity in drawingPanel.CurrentDocument.Entities)
            {
                if (entity.CsEtityType == EntityType.Activity)
                {
                    activityCount++;
                }
            }

            if (activityCount < 2)
            {
                // This row sets no id or Name, so they keep the columns' default values. Column
                // names are written in mixed case here and below (Info/info, ID/id). DataTable
                // resolves a name without regard to case unless two columns differ only by case.
                DataRow dtRow = _buildTable.NewRow();
                dtRow["ExType"] = "错误";
                dtRow["Info"] = "过程至少有两个环节。";
                _buildTable.Rows.Add(dtRow);
            }

            // A second pass counts Begin and End nodes. Both tests require exactly one, so zero
            // nodes and two or more nodes are both errors.
            int startCount = 0;
            int endCount = 0;
            foreach (IEntity entity in drawingPanel.CurrentDocument.Entities)
            {
                if (entity.CsEtityType == EntityType.Begin)
                {
                    startCount++;
                }
                if (entity.CsEtityType == EntityType.End)
                {
                    endCount++;
                }
            }
            // Example: two Begin nodes and no End node give startCount 2 and endCount 0, adding
            // two separate rows. One call can add up to three rows in all.
            if (startCount != 1)
            {
                DataRow dtRow = _buildTable.NewRow();
                dtRow["ExType"] = "错误";
                dtRow["id"] = DBNull.Value;
                dtRow["Name"] = DBNull.Value;
                dtRow["info"] = "必须有流程开始节点，并且只能有一个。";
                _buildTable.Rows.Add(dtRow);
            }
            if (endCount != 1)
            {
                DataRow dtRow = _buildTable.NewRow();
                dtRow["ExType"] = "错误";
                dtRow["id"] = DBNull.Value;
                dtRow["Name"] = DBNull.Value;
                dtRow["info"] = "必须有流程终止节点，并且只能有一个。";
                _buildTable.Rows.Add(dtRow);
            }
        }

        /// <summary>
        /// 检查所有环节节点的ID必须有值并且必须唯一，不允许为空、null的情况发生。
        /// </summary>
        private void CheckActivityID()
        {
            // selfCount is the number of entities whose ID equals the current outer entity's ID,
            // counting the outer entity itself. It is reset after each outer pass, and the
            // comparison is quadratic in the entity count.
            int selfCount = 0;
            foreach (IEntity activityEntity in drawingPanel.CurrentDocument.Entities)
            {
                // Entities whose type equals the enum's default value are skipped before the cast.
                // Every other entity, navigation lines included, is cast to CsFlowEntity, and the
                // cast throws if the entity is not one.
                if (activityEntity.CsEtityType == default(EntityType))
                {
                    continue;
                }
                string selfID = ((CsFlowEntity)activityEntity).ActivityItemInfo.ID;
                // A null ID adds one row and ends the whole check, so duplicates later in the list
                // are not reported in this call. An empty string is not caught here and is
                // compared like any other ID.
                if (selfID == null)
                {
                    DataRow dtRow = _buildTable.NewRow();
                    dtRow["ExType"] = "错误";
                    dtRow["id"] = DBNull.Value;
                    dtRow["Name"] = DBNull.Value;
                    dtRow["info"] = "节点ID有空值。";
                    _buildTable.Rows.Add(dtRow);
                    return;
                }

                // The inner pass includes the outer entity itself, so a unique ID ends with
                // selfCount exactly 1.
                foreach (IEntity activityEntity2 in drawingPanel.CurrentDocument.Entities)
                {
                    if (activityEntity2.CsEtityType == default(EntityType))
                    {
                        continue;
                    }
                    string id = ((CsFlowEntity)activityEntity2).ActivityItemInfo.ID;
                    if (id == null)
                    {
                        DataRow dtRow = _buildTable.NewRow();
                        dtRow["ExType"] = "错误";
                        dtRow["id"] = DBNull.Value;
                        dtRow["Name"] = DBNull.Value;
                        dtRow["info"] = "节点ID有空值。";
                        _buildTable.Rows.Add(dtRow);
                        return;
                    }
                    if (selfID == id)
                    {
                        selfCount++;
                    }
                }
                // Example: IDs A, B, A give selfCount 2 on the first A. One row naming A is added
                // and the method returns, so at most one duplicate is reported per call.
                if (selfCount > 1)
                {
                    DataRow dtRow = _buildTable.NewRow();
                    dtRow["ExType"] = "错误";
                    dtRow["id"] = selfID;
                    dtRow["Name"] = DBNull.Value;
                    dtRow["info"] = "ID有重复值。";
                    _buildTable.Rows.Add(dtRow);
                    return;
                }

                selfCount = 0;
            }
        }

        /// <summary>
        /// 检查所有环节节点的名称必须有值。
        /// </summary>
        private void CheckActivityName()
        {
            foreach (IEntity activityEntity in drawingPanel.CurrentDocument.Entities)
            {
                // Only Activity entities are checked, so Begin, End and navigation entities may
                // have empty names.
                if (activityEntity.CsEtityType != EntityType.Activity)
                {
                    continue;
                }
                string name = ((CsFlowEntity)activityEntity).ActivityItemInfo.Name;
                // Null and empty names are both errors, but a name made only of spaces passes. The
                // row carries the ID so the unnamed node can still be found.
                if (name == null || name == "")
                {
                    DataRow dtRow = _buildTable.NewRow();
                    dtRow["ExType"] = "错误";
                    dtRow["id"] = ((CsFlowEntity)activityEntity).ActivityItemInfo.ID;
                    dtRow["Name"] = DBNull.Value;
                    dtRow["info"] = "节点名称为空。";
                    _buildTable.Rows.Add(dtRow);
                }

                // This check is independent of the name check. Every XForm entry with CanAdd
                // raises a warning when the process definition lists no input tables. Nothing else
                // about the entry is tested, so an activity with three such entries adds three
                // identical warning rows.
                foreach (ActivityXFormItem inputItem in ((CsFlowEntity)activityEntity).ActivityItemInfo.ActivityXForms)
                {
                    // CurrentDocument is cast to CsFlowDocument here, which throws if the document
                    // is of another type.
                    if (inputItem.CanAdd && ((CsFlowDocument)drawingPanel.CurrentDocument).ProcessDefinitionInfo.InputTables.Count == 0)
                    {
                        DataRow dtRow = _buildTable.NewRow();
                        dtRow["ExType"] = "警告";
                        dtRow["ID"] = ((CsFlowEntity)activityEntity).ActivityItemInfo.ID;
                        dtRow["Name"] = ((CsFlowEntity)activityEntity).ActivityItemInfo.Name;
                        dtRow["Info"] = "环节允许业务数据表录入数据，但流程相关业务数据表为空。";
                        _buildTable.Rows.Add(dtRow);
                    }
                }
            }
        }

        /// <summary>
        /// 检查导航节点取消节点集合中所包含的节点id，在节点中都已存在。
        /// </summary>
        private void CheckCancelList()
        {
            // Collects the distinct IDs of Activity entities only. Begin and End IDs are not in
            // isList, so a cancel list naming them is reported.
            IList<string> isList = new List<string>();
            foreach (IEntity activityEntity in drawingPanel.CurrentDocument.Entities)
            {
                if (activityEntity.CsEtityType != EntityType.Activity) continue;
                string id = ((CsFlowEntity)activityEntity).ActivityItemInfo.ID;
                if (!isList.Contains(id))
                {
                    isList.Add(id);
                }
            }
            foreach (IEntity navEntity in drawingPanel.CurrentDocument.Entities)
            {
                if (navEntity.CsEtityType != EntityType.Navigation) continue;
                // The navigation's item info is reached through a double cast, first to
                // CsNavigation and then to CsFlowEntity. CancelItemList is read directly, so it
                // must not be null.
                IList<string> cancelList = ((CsFlowEntity)(CsNavigation)navEntity).ActivityItemInfo.CancelItemList;
                if (cancelList.Count > 0)
                {
                    foreach (string id in cancelList)
                    {
                        // Each unknown ID adds its own row, tagged with the navigation's ID and
                        // the fixed name 导航线 (navigation line). A list with two unknown IDs
                        // therefore gives two rows.
                        if (!isList.Contains(id))
                        {
                            DataRow dtRow = _buildTable.NewRow();
                            dtRow["ExType"] = "错误";
                            dtRow["id"] = ((CsFlowEntity)(CsNavigation)navEntity).ActivityItemInfo.ID;
                            dtRow["Name"] = "导航线";
                            dtRow["info"] = "取消节点集合中存在不存在的节点ID。";
                            _buildTable.Rows.Add(dtRow);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 检查会审相关的规则：会审必须有且只有一条入口路径、必须有且只有一条出口路径、最多只可以有一条退回路径，如果会审节点退回属性为真，则该路径可以为空。
        /// </summary>
        private void BuildAuditActivity()
        {

            // Two separate rules are chosen by ActivityTypeItem: Normal items with a joining
            // pattern, and Joint items, whose paths are counted through the navigation helpers.
            foreach (IEntity activityEntity in drawingPanel.CurrentDocument.Entities)
            {
                if (activityEntity.CsEtityType == default(EntityType))
                {
                    continue;
                }
                ActivityItem item = ((CsFlowEntity)activityEntity).ActivityItemInfo;
                if (item.ActivityTypeItem == ActivityType.Normal)
                {
                    if (item.ActivityPattern == FlowPattern.Join || item.ActivityPattern == FlowPattern.JoinParallel)
                    {
                        // For a Normal item in the Join or JoinParallel pattern,
                        // GetActivityStartPreNavList may return at most one entry, and zero is
                        // accepted. Example: two entries give Count 2 and one error row.
                        ActivityCollection preList = GetActivityStartPreNavList(item.ID);
                        if (preList.Count > 1)
                        {
                            DataRow dtRow = _buildTable.NewRow();
                            dtRow["ExType"] = "错误";
                            dtRow["ID"] = item.ID;
                            dtRow["Name"] = item.Name;
                            dtRow["Info"] = "非并行人工处理只允许一条前导路径。";
                            _buildTable.Rows.Add(dtRow);
                        }
                    }
                }
                if (item.ActivityTypeItem == ActivityType.Joint)
                {
                    // All three lists are fetched up front for the same ID. endList must hold
                    // exactly one entry, startList exactly one, and backList zero or one.
                    ActivityCollection endList = GetActivityEndPreNavList(item.ID);
                    ActivityCollection startList = GetActivityStartPreNavList(item.ID);
                    ActivityCollection backList = GetActivityStartBackNavList(item.ID);
                    if (endList.Count != 1)
                    {
                        DataRow dtRow = _buildTable.NewRow();
                        dtRow["ExType"] = "错误";
                        dtRow["ID"] = item.ID;
                        dtRow["Name"] = item.Name;
                        dtRow["Info"] = "会审必须且只能有一条入口路径。";
                        _buildTable.Rows.Add(dtRow);
                    }
                    // How the back-path count is handled: 0 passes silently. Exactly 1 adds only a
                    // hint, and only when CanNotBack is true, because such a path can never be
                    // taken. 2 or more is an error whatever CanNotBack holds.
                    if (backList.Count != 0)
                    {
                        if (backList.Count == 1)
                        {
                            if (item.CanNotBack == true)
                            {
                                DataRow dtRow = _buildTable.NewRow();
                                dtRow["ExType"] = "提示";
                                dtRow["ID"] = item.ID;
                                dtRow["Name"] = item.Name;
                                dtRow["Info"] = "当会审环节禁止退回时,退回路径没有意义。";
                                _buildTable.Rows.Add(dtRow);
                            }
                        }
                        else if (backList.Count > 1)
                        {
                            DataRow dtRow = _buildTable.NewRow();
                            dtRow["ExType"] = "错误";
                            dtRow["ID"] = item.ID;
                            dtRow["Name"] = item.Name;
                            dtRow["Info"] = "会审环节只能有一条退回路径。";
                            _buildTable.Rows.Add(dtRow);
                        }
                    }
                    // The exit count is checked last, so for one Joint item its rows appear in the
                    // order entry, back, exit.
                    if (startList.Count != 1)
                    {
                        DataRow dtRow = _buildTable.NewRow();
                        dtRow["ExType"] = "错误";
                        dtRow["ID"] = item.ID;
                        dtRow["Name"] = item.Name;
                        dtRow["Info"] = "会审必须且只能有一条出口路径。";
                        _buildTable.Rows.Add(dtRow);
                    }
                }
            }
        }

        /// <summary>
        /// 检查并行及其相关的规则：路由和会审运行模式不能为并行；并行节点的下一节点不能为自动路由节点；
        /// </summary>
        private void BulidParallelActivity()
        {
            foreach (IEntity activityEntity in drawingPanel.CurrentDocument.Entities)
            {
                if (activityEntity.CsEtityType == default(EntityType))
                {
                    continue;
                }
                ActivityItem item = ((CsFlowEntity)activityEntity).ActivityItemInfo;
                // FlowRouting, SubFlow and Joint items may not use the SplitParallel or
                // JoinAndSplitParallel pattern. A plain JoinParallel pattern does not trigger this
                // rule.
                if (item.ActivityTypeItem == ActivityType.FlowRouting || item.ActivityTypeItem == ActivityType.SubFlow || item.ActivityTypeItem == ActivityType.Joint)
                {
                    if (item.ActivityPattern == FlowPattern.SplitParallel || item.ActivityPattern == FlowPattern.JoinAndSplitParallel)
                    {
                        DataRow dtRow = _buildTable.NewRow();
                        dtRow["ExType"] = "错误";
                        dtRow["ID"] = item.ID;
                        dtRow["Name"] = item.Name;
                        dtRow["Info"] = "路由和会审运行模式不能为并行。";
                        _buildTable.Rows.Add(dtRow);
                    }
                }
                // This second rule applies to an item of any type with a parallel split pattern,
                // so a FlowRouting item can be reported by both rules. Each entry from
                // GetActivityStartPreNavList is resolved through GetNavEndActivityItem, and every
                // FlowRouting target adds a row naming the splitting item.
                if (item.ActivityPattern == FlowPattern.SplitParallel || item.ActivityPattern == FlowPattern.JoinAndSplitParallel)
                {
                    ActivityCollection startList = GetActivityStartPreNavList(item.ID);
                    foreach (ActivityItem startItem in startList)
                    {
                        ActivityItem endItem = GetNavEndActivityItem(startItem.ID);
                        // A null end item is skipped without a row.
                        if (endItem != null)
                        {
                            if (endItem.ActivityTypeItem == ActivityType.FlowRouting)
                            {
                                DataRow dtRow = _buildTable.NewRow();
                                dtRow["ExType"] = "错误";
                                dtRow["ID"] = item.ID;
                                dtRow["Name"] = item.Name;
                                dtRow["Info"] = "并行节点的下一节点不能为自动路由节点。";
                                _buildTable.Rows.Add(dtRow);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 检查回退的相关规则：人工处理不允许回退以及条件路由；不支持多回退；不能回退到自动处理和自动路由节点
        /// </summary>
        private void BuildBackActivity()
        {
            foreach (IEntity activityEntity in drawingPanel.CurrentDocument.Entities)
            {
                if (activityEntity.CsEtityType == default(EntityType))
                {
                    continue;
                }
                ActivityItem item = ((CsFlowEntity)activityEntity).ActivityItemInfo;

                // For Normal and Extend items, each entry from GetActivityStartNavList whose
                // ActivityNavigation is Queried, Unconditional or Backwards is an error. The row
                // names that navigation entry, not the activity.
                if (item.ActivityTypeItem == ActivityType.Normal || item.ActivityTypeItem == ActivityType.Extend)
                {
                    ActivityCollection startList = GetActivityStartNavList(item.ID);
                    foreach (ActivityItem startItem in startList)
                    {
                        if (startItem.ActivityNavigation == NavigationType.Queried || startItem.ActivityNavigation == NavigationType.Unconditional || startItem.ActivityNavigation == NavigationType.Backwards)
                        {
                            DataRow dtRow = _buildTable.NewRow();
                            dtRow["ExType"] = "错误";
                            dtRow["ID"] = startItem.ID;
                            dtRow["Name"] = startItem.Name;
                            dtRow["Info"] = "人工处理不允许回退以及条件路由。";
                            _buildTable.Rows.Add(dtRow);
                        }
                    }
                }
                // Back paths are checked for every item type. More than one adds a single row for
                // the item, and every back path is still checked for its target below. Example:
                // two back paths, both to routing nodes, give three rows.
                ActivityCollection backList = GetActivityStartBackNavList(item.ID);
                if (backList.Count > 1)
                {
                    DataRow dtRow = _buildTable.NewRow();
                    dtRow["ExType"] = "错误";
                    dtRow["ID"] = item.ID;
                    dtRow["Name"] = item.Name;
                    dtRow["Info"] = "不支持多回退。";
                    _buildTable.Rows.Add(dtRow);
                }
                foreach (ActivityItem item2 in backList)
                {
                    ActivityItem item3 = GetNavEndActivityItem(item2.ID);
                    if (item3 != null)
                    {
                        // The target is found with GetNavEndActivityItem, and FlowRouting and
                        // Extend targets are rejected. The row names the target item, so a target
                        // reached by several back paths appears once per path.
                        if (item3.ActivityTypeItem == ActivityType.FlowRouting || item3.ActivityTypeItem == ActivityType.Extend)
                        {
                            DataRow dtRow = _buildTable.NewRow();
                            dtRow["ExType"] = "错误";
                            dtRow["ID"] = item3.ID;
                            dtRow["Name"] = item3.Name;
                            dtRow["Info"] = "不能回退到自动处理和自动路由节点。";
                            _buildTable.Rows.Add(dtRow);
                        }
                    }
                }

            }
        }

        /// <summary>
        /// 检查第一环节的相关规则：第一环节不能是自动路由和会审类型环节；第一环节参与者类型只能为：指定岗位，在所有机构中进行选取，在指定的机构中进行选取，在指定的岗位中进行选取。
        /// </summary>
        private void BuildFirstActivity()
        {
            // GetFirstActivityList supplies the items to check. Both rules are tested
            // independently, so one item can add two rows.
            ActivityCollection item = GetFirstActivityList();
            foreach (ActivityItem activityItem in item)
            {
                if (activityItem.ActivityTypeItem == ActivityType.FlowRouting || activityItem.ActivityTypeItem == ActivityType.Joint)
                {
                    DataRow dtRow = _buildTable.NewRow();
                    dtRow["ExType"] = "错误";
                    dtRow["ID"] = activityItem.ID;
                    dtRow["Name"] = activityItem.Name;
                    dtRow["Info"] = "第一环节不能是自动路由和会审类型环节。";
                    _buildTable.Rows.Add(dtRow);
                }
                // The participant rule is an allow-list of four values: AssignPrivileges,
                // ChoseInAllDepartment, ChoseInDepartment and ChoseInPrivileges. Any other
                // ParticipantType, AssignUser and DeliverPrivilege included, is an error.
                if (activityItem.ParticipantItem != ParticipantType.AssignPrivileges && activityItem.ParticipantItem != ParticipantType.ChoseInAllDepartment && activityItem.ParticipantItem != ParticipantType.ChoseInDepartment && activityItem.ParticipantItem != ParticipantType.ChoseInPrivileges)
                {
                    DataRow dtRow = _buildTable.NewRow();
                    dtRow["ExType"] = "错误";
                    dtRow["ID"] = activityItem.ID;
                    dtRow["Name"] = activityItem.Name;
                    dtRow["Info"] = "第一环节参与者类型只能为：指定岗位，在所有机构中进行选取，在指定的机构中进行选取，在指定的岗位中进行选取。";
                    _buildTable.Rows.Add(dtRow);
                }
            }
        }

        /// <summary>
        /// 检查呈送人的相关规则：该环节参与者类型不能为[上一环节呈送人];该环节参与者类型不能为[上一环节呈送人]。
        /// </summary>
        private void BuildParticipantDeliverer()
        {
            // The start item's ID is fetched once and compared against every item reached two
            // navigation steps away from a checked item.
            string startActivityItemID = GetStartActivityItemID();
            foreach (IEntity activityEntity in drawingPanel.CurrentDocument.Entities)
            {
                if (activityEntity.CsEtityType == default(EntityType))
                {
                    continue;
                }
                ActivityItem item = ((CsFlowEntity)activityEntity).ActivityItemInfo;
                // Only items whose participant type is DeliverPrivilege are traced. For each entry
                // from GetActivityEndNavList, GetNavStartActivityItems gives the item on the other
                // side, and a null result adds an error row at once.
                if (item.ParticipantItem == ParticipantType.DeliverPrivilege)
                {
                    ActivityCollection endList = GetActivityEndNavList(item.ID);
                    foreach (ActivityItem endItem in endList)
                    {
                        ActivityItem startItem = GetNavStartActivityItems(endItem.ID);
                        if (startItem == null)
                        {
                            DataRow dtRow = _buildTable.NewRow();
                            dtRow["ExType"] = "错误";
                            dtRow["ID"] = item.ID;
                            dtRow["Name"] = item.Name;
                            dtRow["Info"] = "该环节参与者类型不能为[上一环节呈送人]。";
                            _buildTable.Rows.Add(dtRow);
                        }
                        else
                        {
                            // The same lookup is repeated one level further from the found item. A
                            // null result, or an item whose ID equals startActivityItemID, adds a
                            // row. Each failing path adds its own row, so one item can show the
                            // same message several times.
                            ActivityCollection endStartList = GetActivityEndNavList(startItem.ID);
                            foreach (ActivityItem endStartItem in endStartList)
                            {
                                ActivityItem startStartItem = GetNavStartActivityItems(endStartItem.ID);
                                if (startStartItem == null || startStartItem.ID == startActivityItemID)
                                {
                                    DataRow dtRow = _buildTable.NewRow();
                                    dtRow["ExType"] = "错误";
                                    dtRow["ID"] = item.ID;
                                    dtRow["Name"] = item.Name;
                                    dtRow["Info"] = "该环节参与者类型不能为[上一环节呈送人]。";
                                    _buildTable.Rows.Add(dtRow);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 1. 活动者参与类型为：指定处理人、指定岗位、在指定机构中选取、在指定岗位中选取时必须指定相应参与者。
        /// 2. 参与者类型为：上一环节呈送人时，本环节不能为聚合类型。
        /// 3. 下一环节参与者类型为：上一环节的呈送人时，本环节不能为聚合类型
        /// 4. 上一环节参与者类型为：上一环节呈送人时，本环节不能为会审。
        /// </summary>
        private void BuildParticipantType()
        {
            foreach (IEntity activityEntity in drawingPanel.CurrentDocument.Entities)
            {
                if (activityEntity.CsEtityType == default(EntityType))
                {
                    continue;
                }
                ActivityItem item = ((CsFlowEntity)activityEntity).ActivityItemInfo;
                // Rule 1 covers Activity entities that are not FlowRouting. Participant types
                // AssignUser, AssignPrivileges, ChoseInDepartment and ChoseInPrivileges need a
                // non-empty ParticipantList. ChoseInAllDepartment is not in this set, so it passes
                // with an empty list.
                if (activityEntity.CsEtityType == EntityType.Activity)
                {
                    if (item.ActivityTypeItem == ActivityType.FlowRouting)
                    {
                        // This continue skips the whole loop body, so rules 2 to 4 are also never
                        // applied to FlowRouting activity entities.
                        continue;
                    }
                    if (item.ParticipantItem == ParticipantType.AssignUser || item.ParticipantItem == ParticipantType.AssignPrivileges || item.ParticipantItem == ParticipantType.ChoseInDepartment || item.ParticipantItem == ParticipantType.ChoseInPrivileges)
                    {
                        if (item.ParticipantList.Count == 0)
                        {
                            DataRow dtRow = _buildTable.NewRow();
                            dtRow["ExType"] = "错误";
                            dtRow["ID"] = item.ID;
                            dtRow["Name"] = item.Name;
                            dtRow["Info"] = "活动者参与类型为：指定处理人、指定岗位、在指定机构中选取、在指定岗位中选取时必须指定相应参与者。";
                            _buildTable.Rows.Add(dtRow);
                        }
                    }
                }
                // Rules 2 to 4 only concern DeliverPrivilege. Rule 2 applies to any entity not of
                // the default type and rejects JoinParallel or JoinAndSplitParallel on the item
                // itself.
                if (item.ParticipantItem == ParticipantType.DeliverPrivilege)
                {
                    if (item.ActivityPattern == FlowPattern.JoinParallel || item.ActivityPattern == FlowPattern.JoinAndSplitParallel)
                    {
                        DataRow dtRow = _buildTable.NewRow();
                        dtRow["ExType"] = "错误";
                        dtRow["ID"] = item.ID;
                        dtRow["Name"] = item.Name;
                        dtRow["Info"] = "参与者类型为：上一环节呈送人时，本环节不能为聚合类型。";
                        _buildTable.Rows.Add(dtRow);
                    }
                    if (activityEntity.CsEtityType == EntityType.Activity)
                    {
                        // Rule 3 resolves each entry from GetActivityEndPreNavList with
                        // GetNavStartActivityItem. A joining pattern found there is reported
                        // against that neighbouring item, not against the item that holds
                        // DeliverPrivilege.
                        ActivityCollection endList = GetActivityEndPreNavList(item.ID);
                        foreach (ActivityItem endItem in endList)
                        {
                            ActivityItem startItem = GetNavStartActivityItem(endItem.ID);
                            if (startItem != null)
                            {
                                if (startItem.ActivityPattern == FlowPattern.JoinParallel || startItem.ActivityPattern == FlowPattern.JoinAndSplitParallel)
                                {
                                    DataRow dtRow = _buildTable.NewRow();
                                    dtRow["ExType"] = "错误";
                                    dtRow["ID"] = startItem.ID;
                                    dtRow["Name"] = startItem.Name;
                                    dtRow["Info"] = "下一环节参与者类型为：上一环节的呈送人时，本环节不能为聚合类型。";
                                    _buildTable.Rows.Add(dtRow);
                                }
                            }
                        }
                        // Rule 4 resolves each entry from GetActivityStartPreNavList with
                        // GetNavEndActivityItem. A Joint item found there is reported under its
                        // own ID and Name.
                        ActivityCollection startList = GetActivityStartPreNavList(item.ID);
                        foreach (ActivityItem startItem in startList)
                        {
                            ActivityItem endItem = GetNavEndActivityItem(startItem.ID);
                            if (endItem != null)
                            {
                                if (endItem.ActivityTypeItem == ActivityType.Joint)
                                {
                                    DataRow dtRow = _buildTable.NewRow();
                                    dtRow["ExType"] = "错误";
                                    dtRow["ID"] = endItem.ID;
                                    dtRow["Name"] = endItem.Name;
                                    dtRow["Info"] = "上一环节参与者类型为：上一环节呈送人时，本环节不能为会审。";
                                    _buildTable.Rows.Add(dtRow);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 检查自动处理和自动路由的相关规则：自动路由和自动处理不能为聚合节点；自动路由至少有两条前导路径；
        /// 相邻节点不能是自动路由；需要设置过滤条件；自动路由不能回退
        /// </summary>
        private void BuildAutoRouteAndAutoTransaction()
        {
            foreach (IEntity activityEntity in drawingPanel.CurrentDocument.Entities)
            {
                if (activityEntity.CsEtityType == default(EntityType))
                {
                    continue;
                }
                ActivityItem item = ((CsFlowEntity)activityEntity).ActivityItemInfo;
                // FlowRouting and Extend items share the rule against joining patterns. All later
                // rules in this block apply to FlowRouting only.
                if (item.ActivityTypeItem == ActivityType.FlowRouting || item.ActivityTypeItem == ActivityType.Extend)
                {
                    if (item.ActivityPattern == FlowPattern.JoinParallel || item.ActivityPattern == FlowPattern.JoinAndSplitParallel)
                    {
                        DataRow dtRow = _buildTable.NewRow();
                        dtRow["ExType"] = "错误";
                        dtRow["ID"] = item.ID;
                        dtRow["Name"] = item.Name;
                        dtRow["Info"] = "自动处理和自动路由不能为聚合节点。";
                        _buildTable.Rows.Add(dtRow);
                    }
                    if (item.ActivityTypeItem == ActivityType.FlowRouting)
                    {
                        // Fewer than two entries from GetActivityStartNavList is an error. Name is
                        // assigned only when it is non-null; otherwise the column keeps its
                        // default value.
                        ActivityCollection startList = GetActivityStartNavList(item.ID);
                        if (startList.Count < 2)
                        {
                            DataRow dtRow = _buildTable.NewRow();
                            dtRow["ExType"] = "错误";
                            dtRow["ID"] = item.ID;
                            if (item.Name != null)
                            {
                                dtRow["Name"] = item.Name;
                            }
                            dtRow["Info"] = "自动路由至少有两条前导路径。";
                            _buildTable.Rows.Add(dtRow);
                        }
                        // Each navigation entry is tested three ways, and each failure adds its
                        // own row: a FlowRouting target, an empty FilterList, and a Backwards or
                        // Queried navigation type. Example: one entry with no filters that leads
                        // to another FlowRouting item adds three rows, for too few paths, an
                        // adjacent routing node and missing filters.
                        foreach (ActivityItem startItem in startList)
                        {
                            ActivityItem item2 = GetNavEndActivityItem(startItem.ID);

                            if (item2 != null && item2.ActivityTypeItem == ActivityType.FlowRouting)
                            {
                                DataRow dtRow = _buildTable.NewRow();
                                dtRow["ExType"] = "错误";
                                dtRow["ID"] = item2.ID;
                                if (item2.Name != null)
                                {
                                    dtRow["Name"] = item2.Name;
                                }
                                dtRow["Info"] = "相邻节点不能是自动路由。";
                                _buildTable.Rows.Add(dtRow);
                            }
                            // FilterList is read directly, so every entry must carry a non-null
                            // list.
                            if (startItem.FilterList.Count == 0)
                            {
                                DataRow dtRow = _buildTable.NewRow();
                                dtRow["ExType"] = "错误";
                                dtRow["ID"] = startItem.ID;
                                if (startItem.Name != null)
                                {
                                    dtRow["Name"] = startItem.Name;
                                }
                                dtRow["Info"] = "没有设置过滤条件。";
                                _buildTable.Rows.Add(dtRow);
                            }
                            if (startItem.ActivityNavigation == NavigationType.Backwards || startItem.ActivityNavigation == NavigationType.Queried)
                            {
                                DataRow dtRow = _buildTable.NewRow();
                                dtRow["ExType"] = "错误";
                                dtRow["ID"] = startItem.ID;
                                if (startItem.Name != null)
                                {
                                    dtRow["Name"] = startItem.Name;
                                }
                                dtRow["Info"] = "自动路由不能回退。";
                                _buildTable.Rows.Add(dtRow);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 检查终止节点的相关规则：终止节点不能为自动路由和会审节点。
        /// </summary>
        private void CheckEndActivity()
        {
            // A null end ID stops the check without adding a row.
            string endActivityItemID = GetEndActivityID();
            if (endActivityItemID == null)
            {
                return;
            }
            // Collects, without duplicates, the StartActivityID of every navigation whose
            // EndActivityID equals the end node's ID. These are the items joined directly to the
            // end node, and these navigations are cast straight to CsNavigation.
            IList<string> startID = new List<string>();
            foreach (IEntity navEntity in drawingPanel.CurrentDocument.Entities)
            {
                if (navEntity.CsEtityType != EntityType.Navigation)
                {
                    continue;
                }
                string endID = ((CsNavigation)navEntity).EndActivityID;
                string startID1 = ((CsNavigation)navEntity).StartActivityID;
                if (endActivityItemID == endID && !startID.Contains(startID1))
                {
                    startID.Add(startID1);
                }
            }
            if (startID.Count > 0)
            {
                foreach (IEntity activityEntity in drawingPanel.CurrentDocument.Entities)
                {
                    if (activityEntity.CsEtityType == default(EntityType))
                    {
                        continue;
                    }
                    ActivityItem item = ((CsFlowEntity)activityEntity).ActivityItemInfo;
                    // The rule is applied to each item in that set, so a FlowRouting or Joint item
                    // joined to the end node adds one row for every entity carrying its ID.
                    if (startID.Contains(item.ID))
                    {
                        if (item.ActivityTypeItem == ActivityType.FlowRouting || item.ActivityTypeItem == ActivityType.Joint)
                        {
                            DataRow dtRow = _buildTable.NewRow();
                            dtRow["ExType"] = "错误";
                            dtRow["ID"] = item.ID;
                            dtRow["Name"] = item.Name;
                            dtRow["Info"] = "终止节点不能为自动路由和会审节点。";
                            _buildTable.Rows.Add(dtRow);
                        }
                    }
                }
            }
        }
    
        #endregion

    }
}
