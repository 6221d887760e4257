using System;
using System.Text;
using System.Text.RegularExpressions;
using norviNia.Core.Engine.EAPI;
using norviNia.Core.Meta.EAPI;
using norviNia.Web.Business.CurWork;
using norviNia.Web.OracleDAL;
using Xunit;

namespace norviNia.Tests
{
    /// <summary>
    /// Sending back (CurWork/bizback), taking back (CurWork/SubmittedWork), downstream processes (CurWork/subproc, subproclist),
    /// history and diagram (CurWork/wktrace, flow/flowimg, docxs/getfile, WorkWatch/WorkFlowMainDetial, common/getCSinfo),
    /// scoring (CurWork/evallist, evalperf) and process control (common/confirmCSR, cancelact, lmtdt) over HTTP against the
    /// running site, on processes of the seeded two-step flow 两步审批 (admin drafts, shenpi approves).
    /// </summary>
    public class PagesProcessControlTests : IDisposable
    {
        private const long Biz = 7060, UserB = 7030, PostB = 7020;
        /// <summary>
        /// Ticks modulo 100000 gives up to five digits, for example PC12345; every subject starts
        /// with the tag so Dispose can find it with a LIKE.
        /// </summary>
        private readonly string tag = "PC" + DateTime.Now.Ticks % 100000;
        /// <summary>
        /// The admin client drafts and sends; b signs in as the approver.
        /// </summary>
        private readonly SiteClient site = new SiteClient(), b = new SiteClient();
        private readonly HandlerBll hb = new HandlerBll();

        public PagesProcessControlTests()
        {
            site.SignIn(SiteClient.AdminId, SiteClient.AdminPwd);
            b.SignIn("shenpi", "ecos123");
        }

        public void Dispose()
        {
            // Work items of this run's processes, found by subject; their scores and log rows go
            // first, then the items, steps and processes.
            const string items = "select a.oid from eng_assignment a inner join eng_activity b on a.activityoid = b.oid inner join eng_process p on b.processoid = p.oid where p.subject like :p0";
            DbAccess.Execute("delete from eng_assignevaldetails where assignoid in (" + items + ")", tag + "%");
            DbAccess.Execute("delete from eng_assignlog where assignoid in (" + items + ")", tag + "%");
            DbAccess.Execute("delete from eng_assignment where oid in (" + items + ")", tag + "%");
            DbAccess.Execute("delete from eng_activity where processoid in (select oid from eng_process where subject like :p0)", tag + "%");
            DbAccess.Execute("delete from eng_process where subject like :p0", tag + "%");
        }

        // Drafts a process of the two-step flow from the start page, sends it to the approver, who accepts it; returns the approver's work item.
        private long AtApprover(string subject)
        {
            string page = site.PostBack("CurWork/NewBizWork.aspx", SiteClient.Form("txtSubject", subject, "txtSelBizOID", Biz.ToString(), "btnSave", " 下一步 "));
            long draft = long.Parse(Regex.Match(page, "var newassign = \"(\\d+)\"").Groups[1].Value);
            long item = Send(draft, UserB, PostB);
            // The approver accepts the work; hb.Error is shown when it fails.
            Assert.True(hb.act(item), hb.Error);
            return item;
        }

        // Submits a work item to the next activity and the given performers (user, post, user, post ...) as the submit dialog does.
        private long Send(long assignOID, params long[] performers)
        {
            // Only the first next activity is addressed; its default performers are replaced by
            // those given.
            ActivityInstructionList ais = hb.GetSubmitInstruction(assignOID).ActivityInstructions;
            ais[0].PerformerInstructions.Clear();
            // Performers come in user and post pairs; an odd count throws when the last post is
            // read.
            for (int i = 0; i < performers.Length; i += 2)
            {
                ais[0].PerformerInstructions.Add(new PerformerInstruction(performers[i], performers[i + 1], 0, 0));
            }
            Assert.True(hb.SubmitBizWork(assignOID, ais, false, null), hb.Error);
            // The item created from this one; with several performers it is the highest-numbered
            // one.
            return DbAccess.ScalarInt64("select max(assignoid) from eng_assignlog where fromassignoid = :p0", assignOID);
        }

        private static long Proc(long assignOID)
        {
            return DbAccess.ScalarInt64("select b.processoid from eng_assignment a inner join eng_activity b on a.activityoid = b.oid where a.oid = :p0", assignOID);
        }

        private static long State(long assignOID)
        {
            return DbAccess.ScalarInt64("select state from eng_assignment where oid = :p0", assignOID);
        }

        private static string Row(string page, string subject)
        {
            // The first table row holding the subject, or an empty string when none does, which
            // the tests use to show a row is gone.
            return Regex.Match(page, "<tr[^>]*>(?:(?!</tr>).)*" + subject + "(?:(?!</tr>).)*</tr>", RegexOptions.Singleline).Value;
        }

        [Fact]
        public void WorkIsSentBackToTheFirstStep()
        {
            long item = AtApprover(tag + "退回");
            string url = "CurWork/bizback.aspx?assign=" + item;
            string page = b.Get(url);
            Assert.Contains("name=\"user_A1_0\"", page);
            Assert.Contains("系统管理员", page);
            // Ticking the drafter of step A1 sends the work back to him.
            page = b.PostBack(url, page, SiteClient.Form("fieldCmd", "toprecedings", "user_A1_0", "on"));
            Assert.Contains("工作已退回至", page);
            Assert.Equal(12L, State(item));

            string wait = site.Get("CurWork/WorkWait.aspx?subject=" + Uri.EscapeDataString(tag));
            Assert.Contains("拟稿", Row(wait, tag + "退回"));
            Assert.Contains("已退回", b.Get("CurWork/wktrace.aspx?proc=" + Proc(item) + "&source=flowwk"));
        }

        [Fact]
        public void SubmittedWorkIsTakenBackUntilItIsAccepted()
        {
            string page = site.PostBack("CurWork/NewBizWork.aspx", SiteClient.Form("txtSubject", tag + "收回", "txtSelBizOID", Biz.ToString(), "btnSave", " 下一步 "));
            long draft = long.Parse(Regex.Match(page, "var newassign = \"(\\d+)\"").Groups[1].Value);
            long sent = Send(draft, UserB, PostB);
            // This process is accepted by the approver, so it must not be offered for taking back.
            long accepted = AtApprover(tag + "已签收");

            string list = site.Get("CurWork/SubmittedWork.aspx?UserOid=10000&subject=" + Uri.EscapeDataString(tag));
            string row = Row(list, tag + "收回");
            Assert.Contains("审批人", row);
            Assert.Equal("", Row(list, tag + "已签收"));
            // The row's postback link writes its quotes as &#39;.
            string take = Regex.Match(row, "__doPostBack\\(&#39;(CtrlGrid\\$ctl\\d+\\$lkbTakeBack)&#39;").Groups[1].Value;
            list = site.PostBack("CurWork/SubmittedWork.aspx?UserOid=10000&subject=" + Uri.EscapeDataString(tag), list,
                SiteClient.Form("__EVENTTARGET", take, "__EVENTARGUMENT", ""));
            Assert.Equal("", Row(list, tag + "收回"));
            Assert.Equal(2L, State(draft));
            Assert.Equal(20L, State(sent));

            // The drafter's item that produced the accepted one; taking it back must fail.
            long from = DbAccess.ScalarInt64("select fromassignoid from eng_assignlog where assignoid = :p0", accepted);
            Assert.False(hb.TakeBack(from, false));
            Assert.Contains("已被接收人签收", hb.Error);
        }

        [Fact]
        public void DownstreamProcessIsStartedFromAFinishedOneAndListed()
        {
            long item = AtApprover(tag + "上游");
            long proc = Proc(item);
            string url = "CurWork/subproc.aspx?parent=" + proc;
            // Before the upstream process ends, no downstream one can be started.
            Assert.Contains("上游流程没有正常结束", site.Get(url));
            ProcessController pc = new ProcessController();
            Assert.True(pc.FinishProcess(item, 1), pc.LastError);

            string page = site.Get(url);
            Assert.Contains("<option value=\"7160,7040,7150,7,7020,10201\">后续办理</option>", page);
            // Choosing the downstream flow posts back through the list, which then offers the
            // performer picker.
            page = site.PostBack(url, page, SiteClient.Form("__EVENTTARGET", "ddlSubBizs", "__EVENTARGUMENT", "", "ddlSubBizs", "7160,7040,7150,7,7020,10201"));
            Assert.Contains("seluserfromsomeposts(false)", page);
            Assert.Contains("审批人", site.Get("common/selfromsomeposts.aspx"));
            // Performers are posted as user, post and a trailing comma.
            page = site.PostBack(url, page, SiteClient.Form("__EVENTTARGET", "lnkbtnSTUser", "__EVENTARGUMENT", "", "fieldArg", UserB + "," + PostB + ","));
            Assert.Contains("业务部\\审批人(审批岗)", page);
            page = site.PostBack(url, page, SiteClient.Form("txtNewSubject", tag + "下游", "btnOK", "确  定"));
            Assert.Contains("发起成功", page);

            Assert.Contains(tag + "下游", site.Get("CurWork/subproclist.aspx?parent=" + proc));
            Assert.Contains(tag + "下游", b.Get("CurWork/WorkWait.aspx?subject=" + Uri.EscapeDataString(tag)));
            Assert.Contains("1个(点击查看)", site.Get(url));

            // With only processes that have downstream ones, the upstream process is listed and
            // the downstream one is not.
            string tree = site.PostBack("common/biztree.aspx", SiteClient.Form("txtSubject", tag, "rdlistStates", "-1", "chkUseSubMode", "on", "chkHasSubOnly", "on", "btnSearch", " 查 询 "));
            Assert.Contains(tag + "上游", tree);
            Assert.DoesNotContain(tag + "下游", tree);
            // Expanding the upstream process lists its downstream one under it.
            tree = site.PostBack("common/biztree.aspx", tree, SiteClient.Form("chkUseSubMode", "on", "fieldCmd", "sub", "fieldArg", proc.ToString()));
            Assert.Contains(tag + "下游", Row(tree, tag + "下游"));
            Assert.Contains("运行中", Row(tree, tag + "下游"));
        }

        [Fact]
        public void HistoryDiagramAndGanttShowTheStepsTaken()
        {
            long item = AtApprover(tag + "图示");
            long proc = Proc(item);
            string trace = site.Get("CurWork/wktrace.aspx?proc=" + proc + "&source=flowwk");
            Assert.Contains("拟稿", trace);
            Assert.Contains("审批人", trace);
            Assert.Contains("已提交", trace);
            Assert.Contains("审批人", site.Get("WorkWatch/WorkFlowMainDetial.aspx?proc=" + proc + "&UserOid=10000"));

            byte[] png = site.Http.GetByteArrayAsync("docxs/getfile.aspx?proc=" + proc).Result;
            // A PNG file starts with one byte then PNG; a GIF starts with GIF at byte 0.
            Assert.Equal("PNG", Encoding.ASCII.GetString(png, 1, 3));
            byte[] gantt = site.Http.GetByteArrayAsync("docxs/getfile.aspx?proc=" + proc + "&gantt=1").Result;
            Assert.Equal("GIF", Encoding.ASCII.GetString(gantt, 0, 3));
            Assert.NotEqual("0,0", site.Get("docxs/getfile.aspx?proc=" + proc + "&gantt=1&getsz=1"));
            Assert.Contains("getfile.aspx?proc=" + proc, site.Get("docxs/viewimg.aspx?procimg=" + proc));
        }

        [Fact]
        public void ApproverScoresTheDrafter()
        {
            long item = AtApprover(tag + "评分");
            long from = DbAccess.ScalarInt64("select fromassignoid from eng_assignlog where assignoid = :p0", item);
            string list = b.Get("CurWork/evallist.aspx?assign=" + item);
            // Groups 2 and 3 are the drafter's user and post, passed to the scoring page below.
            Match link = Regex.Match(list, "doeval\\('hleval0', (\\d+), (\\d+), (\\d+), 'A1'\\)");
            Assert.True(link.Success, list);
            Assert.Contains("(未评)", list);
            string url = string.Format("CurWork/evalperf.aspx?proc={0}&assign={1}&user={2}&post={3}&scorerAssign={4}&scorer={5}&biz={6}&bizdef=7050&actid=A1",
                Proc(item), from, link.Groups[2].Value, link.Groups[3].Value, item, UserB, Biz);
            string page = b.Get(url);
            Assert.Contains("拟稿内容完整、准确", page);
            Assert.Contains("(尚未评分)", page);
            // The two criteria score 50 and 35, so 85 comes back and is stored on the drafter's
            // item.
            Assert.Contains("window.returnValue='85'", b.PostBack(url, page, SiteClient.Form("gvCtrl$ctl02$txtScore", "50", "gvCtrl$ctl03$txtScore", "35", "btnSave", "保  存")));
            Assert.Equal(85L, DbAccess.ScalarInt64("select evalscore from eng_assignment where oid = :p0", from));
            Assert.Contains("85", b.Get("CurWork/evallist.aspx?assign=" + item));
            DateTime now = DateTime.Now;
            // The first to the last day of the current month, for example -01 to -30 in a 30-day
            // month.
            string dept = site.Get(string.Format("eval/deptevals.aspx?dept=5000&sdt={0:yyyy-MM}-01&edt={0:yyyy-MM}-{1}&ts=pc", now, DateTime.DaysInMonth(now.Year, now.Month)));
            // The expected figure averages every score given this month, not only this test's,
            // rounded to two places.
            float avg = Convert.ToSingle(DbAccess.Scalar("select round(avg(a.evalscore), 2) from eng_assignment a inner join eng_actualpost b on a.postoid = b.oid " +
                "where a.evalscore is not null and a.evaltime >= date_trunc('month', localtimestamp)"));
            Assert.Contains(">" + NewAssistant.FormatEvalScore(100, avg) + "<", dept);
        }

        [Fact]
        public void ProcessIsPausedResumedAndAbortedWithAReason()
        {
            long item = AtApprover(tag + "控制");
            long proc = Proc(item);
            Assert.Contains("办理时限顺延暂停的时长", site.Get("common/confirmCSR.aspx?type=R&subject=x"));
            Assert.True(hb.suspend(proc, 10000, 0, true, "等待材料", false, false), hb.Error);
            Assert.Contains("【暂停原因】：等待材料", site.Get("common/getCSinfo.aspx?type=S&proc=" + proc));
            Assert.Contains("业务已暂停", b.Get("CurWork/AcceptedWork.aspx?subject=" + Uri.EscapeDataString(tag)));
            Assert.True(hb.resume(proc, 10000, 0, true, "", 1, false, false), hb.Error);
            Assert.Contains("不是【暂停】状态", site.Get("common/getCSinfo.aspx?type=S&proc=" + proc));

            string url = "common/lmtdt.aspx?assign=" + item;
            string page = site.Get(url);
            Assert.Contains("审批人", page);
            // The limit is stored with 59 seconds, so 17:30 is compared as 17:30:59.
            string day = DateTime.Now.AddDays(3).ToString("yyyy-MM-dd");
            Assert.Contains("window.close()", site.PostBack(url, page, SiteClient.Form("txtLimitDate", day, "txtLimitHour", "17", "txtLimitMinute", "30", "chkSendIM", "on", "btnOK", "确  定")));
            Assert.Equal(DateTime.Parse(day + " 17:30:59"), DateTime.Parse(DbAccess.Scalar("select limitdate from eng_activity where oid = (select activityoid from eng_assignment where oid = :p0)", item).ToString()));

            Assert.True(hb.cancel(proc, 10000, 0, true, "不再需要", false, false), hb.Error);
            Assert.Contains("【中止原因】：不再需要", site.Get("common/getCSinfo.aspx?type=C&proc=" + proc));
            Assert.Equal(14L, DbAccess.ScalarInt64("select state from eng_process where oid = :p0", proc));
        }

        [Fact]
        public void OneHandlersWorkOrAStepIsCancelled()
        {
            string page = site.PostBack("CurWork/NewBizWork.aspx", SiteClient.Form("txtSubject", tag + "取消", "txtSelBizOID", Biz.ToString(), "btnSave", " 下一步 "));
            long draft = long.Parse(Regex.Match(page, "var newassign = \"(\\d+)\"").Groups[1].Value);
            // The second step gets two performers, the admin on his initiator post and the
            // approver, so one of them can be cancelled alone.
            long second = Send(draft, 10000, DbAccess.ScalarInt64("select initiatorpostoid from eng_process where oid = :p0", Proc(draft)), UserB, PostB);
            string url = "common/cancelact.aspx?assign=" + second;
            page = site.Get(url);
            Assert.Contains("系统管理员", page);
            Assert.Contains("btnCancelAssign", page);
            // The whole step cannot be cancelled while it is the only one running.
            Assert.Contains("唯一运行的环节", site.PostBack(url, page, SiteClient.Form("txtReason", "重复", "btnCancelAct", "取消整个环节")));
            page = site.PostBack(url, page, SiteClient.Form("rdlistUsers", second.ToString(), "txtReason", "重复", "btnCancelAssign", "取消所选处理人的工作"));
            Assert.Contains("window.returnValue='1'", page);
            Assert.Equal(17L, State(second));
        }
    }
}
