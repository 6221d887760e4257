using System;
using System.Collections.Generic;

namespace norviNia.Core.Meta.Objects
{
    /// <summary>
    /// 业务或活动中的附件
    /// </summary>
    [Serializable]
    public partial class AttachedFile
    {
        public long OID { get; set; }
        public string Title { get; set; }
        public string FileExt { get; set; }
        public long ProcessOID { get; set; }
        public long ActivityOID { get; set; }
        public DateTime ProcessStartTime { get; set; }
        public DateTime ProcessEndTime { get; set; }
        public norviNia.Core.Meta.ProcessState ProcState { get; set; }
        /// <summary>附件在业务附件中也存在</summary>
        public bool ExistsInProc { get; set; }
        /// <summary>附件在活动中从未修改过</summary>
        public bool NeverModified { get; set; }
    }

    /// <summary>
    /// Adds no members; it is a named, serializable list type for passing attachments.
    /// </summary>
    [Serializable]
    public class AttachedFileList : List<AttachedFile>
    {
    }
}
