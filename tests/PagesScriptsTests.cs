using System;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using norviNia.Web.OracleDAL;
using Xunit;

namespace norviNia.Tests
{
    /// <summary>
    /// The client scripts that built pages call, over HTTP against the running site: the scripts a page
    /// includes (BasePage adds Js/CurWork/Include_Script0.js) are served and define what its markup calls, and what
    /// the scripts post back is accepted. A flow (ENG_BUSINESS 8690002) of the root department is created here.
    /// </summary>
    public class PagesScriptsTests : IDisposable
    {
        private const long Biz = 8690002;

        public PagesScriptsTests()
        {
            Dispose();
            DbAccess.Execute("insert into eng_business (oid, name, departmentoid) values (:p0, 'S14流程', 5000)", Biz);
        }

        public void Dispose()
        {
            DbAccess.Execute("delete from con_scheduledtaskuser where taskoid in (select oid from con_scheduledtask where bizoid = :p0)", Biz);
            DbAccess.Execute("delete from con_scheduledtask where bizoid = :p0", Biz);
            DbAccess.Execute("delete from eng_business where oid = :p0", Biz);
            DbAccess.Execute("update eng_user set birthdate = null where oid = 10000");
        }

        /// <summary>the page and every script it includes, as one text; a script that is not served throws</summary>
        internal static string WithScripts(SiteClient site, string url)
        {
            string page = site.Get(url);
            var text = new StringBuilder(page);
            foreach (Match m in Regex.Matches(page, "<script[^>]*src=\"([^\"]+)\""))
            {
                text.Append(site.Get(new Uri(new Uri(new Uri(SiteClient.Root), url), WebUtility.HtmlDecode(m.Groups[1].Value)).ToString()));
            }
            return text.ToString();
        }

        internal static void Defines(string text, params string[] functions)
        {
            foreach (string name in functions)
            {
                Assert.Contains("function " + name + "(", text);
            }
        }

        [Fact]
        public void LeftMenusLinkTheirPagesAndOpenTheEntryTheFlagNames()
        {
            SiteClient site = new SiteClient();
            site.SignIn(SiteClient.AdminId, SiteClient.AdminPwd);
            string menu = WithScripts(site, "Menu.aspx?Flag=6");
            Defines(menu, "SetInfo", "LoadCss");
            Assert.Matches("id=\"hidSetClick\"[^>]*value=\"6\"", menu);
            Assert.Matches("\\[6, \"[^\"]+\", \"HastnManager/HastnAccepted.aspx\"\\]", menu);
            // the home page's work block opens 在办工作 as Frame.aspx?Flag=3 (WorkInfoOfCurrentUser)
            Assert.Matches("\\[3, \"在办工作\", \"CurWork/AcceptedWork.aspx\"\\]", menu);
            Assert.Contains("LeftDiv1", site.Get("CSS/MainForm/Menu.css"));
            Defines(WithScripts(site, "BulletinNotice/left.aspx"), "SetInfo", "LoadCss");

            MatchCollection entries = Regex.Matches(menu, "\\[\\d+, \"[^\"]+\", \"([^\"]+)\"(, true)?\\]");
            Assert.True(entries.Count >= 10);
            foreach (Match entry in entries)
            {
                Assert.DoesNotContain("请登录", site.Get(entry.Groups[1].Value));
            }
        }

        [Fact]
        public void NoticeGetsTheReceiversThePeoplePickerAnswers()
        {
            SiteClient site = new SiteClient();
            site.SignIn(SiteClient.AdminId, SiteClient.AdminPwd);
            long notice = DbAccess.ScalarInt64("select coalesce(max(oid), 0) + 1 from frm_notice");
            DbAccess.Execute("insert into frm_notice (oid, createtime, creatoroid, title) values (:p0, localtimestamp, 10000, 'S14通知')", notice);
            try
            {
                string url = "notice/s.aspx?o=" + notice;
                Defines(WithScripts(site, url), "addExtRight", "closeWin", "createMDIWindow");

                string page = site.PostBack(url, SiteClient.Form("fieldArg", "10200:10000:系统管理员", "btnAddUser", "添加用户"));
                Assert.Contains("value=\"u.10000\"", page);
                site.PostBack(url, page, SiteClient.Form("listReceivers", "u.10000", "chkSendSMS", "", "chkSendEmail", "", "btnSend", "确认发布"));
                Assert.Equal(1L, DbAccess.ScalarInt64("select count(*) from frm_noticeuser where noticeoid = :p0 and useroid = 10000", notice));
            }
            finally
            {
                DbAccess.Execute("delete from frm_noticeuser where noticeoid = :p0", notice);
                DbAccess.Execute("delete from frm_notice where oid = :p0", notice);
            }
        }

        [Fact]
        public void PersonalInformationIsCheckedInThePageAndTakesThePickedDate()
        {
            SiteClient site = new SiteClient();
            site.SignIn(SiteClient.AdminId, SiteClient.AdminPwd);
            string url = "PersonalAssistant/PersonalInfo.aspx";
            Defines(WithScripts(site, url), "CheckUserInfo", "emailcheck", "phonecheck", "confirmjobstate", "ShowDateControl", "CheckDateByText");

            site.PostBack(url, SiteClient.Form("txtName", "系统管理员", "txtBirthdate", "2001-02-03", "btnUpdate", "更新"));
            Assert.Equal(new DateTime(2001, 2, 3), Convert.ToDateTime(DbAccess.Scalar("select birthdate from eng_user where oid = 10000")));
        }

        [Fact]
        public void ScoreStatisticsShowTheDepartmentsChartsThroughTheStandIn()
        {
            SiteClient site = new SiteClient();
            site.SignIn(SiteClient.AdminId, SiteClient.AdminPwd);
            Defines(WithScripts(site, "eval/default.aspx"), "ondeptclk", "cleansks");

            string url = "eval/deptevals.aspx?dept=5000&n=root&sdt=2024-01-31&edt=2024-12-31&prop=&propn=&op=&ts=s14&pw=800";
            string graph = site.PostBack(url, SiteClient.Form("fieldCmd", "showgraph", "fieldArg", ""));
            Defines(WithScripts(site, url), "docmd", "FusionCharts");
            Assert.Contains("new FusionCharts('../fcf/FCF_Line.swf', 'fcf1div'", graph);
            Assert.StartsWith("<graph", site.Get(url + "&fcfxml=L").Trim());
        }

        [Fact]
        public void OtherPagesDefineWhatTheirButtonsCall()
        {
            SiteClient site = new SiteClient();
            site.SignIn(SiteClient.AdminId, SiteClient.AdminPwd);
            Defines(WithScripts(site, "PersonalAssistant/PersonalChangePassword.aspx"), "CheckData");
            Defines(WithScripts(site, "PersonalAssistant/IMManageHistory.aspx"), "CheckSubmit", "viewtitle", "LoadCss");
            Defines(WithScripts(site, "scheming/uf.aspx?o=1"), "setFileTitle", "RemoveInvalidCharsInTextBox", "onadd", "onclosewin");
            Defines(WithScripts(site, "Common/ShowDepBusinessCatalog/Main.aspx"), "ShowDepFixedWF");

            SiteClient console = new SiteClient();
            console.SignInConsole(SiteClient.AdminId, SiteClient.AdminPwd);
            Defines(WithScripts(console, "DepAdmin/UserManage/UserInfo/Edit.aspx?USEROID=10000"), "CheckData", "SelDep", "createMDIWindow");
            Defines(WithScripts(console, "DepAdmin/scheming/todepts.aspx"), "onadd", "createMDIWindow");
            Defines(WithScripts(console, "SelectOptions/SelectDepPostUserSingleMain.aspx?OID=5000&ShortName=root"), "Checkradio", "onsearchtxtclk");
        }

        [Fact]
        public void ScheduledTaskReceiversAndDelayUsersArePickedFromTheRootDepartment()
        {
            SiteClient site = new SiteClient();
            site.SignInConsole(SiteClient.AdminId, SiteClient.AdminPwd);
            Assert.Contains("SelectUser/Index.aspx?DEPOID=5000\"", site.Get("DepAdmin/scheming/tousers.aspx"));
            string edit = WithScripts(site, "DepAdmin/scheming/edit.aspx?d=5000&n=root&PostOid=10100");
            Assert.Contains("rootDeptOID = 5000;", edit);
            Assert.Contains("SelectUser/Index.aspx?DEPOID=\" + rootDeptOID", edit);
        }

        [Fact]
        public void ScheduledTaskIsSetUpOnTheFlowAndExecutorThePickersAnswer()
        {
            SiteClient site = new SiteClient();
            site.SignInConsole(SiteClient.AdminId, SiteClient.AdminPwd);
            string url = "DepAdmin/scheming/edit.aspx?d=5000&n=root&PostOid=10100";
            Defines(WithScripts(site, url), "selbiz", "addtaskuser", "setIntervalType", "setMonthDayType", "confirmsave", "setday", "createMDIWindow");

            string page = site.PostBack(url, SiteClient.Form("__EVENTTARGET", "lkbtnSelBiz", "txtSelBiz", "[" + Biz + "]S14流程"));
            page = site.PostBack(url, page, SiteClient.Form("__EVENTTARGET", "btnAddUser", "txtUserToAdd", "10000:系统管理员:10200::5000:"));
            site.PostBack(url, page, SiteClient.Form("__EVENTTARGET", "", "txtStartDate$Calendar", "2030-01-01", "ddlHH", "09", "ddlMin", "00",
                "rdsTimeIntervalType", "rdEveryDay", "rdsExecUserType", "rdAnyUser", "rdsMonthIntervalType", "rdDayInMonth", "chkAutoDraft", "on", "btnSave", "保 存"));

            Assert.Equal("10000", DbAccess.Scalar("select useroids from con_scheduledtask where bizoid = :p0", Biz).ToString());
            Assert.Equal(10200L, DbAccess.ScalarInt64("select u.postoid from con_scheduledtaskuser u join con_scheduledtask t on t.oid = u.taskoid where t.bizoid = :p0", Biz));
        }
    }
}
