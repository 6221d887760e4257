using System;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using norviNia.Core.Database;
using norviNia.Core.Meta.EAPI;
using norviNia.EForm.Server;
using norviNia.Web.Business.CurWork;
using norviNia.Web.OracleDAL;
using Xunit;

namespace norviNia.Tests
{
    /// <summary>
    /// The site's other pages, over HTTP against the running site: the scripts the tree pages and consoles
    /// include, the portal's home page and menu, the notice board's reader and publisher, scheduled tasks, form
    /// categories, print control and the statistics pages. A flow (ENG_BUSINESS 8210002) of the root department and a
    /// reader without notice rights (8210011 on a post of department 8210001) are created here.
    /// </summary>
    public class PagesOtherPagesTests : IDisposable
    {
        private const long Biz = 8210002, Dep = 8210001, Reader = 8210011, Post = 8210021;
        private const string Tag = "H21T";

        public PagesOtherPagesTests()
        {
            Dispose();
            DbAccess.Execute("insert into eng_business (oid, name, departmentoid) values (:p0, 'H21T流程', 5000)", Biz);
            DbAccess.Execute("insert into eng_department (oid, parentoid, shortname) values (:p0, 5000, 'H21T部门')", Dep);
            DbAccess.Execute("insert into eng_user (oid, id, name, pwd, departmentoid) values (:p0, 'h21treader', 'H21T读者', upper(md5('ecos123')), :p1)", Reader, Dep);
            DbAccess.Execute("insert into eng_actualpost (oid, name, departmentoid) values (:p0, 'H21T岗', :p1)", Post, Dep);
            DbAccess.Execute("insert into eng_userpost (useroid, postoid) values (:p0, :p1)", Reader, Post);
        }

        public void Dispose()
        {
            DbAccess.Execute("delete from eng_assignlog where assignoid in (select a.oid from eng_assignment a inner join eng_activity b on a.activityoid = b.oid " +
                "inner join eng_process p on b.processoid = p.oid where p.subject like :p0)", Tag + "%");
            DbAccess.Execute("delete from eng_assignment where activityoid in (select b.oid from eng_activity b inner join eng_process p on b.processoid = p.oid where p.subject like :p0)", Tag + "%");
            DbAccess.Execute("delete from eng_activity where processoid in (select oid from eng_process where subject like :p0)", Tag + "%");
            DbAccess.Execute("delete from eng_process where subject like :p0", Tag + "%");
            DbAccess.Execute("delete from frm_noticeuser where noticeoid in (select oid from frm_notice where title like :p0)", Tag + "%");
            DbAccess.Execute("delete from ims_message where context like :p0", Tag + "%");
            DbAccess.Execute("delete from frm_notice where title like :p0", Tag + "%");
            DbAccess.Execute("delete from con_scheduledtaskattach where taskoid in (select oid from con_scheduledtask where bizoid = :p0)", Biz);
            DbAccess.Execute("delete from con_scheduledtaskuser where taskoid in (select oid from con_scheduledtask where bizoid = :p0)", Biz);
            DbAccess.Execute("delete from con_scheduledtask where bizoid = :p0", Biz);
            DbAccess.Execute("delete from eng_business where oid = :p0", Biz);
            DbAccess.Execute("delete from eng_biztable where tablename = 'BIZ_H21T'");
            DbAccess.Execute("delete from con_onlineuser where useroid = :p0", Reader);
            DbAccess.Execute("delete from eng_userpost where useroid = :p0", Reader);
            DbAccess.Execute("delete from eng_actualpost where oid = :p0", Post);
            DbAccess.Execute("delete from eng_user where oid = :p0", Reader);
            DbAccess.Execute("delete from eng_department where oid = :p0", Dep);
        }

        /// <summary>the page and every script it includes, as one text; a script that is not served throws</summary>
        private static string Scripts(SiteClient site, string url)
        {
            string page = site.Get(url);
            var text = new StringBuilder(page);
            foreach (Match m in Regex.Matches(page, "<script[^>]*src=\"([^\"]+)\""))
            {
                text.Append(site.Get(new Uri(new Uri(new Uri(SiteClient.Root), url), WebUtility.HtmlDecode(m.Groups[1].Value)).ToString()));
            }
            return text.ToString();
        }

        private static void Defines(string text, params string[] functions)
        {
            foreach (string name in functions)
            {
                Assert.Contains("function " + name + "(", text);
            }
        }

        private static SiteClient Console()
        {
            var site = new SiteClient();
            site.SignInConsole(SiteClient.AdminId, SiteClient.AdminPwd);
            return site;
        }

        [Fact]
        public void TreePagesAndTheConsolesIncludeTheirScriptsFromTheSiteRoot()
        {
            SiteClient site = Console();
            string index = site.Get("DepAdmin/index.aspx");
            Assert.Contains("src=\"/Js/Common/Include_Script0.js\"", index);
            Defines(site.Get("Js/Common/Include_Script0.js"), "openWin");
            Assert.Contains("src=\"/Js/Common/Include_ScriptTree.js\"", site.Get("DepAdmin/FormManage/left.aspx"));
        }

        [Fact]
        public void HomePageOpensAPendingWorkItemAndTheTimedMessages()
        {
            SiteClient admin = new SiteClient();
            admin.SignIn(SiteClient.AdminId, SiteClient.AdminPwd);
            string draft = admin.PostBack("CurWork/NewBizWork.aspx", SiteClient.Form("txtSubject", Tag + "首页", "txtSelBizOID", "7060", "btnSave", " 下一步 "));
            long assign = long.Parse(Regex.Match(draft, "var newassign = \"(\\d+)\"").Groups[1].Value);
            HandlerBll hb = new HandlerBll();
            ActivityInstructionList ais = hb.GetSubmitInstruction(assign).ActivityInstructions;
            ais[0].PerformerInstructions.Add(new PerformerInstruction(7030, 7020, 0, 0));
            Assert.True(hb.SubmitBizWork(assign, ais, false, null), hb.Error);
            long item = DbAccess.ScalarInt64("select assignoid from eng_assignlog where fromassignoid = :p0", assign);

            SiteClient approver = new SiteClient();
            approver.SignIn("shenpi", "ecos123");
            string home = Scripts(approver, "main.aspx");
            Assert.Contains("javascript:wkcomm_openwk(" + item + ");", home);
            Defines(home, "wkcomm_openwk", "wkreg");
            Assert.Contains("\"CurWork/main.aspx?assign=\" + assignOID + \"&source=wkitem\"", home);

            string timed = Regex.Match(admin.Get("main.aspx"), "href=\"([^\"]+)\">定时消息</a>").Groups[1].Value;
            Assert.Contains("javascript:editit(0);", admin.Get(timed));
        }

        [Fact]
        public void HomePageShowsTheWorkBlockWhoseScriptAsksForTheRootDepartmentsCounts()
        {
            SiteClient admin = new SiteClient();
            admin.SignIn(SiteClient.AdminId, SiteClient.AdminPwd);
            string home = Scripts(admin, "main.aspx");
            Assert.Contains("<a id=\"_hm_proccnthref2\" class=\"wkinfoctrl_href\" href=\"javascript:openbiztree();\">?&nbsp;件</a>", home);
            Assert.Contains("href=\"javascript:opendelays();\"", home);
            Assert.Contains("href=\"custbiz/frm.aspx?o=86060\" target=\"MiddleFrame\"", home);
            Defines(home, "set_getproccounts_timer", "opentasks", "openbiztree", "opendelays", "onhmcustbizmore");
            // the counts as the page's script posts the command
            var post = new System.Net.Http.FormUrlEncodedContent(SiteClient.Form("cmd", "gethmproccnt"));
            Assert.Matches("^1\\d+&nbsp;件\\$\\d+\\$\\d+&nbsp;件\\$\\d+$", admin.Http.PostAsync("asyncutl/utl.aspx", post).Result.Content.ReadAsStringAsync().Result);
        }

        [Fact]
        public void PortalMenuOpensAModuleWithItsOwnMainFrameInPlaceOfThePortalsFrames()
        {
            SiteClient site = new SiteClient();
            site.SignIn(SiteClient.AdminId, SiteClient.AdminPwd);
            string script = site.Get("Js/CurWork/Include_Script0.js");
            string menu = Regex.Match(script, "\"menu.aspx\": \\[(.*?)\\n    \\]", RegexOptions.Singleline).Groups[1].Value;
            int modules = 0;
            foreach (Match entry in Regex.Matches(menu, "\\[\\d+, \"[^\"]+\", \"([^\"]+)\"(?:, (?:true|false))?(?:, \"(\\w+)\")?\\]"))
            {
                string page = site.Get(entry.Groups[1].Value);
                bool ownMainFrame = Regex.IsMatch(page, "<frame [^>]*name=\"MainFrame\"");
                // the knowledge library's pages refresh its folder tree as top.document.all.frmcat: a window of its own
                bool ownWindow = page.Contains("name=\"frmcat\"");
                Assert.Equal(ownMainFrame ? "MiddleFrame" : ownWindow ? "_blank" : "", entry.Groups[2].Value);
                modules += ownMainFrame ? 1 : 0;
            }
            Assert.True(modules >= 3);
        }

        [Fact]
        public void NoticeReaderOpensHisOwnListAndThePublisherAddsADepartmentAndPeople()
        {
            SiteClient admin = new SiteClient();
            admin.SignIn(SiteClient.AdminId, SiteClient.AdminPwd);
            Assert.Contains("保存成功", admin.PostBack("notice/o.aspx", SiteClient.Form("txtTitle", Tag + "公告", "txtBody", Tag + "正文", "btnSave", "保 存")));
            long ntc = DbAccess.ScalarInt64("select oid from frm_notice where title = :p0", Tag + "公告");
            string s = "notice/s.aspx?o=" + ntc;
            string page = Scripts(admin, s);
            Defines(page, "adddept", "adduser", "addExtRight", "createMDIWindow");
            Assert.Matches("name=\"btnAddDept\"[^>]*onclick=\"return adddept\\(\\);\"", page);
            Assert.Matches("name=\"btnAddUser\"[^>]*onclick=\"return adduser\\(\\);\"", page);
            string added = admin.PostBack(s, SiteClient.Form("btnAddDept", "添加部门", "fieldArg", Dep + ",H21T部门"));
            Assert.Contains("value=\"d." + Dep + "\"", added);
            Assert.Contains("成功发布给 1 个用户", admin.PostBack(s, added, SiteClient.Form("btnSend", "确认发布")));

            SiteClient reader = new SiteClient();
            reader.SignIn("h21treader", "ecos123");
            string own = Regex.Match(reader.Get("notice/l.aspx"), "<a href=\"([^\"]+)\"[^>]*><p id=\"hrefminents\">").Groups[1].Value;
            Assert.Contains(Tag + "公告", reader.Get("notice/" + own));
        }

        [Fact]
        public void NewScheduledTaskTakesAnAttachmentWithItsBoxesLeftEmpty()
        {
            SiteClient site = Console();
            Assert.Contains("\"edit.aspx?d=\" + curDeptOID + \"&n=\"", site.Get("DepAdmin/scheming/default.aspx"));
            string url = "DepAdmin/scheming/edit.aspx?d=5000&n=root&PostOid=10200";
            string page = site.Get(url);
            Assert.Equal(5, Regex.Matches(page, "<textarea[^>]*>\r?\n?</textarea>").Count);
            page = site.PostBack(url, page, SiteClient.Form("__EVENTTARGET", "lkbtnSelBiz", "txtSelBiz", "[" + Biz + "]H21T流程"));
            page = site.PostBack(url, page, SiteClient.Form("__EVENTTARGET", "btnAddUser", "txtUserToAdd", "10000:系统管理员:10200:根机构管理员岗位:5000:"));
            page = site.PostBack(url, page, SiteClient.Form("__EVENTTARGET", "", "txtStartDate$Calendar", "2030-01-01", "ddlHH", "09", "ddlMin", "00",
                "rdsTimeIntervalType", "rdEveryDay", "rdsExecUserType", "rdAnyUser", "rdsMonthIntervalType", "rdDayInMonth", "chkAutoDraft", "on", "btnSave", "保 存"));
            long task = DbAccess.ScalarInt64("select oid from con_scheduledtask where bizoid = :p0", Biz);
            Assert.Contains("taskOID = \"" + task + "\"", page);
            Assert.Equal("", DbAccess.Scalar("select coalesce(subjectformat, '') from con_scheduledtask where oid = :p0", task).ToString());

            string uf = "DepAdmin/scheming/uf.aspx?o=" + task;
            var form = new MultipartFormDataContent();
            foreach (Match m in Regex.Matches(site.Get(uf), "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
            {
                form.Add(new StringContent(WebUtility.HtmlDecode(m.Groups[2].Value)), m.Groups[1].Value);
            }
            form.Add(new StringContent("H21T议程"), "txtTitle");
            form.Add(new StringContent("添 加"), "btnOK");
            form.Add(new ByteArrayContent(Encoding.UTF8.GetBytes("H21T附件内容")), "file1", "a.txt");
            Assert.Contains("H21T议程.txt", site.Http.PostAsync(uf, form).Result.Content.ReadAsStringAsync().Result);

            SiteClient executor = new SiteClient();
            executor.SignIn(SiteClient.AdminId, SiteClient.AdminPwd);
            Assert.Contains("javascript:viewit(" + task + ",", executor.Get("scheming/list.aspx"));
            Defines(Scripts(executor, "scheming/list.aspx"), "viewit");
            Assert.Equal("H21T附件内容", executor.PostBack("scheming/view.aspx?oid=" + task, SiteClient.Form("fieldCmd", "download", "fieldArg", "H21T议程.txt")));

            string edit = url + "&o=" + task;
            page = site.Get(edit);
            Assert.Equal("H21T附件内容", site.PostBack(edit, page, SiteClient.Form("listAttach", "H21T议程.txt", "btnDownloadAttach", "↓")));
            site.PostBack(edit, page, SiteClient.Form("listAttach", "H21T议程.txt", "btnRemoveAttach", "-"));
            Assert.Equal(0L, DbAccess.ScalarInt64("select count(*) from con_scheduledtaskattach where taskoid = :p0", task));
        }

        [Fact]
        public void ExecutorsSelectionTextNamesHisPost()
        {
            SiteClient site = Console();
            var answer = site.Http.PostAsync("asyncutl/utl.aspx", new FormUrlEncodedContent(SiteClient.Form("cmd", "translatepostusers", "sp", "|", "selusers", "10200:10000:系统管理员")));
            Assert.EndsWith("：根机构管理员岗位】", answer.Result.Content.ReadAsStringAsync().Result);
        }

        [Fact]
        public void FormCategoryListsTheTablesItsDesignerAndSeedsInsert()
        {
            new FormData(new DatabaseHelper()).InsertBiztable("BIZ_H21T", "H21T表", "79001");
            SiteClient site = Console();
            Assert.Matches("<frame [^>]*name=\"MainFrame\" src=\"Main.aspx\"", site.Get("DepAdmin/BusinessPlan/Catalog/Index.aspx"));
            string tables = site.Get("DepAdmin/BusinessPlan/Catalog/Tables.aspx?OID=79001&codeName=hr");
            Assert.Contains("BIZ_LEAVE", tables);
            Assert.Contains("BIZ_H21T", tables);
        }

        [Fact]
        public void PrintControlsMenuOpensItsPagesInItsOwnFrame()
        {
            SiteClient site = Console();
            string index = site.Get("DepAdmin/FormManage/index.aspx");
            Assert.Matches("<frame [^>]*src=\"left.aspx\"", index);
            foreach (Match target in Regex.Matches(site.Get("DepAdmin/FormManage/left.aspx"), "href=\"([^\"]+)\" target=\"(\\w+)\""))
            {
                Assert.Matches("<frame [^>]*name=\"" + target.Groups[2].Value + "\"", index);
                Assert.DoesNotContain("Error", site.Get("DepAdmin/FormManage/" + target.Groups[1].Value));
            }
        }

        [Fact]
        public void StatisticsPagesDefineWhatTheirControlsCall()
        {
            SiteClient site = new SiteClient();
            site.SignIn(SiteClient.AdminId, SiteClient.AdminPwd);
            string bk = Scripts(site, "common/bktimes.aspx");
            Defines(bk, "onseldeptoruser", "onselbiz", "onseltypechange", "checksels", "onexport", "ShowDateControl", "createMDIWindow");
            Assert.Contains("var rootDeptOID = \"5000\";", bk);
            Defines(Scripts(site, "common/rjtimes.aspx"), "onselbiz", "ShowDateControl");
            Defines(Scripts(site, "flow/allprocs.aspx"), "onexport", "ShowDateControl", "RemoveInvalidCharsInTextBox");
            Defines(Scripts(site, "Common/seluser/DeptPostUsers.aspx?dept=5000"), "savetvdivscrollpos", "reatoretvdivscrollpos", "trycovertop");
        }
    }
}
