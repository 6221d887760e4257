using System;
using System.Linq;
using System.Text.RegularExpressions;
using norviNia.Core.Engine.EAPI;
using norviNia.Web.Business.CurWork;
using norviNia.Web.OracleDAL;
using Xunit;

namespace norviNia.Tests
{
    /// <summary>
    /// Statistics over processes made through the engine (custbiz/lctj per user, common/delays, delayeditems, rjtimes,
    /// bktimes with their export), work done under delegation (ConsignReg/ConsignRegWorkQuery) and the monitoring
    /// drill-down with its pause, abort and resume (WorkMonitoring/DepBizDetail, PersonWorkDetail).
    /// </summary>
    public class PagesEngineStatsTests : IDisposable
    {
        private const string Users = "7030:审批人:7020:审批岗:7010:业务部|10000:系统管理员:10200:根机构管理员岗位:5000:总部";
        private readonly WorkMaker work = new WorkMaker();
        private readonly SiteClient site = new SiteClient();

        public PagesEngineStatsTests()
        {
            site.SignIn(SiteClient.AdminId, SiteClient.AdminPwd);
        }

        public void Dispose()
        {
            DbAccess.Execute("delete from frm_consignreg where oid = 8861001");
            work.Dispose();
        }

        // The step of a work item goes past its time limit a day ago.
        private static void Overdue(long assign)
        {
            DbAccess.Execute("update eng_activity set limitdate = localtimestamp - interval '1 day' where oid = (select activityoid from eng_assignment where oid = :p0)", assign);
        }

        // Per-user figures of custbiz/lctj for the two seeded users in the current month and all flows: [name, work, delayed].
        private string Lctj()
        {
            string page = site.Get("custbiz/lctj.aspx");
            page = site.PostBack("custbiz/lctj.aspx", page, SiteClient.Form("hdselectedusers", Users, "btnSelUser", "选择用户"));
            return site.PostBack("custbiz/lctj.aspx", page, SiteClient.Form("btnOK", "统 计", "ddlBizs", "7060"));
        }

        // The figures of a page of custbiz/lctj: the totals (processes, delayed ones), then work and delayed work of each user.
        private static int[] Figures(string page)
        {
            Match total = Regex.Match(page, "工作合计</span><span class=\"lbblueb\">\\((\\d+)\\)</span><span>份，其中延迟工作</span><span class=\"lbredb\">\\((\\d+)\\)");
            Func<string, Match> user = name => Regex.Match(WorkMaker.Row(page, name + "</td>"), name + "</td><td[^>]*>(?:<a[^>]*>)?(\\d+)(?:&nbsp;</a>)?</td><td[^>]*>(?:<a[^>]*>)?(\\d+)");
            Match b = user("审批人"), a = user("系统管理员");
            return new[] { total, b, a }.SelectMany(m => new[] { int.Parse(m.Groups[1].Value), int.Parse(m.Groups[2].Value) }).ToArray();
        }

        [Fact]
        public void UserStatisticsCountFinishedProcessesOncePerUserAndTheDelayedOnes()
        {
            int[] before = Figures(Lctj());
            // refused once, sent again and approved late; approved on time; still running
            long draft = work.Draft("拒后完成");
            long refused = work.Send(draft);
            Assert.True(new HandlerBll().Reject(refused, "缺附件", false, null));
            long again = work.Send(draft);
            Overdue(again);
            work.Finish(again);
            work.Finish(work.Send(work.Draft("按时完成")));
            work.Send(work.Draft("运行中"));

            int[] after = Figures(Lctj());
            // processes +2 (one delayed); 审批人 +2 (one delayed, the refused item not counted); 系统管理员 +2, none delayed
            Assert.Equal(new[] { 2, 1, 2, 1, 2, 0 }, after.Zip(before, (x, y) => x - y).ToArray());

            site.Get("Common/utl.aspx?cmd=regrequest&sk=");
            string delayed = site.Get("custbiz/procscommon.aspx?u=7030&d=1&biz=7060&pst=10");
            Assert.Contains(work.Tag + "拒后完成", delayed);
            Assert.DoesNotContain(work.Tag + "按时完成", delayed);
        }

        [Fact]
        public void PersonalStatisticsCountProcessesMadeThroughTheEngineUnderTheirWorkCharacter()
        {
            Func<int> total = () => int.Parse(Regex.Match(site.Get("CurWork/PersonWorkInfoTotal.aspx"), "id=\"hyTotal\"[^>]*>(\\d+)</a>").Groups[1].Value);
            Func<long, long> character = assign => DbAccess.ScalarInt64("select bizcharacter from eng_process where oid = :p0", WorkMaker.Proc(assign));
            int before = total();
            long draft = work.Draft("自助");
            long sent = work.Send(work.Draft("交办"));
            // the drafter's own work only: 自助 (21); sent from the root department down to 业务部: 领导交办 (1)
            Assert.Equal(21L, character(draft));
            Assert.Equal(1L, character(sent));
            Assert.Equal(before + 2, total());
        }

        [Fact]
        public void DelayRejectionAndReturnStatisticsListTheItemsAndExportThem()
        {
            long draft = work.Draft("统计");
            long refused = work.Send(draft);
            Assert.True(new HandlerBll().Reject(refused, "缺附件", false, null));
            long late = work.Send(draft);
            Overdue(late);
            DbAccess.Execute("update eng_process set limitdate = localtimestamp - interval '2 hour' where oid = :p0", WorkMaker.Proc(late));

            Assert.Contains(work.Tag + "统计", site.Get("common/delays.aspx"));

            string items = site.Get("common/delayeditems.aspx");
            PagesScriptsTests.Defines(PagesScriptsTests.WithScripts(site, "common/delayeditems.aspx"), "ShowDateControl", "dtjs_CheckDate");
            string row = WorkMaker.Row(items, work.Tag + "统计");
            Assert.Contains("审批人", row);
            Assert.Contains("1天", row);
            string xls = site.PostBack("common/delayeditems.aspx", items, SiteClient.Form("__EVENTTARGET", "lnkbtnExport", "hdUTF8", "1"));
            Assert.Contains("延时工作项统计", xls);
            Assert.Contains(work.Tag + "统计", xls);

            string rj = site.Get("common/rjtimes.aspx");
            row = WorkMaker.Row(rj, work.Tag + "统计");
            Assert.Contains("系统管理员", row);
            Assert.Matches(">审批人</td><td[^>]*>[^<]*</td><td[^>]*>1</td>", row);
            Assert.DoesNotContain(work.Tag + "统计", site.PostBack("common/rjtimes.aspx", rj, SiteClient.Form("txtBackTimes", "2", "btnOK", "统 计")));

            // the approver sends the work back to the drafter (as the engine's send-back leaves it)
            long back = DbAccess.ScalarInt64("select pkg_public_getobjectid('ENG_ASSIGNMENT')");
            DbAccess.Execute("update eng_assignment set state = 12, leavetime = localtimestamp where oid = :p0", late);
            DbAccess.Execute("insert into eng_assignment (oid, activityoid, performeroid, postoid, entertime, state) select :p0, activityoid, performeroid, postoid, localtimestamp, 1 " +
                "from eng_assignment where oid = :p1", back, draft);
            DbAccess.Execute("insert into eng_assignlog (assignoid, fromassignoid) values (:p0, :p1)", back, late);
            string bk = site.Get("common/bktimes.aspx");
            bk = site.PostBack("common/bktimes.aspx", bk, SiteClient.Form("txtBackTimes", "1", "btnOK", "统 计"));
            row = WorkMaker.Row(bk, work.Tag + "统计");
            Assert.Matches(">系统管理员</td><td[^>]*>1</td>", row);
            Assert.Contains("审批人", row);
            Assert.Contains(work.Tag + "统计", site.PostBack("common/bktimes.aspx", bk, SiteClient.Form("__EVENTTARGET", "lnkbtnExport", "hdUTF8", "1", "txtBackTimes", "1")));

            // a user without the statistics rights gets no figures by posting the pages back
            var shenpi = new SiteClient();
            shenpi.SignIn("shenpi", SiteClient.AdminPwd);
            foreach (string url in new[] { "common/delayeditems.aspx", "common/rjtimes.aspx", "common/bktimes.aspx" })
            {
                Assert.DoesNotContain(work.Tag + "统计", shenpi.PostBack(url, SiteClient.Form("__EVENTTARGET", "", "hdSelBizOID", "-1", "txtBackTimes", "1", "btnOK", "统 计")));
            }
        }

        [Fact]
        public void DelegatedWorkIsListedForTheConsigner()
        {
            DbAccess.Execute("insert into frm_consignreg (oid, useroid, userpostoid, replaceuseroid, state, createdate, confirmdate, updatestate, issendsms) " +
                "values (8861001, 7030, 7020, 10000, 1, localtimestamp - interval '1 hour', localtimestamp - interval '1 hour', 0, 0)");
            work.Send(work.Draft("委托办理"));
            SiteClient b = new SiteClient();
            b.SignIn("shenpi", "ecos123");
            string page = b.Get("ConsignReg/ConsignRegWorkQuery.aspx");
            string row = WorkMaker.Row(page, work.Tag + "委托办理");
            Assert.Contains("系统管理员", row);
            Assert.Contains("审批岗", row);
            Assert.Contains("运行中", row);
            page = b.PostBack("ConsignReg/ConsignRegWorkQuery.aspx", page, SiteClient.Form("Txt_StartDate", DateTime.Now.AddDays(1).ToString("yyyy-MM-dd"), "BtnQueryConsign", "查　询"));
            Assert.DoesNotContain(work.Tag + "委托办理", page);
        }

        [Fact]
        public void MonitoringDrillDownPausesResumesAndAbortsAProcess()
        {
            long proc = WorkMaker.Proc(work.Send(work.Draft("监控")));
            string url = "WorkMonitoring/DepBizDetail.aspx?Oid=5000&ShortName=root&workState=0&retrunDepOid=5000";
            string page = site.Get(url);
            Func<string, string, string> act = (button, reason) =>
            {
                string target = Regex.Match(WorkMaker.Row(page, work.Tag + "监控"), "__doPostBack\\(&#39;(CtrlGrid\\$ctl\\d+\\$" + button + ")&#39;").Groups[1].Value;
                Assert.NotEqual("", target);
                return page = site.PostBack(url, page, SiteClient.Form("__EVENTTARGET", target, "__EVENTARGUMENT", "", "txtReason", reason));
            };
            act("lnkbtnSuspend", "0检查");
            Assert.Equal(4L, WorkMaker.State(proc));
            Assert.Equal("检查", DbAccess.Scalar("select suspendmsg from eng_process where oid = :p0", proc));
            act("lnkbtnResume", "03");
            Assert.Equal(2L, WorkMaker.State(proc));

            string person = "WorkMonitoring/PersonWorkDetail.aspx?SelectUserOid=7030&workState=0&retrunDepOid=7010";
            page = site.Get(person);
            string target2 = Regex.Match(WorkMaker.Row(page, work.Tag + "监控"), "__doPostBack\\(&#39;(CtrlGrid\\$ctl\\d+\\$lnkbtnCancel)&#39;").Groups[1].Value;
            site.PostBack(person, page, SiteClient.Form("__EVENTTARGET", target2, "__EVENTARGUMENT", "", "txtReason", "0撤销"));
            Assert.Equal(14L, WorkMaker.State(proc));
            Assert.Equal(1L, DbAccess.ScalarInt64("select count(*) from ims_message where receiveroid = 7030 and context = :p0", "业务【" + work.Tag + "监控】已被中止：撤销"));
        }
    }
}
