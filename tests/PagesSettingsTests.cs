using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using norviNia.Core;
using norviNia.Core.Database;
using Xunit;

namespace norviNia.Tests
{
    /// <summary>
    /// The console's settings pages over HTTP against the running site (run/start.sh): working days and hours,
    /// login restriction and unlocking, code tables.
    /// </summary>
    public class PagesSettingsTests
    {
        private readonly SiteClient site = new SiteClient();

        private static DatabaseHelper Db()
        {
            return new DatabaseHelper();
        }

        private static Dictionary<string, string> Form(params string[] pairs)
        {
            return SiteClient.Form(pairs);
        }

        [Fact]
        public void RestDayAndWorkingHoursSetOnThePagesMoveTheDeadline()
        {
            site.SignInConsole(SiteClient.AdminId, SiteClient.AdminPwd);
            try
            {
                site.PostBack("Common/WorkDateSet/settings.aspx", Form("seldates", "20491201", "btnSetOffDay", "设为休息日"));
                Assert.Equal(0, Db().ExecuteScalarInt32("select isworkdate from con_workdatesetinfo where workdate = '2049-12-01'"));
                site.PostBack("Common/WorkDateSet/addwktime.aspx", Form("ddlFromMonth", "12", "ddlFromDay", "01", "ddlToMonth", "12", "ddlToDay", "31",
                    "txtWKTimes", "09:00-12:00", "btnOK", "保  存"));
                Assert.Contains("09:00-12:00", site.Get("Common/WorkDateSet/wktimes.aspx"));

                // Wednesday 1 December is a rest day; 4 hours from its morning end at 10:00 on Friday.
                Assert.Equal(new DateTime(2049, 12, 3, 10, 0, 0), PublicAssistant.GetDateTimeAfterDuration(
                    new DateTime(2049, 12, 1, 9, 0, 0), 4 * 3600, true, true, PublicAssistant.getWorkTimeSettings()));

                site.PostBack("Common/WorkDateSet/wktimes.aspx", Form("fieldCmd", "del", "fieldArg", "12-01", "fieldVal1", "12-31"));
                Assert.Equal(0, Db().ExecuteScalarInt32("select count(*) from con_worktimesetinfo where fromday = '12-01'"));
            }
            finally
            {
                Db().ExecuteNonQuery("delete from con_workdatesetinfo where workdate = '2049-12-01'");
                Db().ExecuteNonQuery("delete from con_worktimesetinfo where fromday = '12-01' and today = '12-31'");
            }
        }

        [Fact]
        public void WorkingHoursThatDoNotParseAreReportedOnTheList()
        {
            site.SignInConsole(SiteClient.AdminId, SiteClient.AdminPwd);
            Db().ExecuteNonQuery("insert into con_worktimesetinfo (fromday, today, worktimes) values ('11-01', '11-30', '9点到12点')");
            try
            {
                Assert.Contains("9点到12点 格式错误", site.Get("Common/WorkDateSet/wktimes.aspx"));
            }
            finally
            {
                Db().ExecuteNonQuery("delete from con_worktimesetinfo where fromday = '11-01' and today = '11-30'");
            }
        }

        [Fact]
        public void LoginRestrictionIsSavedAndLockedWorkIsUnlocked()
        {
            site.SignInConsole(SiteClient.AdminId, SiteClient.AdminPwd);
            try
            {
                site.PostBack("Common/exclusiveset.aspx", Form("rdlistSettings", "2", "txtIP", "127.0.0.1", "btnSave", "保 存"));
                Assert.Equal("127.0.0.1", Db().ExecuteScalarString("select pval from con_params where pname = 'exclusivehost'"));
                Assert.True(NewAssistant.canLoginNow("127.0.0.1", "10.0.0.1"));
                Assert.False(NewAssistant.canLoginNow("10.0.0.9", "10.0.0.1"));
                site.PostBack("Common/exclusiveset.aspx", Form("rdlistSettings", "1", "btnSave", "保 存"));
                Assert.True(NewAssistant.canLoginNow("10.0.0.1", "10.0.0.1"));
                Assert.False(NewAssistant.canLoginNow("10.0.0.9", "10.0.0.1"));
            }
            finally
            {
                site.PostBack("Common/exclusiveset.aspx", Form("rdlistSettings", "0", "btnSave", "保 存"));
            }
            Assert.True(NewAssistant.canLoginNow("10.0.0.9", "10.0.0.1"));

            Db().ExecuteNonQuery("insert into eng_assignment (oid, edituseroid) values (945001, 10000)");
            Db().ExecuteNonQuery("insert into frm_activityattach (oid, edituseroid, editassignoid) values (945002, 10000, 945001)");
            try
            {
                Assert.Contains("共解锁了", site.PostBack("Common/UnLock.aspx", Form("btnUnLock", "解除锁定")));
                Assert.Equal(0, Db().ExecuteScalarInt32("select count(*) from eng_assignment where oid = 945001 and edituseroid is not null"));
                Assert.Equal(0, Db().ExecuteScalarInt32("select count(*) from frm_activityattach where oid = 945002 and edituseroid is not null"));
            }
            finally
            {
                Db().ExecuteNonQuery("delete from eng_assignment where oid = 945001");
                Db().ExecuteNonQuery("delete from frm_activityattach where oid = 945002");
            }
        }

        [Fact]
        public void CodeTableItemIsDeletedWithItsChildren()
        {
            const string dic = "p5测试码表";
            site.SignInConsole(SiteClient.AdminId, SiteClient.AdminPwd);
            try
            {
                site.PostBack("Common/dicitems.aspx", Form("fieldArg", dic, "btnAddDic", "添加码表"));
                string add = "Common/adddicitem.aspx?name=" + Uri.EscapeDataString(dic);
                site.PostBack(add, Form("txtDicItem", "A", "btnOK", "添 加"));
                site.PostBack(add, Form("txtDicItem", "A1", "ddlPDicItem", "A", "btnOK", "添 加"));
                site.PostBack(add, Form("txtDicItem", "B", "btnOK", "添 加"));
                Assert.Equal("A", Db().ExecuteScalarString(string.Format("select pdicitem from con_dicitems where dicname = '{0}' and dicitem = 'A1'", dic)));

                site.PostBack("Common/dicitems.aspx", Form("ddlDicNames", dic, "fieldCmd", "deldicitem", "fieldArg", "A"));
                Assert.Equal("(请修改),B", Db().ExecuteScalarString(string.Format(
                    "select string_agg(dicitem, ',' order by orderid) from con_dicitems where dicname = '{0}'", dic)));

                site.PostBack("Common/dicitems.aspx", Form("ddlDicNames", dic, "btnDelDic", "删除码表"));
                Assert.Equal(0, Db().ExecuteScalarInt32(string.Format("select count(*) from con_dicitems where dicname = '{0}'", dic)));
            }
            finally
            {
                Db().ExecuteNonQuery(string.Format("delete from con_dicitems where dicname = '{0}'", dic));
            }
        }

        [Fact]
        public void DepartmentConsoleMenuOpensTheCodeTables()
        {
            site.SignInConsole(SiteClient.AdminId, SiteClient.AdminPwd);
            string url = Regex.Match(site.Get("DepAdmin/Menu.aspx"), "function ondicitems\\(\\)\\s*\\{\\s*window.open\\(\"([^\"]+)\"").Groups[1].Value;
            Assert.Contains("btnAddDic", site.Get(new Uri(new Uri(SiteClient.Root + "DepAdmin/Menu.aspx"), url).ToString()));
        }

        [Fact]
        public void PostLevelInUseByABasicPostCannotBeDeleted()
        {
            string url = "SysAdmin/DictionaryManage/Main.aspx?TABLENAME=CON_UNDERLYINGPOSTLEVEL&CNNAME=" + Uri.EscapeDataString("岗位级别");
            site.SignInConsole(SiteClient.AdminId, SiteClient.AdminPwd);
            try
            {
                string page = site.Get(url);
                Assert.Contains("添加成功", site.PostBack(url, Form(Regex.Match(page, "name=\"([^\"]*\\$LEVELNO)\"").Groups[1].Value, "97",
                    Regex.Match(page, "name=\"([^\"]*\\$NAME)\"").Groups[1].Value, "p5级别", "btnAdd", "添加")));
                Db().ExecuteNonQuery("insert into eng_underlyingpost (oid, name, levelno, isparty, isdeleted) values (945101, 'p5岗位', 97, 0, 0)");
                Assert.Contains("该记录已在【基础岗位】中被使用", DeleteRow(url, "p5级别"));

                Db().ExecuteNonQuery("delete from eng_underlyingpost where oid = 945101");
                Assert.Contains("删除成功", DeleteRow(url, "p5级别"));
                Assert.Equal(0, Db().ExecuteScalarInt32("select count(*) from con_underlyingpostlevel where levelno = 97"));
            }
            finally
            {
                Db().ExecuteNonQuery("delete from eng_underlyingpost where oid = 945101");
                Db().ExecuteNonQuery("delete from con_underlyingpostlevel where levelno = 97");
            }
        }

        [Fact]
        public void ImportanceLevelIsAddedWithItsOrderLeftEmpty()
        {
            string url = "SysAdmin/DictionaryManage/Main.aspx?TABLENAME=CON_IMPLEVEL&CNNAME=" + Uri.EscapeDataString("重要程度");
            site.SignInConsole(SiteClient.AdminId, SiteClient.AdminPwd);
            try
            {
                string page = site.Get(url);
                Assert.Contains("添加成功", site.PostBack(url, page, Form(Regex.Match(page, "name=\"([^\"]*\\$NAME)\"").Groups[1].Value, "h2一般", "btnAdd", "添加")));
                Assert.Equal(1, Db().ExecuteScalarInt32("select count(*) from con_implevel where name = 'h2一般' and orderid is null"));
            }
            finally
            {
                Db().ExecuteNonQuery("delete from con_implevel where name = 'h2一般'");
            }
        }

        private string DeleteRow(string url, string text)
        {
            string row = Regex.Match(site.Get(url), Regex.Escape(text) + ".*?(Delete\\$\\d+)", RegexOptions.Singleline).Groups[1].Value;
            return site.PostBack(url, Form("__EVENTTARGET", "CtrlGrid", "__EVENTARGUMENT", row));
        }
    }
}
