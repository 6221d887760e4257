using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using norviNia.Web.OracleDAL;
using Xunit;

namespace norviNia.Tests
{
    /// <summary>
    /// The console's logs (Common/LogManage/*), online users (Common/GetOnLineUser/*) and message
    /// administration (Common/MessageManage/*, Common/bmsg.aspx), over HTTP against the running site.
    /// A department administrator of the root (post 10200) is created here.
    /// </summary>
    public class PagesAdminLogTests : IDisposable
    {
        private const long Dep = 8420000, User = 8420001, DepAdmin = 8420002, DepAdminPost = 8420003;
        private const string UserId = "p2corp", UserPwd = "p2pwd";

        private readonly SiteClient admin = new SiteClient();

        public PagesAdminLogTests()
        {
            Dispose();
            DbAccess.Execute("insert into eng_department (oid, parentoid, shortname) values (:p0, 5000, 'P2部门')", Dep);
            DbAccess.Execute("insert into eng_user (oid, id, name, pwd, departmentoid) values (:p0, :p1, 'P2管理员', upper(md5(:p2)), :p3)", User, UserId, UserPwd, Dep);
            DbAccess.Execute("insert into eng_userpost (useroid, postoid, priority, userpriority) values (:p0, 10200, 1, 1)", User);
            DbAccess.Execute("insert into eng_user (oid, id, name, pwd, departmentoid) values (:p0, 'p2dep', 'P2部门管理员', upper(md5(:p1)), :p2)", DepAdmin, UserPwd, Dep);
            DbAccess.Execute("insert into eng_actualpost (oid, name, departmentoid, underlyingpostoid) values (:p0, 'P2管理岗', :p1, 10100)", DepAdminPost, Dep);
            DbAccess.Execute("insert into eng_userpost (useroid, postoid, priority, userpriority) values (:p0, :p1, 1, 1)", DepAdmin, DepAdminPost);
            admin.SignInConsole(SiteClient.AdminId, SiteClient.AdminPwd);
        }

        public void Dispose()
        {
            DbAccess.Execute("delete from con_onlineuser where useroid in (:p0, :p1)", User, DepAdmin);
            DbAccess.Execute("delete from eng_userpost where useroid in (:p0, :p1)", User, DepAdmin);
            DbAccess.Execute("delete from eng_actualpost where oid = :p0", DepAdminPost);
            DbAccess.Execute("delete from eng_user where oid in (:p0, :p1)", User, DepAdmin);
            DbAccess.Execute("delete from eng_department where oid = :p0", Dep);
            DbAccess.Execute("delete from con_loginfo where userid like 'p2log%'");
            DbAccess.Execute("delete from con_oplogo where opmodel like 'P2mod%'");
            DbAccess.Execute("delete from ims_message where context like 'P2消息%'");
            DbAccess.Execute("delete from sms_message where context like 'P2短信%'");
            DbAccess.Execute("delete from ims_broadcastmessage where context like 'P2广播%'");
        }

        private static Dictionary<string, string> Filter(string type, string value, string button)
        {
            return new Dictionary<string, string> { { "drpFilterType", type }, { "txtValue", value }, { button, "x" } };
        }

        [Fact]
        public void LoginLogSearchesByUserWithinTheDateRange()
        {
            DbAccess.Execute("insert into con_loginfo (oid, userid, logintime, success, ip) values (8420101, 'p2log1', localtimestamp, '成功', '10.0.0.1')");
            DbAccess.Execute("insert into con_loginfo (oid, userid, logintime, success, ip) values (8420102, 'p2log2', localtimestamp - interval '1 year', '成功', '10.0.0.2')");

            string page = admin.PostBack("Common/LogManage/LoginLog.aspx", Filter("USERID|like '%{0}%'", "p2log", "btnSearch"));

            Assert.Contains("p2log1", page);
            Assert.DoesNotContain("p2log2", page);
            Assert.Contains("1 条记录", page);
        }

        [Fact]
        public void OperationLogAndAuthorisationReviewLogKeepTheirOwnEntriesAndExport()
        {
            DbAccess.Execute("insert into con_oplogo (useroid, optime, opmodel, optype, logtype) values (10000, localtimestamp, 'P2modA', '查询', '操作日志')");
            DbAccess.Execute("insert into con_oplogo (useroid, optime, opmodel, optype, logtype) values (10000, localtimestamp, 'P2modB', '复核', '授权复核')");

            string opeLog = admin.PostBack("Common/LogManage/OpeLog.aspx", Filter("OPMODEL|like '%{0}%'", "P2mod", "btnExportLog"));
            string review = admin.PostBack("Common/LogManage/VerRightLog.aspx", Filter("OPMODEL", "P2modB", "btnSearch"));

            Assert.StartsWith("oid\toptime\t", opeLog);
            Assert.Contains("P2modA", opeLog);
            Assert.DoesNotContain("P2modB", opeLog);
            Assert.Contains("P2modB", review);
        }

        [Fact]
        public void PortalUserWithoutConsoleDepartmentIsRefusedTheLogs()
        {
            var user = new SiteClient();
            user.SignIn("shenpi", "ecos123");
            foreach (string log in new[] { "LoginLog", "OpeLog", "VerRightLog" })
                Assert.Contains("未授权访问。", user.Get("Common/LogManage/" + log + ".aspx"));
        }

        [Fact]
        public void ForcedOffUserIsToldByTheHeartbeat()
        {
            var user = new SiteClient();
            user.SignInConsole(UserId, UserPwd);
            Assert.DoesNotContain("fq", user.Get("Common/GetOnLineUser/update.aspx"));
            string list = "Common/GetOnLineUser/Index.aspx?OID=" + Dep + "&ShortName=P2";
            Assert.Contains("P2管理员", admin.Get(list));
            Assert.Matches("^[0-9]+,[0-9]+", user.Get("Common/GetOnLineUser/getcount.aspx"));

            string box = Regex.Match(admin.Get(list), "name=\"([^\"]*CheckBox_Sel)\"").Groups[1].Value;
            admin.PostBack(list, new Dictionary<string, string> { { box, "on" }, { "btnForceQuit", "强制退出" } });

            Assert.StartsWith("fq", user.Get("Common/GetOnLineUser/update.aspx"));
            Assert.DoesNotContain("P2管理员", admin.Get(list));
        }

        [Fact]
        public void SelectedDesktopMessageIsDeleted()
        {
            DbAccess.Execute("insert into ims_message (oid, context, receiverid, receiveroid, sendtime, state) values (8420201, 'P2消息一', 'p2r', :p0, localtimestamp, 0)", User);
            DbAccess.Execute("insert into ims_message (oid, context, receiverid, receiveroid, sendtime, state) values (8420202, 'P2消息二', 'p2r', :p0, localtimestamp, 0)", User);
            string url = "Common/MessageManage/DeskMessage.aspx";
            Assert.Contains("P2消息二", admin.PostBack(url, Filter("RECEIVERID", "p2r", "btnSearch")));

            string box = Regex.Match(admin.Get(url), "name=\"([^\"]*CheckBox_Sel)\"((?!CheckBox_Sel).)*P2消息一", RegexOptions.Singleline).Groups[1].Value;
            admin.PostBack(url, new Dictionary<string, string> { { box, "on" }, { "btnDelete", "删除所选消息" } });

            Assert.Equal(0L, DbAccess.ScalarInt64("select count(*) from ims_message where oid = 8420201"));
            Assert.Equal(1L, DbAccess.ScalarInt64("select count(*) from ims_message where oid = 8420202"));
        }

        [Fact]
        public void DepartmentAdministratorSeesTheMessagesOfItsDepartmentOnly()
        {
            DbAccess.Execute("insert into ims_message (oid, context, receiverid, receiveroid, sendtime, state) values (8420203, 'P2消息本部门', 'p2corp', :p0, localtimestamp, 0), (8420204, 'P2消息总部', 'admin', 10000, localtimestamp, 0)", User);
            DbAccess.Execute("insert into sms_message (oid, context, receiverid, receiveroid, sendtime, state) values (8420205, 'P2短信本部门', 'p2corp', :p0, localtimestamp, 0), (8420206, 'P2短信总部', 'admin', 10000, localtimestamp, 0)", User);
            var dep = new SiteClient();
            dep.SignInConsole("p2dep", UserPwd);

            string desk = dep.Get("Common/MessageManage/DeskMessage.aspx"), mobile = dep.Get("Common/MessageManage/MobileMessage.aspx");

            Assert.Contains("P2消息本部门", desk);
            Assert.DoesNotContain("P2消息总部", desk);
            Assert.Contains("P2短信本部门", mobile);
            Assert.DoesNotContain("P2短信总部", mobile);
            Assert.Contains("P2消息总部", admin.Get("Common/MessageManage/DeskMessage.aspx"));
        }

        [Fact]
        public void BroadcastIsSetByTheRootAdministratorOnly()
        {
            Assert.Contains("拒绝访问。", admin.Get("Common/bmsg.aspx"));

            var corp = new SiteClient();
            corp.SignInConsole(UserId, UserPwd);
            string page = corp.PostBack("Common/bmsg.aspx", new Dictionary<string, string> {
                { "txtMsg", "P2广播" }, { "txtExpireDate", DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") }, { "txtExpireTime", "10:00" }, { "btnSave", "保  存" } });

            Assert.Contains("(已停止)", page);
            Assert.Equal("P2广播", DbAccess.Scalar("select context from ims_broadcastmessage").ToString());
        }
    }
}
