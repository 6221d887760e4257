using System;
using System.Linq;
using System.Text.RegularExpressions;
using norviNia.Core.Meta.EAPI;
using norviNia.Web.Business.CurWork;
using norviNia.Web.OracleDAL;
using Xunit;

namespace norviNia.Tests
{
    /// <summary>
    /// Starting work and keeping drafts (CurWork/NewBizWork, WorkDraft), receiving pending work (CurWork/WorkWait, RejectWork,
    /// custbiz/cfmreassign, common/reassignedinfo) over HTTP against the running site, on the seeded two-step flow 两步审批
    /// (admin drafts, shenpi on the approval post receives).
    /// </summary>
    public partial class PagesCurWorkTests : IDisposable
    {
        private const long Biz = 7060, UserB = 7030, PostB = 7020;
        private readonly string tag = "P8" + DateTime.Now.Ticks % 100000;
        private readonly SiteClient site = new SiteClient();

        public PagesCurWorkTests()
        {
            site.SignIn(SiteClient.AdminId, SiteClient.AdminPwd);
        }

        public void Dispose()
        {
            DbAccess.Execute("delete from eng_assignlog where assignoid in (select a.oid from eng_assignment a inner join eng_activity b on a.activityoid = b.oid " +
                "inner join eng_process p on b.processoid = p.oid where p.subject like :p0)", tag + "%");
            DbAccess.Execute("delete from eng_assignment where activityoid in (select b.oid from eng_activity b inner join eng_process p on b.processoid = p.oid where p.subject like :p0)", tag + "%");
            DbAccess.Execute("delete from eng_activity where processoid in (select oid from eng_process where subject like :p0)", tag + "%");
            DbAccess.Execute("delete from eng_process where subject like :p0", tag + "%");
            DbAccess.Execute("delete from eng_activitydefinition where bizdefoid between 8810000 and 8819999");
            DbAccess.Execute("delete from eng_businessdefinition where oid between 8810000 and 8819999");
            DbAccess.Execute("delete from eng_business where oid between 8810000 and 8819999");
        }

        // Drafts a process of the two-step flow from the start page; returns the draft's work item.
        private long Draft(string subject, long biz = Biz)
        {
            string page = site.PostBack("CurWork/NewBizWork.aspx", SiteClient.Form("txtSubject", subject, "txtSelBizOID", biz.ToString(), "btnSave", " 下一步 "));
            Assert.Contains(subject, page);
            return long.Parse(Regex.Match(page, "var newassign = \"(\\d+)\"").Groups[1].Value);
        }

        // Sends a draft on to the approver as the work page's submit dialog does.
        private static long SendToB(long assignOID)
        {
            HandlerBll hb = new HandlerBll();
            ActivityInstructionList ais = hb.GetSubmitInstruction(assignOID).ActivityInstructions;
            ais[0].PerformerInstructions.Add(new PerformerInstruction(UserB, PostB, 0, 0));
            Assert.True(hb.SubmitBizWork(assignOID, ais, false, null), hb.Error);
            return DbAccess.ScalarInt64("select assignoid from eng_assignlog where fromassignoid = :p0", assignOID);
        }

        private static string Row(string page, string subject)
        {
            return Regex.Match(page, "<tr[^>]*>(?:(?!</tr>).)*" + subject + "(?:(?!</tr>).)*</tr>", RegexOptions.Singleline).Value;
        }

        [Fact]
        public void WorkIsStartedAsADraftListedAndDeleted()
        {
            Assert.Contains("请选择要发起的流程", site.PostBack("CurWork/NewBizWork.aspx", SiteClient.Form("txtSubject", tag + "无流程", "btnSave", " 下一步 ")));
            long assign = Draft(tag + "草稿");
            Assert.Equal(5L, DbAccess.ScalarInt64("select state from eng_assignment where oid = :p0", assign));

            string list = site.Get("CurWork/WorkDraft.aspx?subject=" + Uri.EscapeDataString(tag));
            string row = Row(list, tag + "草稿");
            Assert.Contains("winopen(" + assign + ")", row);
            string box = Regex.Match(row, "name=\"(CtrlGrid\\$ctl\\d+\\$ckbs)\"").Groups[1].Value;
            list = site.PostBack("CurWork/WorkDraft.aspx", list, SiteClient.Form(box, "on", "btnDelete", " 删  除 "));
            Assert.DoesNotContain(tag + "草稿", list);
            Assert.Equal(20L, DbAccess.ScalarInt64("select state from eng_assignment where oid = :p0", assign));
        }

        [Fact]
        public void PendingWorkIsAcceptedRefusedAndReassigned()
        {
            long accepted = SendToB(Draft(tag + "签收")), refusedFrom = Draft(tag + "拒签"), refused = SendToB(refusedFrom), moved = SendToB(Draft(tag + "改派"));
            SiteClient b = new SiteClient();
            b.SignIn("shenpi", "ecos123");
            string wait = b.Get("CurWork/WorkWait.aspx?subject=" + Uri.EscapeDataString(tag));
            string row = Row(wait, tag + "签收");
            Assert.Contains("审批", row);
            Assert.Contains("系统管理员", row);
            string accept = Regex.Match(row, "__doPostBack\\(&#39;(CtrlGrid\\$ctl\\d+\\$lkbAccept)&#39;").Groups[1].Value;
            wait = b.PostBack("CurWork/WorkWait.aspx", wait, SiteClient.Form("__EVENTTARGET", accept, "__EVENTARGUMENT", ""));
            Assert.DoesNotContain(tag + "签收", wait);
            Assert.Equal(2L, DbAccess.ScalarInt64("select state from eng_assignment where oid = :p0", accepted));

            string reject = "CurWork/RejectWork.aspx?assign=" + refused;
            Assert.Contains("呈送人(系统管理员)", b.Get(reject));
            Assert.Contains("window.close()", b.PostBack(reject, SiteClient.Form("txtReason", "缺附件", "rblReject", "0", "btnReject", "拒签")));
            Assert.Equal(15L, DbAccess.ScalarInt64("select state from eng_assignment where oid = :p0", refused));
            Assert.Equal(2L, DbAccess.ScalarInt64("select state from eng_assignment where oid = :p0", refusedFrom));

            string cfm = "custbiz/cfmreassign.aspx?assign=" + moved + "&touser=10000&topost=10200&oldun=a&newun=b";
            Assert.Contains("请输入改派原因", site.PostBack(cfm, SiteClient.Form("txtReason", " ", "btnOK", "确  定")));
            Assert.Contains("改派成功", site.PostBack(cfm, SiteClient.Form("txtReason", "出差", "btnOK", "确  定")));
            Assert.DoesNotContain(tag + "改派", b.Get("CurWork/WorkWait.aspx?subject=" + Uri.EscapeDataString(tag)));
            Assert.Contains("出差", site.Get("common/reassignedinfo.aspx?assign=" + moved));
        }

        // Opens a work page as the lists do: the request is registered first, once.
        private static string Open(SiteClient c, long assignOID)
        {
            Assert.Equal("1", c.Get("Common/utl.aspx?cmd=regrequest&sk=" + assignOID + "wkitem"));
            return c.Get("CurWork/main.aspx?assign=" + assignOID + "&source=wkitem");
        }

        [Fact]
        public void WorkItemIsOpenedAcceptedAndHandled()
        {
            long draft = Draft(tag + "办理");
            Assert.Contains("Timeout.", site.Get("CurWork/main.aspx?assign=" + draft + "&source=wkitem"));
            string main = Open(site, draft);
            Assert.Contains("拟办【" + tag + "办理】", main);
            Assert.Contains("actions.aspx?assign=" + draft, main);
            string act = "CurWork/actions.aspx?assign=" + draft + "&source=wkitem";
            Assert.Equal(new[] { "lnkbtnSubmit" }, Regex.Matches(site.Get(act), "id=\"(lnkbtn(?!Eval)\\w+)\"").Cast<Match>().Select(m => m.Groups[1].Value).ToArray());

            long proc = DbAccess.ScalarInt64("select b.processoid from eng_assignment a inner join eng_activity b on a.activityoid = b.oid where a.oid = :p0", draft);
            string imp = "CurWork/modwkimp.aspx?proc=" + proc + "&oldimp=0";
            Assert.Contains("window.close", site.PostBack(imp, SiteClient.Form("ddlWorkImportance", "2", "btnOK", "确 定")));
            Assert.Equal(2L, DbAccess.ScalarInt64("select importance from eng_process where oid = :p0", proc));

            long item = SendToB(draft);
            SiteClient b = new SiteClient();
            b.SignIn("shenpi", "ecos123");
            Assert.Contains("非法访问", Open(site, item));
            act = "CurWork/actions.aspx?assign=" + item + "&source=wkitem";
            string page = b.Get(act);
            Assert.Contains("lnkbtnAccept", page);
            Assert.Contains("lnkbtnReject", page);
            Assert.Contains("top.onaction('acceptok'", b.PostBack(act, page, SiteClient.Form("__EVENTTARGET", "lnkbtnAccept", "__EVENTARGUMENT", "")));
            page = b.Get(act);
            Assert.Contains("lnkbtnFinish", page);
            Assert.DoesNotContain("lnkbtnSubmit", page);
            Assert.Contains("工作办理【" + tag + "办理】", Open(b, item));

            string accepted = b.Get("CurWork/AcceptedWork.aspx?subject=" + Uri.EscapeDataString(tag));
            string row = Row(accepted, tag + "办理");
            Assert.Contains("winopen(" + item + ")", row);
            Assert.Contains("系统管理员", row);

            // Go to page with text that is no page number (pasted in) turns to page 1; the button is live once the
            // list has a second page (15 rows a page).
            foreach (long a in Enumerable.Range(0, 16).Select(i => Draft(tag + "翻页" + i)).ToArray())
                DbAccess.Execute("update eng_assignment set state = 2 where oid = :p0", a);
            Assert.Matches("第1页 / 共[2-9]页", site.PostBack("CurWork/AcceptedWork.aspx", SiteClient.Form("txtGoToPage", "abc", "btnGotoPage.x", "1", "btnGotoPage.y", "1")));
        }

        [Fact]
        public void FlowOnTheSimplifiedPageIsHandledThere()
        {
            // 简约审批 (db/72_engine_smpui.sql): USESMPUI and one form, so main.aspx turns to smain.aspx
            long draft = Draft(tag + "简约", 7260);
            string page = Open(site, draft);
            Assert.Contains("拟办【" + tag + "简约】", page);
            Assert.Contains("id=\"suidetails\"", page);
            Assert.Contains("src=\"actions.aspx?assign=" + draft + "&source=wkitem&insui=1\"", page);
            Assert.Contains("src=\"wktrace.aspx?assign=" + draft + "&source=wkitem&hlassign=" + draft + "&insui=1\"", page);
            Assert.Matches("taburls\\[\"oldform\\d+\"\\]=\"oldform.aspx\\?assign=" + draft + "&form=\\d+&title=费用申请单&source=wkitem&cansave=1", page);
            Assert.Contains("<点击输入处理意见>".Replace("<", "&lt;").Replace(">", "&gt;"), page);

            long item = SendToB(draft);
            SiteClient b = new SiteClient();
            b.SignIn("shenpi", "ecos123");
            string act = "CurWork/actions.aspx?assign=" + item + "&source=wkitem&insui=1";
            b.PostBack(act, SiteClient.Form("__EVENTTARGET", "lnkbtnAccept", "__EVENTARGUMENT", ""));
            page = Open(b, item);
            Assert.Contains("工作办理【" + tag + "简约】", page);
            Assert.Contains("id=\"suidetails\"", page);
            Assert.Matches("id=\"lnkFromPerformers\"[^>]*>[^<]*系统管理员", page);
        }

        // The dialog page the work page's submit opens (through submitbkfrm.aspx).
        internal static string SubmitDialog(SiteClient c, long assignOID)
        {
            string act = "CurWork/actions.aspx?assign=" + assignOID + "&source=wkitem";
            string page = c.PostBack(act, c.Get(act), SiteClient.Form("__EVENTTARGET", "lnkbtnSubmit", "__EVENTARGUMENT", "", "formdatas", ""));
            string frm = c.Get("CurWork/" + System.Net.WebUtility.HtmlDecode(Regex.Match(page, "showDialog\\('(submitbkfrm[^']*)'").Groups[1].Value));
            return "CurWork/" + System.Net.WebUtility.HtmlDecode(Regex.Match(frm, "id=\"cntfrm\" name=\"cntfrm\" src=\"([^\"]*)\"").Groups[1].Value);
        }

        [Fact]
        public void WorkIsSubmittedToTheNextPostAndFinished()
        {
            long draft = Draft(tag + "提交");
            string dialog = SubmitDialog(site, draft);
            Assert.StartsWith("CurWork/BizWorkSubmit3.aspx?assignOID=" + draft + "&UserOID=7030&PostOID=7020", dialog);
            string page = site.Get(dialog);
            Assert.Contains("审批人【业务部：审批岗】", page);
            SiteClient other = new SiteClient();
            other.SignIn("admin", "ecos123");
            Assert.Contains("会话已过期，请重新打开页面。", other.Get(dialog));

            string choose = Regex.Replace(dialog, "&UserOID=\\d+&PostOID=\\d+", "");
            Assert.Contains("请选择下一步处理人。", site.PostBack(choose, SiteClient.Form("btnSave", "提  交")));
            Assert.Equal(5L, DbAccess.ScalarInt64("select state from eng_assignment where oid = :p0", draft));
            Assert.Contains("ShowMessage('工作已提交至：\\n\\n环节【审批】：审批人", site.PostBack(dialog, page, SiteClient.Form("btnSave", "提  交")));
            Assert.Equal(10L, DbAccess.ScalarInt64("select state from eng_assignment where oid = :p0", draft));

            long item = DbAccess.ScalarInt64("select assignoid from eng_assignlog where fromassignoid = :p0", draft);
            SiteClient b = new SiteClient();
            b.SignIn("shenpi", "ecos123");
            Assert.True(new HandlerBll().act(item));
            string frm = b.Get("CurWork/submitbkfrm.aspx?AssignOID=" + item + "&cnturl=_finishwk");
            Assert.Contains("src=\"finishwk.aspx?assign=" + item + "\"", frm);
            string finish = "CurWork/finishwk.aspx?assign=" + item;
            Assert.Contains("window.returnValue='1'", b.PostBack(finish, SiteClient.Form("ddlResult", "0", "btnOK", "确  定")));
            long proc = DbAccess.ScalarInt64("select b.processoid from eng_assignment a inner join eng_activity b on a.activityoid = b.oid where a.oid = :p0", item);
            Assert.Equal(10L, DbAccess.ScalarInt64("select state from eng_process where oid = :p0", proc));
            Assert.Equal(0L, DbAccess.ScalarInt64("select procresult from eng_process where oid = :p0", proc));
            Assert.Equal(1L, DbAccess.ScalarInt64("select count(*) from frm_archives where processoid = :p0", proc));
            DbAccess.Execute("delete from frm_archivescontent where archivesoid in (select oid from frm_archives where processoid = :p0)", proc);
            DbAccess.Execute("delete from frm_archives where processoid = :p0", proc);

            string trace = site.Get("CurWork/TraceEntryList.aspx?proc=" + proc);
            Assert.True(trace.IndexOf("拟稿") < trace.IndexOf("审批"));
            Assert.Equal(2, Regex.Matches(trace, ">已转交<").Count);
        }

        [Fact]
        public void RouteIsChosenAndParallelBranchesAreSubmittedFromTheDialogs()
        {
            Dispose();
            DbAccess.Execute("insert into eng_businessdefinition (oid, name, version, state, forwardpaths2) values " +
                "(8810001, 'P8选择', 1, 1, 'A1,A2,END' || chr(10) || 'A1,A3,END'), (8810002, 'P8并行', 1, 1, 'A1,A2,A4,END' || chr(10) || 'A1,A3,A4,END')");
            DbAccess.Execute("insert into eng_activitydefinition (bizdefoid, activityid, activityname, isfirst, islast, participanttype, participantdata, activitytype, flowpattern) values " +
                "(8810001, 'A1', '拟稿', 1, 0, 5, null, 1, 1), (8810001, 'A2', '甲审', 0, 1, 7, '7020', 1, 1), (8810001, 'A3', '乙审', 0, 1, 17, '7020,10201', 1, 1), " +
                "(8810002, 'A1', '拟稿', 1, 0, 5, null, 1, 11), (8810002, 'A2', '甲', 0, 0, 7, '7020', 1, 1), (8810002, 'A3', '乙', 0, 0, 7, '10201', 1, 1), " +
                "(8810002, 'A4', '汇总', 0, 1, 5, null, 1, 21)");
            DbAccess.Execute("insert into eng_business (oid, name, definitionoid, catalogoid, departmentoid, state, orderid) values " +
                "(8810011, 'P8选择', 8810001, 7040, 5000, 1, 9), (8810012, 'P8并行', 8810002, 7040, 5000, 1, 9)");

            string page = site.PostBack("CurWork/NewBizWork.aspx", SiteClient.Form("txtSubject", tag + "选择", "txtSelBizOID", "8810011", "btnSave", " 下一步 "));
            long route = long.Parse(Regex.Match(page, "var newassign = \"(\\d+)\"").Groups[1].Value);
            string dialog = SubmitDialog(site, route);
            Assert.StartsWith("CurWork/SelectHandler/SelectActivity.aspx", dialog);
            page = site.Get(dialog);
            string[] buttons = Regex.Matches(page, "name=\"(dlProcess\\$ctl\\d+\\$btnSubmit)\"").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
            Assert.Equal(2, buttons.Length);
            Assert.Contains("请为所要执行的环节选择处理人！", site.PostBack(dialog, page, SiteClient.Form(buttons[1], "提交到此环节")));
            Assert.Contains("ShowMessage('工作已提交至：\\n\\n环节【甲审】：审批人", site.PostBack(dialog, page, SiteClient.Form(buttons[0], "提交到此环节")));

            page = site.PostBack("CurWork/NewBizWork.aspx", SiteClient.Form("txtSubject", tag + "并行", "txtSelBizOID", "8810012", "btnSave", " 下一步 "));
            long split = long.Parse(Regex.Match(page, "var newassign = \"(\\d+)\"").Groups[1].Value);
            dialog = SubmitDialog(site, split);
            Assert.StartsWith("CurWork/SelectHandler/ParallelActs3.aspx", dialog);
            page = site.PostBack(dialog, SiteClient.Form("ParallelSubmit.x", "5", "ParallelSubmit.y", "5", "actchk0", "on", "actchk1", "on"));
            Assert.Contains("环节【乙】：系统管理员", page);
            Assert.Contains("已自动签收", page);
            Assert.Equal(new long[] { 1, 2 }, DbAccess.Query("select a.state from eng_assignlog l inner join eng_assignment a on l.assignoid = a.oid " +
                "where l.fromassignoid = :p0 order by a.state", split).Rows.Cast<System.Data.DataRow>().Select(r => Convert.ToInt64(r[0])).ToArray());
        }

        [Fact]
        public void FreeFlowIsStartedAndSubmittedToTheChosenUser()
        {
            string start = "CurWork/NewBizWork.aspx", page = site.Get(start);
            page = site.PostBack(start, page, SiteClient.Form("__EVENTTARGET", "rblBizCharacter$1", "__EVENTARGUMENT", "", "rblBizCharacter", "2"));
            page = site.PostBack(start, page, SiteClient.Form("txtSubject", tag + "自由", "rblBizCharacter", "2", "btnSave", " 下一步 "));
            Assert.Contains("id=\"btnSubmit\"", page);
            page = site.PostBack(start, page, SiteClient.Form("btnSubmit", " 下一步 "));
            long draft = long.Parse(Regex.Match(page, "var newassign = \"(\\d+)\"").Groups[1].Value);
            Assert.Equal(0L, DbAccess.ScalarInt64("select coalesce(p.definitionoid, 0) from eng_assignment a inner join eng_activity b on a.activityoid = b.oid " +
                "inner join eng_process p on b.processoid = p.oid where a.oid = :p0", draft));

            string dialog = SubmitDialog(site, draft);
            Assert.Equal("CurWork/FreeWorkMultiSubmit.aspx?insbfrm=1&assign=" + draft, dialog);
            Assert.Contains("环节【办理】：审批人", site.PostBack(dialog, SiteClient.Form("txtOID", "7020:7030", "btnSubmit", "提交")));
            Assert.Equal(1L, DbAccess.ScalarInt64("select a.state from eng_assignlog l inner join eng_assignment a on l.assignoid = a.oid where l.fromassignoid = :p0", draft));
        }
    }
}
