/*
 * Holds an informational message about a flow together with the flow entities it refers to.
 */
using System;

namespace norviNia.EProcess.Core.Base
{
    public class FlowTip
    {
         private CsFlowEntity[] _flowEntitites = null;
        private string _message;

        public FlowTip(CsFlowEntity[] flowEntitites, string msg)
        {
            // The entity array is copied so the caller may reuse its own array. Null or empty
            // input leaves the field null, and FlowEntitites turns that into a new empty array on
            // each read. The message is stored as given, null included, and ToString returns it
            // unchanged.
            if (flowEntitites != null && flowEntitites.Length > 0)
            {
                _flowEntitites = new CsFlowEntity[flowEntitites.Length];
                Array.Copy(flowEntitites, 0, _flowEntitites, 0, flowEntitites.Length);
            }
            _message = msg;
        }
     

        /// <summary>
        /// 相关的Act对象，如果没有则返回空数组
        /// </summary>
        public CsFlowEntity[] FlowEntitites
        {
            get
            {
                if (_flowEntitites == null)
                {
                    return new CsFlowEntity[0];
                }
                return _flowEntitites;
            }
        }

        /// <summary>
        /// 提示消息
        /// </summary>
        public string Message
        {
            get
            {
                return _message;
            }
        }

        public override string ToString()
        {
            return _message;
        }
    }
}
