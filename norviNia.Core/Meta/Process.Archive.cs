using System;

namespace norviNia.Core.Meta.Objects
{
    public partial class Process
    {
        /// <summary>发起人发起时所用的岗位</summary>
        public long InitiatorPostOID { get; set; }
        /// <summary>结束人结束时所用的岗位</summary>
        public long EnderPostOID { get; set; }
        /// <summary>办理时限（无时限为 DateTime.MinValue）</summary>
        public DateTime LimitDate { get; set; }
        /// <summary>保密级别</summary>
        public norviNia.Core.Meta.BusinessSecrecyLevel SecrecyLevel { get; set; }
        /// <summary>归档分类</summary>
        public long ArchivesCatalogOID { get; set; }
        /// <summary>流程使用简约界面（ENG_BUSINESS.USESMPUI）</summary>
        public bool UseSimplifiedUI { get; set; }
        /// <summary>流程的重要级别（ENG_BUSINESS.IMPLEVEL）</summary>
        public string ImpLevel { get; set; }

        /// <summary>有时限且结束（未结束时为当前）晚于时限</summary>
        public bool IsDelayed
        {
            // Without a limit the process is never delayed. An unfinished process is measured
            // against the local current time, so repeated reads can change: with a limit of 10:00,
            // an unfinished process read at 10:01 gives true.
            get { return LimitDate != DateTime.MinValue && (EndTime == DateTime.MinValue ? DateTime.Now : EndTime) > LimitDate; }
        }
    }
}
