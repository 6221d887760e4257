using System;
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
    public class PagesCurWorkTests : IDisposable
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
        }

        // Drafts a process of the two-step flow from the start page; returns the draft's work item.
        private long Draft(string subject)
        {
            string page = site.PostBack("CurWork/NewBizWork.aspx", SiteClient.Form("txtSubject", subject, "txtSelBizOID", Biz.ToString(), "btnSave", " 下一步 "));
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
    }
}
