using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

namespace norviNia.Tests
{
    /// <summary>
    /// Picking people, picking departments and the AJAX endpoints, over HTTP against the
    /// running site.
    /// </summary>
    public class PagesPickersTests
    {
        private readonly SiteClient site = new SiteClient();
        private readonly string tag = DateTime.Now.Ticks.ToString().Substring(10);

        public PagesPickersTests()
        {
            site.SignIn(SiteClient.AdminId, SiteClient.AdminPwd);
        }

        /// <summary>Adds a department under parent through the console; returns its OID.</summary>
        private static string AddDepartment(SiteClient console, string parent, string name)
        {
            string res = console.PostBack("Common/DepManage/Add.aspx?OID=" + parent,
                new Dictionary<string, string> { { "txtShortname", name }, { "btnAdd", "添 加" } });
            return Regex.Match(res, "Main.aspx\\?OID=(\\d+)").Groups[1].Value;
        }

        [Fact]
        public void PeoplePickerListsTheDepartmentsPostsWithTheirUsers()
        {
            string page = site.Get("Common/seluser/DeptPostUsers.aspx?dept=5000&multi=1&_sk=t" + tag + "_");
            Assert.Contains("岗位名称：【根机构管理员岗位】", page);
            Assert.Contains("系统管理员", page);

            string ret = site.PostBack("Common/UserControl/SelectUser/Main.aspx?DepOid=5000",
                new Dictionary<string, string> { { "rbl", "10000" }, { "btnOk", "确　定" } });
            Assert.Contains("window.returnValue='10000,admin【系统管理员】'", ret);
        }

        [Fact]
        public void DepartmentPickersReturnTheChoiceAndLeaveOutTheSubtree()
        {
            var console = new SiteClient();
            console.SignInConsole(SiteClient.AdminId, SiteClient.AdminPwd);
            string dep = AddDepartment(console, "5000", "上" + tag);
            string child = AddDepartment(console, dep, "下" + tag);

            string ret = site.PostBack("SelectOptions/SelectSingleDep.aspx?OID=" + dep + "&ShortName=" + Uri.EscapeDataString("上" + tag),
                new Dictionary<string, string> { { "Btn_Submit", "确 定" } });
            Assert.Contains("window.returnValue='上" + tag + "$" + dep + "'", ret);

            string tree = console.Get("Common/UserControl/DepSelect.aspx?OID=" + dep + "&Isup=1");
            Assert.Contains("总部", tree);
            Assert.DoesNotContain("上" + tag, tree);
            Assert.DoesNotContain("下" + tag, tree);
            Assert.Contains("下" + tag, console.Get("Common/UserControl/DepSelect.aspx"));
        }

        [Fact]
        public void ScriptEndpointTellsWhetherADepartmentLiesBelowAnother()
        {
            var console = new SiteClient();
            console.SignInConsole(SiteClient.AdminId, SiteClient.AdminPwd);
            string dep = AddDepartment(console, "5000", "甲" + tag);
            string child = AddDepartment(console, dep, "乙" + tag);
            string grandchild = AddDepartment(console, child, "丙" + tag);

            string url = "Common/utl.aspx?cmd=checksubdept&poid={0}&suboid={1}";
            Assert.Equal("1", site.Get(string.Format(url, dep, grandchild)));
            Assert.Equal("0", site.Get(string.Format(url, grandchild, dep)));
            Assert.Equal("0", site.Get(string.Format(url + "&nopoid=1", dep, dep)));
            Assert.Equal("", new SiteClient().Get(string.Format(url, dep, grandchild)));
        }
    }
}
