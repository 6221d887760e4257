/*
 * Holds one approval step of a flow as used for routing: the CsFlowEntity it wraps, its forward
 * and backward CsNavigation lists, the entities passed through before it, first and last flags,
 * and the parallel FlowPath branches that start here. The three joint properties chain off
 * ParallelPaths. JointEntityActivity takes the last activity of the first parallel path,
 * JointFlowEntity reads that activity's entity, and JointActivityID reads that entity's ID. Each
 * of them yields null as soon as a link is missing. Clone gives a copy whose lists can be changed
 * without touching this object.
 */
using System;
using System.Collections.Generic;
using norviNia.EProcess.Core.Entities;

namespace norviNia.EProcess.Core.Base
{
    public class EntityActivity
    {
        /// <summary>
        /// The list fields are created once and exposed only through getters, so callers fill them
        /// in place; within this class they are never replaced by other lists.
        /// </summary>
        private List<CsNavigation> _forwardNavigations = new List<CsNavigation>();
        private List<CsNavigation> _backwardNavigations = new List<CsNavigation>();
        private List<CsFlowEntity> _preFlowEntities = new List<CsFlowEntity>();
        private CsFlowEntity _flowEntity;
        private bool _isFirstActivity;
        private bool _isLastActivity;
        /// <summary>
        /// JointEntityActivity reads only the first path in this list and takes its last element.
        /// </summary>
        private List<FlowPath> _parallelPaths = new List<FlowPath>();

        public EntityActivity() { }

        /// <summary>
        /// 签核环节
        /// </summary>
        public CsFlowEntity FlowEntity
        {
            get
            {
                return this._flowEntity;
            }
            set
            {
                this._flowEntity = value;
            }
        }

        /// <summary>
        /// 签核前驱环节
        /// </summary>
        public List<CsNavigation> ForwardNavigations
        {
            get
            {
                return this._forwardNavigations;
            }
        }

        /// <summary>
        /// 签核回退环节
        /// </summary>
        public List<CsNavigation> BackwardNavigations
        {
            get
            {
                return this._backwardNavigations;
            }
        }

        /// <summary>
        /// 向前穿越的无活动环节
        /// </summary>
        public List<CsFlowEntity> PreFlowEntities
        {
            get
            {
                return this._preFlowEntities;
            }
        }

        /// <summary>
        /// 是否起始环节
        /// </summary>
        public bool IsFirstActivity
        {
            get
            {
                return this._isFirstActivity;
            }
            set
            {
                this._isFirstActivity = value;
            }
        }

        /// <summary>
        /// 是否是终止环节
        /// </summary>
        public bool IsLastActivity
        {
            get
            {
                return this._isLastActivity;
            }
            set
            {
                this._isLastActivity = value;
            }
        }

        /// <summary>
        /// 并行路径，首个节点是并行子路线的起始
        /// </summary>
        public List<FlowPath> ParallelPaths
        {
            get
            {
                return this._parallelPaths;
            }
        }

        /// <summary>
        /// 对于起始环节而言，是并行环节中最近的最终环节
        /// </summary>
        public EntityActivity JointEntityActivity
        {
            get
            {
                // An empty ParallelPaths or an empty first path gives null. Example: when
                // ParallelPaths[0] holds activities A, B, C the result is C, and the other paths
                // are not looked at.
                if (this._parallelPaths.Count == 0 || this._parallelPaths[0].EntityActivities.Count == 0)
                {
                    return null;
                }
                return this._parallelPaths[0].EntityActivities[this._parallelPaths[0].EntityActivities.Count - 1];
            }
        }

        /// <summary>
        /// 最近联合节点的环节对象
        /// </summary>
        public CsFlowEntity JointFlowEntity
        {
            get
            {
                // Returns null when there is no joint activity; a joint activity that exists may
                // still return a null FlowEntity, which JointActivityID also maps to null.
                if (this.JointEntityActivity == null)
                {
                    return null;
                }
                return this.JointEntityActivity.FlowEntity;
            }
        }

        /// <summary>
        /// 最近联合环节的环节ID
        /// </summary>
        public string JointActivityID
        {
            get
            {
                if (this.JointFlowEntity == null)
                {
                    return null;
                }
                return this.JointFlowEntity.ActivityItemInfo.ID;
            }
        }

        public override string ToString()
        {
            try
            {
                // An activity without a flow entity prints as an empty string; otherwise the text
                // is the entity followed by the counts of forward (前), backward (回) and pre-flow
                // (直前) entries and the two flags, and any exception is returned as its message
                // instead of being thrown.
                if (this._flowEntity == null)
                {
                    return "";
                }
                return string.Format("{0},前{1},回{2},直前{3},first={4},last={5}", 
                    this._flowEntity.ToString(), this._forwardNavigations.Count, this._backwardNavigations.Count, this._preFlowEntities.Count,
                    this._isFirstActivity,this._isLastActivity);
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        public EntityActivity Clone()
        {
            // The clone gets its own lists, but the navigations and entities in them are the same
            // instances as in the original.
            EntityActivity activity = new EntityActivity();
            activity._flowEntity = this._flowEntity;
            activity._isFirstActivity = this._isFirstActivity;
            activity._isLastActivity = this._isLastActivity;
            for (int index = 0; index < this._forwardNavigations.Count; index++)
            {
                activity._forwardNavigations.Add(this._forwardNavigations[index]);
            }
            for (int index = 0; index < this._backwardNavigations.Count; index++)
            {
                activity._backwardNavigations.Add(this._backwardNavigations[index]);
            }
            for (int index = 0; index < this._preFlowEntities.Count; index++)
            {
                activity._preFlowEntities.Add(this._preFlowEntities[index]);
            }
            return activity;
        }
    }
}
