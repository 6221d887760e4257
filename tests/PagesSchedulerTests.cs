using System;
using System.Text.RegularExpressions;
using norviNia.Scheduler;
using norviNia.Web.OracleDAL;
using Xunit;

namespace norviNia.Tests
{
    /// <summary>
    /// Scheduled tasks admin (DepAdmin/scheming/*) and one's own scheduled tasks (scheming/*),
    /// over HTTP against the running site, and the next-run calculation of norviNia.Scheduler.ScheduledTask.
    /// A flow (ENG_BUSINESS) of the root department and a daily task run by admin are created here.
    /// </summary>
    public class PagesSchedulerTests : IDisposable
    {
        private const long Biz = 8660001, Task = 8660002;

        public PagesSchedulerTests()
        {
            Dispose();
            DbAccess.Execute("insert into eng_business (oid, name, departmentoid) values (:p0, 'R6计划流程', 5000)", Biz);
            DbAccess.Execute("insert into con_scheduledtask (oid, bizoid, workimportance, state, useroids, isanyuser, startdate, tasktime, intervaltype, intervals, " +
                "nexttime, autodraft, subjectformat, creatoroid, createtime) values (:p0, :p1, 0, 1, '10000', 1, date '2020-01-01', '18:30', 0, '0', " +
                "current_date + interval '1 day 18:30', 1, 'R6主题{yyyy}', 10000, localtimestamp)", Task, Biz);
            DbAccess.Execute("insert into con_scheduledtaskuser (taskoid, useroid, postoid) values (:p0, 10000, 10200)", Task);
        }

        public void Dispose()
        {
            DbAccess.Execute("delete from con_scheduledtaskattach where taskoid = :p0", Task);
            DbAccess.Execute("delete from con_scheduledtaskuser where taskoid = :p0", Task);
            DbAccess.Execute("delete from con_scheduledtask where oid in (:p0, 9770001)", Task);
            DbAccess.Execute("delete from eng_business where oid = :p0", Biz);
        }

        private static DateTime NextTime()
        {
            return Convert.ToDateTime(DbAccess.Scalar("select nexttime from con_scheduledtask where oid = :p0", Task));
        }

        [Fact]
        public void AdminListsEditsSkipsAndDeletesATask()
        {
            SiteClient site = new SiteClient();
            site.SignInConsole(SiteClient.AdminId, SiteClient.AdminPwd);
            string list = site.Get("DepAdmin/scheming/list.aspx?d=5000&n=root");
            Assert.Contains("R6计划流程", list);
            Assert.Contains("每天 18:30", list);

            string edit = "DepAdmin/scheming/edit.aspx?d=5000&n=root&PostOid=10200&o=" + Task;
            site.PostBack(edit, site.Get(edit), SiteClient.Form("rdsTimeIntervalType", "rdEveryWeek", "ddlEveryWeekCount", "1", "txtStartDate$Calendar", "2024-03-01",
                "ddlHH", "09", "ddlMin", "15", "rdsExecUserType", "rdAnyUser", "rdsMonthIntervalType", "rdDayInMonth", "ddlState", "启用", "chkAutoDraft", "on",
                "ddlWorkImportance", "0", "txtSubjectFormat", "R6主题{yyyy}", "btnSave", "保 存"));
            DateTime next = NextTime();
            Assert.Equal(new TimeSpan(9, 15, 0), next.TimeOfDay);
            Assert.Equal(DayOfWeek.Friday, next.DayOfWeek);

            string url = "DepAdmin/scheming/view.aspx?oid=" + Task;
            site.PostBack(url, site.Get(url), SiteClient.Form("btnSkipOnce", "x"));
            Assert.Equal(next.AddDays(7), NextTime());

            Assert.Equal("ecoajaxok", site.Get("DepAdmin/scheming/del.aspx?oid=" + Task));
            Assert.Equal(-1, Convert.ToInt32(DbAccess.Scalar("select state from con_scheduledtask where oid = :p0", Task)));
        }

        [Fact]
        public void SkipInAViewMovesItsOwnTaskAfterAnotherViewWasOpened()
        {
            DbAccess.Execute("insert into con_scheduledtask (oid, bizoid, workimportance, state, useroids, isanyuser, startdate, tasktime, intervaltype, intervals, " +
                "nexttime, autodraft, creatoroid, createtime) values (9770001, :p0, 0, 1, '10000', 1, date '2020-01-01', '18:30', 0, '0', " +
                "current_date + interval '1 day 18:30', 1, 10000, localtimestamp)", Biz);
            SiteClient site = new SiteClient();
            site.SignInConsole(SiteClient.AdminId, SiteClient.AdminPwd);
            DateTime next = NextTime();
            string url = "DepAdmin/scheming/view.aspx?oid=" + Task, page = site.Get(url);
            site.Get("DepAdmin/scheming/view.aspx?oid=9770001");
            site.PostBack(url, page, SiteClient.Form("btnSkipOnce", "x"));
            Assert.Equal(next.AddDays(1), NextTime());
            Assert.Equal(next, Convert.ToDateTime(DbAccess.Scalar("select nexttime from con_scheduledtask where oid = 9770001")));
        }

        [Fact]
        public void ExecutorSeesTheTaskAndEditsItsSubjectFormat()
        {
            SiteClient site = new SiteClient();
            site.SignIn(SiteClient.AdminId, SiteClient.AdminPwd);
            Assert.Contains("R6计划流程", site.Get("scheming/list.aspx"));
            Assert.Contains("R6主题" + NextTime().Year, site.Get("scheming/view.aspx?oid=" + Task));

            site.PostBack("scheming/md.aspx?o=" + Task, SiteClient.Form("txtSubjectFormat", "R6新主题{MM}", "txtDraftOpinion", "按时完成", "ddlWorkImportance", "1", "btnOK", "x"));
            Assert.Equal("R6新主题{MM}", DbAccess.Scalar("select subjectformat from con_scheduledtask where oid = :p0", Task));
        }

        [Fact]
        public void OthersNeitherEditNorDeleteTheTask()
        {
            SiteClient shenpi = new SiteClient();
            shenpi.SignIn("shenpi", "ecos123");
            shenpi.PostBack("scheming/md.aspx?o=" + Task, SiteClient.Form("txtSubjectFormat", "R6别人的{MM}", "ddlWorkImportance", "1", "btnOK", "x"));
            Assert.Equal("R6主题{yyyy}", DbAccess.Scalar("select subjectformat from con_scheduledtask where oid = :p0", Task));
            Assert.DoesNotContain("file1", shenpi.Get("scheming/uf.aspx?o=" + Task));
            Assert.Equal("未授权访问。", shenpi.Get("DepAdmin/scheming/del.aspx?oid=" + Task));
            Assert.Equal(1, Convert.ToInt32(DbAccess.Scalar("select state from con_scheduledtask where oid = :p0", Task)));
        }

        [Fact]
        public void OrdinaryUserGetsNoneOfTheConsolesTaskPages()
        {
            SiteClient shenpi = new SiteClient();
            shenpi.SignIn("shenpi", "ecos123");
            Assert.DoesNotContain("golist(5000", shenpi.Get("DepAdmin/scheming/default.aspx?PostOid=10200"));
            Assert.DoesNotContain("R6计划流程", shenpi.Get("DepAdmin/scheming/list.aspx?d=5000&n=root"));
            Assert.DoesNotContain("R6计划流程", shenpi.Get("DepAdmin/scheming/view.aspx?oid=" + Task));
            Assert.DoesNotContain("R6主题", shenpi.Get("DepAdmin/scheming/edit.aspx?d=5000&n=root&o=" + Task));
            Assert.DoesNotContain("file1", shenpi.Get("DepAdmin/scheming/uf.aspx?o=" + Task));
        }

        [Fact]
        public void ExecutorRemovesAnAttachmentThroughAHiddenFrameOfTheView()
        {
            SiteClient site = new SiteClient();
            site.SignIn(SiteClient.AdminId, SiteClient.AdminPwd);
            string url = "scheming/view.aspx?oid=" + Task;
            string view = site.Get(url);
            // the commands post into a hidden frame, whose answer calls the view's onfileremoved through top
            string target = Regex.Match(view, "<form [^>]*target=\"(\\w+)\"").Groups[1].Value;
            Assert.Matches("<iframe [^>]*name=\"" + target + "\"[^>]*display: none", view);
            DbAccess.Execute("insert into con_scheduledtaskattach (taskoid, filename, isreadonly) values (:p0, 'R6附件.txt', 0)", Task);
            Assert.Contains("top.onfileremoved('R6附件.txt');", site.PostBack(url, view, SiteClient.Form("fieldCmd", "remove", "fieldArg", "R6附件.txt")));
        }

        /// <summary>The first run strictly after "from": every N days/weeks from the start date, chosen months' day or first/last weekday, within start and end.</summary>
        [Theory]
        [InlineData(0, "1", 0, null, null, "2024-03-10 09:00", "2024-03-11 18:30")] // every 2 days from 03-01: 03-11
        [InlineData(0, "0", 0, null, null, "2024-03-10 18:30", "2024-03-11 18:30")] // the same minute is past
        [InlineData(0, "0", 0, null, null, "2024-02-01 00:00", "2024-03-01 18:30")] // not before the start date
        [InlineData(1, "1", 0, null, null, "2024-03-02 00:00", "2024-03-15 18:30")] // every 2 weeks on the start's weekday (Friday)
        [InlineData(2, "一月,二月,三月,四月,五月,六月,七月,八月,九月,十月,十一月,十二月", 0, "30", null, "2024-03-31 19:00", "2024-04-30 18:30")] // day 31 falls on the month's last day
        [InlineData(2, "二月,十一月", 0, "0", null, "2024-03-05 00:00", "2024-11-01 18:30")] // months not chosen are skipped
        [InlineData(2, "三月,四月", 1, "最后一个,星期五", null, "2024-03-05 00:00", "2024-03-29 18:30")]
        [InlineData(2, "三月,四月", 1, "第一个,星期一", null, "2024-03-05 00:00", "2024-04-01 18:30")]
        [InlineData(0, "0", 0, null, "2024-03-10 23:59:59", "2024-03-10 19:00", null)] // past the end date: none
        public void NextRunTime(int intervalType, string intervals, int monthType, string monthIntervals, string end, string from, string expected)
        {
            ScheduledTask task = new ScheduledTask(true);
            task.StartDate = new DateTime(2024, 3, 1);
            task.EndDate = end == null ? DateTime.MinValue : DateTime.Parse(end);
            task.TaskTimeInRow = "18:30";
            task.IntervalType = intervalType;
            task.IntervalsInRow = intervals;
            task.MonthIntervalType = monthType;
            task.MonthIntervalsInRow = monthIntervals;

            Assert.Equal(expected == null ? DateTime.MinValue : DateTime.Parse(expected), task.CalculateNextTime(DateTime.Parse(from)));
        }
    }
}
