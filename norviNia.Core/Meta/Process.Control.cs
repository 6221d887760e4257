using System.Collections.Generic;

namespace norviNia.Core.Meta.Objects
{
    public partial class Process
    {
        /// <summary>
        /// Created here with no setter, so SubBizOIDs is never null and is filled in place.
        /// </summary>
        private List<long> _subBizOIDs = new List<long>();

        /// <summary>上游业务（由之发起本业务的），没有时为 0</summary>
        public long ParentProcessOID { get; set; }

        /// <summary>业务定义所设的下游业务（ENG_BUSINESS）</summary>
        public List<long> SubBizOIDs
        {
            get { return _subBizOIDs; }
        }
    }

    /// <summary>
    /// 发起下游业务时递送的上游业务附件
    /// </summary>
    [System.Serializable]
    public class ProcessAttachedFile : AttachedFile
    {
        /// <summary>附件类型（AttachedFileType 的值）</summary>
        public int FileType { get; set; }
        /// <summary>取上游业务结束时归档的附件</summary>
        public bool UseArchived { get; set; }

        /// <summary>
        /// Hides the inherited FileName. Both return Title + FileExt, so the result is the same
        /// whichever static type is used.
        /// </summary>
        public string FileName
        {
            get { return Title + FileExt; }
        }
    }
}

namespace norviNia.Core.Meta.EAPI
{
    /// <summary>
    /// 发起业务时的设置：业务定义的表单
    /// </summary>
    [System.Serializable]
    public class ProcessStartupInstruction
    {
        private List<long> _formDefOIDs = new List<long>();

        /// <summary>
        /// There is no setter, so FormDefOIDs is never null and is filled in place.
        /// </summary>
        public List<long> FormDefOIDs
        {
            get { return _formDefOIDs; }
        }
    }
}
