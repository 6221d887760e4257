using System;
using System.Collections.Generic;
using norviNia.Core.Meta.Objects;

namespace norviNia.Core.Meta.EAPI
{
    /// <summary>
    /// 结束业务后要做的：业务的表单（不带内容）及其打印人（打印任务），业务定义所列的下游业务
    /// </summary>
    [Serializable]
    public class ProcessFinishInstruction
    {
        /// <summary>
        /// Both lists are created here and have no setters, so they are never null; callers fill
        /// them in place.
        /// </summary>
        private WorkFormList _formsWithoutContent = new WorkFormList();
        private List<long> _subBizOIDs = new List<long>();

        public long ProcessOID { get; set; }
        public WorkFormList FormsWithoutContent
        {
            get { return _formsWithoutContent; }
        }
        /// <summary>表单的打印人，没有时为 0</summary>
        public long PrinterOID { get; set; }
        public long PrinterPostOID { get; set; }
        public List<long> SubBizOIDs
        {
            get { return _subBizOIDs; }
        }
    }
}
