using System;
using System.Text.RegularExpressions;
using norviNia.Web.OracleDAL;
using Xunit;

namespace norviNia.Tests
{
    /// <summary>
    /// Console pages of a department's business categories (DepAdmin/DEPTBUSINESSCATALOG) and of every
    /// department's fixed workflows (Common/ShowDepBusinessCatalog, SysAdmin/ShowDepBusinessCatalog.aspx),
    /// over HTTP against the running site. A department administrator of the root (post 10200) is created here;
    /// the fixed workflows (ENG_BUSINESS rows, written by the process editor) are inserted directly.
    /// </summary>
    public class PagesDeptBizCatTests : IDisposable
    {
        private const long User = 8520001;
        private const string Cat = "DepAdmin/DEPTBUSINESSCATALOG/";

        private readonly SiteClient site = new SiteClient();
        private readonly string tag = DateTime.Now.Ticks.ToString().Substring(10);

        public PagesDeptBizCatTests()
        {
            Dispose();
            DbAccess.Execute("insert into eng_user (oid, id, name, pwd, departmentoid) values (:p0, 'r2corp', 'R2管理员', upper(md5('r2pwd')), 5000)", User);
            DbAccess.Execute("insert into eng_userpost (useroid, postoid, priority, userpriority) values (:p0, 10200, 1, 1)", User);
            site.SignInConsole("r2corp", "r2pwd");
        }

        public void Dispose()
        {
            DbAccess.Execute("delete from eng_process where oid in (8520202, 8520203) or deptcatalogoid in (select oid from eng_deptbusinesscatalog where name like 'R2%')");
            DbAccess.Execute("delete from eng_businessdefinition where name like 'R2%'");
            DbAccess.Execute("delete from eng_business where name like 'R2%'");
            DbAccess.Execute("delete from eng_deptbusinesscatalog where name like 'R2%'");
            DbAccess.Execute("delete from eng_userpost where useroid = :p0", User);
            DbAccess.Execute("delete from eng_user where oid = :p0", User);
        }

        private static string Tip(string page)
        {
            return Regex.Match(page, "id=\"TipInfo\"[^>]*>([^<]*)").Groups[1].Value;
        }

        /// <summary>Adds a category (under parent when given) through Add.aspx; returns its OID.</summary>
        private string AddCategory(string name, string parent)
        {
            string page = site.PostBack(Cat + "Add.aspx" + (parent == null ? "" : "?OID=" + parent + "&CodeName=x"),
                SiteClient.Form("txtCode", "c" + tag, "txtName", name, "txtMemo", "", "btnUpdate", "加入"));
            return Regex.Match(page, "Main.aspx\\?OID=(\\d+)&codeName=").Groups[1].Value;
        }

        private string Delete(string oid)
        {
            return Tip(site.PostBack(Cat + "main.aspx?OID=" + oid + "&CodeName=x", SiteClient.Form("btnDelete", "删除当前分类")));
        }

        [Fact]
        public void CategoryIsAddedRenamedAndDeleted()
        {
            string oid = AddCategory("R2分类" + tag, null);
            Assert.Contains("R2分类" + tag, site.Get(Cat + "left.aspx"));

            string main = Cat + "main.aspx?OID=" + oid + "&CodeName=x";
            Assert.Equal("更新成功", Tip(site.PostBack(main, SiteClient.Form("txtName", "R2改" + tag, "btnUpdate", "更新"))));
            Assert.Contains("R2改" + tag, site.Get(Cat + "left.aspx"));

            Assert.Equal("", Delete(oid));
            Assert.DoesNotContain("R2改" + tag, site.Get(Cat + "left.aspx"));
        }

        [Fact]
        public void OnlyTheCorporateAdministratorsSessionShowsTheEditButtons()
        {
            string main = Cat + "main.aspx?OID=" + AddCategory("R2分类" + tag, null) + "&CodeName=x&PostOid=10200";
            Assert.Contains("btnDelete", site.Get(main));
            var shenpi = new SiteClient();
            shenpi.SignIn("shenpi", "ecos123");
            Assert.DoesNotContain("btnDelete", shenpi.Get(main));
        }

        [Fact]
        public void CategoryWithChildrenFixedWorkflowsOrWorkIsNotDeleted()
        {
            string parent = AddCategory("R2父" + tag, null), child = AddCategory("R2子" + tag, parent);
            Assert.Equal("错误：该目录下存在目录！", Delete(parent));

            DbAccess.Execute("insert into eng_business (oid, name, code, departmentoid, catalogoid, state) values (8520101, 'R2流程', 'b1', 5000, :p0, 1)", long.Parse(child));
            Assert.Equal("删除失败，该目录下现共有1个固定流程。", Delete(child));

            DbAccess.Execute("delete from eng_business where oid = 8520101");
            DbAccess.Execute("insert into eng_process (oid, deptcatalogoid, starttime) values (8520201, :p0, now())", long.Parse(child));
            Assert.StartsWith("删除失败，该目录下现有1份运行中的业务", Delete(child));
        }

        [Fact]
        public void ModifyOrderMovesACategoryDownAndRenumbers()
        {
            string parent = AddCategory("R2父" + tag, null), a = AddCategory("R2甲" + tag, parent), b = AddCategory("R2乙" + tag, parent);
            string url = Cat + "ModifyOrder.aspx?OID=" + parent, page = site.Get(url);
            Assert.True(page.IndexOf("R2甲") < page.IndexOf("R2乙"));

            page = site.PostBack(url, page, SiteClient.Form("CtrlGrid$ctl02$btnDown.x", "1", "CtrlGrid$ctl02$btnDown.y", "1"));
            Assert.True(page.IndexOf("R2乙") < page.IndexOf("R2甲"));

            site.PostBack(url, page, SiteClient.Form("__EVENTTARGET", "CtrlGrid$ctl01$btnSortAll"));
            Assert.Equal("2,1", DbAccess.Scalar("select string_agg(orderid::text, ',' order by oid) from eng_deptbusinesscatalog where parentoid = :p0", long.Parse(parent)));
        }

        [Fact]
        public void FixedWorkflowsOfACategoryAreAddedMovedAndDeletedUnlessInUse()
        {
            string cat = AddCategory("R2流程类" + tag, null), url = "DepAdmin/FixWFManage/Index.aspx?catoid=" + cat + "&catname=x";
            site.PostBack("DepAdmin/FixWFManage/Add.aspx?catoid=" + cat + "&catname=x&returnUrl=Index.aspx", SiteClient.Form("catoid", cat, "txtCode", "a1", "txtName", "R2新流程", "btnUpdate", "加入"));
            Assert.Equal(1L, DbAccess.ScalarInt64("select count(*) from eng_business where name = 'R2新流程' and catalogoid = :p0 and creatoroid = :p1", long.Parse(cat), User));
            DbAccess.Execute("insert into eng_business (oid, name, code, departmentoid, catalogoid, orderid, state) values (8520111, 'R2流程一', 'b1', 5000, :p0, 1, 1), (8520112, 'R2流程二', 'b2', 5000, :p0, 2, 1)", long.Parse(cat));

            string page = site.PostBack(url, SiteClient.Form("CtrlGrid$ctl04$chkPost", "on", "btnMoveUp", "上移"));
            Assert.True(page.IndexOf("R2流程二") < page.IndexOf("R2流程一"));

            DbAccess.Execute("insert into eng_businessdefinition (oid, name, version) values (8520121, 'R2流程一', 1)");
            DbAccess.Execute("insert into eng_process (oid, definitionoid, starttime) values (8520202, 8520121, now())");
            page = site.PostBack(url, page, SiteClient.Form("CtrlGrid$ctl03$chkPost", "on", "CtrlGrid$ctl04$chkPost", "on", "btnDelete", "删除"));
            Assert.Contains("【R2流程一】删除失败，该流程下有 1 份正在运行的业务", page);
            Assert.Contains("R2流程一", site.Get(url));
            Assert.DoesNotContain("R2流程二", site.Get(url));
        }

        [Fact]
        public void ActiveVersionIsChosenUnlessTheCurrentOneHasRunningWork()
        {
            string cat = AddCategory("R2版本类" + tag, null), url = "DepAdmin/FixWFManage/Edit.aspx?OID=8520113";
            DbAccess.Execute("insert into eng_business (oid, name, code, departmentoid, catalogoid, orderid, state, usesmpui, iscustbiz) values (8520113, 'R2流程三', 'b3', 5000, :p0, 1, 1, 0, 0)", long.Parse(cat));
            DbAccess.Execute("insert into eng_businessdefinition (oid, name, version, state) values (8520122, 'R2流程三', 1, 1), (8520123, 'R2流程三', 2, 1)");
            var form = SiteClient.Form("catoid", cat, "deptoid", "5000", "drpVersion", "8520123", "rabState", "1", "btnUpdate", "更新");

            Assert.Equal("更新成功", Tip(site.PostBack(url, form)));
            Assert.Equal(8520123L, DbAccess.ScalarInt64("select definitionoid from eng_business where oid = 8520113"));

            DbAccess.Execute("insert into eng_process (oid, definitionoid, starttime) values (8520203, 8520123, now())");
            form["drpVersion"] = "8520122";
            Assert.Equal("更新失败，当前启用的版本尚有 1 份正在运行的业务", Tip(site.PostBack(url, form)));
        }

        [Fact]
        public void SystemAdminReviewsADepartmentsFixedWorkflows()
        {
            string cat = AddCategory("R2类" + tag, null);
            DbAccess.Execute("insert into eng_business (oid, name, code, departmentoid, catalogoid, creatoroid, state) values (8520102, 'R2归类流程', 'b2', 5000, :p0, 10000, 1)", long.Parse(cat));
            DbAccess.Execute("insert into eng_business (oid, name, code, departmentoid, creatoroid, state) values (8520103, 'R2未归类流程', 'b3', 5000, 10000, 0)");
            var admin = new SiteClient();
            admin.SignInConsole(SiteClient.AdminId, SiteClient.AdminPwd);

            Assert.Contains("总部", admin.Get("Common/ShowDepBusinessCatalog/Main.aspx"));
            Assert.Contains("R2类" + tag, admin.Get("SysAdmin/ShowDepBusinessCatalog.aspx?DepOID=5000"));
            string cbwf = admin.Get("Common/ShowDepBusinessCatalog/ShowDepCBWF.aspx?DepOID=5000");
            Assert.Contains("R2归类流程", cbwf);
            Assert.DoesNotContain("R2未归类流程", cbwf);
            Assert.Matches("R2未归类流程(?:(?!</tr>).)*停用", admin.Get("Common/ShowDepBusinessCatalog/ShowDepFixedWF.aspx?DepOID=5000").Replace("\n", ""));
            string all = admin.Get("Common/ShowDepBusinessCatalog/deptwfs.aspx?oid=5000");
            Assert.Matches("R2归类流程(?:(?!</tr>).)*R2类" + tag + "(?:(?!</tr>).)*开启", all);
            Assert.Matches("R2未归类流程(?:(?!</tr>).)*禁用", all);
        }
    }
}
