/*
 * Holds a warning message raised during flow processing, together with the entities it concerns;
 * it is a plain data holder, not an exception.
 */
using System;

namespace norviNia.EProcess.Core.Base
{
    public class FlowWarning
    {
        private CsFlowEntity[] _flowEntitites = null;
        private string _message;

        public FlowWarning(CsFlowEntity[] flowEntitites, string msg)
        {
            // The entity array is copied so the caller's later edits do not show up here.
            // FlowEntitites returns a fresh empty array when nothing was passed, and Message and
            // ToString both return msg as given.
            if (flowEntitites != null && flowEntitites.Length > 0)
            {
                _flowEntitites = new CsFlowEntity[flowEntitites.Length];
                Array.Copy(flowEntitites, 0, _flowEntitites, 0, flowEntitites.Length);
            }
            _message = msg;
        }
     

        /// <summary>
        /// 错误的Act对象，如果没有则返回空数组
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
        /// 错误消息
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
