using System;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using norviNia.Core;
using norviNia.Web.OracleDAL;
using Xunit;

namespace norviNia.Tests
{
    /// <summary>
    /// The notice board v2 (notice/*) over HTTP against the running site: the admin (both notice rights)
    /// writes a notice with an attachment and publishes it to a department; its user reads it.
    /// </summary>
    public class PagesNoticeBoardTests : IDisposable
    {
        private const long Dep = 8550000, SubDep = 8550001, User = 8550011, Other = 8550012, Post = 8550021;
        private const string UserId = "r5reader", OtherId = "r5other", Pwd = "r5pwd";

        private readonly SiteClient admin = new SiteClient();

        public PagesNoticeBoardTests()
        {
            Dispose();
            DbAccess.Execute("insert into eng_department (oid, parentoid, shortname) values (:p0, 5000, 'R5部门'), (:p1, :p0, 'R5科室')", Dep, SubDep);
            DbAccess.Execute("insert into eng_user (oid, id, name, pwd, departmentoid, email) values (:p0, :p1, 'R5读者', upper(md5(:p2)), :p3, 'r5@example.com')", User, UserId, Pwd, SubDep);
            DbAccess.Execute("insert into eng_user (oid, id, name, pwd, departmentoid) values (:p0, :p1, 'R5旁人', upper(md5(:p2)), 5000)", Other, OtherId, Pwd);
            DbAccess.Execute("insert into eng_actualpost (oid, name, departmentoid) values (:p0, 'R5岗', :p1)", Post, SubDep);
            DbAccess.Execute("insert into eng_userpost (useroid, postoid) values (:p0, :p2), (:p1, :p2)", User, Other, Post);
            admin.SignIn(SiteClient.AdminId, SiteClient.AdminPwd);
        }

        public void Dispose()
        {
            DbAccess.Execute("delete from frm_noticeuser where noticeoid in (select oid from frm_notice where title like 'R5%')");
            DbAccess.Execute("delete from frm_noticeattach where noticeoid in (select oid from frm_notice where title like 'R5%')");
            DbAccess.Execute("delete from frm_notice where title like 'R5%'");
            DbAccess.Execute("delete from ims_message where context like 'R5%'");
            DbAccess.Execute("delete from ims_email where receiveroid = :p0", User);
            DbAccess.Execute("delete from con_onlineuser where useroid in (:p0, :p1)", User, Other);
            DbAccess.Execute("delete from eng_userpost where useroid in (:p0, :p1)", User, Other);
            DbAccess.Execute("delete from eng_actualpost where oid = :p0", Post);
            DbAccess.Execute("delete from eng_user where oid in (:p0, :p1)", User, Other);
            DbAccess.Execute("delete from eng_department where oid in (:p0, :p1)", Dep, SubDep);
        }

        private static SiteClient SignedIn(string id)
        {
            var site = new SiteClient();
            site.SignIn(id, Pwd);
            return site;
        }

        /// <summary>Writes a notice on o.aspx and uploads one attachment on uf.aspx; returns the notice's and the attachment's OIDs.</summary>
        private long[] NewNotice(string title)
        {
            Assert.Contains("保存成功", admin.PostBack("notice/o.aspx", SiteClient.Form("txtTitle", title, "txtBody", title + "的正文", "btnSave", "保 存")));
            long ntc = DbAccess.ScalarInt64("select oid from frm_notice where title = :p0", title);

            string url = "notice/uf.aspx?o=" + ntc;
            var form = new MultipartFormDataContent();
            foreach (Match m in Regex.Matches(admin.Get(url), "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
            {
                form.Add(new StringContent(WebUtility.HtmlDecode(m.Groups[2].Value)), m.Groups[1].Value);
            }
            form.Add(new StringContent("议程"), "txtTitle");
            form.Add(new StringContent("确 定"), "btnOK");
            form.Add(new ByteArrayContent(Encoding.UTF8.GetBytes("R5附件内容")), "file1", "a.txt");
            admin.Http.PostAsync(url, form).Result.EnsureSuccessStatusCode();
            return new[] { ntc, DbAccess.ScalarInt64("select oid from frm_noticeattach where noticeoid = :p0", ntc) };
        }

        [Fact]
        public void NoticeIsWrittenPublishedToADepartmentAndRead()
        {
            long[] ids = NewNotice("R5全员大会");
            string s = "notice/s.aspx?o=" + ids[0];
            string added = admin.PostBack(s, SiteClient.Form("btnAddDept", "添加部门", "fieldArg", Dep + ",R5部门"));
            Assert.Contains("R5部门", added);
            Assert.Contains("成功发布给 1 个用户", admin.PostBack(s, added, SiteClient.Form("btnSend", "确认发布", "chkSendBody", "on", "chkSendEmail", "on", "chkSendSMS", "on")));

            Assert.Equal("r5@example.com", DbAccess.Scalar("select receiveremail from ims_email where receiveroid = :p0 and sourceoid = :p1", User, ids[0]));
            Assert.Equal("R5全员大会的正文", DbAccess.Scalar("select context from ims_message where receiveroid = :p0", User));
            Assert.Contains("R5全员大会", admin.Get("notice/list.aspx"));

            SiteClient reader = SignedIn(UserId);
            Assert.Contains("R5全员大会", reader.Get("notice/mine.aspx"));
            string read = reader.Get("notice/r.aspx?o=" + ids[0]);
            Assert.Contains("R5全员大会的正文", read);
            // the attachment opens in the frame the page's script names (fvattach.location)
            Assert.Contains("name=\"" + Regex.Match(read, "(\\w+)\\.location\\.href = \"getf.aspx").Groups[1].Value + "\"", read);
            Assert.NotNull(DbAccess.Scalar("select readtime from frm_noticeuser where noticeoid = :p0 and useroid = :p1", ids[0], User));
            Assert.Equal("R5附件内容", reader.Http.GetByteArrayAsync("notice/getf.aspx?o=" + ids[1]).Result is byte[] b ? Encoding.UTF8.GetString(b) : null);
            // the file's name, sent as a browser reads it (GBHeaderForDownload false)
            Assert.Equal("议程.txt", Uri.UnescapeDataString(reader.Http.GetAsync("notice/getf.aspx?o=" + ids[1]).Result.Content.Headers.ContentDisposition.FileName.Trim('"')));
        }

        [Fact]
        public void OnlyRecipientsReadAPublishedNoticeAndPublishersDeleteIt()
        {
            long[] ids = NewNotice("R5未发布");
            SiteClient reader = SignedIn(UserId);
            Assert.Contains("无效请求", reader.Get("notice/r.aspx?o=" + ids[0]));
            Assert.Contains("拒绝访问", reader.Get("notice/getf.aspx?o=" + ids[1]));
            Assert.Contains("拒绝访问", reader.Get("notice/list.aspx"));

            admin.PostBack("notice/list.aspx", SiteClient.Form("fieldCmd", "del", "fieldArg", ids[0].ToString(), "fieldVal1", "R5未发布"));
            Assert.Equal(0L, DbAccess.ScalarInt64("select count(*) from frm_noticeattach where noticeoid = :p0", ids[0]));
            Assert.DoesNotContain("R5未发布", admin.Get("notice/list.aspx"));
        }

        [Fact]
        public void UserWithoutThePublishRightDoesNotReleaseANotice()
        {
            long[] ids = NewNotice("R5他人的通知");
            SiteClient reader = SignedIn(UserId);
            string s = "notice/s.aspx?o=" + ids[0];
            string added = reader.PostBack(s, SiteClient.Form("btnAddDept", "添加部门", "fieldArg", Dep + ",R5部门"));
            Assert.Contains("拒绝访问", reader.PostBack(s, added, SiteClient.Form("btnSend", "确认发布")));
            Assert.Equal(0L, DbAccess.ScalarInt64("select count(*) from frm_notice where oid = :p0 and releasetime is not null", ids[0]));
        }

        [Fact]
        public void DateFilterTakesWholeDaysAndLeavesOutUnsetBounds()
        {
            Assert.Equal("", PublicAssistant.GetColumnDateFilter("a.T", DateTime.MinValue, DateTime.MinValue));
            string both = PublicAssistant.GetColumnDateFilter("a.T", new DateTime(2026, 1, 2, 8, 30, 0), new DateTime(2026, 1, 3));
            Assert.Contains("2026-01-02 00:00:00", both);
            Assert.Contains("a.T < ", both);
            Assert.Contains("2026-01-04 00:00:00", both);
        }
    }
}
