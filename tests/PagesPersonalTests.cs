using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using norviNia.Core.Database;
using Xunit;

namespace norviNia.Tests
{
    /// <summary>
    /// The personal assistant over HTTP against the running site (run/start.sh): personal information, memos, instant
    /// messages and common phrases of the administrator; a colleague (OID 8181001) receives messages.
    /// </summary>
    public class PagesPersonalTests : IDisposable
    {
        private const long Colleague = 8181001;

        private readonly SiteClient site = new SiteClient();

        public PagesPersonalTests()
        {
            // Clears leftovers from an earlier failed run before the colleague is inserted again.
            Dispose();
            Db().ExecuteNonQuery("insert into eng_user (oid, id, name, departmentoid, email) values (8181001, 'p81', 'P81同事', 5000, 'p81@example.com')");
            site.SignIn(SiteClient.AdminId, SiteClient.AdminPwd);
        }

        public void Dispose()
        {
            Db().ExecuteNonQuery("delete from ims_message where senderoid = 8181001 or receiveroid = 8181001");
            Db().ExecuteNonQuery("delete from sms_message where senderoid = 8181001 or receiveroid = 8181001");
            Db().ExecuteNonQuery("delete from eng_user where oid = 8181001");
            Db().ExecuteNonQuery("delete from eng_process where oid = 8181201");
            Db().ExecuteNonQuery("delete from eng_activity where oid = 8181202");
            Db().ExecuteNonQuery("delete from eng_assignment where oid = 8181203");
            Db().ExecuteNonQuery("delete from frm_memo where useroid = 10000 and title like 'P81%'");
            Db().ExecuteNonQuery("delete from frm_officelanguage where useroid = 10000 and officelanguage like 'P81%'");
            // The administrator's row is changed by the tests rather than created, so its email,
            // confirm code and duty state are reset.
            Db().ExecuteNonQuery("update eng_user set email = null, emailconfirmcode = null, offjoboid = null where oid = 10000");
        }

        private static DatabaseHelper Db()
        {
            return new DatabaseHelper();
        }

        private static Dictionary<string, string> Form(params string[] pairs)
        {
            return SiteClient.Form(pairs);
        }

        /// <summary>the names of the text boxes a page holds, in page order</summary>
        private static List<string> TextBoxes(string page, string endsWith)
        {
            var names = new List<string>();
            // endsWith is appended to the pattern as it stands, so it matches names ending in it,
            // such as a grid row's box.
            foreach (Match m in Regex.Matches(page, "<input type=\"text\"[^>]*name=\"([^\"]+" + endsWith + ")\""))
            {
                names.Add(m.Groups[1].Value);
            }
            return names;
        }

        [Fact]
        public void PersonalInfoKeepsEmailAndDutyStateAndShowsPostsAndLogins()
        {
            const string url = "PersonalAssistant/PersonalInfo.aspx";
            Assert.Contains("根机构管理员岗位", site.Get(url));
            Assert.Contains("电子邮件更新成功。", site.PostBack(url, Form("txtEmail", "p81admin@example.com", "btnUpdateEmail", "更新")));
            Assert.Equal("p81admin@example.com", Db().ExecuteScalarString("select email from eng_user where oid = 10000"));

            Assert.Contains(">离岗</span>", site.PostBack(url, Form("btnUpdateJobState", "离岗登记")));
            // Going off duty stores a nonzero offjoboid; going back on duty clears it, read here
            // as 0 through coalesce.
            Assert.True(Db().ExecuteScalarInt64("select coalesce(offjoboid, 0) from eng_user where oid = 10000") > 0);
            Assert.Contains(">在岗</span>", site.PostBack(url, Form("btnUpdateJobState", "设为在岗")));
            Assert.Equal(0, Db().ExecuteScalarInt64("select coalesce(offjoboid, 0) from eng_user where oid = 10000"));

            // The sign-in in the constructor puts today's date into the login history.
            Assert.Contains(DateTime.Now.ToString("yyyy-MM-dd"), site.Get("PersonalAssistant/PersonalLoginHistory.aspx"));
        }

        [Fact]
        public void PersonalInfoRefusesBadOrTakenAddressesOffDutyWithWorkOnItsWayAndSetsOnlyAnEmptyMobileWhileSmsIsOff()
        {
            const string url = "PersonalAssistant/PersonalInfo.aspx";
            // A pending assignment of the administrator in a running process blocks going off
            // duty, and the refusal names the process.
            Db().ExecuteNonQuery("insert into eng_process (oid, subject, state) values (8181201, 'P81报销', 2)");
            Db().ExecuteNonQuery("insert into eng_activity (oid, processoid, state) values (8181202, 8181201, 2)");
            Db().ExecuteNonQuery("insert into eng_assignment (oid, activityoid, performeroid, state) values (8181203, 8181202, 10000, 4)");
            Assert.Contains("业务工作【P81报销】即将到达你处", site.PostBack(url, Form("btnUpdateJobState", "离岗登记")));
            Assert.Equal(0, Db().ExecuteScalarInt64("select coalesce(offjoboid, 0) from eng_user where oid = 10000"));

            Assert.Contains("电子邮件地址无效。", site.PostBack(url, Form("txtEmail", "a'b@example.com", "btnUpdateEmail", "更新")));
            // The address is held by the colleague, so the update must not succeed.
            Assert.DoesNotContain("电子邮件更新成功。", site.PostBack(url, Form("txtEmail", "p81@example.com", "btnUpdateEmail", "更新")));
            // While SMS is off, a number is refused, but an empty number is accepted as clearing
            // the mobile.
            Assert.Contains("短信功能尚未启用", site.PostBack(url, Form("txtMobile", "13800138000", "btnUpdateMoblie", "更新")));
            Assert.Contains("手机号码成功清除。", site.PostBack(url, Form("txtMobile", "", "btnUpdateMoblie", "更新")));
        }

        [Fact]
        public void MemoIsAddedShownEditedFoundInHistoryAndDeleted()
        {
            string day = DateTime.Today.ToString("yyyy-MM-dd");
            Assert.Contains("window.returnValue=", site.PostBack("PersonalMemo/AddNewMemo.aspx?SelectedDate=" + day,
                Form("txtMEMONAME", "P81周会", "txtMEMOTASK", "带材料", "drpStartTime", "09:00", "drpEndTime", "10:00", "drpWebwake", "0", "btnAdd", " 添加 ")));
            // &#39; is the HTML-encoded quote around the date in the calendar's link.
            Assert.Contains("ShowDaysMemo(&#39;" + day + "&#39;)", site.Get("PersonalAssistant/PersonalMemo.aspx?RetMonth=" + DateTime.Today.Month));

            string showUrl = "PersonalMemo/ShowMemo.aspx?SelectedDate=" + day;
            string shown = site.PostBack(showUrl, Form("__EVENTTARGET", "CtrlGrid", "__EVENTARGUMENT", "Select$0"));
            Assert.Contains("P81周会", shown);
            // Posting back the shown page keeps the selected row, so the update applies to that
            // memo.
            Assert.Contains("更新成功", site.PostBack(showUrl, shown, Form("txtMEMONAME", "P81周例会", "txtMEMOTASK", "带材料", "drpStartTime", "09:00",
                "drpEndTime", "11:00", "drpWebwake", "1", "btnUpdate", " 更新 ")));

            const string historyUrl = "PersonalAssistant/HistoryMemo.aspx";
            // The title search matches on part of the title: "P81周例" finds "P81周例会".
            string found = site.PostBack(historyUrl, Form("txtDate", day, "txtTitle", "P81周例", "QueryWatch", "查  询"));
            Assert.Contains("P81周例会", found);
            Assert.DoesNotContain("P81周例会", site.PostBack(historyUrl, Form("txtTitle", "P81无此", "QueryWatch", "查  询")));
            // Row 0 of the found page is the memo the search returned.
            site.PostBack(historyUrl, found, Form("__EVENTTARGET", "CtrlGrid", "__EVENTARGUMENT", "Delete$0"));
            Assert.Equal(0, Db().ExecuteScalarInt32("select count(*) from frm_memo where useroid = 10000 and title like 'P81%'"));
        }

        [Fact]
        public void InstantMessageIsSentListedAsUnreadAndDeletedThenHistoriesShowReceivedMessages()
        {
            const string sendUrl = "Common/sendim.aspx?u=8181001&n=P81";
            Assert.Contains("(该用户尚未登录)", site.Get(sendUrl));
            // A message made only of whitespace counts as no content.
            Assert.Contains("未输入消息内容。", site.PostBack(sendUrl, Form("txtMsg", " ", "btnSend", " 发 送 ")));
            Assert.Contains("window.returnValue='1';window.close();", site.PostBack(sendUrl, Form("txtMsg", "P81你好", "btnSend", " 发 送 ")));
            Assert.Contains("不能自己给自己发消息。", site.Get("Common/sendim.aspx?u=10000&n=me"));

            string sent = site.Get("Common/mydlgims.aspx");
            Assert.Contains("P81你好</td><td class=\"dsCell\" nowrap>未收", sent);
            // Filter state 1 leaves out the message, which is still unread.
            Assert.DoesNotContain("P81你好", site.PostBack("Common/mydlgims.aspx", Form("ddlState", "1")));
            // The OID comes from the ondel call that follows the message text in its row.
            string oid = Regex.Match(sent, "P81你好.*?ondel\\((\\d+)\\)").Groups[1].Value;
            Assert.DoesNotContain("P81你好", site.PostBack("Common/mydlgims.aspx", sent, Form("deloid", oid)));

            Db().ExecuteNonQuery("insert into ims_message (oid, senderoid, receiveroid, sendtime, context, typeid, state) values (8181101, 8181001, 10000, localtimestamp, 'P81消息', 0, 0)");
            Db().ExecuteNonQuery("insert into sms_message (oid, senderoid, receiveroid, sendtime, context, typeid) values (8181102, 8181001, 10000, localtimestamp, 'P81短信', 1)");
            Assert.Contains("P81消息", site.Get("PersonalAssistant/IMManageHistory.aspx"));
            const string smsUrl = "PersonalAssistant/MBManageHistory.aspx";
            Assert.Contains("P81短信", site.Get(smsUrl));
            // Filtering on record type 2 leaves out the received message.
            Assert.DoesNotContain("P81短信", site.PostBack(smsUrl, Form("RadRecType", "2", "btnArcSearch", "查  询")));
        }

        [Fact]
        public void CommonPhrasesAreAddedEditedAndDeletedAndTheOrderMustBeANumber()
        {
            const string url = "PersonalAssistant/PersonalOfficeLang.aspx";
            string page = site.Get(url);
            string added = site.PostBack(url, page, Form(TextBoxes(page, "officelanguage")[0], "P81同意", TextBoxes(page, "sortid")[0], "901", "btnAdd", "添加"));
            Assert.Contains("P81同意", added);
            Assert.Contains("排列顺序必须是数字类型！", site.PostBack(url, added, Form(TextBoxes(added, "officelanguage")[0], "P81不同意",
                TextBoxes(added, "sortid")[0], "x", "btnAdd", "添加")));

            // The grid row index is the number of Edit$ links above the new phrase; with two rows
            // above it, the row is Edit$2.
            int row = Regex.Matches(added.Substring(0, added.IndexOf("P81同意")), "Edit\\$").Count;
            string editing = site.PostBack(url, added, Form("__EVENTTARGET", "CtrlGrid", "__EVENTARGUMENT", "Edit$" + row));
            // The new sort order 902 is what the check below uses to find the edited row.
            string edited = site.PostBack(url, editing, Form(TextBoxes(editing, "officelanguage")[0], "P81已阅", TextBoxes(editing, "sortid")[0], "902",
                "__EVENTTARGET", "CtrlGrid", "__EVENTARGUMENT", "Update$" + row));
            Assert.Equal("P81已阅", Db().ExecuteScalarString("select officelanguage from frm_officelanguage where useroid = 10000 and sortid = 902"));

            site.PostBack(url, edited, Form("__EVENTTARGET", "CtrlGrid", "__EVENTARGUMENT", "Delete$" + row));
            Assert.Equal(0, Db().ExecuteScalarInt32("select count(*) from frm_officelanguage where useroid = 10000 and officelanguage like 'P81%'"));
        }
    }
}
