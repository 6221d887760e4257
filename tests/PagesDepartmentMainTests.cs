using System;
using System.Text.RegularExpressions;
using norviNia.Web.OracleDAL;
using Xunit;

namespace norviNia.Tests
{
    /// <summary>
    /// The main pages of a department over processes made through the engine: the work statistics of the root
    /// department (WorkInfoTotal/Main.aspx, which the statistics open on) and the monitoring page of a department without
    /// sub-departments (WorkMonitoring/MonitorMainForBasicLeader.aspx, where 返回 of its drill-down leads).
    /// </summary>
    public class PagesDepartmentMainTests : IDisposable
    {
        private readonly WorkMaker work = new WorkMaker();
        private readonly SiteClient site = new SiteClient();

        public PagesDepartmentMainTests()
        {
            site.SignIn(SiteClient.AdminId, SiteClient.AdminPwd);
        }

        public void Dispose()
        {
            work.Dispose();
        }

        // The figure of a link in the grid's row of a name; 0 without the row.
        private static int Figure(string page, string name, string link)
        {
            Match m = Regex.Match(WorkMaker.Row(page, name), "id=\"[^\"]*" + link + "[^\"]*\"[^>]*>\\s*(\\d+)");
            return m.Success ? int.Parse(m.Groups[1].Value) : 0;
        }

        // WorkInfoTotal/Main.aspx counted for today by people or by departments: [total, delayed, the name's work].
        private int[] Statistics(string contrast, string name, string link)
        {
            string today = DateTime.Now.ToString("yyyy-MM-dd");
            string page = site.PostBack("WorkInfoTotal/Main.aspx?Tag=2", SiteClient.Form("DateType", "radBYUser", "txtStartDate", today,
                "txtEndDate", today, "ConTrast", contrast, "btnSearch", " 统 计 "));
            Assert.Contains("总部", Regex.Match(page, "<strong id=\"depNameHead\">[^<]*").Value);
            Match total = Regex.Match(page, "id=\"hyTotal\"[^>]*>(\\d+)</a><a id=\"hyTotalDelay\"[^>]*>(?:包含(\\d+)个延期)?");
            return new[] { int.Parse(total.Groups[1].Value), total.Groups[2].Success ? int.Parse(total.Groups[2].Value) : 0, Figure(page, name, link) };
        }

        [Fact]
        public void RootStatisticsCountTheDaysProcessesOfItsPeopleAndSubDepartments()
        {
            int[] admin = Statistics("radBySelectUser", "系统管理员", "hyTotalUser");
            int approver = Statistics("radBySelectUser", "审批人", "hyTotalUser")[2];
            int department = Statistics("radByDep", "业务部", "hyTotal")[2];
            work.Draft("草稿");
            long late = work.Send(work.Draft("延迟"));
            DbAccess.Execute("update eng_process set limitdate = localtimestamp - interval '1 hour' where oid = :p0", WorkMaker.Proc(late));
            work.Finish(work.Send(work.Draft("办结")));

            // 系统管理员 drafted three, 审批人 had two; the late one counts as delayed for both of them
            int[] after = Statistics("radBySelectUser", "系统管理员", "hyTotalUser");
            Assert.Equal(new[] { admin[0] + 5, admin[1] + 2, admin[2] + 3 }, after);
            Assert.Equal(approver + 2, Statistics("radBySelectUser", "审批人", "hyTotalUser")[2]);
            // the sub-department 业务部 holds 审批人's post
            Assert.Equal(department + 2, Statistics("radByDep", "业务部", "hyTotal")[2]);

            // 跨子机构人员对比 over a period that ends on 31 December counts as the same period ending on the 30th when
            // nothing came in on the 31st: 系统管理员's item of December 2019, 审批人's of June 2020
            long drafted = work.Draft("跨年");
            long sent = work.Send(drafted);
            DbAccess.Execute("update eng_assignment set entertime = :p1 where oid = :p0", drafted, new DateTime(2019, 12, 15));
            DbAccess.Execute("update eng_assignment set entertime = :p1 where oid = :p0", sent, new DateTime(2020, 6, 1));
            Func<string, int> multiple = end =>
            {
                string page = site.PostBack("WorkInfoTotal/Main.aspx?Tag=2", SiteClient.Form("DateType", "radBYUser", "txtStartDate", "2019-12-01",
                    "txtEndDate", end, "ConTrast", "radMultiply", "lkUserContrast", "确 定"));
                Assert.Contains("hyTotalUser", WorkMaker.Row(page, "系统管理员"));
                return Figure(page, "系统管理员", "hyTotalUser");
            };
            Assert.Equal(multiple("2020-12-30"), multiple("2020-12-31"));
        }

        [Fact]
        public void ReturnFromALeafDepartmentsDrillDownShowsItsPeoplesPendingWork()
        {
            Func<string> back = () => site.PostBack("WorkMonitoring/DepWorkDetail.aspx?Oid=7010&ShortName=x&workState=1&retrunDepOid=7010",
                SiteClient.Form("btnReturn", "返  回"));
            string page = back();
            Assert.Contains("总部/业务部", page);
            int waiting = Figure(page, "审批人", "hyWaitUser");
            int total = Figure(page, "审批人", "hyTotalUser");

            work.Send(work.Draft("监控"));
            page = back();
            Assert.Equal(waiting + 1, Figure(page, "审批人", "hyWaitUser"));
            Assert.Equal(total + 1, Figure(page, "审批人", "hyTotalUser"));
            Assert.DoesNotContain("系统管理员", page);
        }
    }
}
