using System;
using System.Collections.Generic;
using System.Data;
using norviNia.Core.Database;

namespace norviNia.Core
{
    /// <summary>
    /// The working calendar: working days (CON_WORKDATESETINFO, else Monday to Friday) and the
    /// working hours of periods of the year (CON_WORKTIMESETINFO).
    /// </summary>
    public static partial class PublicAssistant
    {
        /// <summary>
        /// The working hours by period of the year: each row of CON_WORKTIMESETINFO gives a period
        /// "M-d" to "M-d" (FROMDAY, TODAY) and its hours "HH:mm-HH:mm[,HH:mm-HH:mm...]" (WORKTIMES).
        /// </summary>
        public class asWorkTimeSettings
        {
            internal class Period
            {
                public int From;
                public int To;
                public List<TimeSpan[]> Times = new List<TimeSpan[]>();
            }

            internal List<Period> Periods = new List<Period>();

            /// <summary>the working hours of a day: those of the first period that holds it; none when no period does</summary>
            internal List<TimeSpan[]> TimesOf(DateTime day)
            {
                int md = day.Month * 100 + day.Day;
                foreach (Period p in Periods)
                {
                    if (p.From <= p.To ? md >= p.From && md <= p.To : md >= p.From || md <= p.To)
                    {
                        return p.Times;
                    }
                }
                return new List<TimeSpan[]>();
            }
        }

        /// <summary>reads and checks the working hours; a row that does not parse raises an error naming it</summary>
        public static asWorkTimeSettings getWorkTimeSettings()
        {
            asWorkTimeSettings settings = new asWorkTimeSettings();
            foreach (DataRow row in Query(null, "select fromday, today, worktimes from con_worktimesetinfo order by fromday").Rows)
            {
                string desc = string.Format("{0} 至 {1} 的工作时间 {2}", row["fromday"], row["today"], row["worktimes"]);
                asWorkTimeSettings.Period p = new asWorkTimeSettings.Period();
                p.From = MonthDay(row["fromday"].ToString(), desc);
                p.To = MonthDay(row["today"].ToString(), desc);
                foreach (string range in row["worktimes"].ToString().Split(new char[] { ',', '，', ';', '；' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] ends = range.Split('-');
                    TimeSpan start, end;
                    if (ends.Length != 2 || !TimeSpan.TryParse(ends[0].Trim(), out start) || !TimeSpan.TryParse(ends[1].Trim(), out end) || end <= start)
                    {
                        throw new Exception(string.Format("{0} 格式错误（应为 HH:mm-HH:mm，多段以逗号分隔）。", desc));
                    }
                    p.Times.Add(new TimeSpan[] { start, end });
                }
                settings.Periods.Add(p);
            }
            return settings;
        }

        private static int MonthDay(string md, string desc)
        {
            string[] parts = md.Trim().Split('-');
            int m, d;
            if (parts.Length != 2 || !int.TryParse(parts[0], out m) || !int.TryParse(parts[1], out d) || m < 1 || m > 12 || d < 1 || d > 31)
            {
                throw new Exception(string.Format("{0} 的日期格式错误（应为 月-日）。", desc));
            }
            return m * 100 + d;
        }

        /// <summary>whether the day is a working day: as set in CON_WORKDATESETINFO, else Monday to Friday</summary>
        private static bool IsWorkDate(DateTime day)
        {
            DataTable dt = Query(null, "select isworkdate from con_workdatesetinfo where workdate = @p0", day.Date);
            if (dt.Rows.Count > 0 && dt.Rows[0]["isworkdate"] != DBNull.Value)
            {
                return Convert.ToInt32(dt.Rows[0]["isworkdate"]) != 0;
            }
            return day.DayOfWeek != DayOfWeek.Saturday && day.DayOfWeek != DayOfWeek.Sunday;
        }

        /// <summary>dt itself when it falls on a working day, else the same time of the next working day</summary>
        public static DateTime GetFirstWorkDate(DateTime dt)
        {
            for (int i = 0; i < 366 && !IsWorkDate(dt); i++)
            {
                dt = dt.AddDays(1);
            }
            return dt;
        }

        /// <summary>
        /// The time totalSeconds after start, counting only working days (considerWorkDays) and
        /// only the working hours of workTimeSettings (considerWorkTime; whole days when none are set).
        /// </summary>
        public static DateTime GetDateTimeAfterDuration(DateTime start, long totalSeconds, bool considerWorkDays, bool considerWorkTime, asWorkTimeSettings workTimeSettings)
        {
            if (!considerWorkDays && !considerWorkTime)
            {
                return start.AddSeconds(totalSeconds);
            }
            double left = totalSeconds;
            DateTime day = start.Date;
            for (int i = 0; i < 3660; i++, day = day.AddDays(1))
            {
                if (considerWorkDays && !IsWorkDate(day))
                {
                    continue;
                }
                List<TimeSpan[]> times = considerWorkTime && workTimeSettings != null && workTimeSettings.Periods.Count > 0
                    ? workTimeSettings.TimesOf(day)
                    : new List<TimeSpan[]> { new TimeSpan[] { TimeSpan.Zero, TimeSpan.FromDays(1) } };
                foreach (TimeSpan[] t in times)
                {
                    DateTime from = day + t[0];
                    DateTime to = day + t[1];
                    if (to <= start)
                    {
                        continue;
                    }
                    if (from < start)
                    {
                        from = start;
                    }
                    double span = (to - from).TotalSeconds;
                    if (left <= span)
                    {
                        return from.AddSeconds(left);
                    }
                    left -= span;
                }
            }
            throw new Exception("按工作日和工作时间设置在十年内算不出时限。");
        }
    }
}
