using System;
using System.Net;
using System.Net.Http;
using norviNia.Core.Database;
using Xunit;

namespace norviNia.Tests
{
    /// <summary>
    /// The shared page infrastructure: application and session start, the base pages' sign-in
    /// check, and the NewAssistant rules the pages rest on.
    /// </summary>
    public class SiteTests
    {
        /// <summary>
        /// Root must end with "/", or relative paths like "Top.aspx" would replace its last
        /// segment.
        /// </summary>
        private static readonly string Root = Environment.GetEnvironmentVariable("ECOS_URL") ?? "http://127.0.0.1:8080/";

        private static DatabaseHelper Db()
        {
            return new DatabaseHelper();
        }

        [Fact]
        public void PageWithoutSignInAnswersPleaseSignIn()
        {
            HttpClient client = new HttpClient { BaseAddress = new Uri(Root) };
            string page = client.GetStringAsync("Top.aspx").Result;
            Assert.Contains("请登录。", page);
        }

        [Fact]
        public void NewSessionIsRecordedInConSessions()
        {
            CookieContainer cookies = new CookieContainer();
            HttpClient client = new HttpClient(new HttpClientHandler { CookieContainer = cookies }) { BaseAddress = new Uri(Root) };
            client.GetStringAsync("Top.aspx").Wait();
            // The session cookie comes from the first answer and is kept by the container.
            Cookie session = cookies.GetCookies(new Uri(Root))["ASP.NET_SessionId"];
            Assert.NotNull(session);

            // Session start records the new session as not ended, with isnewsession stored as the
            // text 'True'.
            int rows = Db().ExecuteScalarInt32(string.Format(
                "select count(*) from con_sessions where sessionid = '{0}' and isending = 0 and isnewsession = 'True'", session.Value));
            Assert.Equal(1, rows);
        }

        [Fact]
        public void FlagsAtTheHeadOfAPageArgumentAreSplitOff()
        {
            bool sms = false;
            // A leading "1" sets sms, and the trimmed rest is returned. A head that is not a flag,
            // as in "x", returns "", and sms is still true.
            Assert.Equal("reason", NewAssistant.CheckSendSMSInStr(" 1 reason ", ref sms));
            Assert.True(sms);
            Assert.Equal("", NewAssistant.CheckSendSMSInStr("x reason", ref sms));
            Assert.True(sms);
            Assert.Equal("", NewAssistant.CheckSendSMSInStr("0", ref sms));

            int mode = -1;
            // A leading "2" gives mode 2 and the text after it. "a" gives "" and mode 0.
            Assert.Equal("text", NewAssistant.CheckLimitTimeResetModeInStr("2 text", ref mode));
            Assert.Equal(2, mode);
            Assert.Equal("", NewAssistant.CheckLimitTimeResetModeInStr("a", ref mode));
            Assert.Equal(0, mode);
        }

        [Fact]
        public void TitleAttributeTextKeepsLinesAsEntitiesOrFoldsThem()
        {
            // With false, a tab becomes four spaces, CR and LF become entities, and quotes become
            // &quot;. With true, line breaks fold into single spaces. Null gives "".
            Assert.Equal("a    &#13;&#10;b&#13;&quot;c&quot;", NewAssistant.GetHtmlTitleAttrValString("a\t\r\nb\r\"c\"", false));
            Assert.Equal("a b c", NewAssistant.GetHtmlTitleAttrValString("a\r\nb\nc", true));
            Assert.Equal("", NewAssistant.GetHtmlTitleAttrValString(null, true));
        }

        [Fact]
        public void WorkItemEditLockBelongsToTheFirstEditorUntilReleased()
        {
            DatabaseHelper db = Db();
            // The random oid falls in 990000..999998. Any row left over under it is deleted first.
            long assignOID = 990000 + new Random().Next(9999);
            db.ExecuteNonQuery(string.Format("delete from eng_assignment where oid = {0}", assignOID));
            db.ExecuteNonQuery(string.Format("insert into eng_assignment (oid, performeroid, state) values ({0}, 10000, 1)", assignOID));
            try
            {
                // Without a signed-in request the lock is taken for the performer of the work item.
                Assert.Null(NewAssistant.TryStartEditWork(assignOID, 10000, false));
                Assert.Contains("锁定", NewAssistant.TryStartEditWork(assignOID, 10001, false));

                // After release, the performer changes to 10001, who can then take the lock.
                Assert.Null(NewAssistant.TryEndEditWork(assignOID, false, false));
                db.ExecuteNonQuery(string.Format("update eng_assignment set performeroid = 10001 where oid = {0}", assignOID));
                Assert.Null(NewAssistant.TryStartEditWork(assignOID, 10001, false));
            }
            finally
            {
                db.ExecuteNonQuery(string.Format("delete from eng_assignment where oid = {0}", assignOID));
            }
        }
    }
}
