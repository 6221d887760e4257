using System;
using System.Collections.Generic;
using Xunit;

namespace norviNia.Tests
{
    /// <summary>
    /// Sign-in and the portal, driven over HTTP against the running site (run/start.sh).
    /// </summary>
    public class PortalTests
    {
        private const string AdminId = SiteClient.AdminId;
        private const string AdminPwd = SiteClient.AdminPwd;

        private readonly SiteClient site = new SiteClient();

        private string Get(string url)
        {
            return site.Get(url);
        }

        private string PostBack(string url, Dictionary<string, string> values)
        {
            return site.PostBack(url, values);
        }

        private string SignIn(string user, string pwd)
        {
            return site.SignIn(user, pwd);
        }

        private string ChangePassword(string oldPwd, string newPwd)
        {
            return PostBack("pass.aspx", new Dictionary<string, string> { { "txtPrePwd", oldPwd }, { "txtPwd", newPwd }, { "txtRePwd", newPwd }, { "btnConfirm", "确认" } });
        }

        [Fact]
        public void SignInOpensIndexAndWrongPasswordIsRefused()
        {
            Assert.Contains("密码错误！", SignIn(AdminId, "wrong-password"));
            Assert.Contains("/index.aspx?action=", SignIn(AdminId, AdminPwd));
            Assert.Contains("Top.aspx", Get("Index.aspx"));
        }

        [Fact]
        public void PortalFramesOpenWithRightsOnTheTopBar()
        {
            SignIn(AdminId, AdminPwd);
            string top = Get("Top.aspx");
            Assert.Contains("欢迎您", top);
            Assert.Contains("Archives/Index.aspx", top);
            Assert.Contains("Menu.aspx", Get("Frame.aspx"));
            Assert.Contains("hidSetClick", Get("Menu.aspx"));
            string main = Get("main.aspx");
            Assert.Contains("set_getproccounts_timer", main);
            Assert.DoesNotContain("请登录", main);
        }

        [Fact]
        public void LockedScreenUnlocksWithPasswordAndChangedPasswordWorks()
        {
            SignIn(AdminId, AdminPwd);
            Get("Lock.aspx");
            Assert.Contains("操作已被锁定。", Get("Top.aspx"));
            Assert.Contains("密码错误", PostBack("Lock.aspx", new Dictionary<string, string> { { "PWD", "wrong-password" }, { "btOk", "解锁" } }));
            Assert.Contains("成功解锁", PostBack("Lock.aspx", new Dictionary<string, string> { { "PWD", AdminPwd }, { "btOk", "解锁" } }));
            Assert.Contains("欢迎您", Get("Top.aspx"));

            Assert.Contains("密码修改成功", ChangePassword(AdminPwd, "newpass456"));
            try
            {
                Assert.Contains("密码错误！", SignIn(AdminId, AdminPwd));
                Assert.Contains("/index.aspx?action=", SignIn(AdminId, "newpass456"));
            }
            finally
            {
                SignIn(AdminId, "newpass456");
                ChangePassword("newpass456", AdminPwd);
            }
        }

        [Fact]
        public void AdministratorOpensTheSystemAdminConsole()
        {
            string login = site.SignInConsole(AdminId, AdminPwd);
            Assert.Contains("SysAdmin/index.aspx", login);
            Assert.Contains("系统管理员", Get("SysAdmin/index.aspx"));
            Assert.Contains("Menu.aspx", Get("SysAdmin/Frame.aspx"));
            Assert.Contains("组织机构管理", Get("SysAdmin/Menu.aspx"));
        }
    }
}
