/*
 * Checks a drawn flow of activities and navigation lines and lists every forward route from the
 * entry activity to the end. The constructor does all the work in order. InitCollection wraps each
 * activity with its exits and predecessors, and finds the entry, the end and the loop lines.
 * InitLoopPaths and InitForwardPaths walk the graph depth first into the shared _list/_levels
 * trace, which ParsePathsFromEntityList turns into paths, and JoinLoopPaths splices loop detours
 * into the main paths. Later checks cover every navigation and match parallels to joins, filling
 * warnings and tips; structural errors throw FlowException.
 */
using System;
using System.Collections.Generic;
using norviNia.EProcess.Framework;
using norviNia.EProcess.Core.Entities;

namespace norviNia.EProcess.Core.Base
{
    /// <summary>
    /// Everything is computed once, in the constructor, and afterwards the instance is only read.
    /// The properties hand out the internal lists and the dictionary themselves, so a change made
    /// by a caller also changes what GetEntityActivity, GetSubPath and GetSubForwardPaths see.
    /// </summary>
    public class FlowInspector
    {
        /// <summary>
        /// The entry activity is the single activity fed by the origination. It is moved to index 0
        /// of _entityActivities once InitCollection succeeds.
        /// </summary>
        private EntityActivity _firstEntityActivity = null;
        /// <summary>
        /// Set to the first CsEnd in the collection. Its ID is the single target of the main-path
        /// walk, and a separate EntityActivity wrapping it is appended as the last item of
        /// _entityActivities.
        /// </summary>
        private norviNia.EProcess.Core.Entities.CsEnd _endEntity = null;

        //以下防止递归异常
        private int _recursionSize = 100;
        /// <summary>
        /// _list and _levels are scratch buffers shared by both recursive walks and
        /// ParsePathsFromEntityList. They must be cleared before each walk.
        /// </summary>
        private List<EntityActivity> _list = new List<EntityActivity>();
        private List<int> _levels = new List<int>();
        /// <summary>
        /// Holds one wrapper per activity entity in drawing order, except that the entry activity
        /// is moved to index 0 and the end wrapper is added last. Every ID lookup in the class is a
        /// linear scan of this list.
        /// </summary>
        private List<EntityActivity> _entityActivities = new List<EntityActivity>();
        /// <summary>
        /// Holds a clone of each main path, each followed by the variants made by splicing loop
        /// detours into it, so this list is never shorter than _allForwardPathsWithoutLoops.
        /// </summary>
        private List<FlowPath> _allForwardPaths = new List<FlowPath>();
        //主循环路径
        private List<FlowPath> _allForwardPathsWithoutLoops = new List<FlowPath>();
        /// <summary>
        /// Holds one entry per forward navigation line that lists loop intersect activity IDs. Each
        /// entry owns a synthetic source wrapper, the loop target, its intersects and the detour
        /// paths found for it.
        /// </summary>
        private List<LoopFlowEntityInfo> _loopFlowEntityInfos = new List<LoopFlowEntityInfo>();
        /// <summary>
        /// Warnings and tips never stop construction; they are only collected for the caller, while
        /// a FlowException aborts.
        /// </summary>
        private List<FlowWarning> _warnings = new List<FlowWarning>();
        private List<FlowTip> _tips = new List<FlowTip>();

        //并行各路径idx
        private Dictionary<string, List<string>> _parallelPathIDPairs = new Dictionary<string, List<string>>();

        /// <summary>
        /// The order of the steps matters: loop detours must exist before main paths can be joined
        /// with them, and the navigation, parallel and join checks below all read the finished path
        /// lists. A FlowException from these steps or from the parallel checks escapes the
        /// constructor.
        /// </summary>
        public FlowInspector(EntityCollection entities, int recursionSize)
        {
            _recursionSize = recursionSize;
            // The recursion limit is never allowed below 10, whatever value is passed in.
            if (_recursionSize < 10)
                _recursionSize = 10;

            //验证基本信息
            this.InitCollection(entities);
            //验证循环路径
            this.InitLoopPaths();
            //验证全局路径
            this.InitForwardPaths();
            //拼接循环路径
            this.JoinLoopPaths();
            //线路放在_allForwardPaths中

            //遍历所有导航线
            List<CsNavigation> navs = new List<CsNavigation>();
            // Collects every forward navigation that leaves an ordinary activity, keeping each one
            // once, so that each can be checked against the finished paths.
            for (int i = 0; i < _entityActivities.Count; i++)
            {
                EntityActivity act = _entityActivities[i];
                // Origination and end have no forward navigations of their own worth checking, so
                // they are excluded.
                if (!(act.FlowEntity is norviNia.EProcess.Core.Entities.CsOrigination) &&
                    !(act.FlowEntity is norviNia.EProcess.Core.Entities.CsEnd))
                {
                    for (int j = 0; j < act.ForwardNavigations.Count; j++)
                    {
                        if (!navs.Contains(act.ForwardNavigations[j]))
                            navs.Add(act.ForwardNavigations[j]);
                    }
                }
            }
            //遍历所有未充当循环的导航线
            foreach (CsNavigation nav in navs)
            {
                CsFlowEntity startAct = this.GetFlowEntity(nav.StartActivityID);
                CsFlowEntity endAct = this.GetFlowEntity(nav.EndActivityID);

                // A navigation whose start or end ID matches no wrapper is skipped without a
                // warning.
                if (startAct != null && endAct != null)
                {
                    bool findIt = false;
                    // Both main paths and spliced loop variants are searched. A loop navigation
                    // passes when at least one variant was spliced for it, because splicing puts
                    // the loop target directly after the loop source.
                    for (int j = 0; j < _allForwardPaths.Count; j++)
                    {
                        FlowPath path = _allForwardPaths[j];
                        // Paths are compared as ID strings wrapped in commas, so that an ID such
                        // as "1" cannot match inside "11". For example, path "a,b,c" becomes
                        // ",a,b,c," and edge b→c is searched as ",b,c,".
                        if (path.EntityActivities.Count >= 2 &&
                            string.Format(",{0},", path.AllIDString).IndexOf(
                            string.Format(",{0},{1},", startAct.ActivityItemInfo.ID, endAct.ActivityItemInfo.ID)) >= 0)
                        {
                            findIt = true;
                            break;
                        }
                    }
                    // No path uses this edge, so the navigation is highlighted together with its
                    // two ends.
                    if (!findIt)
                    {
                        FlowWarning w = new FlowWarning(new CsFlowEntity[] { startAct, nav, endAct }, "警告：该路径可能无效(注意回退路径上不允许插有环节)(或有无效的交叉路径)。");
                        _warnings.Add(w);
                    }
                }
            }

            //聚合检查
            Dictionary<CsFlowEntity, CsFlowEntity> parAndjoins = new Dictionary<CsFlowEntity, CsFlowEntity>();
            // This runs only after all paths exist, because CheckParallelAndJoint finds branches
            // and joints through GetSubForwardPaths and GetSubPath over both path lists.
            for (int i = 0; i < _entityActivities.Count; i++)
            {
                EntityActivity act = _entityActivities[i];
                if (act.FlowEntity.ActivityItemInfo.ActivityPattern == FlowPattern.Parallel ||
                    act.FlowEntity.ActivityItemInfo.ActivityPattern == FlowPattern.SynchronousJoinParallel)
                {
                    // CheckParallelAndJoint throws on the first bad parallel, which aborts
                    // construction. Only the SetParallelPathIDPairs step below is turned into a
                    // warning.
                    this.CheckParallelAndJoint(act);
                }
                // JointFlowEntity is read right after the check, on the assumption that the check
                // sets it; nothing in this file assigns it.
                if (act.JointFlowEntity != null)
                {
                    // The dictionary is keyed by the parallel entity, so each parallel appears
                    // once among the pairs reported below.
                    parAndjoins[act.FlowEntity] = act.JointFlowEntity;
                }
            }

            // This is the reverse check. A join-pattern activity that no wrapper names through
            // JointActivityID only produces a tip, not a warning or an error.
            for (int j = 0; j < _entityActivities.Count; j++)
            {
                EntityActivity act = _entityActivities[j];
                if (act.FlowEntity.ActivityItemInfo.ActivityPattern == FlowPattern.SynchronousJoin ||
                    act.FlowEntity.ActivityItemInfo.ActivityPattern == FlowPattern.SynchronousJoinParallel)
                {
                    bool foundPair = false;
                    for (int i = 0; i < _entityActivities.Count; i++)
                    {
                        EntityActivity temp = _entityActivities[i];
                        // JointActivityID is compared by string value with the join activity's own
                        // ID.
                        if (temp.JointActivityID != null && temp.JointActivityID == act.FlowEntity.ActivityItemInfo.ID)
                        {
                            foundPair = true;
                            break;
                        }
                    }
                    if (!foundPair)
                    {
                        _tips.Add(new FlowTip(new CsFlowEntity[] { act.FlowEntity }, "该环节被设置为聚合节点，请确认。"));
                    }
                }
            }

            //输出一些基本统计情况:共找到 几 条路径，主路径 几条 
            string msg;
            // Equal counts mean no loop detour added any path, so the main-path count is not shown
            // separately.
            if (_allForwardPaths.Count == _allForwardPathsWithoutLoops.Count)
            {
                // Example: three main paths plus one spliced loop variant give 4 paths in total
                // and 3 main paths, so the else branch builds the longer message.
                msg = string.Format("共找到 {0} 条路径。", _allForwardPaths.Count);
            }
            else
            {
                msg = string.Format("共找到 {0} 条路径，其中主路径 {1} 条。", _allForwardPaths.Count, _allForwardPathsWithoutLoops.Count);
            }
            // A null entity array marks a tip about the whole flow rather than about particular
            // activities.
            _tips.Add(new FlowTip(null, msg));
            //<循环-交叉>节点对  x 个
            if (_loopFlowEntityInfos.Count > 0)
            {
                msg = string.Format("找到 {0} 个循环点。", _loopFlowEntityInfos.Count);
                _tips.Add(new FlowTip(null, msg));
                // Each loop adds its own tip, using the entities and text supplied by
                // LoopFlowEntityInfo.
                for (int i = 0; i < _loopFlowEntityInfos.Count; i++)
                {
                    LoopFlowEntityInfo loopInfo = _loopFlowEntityInfos[i];
                    _tips.Add(new FlowTip(loopInfo.TipEntities, loopInfo.TipString));
                }
            }
            //<并行--聚合>节点对  x 个
            if (parAndjoins.Count > 0)
            {
                msg = string.Format("找到 {0} 对<并行--聚合>节点。", parAndjoins.Count);
                _tips.Add(new FlowTip(null, msg));
                foreach (CsFlowEntity entity in parAndjoins.Keys)
                {
                    // Each pair is listed with both entities so that the designer can see which
                    // join closes which parallel.
                    _tips.Add(new FlowTip(new CsFlowEntity[] { entity, parAndjoins[entity] },
                        string.Format("并行[{0}]对聚合[{1}]。", entity.ActivityItemInfo.ID, parAndjoins[entity].ActivityItemInfo.ID)));
                }
            }

            // A failure while building ID pairs is reported as a warning rather than a rejection
            // of the flow.
            try
            {
                // This runs last because it reads the ParallelPaths that TryFindJoint fills during
                // the parallel checks above.
                this.SetParallelPathIDPairs();
            }
            catch (Exception ex)
            {
                FlowWarning w = new FlowWarning(null, "警告：获取各并行路径的节点集合异常：" + ex.Message);
                _warnings.Add(w);
            }
        }

        /// <summary>
        /// 通过ActID获取到响应的CsFlowEntity
        /// </summary>
        /// <param name="actID"></param>
        /// <returns></returns>
        public CsFlowEntity GetFlowEntity(string actID)
        {
            // Returns null for an unknown ID and also for a null or blank one, so callers can
            // treat all three cases alike.
            EntityActivity actInfo = this.GetEntityActivity(actID);
            if (actInfo == null)
                return null;
            return actInfo.FlowEntity;            
        }

        /// <summary>
        /// 通过ActID获取到EntityActivity
        /// </summary>
        /// <param name="actID"></param>
        /// <returns></returns>
        public EntityActivity GetEntityActivity(string actID)
        {
            // Null or blank IDs never match any activity.
            if (actID == null || actID.Trim() == "")
                return null;
            // This is a linear scan with exact, case-sensitive string comparison. The first match
            // wins, so if IDs repeat, the entry activity at index 0 is found first.
            for (int i = 0; i < _entityActivities.Count; i++)
            {
                EntityActivity act = _entityActivities[i];
                if (act.FlowEntity.ActivityItemInfo.ID == actID)
                {
                    return act;
                }
            }
            return null;
        }
        
        /// <summary>
        /// 获取正向路径的一个子路径
        /// </summary>
        /// <param name="path"></param>
        /// <param name="fromActID"></param>
        /// <param name="toActID"></param>
        /// <returns></returns>
        public FlowPath GetSubPath(FlowPath path, string fromActID, string toActID, out int index1, out int index2)
        {
            // Unknown IDs become null. The overload below reads fromAct's ID at once, so fromActID
            // must resolve; a null toAct means up to the last activity of the path.
            return GetSubPath(path, GetFlowEntity(fromActID), GetFlowEntity(toActID), out index1, out index2);
        }

        /// <summary>
        /// When toAct is null it means "up to the last activity of the path". A fromAct equal to
        /// the last activity yields null because a sub-path needs at least two activities.
        /// </summary>
        public FlowPath GetSubPath(FlowPath path, CsFlowEntity fromAct, CsFlowEntity toAct, out int index1, out int index2)
        {
            // -1 is only the starting value. Callers should rely on the indexes only when the
            // returned sub-path is not null.
            index1 = -1;
            index2 = -1;

            //from不能是终点
            FlowPath subPath = null;
            // The path must hold at least one activity; an empty path fails here with an index
            // exception.
            CsFlowEntity lastEntity = path.EntityActivities[path.EntityActivities.Count - 1].FlowEntity;
            if (fromAct.ActivityItemInfo.ID == lastEntity.ActivityItemInfo.ID)
                return null;

            if (toAct == null)
                toAct = lastEntity;
            // Example: path S,A,B,E with fromAct A and toAct null gives A,B,E, with index1 1 and
            // index2 3. This branch matches activities by ID, and the first occurrence of fromAct
            // starts the copy.
            if (toAct.ActivityItemInfo.ID == lastEntity.ActivityItemInfo.ID)//截止到终点
            {
                for (int i = 0; i < path.EntityActivities.Count; i++)
                {
                    // The index1 < 0 test fixes the start at the first occurrence. Every later
                    // activity is copied, including any repeat of fromAct.
                    if (path.EntityActivities[i].FlowEntity.ActivityItemInfo.ID == fromAct.ActivityItemInfo.ID && index1 < 0)
                        index1 = i;
                    if (index1 >= 0)
                    {
                        if (subPath == null)
                            subPath = new FlowPath();
                        subPath.EntityActivities.Add(path.EntityActivities[i]);
                    }
                }

                if (index1 >= 0)
                {
                    index2 = path.EntityActivities.Count - 1;
                    return subPath;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                // A path with loop detours can contain the same activity more than once. The loop
                // repeatedly drops the prefix before the first occurrence of fromAct until an
                // occurrence of toAct lies after it, and totalIndex keeps the indexes relative to
                // the original path.
                FlowPath fp = path.Clone();
                // This branch matches by entity object through IndexOf, whereas the branch above
                // matches by ID string.
                List<CsFlowEntity> firstList = new List<CsFlowEntity>();
                for (int i = 0; i < fp.EntityActivities.Count; i++)
                {
                    firstList.Add(fp.EntityActivities[i].FlowEntity);
                }
                int loop = 0;
                int totalIndex = 0;//正确的起始索引
                while (true)
                {
                    // This bounds the trimming. Each pass removes at least one leading activity,
                    // so a valid path ends well before this.
                    if (loop > 1000)
                        return null;

                    // Example: path S,A,B,A,C with fromAct B and toAct A gives index1 2 and index2
                    // 1. The prefix S,A is dropped and totalIndex becomes 2. On B,A,C the indexes
                    // are 0 and 1, so the result is B,A with index1 2 and index2 3.
                    index1 = firstList.IndexOf(fromAct);
                    index2 = firstList.IndexOf(toAct);

                    // Equal indexes happen when from and to are the same activity, which never
                    // forms a sub-path.
                    if (index1 < 0 || index2 < 0 || index1 == index2)
                        break;

                    if (index2 > index1)
                    {
                        subPath = new FlowPath();
                        for (int i = index1; i <= index2; i++)
                            subPath.EntityActivities.Add(fp.EntityActivities[i]);
                        break;
                    }
                    else
                    {
                        totalIndex += index1;
                        List<CsFlowEntity> rem1 = new List<CsFlowEntity>();
                        List<EntityActivity> rem2 = new List<EntityActivity>();
                        for (int i = 0; i < index1; i++)
                        {
                            rem1.Add(firstList[i]);
                            rem2.Add(fp.EntityActivities[i]);
                        }
                        // Remove deletes the first equal item. Because the removed items are taken
                        // in order from the front, this drops exactly the prefix even when the
                        // prefix holds repeats.
                        foreach (CsFlowEntity entity in rem1)
                            firstList.Remove(entity);
                        foreach (EntityActivity entityAct in rem2)
                            fp.EntityActivities.Remove(entityAct);
                        loop++;
                    }
                }
                if (subPath != null)
                {
                    // Adds back the number of dropped leading activities, so the indexes refer to
                    // the path as it was passed in.
                    index1 = index1 + totalIndex;
                    index2 = index2 + totalIndex;
                }
                return subPath;
            }            
        }

        /// <summary>
        /// 获取所有(不循环)的从起始点到终点的路径
        /// </summary>
        /// <param name="fromActID"></param>
        /// <param name="toActID"></param>
        /// <param name="withLoops">如果为true，则使用包括循环路径的路径，否则使用除开循环路径的路径</param>
        /// <returns></returns>
        public List<FlowPath> GetSubForwardPaths(string fromActID, string toActID, bool withLoops)
        {
            // Unknown IDs resolve to null, which the overload below turns into an empty list.
            CsFlowEntity fromAct = GetFlowEntity(fromActID);
            CsFlowEntity toAct = GetFlowEntity(toActID);
            return GetSubForwardPaths(fromAct, toAct, withLoops);
        }

        /// <summary>
        /// 获取所有(不循环)起始点到终点的路径
        /// </summary>
        /// <param name="fromAct"></param>
        /// <param name="toAct"></param>
        /// <param name="withLoops">如果为true，则使用包括循环路径的路径，否则使用除开循环路径的路径</param>
        /// <returns></returns>
        public List<FlowPath> GetSubForwardPaths(CsFlowEntity fromAct, CsFlowEntity toAct, bool withLoops)
        {
            List<FlowPath> subPaths = new List<FlowPath>();
            // The two ends are compared as object references. A missing end, or the same entity at
            // both ends, gives an empty list.
            if (fromAct == null || toAct == null || fromAct == toAct) //起始和终点不能相同
                return subPaths;

            List<FlowPath> allPaths;
            // With withLoops true the search covers paths that include loop detours, where an
            // activity may appear more than once.
            if (withLoops)
                allPaths = _allForwardPaths;
            else
                allPaths = _allForwardPathsWithoutLoops;

            if (allPaths.Count == 0)
                return subPaths;

            //保留起始和终点有先后之分的子路径
            List<string> pairs = new List<string>();
            for (int i = 0; i < allPaths.Count; i++)
            {
                FlowPath path = allPaths[i];

                int index1, index2;
                // GetSubPath yields at most one sub-path per full path, starting at the first
                // usable occurrence of fromAct.
                FlowPath subPath = GetSubPath(path, fromAct, toAct, out index1, out index2);
                // Duplicate sub-paths from different full paths are collapsed by their ID string.
                if (subPath != null && !pairs.Contains(string.Format(",{0},", subPath.AllIDString)))
                {
                    subPaths.Add(subPath);
                    pairs.Add(string.Format(",{0},", subPath.AllIDString));
                }
            }
            return subPaths;
        }

        /// <summary>
        /// 获取一个路径上所有环节的ID列表
        /// </summary>
        /// <param name="entityActs"></param>
        /// <returns></returns>
        public static string GetActivitiesIDString(List<EntityActivity> entityActs)
        {
            // A null list gives an empty string, the same result as an empty list.
            if (entityActs == null)
                return "";

            return GetActivitiesIDString(entityActs.ToArray());
        }

        /// <summary>
        /// 获取一个路径上所有环节的ID列表
        /// </summary>
        /// <param name="entityActArray"></param>
        /// <returns></returns>
        public static string GetActivitiesIDString(EntityActivity[] entityActArray)
        {
            if (entityActArray == null)
                return "";

            // Example: wrappers for a and b plus one padding wrapper without an entity give
            // "a,b,nvl". The trailing comma is trimmed, and an empty array yields an empty string.
            string str = "";
            for (int i = 0; i < entityActArray.Length; i++)
            {
                EntityActivity act = entityActArray[i];
                if (act.FlowEntity == null)
                    str += "nvl,";
                else
                    str += act.FlowEntity.ActivityItemInfo.ID + ",";
            }
            return str.TrimEnd(',');
        }

        #region private

        /// <summary>
        /// Builds the wrapper list and validates the structure of the flow. Any failure inside the
        /// try block empties _entityActivities and rethrows, which ends construction.
        /// </summary>
        private void InitCollection(EntityCollection entities)
        {
            _entityActivities.Clear();
            _firstEntityActivity = null;

            // This check sits before the try block, so this rejection leaves the list in its
            // just-cleared state.
            if (entities.Count == 0)
                throw new FlowException(null, "缺少图元。");
            try
            {
                for (int i = 0; i < entities.Count; i++)
                {
                    CsEntity entity = (CsEntity)entities[i];
                    // Only CsFlowEntity objects typed as activities become wrappers; navigation
                    // lines are gathered separately below. An auto-route activity must use the
                    // sequential pattern.
                    if (entity is CsFlowEntity && entity.CsEtityType == EntityType.Activity)
                    {
                        if ((entity is norviNia.EProcess.Core.Entities.CsAutoRoute) &&
                                ((CsFlowEntity)entity).ActivityItemInfo.ActivityPattern != FlowPattern.Sequential)
                            throw new FlowException(new CsFlowEntity[] {(CsFlowEntity)entity}, "自动路由只能使用串行模式。");
                        EntityActivity m = new EntityActivity();
                        m.FlowEntity = (CsFlowEntity)entity;

                        _entityActivities.Add(m);
                    }
                }
                // Fewer than two activity wrappers cannot form a path, so the flow is rejected.
                if (_entityActivities.Count < 2)
                    throw new FlowException(null, "流程至少要包含两个环节。");

                List<norviNia.EProcess.Core.Entities.CsNavigation> navigations = new List<norviNia.EProcess.Core.Entities.CsNavigation>();
                for (int i = 0; i < entities.Count; i++)
                {
                    CsEntity entity = (CsEntity)entities[i];
                    if (entity is norviNia.EProcess.Core.Entities.CsNavigation)
                        navigations.Add((norviNia.EProcess.Core.Entities.CsNavigation)entity);
                }
                // A list count is never below zero, so this throw is never reached.
                if (navigations.Count < 0)
                    throw new FlowException(null, "缺少导航线。");

                // Only the origination's ID is kept here, to recognise the navigation lines that
                // leave it.
                string firstActID = null;
                for (int i = 0; i < entities.Count; i++)
                {
                    CsEntity entity = (CsEntity)entities[i];
                    if (entity is norviNia.EProcess.Core.Entities.CsOrigination)
                        firstActID = ((norviNia.EProcess.Core.Entities.CsOrigination)entity).ActivityItemInfo.ID;
                    if (entity is norviNia.EProcess.Core.Entities.CsEnd)
                        _endEntity = (norviNia.EProcess.Core.Entities.CsEnd)entity;
                    // The search stops at the first origination and end found. If the drawing has
                    // no end, _endEntity stays null, and the end lookup below then fails with an
                    // exception that is caught and rethrown.
                    if (firstActID != null && _endEntity != null) break;
                }

                //获取进入和退出路径
                for (int i = 0; i < _entityActivities.Count; i++)
                {
                    // Each navigation leaving this activity is sorted by type. Next and filter
                    // lines become forward exits, return and filter-return lines become backward
                    // exits, and any other type is ignored. Predecessors are added from every
                    // incoming line whatever its type, so return lines also create predecessors.
                    EntityActivity act = _entityActivities[i];
                    for (int j = 0; j < navigations.Count; j++)
                    {
                        norviNia.EProcess.Core.Entities.CsNavigation nav = navigations[j];
                        if (nav.StartActivityID == act.FlowEntity.ActivityItemInfo.ID)
                        {
                            if (nav.ActivityItemInfo.ActivityNavigation == NavigationType.NextActivity
                                || nav.ActivityItemInfo.ActivityNavigation == NavigationType.NavigationFilter)
                            {
                                act.ForwardNavigations.Add(nav);
                            }
                            else if (nav.ActivityItemInfo.ActivityNavigation == NavigationType.ReturnActivity
                                || nav.ActivityItemInfo.ActivityNavigation == NavigationType.FilterReturn)
                            {
                                act.BackwardNavigations.Add(nav);
                            }
                        }
                        // Navigation lines that leave the origination are not recorded as
                        // predecessors, so the entry activity ends up with no PreFlowEntities.
                        if (nav.EndActivityID == act.FlowEntity.ActivityItemInfo.ID && nav.StartActivityID != firstActID) //除去start
                        {
                            // The predecessor is looked up among the activity entities of the full
                            // collection. An incoming line from an unknown start rejects the flow.
                            CsFlowEntity flowEntity = null;
                            for (int k = 0; k < entities.Count; k++)
                            {
                                CsEntity entity = (CsEntity)entities[k];
                                if (entity is CsFlowEntity && entity.CsEtityType == EntityType.Activity
                                    && ((CsFlowEntity)entity).ActivityItemInfo.ID == nav.StartActivityID)
                                {
                                    flowEntity = (CsFlowEntity)entity;
                                    break;
                                }
                            }
                            if (flowEntity == null)
                                throw new FlowException(new CsFlowEntity[] { nav }, "找不到导航线的起始环节。");
                            act.PreFlowEntities.Add(flowEntity);
                        }
                    }
                }

                //寻找唯一的第一个环节和最后的环节
                //计算是否有断点
                string firstActID2 = null;
                // Every activity that has a navigation into the end is marked last, so several
                // last activities are allowed.
                List<string> endActIDs = new List<string>();
                for (int i = 0; i < navigations.Count; i++)
                {
                    norviNia.EProcess.Core.Entities.CsNavigation nav = navigations[i];
                    // If several navigation lines leave the origination, the last one wins here.
                    if (nav.StartActivityID == firstActID)
                    {
                        firstActID2 = nav.EndActivityID;
                    }
                    if (nav.EndActivityID == _endEntity.ActivityItemInfo.ID)
                    {
                        endActIDs.Add(nav.StartActivityID);
                    }
                }
                for (int i = 0; i < _entityActivities.Count; i++)
                {
                    EntityActivity act = _entityActivities[i];
                    // Within this method, only wrappers whose ID equals firstActID2 are marked
                    // first. The duplicate check below therefore catches activities that share
                    // that ID.
                    if (firstActID2 != null && act.FlowEntity.ActivityItemInfo.ID == firstActID2)
                    {
                        act.IsFirstActivity = true;
                    }
                    if (endActIDs.Contains(act.FlowEntity.ActivityItemInfo.ID))
                    {
                        act.IsLastActivity = true;
                    }
                }
                EntityActivity last = null;
                for (int i = 0; i < _entityActivities.Count; i++)
                {
                    EntityActivity act = _entityActivities[i];
                    if (act.IsFirstActivity)
                    {
                        if (_firstEntityActivity != null)
                            throw new FlowException(null, "起始环节只能有一个。");
                        _firstEntityActivity = act;
                    }
                    if (act.IsLastActivity)
                    {
                        // last only records that at least one last activity exists.
                        last = act;
                    }
                }
                // This throws when either the start or the end is missing.
                if (_firstEntityActivity == null || last == null)
                    throw new FlowException(null, "找不到起始或结束环节。");

                //断点和是否找到产生路径的环节
                for (int j = 0; j < _entityActivities.Count; j++)
                {
                    EntityActivity act = _entityActivities[j];
                    // Every activity except those that feed the end needs at least one forward
                    // exit.
                    if (!act.IsLastActivity && act.ForwardNavigations.Count == 0)
                        throw new FlowException(new CsFlowEntity[] { act.FlowEntity }, "流程有断点。");

                    // Loop navigations are found here, and each one becomes a LoopFlowEntityInfo.
                    for (int k = 0; k < act.ForwardNavigations.Count; k++)
                    {
                        norviNia.EProcess.Core.Entities.CsNavigation nav = act.ForwardNavigations[k];

                        if (nav.ActivityItemInfo.LoopPathIntersectActivityIDs.Count != 0)
                        {
                            // loopIntersect is the loop target, the activity the navigation leads
                            // to. iects collects the listed intersect activities, once each.
                            CsFlowEntity loopIntersect = null;
                            List<CsFlowEntity> iects = new List<CsFlowEntity>();
                            for (int i = 0; i < entities.Count; i++)
                            {
                                CsEntity entity = (CsEntity)entities[i];
                                if (entity is CsFlowEntity && entity.CsEtityType == EntityType.Activity)
                                {
                                    if (((CsFlowEntity)entity).ActivityItemInfo.ID == nav.EndActivityID)
                                    {
                                        loopIntersect = (CsFlowEntity)entity;
                                    }
                                    if (nav.ActivityItemInfo.LoopPathIntersectActivityIDs.Contains(((CsFlowEntity)entity).ActivityItemInfo.ID) &&
                                        !iects.Contains((CsFlowEntity)entity))
                                    {
                                        iects.Add((CsFlowEntity)entity);
                                    }
                                }
                            }

                            //input:A out:B and B1,B2 B3 
                            //获取B到B1,B2 B3的路径时将找不到
                            //另，如果指定交叉点位置不对，会导致无限循环
                            if (loopIntersect == null || iects.Count == 0 || iects.Contains(act.FlowEntity) || iects.Contains(loopIntersect))
                                throw new FlowException(new CsFlowEntity[] { nav }, "错误的循环路径，并请检查导航线循环路径相关设置。");

                            // A synthetic activity holding only the loop navigation, so the detour
                            // walk follows just that edge from the source.
                            EntityActivity intAct = new EntityActivity();
                            // The wrapper shares the real source entity but none of its other
                            // exits. InitLoopPaths recognises it by reference.
                            intAct.FlowEntity = act.FlowEntity;
                            intAct.ForwardNavigations.Add(nav);
                            _loopFlowEntityInfos.Add(new LoopFlowEntityInfo(intAct, loopIntersect, iects));
                        }
                    }
                }
                //让第一个环节位于第一个
                _entityActivities.Remove(_firstEntityActivity);
                // With the entry at index 0, both walks start from it, and lookups by ID find it
                // first.
                _entityActivities.Insert(0, _firstEntityActivity);

                //设置结束结点的出度信息
                EntityActivity flowEnd = new EntityActivity();
                // The end wrapper gets no exits. Its predecessors list each activity that has a
                // forward line into the end, once per activity because of the break. Once it is in
                // the list, GetEntityActivity can resolve lines that end at the end, so the walks
                // can reach it.
                flowEnd.FlowEntity = _endEntity;
                for (int j = 0; j < _entityActivities.Count; j++)
                {
                    EntityActivity act = _entityActivities[j];
                    for (int k = 0; k < act.ForwardNavigations.Count; k++)
                    {
                        norviNia.EProcess.Core.Entities.CsNavigation nav = act.ForwardNavigations[k];
                        if (nav.EndActivityID == _endEntity.ActivityItemInfo.ID)
                        {
                            flowEnd.PreFlowEntities.Add(act.FlowEntity);
                            break;
                        }
                    }
                }
                // The wrapper is added after the scan above, so it is not scanned itself.
                _entityActivities.Add(flowEnd);
            }
            catch (Exception ex)
            {
                // On any failure the partially built list is emptied so that lookups find nothing.
                _entityActivities.Clear();
                throw ex;
            }
        }
        
        /// <summary>
        /// Runs one detour walk per loop and keeps, for each loop, the paths from the loop source
        /// through its target to an intersect. Any failure is rethrown as a FlowException with a
        /// prefixed message.
        /// </summary>
        private void InitLoopPaths()
        {
            try
            {
                for (int i = 0; i < _loopFlowEntityInfos.Count; i++)
                {
                    LoopFlowEntityInfo loopInfo = _loopFlowEntityInfos[i];
                    loopInfo.LoopPaths.Clear();
                    // The shared trace must be empty before each walk, or the parse would mix in
                    // entries from earlier loops.
                    _list.Clear();
                    _levels.Clear();
                    // Level 2 marks the first step after the start, which is what
                    // ParsePathsFromEntityList expects.
                    this.GetForwardLoopPathRecursive(loopInfo.StartEntityActivity, 2, loopInfo);
                    // Every intersect counts as an end, so each LoopPath runs source, target, and
                    // on to an intersect.
                    this.ParsePathsFromEntityList(loopInfo.StartEntityActivity,
                        loopInfo.IntersectEntities.ToArray(), loopInfo.LoopPaths); //所有endEntities对应路径

                    if (loopInfo.LoopPaths.Count == 0)
                        throw new FlowException(new CsFlowEntity[] { loopInfo.StartEntityActivity.FlowEntity, loopInfo.StartEntityActivity.ForwardNavigations[0] }, "一条路径也未取得。");
                    //exist
                    for (int j = 0; j < loopInfo.IntersectEntities.Count; j++)
                    {
                        // Each listed intersect must end at least one detour; an intersect that no
                        // detour reaches rejects the flow.
                        CsFlowEntity ending = loopInfo.IntersectEntities[j];
                        bool have = false;
                        for (int k = 0; k < loopInfo.LoopPaths.Count; k++)
                        {
                            FlowPath path = loopInfo.LoopPaths[k];
                            // A loop path is at least source, target and intersect. Anything
                            // shorter would splice nothing, since JoinLoopPaths drops the first
                            // and last activity.
                            if (path.EntityActivities.Count < 3)
                                throw new FlowException(new CsFlowEntity[] { loopInfo.StartEntityActivity.FlowEntity, 
                                    loopInfo.StartEntityActivity.ForwardNavigations[0] }, "子循环路径上环节数目小于3个。");
                            // The last activity is compared with the intersect by entity
                            // reference, not by ID.
                            if (path.EntityActivities[path.EntityActivities.Count - 1].FlowEntity == ending)
                            {
                                have = true;
                            }
                        }
                        if (!have)
                            throw new FlowException(new CsFlowEntity[] { loopInfo.StartEntityActivity.FlowEntity, 
                                loopInfo.StartEntityActivity.ForwardNavigations[0] }, "导航线设置的某个交叉环节上并没有路径可以到达。");
                    }
                }
            }
            catch (Exception ex)
            {
                // Keeps the entities and levels of the inner FlowException so the highlight
                // survives rewrapping; any other exception loses them.
                if (ex is FlowException)
                    throw new FlowException(((FlowException)ex).FlowEntitites, ((FlowException)ex).Levels, "获取子循环路径失败：" + ex.Message, ((FlowException)ex).InnerException);
                throw new FlowException(null, "获取子循环路径失败：" + ex.Message);
            }
        }

        /// <summary>
        /// Builds the main paths from the entry activity to the end, skipping loop lines. These
        /// paths start with the entry activity, not with the origination.
        /// </summary>
        private void InitForwardPaths()
        {
            try
            {
                _allForwardPathsWithoutLoops.Clear();
                _list.Clear();
                _levels.Clear();
                // Level 2 again marks the direct successors of the entry activity.
                this.GetForwardPathRecursive(_firstEntityActivity, 2);
                ParsePathsFromEntityList(_firstEntityActivity, new CsFlowEntity[] { _endEntity }, _allForwardPathsWithoutLoops);
                if (_allForwardPathsWithoutLoops.Count == 0)
                    throw new FlowException(null, "一条路径也未取得。");
            }
            catch (Exception ex)
            {
                if (ex is FlowException)
                    throw new FlowException(((FlowException)ex).FlowEntitites, ((FlowException)ex).Levels, "获取路径失败：" + ex.Message, ((FlowException)ex).InnerException);
                throw new FlowException(null, "获取路径失败：" + ex.Message);
            }
        }

        /// <summary>
        /// First checks that every intersect comes before its loop source on some main path, then
        /// rebuilds _allForwardPaths from the main paths plus the spliced variants.
        /// </summary>
        private void JoinLoopPaths()
        {
            try
            {
                #region check
                for (int i = 0; i < _loopFlowEntityInfos.Count; i++)
                {
                    LoopFlowEntityInfo loopInfo = _loopFlowEntityInfos[i];
                    for (int j = 0; j < loopInfo.IntersectEntities.Count; j++)
                    {
                        CsFlowEntity ending = loopInfo.IntersectEntities[j];
                        // Each intersect must lie before the loop source on some main path, or
                        // there is no place to splice the detour in.
                        List<FlowPath> subForwardPaths = GetSubForwardPaths(ending, loopInfo.StartEntityActivity.FlowEntity, false);
                        if (subForwardPaths.Count == 0)
                            throw new FlowException(new CsFlowEntity[] { loopInfo.StartEntityActivity.FlowEntity, 
                                loopInfo.StartEntityActivity.ForwardNavigations[0], ending }, "循环路径交叉异常。");
                    }
                }
                #endregion

                #region join
                // The list is rebuilt from scratch, so calling this again does not duplicate
                // paths.
                _allForwardPaths.Clear();
                for (int i = 0; i < _allForwardPathsWithoutLoops.Count; i++)
                {
                    // Each main path is kept as it is, and every matching detour adds one extra
                    // copy with exactly one detour spliced in.
                    FlowPath path = _allForwardPathsWithoutLoops[i];

                    //default: 
                    _allForwardPaths.Add(path.Clone());
                    //specially
                    for (int j = 0; j < _loopFlowEntityInfos.Count; j++)
                    {
                        LoopFlowEntityInfo loopInfo = _loopFlowEntityInfos[j];
                        for (int k = 0; k < loopInfo.IntersectEntities.Count; k++)
                        {
                            CsFlowEntity ending = loopInfo.IntersectEntities[k];
                            int index1, index2;
                            // This is the part of the main path from the intersect to the loop
                            // source. It is null when either is missing or they are out of order,
                            // and then no variant is made.
                            FlowPath subPath = GetSubPath(path, ending, loopInfo.StartEntityActivity.FlowEntity, out index1, out index2);
                            if (subPath != null)
                            {
                                // The intersect must come strictly before the loop source on the
                                // path.
                                if (index1 < 0 || index2 < 0 || index1 >= index2)
                                    throw new FlowException(new CsFlowEntity[] { ending }, "获取交叉环节到循环起始环节路径时发生索引异常。");

                                for (int l = 0; l < loopInfo.LoopPaths.Count; l++)
                                {
                                    FlowPath loopPath = loopInfo.LoopPaths[l];
                                    if (loopPath.EntityActivities[loopPath.EntityActivities.Count - 1].FlowEntity == ending)
                                    {
                                        // Example: main path S,I,A,L,E, loop line L to T with
                                        // intersect I, and detour L,T,I. The sub-path is I,A,L
                                        // with index2 3, newList is T,I,A,L, and inserting it
                                        // after L gives S,I,A,L,T,I,A,L,E.
                                        List<EntityActivity> newList = new List<EntityActivity>();

                                        //1-last
                                        for (int m = 1; m < loopPath.EntityActivities.Count - 1; m++)
                                        {
                                            newList.Add(loopPath.EntityActivities[m]);
                                        }

                                        //subpath
                                        for (int m = 0; m < subPath.EntityActivities.Count; m++)
                                        {
                                            newList.Add(subPath.EntityActivities[m]);
                                        }

                                        FlowPath newPath = path.Clone();
                                        // When the loop source ends the path, the detour is
                                        // appended; otherwise it is inserted right after the loop
                                        // source.
                                        if (index2 + 1 >= path.EntityActivities.Count)
                                        {
                                            newPath.EntityActivities.AddRange(newList);
                                        }
                                        else
                                        {
                                            newPath.EntityActivities.InsertRange(index2 + 1, newList);
                                        }

                                        //end
                                        _allForwardPaths.Add(newPath);
                                    }
                                }
                            }
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                if (ex is FlowException)
                    throw new FlowException(((FlowException)ex).FlowEntitites, ((FlowException)ex).Levels, "连接子循环路径失败：" + ex.Message, ((FlowException)ex).InnerException);
                throw new FlowException(null, "连接子循环路径失败：" + ex.Message);
            }
        }

        //获取相应的聚合点和路径
        private void CheckParallelAndJoint(EntityActivity parallelAct)
        {
            parallelAct.ParallelPaths.Clear();
            // A parallel activity needs at least two forward exits.
            if (parallelAct.ForwardNavigations.Count < 2)
                throw new FlowException(new CsFlowEntity[] { parallelAct.FlowEntity }, "并行环节至少要有两个出口。");

            // Branches are taken first from the main paths, running from the parallel to the end.
            List<FlowPath> subPaths = GetSubForwardPaths(parallelAct.FlowEntity, _endEntity, false);
            // With no main-path branch and some loops present, the parallel may lie on a loop
            // detour, so branches are taken from the loop paths instead. With no loops, an empty
            // result falls through to the check in the else branch and throws.
            if (subPaths.Count == 0 && _loopFlowEntityInfos.Count > 0)
            {
                //1.如果该并行点在循环路径上，则尝试所有的子循环
                //2.如果并行点不在循环路径上，则认为并行路径不符合情况
                bool found = false;
                FlowException last = null;
                for (int i = 0; i < _loopFlowEntityInfos.Count; i++)
                {
                    LoopFlowEntityInfo loopInfo = _loopFlowEntityInfos[i];
                    // Only loops with at least two detours can provide two branches for a parallel
                    // activity that sits inside a loop.
                    if (loopInfo.LoopPaths.Count >= 2)
                    {
                        for (int j = 0; j < loopInfo.LoopPaths.Count; j++)
                        {
                            FlowPath path = loopInfo.LoopPaths[j];

                            int index1, index2;
                            // A null toAct means up to the last activity of the detour, which is
                            // its intersect.
                            FlowPath subPath = GetSubPath(path, parallelAct.FlowEntity, null, out index1, out index2);
                            if (subPath != null)
                                subPaths.Add(subPath);
                        }
                        // subPaths is not cleared between loops, so branches found in an earlier
                        // loop are still present in later tries.
                        if (subPaths.Count >= 2)
                        {
                            try
                            {
                                // The first success is enough, but later loops are still tried. A
                                // later failure only keeps its exception for reporting.
                                found = TryFindJoint(parallelAct, subPaths, true);
                            }
                            catch (Exception ex)
                            {
                                // Only a FlowException is held for reporting; any other exception
                                // escapes at once.
                                if (ex is FlowException)
                                    last = (FlowException)ex;
                                else throw ex;
                            }
                        }
                    }
                }

                if (!found)
                {
                    if (last == null)
                        last = new FlowException(new CsFlowEntity[] { parallelAct.FlowEntity }, "找不到聚合节点(已搜索循环路径)。");
                    throw last;
                }
            }
            else
            {
                if (subPaths.Count < 2)
                    throw new FlowException(new CsFlowEntity[] { parallelAct.FlowEntity }, "找不到聚合节点：找不到并行路径或并行路径小于2条。");

                // Outside loops the return value is not needed, because TryFindJoint either
                // succeeds or throws.
                this.TryFindJoint(parallelAct, subPaths, false);
            }
        }

        /// <summary>
        /// Trims each branch so it starts after the fork and drops branches that split again at an
        /// inner route. It then finds the joint by aligning the branch ends and checks that the
        /// joint has a join pattern and is not the end. Finally it fills parallelAct.ParallelPaths,
        /// returning true or throwing.
        /// </summary>
        private bool TryFindJoint(EntityActivity parallelAct, List<FlowPath> subPaths, bool tryInLoops)
        {
            //parallelAct is not empty
            //分割子路径使得第一个环节是并行环节的下一个环节
            List<FlowPath> handlePaths = new List<FlowPath>();
            foreach (FlowPath subPath in subPaths)
            {
                // An empty branch cannot be trimmed and is rejected; tryInLoops only changes the
                // message text.
                if (subPath.EntityActivities.Count == 0)
                    throw new FlowException(new CsFlowEntity[] { parallelAct.FlowEntity }, "找不到聚合节点" + (tryInLoops ? "(已搜索循环路径)" : "") + "：路径为空。");

                FlowPath path = subPath.Clone();
                // Each branch drops the parallel activity itself, so index 0 is the first activity
                // after the fork.
                path.EntityActivities.RemoveAt(0);
                if (path.EntityActivities.Count == 0)
                    throw new FlowException(new CsFlowEntity[] { parallelAct.FlowEntity }, "找不到聚合节点" + (tryInLoops ? "(已搜索循环路径)" : "") + "：子路径为空。");
                handlePaths.Add(path);
            }
            #region 由于子路径导致的无限循环
            //这里遇到一条路径时分、合并，由于判断不严谨，会导致这里的路径仍在寻找，导致异常
            //注意：同一个id只能对应一个并行，这个必须注意
            Dictionary<string, string> innerPars = new Dictionary<string, string>();
            // Auto-route and manual-route activities with more than one exit split a branch again.
            // The first time such an ID is seen, the target of its first exit is recorded as the
            // one continuation to keep.
            foreach (FlowPath subPath in handlePaths)
            {
                // The last activity is skipped because it has no next activity to compare.
                for (int i = 0; i < subPath.EntityActivities.Count - 1; i++)
                {
                    if (subPath.EntityActivities[i].FlowEntity.ActivityItemInfo.ActivityTypeItem == ActivityType.AutoRoute ||
                        subPath.EntityActivities[i].FlowEntity.ActivityItemInfo.ActivityTypeItem == ActivityType.ManualRoute)
                    {
                        if (subPath.EntityActivities[i].ForwardNavigations.Count > 1)
                        {
                            if (!innerPars.ContainsKey(subPath.EntityActivities[i].FlowEntity.ActivityItemInfo.ID))
                            {
                                innerPars.Add(subPath.EntityActivities[i].FlowEntity.ActivityItemInfo.ID,
                                    subPath.EntityActivities[i].ForwardNavigations[0].EndActivityID);
                            }
                        }
                    }
                }
            }
            if (innerPars.Count > 0)
            {
                List<FlowPath> removes = new List<FlowPath>();
                // Example: route R has exits to X first and Y second. A branch containing R,Y is
                // removed and a branch containing R,X is kept, so the inner split is counted once.
                foreach (FlowPath subPath in handlePaths)
                {
                    for (int i = 0; i < subPath.EntityActivities.Count - 1; i++)
                    {
                        if (innerPars.ContainsKey(subPath.EntityActivities[i].FlowEntity.ActivityItemInfo.ID))
                        {
                            string nextID = subPath.EntityActivities[i + 1].FlowEntity.ActivityItemInfo.ID;
                            if (nextID != innerPars[subPath.EntityActivities[i].FlowEntity.ActivityItemInfo.ID])
                            {
                                removes.Add(subPath);
                                break;
                            }
                        }
                    }
                }
                foreach (FlowPath path in removes)
                {
                    handlePaths.Remove(path);
                }
            }            
            #endregion
            //now find katOrJoinAct，寻找从各个环节的最后一个环节开始，聚合点处于离并行点最近的聚合位置
            EntityActivity joint = this.TryGetJoint(handlePaths);
            if (joint == null)
            {
                if(tryInLoops)
                    throw new FlowException(new CsFlowEntity[] { parallelAct.FlowEntity }, "找不到聚合节点。若并行在循环路径上，请检查交叉点设置。");
                else
                    throw new FlowException(new CsFlowEntity[] { parallelAct.FlowEntity }, "找不到聚合节点。");
            }

            // The end entity cannot serve as the joint, and the joint must have the join or
            // join-parallel pattern.
            if (joint.FlowEntity is norviNia.EProcess.Core.Entities.CsEnd)
                throw new FlowException(new CsFlowEntity[] { parallelAct.FlowEntity, joint.FlowEntity }, "不能直接聚合到流程结束节点上。");
            if (joint.FlowEntity.ActivityItemInfo.ActivityPattern != FlowPattern.SynchronousJoin &&
                joint.FlowEntity.ActivityItemInfo.ActivityPattern != FlowPattern.SynchronousJoinParallel)
                throw new FlowException(new CsFlowEntity[] { parallelAct.FlowEntity, joint.FlowEntity }, "找到聚合环节，但该环节运转模式没有设置为“聚合”，或路径错误。");

            //fill all katActs
            List<string> idPairs = new List<string>(); //去除相同的，去前后而有区别
            // Parallel segments are taken from paths that include loop detours, and duplicates are
            // removed by their ID string.
            foreach (FlowPath path in _allForwardPaths)
            {
                int index1, index2;
                // Segments from the parallel to the joint are taken from every full path,
                // including loop variants. Segments with fewer than two activities are ignored.
                FlowPath subPath = GetSubPath(path, parallelAct.FlowEntity, joint.FlowEntity, out index1, out index2);
                if (subPath != null && subPath.EntityActivities.Count >= 2 && !idPairs.Contains(string.Format(",{0},", subPath.AllIDString)))
                {
                    parallelAct.ParallelPaths.Add(subPath);
                    idPairs.Add(string.Format(",{0},", subPath.AllIDString));
                }
            }
            // Fewer than two distinct segments means the parallel has no real branches, so it is
            // rejected.
            if (parallelAct.ParallelPaths.Count < 2)
                throw new FlowException(new CsFlowEntity[] { parallelAct.FlowEntity, joint.FlowEntity }, "找到聚合环节" + (tryInLoops ? "(已搜索循环路径)" : "") + "，但取到的并行段路径小于2条。");
            return true;
        }

        /// <summary>
        /// Pads shorter paths at the front with entity-less wrappers so all of them end in the same
        /// column. It then returns the first column, left to right, where every path has the same
        /// ID. Example: A,J,K,E and B,C,J,K,E become _,A,J,K,E and B,C,J,K,E; columns 0 and 1 fail,
        /// and column 2 yields J.
        /// </summary>
        private EntityActivity TryGetJoint(List<FlowPath> paths)
        {
            //Step1 make all katActs to the same count using default _pathNode by inserting
            int maxCount = 0;
            for (int i = 0; i < paths.Count; i++)
            {
                if (maxCount < paths[i].EntityActivities.Count)
                    maxCount = paths[i].EntityActivities.Count;
            }
            for (int i = 0; i < paths.Count; i++)
            {
                int count = paths[i].EntityActivities.Count;
                if (count < maxCount)
                {
                    // The padding is inserted into the lists that were passed in, so this call
                    // changes them.
                    for (int j = 0; j < maxCount - count; j++)
                        paths[i].EntityActivities.Insert(0, new EntityActivity());
                }
            }

            //Step2 Find joint index. see katOrJoinNo is -1 ?
            int indexJoin = -1;
            // An empty list of paths gives maxCount 0 and returns null. With a single path, its
            // first real activity is returned.
            for (int i = 0; i < maxCount; i++)
            {
                // A column is checked only when the first path is non-empty there. A padded slot
                // in any other path rules the column out.
                if (paths[0].EntityActivities[i].FlowEntity != null)
                {
                    string actID = paths[0].EntityActivities[i].FlowEntity.ActivityItemInfo.ID; ;
                    for (int j = 1; j < paths.Count; j++)
                    {
                        if (paths[j].EntityActivities[i].FlowEntity == null)
                        {
                            actID = null;
                            break;
                        }
                        if (paths[j].EntityActivities[i].FlowEntity.ActivityItemInfo.ID != actID)
                        {
                            actID = null;
                            break;
                        }
                    }
                    if (actID != null)
                    {
                        indexJoin = i;
                        break;
                    }
                }
            }

            if (indexJoin >= 0 && indexJoin < maxCount)
            {
                // Returns the wrapper from the first path, which has an entity because its column
                // was checked.
                return paths[0].EntityActivities[indexJoin];
            }
            return null;
        }

        /// <summary>
        /// Builds _parallelPathIDPairs from each parallel that has both ParallelPaths and a
        /// JointFlowEntity; other parallels are skipped. The constructor calls this last and turns
        /// any exception into a warning.
        /// </summary>
        private void SetParallelPathIDPairs()
        {
            _parallelPathIDPairs.Clear();

            for (int i = 0; i < _entityActivities.Count; i++)
            {
                EntityActivity entityAct = _entityActivities[i];
                if (entityAct.FlowEntity.ActivityItemInfo.ActivityPattern == FlowPattern.Parallel ||
                        entityAct.FlowEntity.ActivityItemInfo.ActivityPattern == FlowPattern.SynchronousJoinParallel)
                {
                    if (entityAct.ParallelPaths.Count > 0 && entityAct.JointFlowEntity != null)
                    {
                        // Example: parallel P with segments P,A,B,J and P,C,J and P,J gives the
                        // entries "A,B,J", "C,J" and "J".
                        Dictionary<string, List<string>> eachPairs = new Dictionary<string, List<string>>();
                        string lastID = entityAct.FlowEntity.ActivityItemInfo.ID;
                        for (int x = 0; x < entityAct.ParallelPaths.Count; x++)
                        {
                            FlowPath path = entityAct.ParallelPaths[x];
                            // The IDs are grouped by the first activity after the fork, so each
                            // branch lists its own activities once, in order.
                            string nextID = path.EntityActivities[1].FlowEntity.ActivityItemInfo.ID;
                            // Index 0, the parallel activity itself, is skipped.
                            for (int j = 1; j < path.EntityActivities.Count; j++)
                            {
                                EntityActivity subEntityAct = path.EntityActivities[j];
                                string id = subEntityAct.FlowEntity.ActivityItemInfo.ID;
                                // Segments that share their first activity are merged into one
                                // list, and an ID already in that list is not added again.
                                if (!eachPairs.ContainsKey(nextID))
                                    eachPairs[nextID] = new List<string>();
                                if (!eachPairs[nextID].Contains(id))
                                    eachPairs[nextID].Add(id);
                            }
                        }
                        List<string> totalIDList = new List<string>();
                        foreach (string headID in eachPairs.Keys)
                        {
                            string idStr = "";
                            string joinID = entityAct.JointFlowEntity.ActivityItemInfo.ID;
                            List<string> ids = eachPairs[headID];
                            foreach (string id in ids)
                            {
                                // The joint is left out here and then added once, at the end of
                                // the string.
                                if (id == joinID)
                                    continue;
                                if (idStr == "")
                                    idStr = id;
                                else
                                    idStr = idStr + "," + id;
                            }
                            // A branch with nothing between the fork and the join is recorded as
                            // just the join ID, so every entry is non-empty and ends with the
                            // join.
                            if (idStr == "")
                                idStr = joinID; //="" is not allowed
                            else
                                idStr = idStr + "," + joinID;
                            totalIDList.Add(idStr);
                        }
                        // This maps the parallel activity ID to one comma-joined ID list per
                        // branch.
                        _parallelPathIDPairs[lastID] = totalIDList;
                    }
                }
            }
        }

        /// <summary>
        /// Depth-first walk that appends each reached activity and its depth to _list and _levels
        /// before descending. Nothing is removed during the walk, so _list holds every visit in
        /// preorder, and _recursionSize bounds the total number of visits rather than only the
        /// depth. The walk stops at activities without forward exits, such as the end wrapper.
        /// Example: entry S with exits A and B, both leading to E, gives A,E,B,E at levels 2,3,2,3.
        /// </summary>
        private void GetForwardPathRecursive(EntityActivity entityAct, int level)
        {
            //1 防止递归异常1
            if (_list.Count > _recursionSize)
            {
                // The trace shown to the designer is taken from the newest entry back to the
                // previous occurrence of the same activity, which is the repeating cycle that made
                // the walk exceed the limit.
                List<CsFlowEntity> lastEntityAct = new List<CsFlowEntity>();
                CsFlowEntity lastEntity = _list[_list.Count - 1].FlowEntity;
                lastEntityAct.Add(lastEntity);
                for (int i = _list.Count - 2; i >= 0; i--)
                {
                    if (_list[i].FlowEntity == lastEntity)
                    {
                        break;
                    }
                    lastEntityAct.Insert(0, _list[i].FlowEntity);
                }
                throw new FlowException(lastEntityAct.ToArray(), "有循环路径但未设置循环交叉节点，或者环节/路径过多(若有退回路径，请检查退回导航线的类型是否设置为“退回”)。");
            }

            for (int i = 0; i < entityAct.ForwardNavigations.Count; i++)
            {
                norviNia.EProcess.Core.Entities.CsNavigation nav = entityAct.ForwardNavigations[i];

                // A forward line whose target has no wrapper rejects the flow.
                EntityActivity nextAct = this.GetEntityActivity(nav.EndActivityID);
                if (nextAct == null)
                    throw new FlowException(new CsFlowEntity[] { nav }, "找不到导航线的终止环节。");

                // Navigation lines that carry loop intersect IDs are loop entries. They are
                // skipped here so the main walk terminates, and they are spliced back in by
                // JoinLoopPaths.
                if (nav.ActivityItemInfo.LoopPathIntersectActivityIDs.Count <= 0) //与循环无关的路径
                {
                    // The activity is appended before descending, which produces the preorder
                    // trace the parser needs.
                    _list.Add(nextAct);
                    _levels.Add(level);
                    this.GetForwardPathRecursive(nextAct, level + 1);
                }
            }
        }

        /// <summary>
        /// Builds the same kind of trace for one loop detour. It starts at the synthetic source
        /// wrapper, follows only the loop line from it, and stops at any intersect; the intersect
        /// itself has already been appended by the calling step.
        /// </summary>
        private void GetForwardLoopPathRecursive(EntityActivity entityAct, int level, LoopFlowEntityInfo loopInfo)
        {
            //1 防止递归异常1
            if (_list.Count > _recursionSize)
            {
                List<CsFlowEntity> lastEntityAct = new List<CsFlowEntity>();
                CsFlowEntity lastEntity = _list[_list.Count - 1].FlowEntity;
                lastEntityAct.Add(lastEntity);
                for (int i = _list.Count - 2; i >= 0; i--)
                {
                    if (_list[i].FlowEntity == lastEntity)
                        break;

                    lastEntityAct.Insert(0, _list[i].FlowEntity);
                }
                throw new FlowException(lastEntityAct.ToArray(), "请检查子循环中是否还有循环路径(或者环节/路径过多)(若有退回路径，请检查退回导航线的类型是否设置为“退回”)。");
            }

            //end 已经处理的endEntities不用了
            for (int i = 0; i < loopInfo.IntersectEntities.Count; i++)
            {
                // Intersects are compared by ID. Returning here ends this branch, so a detour
                // never runs past its first intersect.
                if (entityAct.FlowEntity.ActivityItemInfo.ID == loopInfo.IntersectEntities[i].ActivityItemInfo.ID)
                    return;
            }
            //0
            if (entityAct == loopInfo.StartEntityActivity)
            {
                // This is reached only for the synthetic wrapper, matched by reference. The real
                // source activity met later in the walk is a different wrapper and follows all of
                // its exits.
                EntityActivity nextAct = this.GetEntityActivity(loopInfo.StartEntityActivity.ForwardNavigations[0].EndActivityID);
                //终点
                if (nextAct == null)
                    throw new FlowException(new CsFlowEntity[] { loopInfo.StartEntityActivity.ForwardNavigations[0] }, "找不到导航线的终止环节。");

                _list.Add(nextAct);
                _levels.Add(level);
                this.GetForwardLoopPathRecursive(nextAct, level + 1, loopInfo);

                return;
            }

            for (int i = 0; i < entityAct.ForwardNavigations.Count; i++)
            {
                norviNia.EProcess.Core.Entities.CsNavigation nav = entityAct.ForwardNavigations[i];

                EntityActivity nextAct = this.GetEntityActivity(nav.EndActivityID);
                if (nextAct == null)
                    throw new FlowException(new CsFlowEntity[] { nav }, "找不到导航线的终止环节。");

                // Nested loops are rejected because the detour walk would not terminate through
                // another loop edge.
                if (nav.ActivityItemInfo.LoopPathIntersectActivityIDs.Count > 0)
                {
                    throw new FlowException(new CsFlowEntity[] { nav }, "子循环中不能再设置交叉环节。");
                }

                // Each step records its depth, so ParsePathsFromEntityList can rebuild detour
                // prefixes in the same way as main-path prefixes.
                _list.Add(nextAct);
                _levels.Add(level);
                this.GetForwardLoopPathRecursive(nextAct, level + 1, loopInfo);

            }
        }

        /// <summary>
        /// 参数1一路走下去
        /// </summary>
        /// <param name="startAct"></param>
        /// <param name="endEntities"></param>
        /// <param name="paths"></param>
        private void ParsePathsFromEntityList(EntityActivity startAct, CsFlowEntity[] endEntities, List<FlowPath> paths)
        {
            // ParsePathsFromEntityList relies on _list and _levels being filled in lockstep by the
            // recursive walk: entry i is the activity reached and _levels[i] is its depth, where 2
            // means a direct successor of the start activity. A mismatch means the walk and the
            // parse are out of step, so it is reported as a logic error.
            if (_list.Count != _levels.Count)
                throw new FlowException(null, "逻辑异常：列表数据与层次数目不一致。");
            // path gathers the activities appended since the last completed path. Only when an end
            // is reached is it finished, given its prefix and stored.
            FlowPath path = new FlowPath();
            FlowPath lastPath = null;
            for (int i = 0; i < _list.Count; i++)
            {
                EntityActivity entityAct = _list[i];
                // The start activity never appears in _list, so it is put in front only of the
                // first path. Later paths get their prefix rebuilt from lastPath further down.
                if (i == 0)
                {
                    path.EntityActivities.Add(startAct);
                }

                path.EntityActivities.Add(entityAct);

                // An activity counts as reached when its ID matches the ID of any entity in
                // endEntities.
                bool reached = false;
                for (int j = 0; j < endEntities.Length; j++)
                {
                    CsFlowEntity endEntity = endEntities[j];
                    if (entityAct.FlowEntity.ActivityItemInfo.ID == endEntity.ActivityItemInfo.ID)
                    {
                        reached = true;
                        break;
                    }
                }
                if (reached)
                {
                    if (lastPath != null)
                    {
                        //向上回溯
                        EntityActivity endAct = path.EntityActivities[0];
                        // This is the head of the path's own segment. Its nearest occurrence at or
                        // before position i in _list gives its depth, which decides how the
                        // missing prefix is rebuilt.
                        CsFlowEntity entity = endAct.FlowEntity;
                        // A head without predecessors cannot be attached to an earlier path.
                        if (endAct.PreFlowEntities.Count == 0)
                            throw new FlowException(new CsFlowEntity[] { entity }, "逻辑异常：参照环节没有入口。");

                        int endIndex = -1;
                        for (int i2 = i; i2 >= 0; i2--)
                        {
                            if (entity.ActivityItemInfo.ID == _list[i2].FlowEntity.ActivityItemInfo.ID)
                            {
                                endIndex = i2;
                                break;
                            }
                        }
                        if (endIndex < 0)
                            throw new FlowException(new CsFlowEntity[] { entity }, "逻辑异常：找不到参照环节所处位置。");

                        int layer = _levels[endIndex];
                        // A head at level 2 hangs directly off the start activity, so the prefix
                        // is just the start. For example, the walk S→A→E then S→B→E gives the
                        // second path B,E, which becomes S,B,E.
                        if (layer == 2)
                        {
                            path.EntityActivities.Insert(0, startAct);
                        }
                        else
                        {
                            CsFlowEntity findOutcome = null;
                            // With a single predecessor there is no ambiguity. Otherwise scan
                            // backwards for the nearest entry one level up that is one of the
                            // head's predecessors; that is the branch point this path forked from.
                            if (endAct.PreFlowEntities.Count == 1)
                            {
                                findOutcome = endAct.PreFlowEntities[0];
                            }
                            else
                            {
                                // Level layer - 1 is the depth of the head's parent. Only entries
                                // at that depth whose ID is one of the head's predecessors
                                // qualify, and the nearest one going backwards wins.
                                for (int j = endIndex - 1; j >= 0; j--)
                                {
                                    if (_levels[j] == layer - 1)
                                    {
                                        for (int k = 0; k < endAct.PreFlowEntities.Count; k++)
                                        {
                                            CsFlowEntity outcome = endAct.PreFlowEntities[k];
                                            if (outcome.ActivityItemInfo.ID == _list[j].FlowEntity.ActivityItemInfo.ID)
                                            {
                                                findOutcome = outcome;
                                                break;
                                            }
                                        }
                                        if (findOutcome != null)
                                            break;
                                    }
                                }
                            }
                            // The exception carries the level at which the path ended, so the
                            // designer's highlight can show it.
                            if (findOutcome == null)
                                throw new FlowException(new CsFlowEntity[] { entity }, new int[] { _levels[i] }, "逻辑异常：参照环节没有入口或有多个入口。");

                            // This rebuilds the path as lastPath up to and including the branch
                            // point, followed by the activities collected for this path. For
                            // example, lastPath S,A,C,E and branch point A with collected D,E give
                            // S,A,D,E.
                            EntityActivity[] entityActs = path.EntityActivities.ToArray();
                            path.EntityActivities.Clear();
                            int x = 0;
                            // Copies lastPath up to and including the first activity whose ID
                            // equals the branch point.
                            for (; x < lastPath.EntityActivities.Count; x++)
                            {
                                path.EntityActivities.Add(lastPath.EntityActivities[x]);
                                if (lastPath.EntityActivities[x].FlowEntity.ActivityItemInfo.ID == findOutcome.ActivityItemInfo.ID)
                                {
                                    break;
                                }
                            }
                            // Reaching the end of lastPath without meeting the branch point means
                            // the prefix is all of lastPath. That only produces a warning and the
                            // path is still kept.
                            if (lastPath.EntityActivities.Count > 0 && x == lastPath.EntityActivities.Count)
                            {
                                FlowWarning w = new FlowWarning(new CsFlowEntity[]
                                    {entity}, "警告：经过该环节的路径可能重复。");
                                _warnings.Add(w);
                            }
                            //add path
                            foreach (EntityActivity act in entityActs)
                            {
                                path.EntityActivities.Add(act);
                            }
                        }
                    }
                    // The finished path becomes lastPath, so the next path's prefix is always
                    // rebuilt from the one just stored. This relies on the preorder order of the
                    // walk.
                    paths.Add(path);
                    lastPath = path;
                    path = new FlowPath(); //other path
                }
            }
        }

        #endregion //private

        #region

        /// <summary>
        /// Returns the live wrapper list, with the entry first and the end wrapper last.
        /// </summary>
        public List<EntityActivity> EntityActivities
        {
            get
            {
                return _entityActivities;
            }
        }

        public EntityActivity FirstEntityActivity
        {
            get
            {
                return _firstEntityActivity;
            }
        }

        /// <summary>
        /// Returns the first CsEnd found in the collection.
        /// </summary>
        public norviNia.EProcess.Core.Entities.CsEnd EndEntity
        {
            get
            {
                return _endEntity;
            }
        }
                
        /// <summary>
        /// Returns the main paths together with their loop variants; each path runs from the entry
        /// activity to the end.
        /// </summary>
        public List<FlowPath> AllForwardPaths
        {
            get
            {
                return _allForwardPaths;
            }
        }

        public List<FlowPath> AllForwardPathsWithoutLoops
        {
            get
            {
                return _allForwardPathsWithoutLoops;
            }
        }

        /// <summary>
        /// Each entry holds the detour paths found by InitLoopPaths.
        /// </summary>
        public List<LoopFlowEntityInfo> LoopFlowEntityInfos
        {
            get
            {
                return _loopFlowEntityInfos;
            }
        }

        public List<FlowWarning> Warnings
        {
            get
            {
                return _warnings;
            }
        }

        public List<FlowTip> Tips
        {
            get
            {
                return _tips;
            }
        }

        /// <summary>
        /// Keyed by parallel activity ID. Each value holds one comma-joined ID list per branch,
        /// each ending with the joint ID. It may be incomplete if building it failed, since that
        /// failure only adds a warning.
        /// </summary>
        public Dictionary<string, List<string>> ParallelPathIDPairs
        {
            get
            {
                return _parallelPathIDPairs;
            }
        }
        #endregion //properties

        #region methods

        /// <summary>
        /// Returns one ID list per path, in the order of AllForwardPaths, or an empty list when
        /// there are no paths.
        /// </summary>
        public List<List<string>> GetAllForwardIDPathsWithLoops()
        {
            List<List<string>> aa = new List<List<string>>();
            if (_allForwardPaths.Count == 0)
                return aa;

            foreach (FlowPath path in _allForwardPaths)
            {
                aa.Add(path.AllIDList);
            }
            return aa;
        }

        /// <summary>
        /// Does the same for the main paths only, without loop variants.
        /// </summary>
        public List<List<string>> GetAllForwardIDPathsWithoutLoops()
        {
            List<List<string>> aa = new List<List<string>>();
            if (_allForwardPathsWithoutLoops.Count == 0)
                return aa;

            foreach (FlowPath path in _allForwardPathsWithoutLoops)
            {
                aa.Add(path.AllIDList);
            }
            return aa;
        }

        #endregion //methods
    }
}
