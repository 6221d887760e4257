using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text.RegularExpressions;
using norviNia.Core.Database;
using Xunit;

namespace norviNia.Tests
{
    /// <summary>
    /// The desktop client's endpoints and the console's administrator and review-post pages, over HTTP against
    /// the running site (run/start.sh).
    /// </summary>
    public class PagesClientAdminTests
    {
        /// <summary>
        /// There is no shared fixture; tests that add rows remove them in finally.
        /// </summary>
        private readonly SiteClient site = new SiteClient();

        private static DatabaseHelper Db()
        {
            return new DatabaseHelper();
        }

        private string Post(string url, params string[] pairs)
        {
            // A plain form post without page state.
            return site.Http.PostAsync(url, new FormUrlEncodedContent(SiteClient.Form(pairs))).Result.Content.ReadAsStringAsync().Result;
        }

        [Fact]
        public void DesktopClientGetsItsConfigurationModulesAndReportsSms()
        {
            var request = new HttpRequestMessage(HttpMethod.Post, "getecosconfig.aspx") { Content = new FormUrlEncodedContent(SiteClient.Form()) };
            // Without this header the config leaves out maxrequestlen, as the refusal test checks.
            request.Headers.Add("ECOSThread", "1");
            string config = site.Http.SendAsync(request).Result.Content.ReadAsStringAsync().Result;
            Assert.Contains("<KEY>maxrequestlen</KEY>", config);
            Assert.Contains("<KEY>yourip</KEY>", config);

            // A unique folder keeps runs apart; finally removes it whether or not the asserts
            // pass.
            string folder = "q6-" + Guid.NewGuid().ToString("N");
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "web", "DownLoad", folder);
            Directory.CreateDirectory(Path.Combine(dir, "sub"));
            File.WriteAllText(Path.Combine(dir, "sub", "m.txt"), "m");
            try
            {
                string modules = Post("eco/getmoduleinfo.aspx", "caller", "ecos", "ver", "1", "path", "DownLoad/" + folder);
                Assert.Contains("<filename>m.txt</filename>", modules);
                // Each file is offered as fileecos.{name}.axd under its folder path.
                Assert.Contains("/DownLoad/" + folder + "/sub/fileecos.m.txt.axd</remoteurl>", modules);
            }
            finally
            {
                Directory.Delete(dir, true);
            }

            Assert.Equal("1:", Post("eco/updatesms.aspx", "caller", "ecos", "ver", "1", "val", "1"));
            Post("eco/updatesms.aspx", "caller", "ecos", "ver", "1", "val", "0"); // the site's SMS state is shared: put it back
            Assert.Contains("<fileext>", Post("docxs/attachtypes.aspx", "caller", "ecos", "ver", "1", "op", "getcfg"));
        }

        [Fact]
        public void ClientEndpointsRefuseWhatTheyDoNotServe()
        {
            // Only folders under DownLoad are served: bin and a ../ climb out of DownLoad are
            // refused.
            Assert.Contains("无效目录。", Post("eco/getmoduleinfo.aspx", "caller", "ecos", "ver", "1", "path", "bin"));
            Assert.Contains("无效目录。", Post("eco/getmoduleinfo.aspx", "caller", "ecos", "ver", "1", "path", "DownLoad/../bin"));
            // Only 0 and 1 are accepted; 2 gets an empty answer.
            Assert.Equal("", Post("eco/updatesms.aspx", "caller", "ecos", "ver", "1", "val", "2"));
            Assert.DoesNotContain("maxrequestlen", Post("getecosconfig.aspx"));
        }

        private void AddDepartmentAndUser()
        {
            Db().ExecuteNonQuery("insert into eng_department (oid, parentoid, shortname, longname, code, isgroup, isdeleted, orderid, levelno) values (946001, 5000, 'Q6部门', 'Q6部门', '946001', 0, 0, 9999, 2)");
            Db().ExecuteNonQuery("insert into eng_user (oid, id, name, pwd, departmentoid, delflag, islocked, orderid) values (946002, 'q6user', 'Q6用户', 'x', 946001, 0, 0, 0)");
        }

        private void RemoveDepartmentAndUser()
        {
            Db().ExecuteNonQuery("delete from con_verpost where depoid = 946001");
            // These two deletes find the posts through eng_actualpost, so they must run before its
            // rows go.
            Db().ExecuteNonQuery("delete from con_postright where postoid in (select oid from eng_actualpost where departmentoid = 946001)");
            Db().ExecuteNonQuery("delete from eng_userpost where postoid in (select oid from eng_actualpost where departmentoid = 946001)");
            Db().ExecuteNonQuery("delete from eng_actualpost where departmentoid = 946001");
            Db().ExecuteNonQuery("delete from eng_user where oid = 946002");
            Db().ExecuteNonQuery("delete from eng_department where oid = 946001");
        }

        [Fact]
        public void DepartmentAdminPostUserRightsAndReviewPostAreSet()
        {
            site.SignInConsole(SiteClient.AdminId, SiteClient.AdminPwd);
            AddDepartmentAndUser();
            try
            {
                Assert.Contains("admin【系统管理员】", site.Get("SysAdmin/AddDepAdmin/Main.aspx"));

                string list = site.Get("Common/SubAdmin/Main.aspx");
                // Finds the grid row id of Q6部门 from its cell; Singleline lets the match span
                // lines.
                string row = Regex.Match(list, "Q6部门</td>.*?id=\"CtrlGrid_(ctl\\d+)_lblAdmin", RegexOptions.Singleline).Groups[1].Value;
                site.PostBack("Common/SubAdmin/Main.aspx", list, SiteClient.Form("__EVENTTARGET", "CtrlGrid$" + row + "$lkAddAdmin"));
                Assert.NotEqual("", row);
                // lkAddAdmin created this post under post 10100, named after the department.
                long post = Db().ExecuteScalarInt32("select oid from eng_actualpost where departmentoid = 946001 and underlyingpostoid = 10100 and name = 'Q6部门管理员岗'");

                string edit = "Common/SubAdmin/Edit.aspx?OID=" + post + "&DepOid=946001&ActualPostName=Q6&PostOid=10200";
                // hidUserOid names the user given the post.
                site.PostBack(edit, SiteClient.Form("hidUserOid", "946002", "lkupdate", "提交"));
                Assert.Equal(1, Db().ExecuteScalarInt32("select count(*) from eng_userpost where useroid = 946002 and postoid = " + post));
                Assert.Contains("Q6用户【q6user】", site.Get("Common/SubAdmin/Main.aspx"));
                // The first right checkbox grants right 1015.
                site.PostBack(edit, SiteClient.Form("__EVENTTARGET", "dlRight$ctl00$chkSetRight", "dlRight$ctl00$chkSetRight", "on"));
                Assert.Equal(1, Db().ExecuteScalarInt32("select count(*) from con_postright where postoid = " + post + " and rightoid = 1015"));

                site.PostBack("SysAdmin/VerPostSet/VerPostSet.aspx?DepOid=946001&DepName=Q6", SiteClient.Form("hidPostOid", post.ToString(), "btnConfirm", "提交"));
                Assert.Equal(post, Db().ExecuteScalarInt32("select postoid from con_verpost where depoid = 946001"));
                Assert.Contains("Q6部门管理员岗", site.Get("SysAdmin/VerPostSet/Main.aspx"));
                // An empty post OID removes the department's review post.
                site.PostBack("SysAdmin/VerPostSet/VerPostSet.aspx?DepOid=946001&DepName=Q6", SiteClient.Form("hidPostOid", "", "btnConfirm", "提交"));
                Assert.Equal(0, Db().ExecuteScalarInt32("select count(*) from con_verpost where depoid = 946001"));
            }
            finally
            {
                RemoveDepartmentAndUser();
            }
        }

        [Fact]
        public void UserWhoAdministersADepartmentGetsNoSecondAdminPost()
        {
            site.SignInConsole(SiteClient.AdminId, SiteClient.AdminPwd);
            AddDepartmentAndUser();
            try
            {
                Db().ExecuteNonQuery("insert into eng_actualpost (oid, name, code, departmentoid, underlyingpostoid, isdeleted) values (946003, 'Q6岗', '946003', 946001, 10100, 0)");
                // User 10000 already administers a department, so the post is refused and no
                // eng_userpost row is written.
                string answer = site.PostBack("Common/SubAdmin/Edit.aspx?OID=946003&DepOid=946001&ActualPostName=Q6&PostOid=10200", SiteClient.Form("hidUserOid", "10000", "lkupdate", "提交"));
                Assert.Contains("您选择的用户已经为其他部门管理员", answer);
                Assert.Equal(0, Db().ExecuteScalarInt32("select count(*) from eng_userpost where postoid = 946003"));
            }
            finally
            {
                RemoveDepartmentAndUser();
            }
        }
    }
}
