using System;
using System.Collections.Generic;
using norviNia.Web.OracleDAL;
using Xunit;

namespace norviNia.Tests
{
    /// <summary>
    /// Timed messages (DepAdmin/msgtimer/*) and form printing control (DepAdmin/FormManage/*), over HTTP
    /// against the running site, signed in to the console as admin (root department 5000).
    /// </summary>
    public class PagesScheduleTests : IDisposable
    {
        /// <summary>
        /// These are fixed oids. The constructor first clears any left over from a run that stopped
        /// before Dispose, so the inserts do not collide.
        /// </summary>
        private const long Dep = 8550000, Printer = 8550001, Secret = 8550002;

        private readonly SiteClient admin = new SiteClient();

        public PagesScheduleTests()
        {
            Dispose();
            DbAccess.Execute("insert into eng_department (oid, parentoid, shortname) values (:p0, 5000, 'Q5打印部')", Dep);
            DbAccess.Execute("insert into eng_user (oid, id, name, departmentoid) values (:p0, 'q5printer', 'Q5打印员', :p1)", Printer, Dep);
            DbAccess.Execute("insert into eng_userpost (useroid, postoid, priority, userpriority) values (:p0, 10200, 1, 1)", Printer);
            // The process with secrecylevel 1 must stay out of the print list and the print log.
            DbAccess.Execute("insert into eng_process (oid, subject, secrecylevel) values (8550101, 'Q5公开业务', 0), (:p0, 'Q5机密业务', 1)", Secret);
            DbAccess.Execute("insert into con_printcontrol (oid, processoid, subject, printeroid, printedcount, creatertime) values " +
                "(8550201, 8550101, 'Q5公开业务', :p0, 2, localtimestamp), (8550202, :p1, 'Q5机密业务', :p0, 0, localtimestamp)", Printer, Secret);
            // These two log rows belong to print control 8550201, whose printedcount is also 2.
            // The print log expects 2 printed forms.
            DbAccess.Execute("insert into con_printlog (oid, assignoid, printtime) values (8550301, 8550201, localtimestamp), (8550302, 8550201, localtimestamp)");
            admin.SignInConsole(SiteClient.AdminId, SiteClient.AdminPwd);
        }

        public void Dispose()
        {
            // Rows are deleted before the rows they point to: requests and logs before print
            // controls, posts before the user, and the user before the department.
            DbAccess.Execute("delete from con_scheduledmsg where msgcontent like 'Q5消息%'");
            DbAccess.Execute("delete from ims_message where context like 'Q5消息%'");
            DbAccess.Execute("delete from con_printrequest where printentityoid in (8550201, 8550202)");
            DbAccess.Execute("delete from con_printlog where assignoid = 8550201");
            DbAccess.Execute("delete from con_printcontrol where oid in (8550201, 8550202)");
            DbAccess.Execute("delete from eng_process where oid in (8550101, :p0)", Secret);
            DbAccess.Execute("delete from eng_userpost where useroid = :p0", Printer);
            DbAccess.Execute("delete from eng_user where oid = :p0", Printer);
            DbAccess.Execute("delete from eng_department where oid = :p0", Dep);
        }

        [Fact]
        public void TimedMessageIsAddedListedAndDeleted()
        {
            string url = "DepAdmin/msgtimer/edit.aspx";
            string page = admin.PostBack(url, SiteClient.Form("txtUserToAdd", "10000,管理员", "btnAddUser", "添加"));
            // The page returned by the first postback is posted back again, so the receiver added
            // there is still on the form when it is saved.
            page = admin.PostBack(url, page, SiteClient.Form("txtXXNR", "Q5消息一", "ddlDayType", "0", "chkListWeekDays$0", "on", "chkListWeekDays$2", "on",
                "ddlHH", "09", "ddlMin", "30", "txtHowManyTimes", "2", "txtMinInterval", "10", "btnSave", "保 存"));

            // Weekday boxes 0 and 2 are stored as dayvals "1,3", and the list shows them as 周一,三.
            Assert.Equal("1,3", DbAccess.Scalar("select dayvals from con_scheduledmsg where msgcontent = 'Q5消息一' and useroids = '10000' and state = 1").ToString());
            string list = admin.Get("DepAdmin/msgtimer/list.aspx");
            Assert.Contains("每周的周一,三的09点30分开始发送2次,间隔10分钟", list);

            long oid = DbAccess.ScalarInt64("select oid from con_scheduledmsg where msgcontent = 'Q5消息一'");
            string edit = admin.Get(url + "?oid=" + oid);
            Assert.Contains("消息已提交给即时消息服务器。", admin.PostBack(url + "?oid=" + oid, edit, SiteClient.Form("txtXXNR", "Q5消息一", "btnSendNow", "立即发送")));
            Assert.Equal(1L, DbAccess.ScalarInt64("select count(*) from ims_message where context = 'Q5消息一' and receiveroid = 10000"));
            Assert.DoesNotContain("Q5消息一", admin.PostBack("DepAdmin/msgtimer/list.aspx", SiteClient.Form("fieldCmd", "del", "fieldArg", oid.ToString())));
            // Deleting only sets state to -1 and keeps the row. Dispose removes it by its content.
            Assert.Equal(-1L, DbAccess.ScalarInt64("select state from con_scheduledmsg where oid = :p0", oid));
        }

        [Fact]
        public void TimedMessageListNamesEveryDayAndTheLastDayOfTheMonth()
        {
            // Daytype 0 with all seven days is listed as 每天. Daytype 1 with day 31 is listed as
            // 最后一天.
            DbAccess.Execute("insert into con_scheduledmsg (oid, deptoid, state, creatoroid, createtime, useroids, msgcontent, daytype, dayvals, msgtime, howmanytimes, mininterval) values " +
                "(8550401, 5000, 1, 10000, localtimestamp, '10000', 'Q5消息周', 0, '1,2,3,4,5,6,7', '08:00', 1, 0), " +
                "(8550402, 5000, 1, 10000, localtimestamp, '10000', 'Q5消息月', 1, '1,15,31', '08:00', 1, 0)");

            string list = admin.Get("DepAdmin/msgtimer/list.aspx");

            Assert.Contains("每天的08点00分开始发送1次", list);
            Assert.Contains("每月的1,15号以及最后一天的08点00分", list);
        }

        [Fact]
        public void FormsAwaitingPrintAreListedAndAPrintRequestIsFiled()
        {
            string main = admin.Get("DepAdmin/FormManage/Main.aspx");
            Assert.Contains("Q5公开业务", main);
            // PROCESSSOID carries the print control oid, not the process oid. The request below
            // records the control's process, 8550101.
            Assert.Contains("PROCESSSOID=8550201", main);
            Assert.DoesNotContain("PROCESSSOID=8550202", main);
            Assert.Contains("★</font>密级业务", main);

            string url = "DepAdmin/FormManage/PrintApply.aspx?PROCESSSOID=8550201&PROCESSSUBJECT=Q5";
            // Refreshing the posts loads the posts of the picked printer, who holds post 10200.
            string page = admin.PostBack(url, SiteClient.Form("selTxtRequestuseroidValue", Printer.ToString(), "btnRefreshPost", "刷新岗位"));
            Assert.Contains("根机构管理员岗位", page);
            admin.PostBack(url, page, SiteClient.Form("selTxtRequestuseroidValue", Printer.ToString(), "drpPost", "10200", "txtRequestreason", "Q5重打", "btnAdd", "提交申请"));

            Assert.Equal(8550101L, DbAccess.ScalarInt64("select processoid from con_printrequest where printentityoid = 8550201 and requestuseroid = :p0", Printer));
            Assert.Contains("Q5重打", admin.Get("DepAdmin/FormManage/requestinfo.aspx"));
        }

        [Fact]
        public void PrintLogCountsThePrintedForms()
        {
            string log = admin.Get("DepAdmin/FormManage/FormPrintLog.aspx");

            Assert.Matches("Q5公开业务</a>\\s*</td><td>[^<]*</td><td>2</td><td>\\s*<span id=\"[^\"]*lblid[^\"]*\">q5printer</span>", log);
            Assert.DoesNotContain("Q5机密业务", log);
        }
    }
}
