using System;
using System.Net;
using System.Text.RegularExpressions;
using norviNia.Web.Business.CurWork;
using norviNia.Web.OracleDAL;
using Xunit;

namespace norviNia.Tests
{
    /// <summary>
    /// The work pages' scripts and markup, over HTTP against the running site: the pending list's refusal with its
    /// required reason, the free flow's handler chosen in the people picker and its send-back, the work page's attachments tab,
    /// forced scoring and form lock, the scripts the lists and dialogs include, the image buttons' placeholders.
    /// </summary>
    public partial class PagesCurWorkTests
    {
        // Starts a free flow from the start page; returns its draft.
        private long FreeDraft(string subject)
        {
            string start = "CurWork/NewBizWork.aspx", page = site.Get(start);
            page = site.PostBack(start, page, SiteClient.Form("__EVENTTARGET", "rblBizCharacter$1", "__EVENTARGUMENT", "", "rblBizCharacter", "2"));
            page = site.PostBack(start, page, SiteClient.Form("txtSubject", subject, "rblBizCharacter", "2", "btnSave", " 下一步 "));
            page = site.PostBack(start, page, SiteClient.Form("btnSubmit", " 下一步 "));
            return long.Parse(Regex.Match(page, "var newassign = \"(\\d+)\"").Groups[1].Value);
        }

        private static long Next(long assignOID)
        {
            return DbAccess.ScalarInt64("select assignoid from eng_assignlog where fromassignoid = :p0", assignOID);
        }

        private static long State(long assignOID)
        {
            return DbAccess.ScalarInt64("select state from eng_assignment where oid = :p0", assignOID);
        }

        [Fact]
        public void FreeFlowHandlerIsChosenInThePeoplePicker()
        {
            long draft = FreeDraft(tag + "办理人");
            string dialog = SubmitDialog(site, draft);
            string page = PagesScriptsTests.WithScripts(site, dialog);
            PagesScriptsTests.Defines(page, "SelUpPost", "tryclosewin", "createMDIWindow");
            Assert.Contains("onclick=\"SelUpPost()\"", page);
            Assert.Contains("../SelectOptions/SelectDepPostUserIndex.aspx?depOid=", page);
            Assert.Contains("请选择办理人", site.PostBack(dialog, SiteClient.Form("btnSubmit", "提交")));

            // the picker: 审批人 ticked under 业务部, 确定 answers "post:user:name"
            string picker = "SelectOptions/SelectDepPostUserMain.aspx?OID=7010&ShortName=" + Uri.EscapeDataString("业务部") + "&IsSessionClear=1";
            string p = site.Get(picker);
            string box = Regex.Match(p, "name=\"(CtrlGrid\\$ctl\\d+\\$chkUser\\$\\d+)\"").Groups[1].Value;
            p = site.PostBack(picker, p, SiteClient.Form("__EVENTTARGET", box, "__EVENTARGUMENT", "", box, "on"));
            string answer = Regex.Match(site.PostBack(picker, p, SiteClient.Form(box, "on", "btnOk", "确  定")), "window.returnValue='([^']*)'").Groups[1].Value;
            Assert.Equal("7020:7030:审批人", answer);

            // SelUpPost puts "post:user" into txtOID
            string[] a = answer.Split(':');
            Assert.Contains("环节【办理】：审批人", site.PostBack(dialog, SiteClient.Form("txtOID", a[0] + ":" + a[1], "txtUserName", a[2], "btnSubmit", "提交")));
            Assert.Equal(1L, State(Next(draft)));
        }

        [Fact]
        public void RefusalNeedsItsReason()
        {
            long refused = SendToB(Draft(tag + "拒签原因"));
            SiteClient b = new SiteClient();
            b.SignIn("shenpi", "ecos123");
            string wait = PagesScriptsTests.WithScripts(b, "CurWork/WorkWait.aspx?subject=" + Uri.EscapeDataString(tag));
            PagesScriptsTests.Defines(wait, "RejectWork", "CheckAll", "onacceptmultis", "CheckTextValue", "createMDIWindow");
            Assert.Contains("window.viewactinfo = function", wait);
            Assert.Contains("RejectWork('" + refused + "','','系统管理员','" + tag + "拒签原因')", WebUtility.HtmlDecode(Row(wait, tag + "拒签原因")));
            Assert.Contains("\"RejectWork.aspx?oldui=1&AssignOID=\"", wait);

            string reject = "CurWork/RejectWork.aspx?oldui=1&AssignOID=" + refused + "&ReAssigner=&FromUser=" + Uri.EscapeDataString("系统管理员") +
                "&Subject=" + Uri.EscapeDataString(tag + "拒签原因");
            string page = b.Get(reject);
            Assert.Contains("onclick=\"return CheckData(this);\" id=\"btnReject\"", page);
            PagesScriptsTests.Defines(page, "CheckData", "CheckTextareaValue");
            Assert.Contains("alert(\"请填写拒签原因。\");", page);
            Assert.Contains("window.returnValue =1", b.PostBack(reject, page, SiteClient.Form("txtReason", "缺附件", "btnReject", "确　定")));
            Assert.Equal(15L, State(refused));
        }

        [Fact]
        public void FreeFlowWorkIsSentBackToItsSender()
        {
            long draft = FreeDraft(tag + "自由退回");
            site.PostBack(SubmitDialog(site, draft), SiteClient.Form("txtOID", "7020:7030", "btnSubmit", "提交"));
            long item = Next(draft);
            SiteClient b = new SiteClient();
            b.SignIn("shenpi", "ecos123");
            Assert.True(new HandlerBll().act(item));

            Assert.Contains("bizDefOID = 0;", Open(b, item));
            string act = b.Get("CurWork/actions.aspx?assign=" + item + "&source=wkitem");
            Assert.Contains("id=\"lnkbtnBack\"", act);
            Assert.Contains("(top.bizDefOID > 0 ? \"_bizback\" : \"_freeback\")", act);
            string frm = b.Get("CurWork/submitbkfrm.aspx?AssignOID=" + item + "&cnturl=_freeback&sborbk=1&isbk=1");
            string back = "CurWork/" + WebUtility.HtmlDecode(Regex.Match(frm, "id=\"cntfrm\" name=\"cntfrm\" src=\"([^\"]*)\"").Groups[1].Value);
            Assert.Equal("CurWork/NewGoBackFreeWork.aspx?insbfrm=1&assign=" + item, back);

            string page = b.Get(back);
            string box = Regex.Match(page, "name=\"(CtrlGrid\\$ctl\\d+\\$ckbs)\"").Groups[1].Value;
            Assert.Contains("工作已退回至", b.PostBack(back, page, SiteClient.Form(box, "on", "btnBack.x", "5", "btnBack.y", "5")));
            Assert.Equal(12L, State(item));
            Assert.Equal(1L, State(Next(item)));
        }

        [Fact]
        public void WorkPageShowsItsAttachmentsTabForcesScoringAndReleasesItsForms()
        {
            DbAccess.Execute("update eng_activitydefinition set forceeval = 1 where bizdefoid = 7050 and activityid = 'A1'");
            long draft = Draft(tag + "评分"), item = 0;
            try
            {
                string main = Open(site, draft);
                Assert.Contains("id=\"tabspan_attach\"", main);
                Assert.Contains("taburls[\"attach\"]=\"attches.aspx?assign=" + draft, main);
                string fms = Regex.Match(main, "endeditfms = \"(\\d+,\\d+)\"").Groups[1].Value;
                long form = long.Parse(fms.Split(',')[1]);
                site.Get("CurWork/oldformbar.aspx?assign=" + draft + "&form=" + form + "&title=x&source=wkitem&cansave=1");
                Assert.Equal(draft, DbAccess.ScalarInt64("select coalesce(editassignoid, 0) from eng_activityform where oid = :p0", form));
                Assert.Equal("1", site.Get("asyncutl/utl.aspx?cmd=fmendedit&endeditfms=" + fms));
                Assert.Equal(0L, DbAccess.ScalarInt64("select coalesce(editassignoid, 0) from eng_activityform where oid = :p0", form));

                item = SendToB(draft);
                SiteClient b = new SiteClient();
                b.SignIn("shenpi", "ecos123");
                Assert.True(new HandlerBll().act(item));
                Assert.Contains("var needEval = 1, forceEval = 1, hasEvaledAllForced = 0;", Open(b, item));
                string act = PagesScriptsTests.WithScripts(b, "CurWork/actions.aspx?assign=" + item + "&source=wkitem");
                PagesScriptsTests.Defines(act, "onEval", "evalfirst");
                Assert.Contains("\"evallist.aspx?assign=\" + assignOID", act);
                Assert.Contains("if (top.needEval == 1) document.getElementById(\"lnkbtnEval\").className = \"\";", act);
                Assert.Contains("doeval('hlevalf0', " + draft + ", 10000, 10200, 'A1')", b.Get("CurWork/evallist.aspx?assign=" + item));

                long proc = DbAccess.ScalarInt64("select b.processoid from eng_assignment a inner join eng_activity b on a.activityoid = b.oid where a.oid = :p0", item);
                string eval = "CurWork/evalperf.aspx?proc=" + proc + "&assign=" + draft + "&user=10000&post=10200&scorerAssign=" + item +
                    "&scorer=7030&biz=7060&bizdef=7050&actid=A1";
                b.PostBack(eval, SiteClient.Form("btnSave", "保  存"));
                Assert.Contains("hasEvaledAllForced = 1;", Open(b, item));
            }
            finally
            {
                DbAccess.Execute("update eng_activitydefinition set forceeval = 0 where bizdefoid = 7050 and activityid = 'A1'");
                DbAccess.Execute("delete from eng_assignevaldetails where scorerassignoid = :p0", item);
            }
        }

        [Fact]
        public void ListsAndDialogsGetTheScriptsTheyCall()
        {
            SiteClient b = new SiteClient();
            b.SignIn("shenpi", "ecos123");
            string list = PagesScriptsTests.WithScripts(site, "CurWork/SubmittedWork.aspx");
            Assert.Contains("jQuery JavaScript Library v1.12.4", list);
            PagesScriptsTests.Defines(list, "showtrace", "confirmsingle", "confirmmulti", "CheckTextValue", "createMDIWindow");
            Assert.Contains("\"TraceEntryList.aspx?proc=\" + procOID + \"&hlassign=\" + assignOID", list);
            Assert.Contains("window.viewactinfo = function", PagesScriptsTests.WithScripts(site, "CurWork/AcceptedWork.aspx"));
            PagesScriptsTests.Defines(PagesScriptsTests.WithScripts(site, "CurWork/WorkSearch.aspx"), "CheckTextValue", "showsubs");
            Assert.Contains("wkprocs_open(\"CurWork/subproc.aspx?parent=\" + procOID)", site.Get("Js/CurWork/wkprocs.js"));
            PagesScriptsTests.Defines(PagesScriptsTests.WithScripts(site, "CurWork/WorkFormReName.aspx"), "RemoveInvalidCharsInTextBox");
            PagesScriptsTests.Defines(site.Get("common/msrmenu.js"), "ShowProcImg", "coverdoc");
            Assert.Contains("window.checkHour = window.checkMinute = function (max)", site.Get("Js/CurWork/Include_Script0.js"));
            Assert.Contains("fmvalue(el)", site.Get("Js/util.js"));

            long item = SendToB(Draft(tag + "完成"));
            Assert.True(new HandlerBll().act(item));
            PagesScriptsTests.Defines(b.Get("CurWork/finishwk.aspx?assign=" + item), "onok");
            PagesScriptsTests.Defines(b.Get("OFramer/ShowOFramer.aspx?geturl=x&type=2&attr=00000&sc=oldformprt"), "RestoreUserName");
        }

        [Fact]
        public void WorkPagesLinksGetTheScriptsTheyCall()
        {
            long draft = Draft(tag + "标题");
            Assert.Equal("1", site.Get("Common/utl.aspx?cmd=regrequest&sk=" + draft + "wkitem"));
            string main = PagesScriptsTests.WithScripts(site, "CurWork/main.aspx?assign=" + draft + "&source=wkitem");
            Assert.Contains("onkeydown=\"return disableEnterKey()\"", main);
            PagesScriptsTests.Defines(main, "disableEnterKey");

            long proc = DbAccess.ScalarInt64("select b.processoid from eng_assignment a inner join eng_activity b on a.activityoid = b.oid where a.oid = :p0", SendToB(draft));
            Assert.Equal("1", site.Get("Common/utl.aspx?cmd=regrequest&sk=" + proc + "qksearch"));
            string view = PagesScriptsTests.WithScripts(site, "CurWork/main.aspx?proc=" + proc + "&source=qksearch");
            Assert.Contains("javascript:onmodinfos(" + proc + ")", view);
            PagesScriptsTests.Defines(view, "onmodinfos", "sui_onmodwkimp");

            string trace = PagesScriptsTests.WithScripts(site, "CurWork/TraceEntryList.aspx?proc=" + proc);
            Assert.Contains("javascript:ShowProcImg(" + proc + ");", trace);
            Assert.Contains("window.ShowProcImg = function (procOID)", trace);
        }

        // width and height of a GIF the site serves
        private static int[] GifSize(string url)
        {
            byte[] gif = new SiteClient().Http.GetByteArrayAsync(url).Result;
            return new[] { gif[6] | gif[7] << 8, gif[8] | gif[9] << 8 };
        }

        [Fact]
        public void ImageButtonsAreShownAtTheirSize()
        {
            Assert.Equal(new[] { 60, 22 }, GifSize("Images/CurWork/" + Uri.EscapeDataString("提交") + ".gif"));
            Assert.Equal(new[] { 60, 20 }, GifSize("images/works/btn_save.gif"));
            Assert.Equal(new[] { 16, 16 }, GifSize("Images/FileType/dl_big.gif"));
            Assert.Equal(new[] { 32, 32 }, GifSize("docxs/images/filebig.gif"));
            string bar = site.Get("CurWork/oldformbar.aspx?assign=" + Draft(tag + "图片") + "&form=0&title=x&source=wkitem&cansave=1");
            Assert.Matches("<input type=\"image\" name=\"imgbtnDownload\"[^>]* title=\"下载\"[^>]* alt=\"下载\"", bar);
        }
    }
}
