using System;

namespace norviNia.EProcess.Common
{
    /// <summary>
    /// 时限类型：InAbsolute 为自开始时起的一段时长
    /// </summary>
    public enum TimeLimitType
    {
        InAbsolute = 0,
        /// <summary>按工作时间计的时长</summary>
        WorkTime = 1
    }

    /// <summary>
    /// 流程或活动定义上的办理时限设置
    /// </summary>
    [Serializable]
    public class TimeLimitSettingClass
    {
        public TimeLimitType tmLimitType = TimeLimitType.InAbsolute;
        /// <summary>时长（秒），0 表示无时限</summary>
        public long tmLengthTotalSeconds;
        public bool considerWorkDaySettings;
        public bool considerWorkTimeSettings;
        /// <summary>运行时时限不可修改</summary>
        public bool readOnlyAtRunTime;

        public bool HasTimeLimit
        {
            // Zero and negative lengths both count as no limit.
            get { return tmLengthTotalSeconds > 0; }
        }

        /// <summary>
        /// 时限的文字说明，如"3天2小时"、"30分钟"；无时限时为"无时限"
        /// </summary>
        public string TimeLimitDesc
        {
            get
            {
                if (!HasTimeLimit) return "无时限";
                // Example: 266,460 s is 3 days (259,200), 2 hours (7,200) and 1 minute (60),
                // giving "3天2小时1分钟".
                long days = tmLengthTotalSeconds / 86400;
                long hours = tmLengthTotalSeconds % 86400 / 3600;
                long minutes = tmLengthTotalSeconds % 3600 / 60;
                string desc = (days > 0 ? days + "天" : "") + (hours > 0 ? hours + "小时" : "") + (minutes > 0 ? minutes + "分钟" : "");
                // Leftover seconds are dropped (90 gives "1分钟"). They are shown only when there is
                // no whole minute (45 gives "45秒").
                return desc == "" ? tmLengthTotalSeconds + "秒" : desc;
            }
        }

        public TimeLimitSettingClass Clone()
        {
            return (TimeLimitSettingClass)MemberwiseClone();
        }

        /// <summary>
        /// 自 start 起按时限设置算出的时限时间（不考虑工作日和工作时间）
        /// </summary>
        public DateTime GetLimitDateTime(DateTime start)
        {
            return start.AddSeconds(tmLengthTotalSeconds);
        }
    }
}
