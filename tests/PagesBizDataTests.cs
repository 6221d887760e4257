using System;
using norviNia.Core.Database;
using Xunit;

namespace norviNia.Tests
{
    /// <summary>
    /// Business data query (Biz/*) and statistics (custbizdata/*) over HTTP against the running site. The catalog and
    /// template 8153001, the process 8153001 and the table XBIZ_R3T (two rows: 甲号 10.50 running, 乙号 20.00 finished)
    /// belong to these tests.
    /// </summary>
    public class PagesBizDataTests : IDisposable
    {
        private const string Data = "Biz/xbizdata.aspx?type=0&name=XBIZ_R3T&ft=1&ftoid=5000&psize=20&_sk=r3t_&pstate=";
        private readonly SiteClient site = new SiteClient();

        public PagesBizDataTests()
        {
            Dispose();
            Exec("insert into eng_businesscatalog (oid, name, orderid) values (8153001, 'R3目录', 1)");
            Exec("create table xbiz_r3t (oid bigint primary key, procoid bigint, postdeptoid bigint, creatoroid bigint, createtime timestamp, state integer, amount numeric(10,2), title varchar(100))");
            Exec("insert into xbiz_r3t values (1, 0, 5000, 10000, now(), 2, 10.5, '甲号'), (2, 8153001, 5000, 10000, now(), 10, 20, '乙号')");
            Exec("insert into eng_xbiztable (tablename, catalogoid, cnname, defaultvisible, hasoidpk, ispublic) values ('XBIZ_R3T', 8153001, 'R3数据', 1, 1, 1)");
            Exec("insert into eng_xbiztablecolumn (tablename, columnname, cnname, orderid, hidecol, sumcol, avgcol, colvaltype) values ('XBIZ_R3T', 'TITLE', '标题', 1, 0, 0, 0, 0), ('XBIZ_R3T', 'AMOUNT', '金额', 2, 0, 1, 1, 0)");
            Exec("insert into eng_userxbiz (xbizname, useroid, deptoids, enablerowfilter, xbiztype) values ('XBIZ_R3T', 10000, '5000+', 0, 0)");
            Exec("insert into eng_process (oid, state, starttime) values (8153001, 10, now())");
            Exec("insert into con_bizrpttemp (oid, name, tablename, periodtype, groupcols, sumcols, avgcols, showtotals, orderid, ctproctimes) values (8153001, 'R3统计', 'XBIZ_R3T', 3, 'TITLE', 'AMOUNT', '', 1, 1, 0)");
            site.SignIn(SiteClient.AdminId, SiteClient.AdminPwd);
        }

        public void Dispose()
        {
            Exec("drop table if exists xbiz_r3t");
            Exec("delete from eng_xbiztablecolumn where tablename = 'XBIZ_R3T'");
            Exec("delete from eng_xbiztable where tablename = 'XBIZ_R3T'");
            Exec("delete from eng_userxbiz where xbizname = 'XBIZ_R3T'");
            Exec("delete from eng_businesscatalog where oid = 8153001");
            Exec("delete from eng_process where oid = 8153001");
            Exec("delete from con_bizrptsaved where tempoid = 8153001");
            Exec("delete from con_bizrpttemp where oid = 8153001");
        }

        private static void Exec(string sql)
        {
            new DatabaseHelper().ExecuteNonQuery(sql);
        }

        [Fact]
        public void QueryBusinessData()
        {
            Assert.Contains("R3数据", site.Get("biz/xbizdataindex.aspx"));
            string page = site.Get(Data + "0");
            Assert.Contains("甲号", page);
            Assert.Contains("乙号", page);
            Assert.Contains("30.50", page);
            Assert.Contains("15.250", page);
            // a listed column of a type that has no ECO data type (boolean) is shown, not a cast error
            Exec("alter table xbiz_r3t add column done boolean");
            Exec("insert into eng_xbiztablecolumn (tablename, columnname, cnname, orderid, hidecol, sumcol, avgcol, colvaltype) values ('XBIZ_R3T', 'DONE', '完成', 3, 0, 0, 0, 0)");
            page = site.Get(Data + "0");
            Assert.DoesNotContain("Specified cast is not valid", page);
            Assert.Contains("甲号", page);
        }

        [Fact]
        public void TableRowFilterAppliesUnlessTheGrantLiftsIt()
        {
            Exec("update eng_xbiztable set rowfilter = 'a.TITLE = ''甲号''' where tablename = 'XBIZ_R3T'");
            Assert.DoesNotContain("乙号", site.Get(Data + "0"));
            Assert.Contains("乙号", site.Get(Data + "0&lmtrows=0"));
        }

        [Fact]
        public void DataStateAndCustomFilterNarrowTheRows()
        {
            // state 2: finished rows (STATE = 10) only
            string page = site.Get(Data + "2");
            Assert.DoesNotContain("甲号", page);
            Assert.Contains("乙号", page);
            // a filter set in the filter dialog applies on the next query of the same session key
            page = site.Get(Data + "0");
            string url = "Biz/xbizfilter.aspx?tb=XBIZ_R3T&_sk=r3t_";
            string dlg = site.PostBack(url, SiteClient.Form("ddlCol1", "TITLE", "__EVENTTARGET", "ddlCol1"));
            site.PostBack(url, dlg, SiteClient.Form("ddlCol1", "TITLE", "ddlOP1", "=", "txtVal1", "甲号", "btnOK", "确 定"));
            page = site.PostBack(Data + "0", page, SiteClient.Form("__EVENTTARGET", "lnkbtnFilters"));
            Assert.Contains("甲号", page);
            Assert.DoesNotContain("乙号", page);
        }

        [Fact]
        public void IndexOffersTheRootDepartmentAndFilterPicksUsersAndDepartments()
        {
            // the department choice of a table public to the whole organisation names the root department
            Assert.Contains("onnodeclk('5000+', '总部', 0, 'XBIZ_R3T'", site.Get("biz/xbizdataindex.aspx"));
            // a column of user names (of department names) takes its value from the user (department) picker
            Exec("update eng_xbiztablecolumn set reftable = 'SYSTEM', refcolumn = 'USERNAME' where tablename = 'XBIZ_R3T' and columnname = 'TITLE'");
            Assert.Contains("function wkcomm_viewvaluebyid(", site.Get(Data + "0"));
            string dlg = site.PostBack("Biz/xbizfilter.aspx?tb=XBIZ_R3T&_sk=r3t_", SiteClient.Form("ddlCol1", "TITLE", "__EVENTTARGET", "ddlCol1"));
            Assert.Contains("ondblclick=\"onselusername()\"", dlg);
            Assert.Contains("function onselusername()", dlg);
            Assert.Contains("function onseldeptname(group, nameOnly)", dlg);
            Assert.Contains("name=\"rdlistUsers\"", site.Get("Biz/seldeptuser.aspx?rootoid=5000"));
            Assert.Contains("javascript:setSelDept(5000, &#39;总部&#39;, &#39;总部&#39;)", site.Get("Biz/seldept.aspx?rootoid=5000&group=0"));
            // a form's script reads the options of a data table's column (getformddloptionsarr), of no other table
            var options = SiteClient.Form("cmd", "getformddloptionsarr", "reftb", "XBIZ_R3T", "refcol", "TITLE");
            Assert.Equal("1new Array('乙号','甲号');", site.Http.PostAsync("asyncutl/utl.aspx", new System.Net.Http.FormUrlEncodedContent(options)).Result.Content.ReadAsStringAsync().Result);
            options = SiteClient.Form("cmd", "getformddloptionsarr", "reftb", "ENG_USER", "refcol", "ID");
            Assert.StartsWith("0", site.Http.PostAsync("asyncutl/utl.aspx", new System.Net.Http.FormUrlEncodedContent(options)).Result.Content.ReadAsStringAsync().Result);
        }

        [Fact]
        public void BusinessTablePickerAnswersTheTableClicked()
        {
            string url = "Biz/selbiztb.aspx";
            string page = site.Get(url);
            Assert.Contains("javascript:setSelBiz(&#39;BIZ_FYSQ&#39;, &#39;费用申请&#39;)", page);
            Assert.Contains("function setSelBiz(", page);
            Assert.Contains("window.returnValue=\"BIZ_FYSQ", site.PostBack(url, page, SiteClient.Form("txtSelBiz", "BIZ_FYSQ,费用申请")));
        }

        [Fact]
        public void RunAndSaveBusinessDataStatistics()
        {
            Assert.Contains("R3统计", site.Get("custbizdata/frm.aspx"));
            string url = "custbizdata/st.aspx?o=8153001&_a1ts=8153";
            string page = site.PostBack(url, SiteClient.Form("ddlYear", DateTime.Now.Year.ToString(), "btnOK", "统 计"));
            // only rows of finished processes started in the year are counted
            Assert.Contains("乙号", page);
            Assert.DoesNotContain("甲号", page);
            Exec("update eng_xbiztablecolumn set dataformat = 'N#,##0.00' where tablename = 'XBIZ_R3T' and columnname = 'AMOUNT'");
            Exec("update xbiz_r3t set amount = 12345678.91 where oid = 2");
            string large = site.PostBack(url, SiteClient.Form("ddlYear", DateTime.Now.Year.ToString(), "btnOK", "统 计"));
            Assert.Contains("12,345,678.91", large);
            Assert.DoesNotContain("12,345,680.00", large);
            page = site.PostBack(url, page, SiteClient.Form("ddlYear", DateTime.Now.Year.ToString(), "btnSave", "保 存"));
            Assert.Contains("保存成功", page);
            object oid = new DatabaseHelper().ExecuteScalar("select oid from con_bizrptsaved where tempoid = 8153001");
            Assert.Contains("R3统计", site.Get("custbizdata/logs.aspx"));
            Assert.Contains("乙号", site.Get("custbizdata/logdetail.aspx?o=" + oid));
            Assert.Contains("乙号", site.Get("custbizdata/dlst.aspx?utf8=1&o=" + oid));
            // a user whose template list (frm.aspx) lacks the template neither sees nor downloads its saved result
            SiteClient shenpi = new SiteClient();
            shenpi.SignIn("shenpi", "ecos123");
            Assert.DoesNotContain("R3统计", shenpi.Get("custbizdata/frm.aspx"));
            Assert.DoesNotContain("乙号", shenpi.Get("custbizdata/logdetail.aspx?o=" + oid));
            Assert.DoesNotContain("乙号", shenpi.Get("custbizdata/dlst.aspx?utf8=1&o=" + oid));
            Assert.DoesNotContain("乙号", shenpi.PostBack(url, SiteClient.Form("ddlYear", DateTime.Now.Year.ToString(), "btnOK", "统 计")));
        }

        [Fact]
        public void SavedResultsPageOnPastTheSecondPage()
        {
            for (int i = 1; i <= 11; i++)
            {
                Exec("insert into con_bizrptsaved (oid, tempoid, datedesc, saveuser, savetime) values (" + (9840000 + i) + ", 8153001, 'H2期间', 'admin', now())");
            }
            site.Get("custbizdata/frm.aspx");
            string url = "custbizdata/logs.aspx", page = site.PostBack(url, SiteClient.Form("txtPageSize", "5"));
            var next = SiteClient.Form("txtPageSize", "5", "imgbtnNextPage.x", "1", "imgbtnNextPage.y", "1");
            page = site.PostBack(url, page, next);
            Assert.Contains("第 3 页/共 3 页", site.PostBack(url, page, next));
        }

        [Fact]
        public void CountOpensItsRows()
        {
            Exec("update con_bizrpttemp set reccountdesc = '笔数' where oid = 8153001");
            site.Get("custbizdata/frm.aspx");
            string page = site.PostBack("custbizdata/st.aspx?o=8153001&_a1ts=8154", SiteClient.Form("ddlYear", DateTime.Now.Year.ToString(), "btnOK", "统 计"));
            Assert.Contains("href=\"javascript:opendatalst(0)\"", page);
            Assert.Contains("value=\"a.TITLE='乙号'\"", page);
            Assert.Contains("function opendatalst(i)", page);
            // what opendatalst posts: the table, the period and the row's group values, kept for the rows page
            var form = SiteClient.Form("cmd", "setlstft", "sk", "8154", "__tb", "XBIZ_R3T", "__stm", DateTime.Now.Year + "-01-01 00:00:00",
                "__etm", DateTime.Now.Year + "-12-31 23:59:59", "a.TITLE", "'乙号'");
            Assert.Equal("1", site.Http.PostAsync("asyncutl/utl.aspx", new System.Net.Http.FormUrlEncodedContent(form)).Result.Content.ReadAsStringAsync().Result);
            string rows = site.Get("custbizdata/datalst.aspx?sk=8154");
            Assert.Contains("乙号", rows);
            Assert.DoesNotContain("甲号", rows);
        }

        [Fact]
        public void RowsOfAFinishedProcessAreListedAsFinished()
        {
            using (var work = new WorkMaker())
            {
                long draft = work.Draft("明细");
                Exec("insert into xbiz_fymx (xm, procoid, postdeptoid, state) values ('" + work.Tag + "行', " + WorkMaker.Proc(draft) + ", 5000, 2)");
                work.Finish(work.Send(draft));
                const string fymx = "Biz/xbizdata.aspx?type=0&name=XBIZ_FYMX&ft=1&ftoid=5000&psize=20&_sk=fymx_&pstate=";
                Assert.Contains(work.Tag + "行", site.Get(fymx + "2"));
                Assert.DoesNotContain(work.Tag + "行", site.Get(fymx + "1"));
            }
        }
    }
}
