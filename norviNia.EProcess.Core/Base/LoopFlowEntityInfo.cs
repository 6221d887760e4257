/*
 * Describes a loop found while analysing an auto-approval flow. It holds a start activity, the
 * entity reached by that activity's only forward navigation, and a caller-supplied list of
 * intersecting entities. The constructor rejects inconsistent input with ArgumentException, copies
 * the intersection list, and leaves LoopPaths empty for callers to fill. TipEntities, TipString
 * and ToString then report the loop, taking the path count from LoopPaths at the moment they are
 * read.
 */
using System;
using System.Collections.Generic;

namespace norviNia.EProcess.Core.Base
{
    /// <summary>
    /// 自动审批流程中回溯的节点
    /// </summary>
    public class LoopFlowEntityInfo
    {
        private EntityActivity _startEntityActivity;
        private CsFlowEntity _secondEntity;
        private List<CsFlowEntity> _intersectEntities = new List<CsFlowEntity>();
        /// <summary>
        /// Starts empty and nothing in this class adds to it; its Count appears in TipString and
        /// ToString.
        /// </summary>
        private List<FlowPath> _loopPaths = new List<FlowPath>();

        /// <summary>
        /// 待分析节点
        /// </summary>
        /// <param name="startEntityActivity">LOOP环节，仅包含前驱后继环节的活动环节</param>
        /// <param name="secondEntity">startEntityActivity的唯一次级环节，哪个环节不是LOOP就是哪个环节</param>
        /// <param name="intersectEntities">LOOP环节的前驱环节和secondEntity的后继环节交集，不包括startEntityActivity
        /// 和secondEntity</param>
        public LoopFlowEntityInfo(EntityActivity startEntityActivity, CsFlowEntity secondEntity, List<CsFlowEntity> intersectEntities)
        {
            // Preconditions: the start activity must have a flow entity and exactly one forward
            // navigation, and a second entity and a non-empty intersection list must be given. Any
            // of these missing throws ArgumentException.
            if (startEntityActivity == null || startEntityActivity.FlowEntity == null || startEntityActivity.ForwardNavigations.Count != 1
                || secondEntity == null || intersectEntities == null || intersectEntities.Count == 0)
            {
                throw new ArgumentException("LoopFlowEntityInfo() 参数为空。");
            }
            // The single navigation must run from the start entity to the second entity, compared
            // by ActivityItemInfo.ID. Example: a start S whose navigation runs from S to T accepts
            // second entity T but rejects U.
            if (startEntityActivity.FlowEntity.ActivityItemInfo.ID != startEntityActivity.ForwardNavigations[0].StartActivityID
                || secondEntity.ActivityItemInfo.ID != startEntityActivity.ForwardNavigations[0].EndActivityID)
            {
                throw new ArgumentException("LoopFlowEntityInfo() 参数错误。");
            }
            this._startEntityActivity = startEntityActivity;
            this._secondEntity = secondEntity;
            // The list is copied element by element, so the caller's list can change afterwards
            // without affecting this object; the check below runs on the copy and uses the default
            // equality of Contains.
            for (int index = 0; index < intersectEntities.Count; index++)
            {
                CsFlowEntity flowEntity = intersectEntities[index];
                this._intersectEntities.Add(flowEntity);
            }
            if (this._intersectEntities.Contains(startEntityActivity.FlowEntity)
                || this._intersectEntities.Contains(secondEntity))
            {
                throw new ArgumentException("LoopFlowEntityInfo() 参数错误：交叉环节包含循环起止环节。");
            }
        }

        /// <summary>
        /// LOOP环节
        /// </summary>
        public EntityActivity StartEntityActivity
        {
            get
            {
                return this._startEntityActivity;
            }
        }

        /// <summary>
        /// LOOP的次级环节
        /// </summary>
        public CsFlowEntity SecondEntity
        {
            get
            {
                return this._secondEntity;
            }
        }

        /// <summary>
        /// LOOP的前驱环节和SecondEntity的后继环节交集，不包括StartEntityActivity和SecondEntity
        /// </summary>
        public List<CsFlowEntity> IntersectEntities
        {
            get
            {
                return this._intersectEntities;
            }
        }

        /// <summary>
        /// 回环路径
        /// </summary>
        public List<FlowPath> LoopPaths
        {
            get
            {
                return this._loopPaths;
            }
        }

        /// <summary>
        /// 相关环节（StartEntityActivity、SecondEntity和IntersectEntities三部分）
        /// </summary>
        public CsFlowEntity[] TipEntities
        {
            get
            {
                // The constructor already ensures these conditions, but ForwardNavigations is a
                // mutable list exposed by the start activity, so it may have been emptied since;
                // in that case null is returned.
                if (this._startEntityActivity == null || this._startEntityActivity.FlowEntity == null || this._startEntityActivity.ForwardNavigations == null
                    || this._startEntityActivity.ForwardNavigations.Count == 0)
                {
                    return null;
                }
                List<CsFlowEntity> entities = new List<CsFlowEntity>();
                entities.Add(this._startEntityActivity.FlowEntity);
                // The second slot holds the start activity's first forward navigation cast to
                // CsFlowEntity. The result order is the start entity, then that navigation, then
                // the intersecting entities in list order.
                entities.Add((CsFlowEntity)this._startEntityActivity.ForwardNavigations[0]);
                for (int index = 0; index < this._intersectEntities.Count; index++)
                {
                    entities.Add(this._intersectEntities[index]);
                }
                return entities.ToArray();
            }
        }

        /// <summary>
        /// 相关环节（StartEntityActivity、SecondEntity和IntersectEntities三部分）的提示字符串
        /// </summary>
        public string TipString
        {
            get
            {
                try
                {
                    if (this._startEntityActivity == null || this._startEntityActivity.FlowEntity == null || this._startEntityActivity.ForwardNavigations == null
                        || this._startEntityActivity.ForwardNavigations.Count == 0)
                    {
                        return "";
                    }
                    string detail = "";
                    // Example: start ID S, navigation ID N, intersecting IDs X and Y and two loop
                    // paths give "从[S]经由[N]到达[X],[Y]的路径 2 条。"; any exception yields an empty
                    // string.
                    for (int index = 0; index < this._intersectEntities.Count; index++)
                    {
                        CsFlowEntity flowEntity = this._intersectEntities[index];
                        detail += string.Format("[{0}],", flowEntity.ActivityItemInfo.ID);
                    }
                    detail = detail.TrimEnd(new char[] {','});
                    return string.Format("从[{0}]经由[{1}]到达{2}的路径 {3} 条。", this._startEntityActivity.FlowEntity.ActivityItemInfo.ID,
                        this._startEntityActivity.ForwardNavigations[0].ActivityItemInfo.ID, detail, this._loopPaths.Count);
                }
                catch
                {
                    return "";
                }
            }
        }

        public override string ToString()
        {
            try
            {
                if (this._startEntityActivity == null || this._startEntityActivity.FlowEntity == null || this._startEntityActivity.ForwardNavigations == null
                    || this._startEntityActivity.ForwardNavigations.Count == 0)
                {
                    return "";
                }
                // Builds the same sentence as TipString, but adds each name in 【】 after its ID and
                // puts no brackets around the intersecting IDs; an exception is returned as its
                // message instead of being thrown.
                string detail = "";
                for (int index = 0; index < this._intersectEntities.Count; index++)
                {
                    CsFlowEntity flowEntity = this._intersectEntities[index];
                    detail += string.Format("{0}【{1}】,", flowEntity.ActivityItemInfo.ID, flowEntity.ActivityItemInfo.Name);
                }
                detail = detail.TrimEnd(new char[] { ',' });
                return string.Format("从{0}【{1}】经由【{2}】到达{3}的路径 {4} 条。", this._startEntityActivity.FlowEntity.ActivityItemInfo.ID,
                    this._startEntityActivity.FlowEntity.ActivityItemInfo.Name, this._startEntityActivity.ForwardNavigations[0].ActivityItemInfo.ID,
                    detail, this._loopPaths.Count);
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
    }
}
