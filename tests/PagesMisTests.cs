using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using norviNia.Core;
using norviNia.Core.Database;
using Xunit;

namespace norviNia.Tests
{
    /// <summary>
    /// Data management over HTTP against the running site: the console's catalogs and tables (mis/admin) and the
    /// work with a table's records (mis/data). The catalogs 8147001 and 8147002, the tables ECO_TBQ47T and MISBZ_Q47 and
    /// the flow 8147101 belong to these tests.
    /// </summary>
    public class PagesMisTests : IDisposable
    {
        private const long Cat = 8147001;
        private const string Tb = "ECO_TBQ47T";

        private readonly SiteClient site = new SiteClient();

        public PagesMisTests()
        {
            Dispose();
            // the console sign-in sets the department the data pages check rights for
            site.SignInConsole(SiteClient.AdminId, SiteClient.AdminPwd);
        }

        public void Dispose()
        {
            Db().ExecuteNonQuery("drop table if exists eco_tbq47t");
            Db().ExecuteNonQuery("drop table if exists misbz_q47");
            Db().ExecuteNonQuery("delete from mis_tbcol where upper(tablename) = 'ECO_TBQ47T'");
            Db().ExecuteNonQuery("delete from mis_tb where upper(tablename) in ('ECO_TBQ47T', 'MISBZ_Q47')");
            Db().ExecuteNonQuery("delete from mis_tbcatdeptright where catoid = 8147001");
            Db().ExecuteNonQuery("delete from mis_tbuserright where upper(tablename) = 'ECO_TBQ47T'");
            Db().ExecuteNonQuery("delete from mis_tbbiztb where upper(mistbname) = 'ECO_TBQ47T'");
            Db().ExecuteNonQuery("delete from eng_business where oid = 8147101");
            Db().ExecuteNonQuery("delete from mis_tbcatalog where oid = 8147001 or name like 'Q47%'");
        }

        private static DatabaseHelper Db()
        {
            return new DatabaseHelper();
        }

        /// <summary>a catalog whose table NAME varchar(50), QTY numeric(10,2), INDATE datetime the admin's department may see and change</summary>
        private void CreateTable()
        {
            Db().ExecuteNonQuery("insert into mis_tbcatalog (oid, name, orderid) values (8147001, 'Q47目录', 1)");
            string url = "mis/admin/createtb.aspx?cat=" + Cat;
            string page = site.PostBack(url, SiteClient.Form("fieldCmd", "addcol", "fieldArg", "NAME|名称|1|50|0|1"));
            page = site.PostBack(url, page, SiteClient.Form("fieldCmd", "addcol", "fieldArg", "QTY|数量|20|10|2|1"));
            page = site.PostBack(url, page, SiteClient.Form("fieldCmd", "addcol", "fieldArg", "INDATE|入库日期|31|0|0|1"));
            page = site.PostBack(url, page, SiteClient.Form("fieldCmd", "", "txtBizName", "Q47T", "txtBizCNName", "Q47物品", "__EVENTTARGET", "lnkbtnSave"));
            Assert.Contains("成功创建表 " + Tb, page);
            url = "mis/admin/deptright.aspx?cat=" + Cat;
            page = site.PostBack(url, SiteClient.Form("fieldCmd", "add", "fieldArg", "5000"));
            page = site.PostBack(url, page, SiteClient.Form("fieldCmd", "rtCANMOD", "fieldArg", "5000", "fieldVal2", "1"));
            site.PostBack(url, page, SiteClient.Form("fieldCmd", "rtCANDEL", "fieldArg", "5000", "fieldVal2", "1"));
            // the catalog tree of the data pages lists the tables one may see
            Assert.Contains("setSelTb(&#39;" + Tb, site.Get("mis/data/def.aspx"));
        }

        [Fact]
        public void AdminAddsFolderAndCreatesTableNamedWithAppPrefix()
        {
            string page = site.PostBack("mis/admin/addfolder.aspx?poid=0", SiteClient.Form("txtName", "Q47新目录", "btnOK", "确定"));
            long oid = Db().ExecuteScalarInt64("select oid from mis_tbcatalog where name = 'Q47新目录'");
            Assert.Contains("window.returnValue='" + oid + "'", page);

            CreateTable();
            Assert.Equal(Cat, Db().ExecuteScalarInt64("select catalogoid from mis_tb where tablename = 'ECO_TBQ47T'"));
            Assert.Equal(3, Db().ExecuteScalarInt32("select count(*) from mis_tbcol where tablename = 'ECO_TBQ47T'"));
            // built-in columns first, then the user's
            Assert.Equal(8, Db().ExecuteScalarInt32("select count(*) from information_schema.columns where table_name = 'eco_tbq47t'"));
            Assert.Contains("NAME", site.Get("mis/admin/tbcols.aspx?tb=" + Tb));
            // a text default keeps its case
            site.PostBack("mis/admin/createcol.aspx?tb=" + Tb, SiteClient.Form("txtColName", "NOTE", "ddlColType", "1", "txtColSize", "20",
                "chkNullable", "on", "txtColDefVal", "Abc", "__EVENTTARGET", "lnkbtnOK"));
            Assert.Contains("'Abc'", Db().ExecuteScalar("select column_default from information_schema.columns where table_name = 'eco_tbq47t' and column_name = 'note'") + "");
        }

        [Fact]
        public void UserAddsListsExportsAndDeletesRecords()
        {
            CreateTable();
            string tbdata = "mis/data/tbdata.aspx?tb=" + Tb;
            site.Get(tbdata);
            site.PostBack("mis/data/details.aspx?tb=" + Tb + "&o=0", SiteClient.Form("_miscol_NAME", "螺丝", "_miscol_QTY", "12.5", "btnOK", "确定"));
            string list = site.Get(tbdata);
            Assert.Contains("螺丝", list);
            Assert.Contains("12.50", list);
            Assert.Contains("螺丝", site.Get("mis/data/exp.aspx?tb=" + Tb + "&utf8=1"));

            // the log links the record added, until it is deleted
            Assert.Contains("onviewrec('ECO_TBQ47T', 1)", site.Get("mis/data/logs.aspx"));
            site.PostBack(tbdata, list, SiteClient.Form("fieldCmd", "del", "fieldArg", "1"));
            Assert.Equal(0, Db().ExecuteScalarInt32("select count(*) from eco_tbq47t"));
            Assert.Contains("删除", site.Get("mis/data/logs.aspx"));
            Assert.Equal("-1", Db().ExecuteScalar("select opcontent from con_oplogo where opobject = 'ECO_TBQ47T' and optype = '添加' order by oid desc limit 1"));
        }

        [Fact]
        public void UserImportsRowsFromExcel()
        {
            CreateTable();
            site.Get("mis/data/tbdata.aspx?tb=" + Tb);
            string url = "mis/data/imp.aspx?tb=" + Tb;
            var form = new MultipartFormDataContent();
            foreach (Match m in Regex.Matches(site.Get(url), "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
            {
                form.Add(new StringContent(WebUtility.HtmlDecode(m.Groups[2].Value)), m.Groups[1].Value);
            }
            form.Add(new StringContent("on"), "chkHDR");
            form.Add(new StringContent(" 导 入 "), "btnUpload");
            form.Add(new ByteArrayContent(Xlsx(new[] { "名称", "数量", "入库日期" }, new[] { "垫片", "3", "2026-01-02" }, new[] { "螺母", "4.5", "" })), "fupFile1", "t.xlsx");
            string page = site.Http.PostAsync(url, form).Result.Content.ReadAsStringAsync().Result;

            Assert.Contains("成功导入2条记录", page);
            Assert.Equal(7.5m, Convert.ToDecimal(Db().ExecuteScalar("select sum(qty) from eco_tbq47t")));
        }

        /// <summary>every function that the page's links, buttons and boxes call is defined by the page or a script it includes</summary>
        private void CallsDefinedFunctions(string url, string page)
        {
            var text = new StringBuilder(page);
            foreach (Match m in Regex.Matches(page, "<script[^>]*src=\"([^\"]+)\""))
            {
                text.Append(site.Get(new Uri(new Uri(new Uri(SiteClient.Root), url), WebUtility.HtmlDecode(m.Groups[1].Value)).ToString()));
            }
            int calls = 0;
            foreach (Match m in Regex.Matches(page, "(?:href=\"javascript:|\\son[a-z]+=\")(?:return\\s+)?([A-Za-z_]\\w*)\\("))
            {
                string name = m.Groups[1].Value;
                if (name == "if" || name == "confirm" || name == "alert") continue;
                Assert.True(Regex.IsMatch(text.ToString(), "function\\s+" + name + "\\s*\\(|\\b" + name + "\\s*=\\s*function"), url + " calls " + name);
                calls++;
            }
            Assert.True(calls > 0, url);
        }

        [Fact]
        public void AdminPagesDefineWhatTheirControlsCall()
        {
            CreateTable();
            Db().ExecuteNonQuery("insert into mis_tbcatalog (oid, name, orderid) values (8147002, 'Q47目录二', 2)");
            Db().ExecuteNonQuery("create table misbz_q47 (oid bigint)");
            site.PostBack("mis/admin/userright.aspx?tb=" + Tb, SiteClient.Form("fieldCmd", "add", "fieldArg", "7030"));
            foreach (string url in new[] { "mis/admin/def.aspx?seloid=" + Cat, "mis/admin/tbs.aspx?cat=" + Cat, "mis/admin/tbcols.aspx?tb=" + Tb,
                "mis/admin/deptright.aspx?cat=" + Cat, "mis/admin/userright.aspx?tb=" + Tb, "mis/admin/deptmsg.aspx?cat=" + Cat,
                "mis/admin/folderorder.aspx?poid=0", "mis/admin/selcat.aspx?canselroot=1", "mis/admin/selmistb.aspx",
                "mis/admin/copytb.aspx?tb=" + Tb, "mis/admin/misbiz.aspx?tb=" + Tb, "mis/admin/createtb.aspx?cat=" + Cat + "&tb=" + Tb })
            {
                CallsDefinedFunctions(url, site.Get(url));
            }
            string url2 = "mis/admin/createtb.aspx?cat=" + Cat;
            CallsDefinedFunctions(url2, site.PostBack(url2, SiteClient.Form("fieldCmd", "addcol", "fieldArg", "NAME|名称|1|50|0|1")));
            // the department rights are added one by one or all at once, and removed all at once
            string rights = site.Get("mis/admin/deptright.aspx?cat=" + Cat);
            Assert.Contains("onadd()", rights);
            Assert.Contains("onaddall()", rights);
            Assert.Contains("onremoveall()", rights);
            Assert.Contains("Q47错误", site.Get("mis/admin/err.aspx?err=Q47错误"));
            // the data sources' editor lists the table's columns (MIS_TBCOL.COLEXP)
            Assert.Contains("NAME=", site.Get("mis/admin/bizsrctb.aspx?tb=" + Tb));
            // outside the console the editor (whose conditions are SQL) is refused
            SiteClient shenpi = new SiteClient();
            shenpi.SignIn("shenpi", "ecos123");
            Assert.DoesNotContain("NAME=", shenpi.Get("mis/admin/bizsrctb.aspx?tb=" + Tb));
        }

        [Fact]
        public void DataSourceStoredInLowerCaseIsRemoved()
        {
            CreateTable();
            Db().ExecuteNonQuery("insert into mis_tbbiztb (mistbname, biztbname, insertmode, colmapping) values ('eco_tbq47t', 'XBIZ_Q47', '0', 'NAME=NAME')");
            Assert.Contains("value=\"NAME=NAME\"", site.Get("mis/admin/bizsrctb.aspx?tb=" + Tb + "&biztb=XBIZ_Q47"));
            // the editor saves the source with its way of collecting (始终插入)
            Assert.Contains("window.returnValue='XBIZ_Q47'", site.PostBack("mis/admin/bizsrctb.aspx?tb=" + Tb + "&biztb=XBIZ_Q47", SiteClient.Form("ddlINSERTMODE", "0", "btnSave", "保存")));
            site.PostBack("mis/admin/misbiz.aspx?tb=" + Tb, SiteClient.Form("fieldCmd", "del", "fieldArg", "XBIZ_Q47"));
            Assert.Equal(0, Db().ExecuteScalarInt32("select count(*) from mis_tbbiztb where upper(mistbname) = 'ECO_TBQ47T'"));
        }

        [Fact]
        public void TablesAndColumnsChangePlaces()
        {
            CreateTable();
            Db().ExecuteNonQuery("insert into mis_tb (tablename, cnname, catalogoid, orderid) values ('MISBZ_Q47', 'Q47二', 8147001, 2)");
            site.PostBack("mis/admin/tbs.aspx?cat=" + Cat, SiteClient.Form("fieldCmd", "changecolorder", "fieldArg", "1", "modxbizname", "MISBZ_Q47"));
            Assert.Equal(1, Db().ExecuteScalarInt32("select orderid from mis_tb where tablename = 'MISBZ_Q47'"));
            Assert.Equal(2, Db().ExecuteScalarInt32("select orderid from mis_tb where tablename = 'ECO_TBQ47T'"));
            site.PostBack("mis/admin/tbcols.aspx?tb=" + Tb, SiteClient.Form("fieldCmd", "changecolorder", "fieldArg", "0", "modcolname", "NAME"));
            Assert.Equal("QTY", Db().ExecuteScalar("select columnname from mis_tbcol where tablename = 'ECO_TBQ47T' order by orderid limit 1"));
            // a catalog is not moved under its own sub-catalog
            Db().ExecuteNonQuery("insert into mis_tbcatalog (oid, name, parentoid, orderid) values (8147002, 'Q47目录二', 8147001, 1)");
            site.Get("mis/admin/def.aspx?cmd=movecat&seloid=" + Cat + "&tooid=8147002");
            Assert.Equal(1, Db().ExecuteScalarInt32("select count(*) from mis_tbcatalog where oid = 8147001 and parentoid is null"));
        }

        [Fact]
        public void ColumnEditorAnswersTheColumnOfEachType()
        {
            string url = "mis/admin/createcol.aspx";
            Assert.Contains("window.returnValue='QTY|数量|20|10|2|1'", site.PostBack(url, SiteClient.Form("txtColName", "qty", "txtColCNName", "数量",
                "ddlColType", "20", "txtColSize", "10", "txtColScale", "2", "chkNullable", "on", "__EVENTTARGET", "lnkbtnOK")));
            Assert.Contains("window.returnValue='INDATE|入库日期|31|0|0|0'", site.PostBack(url, SiteClient.Form("txtColName", "INDATE", "txtColCNName", "入库日期",
                "ddlColType", "31", "__EVENTTARGET", "lnkbtnOK")));
            Assert.Contains("字段长度未知或无效", site.PostBack(url, SiteClient.Form("txtColName", "NAME", "ddlColType", "1", "__EVENTTARGET", "lnkbtnOK")));
        }

        [Fact]
        public void DataPagesDefineWhatTheirControlsCall()
        {
            CreateTable();
            string tbdata = "mis/data/tbdata.aspx?tb=" + Tb;
            site.Get(tbdata);
            site.PostBack("mis/data/details.aspx?tb=" + Tb + "&o=0", SiteClient.Form("_miscol_NAME", "螺丝", "_miscol_QTY", "12.5", "_miscol_INDATE", "2026-01-02", "btnOK", "确定"));
            string list = site.Get(tbdata);
            Assert.Contains("2026-01-02", list);
            // export and delete-all ask the page, the date box opens the picker, the number box takes digits only
            Assert.Contains("return onexport(1)", list);
            Assert.Contains("return ondelall()", list);
            CallsDefinedFunctions(tbdata, list);
            string details = "mis/data/details.aspx?tb=" + Tb + "&o=0";
            string form = site.Get(details);
            Assert.Contains("ShowDateControl(this)", form);
            Assert.Contains("IsNumeric(true, 8, 2)", form);
            CallsDefinedFunctions(details, form);
            CallsDefinedFunctions("mis/data/logs.aspx", site.Get("mis/data/logs.aspx"));
            CallsDefinedFunctions("mis/data/imp.aspx?tb=" + Tb, site.Get("mis/data/imp.aspx?tb=" + Tb));
        }

        [Fact]
        public void UserGrantedATableChangesItsRowsInThePortal()
        {
            CreateTable();
            string url = "mis/admin/userright.aspx?tb=" + Tb;
            string page = site.PostBack(url, SiteClient.Form("fieldCmd", "add", "fieldArg", "7030", "fieldVal1", "审批人"));
            site.PostBack(url, page, SiteClient.Form("fieldCmd", "rtCANMOD", "fieldArg", "7030", "fieldVal2", "1"));

            var user = new SiteClient();
            user.SignIn("shenpi", "ecos123");
            Assert.Contains("mis/data/def.aspx", user.Get("Top.aspx"));
            Assert.Contains("setSelTb(&#39;" + Tb, user.Get("mis/data/def.aspx"));
            user.PostBack("mis/data/details.aspx?tb=" + Tb + "&o=0", SiteClient.Form("_miscol_NAME", "垫圈", "btnOK", "确定"));
            Assert.Equal("审批人", Db().ExecuteScalar("select creator from eco_tbq47t"));
            // the admin's own rights are the department's
            Assert.Contains("setSelTb(&#39;" + Tb, site.Get("mis/data/def.aspx"));
        }

        [Fact]
        public void PortalUserSeesTheTablesGrantedToTheDepartment()
        {
            CreateTable();
            // the admin is of the root department, 总部, granted the catalog by CreateTable
            var user = new SiteClient();
            user.SignIn(SiteClient.AdminId, SiteClient.AdminPwd);
            Assert.Contains("setSelTb(&#39;" + Tb, user.Get("mis/data/def.aspx"));
        }

        [Fact]
        public void FixedFlowsOpenForEditing()
        {
            Assert.Contains("chkUseSimplifiedUI", site.Get("DepAdmin/FixWFManage/Edit.aspx?OID=7060"));
            // a flow added as the console adds flows, without the simplified page and customised flags
            Db().ExecuteNonQuery("insert into eng_business (oid, code, name, catalogoid, departmentoid, state, orderid) values (8147101, 'Q47', 'Q47流程', 7040, 5000, 1, 9)");
            string url = "DepAdmin/FixWFManage/Edit.aspx?OID=8147101";
            string page = site.Get(url);
            var form = SiteClient.Form("txtCode", "Q47", "txtName", "Q47流程", "rabState", "1", "txtAltName", "Q47别名", "btnUpdate", "更新");
            foreach (Match m in Regex.Matches(page, "name=\"(catoid|deptoid)\" value=\"(\\d*)\""))
            {
                form[m.Groups[1].Value] = m.Groups[2].Value;
            }
            Assert.Contains("更新成功", site.PostBack(url, page, form));
            Assert.Equal("Q47别名", Db().ExecuteScalar("select altname from eng_business where oid = 8147101"));
        }

        [Fact]
        public void DateTimeFilterLeavesOutBoundsWithoutDate()
        {
            Assert.Equal("", PublicAssistant.GetColumnDateTimeFilter("a.T", " 00:00", " 23:59"));
            string both = PublicAssistant.GetColumnDateTimeFilter("a.T", "2026-01-02 08:30", "2026-01-03 00:00");
            Assert.Contains("a.T >= ", both);
            Assert.Contains("2026-01-02 08:30:00", both);
            Assert.Contains(" and a.T <= ", both);
            Assert.DoesNotContain("<=", PublicAssistant.GetColumnDateTimeFilter("a.T", "2026-01-02 08:30", " 00:00"));
        }

        /// <summary>a workbook whose first sheet holds the rows (numbers as numbers)</summary>
        private static byte[] Xlsx(params string[][] rows)
        {
            var sheet = new StringBuilder();
            for (int r = 0; r < rows.Length; r++)
            {
                sheet.AppendFormat("<row r=\"{0}\">", r + 1);
                for (int c = 0; c < rows[r].Length; c++)
                {
                    string v = rows[r][c];
                    string cell = "ABC"[c] + (r + 1).ToString();
                    sheet.Append(decimal.TryParse(v, out decimal d)
                        ? string.Format("<c r=\"{0}\"><v>{1}</v></c>", cell, v)
                        : string.Format("<c r=\"{0}\" t=\"inlineStr\"><is><t>{1}</t></is></c>", cell, v));
                }
                sheet.Append("</row>");
            }
            const string rel = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
            var parts = new Dictionary<string, string>
            {
                { "[Content_Types].xml", "<Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/><Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/><Override PartName=\"/xl/worksheets/sheet1.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/></Types>" },
                { "_rels/.rels", "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"" + rel + "/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>" },
                { "xl/workbook.xml", "<workbook xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" xmlns:r=\"" + rel + "\"><sheets><sheet name=\"S1\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>" },
                { "xl/_rels/workbook.xml.rels", "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"" + rel + "/worksheet\" Target=\"worksheets/sheet1.xml\"/></Relationships>" },
                { "xl/worksheets/sheet1.xml", "<worksheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"><sheetData>" + sheet + "</sheetData></worksheet>" },
            };
            using (var ms = new MemoryStream())
            {
                using (var zip = new ZipArchive(ms, ZipArchiveMode.Create))
                {
                    foreach (var part in parts)
                    {
                        using (var w = new StreamWriter(zip.CreateEntry(part.Key).Open(), new UTF8Encoding(false)))
                        {
                            w.Write(part.Value);
                        }
                    }
                }
                return ms.ToArray();
            }
        }
    }
}
