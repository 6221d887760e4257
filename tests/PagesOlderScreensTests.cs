using System;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using norviNia.Core.Meta.EAPI;
using norviNia.Web.Business.CurWork;
using norviNia.Web.OracleDAL;
using Xunit;

namespace norviNia.Tests
{
    /// <summary>
    /// The older screens over HTTP against the running site: the older work pages (CurWork/EditWork, EditNotice), the first
    /// parallel dialog (CurWork/SelectHandler/ParallelActs), picking a user from some departments (common/selfromsomedepts) and
    /// the actual posts' entry page (DepAdmin/ActualPost/Index).
    /// </summary>
    public class PagesOlderScreensTests : IDisposable
    {
        /// <summary>
        /// These rows already exist in the database; they are not inserted here and Dispose leaves
        /// them alone.
        /// </summary>
        private const long Biz = 7060, UserB = 7030, PostB = 7020;
        /// <summary>
        /// Subjects differ between runs and Dispose finds them by this prefix. For example, ticks
        /// ending in 12345 give "P1512345".
        /// </summary>
        private readonly string tag = "P15" + DateTime.Now.Ticks % 100000;
        private readonly SiteClient site = new SiteClient();

        public PagesOlderScreensTests()
        {
            site.SignIn(SiteClient.AdminId, SiteClient.AdminPwd);
        }

        public void Dispose()
        {
            // Rows are deleted from the dependants up to eng_process, so no row is left pointing
            // at one already removed.
            DbAccess.Execute("delete from frm_archivescontent where archivesoid in (select a.oid from frm_archives a inner join eng_process p on a.processoid = p.oid where p.subject like :p0)", tag + "%");
            DbAccess.Execute("delete from frm_archives where processoid in (select oid from eng_process where subject like :p0)", tag + "%");
            DbAccess.Execute("delete from biz_fysq where processoid in (select oid from eng_process where subject like :p0)", tag + "%");
            DbAccess.Execute("delete from eng_assignlog where assignoid in (select a.oid from eng_assignment a inner join eng_activity b on a.activityoid = b.oid " +
                "inner join eng_process p on b.processoid = p.oid where p.subject like :p0)", tag + "%");
            DbAccess.Execute("delete from eng_assignment where activityoid in (select b.oid from eng_activity b inner join eng_process p on b.processoid = p.oid where p.subject like :p0)", tag + "%");
            DbAccess.Execute("delete from eng_activity where processoid in (select oid from eng_process where subject like :p0)", tag + "%");
            DbAccess.Execute("delete from eng_process where subject like :p0", tag + "%");
            // Only the parallel test's definitions use the 8830000-8839999 range.
            DbAccess.Execute("delete from eng_activitydefinition where bizdefoid between 8830000 and 8839999");
            DbAccess.Execute("delete from eng_businessdefinition where oid between 8830000 and 8839999");
            DbAccess.Execute("delete from eng_business where oid between 8830000 and 8839999");
        }

        private static long NewAssign(string page)
        {
            // If the page writes no newassign, long.Parse("") throws and the test fails here.
            return long.Parse(Regex.Match(page, "var newassign = \"(\\d+)\"").Groups[1].Value);
        }

        private static string Alerts(string page)
        {
            // Each alert argument keeps its quotes, and the arguments are joined with "|".
            return string.Join("|", Regex.Matches(page, "alert\\((\"[^\"]*\"|'[^']*')\\)").Cast<Match>().Select(m => m.Groups[1].Value));
        }

        [Fact]
        public void EditNoticeSavesAFreeFlowDraftAndOpensTheSubmitDialog()
        {
            string start = "CurWork/NewBizWork.aspx", page = site.Get(start);
            // Picking the free-flow option is posted first, as the page's radio list would on
            // change. Only then does the save below accept value 2.
            page = site.PostBack(start, page, SiteClient.Form("__EVENTTARGET", "rblBizCharacter$1", "__EVENTARGUMENT", "", "rblBizCharacter", "2"));
            page = site.PostBack(start, page, SiteClient.Form("txtSubject", tag + "自由", "rblBizCharacter", "2", "btnSave", " 下一步 "));
            long draft = NewAssign(site.PostBack(start, page, SiteClient.Form("btnSubmit", " 下一步 ")));

            string url = "CurWork/EditNotice.aspx?AssignOID=" + draft;
            page = site.Get(url);
            Assert.Contains(">自由流程<", page);
            Assert.Contains("<option selected=\"selected\" value=\"1\">—共享分类</option>", page);
            // The .x/.y pair is how ASP.NET recognises a click on an image button.
            string saved = site.PostBack(url, page, SiteClient.Form("txtSubject", tag + "自由改", "ddlDeptCatalog", "7040", "txtContent", "正文",
                "txtOpinion", "拟办", "BtnSave.x", "1", "BtnSave.y", "1"));
            Assert.Contains("保存成功！", Alerts(saved));
            var row = DbAccess.Query("select p.subject, p.workcontent, p.deptcatalogoid, a.signopinion from eng_assignment a inner join eng_activity b on a.activityoid = b.oid " +
                "inner join eng_process p on b.processoid = p.oid where a.oid = :p0", draft).Rows[0];
            // Assert.Equal compares the items with Equals, so the number must be a long (7040L) to
            // match the column's value.
            Assert.Equal(new object[] { tag + "自由改", "正文", 7040L, "拟办" }, row.ItemArray);

            string submit = site.PostBack(url, page, SiteClient.Form("txtOpinion", "拟办", "ddlDeptCatalog", "7040", "BtnSubmit.x", "1", "BtnSubmit.y", "1"));
            // The dialog URL is HTML encoded in the script, so it is decoded before the prefix
            // check.
            string dialog = WebUtility.HtmlDecode(Regex.Match(submit, "ShowWindow\\('([^']*)',500,380\\)").Groups[1].Value);
            Assert.StartsWith("submitbkfrm.aspx?AssignOID=" + draft + "&cnturl=FreeWorkMultiSubmit.aspx", dialog);
            Assert.Contains("id=\"cntfrm\"", site.Get("CurWork/" + dialog));
        }

        // The page's own check refuses its first opening here; the work is handled behind it, by the page's postbacks.
        [Fact]
        public void EditWorkSavesTheOpinionAndFinishesTheLastStep()
        {
            // The work is created in a single post without fetching the page first.
            string page = site.PostBack("CurWork/NewBizWork.aspx", SiteClient.Form("txtSubject", tag + "旧页", "txtSelBizOID", Biz.ToString(), "btnSave", " 下一步 "));
            long draft = NewAssign(page);
            HandlerBll hb = new HandlerBll();
            // The first step is submitted through the business layer, with UserB on PostB as the
            // only performer.
            ActivityInstructionList ais = hb.GetSubmitInstruction(draft).ActivityInstructions;
            ais[0].PerformerInstructions.Add(new PerformerInstruction(UserB, PostB, 0, 0));
            Assert.True(hb.SubmitBizWork(draft, ais, false, null), hb.Error);
            // The assignment created by that submission is found through the log entry that points
            // back at the draft.
            long item = DbAccess.ScalarInt64("select assignoid from eng_assignlog where fromassignoid = :p0", draft);
            Assert.True(hb.act(item), hb.Error);

            SiteClient b = new SiteClient();
            // The handler works in a separate session from the admin.
            b.SignIn("shenpi", "ecos123");
            string url = "CurWork/EditWork.aspx?AssignOID=" + item;
            // These postbacks send no page, so no view state goes with them. This first one puts
            // the page into edit mode.
            b.PostBack(url, "", SiteClient.Form("__EVENTTARGET", "btnEdit", "__EVENTARGUMENT", "", "txtFormCount", "0"));
            // A second plain postback returns the frame markup that holds the form's address.
            string frames = b.PostBack(url, "", SiteClient.Form("__EVENTTARGET", "", "__EVENTARGUMENT", "", "txtFormCount", "0"));
            // The iframe's src is single-quoted and HTML encoded.
            string form = b.Get("CurWork/" + WebUtility.HtmlDecode(Regex.Match(frames, "id='ifam0'[^>]*src='([^']*)'").Groups[1].Value));
            Assert.Contains("tbcolname=\"BIZ_FYSQ.SQR\"", form);

            // The form markup goes back in txtHtml0, and txtFormCount 1 tells the page there is
            // one form. Without an applicant the save is refused.
            string empty = b.PostBack(url, "", SiteClient.Form("__EVENTTARGET", "BtnSave", "__EVENTARGUMENT", "", "txtFormCount", "1", "txtHtml0", form, "txtOpinion", "同意"));
            Assert.Contains("不能保存表单：【申请人】", Alerts(empty));
            // TEXT1 is the input that the saved value shows up in as BIZ_FYSQ.SQR.
            string filled = form.Replace("name=\"TEXT1\"", "name=\"TEXT1\" value=\"旧页申请人\"");
            string saved = b.PostBack(url, "", SiteClient.Form("__EVENTTARGET", "BtnSave", "__EVENTARGUMENT", "", "txtFormCount", "1", "txtHtml0", filled, "txtOpinion", "同意"));
            Assert.Contains("保存成功！", Alerts(saved));
            Assert.Equal("同意", DbAccess.Scalar("select signopinion from eng_assignment where oid = :p0", item));
            long proc = DbAccess.ScalarInt64("select b.processoid from eng_assignment a inner join eng_activity b on a.activityoid = b.oid where a.oid = :p0", item);
            Assert.Equal("旧页申请人", DbAccess.Scalar("select sqr from biz_fysq where processoid = :p0", proc));

            // Sending back with an empty opinion is refused with a tip.
            string back = b.PostBack(url, "", SiteClient.Form("__EVENTTARGET", "btnBack", "__EVENTARGUMENT", "", "txtFormCount", "0", "txtOpinion", ""));
            Assert.Contains("ShowTip('退回时请将原因填写在意见栏处!')", back);

            string finished = b.PostBack(url, "", SiteClient.Form("__EVENTTARGET", "btnFinish", "__EVENTARGUMENT", "", "txtFormCount", "0", "txtOpinion", "同意"));
            Assert.Contains("流程正常结束，相关文件已自动归档！", finished);
            Assert.Contains("returnValue='sub" + proc + "'", finished);
            // Finishing the last step sets the process state to 10 and leaves exactly one archive
            // row.
            Assert.Equal(10L, DbAccess.ScalarInt64("select state from eng_process where oid = :p0", proc));
            Assert.Equal(1L, DbAccess.ScalarInt64("select count(*) from frm_archives where processoid = :p0", proc));
        }

        [Fact]
        public void FirstParallelDialogSubmitsTheBranches()
        {
            // The definition oids are fixed, so rows from an earlier run are removed before
            // inserting.
            Dispose();
            // Two newline-separated paths share A1 and A4, which makes A2 and A3 parallel
            // branches.
            DbAccess.Execute("insert into eng_businessdefinition (oid, name, version, state, forwardpaths2) values (8830002, 'P15并行', 1, 1, 'A1,A2,A4,END' || chr(10) || 'A1,A3,A4,END')");
            // A2 has a single post, while A3 lists two posts, so a handler has to be picked for
            // A3.
            DbAccess.Execute("insert into eng_activitydefinition (bizdefoid, activityid, activityname, isfirst, islast, participanttype, participantdata, activitytype, flowpattern) values " +
                "(8830002, 'A1', '拟稿', 1, 0, 5, null, 1, 11), (8830002, 'A2', '甲', 0, 0, 7, '7020', 1, 1), (8830002, 'A3', '乙', 0, 0, 17, '7020,10201', 1, 1), " +
                "(8830002, 'A4', '汇总', 0, 1, 5, null, 1, 21)");
            DbAccess.Execute("insert into eng_business (oid, name, definitionoid, catalogoid, departmentoid, state, orderid) values (8830012, 'P15并行', 8830002, 7040, 5000, 1, 9)");
            long split = NewAssign(site.PostBack("CurWork/NewBizWork.aspx", SiteClient.Form("txtSubject", tag + "并行", "txtSelBizOID", "8830012", "btnSave", " 下一步 ")));
            string act = "CurWork/actions.aspx?assign=" + split + "&source=wkitem";
            // The work is submitted from the actions page first, which is what opens the parallel
            // dialog for this assignment.
            site.PostBack(act, site.Get(act), SiteClient.Form("__EVENTTARGET", "lnkbtnSubmit", "__EVENTARGUMENT", "", "formdatas", ""));

            string url = "CurWork/SelectHandler/ParallelActs.aspx?AssignOID=" + split;
            string page = site.Get(url);
            // Branch 0 comes pre-filled as post:user:name because its single post has one user.
            Assert.Contains("id=\"seluserstr0\" name=\"seluserstr0\" type=\"hidden\" value=\"7020:7030:审批人\"", page);
            Assert.Contains("javascript:ShowWindow('SpecifiedPostSelectSingle.aspx?forwork=1&AssignOID=" + split + "&Index=1', 450, 350, 'seluserstr1', 'hlseluser1');", page);
            Assert.Contains("value=\"10201:10000\"", site.Get("CurWork/SelectHandler/SpecifiedPostSelectSingle.aspx?forwork=1&AssignOID=" + split + "&Index=1"));
            // With branch 1 left unchosen, the submit is refused.
            Assert.Contains("请给[必选]环节选择处理人。", site.PostBack(url, page, SiteClient.Form("ParallelSubmit.x", "3", "ParallelSubmit.y", "3")));
            string done = site.PostBack(url, page, SiteClient.Form("seluserstr1", "10201:10000:系统管理员", "ParallelSubmit.x", "3", "ParallelSubmit.y", "3"));
            Assert.Contains("ShowMessage('工作已提交至：\\n\\n环节【甲】：审批人\\n环节【乙】：系统管理员", done);
            // Each branch gets its own log entry from the split assignment.
            Assert.Equal(2L, DbAccess.ScalarInt64("select count(*) from eng_assignlog where fromassignoid = :p0", split));
        }

        [Fact]
        public void UserIsPickedFromTheGivenDepartments()
        {
            string url = "common/selfromsomedepts.aspx?oids=7010";
            string page = site.Get(url);
            Assert.Contains("<a href=\"javascript:seluserfromdept(7010);\">业务部</a>", page);
            Assert.Contains("请选取用户。", site.PostBack(url, page, SiteClient.Form("btnOK", "确  定")));
            // fieldArg is "post,user".
            page = site.PostBack(url, page, SiteClient.Form("fieldArg", PostB + "," + UserB));
            Assert.Contains("<option value=\"7020,7030,业务部\\审批人(审批岗)\">", page);
            // The backslash is doubled inside the script string, so four are needed here.
            Assert.Contains("retandclose('7020,7030,业务部\\\\审批人(审批岗)')", site.PostBack(url, page, SiteClient.Form("btnOK", "确  定")));
            // Without oids there is no department to offer.
            Assert.Contains("无机构可选。", site.Get("common/selfromsomedepts.aspx"));
        }

        [Fact]
        public void ActualPostsEntryPageFramesTheirMenuAndList()
        {
            SiteClient console = new SiteClient();
            // The console needs its own sign-in, separate from the site's.
            console.SignInConsole(SiteClient.AdminId, SiteClient.AdminPwd);
            Assert.Contains("<frame id=\"MainFrame\" name=\"MainFrame\" src=\"Main.aspx\"", console.Get("DepAdmin/ActualPost/Index.aspx"));
        }
    }
}
