using System;
using System.Text.RegularExpressions;
using norviNia.Core.Engine.EAPI;
using norviNia.Core.Meta;
using norviNia.Core.Meta.EAPI;
using norviNia.Web.Business.CurWork;
using norviNia.Web.OracleDAL;
using Xunit;

namespace norviNia.Tests
{
    /// <summary>
    /// The customer's goods purchase plan (Customer/pelnelia) on its seeded flow 物品采购计划: rows entered in the drafter's
    /// work item, the process started, the rows seen by the approver and summed in the reports.
    /// </summary>
    public class PagesPurchasePlanTests : IDisposable
    {
        private const long Def = 86050, XForm = 86070;
        /// <summary>
        /// The tick suffix gives each test instance its own prefix, so the "like tag%" deletes in
        /// Dispose reach only rows and processes this instance made. For example, ticks ending in
        /// 123456 give "PP123456".
        /// </summary>
        private readonly string tag = "PP" + DateTime.Now.Ticks % 1000000;
        private readonly SiteClient site = new SiteClient();

        public PagesPurchasePlanTests()
        {
            site.SignIn(SiteClient.AdminId, SiteClient.AdminPwd);
        }

        public void Dispose()
        {
            // Children are deleted before their parents, and eng_process goes last, because procs
            // looks processes up by subject. If eng_process were deleted first, procs would match
            // nothing and the log, assignment and activity rows would stay.
            DbAccess.Execute("delete from xbiz_wpcgjhb where wpmc like :p0", tag + "%");
            string procs = "(select oid from eng_process where subject like :p0)";
            DbAccess.Execute("delete from eng_assignlog where assignoid in (select a.oid from eng_assignment a inner join eng_activity b on a.activityoid = b.oid where b.processoid in " + procs + ")", tag + "%");
            DbAccess.Execute("delete from eng_assignment where activityoid in (select oid from eng_activity where processoid in " + procs + ")", tag + "%");
            DbAccess.Execute("delete from eng_activity where processoid in " + procs, tag + "%");
            DbAccess.Execute("delete from eng_process where subject like :p0", tag + "%");
            // This removes the grant that FinishingThePlanCompletesItsRows inserts. It runs after
            // both tests.
            DbAccess.Execute("delete from eng_userxbiz where xbizname = 'XBIZ_WPCGJHB' and useroid = 10000");
        }

        private string AddRow(long assign, string name, string count)
        {
            string url = "Customer/pelnelia/pplanedit.aspx?assign=" + assign;
            return site.PostBack(url, SiteClient.Form("txtWPMC", name, "txtGGXH", "A4", "txtJSDW", "包", "txtCGSL", count, "txtCKDJ", "20.5", "btnSave", "添 加"));
        }

        [Fact]
        public void PlanIsEnteredStartedAndReported()
        {
            // The subject starts with tag, so Dispose finds this process and its activities.
            long draft = new ProcessController().StartProcess(Def, tag + "采购", WorkImportance.General, 10000, 10200, 0, 0, BusinessSecrecyLevel.NONE, 0).AssignOID;
            // A quantity of 0 is refused and saves no row, so the three records counted below are
            // 纸 10, 纸 5 and 笔 3.
            Assert.Contains("请输入有效数量", AddRow(draft, tag + "纸", "0"));
            Assert.Contains("window.returnValue=1", AddRow(draft, tag + "纸", "10"));
            AddRow(draft, tag + "纸", "5");
            AddRow(draft, tag + "笔", "3");
            // the work page's tab opens the plan where main.aspx puts it (../customer/ and the form's custom page), and the
            // drafter sees the rows he added, each with its delete and edit icons
            site.Get("Common/utl.aspx?cmd=regrequest&sk=" + draft + "wkitem");
            string tab = Regex.Match(site.Get("CurWork/main.aspx?assign=" + draft + "&source=wkitem"), @"\.\./customer/[^""']*xform=" + XForm + "[^\"']*").Value;
            Assert.Equal(string.Format("../customer/pelnelia/pplans.aspx?assign={0}&xform={1}&source=wkitem", draft, XForm), tab);
            // Dropping "../" makes the tab's link relative to the site root, for example
            // "customer/pelnelia/pplans.aspx?...".
            string list = site.Get(tab.Substring(3));
            Assert.Contains("onaddnew()", list);
            Assert.Contains("(共3条记录)", list);
            Assert.Equal(3, Regex.Matches(list, "onclick=\"ondelete\\(").Count);

            HandlerBll hb = new HandlerBll();
            ActivityInstructionList ais = hb.GetSubmitInstruction(draft).ActivityInstructions;
            // This names a performer for the first next activity the submit goes to.
            ais[0].PerformerInstructions.Add(new PerformerInstruction(7030, 7020, 0, 0));
            Assert.True(hb.SubmitBizWork(draft, ais, false, null), hb.Error);
            // The approver's assignment is found through the log row written when the draft was
            // submitted.
            long approval = DbAccess.ScalarInt64("select assignoid from eng_assignlog where fromassignoid = :p0", draft);
            Assert.Contains("当前工作项已不可编辑", AddRow(draft, tag + "尺", "1"));

            list = site.Get(string.Format("Customer/pelnelia/pplans.aspx?assign={0}&xform={1}&source=wkitem", approval, XForm));
            Assert.Contains("(共3条记录)", list);
            // The approver sees the same rows, but with no delete icons.
            Assert.DoesNotContain("onclick=\"ondelete(", list);

            long proc = DbAccess.ScalarInt64("select processoid from eng_activity where oid = (select activityoid from eng_assignment where oid = :p0)", draft);
            // the process view lists them with the applying department and the person who entered each
            list = site.Get(string.Format("customer/pelnelia/pplans.aspx?proc={0}&xform={1}&source=qksearch", proc, XForm));
            Assert.Contains("(共3条记录)", list);
            Assert.Contains("录入人", list);
            string rpt = site.Get("Customer/pelnelia/pplans_rpt.aspx?proc=" + proc);
            // The two 纸 rows are summed in the report: 10 + 5 = 15.
            Assert.Matches(tag + "纸</td><td[^>]*>A4</td><td[^>]*>包</td><td[^>]*>15</td>", rpt);
            Assert.Matches(tag + "笔</td><td[^>]*>A4</td><td[^>]*>包</td><td[^>]*>3</td>", rpt);
            Assert.Contains(tag + "纸", site.Get("Customer/pelnelia/pplans_rpt_fully_customized.aspx"));
            Assert.Contains("参数错误", site.Get("Customer/pelnelia/pplans_rpt.aspx?ft=3"));
        }

        [Fact]
        public void FinishingThePlanCompletesItsRows()
        {
            long draft = new ProcessController().StartProcess(Def, tag + "完成", WorkImportance.General, 10000, 10200, 0, 0, BusinessSecrecyLevel.NONE, 0).AssignOID;
            long proc = DbAccess.ScalarInt64("select processoid from eng_activity where oid = (select activityoid from eng_assignment where oid = :p0)", draft);
            // Rows are inserted straight under this process with state 2. Their wpmc starts with
            // tag, so Dispose removes them.
            DbAccess.Execute("insert into xbiz_wpcgjhb (oid, wpmc, procoid, state) values (:p0, :p1, :p2, 2), (:p3, :p1, :p2, 2)", 9720001L, tag + "纸", proc, 9720002L);
            HandlerBll hb = new HandlerBll();
            ActivityInstructionList ais = hb.GetSubmitInstruction(draft).ActivityInstructions;
            ais[0].PerformerInstructions.Add(new PerformerInstruction(7030, 7020, 0, 0));
            Assert.True(hb.SubmitBizWork(draft, ais, false, null), hb.Error);
            long approval = DbAccess.ScalarInt64("select assignoid from eng_assignlog where fromassignoid = :p0", draft);
            Assert.True(hb.act(approval), hb.Error);
            Assert.True(new ProcessController().FinishProcess(approval, 1));
            // Finishing the process moves both rows from state 2 to state 10.
            Assert.Equal(2L, DbAccess.ScalarInt64("select count(*) from xbiz_wpcgjhb where procoid = :p0 and state = 10", proc));
            // granted to a user, 业务数据 lists the table as a data table (type 0), and its 已完成 shows the rows
            DbAccess.Execute("insert into eng_userxbiz (xbizname, useroid, deptoids, enablerowfilter) values ('XBIZ_WPCGJHB', 10000, '5000+', 0)");
            Assert.Contains("onnodeclk('5000+', '总部', 0, 'XBIZ_WPCGJHB'", site.Get("biz/xbizdataindex.aspx"));
            // Each of the two rows shows its name once in the list.
            Assert.Equal(2, Regex.Matches(site.Get("Biz/xbizdata.aspx?type=0&name=XBIZ_WPCGJHB&ft=1&ftoid=5000&psize=20&_sk=pp_&pstate=2"), tag + "纸").Count);
        }
    }
}
