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
    /// Processes of the seeded two-step flow 两步审批 made through the engine (admin drafts, shenpi approves), for the
    /// pages that list and count them; Dispose removes every process whose subject starts with the tag.
    /// </summary>
    internal class WorkMaker : IDisposable
    {
        /// <summary>
        /// These OIDs must match the seeded flow 两步审批: the business, its definition, admin and
        /// admin's post, and shenpi with shenpi's post. Send names UserB and PostB as the
        /// performer, and Finish runs as that work item.
        /// </summary>
        public const long Biz = 7060, Def = 7050, Admin = 10000, AdminPost = 10200, UserB = 7030, PostB = 7020;
        /// <summary>
        /// The tag is "W" plus at most six digits, for example "W482913". Every subject starts with
        /// it, and Dispose deletes by that prefix, so each test instance cleans up only its own
        /// processes.
        /// </summary>
        public readonly string Tag = "W" + DateTime.Now.Ticks % 1000000;

        /// <summary>A draft of the flow by admin (in the business category 综合业务 of the root); returns its work item.</summary>
        public long Draft(string subject)
        {
            // The subject is prefixed with Tag so that Dispose can find the process again.
            return new ProcessController().StartProcess(Def, Tag + subject, WorkImportance.General, Admin, AdminPost, 7040, 0, BusinessSecrecyLevel.NONE, 0).AssignOID;
        }

        /// <summary>Sends a draft (or work given back to the drafter) to shenpi; returns shenpi's new work item.</summary>
        public long Send(long assign)
        {
            HandlerBll hb = new HandlerBll();
            // The first activity instruction is taken to be the step to shenpi. Adding shenpi as
            // its performer means the submit needs no picker.
            ActivityInstructionList ais = hb.GetSubmitInstruction(assign).ActivityInstructions;
            ais[0].PerformerInstructions.Add(new PerformerInstruction(UserB, PostB, 0, 0));
            Assert.True(hb.SubmitBizWork(assign, ais, false, null), hb.Error);
            // The newest log row coming from this item is the work item the submit just created
            // for shenpi.
            return DbAccess.ScalarInt64("select max(assignoid) from eng_assignlog where fromassignoid = :p0", assign);
        }

        /// <summary>shenpi accepts and approves: the process ends.</summary>
        public long Finish(long assignB)
        {
            // shenpi's item is accepted before the process is finished.
            Assert.True(new WorkListHandler().Accept(assignB));
            Assert.True(new ProcessController().FinishProcess(assignB, 1));
            return assignB;
        }

        public static long Proc(long assign)
        {
            // This maps a work item to its process through the item's activity.
            return DbAccess.ScalarInt64("select b.processoid from eng_assignment a inner join eng_activity b on a.activityoid = b.oid where a.oid = :p0", assign);
        }

        public static long State(long procOID)
        {
            return DbAccess.ScalarInt64("select state from eng_process where oid = :p0", procOID);
        }

        /// <summary>The table row of a list page that holds the text.</summary>
        public static string Row(string page, string text)
        {
            // The tempered token (?:(?!</tr>).)* keeps the match inside one row. Singleline lets
            // it span line breaks. If no row holds the text, the result is empty, so a Contains on
            // it fails.
            return Regex.Match(page, "<tr[^>]*>(?:(?!</tr>).)*" + Regex.Escape(text) + "(?:(?!</tr>).)*</tr>", RegexOptions.Singleline).Value;
        }

        public void Dispose()
        {
            // Every delete below selects through this subquery on the process subject. The process
            // rows must therefore go last, or the child rows could no longer be found.
            string procs = "(select oid from eng_process where subject like :p0)";
            DbAccess.Execute("delete from xbiz_fymx where procoid in " + procs, Tag + "%");
            DbAccess.Execute("delete from eng_assignlog where assignoid in (select a.oid from eng_assignment a inner join eng_activity b on a.activityoid = b.oid where b.processoid in " + procs + ")", Tag + "%");
            DbAccess.Execute("delete from eng_assignment where activityoid in (select oid from eng_activity where processoid in " + procs + ")", Tag + "%");
            DbAccess.Execute("delete from eng_activity where processoid in " + procs, Tag + "%");
            // Messages carry the tag somewhere inside their context, not at its start, so the
            // pattern has a wildcard on both sides.
            DbAccess.Execute("delete from ims_message where context like :p0", "%" + Tag + "%");
            DbAccess.Execute("delete from eng_process where subject like :p0", Tag + "%");
        }
    }

    /// <summary>
    /// Searching work and processes over HTTP against the running site: CurWork/WorkSearch, flow/allprocs, flow/flowwork,
    /// flow/actwork, custbiz/frm and list, procscommon, procscustbz, CurWork/PersonWorkInfoTotal; suspending, resuming and
    /// cancelling a process from a list.
    /// </summary>
    public class PagesWorkListsTests : IDisposable
    {
        private readonly WorkMaker work = new WorkMaker();
        private readonly SiteClient site = new SiteClient();

        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets its own tag and its own
        /// signed-in admin session.
        /// </summary>
        public PagesWorkListsTests()
        {
            site.SignIn(SiteClient.AdminId, SiteClient.AdminPwd);
        }

        public void Dispose()
        {
            work.Dispose();
        }

        [Fact]
        public void WorkSearchFindsTheUsersProcessesBySubjectAndState()
        {
            work.Send(work.Draft("运行"));
            work.Finish(work.Send(work.Draft("完成")));
            string page = site.Get("CurWork/WorkSearch.aspx");
            // The search is narrowed to this test's tag, so processes left by other runs don't
            // affect the asserts.
            page = site.PostBack("CurWork/WorkSearch.aspx", page, SiteClient.Form("txtSubject", work.Tag, "rblState", "Running", "btnSearch", " 查 询 "));
            Assert.Contains(work.Tag + "运行", page);
            Assert.DoesNotContain(work.Tag + "完成", page);
            Assert.Contains("运行中", WorkMaker.Row(page, work.Tag + "运行"));
            page = site.PostBack("CurWork/WorkSearch.aspx", page, SiteClient.Form("txtSubject", work.Tag, "rblState", "Completed", "btnSearch", " 查 询 "));
            Assert.Contains("已结束", WorkMaker.Row(page, work.Tag + "完成"));
            Assert.DoesNotContain(work.Tag + "运行", page);
        }

        [Fact]
        public void QuickSearchSuspendsResumesAndCancelsAProcess()
        {
            long proc = WorkMaker.Proc(work.Send(work.Draft("控制")));
            string page = site.Get("flow/allprocs.aspx");
            page = site.PostBack("flow/allprocs.aspx", page, SiteClient.Form("txtSubject", work.Tag, "rdlistStates", "-1", "btnSearch", " 查 询 "));
            string row = WorkMaker.Row(page, work.Tag + "控制");
            Assert.Contains("审批", row);
            Assert.Contains("审批人", row);
            Assert.Contains("_procctrl_suspendproc(" + proc, row);

            // The first character of the reason is a prefix that the page strips: "0不办了" is stored
            // as info "不办了". A bare "0" counts as no reason.
            Func<string, string, string> act = (cmd, reason) => site.PostBack("flow/allprocs.aspx", page, SiteClient.Form("__EVENTTARGET", "procListCtrl",
                "__EVENTARGUMENT", cmd, "_procctrl_postbk_oid", proc.ToString(), "_procctrl_postbk_txt", reason));
            // A refused suspend must leave the process in the state it had before.
            Assert.Contains("没有填写原因", act("suspendproc", "0"));
            Assert.Equal(2L, WorkMaker.State(proc));
            page = act("suspendproc", "0等材料");
            Assert.Equal(4L, WorkMaker.State(proc));
            Assert.Contains("wkcomm_suspendinfo(" + proc, WorkMaker.Row(page, work.Tag + "控制"));
            page = act("resumeproc", "03");
            Assert.Equal(2L, WorkMaker.State(proc));
            page = act("cancelproc", "0不办了");
            Assert.Equal(14L, WorkMaker.State(proc));
            Assert.Equal("不办了", DbAccess.Scalar("select info from eng_process where oid = :p0", proc));
        }

        [Fact]
        public void SearchWithTheEndBeforeTheStartIsRefused()
        {
            string page = site.Get("flow/allprocs.aspx");
            page = site.PostBack("flow/allprocs.aspx", page, SiteClient.Form("txtSubject", work.Tag, "txtStartDate", "2024-05-10", "txtEndDate", "2024-05-01", "btnSearch", " 查 询 "));
            Assert.Contains("起始日期不能大于截止日期。", page);
        }
        [Fact]
        public void FlowStepAndBusinessListsShowTheFlowsProcessesWhereTheyStand()
        {
            work.Send(work.Draft("审批中"));
            work.Draft("拟稿中");
            work.Finish(work.Send(work.Draft("已结束")));
            // Only the flow's process list is searched here, so the draft left at step one has to
            // appear on the step pages as well.
            string flow = site.PostBack("flow/flowwork.aspx?biz=" + WorkMaker.Biz, SiteClient.Form("txtSubject", work.Tag, "rdlistStates", "-1", "btnSearch", " 查 询 "));
            Assert.Contains(work.Tag + "已结束", flow);
            Assert.Contains("审批人", WorkMaker.Row(flow, work.Tag + "审批中"));
            // the version named by def is the one selected
            Assert.Contains("<option selected=\"selected\" value=\"" + WorkMaker.Def + "\">", site.Get("flow/flowwork.aspx?biz=" + WorkMaker.Biz + "&def=" + WorkMaker.Def));

            string atStep = site.Get("flow/actwork.aspx?def=" + WorkMaker.Def + "&actid=A2&flag=0");
            Assert.Contains(work.Tag + "审批中", atStep);
            Assert.DoesNotContain(work.Tag + "拟稿中", atStep);
            // flag=-1 also lists the draft that hasn't left step one, which flag=0 leaves out.
            Assert.Contains(work.Tag + "拟稿中", site.Get("flow/actwork.aspx?def=" + WorkMaker.Def + "&actid=A2&flag=-1"));

            Assert.Contains("list.aspx?o=" + WorkMaker.Biz + "&r=1", site.Get("custbiz/frm.aspx?o=" + WorkMaker.Biz));
            string running = site.Get("custbiz/list.aspx?o=" + WorkMaker.Biz + "&r=1");
            Assert.Contains(work.Tag + "审批中", running);
            Assert.DoesNotContain(work.Tag + "已结束", running);
            Assert.Contains(work.Tag + "已结束", site.Get("custbiz/list.aspx?o=" + WorkMaker.Biz + "&r=0"));

            // A request registered with an empty key is good for a single load of procscustbz. The
            // second load below must be refused with 无效请求.
            site.Get("Common/utl.aspx?cmd=regrequest&sk=");
            string mine = site.Get("custbiz/procscustbz.aspx?u=7030&biz=" + WorkMaker.Biz);
            Assert.Contains(work.Tag + "审批中", mine);
            Assert.DoesNotContain(work.Tag + "拟稿中", mine);
            Assert.Contains("无效请求", site.Get("custbiz/procscustbz.aspx?u=7030&biz=" + WorkMaker.Biz));
        }

        [Fact]
        public void CustomBusinessListReassignsWorkThroughItsScript()
        {
            long item = work.Send(work.Draft("改派"));
            string list = PagesScriptsTests.WithScripts(site, "custbiz/list.aspx?o=" + WorkMaker.Biz + "&r=1");
            Assert.Contains("javascript:onreass(" + item + ",", list);
            PagesScriptsTests.Defines(list, "onreass", "onselreass", "createMDIWindow");
            // cfmreassign.aspx as onreass opens it with the picker's answer (postOID:userOID:name)
            string cfm = "custbiz/cfmreassign.aspx?assign=" + item + "&touser=10000&topost=10200&oldun=" + Uri.EscapeDataString("审批人") + "&newun=" + Uri.EscapeDataString("管理员");
            Assert.Contains("window.returnValue='1'", site.PostBack(cfm, SiteClient.Form("txtReason", "出差", "btnOK", "确  定")));
            // The work item now belongs to admin, the user named in touser.
            Assert.Equal(WorkMaker.Admin, DbAccess.ScalarInt64("select performeroid from eng_assignment where oid = :p0", item));
        }

        [Fact]
        public void CustomBusinessListOpensTheProcessAndTheWorkItemThroughItsScript()
        {
            long item = work.Send(work.Draft("查看"));
            string url = "custbiz/list.aspx?o=" + WorkMaker.Biz + "&r=1", list = PagesScriptsTests.WithScripts(site, url);
            Assert.Contains("javascript:_bzprocctrl_viewdetail(" + WorkMaker.Proc(item) + ")", list);
            PagesScriptsTests.Defines(list, "wkcomm_showprocui_s", "wkcomm_showwkui_s");
            Assert.Contains("window.open(\"../CurWork/main.aspx?\"", list);
            SiteClient approver = new SiteClient();
            approver.SignIn("shenpi", "ecos123");
            // The link that opens the work item only appears for the user who holds it, so the
            // list is fetched as shenpi.
            Assert.Contains("javascript:_bzprocctrl_openwkitem(" + item + ")", approver.Get(url));
        }

        [Fact]
        public void ScriptsEndpointAnswersAndTheScheduledTaskTestRunStartsTheFlow()
        {
            Assert.StartsWith("1", site.Get("asyncutl/utl.aspx?cmd=gethmproccnt"));
            // 7010 lies under 5000, so the first call answers 1 and the reversed call answers 0.
            Assert.StartsWith("1", site.Get("asyncutl/utl.aspx?cmd=checksubdept&poid=5000&suboid=7010"));
            Assert.StartsWith("0", site.Get("asyncutl/utl.aspx?cmd=checksubdept&poid=7010&suboid=5000"));

            // The task OID is fixed. It is cleared before the insert so that rows left by an
            // interrupted run don't collide with it.
            const long task = 8860901;
            DbAccess.Execute("delete from con_scheduledtaskuser where taskoid = :p0", task);
            DbAccess.Execute("delete from con_scheduledtask where oid = :p0", task);
            // {yyyy} in the subject format becomes the current year. The lookup below rebuilds the
            // subject from DateTime.Now.Year, and the tag prefix lets work.Dispose remove the
            // drafted process.
            DbAccess.Execute("insert into con_scheduledtask (oid, bizoid, subjectformat, workimportance, state, draftopinion, useroids, creatoroid, createtime) " +
                "values (:p0, :p1, :p2, 1, 1, '请审批', '10000', 10000, localtimestamp)", task, WorkMaker.Biz, work.Tag + "周报{yyyy}");
            DbAccess.Execute("insert into con_scheduledtaskuser (taskoid, useroid, postoid) values (:p0, 10000, 10200)", task);
            try
            {
                SiteClient console = new SiteClient();
                console.SignInConsole(SiteClient.AdminId, SiteClient.AdminPwd);
                string edit = "DepAdmin/scheming/edit.aspx?d=5000&n=root&PostOid=10200&o=" + task;
                Assert.Contains("测试成功", console.PostBack(edit, SiteClient.Form("btnTest", "测 试")));
                long proc = DbAccess.ScalarInt64("select oid from eng_process where subject = :p0", work.Tag + "周报" + DateTime.Now.Year);
                Assert.Equal(1L, DbAccess.ScalarInt64("select importance from eng_process where oid = :p0", proc));
                Assert.Equal("请审批", DbAccess.Scalar("select a.signopinion from eng_assignment a inner join eng_activity b on a.activityoid = b.oid where b.processoid = :p0", proc));
                // The test run records the process it drafted on the task.
                Assert.Equal(proc, DbAccess.ScalarInt64("select lastautodraftprocoid from con_scheduledtask where oid = :p0", task));
                // This is a bare client that hasn't signed in, posting to the same task.
                Assert.StartsWith("0参数错误", new System.Net.Http.HttpClient().PostAsync(SiteClient.Root + "asyncutl/utl.aspx?cmd=exectask",
                    new System.Net.Http.FormUrlEncodedContent(new System.Collections.Generic.Dictionary<string, string> { { "task", task.ToString() } })).Result.Content.ReadAsStringAsync().Result);
            }
            finally
            {
                // The task rows are not tagged, so they are removed here whether or not the
                // asserts pass.
                DbAccess.Execute("delete from con_scheduledtaskuser where taskoid = :p0", task);
                DbAccess.Execute("delete from con_scheduledtask where oid = :p0", task);
            }
        }
    }
}
