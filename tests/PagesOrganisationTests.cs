using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text.RegularExpressions;
using norviNia.Web.OracleDAL;
using Xunit;

namespace norviNia.Tests
{
    /// <summary>
    /// Console pages of the organisation (Common/DepManage) and of basic and mutually exclusive posts
    /// (Common/BasicPost), over HTTP against the running site.
    /// </summary>
    public class PagesOrganisationTests
    {
        private readonly SiteClient site = new SiteClient();
        private readonly string tag = DateTime.Now.Ticks.ToString().Substring(10);

        public PagesOrganisationTests()
        {
            site.SignInConsole(SiteClient.AdminId, SiteClient.AdminPwd);
        }

        /// <summary>Posts the form of an already loaded page back (the page keeps its view state).</summary>
        private string PostFrom(string page, string url, Dictionary<string, string> values)
        {
            return site.PostBack(url, page, values);
        }

        private static string Tip(string page)
        {
            return Regex.Match(page, "id=\"TipInfo\"[^>]*>([^<]*)").Groups[1].Value;
        }

        private string AddUnit(string url, string name, string page)
        {
            string res = site.PostBack(url, new Dictionary<string, string> { { "txtShortname", name }, { "btnAdd", "添 加" } });
            Assert.Equal("添加成功", Tip(res));
            return Regex.Match(res, page + "\\?OID=(\\d+)").Groups[1].Value;
        }

        [Fact]
        public void DepartmentsAndWorkGroupsAreAddedShownAndDeleted()
        {
            string dep = AddUnit("Common/DepManage/Add.aspx?OID=5000", "机构" + tag, "Main.aspx");
            Assert.True(long.Parse(dep) > norviNia.Web.OracleDAL.DbAccess.ScalarInt64("select max(oid) from eng_actualpost where oid < 1000000"), "a new department takes its number from the global generator");
            Assert.Contains("机构" + tag, site.Get("Common/DepManage/left.aspx"));
            Assert.Contains("value=\"机构" + tag + "\"", site.Get("Common/DepManage/Main.aspx?OID=" + dep));

            string group = AddUnit("Common/DepManage/AddWorkGroup.aspx?DEPOID=" + dep, "组" + tag, "WorkGroupMain.aspx");
            string sub = AddUnit("Common/DepManage/AddWorkGroup.aspx?OID=" + group, "子组" + tag, "WorkGroupMain.aspx");
            var back = new Dictionary<string, string> { { "btnReturn", "返 　回" } };
            Assert.Contains("value=\"机构" + tag + "\"", site.PostBack("Common/DepManage/AddWorkGroup.aspx?DEPOID=" + dep, back));
            Assert.Contains("hidCurDepoid", site.PostBack("Common/DepManage/AddWorkGroup.aspx?OID=" + group, back));
            Assert.Contains("所属机构:", site.Get("Common/DepManage/WorkGroupMain.aspx?OID=" + group));
            Assert.Contains("所属工作组:", site.Get("Common/DepManage/WorkGroupMain.aspx?OID=" + sub));
            Assert.Contains("组" + tag, site.Get("Common/DepManage/ShowWorkGroup.aspx?OID=" + dep));

            var delete = new Dictionary<string, string> { { "btnDelete", "删除" } };
            Assert.Contains("不能删除", Tip(site.PostBack("Common/DepManage/Main.aspx?OID=" + dep, delete)));
            Assert.Contains("子工作组", Tip(site.PostBack("Common/DepManage/WorkGroupMain.aspx?OID=" + group, delete)));
            Assert.Equal("删除成功", Tip(site.PostBack("Common/DepManage/WorkGroupMain.aspx?OID=" + sub, delete)));
            Assert.Equal("删除成功", Tip(site.PostBack("Common/DepManage/WorkGroupMain.aspx?OID=" + group, delete)));
            Assert.Equal("删除成功", Tip(site.PostBack("Common/DepManage/Main.aspx?OID=" + dep, delete)));
            Assert.DoesNotContain("机构" + tag, site.Get("Common/DepManage/left.aspx"));
        }

        [Fact]
        public void SubDepartmentsAreReordered()
        {
            string dep = AddUnit("Common/DepManage/Add.aspx?OID=5000", "排序" + tag, "Main.aspx");
            AddUnit("Common/DepManage/Add.aspx?OID=" + dep, "甲" + tag, "Main.aspx");
            AddUnit("Common/DepManage/Add.aspx?OID=" + dep, "乙" + tag, "Main.aspx");
            string url = "Common/DepManage/ModifyOrder.aspx?OID=" + dep;
            string page = site.Get(url);
            Assert.True(page.IndexOf("甲" + tag) < page.IndexOf("乙" + tag));
            page = PostFrom(page, url, new Dictionary<string, string> { { "CtrlGrid$ctl02$btnDown.x", "1" }, { "CtrlGrid$ctl02$btnDown.y", "1" } });
            Assert.True(page.IndexOf("乙" + tag) < page.IndexOf("甲" + tag));
        }

        [Fact]
        public void BasicPostsAreAddedEditedAndPairedAsMutuallyExclusive()
        {
            string name = "岗" + tag;
            var add = new Dictionary<string, string> { { "txtName", name }, { "drpLevelNo", "1" }, { "btnOK", "添加" } };
            Assert.Equal("添加成功！", Tip(site.PostBack("Common/BasicPost/BasicPostAdd.aspx", add)));
            Assert.Equal("基础岗位名称已存在", Tip(site.PostBack("Common/BasicPost/BasicPostAdd.aspx", add)));

            string list = site.PostBack("Common/BasicPost/BasicPostMain.aspx", new Dictionary<string, string> { { "txtName", name }, { "btnSearch", "搜　索" } });
            string oid = Regex.Match(list, "BasicPostEdit.aspx\\?OID=(\\d+)").Groups[1].Value;
            Assert.Equal("更新成功", Tip(site.PostBack("Common/BasicPost/BasicPostEdit.aspx?OID=" + oid,
                new Dictionary<string, string> { { "txtName", name + "改" }, { "drpLevelNo", "1" }, { "btnUpdate", "更新" } })));

            string url = "Common/BasicPost/ExcPostAdd.aspx?OID=" + oid + "&retUrl=BasicPostMain.aspx";
            string page = site.PostBack(url, new Dictionary<string, string> { { "lstLeftExcPost", "10100" }, { "btnSendToRight", ">>>>" } });
            string pairs = PostFrom(page, url, new Dictionary<string, string> { { "btnSave", "确　定" } });
            Assert.Contains(name + "改", pairs);
            Assert.Contains("部门管理员", pairs);

            string main = "Common/BasicPost/ExcPostMain.aspx?OID=" + oid + "&retUrl=BasicPostMain.aspx";
            Assert.Contains("暂无互斥岗位信息", site.PostBack(main, new Dictionary<string, string> { { "CtrlGrid$ctl02$chkBasicPost", "on" }, { "btnDelete", "删除" } }));
        }

        [Fact]
        public void BasicPostLevelsAreThePostLevelCodeTable()
        {
            DbAccess.Execute("insert into con_underlyingpostlevel (levelno, name) values (9710, :p0)", "科级" + tag);
            try
            {
                string option = "<option value=\"9710\">科级" + tag + "</option>";
                Assert.Contains(option, site.Get("Common/BasicPost/BasicPostAdd.aspx"));
                Assert.Contains(option, site.Get("Common/BasicPost/BasicPostMain.aspx"));
                DbAccess.Execute("insert into eng_underlyingpost (oid, name, levelno, isparty, isdeleted) values (9710001, :p0, 9710, 0, 0)", "科员" + tag);
                Assert.Contains("<option selected=\"selected\" value=\"9710\">科级" + tag + "</option>", site.Get("Common/BasicPost/BasicPostEdit.aspx?OID=9710001"));
            }
            finally
            {
                DbAccess.Execute("delete from eng_underlyingpost where oid = 9710001");
                DbAccess.Execute("delete from con_underlyingpostlevel where levelno = 9710");
            }
        }
    }
}
