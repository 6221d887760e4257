using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using norviNia.Core.Database;

namespace norviNia.Scheduler
{
    /// <summary>
    /// 一个计划任务：CON_SCHEDULEDTASK 的一行（TaskRow），执行人及岗位在 CON_SCHEDULEDTASKUSER，附件在 CON_SCHEDULEDTASKATTACH。
    /// 时间：TASKTIME "HH:mm"；INTERVALTYPE 0 每 N 天、1 每 N 周（星期几同开始日期）、2 按月（INTERVALS 为所选月份）；
    /// INTERVALS 在按天/按周时为 N-1；MONTHINTERVALTYPE 0 每月第 N 日（MONTHINTERVALS 为 N-1），1 每月第一个/最后一个星期几（"第一个,星期一"）。
    /// </summary>
    public class ScheduledTask
    {
        /// <summary>
        /// The index plus 1 is the month number, so index 11 is December. The same table parses
        /// stored names like "三月", so its order must not change.
        /// </summary>
        private static readonly string[] ChsNums = { "一", "二", "三", "四", "五", "六", "七", "八", "九", "十", "十一", "十二" };
        /// <summary>
        /// Monday comes first (0 Monday to 6 Sunday). DayOfWeek has Sunday as 0, so conversions use
        /// (d + 6) % 7 one way and (i + 1) % 7 the other.
        /// </summary>
        private static readonly string[] WeekNames = { "星期一", "星期二", "星期三", "星期四", "星期五", "星期六", "星期日" };

        private DataRow _row;
        private List<ScheduledTaskAttach> _attachs = new List<ScheduledTaskAttach>();
        private Dictionary<long, long> _userPosts = new Dictionary<long, long>();
        private Dictionary<long, string> _userNames;
        private List<string> _userPostNames;
        private Dictionary<long, string> _delayUserNames;
        private DataRow _biz;

        /// <param name="newRow">true：新建一个不在数据库中的任务行（预览用）；false：稍后由 TaskRow 指定</param>
        public ScheduledTask(bool newRow)
        {
            if (newRow)
            {
                // "1 = 2" returns no rows but gives the table's columns, so the new row has every
                // column. It stays Detached.
                _row = new DatabaseHelper().ExecuteDataTable("select * from con_scheduledtask where 1 = 2").NewRow();
            }
        }

        /// <summary>任务行：读取已保存的执行人岗位和附件</summary>
        public DataRow TaskRow
        {
            set
            {
                _row = value;
                // Cleared first so a reused object never keeps the previous task's users or files.
                _userPosts.Clear();
                _attachs.Clear();
                // Detached rows and rows without an OID have nothing saved, so no database reads
                // are made.
                if (value.RowState == DataRowState.Detached || value["oid"] == DBNull.Value)
                {
                    return;
                }
                DatabaseHelper helper = new DatabaseHelper();
                foreach (DataRow r in helper.ExecuteDataTable("select useroid, postoid from con_scheduledtaskuser where taskoid = @p0", TaskOID).Rows)
                {
                    // A user listed twice keeps the last post. A NULL post is stored as 0.
                    _userPosts[Convert.ToInt64(r["useroid"])] = r["postoid"] == DBNull.Value ? 0 : Convert.ToInt64(r["postoid"]);
                }
                foreach (DataRow r in helper.ExecuteDataTable("select filename, isreadonly from con_scheduledtaskattach where taskoid = @p0 order by filename", TaskOID).Rows)
                {
                    // A NULL isreadonly reads as false.
                    _attachs.Add(new ScheduledTaskAttach(Convert.ToString(r["filename"]), Int(r["isreadonly"]) != 0));
                }
            }
        }

        #region 行中的列

        /// <summary>
        /// Read helpers map NULL to "", 0 or DateTime.MinValue.
        /// </summary>
        private string Str(string col) { return _row[col] == DBNull.Value ? "" : Convert.ToString(_row[col]); }
        private static int Int(object v) { return v == DBNull.Value ? 0 : Convert.ToInt32(v); }
        private DateTime Time(string col) { return _row[col] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(_row[col]); }
        private void Set(string col, object v) { _row[col] = v ?? DBNull.Value; }
        /// <summary>
        /// MinValue is written back as NULL, so "not set" round-trips as MinValue.
        /// </summary>
        private void SetTime(string col, DateTime v) { Set(col, v == DateTime.MinValue ? (object)null : v); }

        public long TaskOID { get { return _row["oid"] == DBNull.Value ? 0 : Convert.ToInt64(_row["oid"]); } set { Set("oid", value); } }
        public int TaskType { set { Set("tasktype", value); } }
        /// <summary>
        /// A new business drops the cached Biz row so names and version reload.
        /// </summary>
        public long BizOID { get { return _row["bizoid"] == DBNull.Value ? 0 : Convert.ToInt64(_row["bizoid"]); } set { Set("bizoid", value); _biz = null; } }
        public int State { get { return Int(_row["state"]); } set { Set("state", value); } }
        public DateTime StartDate { get { return Time("startdate"); } set { SetTime("startdate", value); } }
        public DateTime EndDate { get { return Time("enddate"); } set { SetTime("enddate", value); } }
        public DateTime NextTime { get { return Time("nexttime"); } set { SetTime("nexttime", value); } }
        public DateTime CreateTime { get { return Time("createtime"); } set { SetTime("createtime", value); } }
        public DateTime LastAutoDraftTime { get { return Time("lastautodrafttime"); } }
        public long CreatorOID { get { return _row["creatoroid"] == DBNull.Value ? 0 : Convert.ToInt64(_row["creatoroid"]); } set { Set("creatoroid", value); } }
        public bool IsAnyUser { get { return Int(_row["isanyuser"]) != 0; } set { Set("isanyuser", value ? 1 : 0); } }
        public bool PassHoliday { get { return Int(_row["passholiday"]) != 0; } set { Set("passholiday", value ? 1 : 0); } }
        public bool AutoDraft { get { return Int(_row["autodraft"]) != 0; } set { Set("autodraft", value ? 1 : 0); } }
        public bool MultiInstanceMode { get { return Int(_row["multiinstancemode"]) != 0; } set { Set("multiinstancemode", value ? 1 : 0); } }
        public bool SendSMS { get { return Int(_row["sendsms"]) != 0; } set { Set("sendsms", value ? 1 : 0); } }
        public bool SendEmail { get { return Int(_row["sendemail"]) != 0; } set { Set("sendemail", value ? 1 : 0); } }
        /// <summary>-1 默认，0 一般，1 紧急，2 非常紧急</summary>
        public int WorkImportance { get { return _row["workimportance"] == DBNull.Value ? -1 : Convert.ToInt32(_row["workimportance"]); } set { Set("workimportance", value); } }
        public string SubjectFormat { get { return Str("subjectformat"); } set { Set("subjectformat", value); } }
        public string DraftOpinion { get { return Str("draftopinion"); } set { Set("draftopinion", value); } }
        public string ToDeptOIDsInRow { get { return Str("addressdeptoids"); } set { Set("addressdeptoids", value); } }
        public string ToUserOIDsInRow { get { return Str("touseroids"); } set { Set("touseroids", value); } }
        /// <summary>
        /// The cached names belong to the old list and are dropped.
        /// </summary>
        public string UserOIDsInRow { set { Set("useroids", value); _userNames = null; _userPostNames = null; } }
        public string DelayUserOIDsInRow { set { Set("delayuseroids", value); _delayUserNames = null; } }
        public string PreInformMsg { get { return Str("preinformmsg"); } set { Set("preinformmsg", value); } }
        public string DelayMsg { get { return Str("delaymsg"); } set { Set("delaymsg", value); } }
        public string DelayMsg2 { get { return Str("delaymsg2"); } set { Set("delaymsg2", value); } }
        public int PreInformInterval { get { return Int(_row["preinforminterval"]); } set { Set("preinforminterval", value); } }
        public string PreInformTimeInRow { set { Set("preinformtime", value); } }
        public string TaskTimeInRow { set { Set("tasktime", value); } }
        public int IntervalType { get { return Int(_row["intervaltype"]); } set { Set("intervaltype", value); } }
        public string IntervalsInRow { set { Set("intervals", value); } }
        public int MonthIntervalType { get { return Int(_row["monthintervaltype"]); } set { Set("monthintervaltype", value); } }
        public string MonthIntervalsInRow { set { Set("monthintervals", value); } }

        #endregion

        #region 时间设置

        private int Part(string col, int index)
        {
            // Splits on both ':' and ',', so "08:30" gives hour 8 and minute 30. A missing or
            // non-numeric part reads as 0.
            string[] ss = Str(col).Split(':', ',');
            int n;
            return (index < ss.Length && int.TryParse(ss[index], out n)) ? n : 0;
        }

        public int TaskTimeH { get { return Part("tasktime", 0); } }
        public int TaskTimeM { get { return Part("tasktime", 1); } }
        public int PreInformTimeD { get { return Part("preinformtime", 0); } }
        public int PreInformTimeH { get { return Part("preinformtime", 1); } }
        public int PreInformTimeM { get { return Part("preinformtime", 2); } }
        /// <summary>按天/按周时的间隔 N-1</summary>
        public int IntervalIndex { get { return Part("intervals", 0); } }

        /// <summary>按月时所选的月份（1-12），存为"一月,二月"或数字</summary>
        public List<int> Months
        {
            get
            {
                List<int> lst = new List<int>();
                foreach (string s in Str("intervals").Split(','))
                {
                    int m;
                    // Plain numbers are used as they are. Otherwise a trailing 月 is stripped and
                    // the name looked up: "十二月" becomes 12. Unknown names give 0 and are dropped
                    // by the range check. Duplicates are removed, and stored order is kept.
                    if (!int.TryParse(s, out m))
                    {
                        m = Array.IndexOf(ChsNums, s.Trim().TrimEnd('月')) + 1;
                    }
                    if (m >= 1 && m <= 12 && !lst.Contains(m))
                    {
                        lst.Add(m);
                    }
                }
                return lst;
            }
        }

        /// <summary>每月第几日时为日期-1；按星期时 0 第一个，1 最后一个</summary>
        public int MonthIntervalIndex1
        {
            get
            {
                // Split always yields at least one element, so [0] exists even for "".
                string s = Str("monthintervals").Split(',')[0];
                if (MonthIntervalType == 1)
                {
                    // Anything other than "最后一个" counts as the first.
                    return s == "最后一个" ? 1 : 0;
                }
                int n;
                // A parse failure leaves n at 0, which is day 1.
                int.TryParse(s, out n);
                return n;
            }
        }

        /// <summary>按星期时星期几：0 星期一 … 6 星期日</summary>
        public int MonthIntervalIndex2
        {
            get
            {
                string[] ss = Str("monthintervals").Split(',');
                // An unknown weekday name gives -1, clamped to 0 (Monday).
                return ss.Length > 1 ? Math.Max(0, Array.IndexOf(WeekNames, ss[1])) : 0;
            }
        }

        /// <summary>重新读取描述类属性（执行人、延时通知用户的名称）</summary>
        public void ResetDescProperties(int mode)
        {
            // Clears every cached lookup. The next reads go back to the database.
            _userNames = null;
            _userPostNames = null;
            _delayUserNames = null;
            _biz = null;
        }

        /// <summary>时间设置的说明</summary>
        public string TimeDesc
        {
            get
            {
                string time = string.Format("{0:00}:{1:00}", TaskTimeH, TaskTimeM);
                // The stored value is N-1, so 0 means every day or week.
                int n = IntervalIndex + 1;
                string desc;
                if (IntervalType == 0)
                {
                    desc = n == 1 ? "每天" : string.Format("每{0}天", n);
                }
                else if (IntervalType == 1)
                {
                    // DayOfWeek Sunday (0) maps to 6, 星期日. With no start date, DateTime.MinValue
                    // is a Monday.
                    desc = (n == 1 ? "每周" : string.Format("每{0}周", n)) + WeekNames[((int)StartDate.DayOfWeek + 6) % 7];
                }
                else
                {
                    List<int> months = Months;
                    string ms = "";
                    foreach (int m in months)
                    {
                        ms += (ms == "" ? "" : "、") + ChsNums[m - 1] + "月";
                    }
                    // All twelve months are shown as 每月 instead of being listed, for example
                    // "每月15日 08:30".
                    desc = months.Count == 12 ? "每月" : ms;
                    if (MonthIntervalType == 0)
                    {
                        desc += string.Format("{0}日", MonthIntervalIndex1 + 1);
                    }
                    else
                    {
                        desc += (MonthIntervalIndex1 == 1 ? "最后一个" : "第一个") + WeekNames[MonthIntervalIndex2];
                    }
                }
                desc = desc + " " + time;
                if (StartDate != DateTime.MinValue)
                {
                    desc += string.Format("，{0}起", StartDate.ToString("yyyy-MM-dd"));
                }
                if (EndDate != DateTime.MinValue)
                {
                    desc += string.Format("，{0}止", EndDate.ToString("yyyy-MM-dd"));
                }
                return desc;
            }
        }

        /// <summary>某月中任务所在的日期（按月设置）</summary>
        private DateTime DayInMonth(int year, int month)
        {
            int days = DateTime.DaysInMonth(year, month);
            if (MonthIntervalType == 0)
            {
                // The day is clamped to the month length: index 30 (the 31st) in a 28-day February
                // gives the 28th.
                return new DateTime(year, month, Math.Min(MonthIntervalIndex1 + 1, days));
            }
            // Monday-first index to DayOfWeek: 6 (Sunday) becomes 0, and 0 (Monday) becomes 1.
            DayOfWeek week = (DayOfWeek)((MonthIntervalIndex2 + 1) % 7);
            // Walks back from the last day or forward from the first, at most six steps.
            DateTime dt = MonthIntervalIndex1 == 1 ? new DateTime(year, month, days) : new DateTime(year, month, 1);
            while (dt.DayOfWeek != week)
            {
                dt = dt.AddDays(MonthIntervalIndex1 == 1 ? -1 : 1);
            }
            return dt;
        }

        /// <summary>
        /// fromTime 之后（不含）的第一个执行时间，不早于开始日期；超过结束日期或设置无效时为 DateTime.MinValue。
        /// 节假日顺延不在此计算（由 PublicAssistant.GetFirstWorkDate 处理）。
        /// </summary>
        public DateTime CalculateNextTime(DateTime fromTime)
        {
            // Without a start date, counting begins on fromTime's day.
            DateTime start = StartDate == DateTime.MinValue ? fromTime.Date : StartDate.Date;
            TimeSpan time = new TimeSpan(TaskTimeH, TaskTimeM, 0);
            DateTime result = DateTime.MinValue;
            if (IntervalType == 0 || IntervalType == 1)
            {
                // The step is in days. An IntervalIndex of 1 with weekly type gives 14.
                int step = (IntervalIndex + 1) * (IntervalType == 1 ? 7 : 1);
                DateTime dt = start + time;
                if (dt <= fromTime)
                {
                    // Jumps whole steps, then steps until strictly after fromTime. Example: 09:00
                    // on the start day, step 3, fromTime 9 days and 3 hours later. The jump lands
                    // 9 days on, at 09:00, which is not after fromTime, so one more step gives day
                    // 12.
                    dt = dt.AddDays(((int)(fromTime - dt).TotalDays / step) * step);
                    while (dt <= fromTime)
                    {
                        dt = dt.AddDays(step);
                    }
                }
                result = dt;
            }
            else
            {
                List<int> months = Months;
                // The monthly search begins in the month of the later of start and fromTime.
                DateTime from = fromTime < start ? start : fromTime.Date;
                // 13 months are checked so a lone month already passed this year is found next
                // year. No selected months gives MinValue.
                for (int i = 0; i <= 12 && months.Count > 0; i++)
                {
                    DateTime m = new DateTime(from.Year, from.Month, 1).AddMonths(i);
                    if (!months.Contains(m.Month))
                    {
                        continue;
                    }
                    DateTime dt = DayInMonth(m.Year, m.Month) + time;
                    // ">= start" skips a day earlier in the start month than the start date.
                    if (dt > fromTime && dt >= start)
                    {
                        result = dt;
                        break;
                    }
                }
            }
            // This compares against the full end timestamp. With an end date at 00:00, a run later
            // that same day counts as past the end.
            if (EndDate != DateTime.MinValue && result > EndDate)
            {
                return DateTime.MinValue;
            }
            return result;
        }

        /// <summary>
        /// 执行时间 execTime（加 addDays 天）所在的任务时间段：从上一个执行日的次日（或开始日期）到执行日。
        /// weekCheckMode 为 1 时，按周的任务时间段从该周的星期一起；monthCheckMode 为 1 时，按月的任务时间段从该月 1 日起。
        /// </summary>
        public void GetTimesInExecTime(DateTime execTime, ref DateTime startTime, ref DateTime endTime, int addDays, int weekCheckMode, int monthCheckMode = 0)
        {
            // The shift applies before the period is computed.
            execTime = execTime.AddDays(addDays);
            endTime = execTime.Date;
            if (IntervalType == 1 && weekCheckMode == 1)
            {
                // Goes back to Monday of endTime's week, then IntervalIndex whole weeks. A
                // Wednesday with IntervalIndex 1 goes back 2 + 7 = 9 days.
                startTime = endTime.AddDays(-(((int)endTime.DayOfWeek + 6) % 7) - 7 * IntervalIndex);
            }
            else if (IntervalType == 2 && monthCheckMode == 1)
            {
                startTime = new DateTime(endTime.Year, endTime.Month, 1);
            }
            else
            {
                DateTime prev = DateTime.MinValue;
                // The probe goes back one full interval (366 days for monthly) so that walking
                // forward reaches the run before endTime's day.
                DateTime probe = endTime.AddDays(-(IntervalType == 0 ? IntervalIndex + 1 : IntervalType == 1 ? 7 * (IntervalIndex + 1) : 366));
                // The loop stops at MinValue (past the end or no months) or at the first run on or
                // after endTime's day.
                for (DateTime t = CalculateNextTime(probe); t != DateTime.MinValue && t.Date < endTime; t = CalculateNextTime(t))
                {
                    prev = t;
                }
                // With no earlier run, the period begins at the start date if that is set and not
                // after endTime. Otherwise it is endTime's single day.
                startTime = prev == DateTime.MinValue ? (StartDate == DateTime.MinValue || StartDate > endTime ? endTime : StartDate.Date) : prev.Date.AddDays(1);
            }
            // The period never begins before the start date when that date lies inside it.
            if (StartDate != DateTime.MinValue && startTime < StartDate.Date && StartDate.Date <= endTime)
            {
                startTime = StartDate.Date;
            }
        }

        /// <summary>更新下次执行时间的 SQL</summary>
        public string GetSql_UpdateNextTime(DateTime nextTime)
        {
            // An unsaved task has TaskOID 0.
            return string.Format("update con_scheduledtask set nexttime = '{0}' where oid = {1}", nextTime.ToString("yyyy-MM-dd HH:mm:ss"), TaskOID);
        }

        #endregion

        #region 主题和消息

        /// <summary>把格式中的 {yyyy}、{MM}… 等（配置 cfgKey 所列）换成时间的对应部分</summary>
        private static string FormatTime(string format, DateTime time, string cfgKey)
        {
            if (string.IsNullOrEmpty(format))
            {
                return format;
            }
            // The setting lists tokens such as "{yyyy},{MM}". A missing setting means nothing is
            // replaced.
            foreach (string f in (ConfigurationManager.AppSettings[cfgKey] ?? "").Split(','))
            {
                // "{}" and shorter tokens are skipped.
                if (f.Length > 2 && f.StartsWith("{") && f.EndsWith("}"))
                {
                    // The braces are stripped and the rest used as a DateTime format, for example
                    // {MM} becomes 03 in March.
                    format = format.Replace(f, time.ToString(f.Substring(1, f.Length - 2)));
                }
            }
            return format;
        }

        /// <summary>工作主题：主题格式中的时间格式（SCHAutoFMTsForSubject）换成执行时间（加 addDays 天）</summary>
        public string FormatSubject(DateTime time, int addDays = 0)
        {
            return FormatTime(SubjectFormat, time.AddDays(addDays), "SCHAutoFMTsForSubject");
        }

        /// <summary>消息：msg 为空时用配置 defKey 的格式，{0} 为工作主题（或流程名），{1} 为 names；时间格式（SCHAutoFMTs）换成执行时间</summary>
        private string FormatMsg(string msg, string defKey, DateTime time, int addDays, string names)
        {
            string subject = FormatSubject(time, addDays);
            if (string.IsNullOrEmpty(subject))
            {
                // An empty subject falls back to the business name.
                subject = BizName;
            }
            if (string.IsNullOrEmpty(msg))
            {
                msg = ConfigurationManager.AppSettings[defKey] ?? "";
            }
            // {0} and {1} are replaced as plain text, so other braces survive. The SCHAutoFMTs
            // pass then also reaches time tokens inside the inserted subject and names.
            return FormatTime(msg.Replace("{0}", subject).Replace("{1}", names), time.AddDays(addDays), "SCHAutoFMTs");
        }

        /// <summary>提前通知消息</summary>
        public string FormatPreInformMsg(DateTime time, int addDays = 0)
        {
            // Auto-draft tasks use a different default text.
            return FormatMsg(PreInformMsg, AutoDraft ? "SCHDefInfromFMTAuto" : "SCHDefInfromFMT", time, addDays, UserNamesString3);
        }

        /// <summary>延时时通知执行人的消息</summary>
        public string FormatDelayMsg(DateTime time, int addDays = 0)
        {
            return FormatMsg(DelayMsg, "SCHDefDelayFMT1", time, addDays, UserNamesString3);
        }

        /// <summary>延时时通知其他用户的消息，{1} 为执行人 userOIDs 的名称</summary>
        public string FormatDelayMsg2(DateTime time, long[] userOIDs)
        {
            string names = "";
            foreach (long oid in userOIDs)
            {
                // Executors without a loaded name appear as their OID.
                names += (names == "" ? "" : ",") + (UserNames3.ContainsKey(oid) ? UserNames3[oid] : oid.ToString());
            }
            return FormatMsg(DelayMsg2, "SCHDefDelayFMT2", time, 0, names);
        }

        #endregion

        #region 流程、部门、人员

        private DataRow Biz
        {
            get
            {
                if (_biz == null)
                {
                    DataTable dt = new DatabaseHelper().ExecuteDataTable("select b.name, b.definitionoid, b.departmentoid, c.name as catalogname, d.shortname as deptname, " +
                        "f.version from eng_business b left join eng_businesscatalog c on b.catalogoid = c.oid left join eng_department d on b.departmentoid = d.oid " +
                        "left join eng_businessdefinition f on b.definitionoid = f.oid where b.oid = @p0", BizOID);
                    // With no business, an empty row makes every Biz property read "" or 0,
                    // because DBNull converts to "".
                    _biz = dt.Rows.Count > 0 ? dt.Rows[0] : dt.NewRow();
                }
                return _biz;
            }
        }

        public string BizName { get { return Convert.ToString(Biz["name"]); } }
        public string BizCatalogName { get { return Convert.ToString(Biz["catalogname"]); } }
        /// <summary>流程当前启用的版本，未启用时为空</summary>
        public string BizVersion { get { return Convert.ToString(Biz["version"]); } }
        public long BizDefOID { get { return Biz["definitionoid"] == DBNull.Value ? 0 : Convert.ToInt64(Biz["definitionoid"]); } }
        public long DeptOID { get { return Biz["departmentoid"] == DBNull.Value ? 0 : Convert.ToInt64(Biz["departmentoid"]); } }
        public string DeptName { get { return Convert.ToString(Biz["deptname"]); } }

        public string CreatorName
        {
            get
            {
                if (CreatorOID == 0)
                {
                    return "";
                }
                // max() always returns one row, NULL for an unknown user, which converts to "".
                return Convert.ToString(new DatabaseHelper().ExecuteDataTable("select max(name) from eng_user where oid = @p0", CreatorOID).Rows[0][0]);
            }
        }

        private static long[] ParseOIDs(string s)
        {
            List<long> lst = new List<long>();
            // Non-numeric and repeated entries are skipped and order is kept: "3,5,3,x" gives 3
            // and 5.
            foreach (string one in s.Split(','))
            {
                long oid;
                if (long.TryParse(one, out oid) && !lst.Contains(oid))
                {
                    lst.Add(oid);
                }
            }
            return lst.ToArray();
        }

        /// <summary>执行人（按设置的顺序）</summary>
        public long[] UserOIDs { get { return ParseOIDs(Str("useroids")); } }

        /// <summary>执行人 → 执行时所用的岗位</summary>
        public Dictionary<long, long> UserPostOIDs3 { get { return _userPosts; } }

        private void LoadUserNames()
        {
            _userNames = new Dictionary<long, string>();
            _userPostNames = new List<string>();
            DatabaseHelper helper = new DatabaseHelper();
            foreach (long oid in UserOIDs)
            {
                // A user with no saved post uses 0, which joins no post.
                long post = _userPosts.ContainsKey(oid) ? _userPosts[oid] : 0;
                // The left join keeps the user's name when there is no post.
                DataTable dt = helper.ExecuteDataTable("select u.name, p.name as postname, p.departmentname from eng_user u left join eng_actualpost p on p.oid = @p1 where u.oid = @p0", oid, post);
                // A user not found falls back to the OID text.
                string name = dt.Rows.Count > 0 ? Convert.ToString(dt.Rows[0]["name"]) : oid.ToString();
                _userNames[oid] = name;
                string postName = dt.Rows.Count > 0 && dt.Rows[0]["postname"] != DBNull.Value ? string.Format("{0}\\{1}", dt.Rows[0]["departmentname"], dt.Rows[0]["postname"]) : "";
                // The list runs parallel to UserOIDs, one entry per executor.
                _userPostNames.Add(postName == "" ? name : string.Format("{0}({1})", name, postName));
            }
        }

        /// <summary>执行人 → 姓名</summary>
        public Dictionary<long, string> UserNames3 { get { if (_userNames == null) LoadUserNames(); return _userNames; } }

        /// <summary>执行人姓名，逗号分隔</summary>
        public string UserNamesString3 { get { return string.Join(",", new List<string>(UserNames3.Values).ToArray()); } }

        /// <summary>每个执行人的"姓名(部门\岗位)"</summary>
        public List<string> UserPostNameList { get { if (_userPostNames == null) LoadUserNames(); return _userPostNames; } }

        /// <summary>延时时通知的其他用户</summary>
        public long[] DelayUserOIDs { get { return ParseOIDs(Str("delayuseroids")); } }

        /// <summary>延时通知用户 → "部门\姓名"</summary>
        public Dictionary<long, string> DelayUserNames
        {
            get
            {
                if (_delayUserNames == null)
                {
                    _delayUserNames = new Dictionary<long, string>();
                    foreach (long oid in DelayUserOIDs)
                    {
                        // Users not found are left out of the result.
                        DataTable dt = new DatabaseHelper().ExecuteDataTable("select d.shortname, u.name from eng_user u left join eng_department d on u.departmentoid = d.oid where u.oid = @p0", oid);
                        if (dt.Rows.Count > 0)
                        {
                            _delayUserNames[oid] = string.Format("{0}\\{1}", dt.Rows[0]["shortname"], dt.Rows[0]["name"]);
                        }
                    }
                }
                return _delayUserNames;
            }
        }

        /// <summary>自动发起时上传的附件</summary>
        public List<ScheduledTaskAttach> TaskAttachs { get { return _attachs; } }

        #endregion
    }

    /// <summary>计划任务的附件（CON_SCHEDULEDTASKATTACH）</summary>
    public class ScheduledTaskAttach
    {
        public ScheduledTaskAttach(string fileName, bool isReadOnly)
        {
            FileName = fileName;
            IsReadOnly = isReadOnly;
        }

        public string FileName { get; private set; }
        public bool IsReadOnly { get; private set; }
    }
}
