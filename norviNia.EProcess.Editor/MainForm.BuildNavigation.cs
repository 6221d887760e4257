/*
 * Validates the workflow diagram open in drawingPanel and helps the user jump to the problems it
 * finds. Each check in the 检查算法 region scans CurrentDocument.Entities and treats Navigation
 * entities as links, whose StartActivityID and EndActivityID name the activities they join. For
 * each problem a check appends a row to the shared _buildTable (ExType, ID, Name, Info), marked 错误
 * (error) or 警告 (warning). No check clears the table, so rows from successive checks accumulate.
 * Double-clicking a row in buildGrid selects the listed entities and scrolls them into view, and
 * the trailing helpers gather the navigations touching a given activity, filtered by navigation
 * type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using norviNia.EProcess.Framework;
using norviNia.EProcess.Core;
using norviNia.EProcess.Framework.Controls;
using norviNia.EProcess.Framework.Utilities;
using norviNia.EProcess.Core.Base;
using norviNia.EProcess.Core.Entities;
using norviNia.EProcess.Core.WfActivityModel;

namespace norviNia.EProcess.Editor
{
	/// <summary>
	/// MainForm 的摘要说明。
	/// </summary>
	public partial class MainForm : System.Windows.Forms.Form
	{
       

        #region 检查算法
        /// <summary>
        /// Reports dead ends in both directions. A Common or Split activity is flagged when no
        /// navigation starts at it, and a Join activity is flagged when no navigation ends at it.
        /// Each entity is checked in O(n) over all entities, so the whole pass is O(n²). Example:
        /// with Split S, navigation S→A and Common A with no outgoing link, A gets one 流程有断点 row.
        /// </summary>
        private void BuildBreakActivityItems()
        {
            // Both flags are reset for each matching entity before its scan, so these initial
            // values only matter as declarations.
            bool findNext = true;
            bool findPre = true;

            foreach (IEntity e in this.drawingPanel.CurrentDocument.Entities)
            {
                if (e.CsEtityType == EntityType.Common || e.CsEtityType == EntityType.Split)
                {
                    findNext = true;
                    ActivityItem aInfo = ((CsFlowEntity)e).ActivityItemInfo;
                    // The inner scan does not stop at the first match. Any one navigation starting
                    // here is enough to clear the flag.
                    foreach (IEntity i in this.drawingPanel.CurrentDocument.Entities)
                    {
                        if (i.CsEtityType == EntityType.Navigation && ((CsNavigation)i).StartActivityID == aInfo.ID)
                        {
                            findNext = false;
                        }
                    }
                    if (findNext)
                    {
                        DataRow dr = _buildTable.NewRow();
                        dr["ExType"] = "错误";
                        dr["ID"] = aInfo.ID;
                        dr["Name"] = aInfo.Name;
                        dr["Info"] = "流程有断点。";
                        _buildTable.Rows.Add(dr);
                    }
                }

                // Join is checked for an incoming link rather than an outgoing one, since nothing
                // is expected to leave it.
                if (e.CsEtityType == EntityType.Join)
                {
                    findPre = true;
                    ActivityItem aInfo = ((CsFlowEntity)e).ActivityItemInfo;
                    foreach (IEntity i in this.drawingPanel.CurrentDocument.Entities)
                    {
                        if (i.CsEtityType == EntityType.Navigation && ((CsNavigation)i).EndActivityID == aInfo.ID)
                        {
                            findPre = false;
                        }
                    }
                    if (findPre)
                    {
                        DataRow dr = _buildTable.NewRow();
                        dr["ExType"] = "错误";
                        dr["ID"] = aInfo.ID;
                        dr["Name"] = aInfo.Name;
                        dr["Info"] = "流程有断点。";
                        _buildTable.Rows.Add(dr);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the ID of the first Join entity in document order, or null when the diagram has
        /// none. Any later Join entities are ignored.
        /// </summary>
        private string GetEndActivityID()
        {
            foreach (IEntity e in this.drawingPanel.CurrentDocument.Entities)
            {
                if (e.CsEtityType == EntityType.Join)
                {
                    ActivityItem ai = ((CsFlowEntity)e).ActivityItemInfo;
                    return ai.ID;
                }
            }
            return null;
        }

        /// <summary>
        /// Flags every navigation whose start or end activity ID is null or empty. A navigation
        /// with either end unattached produces one row.
        /// </summary>
        private void BuildNavgation()
        {
            foreach (IEntity e in this.drawingPanel.CurrentDocument.Entities)
            {
                if (e.CsEtityType == EntityType.Navigation)
                {
                    string startId = ((CsNavigation)e).StartActivityID;
                    string endId = ((CsNavigation)e).EndActivityID;
                    // The navigation entity itself is read as a CsFlowEntity, so the reported ID
                    // and Name are the navigation's own, not those of an activity.
                    ActivityItem aInfo = ((CsFlowEntity)e).ActivityItemInfo;
                    if (startId == null || endId == null || startId == "" || endId == "")
                    {
                        DataRow dr = _buildTable.NewRow();
                        dr["ExType"] = "错误";
                        dr["ID"] = aInfo.ID;
                        dr["Name"] = aInfo.Name;
                        dr["Info"] = "导航起始节点ID或者终止节点ID有空值。";
                        _buildTable.Rows.Add(dr);

                    }
                }
            }
        }

        /// <summary>
        /// Counts incoming Forward and Custom navigations for each Common activity, ignoring Back
        /// links. Aggregation patterns (AggregationNode, ParallelAggregationNode) with fewer than
        /// two such links get an error. Any other Common activity with two or more gets only a
        /// warning asking the user to confirm.
        /// </summary>
        private void BuildNavIn()
        {
            // Collects each Navigation entity once. The Contains check keeps a repeated entity
            // reference from being counted twice below.
            IList<CsNavigation> navList = new List<CsNavigation>();
            foreach (IEntity e in this.drawingPanel.CurrentDocument.Entities)
            {
                if (e.CsEtityType == EntityType.Navigation && !navList.Contains((CsNavigation)e))
                {
                    navList.Add((CsNavigation)e);
                }
            }

            foreach (IEntity e in this.drawingPanel.CurrentDocument.Entities)
            {
                if (e.CsEtityType == EntityType.Common)
                {
                    ActivityItem ai = ((CsFlowEntity)e).ActivityItemInfo;
                    if (ai.ActivityPattern == FlowPattern.AggregationNode || ai.ActivityPattern == FlowPattern.ParallelAggregationNode)
                    {
                        // Example: a node reached by one Forward link and one Back link counts 1
                        // here. That is an error for an aggregation node and no row for an
                        // ordinary one.
                        int i = 0;
                        foreach (CsNavigation n in navList)
                        {
                            if (((CsFlowEntity)n).ActivityItemInfo.ActivityNavigation == NavigationType.Forward || ((CsFlowEntity)n).ActivityItemInfo.ActivityNavigation == NavigationType.Custom)
                            {
                                if (n.EndActivityID == ai.ID)
                                {
                                    i++;
                                }
                            }
                        }
                        if (i < 2)
                        {
                            DataRow dr = _buildTable.NewRow();
                            dr["ExType"] = "错误";
                            dr["ID"] = ai.ID;
                            dr["Name"] = ai.Name;
                            dr["Info"] = "聚合节点至少有两条入口路径。";
                            _buildTable.Rows.Add(dr);
                        }
                    }
                    else
                    {
                        int i = 0;
                        foreach (CsNavigation n in navList)
                        {
                            if (((CsFlowEntity)n).ActivityItemInfo.ActivityNavigation == NavigationType.Forward || ((CsFlowEntity)n).ActivityItemInfo.ActivityNavigation == NavigationType.Custom)
                            {
                                if (n.EndActivityID == ai.ID)
                                {
                                    i++;
                                }
                            }
                        }
                        if (i >= 2)
                        {
                            DataRow dr = _buildTable.NewRow();
                            dr["ExType"] = "警告";
                            dr["ID"] = ai.ID;
                            dr["Name"] = ai.Name;
                            dr["Info"] = "本节点非聚合节点，但有两条（或两条以上）入口路径，请您确认。";
                            _buildTable.Rows.Add(dr);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checks outgoing links of Common nodes. A Router needs at least two outgoing links of any
        /// type. Non-parallel nodes other than Router and EntityLocate are flagged when they
        /// have more than one Forward link. Parallel and
        /// ParallelAggregationNode patterns need at least two Forward links; Custom links are not
        /// counted for these.
        /// </summary>
        private void BuildBackNavgation()
        {
            // Same de-duplicated navigation list as in BuildNavIn, rebuilt here so this check can
            // run on its own.
            IList<CsNavigation> navList = new List<CsNavigation>();
            foreach (IEntity e in this.drawingPanel.CurrentDocument.Entities)
            {
                if (e.CsEtityType == EntityType.Navigation && !navList.Contains((CsNavigation)e))
                {
                    navList.Add((CsNavigation)e);
                }
            }

            foreach (IEntity e in this.drawingPanel.CurrentDocument.Entities)
            {
                if (e.CsEtityType == EntityType.Common)
                {
                    ActivityItem ai = ((CsFlowEntity)e).ActivityItemInfo;
                    // The Router check is not exclusive. A Router whose pattern is not parallel
                    // also passes through the next if, where the Router type exempts it from the
                    // single-Forward rule.
                    if (ai.ActivityTypeItem == ActivityType.Router)
                    {
                        // For Routers every outgoing navigation counts, whatever its
                        // NavigationType, including Back links.
                        int i = 0;
                        foreach (CsNavigation n in navList)
                        {
                            if (n.StartActivityID == ai.ID)
                            {
                                i++;
                            }
                        }
                        if (i < 2)
                        {
                            DataRow dr = _buildTable.NewRow();
                            dr["ExType"] = "错误";
                            dr["ID"] = ai.ID;
                            dr["Name"] = ai.Name;
                            dr["Info"] = "人工路由必须至少有两条出口路径。";
                            _buildTable.Rows.Add(dr);
                        }
                    }
                    if (ai.ActivityPattern != FlowPattern.Parallel && ai.ActivityPattern != FlowPattern.ParallelAggregationNode)
                    {
                        int i = 0;
                        foreach (CsNavigation n in navList)
                        {
                            if (n.StartActivityID == ai.ID)
                            {
                                ActivityItem na = ((CsFlowEntity)n).ActivityItemInfo;
                                if (na.ActivityNavigation == NavigationType.Forward)
                                {
                                    i++;
                                }
                            }
                        }
                        // Example: a non-parallel approval node with Forward links to A and B has
                        // i = 2, so it is reported. The same node with one Forward link and one
                        // Back link has i = 1 and passes.
                        if (ai.ActivityTypeItem != ActivityType.Router && ai.ActivityTypeItem != ActivityType.EntityLocate && i > 1)
                        {
                            DataRow dr = _buildTable.NewRow();
                            dr["ExType"] = "错误";
                            dr["ID"] = ai.ID;
                            dr["Name"] = ai.Name;
                            dr["Info"] = "串行非路由节点只能有一条前导导航线。";
                            _buildTable.Rows.Add(dr);
                        }
                    }
                    else
                    {
                        int i = 0;
                        foreach (CsNavigation n in navList)
                        {
                            if (n.StartActivityID == ai.ID)
                            {
                                ActivityItem na = ((CsFlowEntity)n).ActivityItemInfo;
                                if (na.ActivityNavigation == NavigationType.Forward)
                                {
                                    i++;
                                }
                            }
                        }
                        if (i < 2)
                        {
                            DataRow dr = _buildTable.NewRow();
                            dr["ExType"] = "错误";
                            dr["ID"] = ai.ID;
                            dr["Name"] = ai.Name;
                            dr["Info"] = "并行节点至少有两条前导导航线。";
                            _buildTable.Rows.Add(dr);
                        }

                    }
                }
            }
        }

        /// <summary>
        /// For each aggregation activity, looks at every incoming Forward or Custom navigation and
        /// resolves the activity it starts from. If that predecessor is Parallel or
        /// ParallelAggregationNode, the aggregation's JointMode must be Every. One row is added per
        /// offending navigation, so two parallel predecessors yield two identical rows.
        /// </summary>
        private void BulidJoinRuler()
        {
            foreach (IEntity e in this.drawingPanel.CurrentDocument.Entities)
            {
                // Every entity whose type is not None is cast to CsFlowEntity, so navigation
                // entities are read here as well. They only matter if their pattern is an
                // aggregation pattern.
                if (e.CsEtityType != EntityType.None)
                {
                    ActivityItem ai = ((CsFlowEntity)e).ActivityItemInfo;
                    if (ai.ActivityPattern == FlowPattern.AggregationNode || ai.ActivityPattern == FlowPattern.ParallelAggregationNode)
                    {
                        // The collection holds the navigations' own ActivityItemInfo objects, not
                        // activities, which is why each item's ID is passed on to
                        // GetNavStartActivityItem.
                        ActivityCollection anList = GetActivityEndPreNavList(ai.ID);
                        foreach (ActivityItem a in anList)
                        {
                            ActivityItem an = GetNavStartActivityItem(a.ID);
                            // A null result from GetNavStartActivityItem is skipped without any
                            // row being added.
                            if (an != null)
                            {
                                if (an.ActivityPattern == FlowPattern.Parallel || an.ActivityPattern == FlowPattern.ParallelAggregationNode)
                                {
                                    if (ai.JointMode != SynchronousJoinJointMode.Every)
                                    {
                                        DataRow dr = _buildTable.NewRow();
                                        dr["ExType"] = "错误";
                                        dr["ID"] = ai.ID;
                                        dr["Name"] = ai.Name;
                                        dr["Info"] = "当并行节点与聚合节点相邻时，聚合原则只能为[所有原则]。";
                                        _buildTable.Rows.Add(dr);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rejects ParticipantBound.Organize in two situations. The first is on any aggregation
        /// activity. The second is on any other entity whose incoming Forward or Custom navigation
        /// starts at a RecheckNode activity. In the second case one row is added per such
        /// navigation.
        /// </summary>
        private void BuildLimitBound()
        {
            foreach (IEntity e in this.drawingPanel.CurrentDocument.Entities)
            {
                if (e.CsEtityType != EntityType.None)
                {
                    ActivityItem ai = ((CsFlowEntity)e).ActivityItemInfo;
                    if (ai.ActivityPattern == FlowPattern.AggregationNode || ai.ActivityPattern == FlowPattern.ParallelAggregationNode)
                    {
                        if (ai.ParticipantBoundItem == ParticipantBound.Organize)
                        {
                            DataRow dr = _buildTable.NewRow();
                            dr["ExType"] = "错误";
                            dr["ID"] = ai.ID;
                            dr["Name"] = ai.Name;
                            dr["Info"] = "聚合环节的参与者限定范围不能为：与上一环节处理人同机构......。";
                            _buildTable.Rows.Add(dr);
                        }
                    }
                    else
                    {
                        // Every non-None entity that is not an aggregation reaches this branch,
                        // including Split, Join and navigation entities.
                        ActivityCollection anList = GetActivityEndPreNavList(ai.ID);
                        foreach (ActivityItem a in anList)
                        {
                            ActivityItem an = GetNavStartActivityItem(a.ID);
                            if (an != null)
                            {
                                if (an.ActivityTypeItem == ActivityType.RecheckNode)
                                {
                                    if (ai.ParticipantBoundItem == ParticipantBound.Organize)
                                    {
                                        DataRow dr = _buildTable.NewRow();
                                        dr["ExType"] = "错误";
                                        dr["ID"] = ai.ID;
                                        dr["Name"] = ai.Name;
                                        dr["Info"] = "上一环节为会审环节时，本环节的参与者限定范围不能为：与上一环节处理人同机构......。";
                                        _buildTable.Rows.Add(dr);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checks each navigation's LoopPathIntersectActivityIDs, looking for IDs that no longer
        /// match any Common activity. Each unmatched ID yields its own row, carrying the
        /// navigation's ID, an empty Name and the missing ID in the message.
        /// </summary>
        private void BuildLoopID()
        {
            foreach (IEntity e in this.drawingPanel.CurrentDocument.Entities)
            {
                if (e.CsEtityType == EntityType.Navigation)
                {
                    ActivityItem ai = ((CsFlowEntity)e).ActivityItemInfo;
                    // An empty list skips the scan. The Count access assumes the collection itself
                    // is not null.
                    if (ai.LoopPathIntersectActivityIDs.Count > 0)
                    {
                        foreach (string s in ai.LoopPathIntersectActivityIDs)
                        {
                            bool isFind = false;
                            foreach (IEntity i in this.drawingPanel.CurrentDocument.Entities)
                            {
                                // Only Common entities are searched, so an ID belonging to a Split
                                // or Join activity is also reported as deleted.
                                if (i.CsEtityType == EntityType.Common)
                                {
                                    ActivityItem nAi = ((CsFlowEntity)i).ActivityItemInfo;
                                    if (nAi.ID == s)
                                    {
                                        isFind = true;
                                        break;
                                    }
                                }
                            }
                            if (!isFind)
                            {
                                DataRow dr = _buildTable.NewRow();
                                dr["ExType"] = "错误";
                                dr["ID"] = ai.ID;
                                dr["Name"] = "";
                                dr["Info"] = "导航线循环交点设置存在已删除节点ID:" + s + "。";
                                _buildTable.Rows.Add(dr);
                            }
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Handles a double-click on a single selected result row. It treats the row's third cell
        /// as a comma-separated list of entity IDs, replaces the document selection with those
        /// entities, and scrolls when the box they span is not fully visible. Any exception,
        /// including one from calling ToString on a null cell value, is caught and shown in a
        /// message box titled 流程编辑器提示.
        /// </summary>
        private void buildGrid_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                if (buildGrid.SelectedRows.Count == 1)
                {
                    // Focus moves to the drawing panel first, so the selection is shown there
                    // after the grid is double-clicked.
                    drawingPanel.Focus();

                    DataGridViewRow dr = buildGrid.SelectedRows[0];
                    string ids = dr.Cells[2].Value.ToString();
                    if (ids != null && ids != "")
                    {

                        Point p1 = Point.Empty;
                        Point p2 = Point.Empty;
                        // The min fields start at float.MaxValue and the max fields at 0, so the
                        // first matched entity sets the box. Every later match can only widen it.
                        float minX = float.MaxValue;
                        float minY = float.MaxValue;
                        float maxX = 0;
                        float maxY = 0;
                        // The previous selection is dropped even when none of the IDs match, which
                        // leaves nothing selected.
                        drawingPanel.CurrentDocument.SelectedEntities.Clear();
                        // Example: "A,B" selects the first entity with ID A and the first with ID
                        // B. Then p1 is the box's top-left and p2 its bottom-right, both in
                        // pixels. An ID with no matching entity is skipped.
                        foreach (string id in ids.Split(new char[] { ',' }))
                        {
                            foreach (IEntity i in this.drawingPanel.CurrentDocument.Entities)
                            {
                                if (i.CsEtityType != EntityType.None && ((CsFlowEntity)i).ActivityItemInfo.ID == id)
                                {
                                    if (minX > i.X)
                                    {
                                        minX = i.X;
                                    }
                                    if (minY > i.Y)
                                    {
                                        minY = i.Y;
                                    }
                                    if (maxX < i.Right)
                                    {
                                        maxX = i.Right;
                                    }
                                    if (maxY < i.Bottom)
                                    {
                                        maxY = i.Bottom;
                                    }
                                    // Entity coordinates are in millimetres, so the Graphics page
                                    // unit is set to Millimeter before PageUnitConvert maps the
                                    // box corners to pixels. p1 and p2 are recomputed after each
                                    // match, so only the final values, covering all matches, are
                                    // used.
                                    Graphics g = Graphics.FromHwnd(drawingPanel.Handle);
                                    g.PageUnit = GraphicsUnit.Millimeter;
                                    drawingPanel.CurrentDocument.SelectedEntities.Add(i);
                                    p1 = PageUnitConvert.PageToPixel(new PointF(minX, minY), g);
                                    p2 = PageUnitConvert.PageToPixel(new PointF(maxX, maxY), g);
                                    // Stops at the first entity with this ID, so duplicate IDs
                                    // select only one entity.
                                    break;
                                }
                            }
                        }
                        // AutoScrollPosition reads back as negative offsets in WinForms, so
                        // Math.Abs yields the current scroll offset used to test the visible
                        // window.
                        int xx = Math.Abs(drawingPanel.AutoScrollPosition.X);
                        int yy = Math.Abs(drawingPanel.AutoScrollPosition.Y);
                        // Both corners must lie strictly inside the visible client area. A box
                        // touching an edge counts as outside and triggers a scroll.
                        if (xx < p1.X && p1.X < xx + drawingPanel.ClientSize.Width && xx < p2.X && p2.X < xx + drawingPanel.ClientSize.Width
                            && yy < p1.Y && p1.Y < yy + drawingPanel.ClientSize.Height && yy < p2.Y && p2.Y < yy + drawingPanel.ClientSize.Height)
                        {
                        }
                        else
                        {
                            // p1 stays Point.Empty when no ID matched, so no scroll happens.
                            // Scrolling puts the box's top-left corner at the top-left of the
                            // view.
                            if (p1 != Point.Empty)
                            {
                                drawingPanel.AutoScrollPosition = p1;
                            }
                        }
                        p1 = Point.Empty;
                        p2 = Point.Empty;
                    }
                    // Repaints even when the ID cell is empty, so a cleared selection is redrawn.
                    drawingPanel.Invalidate();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "流程编辑器提示");
            }
        }

        /// <summary>
        /// Returns the ID of the first Split entity in document order, or null when there is none.
        /// </summary>
        private string GetStartActivityItemID()
        {
            foreach (IEntity e in this.drawingPanel.CurrentDocument.Entities)
            {
                if (e.CsEtityType != EntityType.None)
                {
                    if (e.CsEtityType == EntityType.Split)
                    {
                        return ((CsFlowEntity)e).ActivityItemInfo.ID;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Lists the activities reached directly from the Split activity. For each navigation
        /// starting at the Split, it looks up the activity at the navigation's end through
        /// GetNavEndActivityItem, using the navigation's ID. Returns an empty collection when the
        /// diagram has no Split.
        /// </summary>
        private ActivityCollection GetFirstActivityList()
        {
            ActivityCollection acList = new ActivityCollection();
            string id = GetStartActivityItemID();
            if (id == null)
            {
                return acList;
            }
            foreach (IEntity e in this.drawingPanel.CurrentDocument.Entities)
            {
                if (e.CsEtityType == EntityType.Navigation)
                {
                    ActivityItem ai = ((CsNavigation)e).ActivityItemInfo;
                    if (((CsNavigation)e).StartActivityID == id)
                    {
                        ActivityItem ainav = GetNavEndActivityItem(ai.ID);
                        acList.Add(ainav);
                    }
                }
            }
            return acList;
        }

        /// <summary>
        /// Gathers the ActivityItemInfo of every navigation that starts or ends at the given
        /// activity ID, of any NavigationType. A navigation that both starts and ends there is
        /// added once, because the second test finds it already in the collection.
        /// </summary>
        private ActivityCollection GetActivityAllNavList(string id)
        {
            ActivityCollection l = new ActivityCollection();
            foreach (IEntity e in this.drawingPanel.CurrentDocument.Entities)
            {
                if (e.CsEtityType == EntityType.Navigation)
                {
                    if (((CsNavigation)e).StartActivityID == id)
                    {
                        if (!l.Contains(((CsNavigation)e).ActivityItemInfo))
                        {
                            l.Add(((CsNavigation)e).ActivityItemInfo);
                        }
                    }
                    if (((CsNavigation)e).EndActivityID == id)
                    {
                        if (!l.Contains(((CsNavigation)e).ActivityItemInfo))
                        {
                            l.Add(((CsNavigation)e).ActivityItemInfo);
                        }
                    }
                }
            }
            return l;
        }

        /// <summary>
        /// Gathers the navigations of any type that start at the given activity, skipping any item
        /// already collected.
        /// </summary>
        private ActivityCollection GetActivityStartNavList(string id)
        {
            ActivityCollection l = new ActivityCollection();
            foreach (IEntity e in this.drawingPanel.CurrentDocument.Entities)
            {
                if (e.CsEtityType == EntityType.Navigation)
                {
                    if (((CsNavigation)e).StartActivityID == id)
                    {
                        if (!l.Contains(((CsNavigation)e).ActivityItemInfo))
                        {
                            l.Add(((CsNavigation)e).ActivityItemInfo);
                        }
                    }
                }
            }
            return l;
        }

        /// <summary>
        /// Gathers the navigations of any type that end at the given activity, skipping any item
        /// already collected.
        /// </summary>
        private ActivityCollection GetActivityEndNavList(string id)
        {
            ActivityCollection l = new ActivityCollection();
            foreach (IEntity e in this.drawingPanel.CurrentDocument.Entities)
            {
                if (e.CsEtityType == EntityType.Navigation)
                {
                    if (((CsNavigation)e).EndActivityID == id)
                    {
                        if (!l.Contains(((CsNavigation)e).ActivityItemInfo))
                        {
                            l.Add(((CsNavigation)e).ActivityItemInfo);
                        }
                    }
                }
            }
            return l;
        }

        /// <summary>
        /// Like GetActivityStartNavList, but keeps only Forward and Custom navigations, which are
        /// the types the checks above count as real outgoing paths.
        /// </summary>
        private ActivityCollection GetActivityStartPreNavList(string id)
        {
            ActivityCollection l = new ActivityCollection();
            foreach (IEntity e in this.drawingPanel.CurrentDocument.Entities)
            {
                if (e.CsEtityType == EntityType.Navigation)
                {
                    if (((CsNavigation)e).ActivityItemInfo.ActivityNavigation == NavigationType.Forward || ((CsNavigation)e).ActivityItemInfo.ActivityNavigation == NavigationType.Custom)
                    {
                        if (((CsNavigation)e).StartActivityID == id)
                        {
                            if (!l.Contains(((CsNavigation)e).ActivityItemInfo))
                            {
                                l.Add(((CsNavigation)e).ActivityItemInfo);
                            }
                        }
                    }
                }
            }
            return l;
        }

        /// <summary>
        /// Incoming counterpart that keeps only Forward and Custom navigations. BulidJoinRuler and
        /// BuildLimitBound use it to find predecessors.
        /// </summary>
        private ActivityCollection GetActivityEndPreNavList(string id)
        {
            ActivityCollection l = new ActivityCollection();
            foreach (IEntity e in this.drawingPanel.CurrentDocument.Entities)
            {
                if (e.CsEtityType == EntityType.Navigation)
                {
                    if (((CsNavigation)e).ActivityItemInfo.ActivityNavigation == NavigationType.Forward || ((CsNavigation)e).ActivityItemInfo.ActivityNavigation == NavigationType.Custom)
                    {
                        if (((CsNavigation)e).EndActivityID == id)
                        {
                            if (!l.Contains(((CsNavigation)e).ActivityItemInfo))
                            {
                                l.Add(((CsNavigation)e).ActivityItemInfo);
                            }
                        }
                    }
                }
            }
            return l;
        }

        /// <summary>
        /// Keeps only Back and BackCustom navigations starting at the given activity, the
        /// complement of the Forward and Custom filter used by the Pre lists.
        /// </summary>
        private ActivityCollection GetActivityStartBackNavList(string id)
        {
            ActivityCollection l = new ActivityCollection();
            foreach (IEntity e in this.drawingPanel.CurrentDocument.Entities)
            {
                if (e.CsEtityType == EntityType.Navigation)
                {
                    if (((CsNavigation)e).ActivityItemInfo.ActivityNavigation == NavigationType.Back || ((CsNavigation)e).ActivityItemInfo.ActivityNavigation == NavigationType.BackCustom)
                    {
                        if (((CsNavigation)e).StartActivityID == id)
                        {
                            if (!l.Contains(((CsNavigation)e).ActivityItemInfo))
                            {
                                l.Add(((CsNavigation)e).ActivityItemInfo);
                            }
                        }
                    }
                }
            }
            return l;
        }
    }
}
