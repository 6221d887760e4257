using System;
using System.Text.RegularExpressions;
using norviNia.EConsole.Business;
using norviNia.Web.OracleDAL;
using Xunit;

namespace norviNia.Tests
{
    /// <summary>
    /// The console's columns of business data tables (DepAdmin/BusinessPlan/Catalog createcol, tbcols, colsource)
    /// and their statistics templates (temps, addtemp), over HTTP against the running site. The corporate
    /// administrator 8640001, the category 8640002 and the tables XBIZ_C2* belong to these tests.
    /// </summary>
    public class PagesColumnsTests : IDisposable
    {
        private const long User = 8640001, Catalog = 8640002;
        private const string Cat = "DepAdmin/BusinessPlan/Catalog/";

        private readonly SiteClient site = new SiteClient();

        public PagesColumnsTests()
        {
            Dispose();
            DbAccess.Execute("insert into eng_user (oid, id, name, pwd, departmentoid, delflag) values (:p0, 'c2corp', 'C2管理员', upper(md5('c2pwd')), 5000, 0)", User);
            DbAccess.Execute("insert into eng_userpost (useroid, postoid, priority, userpriority) values (:p0, 10200, 1, 1)", User);
            DbAccess.Execute("insert into eng_businesscatalog (oid, code, name, parentoid, orderid) values (:p0, 'c2', 'C2类', 0, 1)", Catalog);
            site.SignInConsole("c2corp", "c2pwd");
        }

        public void Dispose()
        {
            foreach (System.Data.DataRow r in DbAccess.Query("select tablename from eng_xbiztable where tablename like 'XBIZ_C2%'").Rows)
            {
                DbAccess.Execute("drop table if exists " + r[0]);
            }
            DbAccess.Execute("delete from con_bizrpttemp where tablename like 'XBIZ_C2%'");
            DbAccess.Execute("delete from eng_xbiztablecolumn where tablename like 'XBIZ_C2%'");
            DbAccess.Execute("delete from eng_xbiztable where tablename like 'XBIZ_C2%'");
            DbAccess.Execute("delete from con_dicitems where dicname = 'C2城市'");
            DbAccess.Execute("delete from eng_businesscatalog where oid = :p0", Catalog);
            DbAccess.Execute("delete from eng_userpost where useroid = :p0", User);
            DbAccess.Execute("delete from eng_user where oid = :p0", User);
        }

        /// <summary>The column editor's page after OK (xbiz: the existing table it changes, or none).</summary>
        private string ColumnEditor(string xbiz, string name, string cnname, string type, string size, string scale)
        {
            return site.PostBack(Cat + "createcol.aspx?xbizpre=XBIZ_&xbiz=" + xbiz, SiteClient.Form("txtColName", name, "txtColCNName", cnname,
                "ddlColType", type, "txtColSize", size, "txtColScale", scale, "chkNullable", "on", "__EVENTTARGET", "lnkbtnOK"));
        }

        /// <summary>What a dialog hands back to the page that opened it (null when it stays open).</summary>
        private static string Returned(string page)
        {
            Match m = Regex.Match(page, "window.returnValue='([^']*)'");
            return m.Success ? m.Groups[1].Value : null;
        }

        /// <summary>XBIZ_C2T (OID, DEPT, HANDLER, QTY) created from the table designer with the column editor's answers.</summary>
        private void CreateTable()
        {
            string url = Cat + "createtb.aspx?cat=" + Catalog, page = site.Get(url);
            foreach (string[] c in new[] { new[] { "OID", "", "20", "19", "0" }, new[] { "DEPT", "部门", "1", "50", "0" },
                new[] { "HANDLER", "经办人", "1", "50", "0" }, new[] { "QTY", "数量", "20", "10", "2" } })
            {
                page = site.PostBack(url, page, SiteClient.Form("fieldCmd", "addcol", "fieldArg", Returned(ColumnEditor("", c[0], c[1], c[2], c[3], c[4]))));
            }
            Assert.Contains("成功创建表 XBIZ_C2T", site.PostBack(url, page, SiteClient.Form("__EVENTTARGET", "lnkbtnSave", "txtBizName", "C2T", "txtBizCNName", "C2表")));
        }

        [Fact]
        public void ColumnIsAddedAndTakesUsersFilteredByAnotherColumn()
        {
            CreateTable();
            string answer = Returned(ColumnEditor("XBIZ_C2T", "NOTE", "备注", "1", "200", "0"));
            Assert.Equal("NOTE|备注|1|200|0|1", answer);
            site.PostBack(Cat + "createtb.aspx?cat=" + Catalog + "&name=XBIZ_C2T&cnname=C2", SiteClient.Form("fieldCmd", "addcol", "fieldArg", answer));
            string cols = Cat + "tbcols.aspx?type=0&name=XBIZ_C2T&cnname=C2";
            Assert.Matches("NOTE.*字符\\(200\\).*备注", site.Get(cols));
            Assert.Contains("数值(10,2)", site.Get(cols));

            string url = Cat + "colsource.aspx?tb=XBIZ_C2T&col=HANDLER";
            string page = site.PostBack(url, SiteClient.Form("__EVENTTARGET", "ddlSource", "ddlSource", "SYSTEM"));
            site.PostBack(url, page, SiteClient.Form("ddlSource", "SYSTEM", "ddlCol", "USERNAME", "ddlColFilter", "DEPT", "btnSave", "保 存"));
            Assert.Equal("USERNAME;{DEPT};0", DbAccess.Scalar("select refcolumn from eng_xbiztablecolumn where tablename = 'XBIZ_C2T' and columnname = 'HANDLER'"));
            Assert.Contains("系统数据【用户姓名】,组织机构与字段【部门】关联", site.Get(cols));
        }

        [Fact]
        public void TemplateGroupsByAColumnAndIsListed()
        {
            CreateTable();
            string url = Cat + "addtemp.aspx?tb=XBIZ_C2T&tbcn=C2";
            string page = site.PostBack(url, SiteClient.Form("fieldArg", Returned(site.PostBack(Cat + "selcolfortemp.aspx?t=group&tb=XBIZ_C2T",
                SiteClient.Form("listCols", "DEPT", "btnOK", "确  定"))), "btnAddGROUPCOLS", "添加"));
            string oid = Returned(site.PostBack(url, page, SiteClient.Form("txtName", "C2按部门", "ddlPeriodType", "2", "ddlAXISYCOL", "_BZST_RECCT", "btnSave", "保 存")));
            Assert.Equal("DEPT", DbAccess.Scalar("select groupcols from con_bizrpttemp where oid = :p0", long.Parse(oid)));
            Assert.Matches("C2按部门.*月", site.Get(Cat + "temps.aspx?tb=XBIZ_C2T&tbcn=C2"));
        }

        [Fact]
        public void TableWithAWholeNumberColumnOpensForChange()
        {
            CreateTable();
            // a number column without decimals, numeric(10,0), added to the table by the column editor
            Assert.Equal("CNT|件数|20|10|0|1", Returned(ColumnEditor("XBIZ_C2T", "CNT", "件数", "20", "10", "0")));
            string page = site.Get(Cat + "createtb.aspx?cat=" + Catalog + "&name=XBIZ_C2T&cnname=C2");
            Assert.DoesNotContain("Input string", page);
            Assert.Contains("修改表结构", page);
            Assert.Contains("CNT", page);
        }

        [Fact]
        public void SumAndAverageColumnPickerListsTheNumberColumns()
        {
            CreateTable();
            string page = site.Get(Cat + "selcolfortemp.aspx?t=num&tb=XBIZ_C2T");
            Assert.Contains("value=\"QTY\"", page);
            Assert.DoesNotContain("value=\"DEPT\"", page);
        }

        [Fact]
        public void ColumnEditorRefusesEmptyAndBuiltInNames()
        {
            CreateTable();
            string page = ColumnEditor("XBIZ_C2T", "", "空", "1", "20", "0");
            Assert.Contains("请输入字段名称。", page);
            Assert.Null(Returned(page));
            page = ColumnEditor("XBIZ_C2T", "STATE", "状态", "1", "20", "0");
            Assert.Contains("是系统内置的名称", page);
            Assert.Null(Returned(page));
        }

        /// <summary>A dictionary column filtered by a fixed parent item: the source page and the column list read it back.</summary>
        [Fact]
        public void FixedParentFilterIsReadBack()
        {
            CreateTable();
            DbAccess.Execute("insert into con_dicitems (dicname, dicitem, orderid, pdicitem) values ('C2城市', '上海', 1, '华东')");
            DbAccess.Execute("update eng_xbiztablecolumn set reftable = 'CON_DICITEMS', refcolumn = 'C2城市;华东;1' where tablename = 'XBIZ_C2T' and columnname = 'DEPT'");
            string page = site.Get(Cat + "colsource.aspx?tb=XBIZ_C2T&col=DEPT");
            Assert.Matches("selected=\"selected\" value=\"\\(eco_null_ddl_value\\)\"", page);
            Assert.Matches("id=\"txtColFilterValue\"[^>]*value=\"华东\"|value=\"华东\"[^>]*id=\"txtColFilterValue\"", page);
            Assert.Contains("码表【C2城市】,父数据项='华东'(含子项)", site.Get(Cat + "tbcols.aspx?type=0&name=XBIZ_C2T&cnname=C2"));
        }

        [Fact]
        public void CategoryHoldingADataTableIsNotDeleted()
        {
            DbAccess.Execute("insert into eng_xbiztable (tablename, catalogoid, cnname, ispublic) values ('XBIZ_C2X', :p0, 'C2X', 0)", Catalog);
            var bll = new BusinesscatalogBll();
            Assert.Equal(-1, bll.Delete(Catalog));
            DbAccess.Execute("delete from eng_xbiztable where tablename = 'XBIZ_C2X'");
            Assert.Equal(1, bll.Delete(Catalog));
        }
    }
}
