/*
 * Carries a flow runtime error together with the flow entities it concerns and an optional array
 * of node levels. The three shorter constructors all forward to the four-argument one, passing
 * null for the levels or the inner exception.
 */
using System;
using norviNia.EProcess.Core.Entities;

namespace norviNia.EProcess.Core.Base
{
    /// <summary>
    /// 流程运行时异常
    /// </summary>
    public class FlowException : Exception
    {
        private CsFlowEntity[] _flowEntitites = null;
        private int[] _levels = null;

        public FlowException(CsFlowEntity[] flowEntitites, string errMsg) : this(flowEntitites, null, errMsg, null) { }

        public FlowException(CsFlowEntity[] flowEntitites, string errMsg, Exception innerEx) : this(flowEntitites, null, errMsg, innerEx) { }

        public FlowException(CsFlowEntity[] flowEntitites, int[] levels, string errMsg) : this(flowEntitites, levels, errMsg, null) { }

        public FlowException(CsFlowEntity[] flowEntitites, int[] levels, string errMsg, Exception innerEx) : base(errMsg, innerEx)
        {
            // The arrays are copied so that later changes to the caller's arrays do not reach the
            // exception; a null or empty argument leaves the field null.
            if (flowEntitites != null && flowEntitites.Length > 0)
            {
                _flowEntitites = new CsFlowEntity[flowEntitites.Length];
                Array.Copy(flowEntitites, 0, _flowEntitites, 0, flowEntitites.Length);
            }
            if (levels != null && levels.Length > 0)
            {
                _levels = new int[levels.Length];
                Array.Copy(levels, 0, _levels, 0, levels.Length);
            }
        }

        /// <summary>
        /// 错误的Act对象，如果没有则返回空数组
        /// </summary>
        public CsFlowEntity[] FlowEntitites
        {
            get
            {
                // When no entities were given, each call returns a new empty array; otherwise the
                // stored array itself is returned, not a copy.
                if (_flowEntitites == null)
                {
                    return new CsFlowEntity[0];
                }
                return _flowEntitites;
            }
        }

        /// <summary>
        /// 与Activity一一对应的流程节点的级别数组
        /// </summary>
        public int[] Levels
        {
            get
            {
                // Follows the same null-to-empty rule as FlowEntitites; the constructor does not
                // compare the length of the levels with the length of the entities.
                if (_levels == null)
                {
                    return new int[0];
                }
                return _levels;
            }
        }
    }
}
