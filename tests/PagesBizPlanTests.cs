using System;
using System.Text.RegularExpressions;
using norviNia.Web.OracleDAL;
using Xunit;

namespace norviNia.Tests
{
    /// <summary>
    /// Console pages of form categories and business data tables (DepAdmin/BusinessPlan/Catalog) and of
    /// businesses in the business plan (DepAdmin/BusinessPlan/Content), over HTTP against the running site.
    /// A corporate administrator (post 10200) is created here; business versions (ENG_BUSINESSDEFINITION,
    /// written by the process editor) and physical tables are created directly.
    /// </summary>
    public class PagesBizPlanTests : IDisposable
    {
        private const long User = 8510001;
        private const string Cat = "DepAdmin/BusinessPlan/Catalog/", Biz = "DepAdmin/BusinessPlan/Content/";

        private readonly SiteClient site = new SiteClient();
        private readonly string tag = DateTime.Now.Ticks.ToString().Substring(10);

        public PagesBizPlanTests()
        {
            Dispose();
            DbAccess.Execute("insert into eng_user (oid, id, name, pwd, departmentoid) values (:p0, 'r1corp', 'R1管理员', upper(md5('r1pwd')), 5000)", User);
            DbAccess.Execute("insert into eng_userpost (useroid, postoid, priority, userpriority) values (:p0, 10200, 1, 1)", User);
            site.SignInConsole("r1corp", "r1pwd");
        }

        public void Dispose()
        {
            DbAccess.Execute("delete from eng_process where subject like 'R1%'");
            DbAccess.Execute("delete from eng_businessdefinition where name like 'R1%'");
            DbAccess.Execute("delete from eng_business where name like 'R1%'");
            DbAccess.Execute("delete from eng_biztable where tablename like 'BIZ_R1%'");
            DbAccess.Execute("drop table if exists biz_r1t");
            foreach (System.Data.DataRow r in DbAccess.Query("select tablename from eng_xbiztable where tablename like 'XBIZ_R1%'").Rows)
            {
                DbAccess.Execute("drop table if exists " + r[0]);
            }
            DbAccess.Execute("delete from eng_xbiztablecolumn where tablename like 'XBIZ_R1%'");
            DbAccess.Execute("delete from eng_xbiztable where tablename like 'XBIZ_R1%'");
            DbAccess.Execute("delete from eng_businesscatalog where name like 'R1%'");
            DbAccess.Execute("delete from eng_userpost where useroid = :p0", User);
            DbAccess.Execute("delete from eng_user where oid = :p0", User);
        }

        private static string Tip(string page)
        {
            return Regex.Match(page, "id=\"TipInfo\"[^>]*>([^<]*)").Groups[1].Value;
        }

        /// <summary>Adds a form category (under parent when given) through Add.aspx; returns its OID.</summary>
        private long AddCategory(string name, long? parent)
        {
            string page = site.PostBack(Cat + "Add.aspx" + (parent == null ? "" : "?OID=" + parent + "&CodeName=x"),
                SiteClient.Form("txtCode", "r1" + name, "txtName", name, "btnUpdate", "加入"));
            Assert.Equal("添加成功。", Tip(page));
            return DbAccess.ScalarInt64("select oid from eng_businesscatalog where name = :p0", name);
        }

        [Fact]
        public void CategoryHoldsRegisteredTablesAndIsDeletedWhenEmpty()
        {
            long oid = AddCategory("R1分类" + tag, null);
            Assert.Contains("R1分类" + tag, site.Get(Cat + "Left.aspx"));
            string main = Cat + "Main.aspx?OID=" + oid + "&CodeName=x";
            Assert.Equal("更新成功", Tip(site.PostBack(main, SiteClient.Form("txtCode", "r1c" + tag, "txtName", "R1改" + tag, "btnUpdate", "更新"))));

            DbAccess.Execute("create table biz_r1t (id varchar(50), memo varchar(20))");
            Assert.Contains("BIZ_R1T", site.Get(Cat + "selxbiztb.aspx?noused=1"));
            string tables = Cat + "Tables.aspx?OID=" + oid + "&codeName=x";
            Assert.Contains("BIZ_R1T", site.PostBack(tables, SiteClient.Form("fieldCmd", "addtb", "fieldArg", "biz_r1t")));
            Assert.DoesNotContain("BIZ_R1T", site.Get(Cat + "selxbiztb.aspx?noused=1"));

            Assert.Equal("删除失败，请确认该目录下已无表单及数据表。", Tip(site.PostBack(main, SiteClient.Form("btnDelete", "删除当前目录"))));
            Assert.DoesNotContain("BIZ_R1T", site.PostBack(tables, SiteClient.Form("fieldCmd", "deltb", "fieldArg", "BIZ_R1T")));
            site.PostBack(main, SiteClient.Form("btnDelete", "删除当前目录"));
            Assert.Equal(0, DbAccess.ScalarInt64("select count(*) from eng_businesscatalog where oid = :p0", oid));
        }

        [Fact]
        public void TableIsCreatedFromItsColumns()
        {
            long oid = AddCategory("R1建表" + tag, null);
            string url = Cat + "createtb.aspx?cat=" + oid;
            string page = site.PostBack(url, SiteClient.Form("fieldCmd", "addcol", "fieldArg", "OID||20|19|0|0"));
            page = site.PostBack(url, page, SiteClient.Form("fieldCmd", "addcol", "fieldArg", "R1NAME|名称|1|50|0|1"));
            site.PostBack(url, page, SiteClient.Form("__EVENTTARGET", "lnkbtnSave", "txtBizName", "R1T" + tag, "txtBizCNName", "表" + tag));

            Assert.Equal(1, DbAccess.ScalarInt64("select count(*) from eng_xbiztable where tablename = :p0 and catalogoid = :p1 and hasoidpk = 1", "XBIZ_R1T" + tag, oid));
            Assert.Equal("名称", DbAccess.Scalar("select cnname from eng_xbiztablecolumn where tablename = :p0 and columnname = 'R1NAME'", "XBIZ_R1T" + tag));
            Assert.Equal(0, DbAccess.ScalarInt64("select count(*) from xbiz_r1t" + tag));
        }

        [Fact]
        public void CategoryCannotMoveUnderItsOwnChild()
        {
            long parent = AddCategory("R1父" + tag, null), child = AddCategory("R1子" + tag, parent);
            string page = site.PostBack(Cat + "Main.aspx?OID=" + parent + "&CodeName=x",
                SiteClient.Form("txtCode", "r1R1父" + tag, "txtName", "R1父" + tag, "hidDatumCatalog", child.ToString(), "btnUpdate", "更新"));
            Assert.Equal("上级目录不能是本目录或其下级目录", Tip(page));
            Assert.Equal(0, DbAccess.ScalarInt64("select count(*) from eng_businesscatalog where oid = :p0 and parentoid is not null", parent));
        }

        [Fact]
        public void BusinessIsAddedGivenVersionAndStateAndListed()
        {
            long cat = AddCategory("R1目录" + tag, null);
            site.PostBack(Biz + "Add.aspx?OID=" + cat + "&CodeName=x", SiteClient.Form("txtCode", "b" + tag, "txtName", "R1业务" + tag, "txtMemo", "m", "btnUpdate", "加入"));
            long biz = DbAccess.ScalarInt64("select oid from eng_business where name = :p0 and catalogoid = :p1 and state = 1", "R1业务" + tag, cat);
            Assert.Contains("R1业务" + tag, site.Get(Biz + "Main.aspx?OID=" + cat + "&CodeName=x"));

            DbAccess.Execute("insert into eng_businessdefinition (oid, name, version, state) values (8510101, :p0, 3, 1)", "R1业务" + tag);
            string edit = Biz + "Edit.aspx?OID=" + biz + "&returnUrl=Main.aspx";
            Assert.Contains("8510101", site.Get(edit));
            site.PostBack(edit, SiteClient.Form("txtCode", "b" + tag, "txtName", "R1业务" + tag, "hidCatalog", cat.ToString(), "drpVersion", "8510101", "rabState", "0", "txtMemo", "m", "btnUpdate", "保存"));
            Assert.Equal(1, DbAccess.ScalarInt64("select count(*) from eng_business where oid = :p0 and definitionoid = 8510101 and state = 0", biz));
        }

        [Fact]
        public void BusinessWithWorkIsNotDeleted()
        {
            long cat = AddCategory("R1删" + tag, null);
            DbAccess.Execute("insert into eng_business (oid, name, code, catalogoid, state) values (8510201, 'R1有流程', 'w1', :p0, 1)", cat);
            DbAccess.Execute("insert into eng_businessdefinition (oid, name, version, state) values (8510202, 'R1有流程', 1, 1)");
            DbAccess.Execute("insert into eng_process (oid, definitionoid, subject, state) values (8510203, 8510202, 'R1工作', 1)");
            string main = Biz + "Main.aspx?OID=" + cat + "&CodeName=x";
            Assert.Contains("删除以下业务信息失败", site.PostBack(main, SiteClient.Form("CtrlGrid$ctl02$chkPost", "on", "btnDelete", "删除选则业务信息")));

            DbAccess.Execute("delete from eng_process where oid = 8510203");
            site.PostBack(main, SiteClient.Form("CtrlGrid$ctl02$chkPost", "on", "btnDelete", "删除选则业务信息"));
            Assert.Equal(0, DbAccess.ScalarInt64("select count(*) from eng_business where oid = 8510201"));
        }
    }
}
