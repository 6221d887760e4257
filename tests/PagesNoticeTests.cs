using System;
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using norviNia.Web.OracleDAL;
using Xunit;

namespace norviNia.Tests
{
    /// <summary>
    /// Notices coming out of approval processes (BulletinNotice/*) and their recipient pickers
    /// (SelectOptions/SelectBulletinNotice/*), over HTTP against the running site. The workflow engine
    /// is not written: the finished process, its archive and the notice waiting to be published
    /// (FRM_ELECNOTICE.STATE 1) are created here as the engine would leave them.
    /// </summary>
    public class PagesNoticeTests : IDisposable
    {
        /// <summary>
        /// Dep, User and Post fall in 8440000-8449999, the range Dispose clears; Admin is an
        /// existing user and is never deleted.
        /// </summary>
        private const long Admin = 10000, Dep = 8440001, User = 8440011, Post = 8440021;

        private readonly SiteClient site = new SiteClient();

        public PagesNoticeTests()
        {
            // Clears rows left by a run that stopped before cleanup, so the fixed oids below can
            // be inserted again.
            Dispose();
            DbAccess.Execute("insert into eng_department (oid, parentoid, shortname) values (:p0, 5000, 'P4部门')", Dep);
            DbAccess.Execute("insert into eng_user (oid, id, name, departmentoid) values (:p0, 'p4user', 'P4用户', :p1)", User, Dep);
            DbAccess.Execute("insert into eng_actualpost (oid, name, departmentoid) values (:p0, 'P4岗', :p1)", Post, Dep);
            DbAccess.Execute("insert into eng_userpost (useroid, postoid) values (:p0, :p1)", User, Post);
            site.SignIn(SiteClient.AdminId, SiteClient.AdminPwd);
        }

        public void Dispose()
        {
            foreach (string t in new[] { "eng_department", "eng_user", "eng_actualpost", "eng_process", "frm_archives", "frm_elecnotice" })
            {
                // The table names come only from the fixed list above, and every oid inserted by
                // these tests lies in this range.
                DbAccess.Execute("delete from " + t + " where oid between 8440000 and 8449999");
            }
            DbAccess.Execute("delete from eng_userpost where useroid between 8440000 and 8449999");
            DbAccess.Execute("delete from frm_elecinfolog where noticeoid between 8440000 and 8449999");
            // Messages carry no test oid, so they are matched by the "P4通知" marker that every
            // notice title here contains.
            DbAccess.Execute("delete from ims_message where context like '%P4通知%'");
        }

        /// <summary>A finished process with its text and archive, and its notice waiting for the admin to publish it.</summary>
        private static void WaitingNotice(long oid, string title, bool archived = true)
        {
            DbAccess.Execute("insert into eng_process (oid, subject, state, starttime, initiatoroid, workcontent) values (:p0, :p1, 2, localtimestamp, :p2, :p3)",
                oid, title, Admin, title + "的正文");
            if (archived)
            {
                // The archive takes the process's oid, so :p0 is bound twice.
                DbAccess.Execute("insert into frm_archives (oid, processoid, archivestime) values (:p0, :p0, localtimestamp)", oid);
            }
            // The notice shares the process's oid, and state 1 puts it in the waiting-to-publish
            // list.
            DbAccess.Execute("insert into frm_elecnotice (oid, processoid, creatoroid, createdate, processstartdate, state, title) " +
                "values (:p0, :p0, :p1, localtimestamp, localtimestamp, 1, :p2)", oid, Admin, title);
        }

        private static string IssuePage(long oid)
        {
            // The same oid is passed as both oid and ProcessOID, with every filter left empty.
            return string.Format("BulletinNotice/NoticeIssue.aspx?oid={0}&ProcessOID={0}&CreateDate=&Title=&BegTime=&EndTime=&ncurPage=1", oid);
        }

        /// <summary>Posts the form of a page already received (its view state) back with the given values.</summary>
        private string PostFrom(string page, string url, Dictionary<string, string> values)
        {
            // This only matches hidden inputs whose attributes come in the order type, name, id,
            // value.
            foreach (Match m in Regex.Matches(page, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
            {
                // Values passed in win over the page's hidden fields. Decoding sends back the view
                // state as the page wrote it before HTML encoding.
                if (!values.ContainsKey(m.Groups[1].Value)) values[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value);
            }
            return site.PostBack(url, values);
        }

        [Fact]
        public void WaitingNoticeIsPublishedToADepartmentThenReadAndLogged()
        {
            WaitingNotice(8440101, "P4通知大会");
            Assert.Contains("P4通知大会", site.Get("BulletinNotice/NoticeWaitIssue.aspx"));
            // ctl02 is the grid's first data row, so this relies on the inserted notice being
            // listed first.
            string issue = site.PostBack("BulletinNotice/NoticeWaitIssue.aspx", new Dictionary<string, string> { { "__EVENTTARGET", "CtrlGrid$ctl02$LinkBtn_Search" } });
            Assert.Contains("P4通知大会的正文", issue);

            // The picker's result is posted as "name:oid". Radio1 0 goes with a department choice
            // and 1 with a user choice.
            string chosen = site.PostBack(IssuePage(8440101), new Dictionary<string, string> { { "__EVENTTARGET", "LinkBtn_SelectDep" }, { "hidSelcetText", "总部:5000" }, { "Radio1", "0" } });
            Assert.Contains("<option value=\"5000\">总部</option>", chosen);
            // Radio1 is not a hidden field, so PostFrom would not carry it and it is sent again.
            Assert.Contains("通知公告发布成功！", PostFrom(chosen, IssuePage(8440101), new Dictionary<string, string> { { "Btn_Submit", "发 布" }, { "Radio1", "0" } }));

            Assert.DoesNotContain("P4通知大会", site.Get("BulletinNotice/NoticeWaitIssue.aspx"));
            Assert.Contains("P4通知大会", site.Get("BulletinNotice/NoticeSearchIssue.aspx"));
            // Right after publishing, the recipient row shows as unread.
            Assert.Contains("未阅", site.Get("BulletinNotice/NoticeAlreadyIssueInfo.aspx?oid=8440101"));
            Assert.Contains("P4通知大会", site.Get("BulletinNotice/noticesearchread.aspx"));

            // Opening the notice with update=1 is what marks it read: it then leaves the unread
            // list and the log shows it as read.
            Assert.Contains("P4通知大会的正文", site.Get("BulletinNotice/NoticeInfo.aspx?oid=8440101&update=1"));
            Assert.DoesNotContain("P4通知大会", site.Get("BulletinNotice/noticesearchread.aspx"));
            Assert.Contains("已阅", site.Get("BulletinNotice/NoticeAlreadyIssueInfo.aspx?oid=8440101"));
        }

        [Fact]
        public void PickersReturnTheChosenDepartmentsAndPostUsers()
        {
            Assert.Contains("window.returnValue='P4部门:8440001'",
                site.PostBack("SelectOptions/SelectBulletinNotice/SelectMultipyDep.aspx?depOid=8440001", new Dictionary<string, string> { { "CtrlTree_cs_0", "on" }, { "btnOk", "确　定" } }));
            Assert.Contains("Left.aspx?depoid=8440001", site.Get("SelectOptions/SelectBulletinNotice/selectUserIndex.aspx?depoid=8440001"));
            Assert.Contains("Main.aspx?OID=8440001", site.Get("SelectOptions/SelectBulletinNotice/Left.aspx?depoid=8440001"));

            string main = "SelectOptions/SelectBulletinNotice/Main.aspx?OID=8440001&ShortName=P4";
            var tick = new Dictionary<string, string> { { "__EVENTTARGET", "CtrlGrid$ctl02$chkUser$0" }, { "CtrlGrid$ctl02$chkUser$0", "on" } };
            string ticked = site.PostBack(main, tick);
            Assert.Contains("P4用户【P4岗】", ticked);
            Assert.Contains("window.returnValue='8440021:8440011:P4用户'",
                PostFrom(ticked, main, new Dictionary<string, string> { { "btnOk", "确　定" }, { "CtrlGrid$ctl02$chkUser$0", "on" } }));
        }

        [Fact]
        public void NoticeForChosenUsersReachesOnlyThemWithAMessage()
        {
            WaitingNotice(8440102, "P4通知个人");
            string chosen = site.PostBack(IssuePage(8440102), new Dictionary<string, string> { { "__EVENTTARGET", "LinkBtn_SelectUser" }, { "hidSelcetUser", "8440021:8440011:P4用户" }, { "Radio1", "1" } });
            Assert.Contains("通知公告发布成功！", PostFrom(chosen, IssuePage(8440102), new Dictionary<string, string> { { "Btn_Submit", "发 布" }, { "Radio1", "1" } }));

            // Only the chosen user is logged; the post oid sent with the choice does not add a
            // row.
            Assert.Equal(User, DbAccess.ScalarInt64("select useroid from frm_elecinfolog where noticeoid = 8440102"));
            Assert.Equal(1, DbAccess.ScalarInt64("select count(*) from frm_elecinfolog where noticeoid = 8440102"));
            // Exactly one message must come from the admin to the chosen user about this notice.
            Assert.Equal(1, DbAccess.ScalarInt64("select count(*) from ims_message where receiveroid = :p0 and senderoid = :p1 and typeid = 3 and context like '%P4通知个人%'", User, Admin));
        }

        [Fact]
        public void NoticeOfAProcessWithoutArchiveIsNotShown()
        {
            WaitingNotice(8440103, "P4通知无档", false);
            Assert.Contains("找不到对应档案信息。", site.Get("BulletinNotice/NoticeInfo.aspx?oid=8440103"));
            // A fresh client that has not signed in gets the sign-in prompt instead of the list.
            Assert.Contains("请登录。", new SiteClient().Get("BulletinNotice/NoticeWaitIssue.aspx"));
        }
    }
}
