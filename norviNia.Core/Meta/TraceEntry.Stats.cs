using System;

namespace norviNia.Core.Meta.Objects
{
    public partial class TraceEntry
    {
        /// <summary>评分（ENG_ASSIGNMENT.EVALSCORE），未评分为 null</summary>
        public decimal? EvalScore { get; set; }

        /// <summary>办理用时（秒，从到达到离开），未离开为 null</summary>
        public int? HandlingDuration
        {
            get
            {
                // If either time is unset, the item has no finished span yet.
                if (EnterTime == DateTime.MinValue || LeaveTime == DateTime.MinValue) return null;
                // The cast drops the fraction: 90.9 seconds gives 90.
                return (int)(LeaveTime - EnterTime).TotalSeconds;
            }
        }

        /// <summary>超过办理时限的秒数（计法同 GetDelayedMinutes）</summary>
        public int GetDelayedSeconds(ProcessState procState)
        {
            // The result is whole minutes times 60, so it is always a multiple of 60: 59 seconds
            // late gives 0, and 61 gives 60.
            return GetDelayedMinutes(procState) * 60;
        }
    }
}
