using System;

namespace norviNia.Core.Meta.Objects
{
    public partial class WorkItem
    {
        /// <summary>取消了工作项所在环节的人（ENG_ACTIVITY.CANCELUSEROID），没有时为 0</summary>
        public long CancelUserOID { get; set; }
        /// <summary>
        /// Read these with CancelUserOID, which is 0 when the activity was not cancelled.
        /// </summary>
        public DateTime CancelTime { get; set; }
        public string CancelReason { get; set; }
    }
}
