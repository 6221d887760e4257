using System;
using System.Net;
using System.Text.RegularExpressions;
using norviNia.Web.OracleDAL;
using Xunit;

namespace norviNia.Tests
{
    /// <summary>
    /// Flow monitoring (WorkMonitoring/*) and work statistics (WorkInfoTotal/*) over HTTP against the running
    /// site. The workflow engine is not written: the processes, steps and work items the pages count are
    /// created here as the engine would leave them, in a department of their own.
    /// </summary>
    public class PagesMonitoringTests : IDisposable
    {
        /// <summary>
        /// All OIDs lie in 5440000 to 5449999, the range Dispose deletes.
        /// </summary>
        private const long Dep = 5440001, User = 5440011, Post = 5440021;

        private readonly SiteClient site = new SiteClient();

        public PagesMonitoringTests()
        {
            Dispose();
            // A department of its own under 5000, so its counts hold only this work.
            DbAccess.Execute("insert into eng_department (oid, parentoid, shortname, orderid) values (:p0, 5000, 'Q4部门', 1)", Dep);
            DbAccess.Execute("insert into eng_user (oid, id, name, departmentoid) values (:p0, 'q4user', 'Q4用户', :p1)", User, Dep);
            DbAccess.Execute("insert into eng_actualpost (oid, name, departmentoid) values (:p0, 'Q4岗', :p1)", Post, Dep);
            DbAccess.Execute("insert into eng_userpost (useroid, postoid) values (:p0, :p1)", User, Post);
            site.SignIn(SiteClient.AdminId, SiteClient.AdminPwd);
        }

        public void Dispose()
        {
            foreach (string t in new[] { "eng_department", "eng_user", "eng_actualpost", "eng_process", "eng_activity", "eng_assignment" })
            {
                // Also removes what Work adds, because each work's process, step and work item
                // share one OID in this range.
                DbAccess.Execute("delete from " + t + " where oid between 5440000 and 5449999");
            }
            DbAccess.Execute("delete from eng_userpost where useroid between 5440000 and 5449999");
        }

        /// <summary>A process (business nature 1 or 21) with one step whose work item the user holds in the given state.</summary>
        private static void Work(long oid, string subject, int character, int assignState, bool overdue)
        {
            // Overdue work has a limit date of yesterday; other work gets one five days out.
            DbAccess.Execute("insert into eng_process (oid, subject, state, starttime, initiatoroid, bizcharacter, limitdate) values " +
                "(:p0, :p1, 2, localtimestamp, :p2, :p3, :p4)", oid, subject, User, character, overdue ? DateTime.Now.AddDays(-1) : DateTime.Now.AddDays(5));
            // The step reuses the process's OID, and the work item reuses the step's, so one OID
            // identifies the whole work.
            DbAccess.Execute("insert into eng_activity (oid, processoid, activityname, limitdate) values (:p0, :p0, '办理', :p1)",
                oid, overdue ? DateTime.Now.AddDays(-1) : DateTime.Now.AddDays(5));
            DbAccess.Execute("insert into eng_assignment (oid, activityoid, performeroid, postoid, state, entertime) values (:p0, :p0, :p1, :p2, :p3, localtimestamp)",
                oid, User, Post, assignState);
        }

        [Fact]
        public void MonitorCountsWaitingDoingAndOverdueWorkAndListsIt()
        {
            // State 1 for the work waiting to be signed for, 2 for the work being done, as the
            // subjects name them.
            Work(5440101, "Q4待签收延迟", 1, 1, true);
            Work(5440102, "Q4在办", 21, 2, false);

            string main = site.Get("WorkMonitoring/MonitorMain.aspx?Oid=5000");
            Assert.Contains("PersonWorkDetail.aspx?SelectUserOid=5440011&amp;workState=4", main);
            string dep = site.Get("WorkMonitoring/MonitorMain.aspx?Oid=5440001");
            Assert.Contains("Q4用户", dep);
            // The user's one overdue work is counted as (1).
            Assert.Contains(">(1)</a>", dep);

        }

        [Fact]
        public void PersonLinksOfADepartmentWithoutSubDepartmentsListTheWorkTheirColumnsCount()
        {
            string page = site.Get("WorkMonitoring/MonitorMainForBasicLeader.aspx?depId=5440001");
            foreach (string[] link in new[] { new[] { "hyTotalUserName", "待签收及在办" }, new[] { "hyWaitUser", "待签收" }, new[] { "hyDoingUser", "在办" }, new[] { "hyOverTimeUser", "延迟" } })
            {
                // _0 marks the first row. The page writes the quotes around openPage's argument as
                // &#39;.
                string url = Regex.Match(page, "_" + link[0] + "_0\"[^>]*href=\"javascript:openPage\\(&#39;([^\"]*)&#39;\\);\"").Groups[1].Value;
                Assert.Contains("用户【Q4用户】" + link[1] + "工作项", site.Get("WorkMonitoring/" + WebUtility.HtmlDecode(url)));
            }
        }

        [Fact]
        public void StatisticsTotalThePeriodsWorkAndDrillIntoTheDelayed()
        {
            Work(5440201, "Q4交办延迟", 1, 10, true);
            Work(5440202, "Q4自助", 21, 10, false);
            // The whole current year, so the work started now falls inside the period.
            string period = string.Format("DateType=ByYear&StartDate={0}-01-01&EndDate={0}-12-31", DateTime.Now.Year);

            string main = site.Get("WorkInfoTotal/MainForBasicLeader.aspx?Oid=5440001&" + period);
            // Two works in total, one of them delayed.
            Assert.Contains(">2</a><a id=\"hyTotalDelay\" class=\"red\"", main);
            Assert.Contains("SelectUserOid=5440011&amp;BizCharactercur=50\">(1)</a>", main);

            string delayed = site.Get(string.Format("WorkInfoTotal/PersonWorkDetail.aspx?SelectUserOid=5440011&deptOid=5440001&BizCharactercur=50&DateType=ByYear&startDate={0}-01-01&endDate={0}-12-31", DateTime.Now.Year));
            Assert.Contains("Q4交办延迟", delayed);
            Assert.DoesNotContain("Q4自助", delayed);
        }

        [Fact]
        public void ChartsAreDrawnAsImages()
        {
            var chart = site.Http.GetAsync(SiteClient.Root + "WorkMonitoring/zedgraphimage.aspx?waitNum=3&waitDelayNum=1&doingNum=2&doingDelayNum=0&SelectOID=5000").Result;
            Assert.Equal("image/png", chart.Content.Headers.ContentType.MediaType);
            // More than 1000 bytes, so the image holds a drawn chart and not just a header.
            Assert.True(chart.Content.ReadAsByteArrayAsync().Result.Length > 1000);
        }
    }
}
