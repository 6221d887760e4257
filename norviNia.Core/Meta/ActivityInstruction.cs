using System;

namespace norviNia.Core.Meta.EAPI
{
    /// <summary>
    /// 提交工作时对下一活动的指示：时限设置及指定的时限日期
    /// </summary>
    [Serializable]
    public class ActivityInstruction
    {
        private norviNia.EProcess.Common.TimeLimitSettingClass _actTimeLimitSetting = new norviNia.EProcess.Common.TimeLimitSettingClass();

        /// <summary>指定的时限日期，DateTime.MinValue 表示未指定</summary>
        public DateTime LimitDate { get; set; }

        /// <summary>活动定义上的时限设置</summary>
        public norviNia.EProcess.Common.TimeLimitSettingClass ActTimeLimitSetting
        {
            get { return _actTimeLimitSetting; }
            set { _actTimeLimitSetting = value; }
        }
    }
}
