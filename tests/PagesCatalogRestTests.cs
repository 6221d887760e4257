using System;
using norviNia.Web.OracleDAL;
using Xunit;

namespace norviNia.Tests
{
    /// <summary>
    /// The rest of the console's form categories (DepAdmin/BusinessPlan/Catalog): customised forms/reports of a category and
    /// their users, and the users of a business data table, over HTTP against the running site.
    /// </summary>
    public class PagesCatalogRestTests : IDisposable
    {
        private const long User = 8610001, Catalog = 8610002;
        private const string Cat = "DepAdmin/BusinessPlan/Catalog/";

        private readonly SiteClient site = new SiteClient();

        public PagesCatalogRestTests()
        {
            Dispose();
            DbAccess.Execute("insert into eng_user (oid, id, name, pwd, departmentoid, delflag) values (:p0, 's1corp', 'S1管理员', upper(md5('s1pwd')), 5000, 0)", User);
            DbAccess.Execute("insert into eng_userpost (useroid, postoid, priority, userpriority) values (:p0, 10200, 1, 1)", User);
            DbAccess.Execute("insert into eng_businesscatalog (oid, code, name, parentoid, orderid) values (:p0, 's1', 'S1类', 0, 1)", Catalog);
            DbAccess.Execute("insert into eng_xbiztable (tablename, catalogoid, cnname, ispublic) values ('XBIZ_S1T', :p0, 'S1表', 0)", Catalog);
            site.SignInConsole("s1corp", "s1pwd");
        }

        public void Dispose()
        {
            DbAccess.Execute("delete from eng_userxbiz where useroid = :p0", User);
            DbAccess.Execute("delete from eng_xformdefinition where catalogoid = :p0", Catalog);
            DbAccess.Execute("delete from eng_xbiztable where tablename = 'XBIZ_S1T'");
            DbAccess.Execute("delete from eng_businesscatalog where oid = :p0", Catalog);
            DbAccess.Execute("delete from eng_userpost where useroid = :p0", User);
            DbAccess.Execute("delete from eng_user where oid = :p0", User);
        }

        [Fact]
        public void ReportIsAddedListedAndAuthorised_TableUserIsAdded()
        {
            site.PostBack(Cat + "addczxforms.aspx?catalog=" + Catalog,
                SiteClient.Form("txtName", "S1报表", "ddlType", "1", "txtPage", "s1.aspx", "btnSave", "保  存"));
            long xform = DbAccess.ScalarInt64("select oid from eng_xformdefinition where catalogoid = :p0 and xformtype = 1", Catalog);
            Assert.Contains("S1报表", site.Get(Cat + "czxforms.aspx?OID=" + Catalog + "&codeName=s1"));

            string url = Cat + "xrptusers.aspx?oid=" + xform + "&cnname=r";
            Assert.Contains("S1管理员", site.PostBack(url, SiteClient.Form("__EVENTTARGET", "lnkbtnAdd", "fieldArg", User + ",S1管理员")));
            Assert.Equal(xform, DbAccess.ScalarInt64("select xbizoid from eng_userxbiz where useroid = :p0 and xbiztype = 1", User));

            url = Cat + "tbusers.aspx?type=0&name=XBIZ_S1T&cnname=t";
            Assert.Contains("S1管理员", site.PostBack(url, SiteClient.Form("__EVENTTARGET", "lnkbtnAdd", "fieldArg", User + ",S1管理员")));
            Assert.Equal("5000+", DbAccess.Query("select deptoids from eng_userxbiz where useroid = :p0 and xbiztype = 0", User).Rows[0][0]);
        }

        [Fact]
        public void TableUserWithQuoteInNameGetsWorkingLinks()
        {
            DbAccess.Execute("update eng_user set name = 'S1''管理员' where oid = :p0", User);
            string page = site.PostBack(Cat + "tbusers.aspx?type=0&name=XBIZ_S1T&cnname=t", SiteClient.Form("__EVENTTARGET", "lnkbtnAdd", "fieldArg", User + ",S1'管理员"));
            Assert.Contains("javascript:ondel(" + User + ", '总部 S1\\u0027管理员');", page);
        }
    }
}
