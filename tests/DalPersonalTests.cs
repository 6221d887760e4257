using System;
using System.Data;
using norviNia.Web.DataEntity.Hastn;
using norviNia.Web.DataEntity.PersonalAssistant;
using norviNia.Web.DataEntity.ReviewSpecRight;
using norviNia.Web.OracleDAL;
using norviNia.Web.OracleDAL.Hastn;
using norviNia.Web.OracleDAL.PersonalAssistant;
using norviNia.Web.OracleDAL.ReviewSpecRight;
using Xunit;

namespace norviNia.Tests
{
    /// <summary>
    /// The supervision, personal assistant and special-rights DALs against the database of db/create.sh. A department
    /// with two users: user 1 holds a business post, user 2 only a department administrator post (base post 10100).
    /// </summary>
    public class DalPersonalTests : IDisposable
    {
        /// <summary>
        /// All test OIDs lie in 7320000 to 7329999.
        /// </summary>
        private const long Dep = 7320001, User1 = 7320011, User2 = 7320012, Post1 = 7320021, Post2 = 7320022;

        /// <summary>
        /// Link tables are cleared by user, and hastn rows by sender.
        /// </summary>
        public void Dispose()
        {
            foreach (string t in new[] { "eng_department", "eng_user", "eng_actualpost", "ims_message", "sms_message" })
            {
                DbAccess.Execute("delete from " + t + " where oid between 7320000 and 7329999");
            }
            foreach (string t in new[] { "eng_userpost", "frm_memo", "frm_officelanguage", "frm_reviewspecright" })
            {
                DbAccess.Execute("delete from " + t + " where useroid between 7320000 and 7329999");
            }
            DbAccess.Execute("delete from frm_hastninfo where senderoid between 7320000 and 7329999");
            DbAccess.Execute("delete from con_loginfo where oid between 7320000 and 7329999");
        }

        /// <summary>
        /// User1's post has base 10101 and User2's has base 10100. Both users start as '男'.
        /// </summary>
        public DalPersonalTests()
        {
            Dispose();
            DbAccess.Execute("insert into eng_department (oid, parentoid, shortname) values (:p0, 5000, 'H7部')", Dep);
            DbAccess.Execute("insert into eng_user (oid, id, name, departmentoid, sex) values (:p0, 'h7a', 'H7甲', :p2, '男'), (:p1, 'h7b', 'H7乙', :p2, '男')",
                User1, User2, Dep);
            DbAccess.Execute("insert into eng_actualpost (oid, name, departmentoid, underlyingpostoid, isdeleted) values " +
                "(:p0, 'H7业务岗', :p2, 10101, 0), (:p1, 'H7管理岗', :p2, 10100, 0)", Post1, Post2, Dep);
            DbAccess.Execute("insert into eng_userpost (useroid, postoid, priority) values (:p0, :p1, 1), (:p2, :p3, 1)", User1, Post1, User2, Post2);
        }

        [Fact]
        public void SupervisionIsSentThenReceiptedAndListedByStateAndDate()
        {
            HastnDal dal = new HastnDal();
            HastnInfo sent = new HastnInfo { TITLE = "H7工作", CONTENT = "请尽快办理", SENDEROID = User1, ACCEPTEROID = User2, SENDERNAME = "H7部\\H7甲",
                ACTIVITYOID = 7320101, Assignmentoid = 7320201 };
            // Returns the new OID, which is above 0 on success. Otherwise GetLastErr holds the
            // message.
            long oid = dal.InserNewRecord(sent);
            Assert.True(oid > 0, dal.GetLastErr());

            // Paging totals are written back into the passed object.
            HastnInfo pending = new HastnInfo { ACCEPTEROID = User2, para_CurPage = 1, para_PageSize = 10, para_StartDate = DateTime.Today.ToString("yyyy-MM-dd") };
            DataTable dt = dal.GetHastnInfoByOther(pending);
            Assert.Equal(1, pending.para_PageTotalCount);
            Assert.Equal("H7甲", dt.Rows[0]["SenderUserName"]);
            Assert.Equal("H7乙", dt.Rows[0]["AccepterUserName"]);
            Assert.Equal(0, dal.GetOldHastnInfoByOther(new HastnInfo { ACCEPTEROID = User2, para_CurPage = 1, para_PageSize = 10 }).Rows.Count);

            // SENDERNAME comes back as stored, while ACCEPTERNAME is the user's name.
            HastnInfo one = dal.GetHastnInfoStruct(new HastnInfo { OID = oid });
            Assert.Equal("H7部\\H7甲", one.SENDERNAME);
            Assert.Equal("H7乙", one.ACCEPTERNAME);
            Assert.Equal(0, one.STATE);

            // State 1 with a reason turns the item into a reply, visible in the sender's sent-back
            // list.
            Assert.True(dal.UpdateOldRecord(new HastnInfo { OID = oid, LASTREASON = "已办", STATE = 1 }));
            HastnInfo back = new HastnInfo { SENDEROID = User1, para_CurPage = 1, para_PageSize = 10, para_EndDate = DateTime.Today.ToString("yyyy-MM-dd") };
            Assert.Equal("已办", dal.GetHastnInfoBySendBack(back).Rows[0]["lastreason"]);
            Assert.Equal(1, back.para_PageCount);
            Assert.Equal(0, dal.GetHastnInfoBySender(new HastnInfo { SENDEROID = User1, para_CurPage = 1, para_PageSize = 10 }).Rows.Count);
            // A start date of tomorrow leaves out today's handled item.
            Assert.Equal(0, dal.GetOldHastnInfoByOther(new HastnInfo { ACCEPTEROID = User2, para_CurPage = 1, para_PageSize = 10,
                para_StartDate = DateTime.Today.AddDays(1).ToString("yyyy-MM-dd") }).Rows.Count);
            Assert.Single(dal.GetAllHastnInfo(new HastnInfo { ACTIVITYOID = 7320101, ACCEPTEROID = User2 }).Rows);
            // An unknown OID gives null.
            Assert.Null(dal.GetHastnInfoStruct(new HastnInfo { OID = 7329999 }));
        }

        /// <summary>
        /// The title joins date, end, flag and days, so each row differs. Day 03-02, end 18:00,
        /// flag 1, days 1 give "H7030218:0011".
        /// </summary>
        private static void Memo(long user, DateTime day, string end, int flag, int days, object lastRemind)
        {
            DbAccess.Execute("insert into frm_memo (useroid, title, eventdate, starttime, endtime, webremindflag, webreminddays, lastremindtime) " +
                "values (:p0, :p1, :p2, '00:00', :p3, :p4, :p5, :p6)", user, "H7" + day.ToString("MMdd") + end + flag + days, day, end, flag, days, lastRemind);
        }

        [Fact]
        public void MemoRemindersRunFromTheRemindDaysBeforeTheEventUntilItsEnd()
        {
            DateTime today = DateTime.Today;
            Memo(User1, today, "00:00", 1, 1, null);                   // ended at midnight
            Memo(User1, today.AddDays(1), "18:00", 1, 1, null);        // tomorrow, one day ahead
            Memo(User1, today.AddDays(3), "18:00", 1, 1, null);        // too early
            Memo(User1, today.AddDays(1), "18:00", 0, 0, null);        // no reminder
            Memo(User1, today.AddDays(1), "19:00", 10, 2, today);      // once a day, shown today already
            // Once a day, last shown yesterday, so due again.
            Memo(User1, today.AddDays(1), "20:00", 10, 2, today.AddDays(-1));

            DataTable dt = new PersonalMemoDal().GetRemindMemoListOnLogin(User1);
            // Only the due rows remain, ordered by end time.
            Assert.Equal(new[] { "18:00", "20:00" }, new[] { dt.Rows[0]["endtime"], dt.Rows[1]["endtime"] });
            Assert.Equal(2, dt.Rows.Count);
        }

        [Fact]
        public void MemoHistoryTakesThePagesSqlServerFilterAndRecordsTheCreationTime()
        {
            PersonalMemoDal dal = new PersonalMemoDal();
            Assert.Equal(1, dal.AddNewMemo(new PersonalMemoData { mUSEROID = User1, mTITLE = "H7会议", mEVENTDATE = new DateTime(2026, 3, 2),
                mSTARTTIME = "08:00", mENDTIME = "09:00" }));
            Memo(User1, new DateTime(2026, 3, 3), "18:00", 0, 0, null);
            int pages = 0, total = 0;

            // The filter is raw SQL Server text starting with " and". Style 20 reads 'yyyy-mm-dd'.
            // Only the 03-02 meeting matches.
            DataTable dt = dal.GetUserMemoListForPage(User1, 1, " and eventdate=convert(datetime, '2026-03-02', 20) and title like '%会议%'  ", 10, ref pages, ref total);
            Assert.Equal(1, total);
            // createdate is set on insert to the current day.
            Assert.Equal(DateTime.Today, Convert.ToDateTime(dt.Rows[0]["createdate"]).Date);
        }

        [Fact]
        public void PersonalInfoKeepsSexAsListedAndAnEmptyBirthdate()
        {
            PersonalInfoDAL dal = new PersonalInfoDAL();
            // The passed object is filled in and returned. An unknown user gives null.
            PersonalInfoData p = dal.GetPersonalInfo(User1, new PersonalInfoData());
            p.Sex = "女";
            p.Birthdate = null;
            p.Mobele = "13800000000";
            Assert.True(dal.UpdatePersonalInfo(p));

            p = dal.GetPersonalInfo(User1, new PersonalInfoData());
            // A null birthdate stays null, and an unset technical post reads "".
            Assert.Equal(new object[] { "女", null, "13800000000", "H7部", "" }, new object[] { p.Sex, p.Birthdate, p.Mobele, p.DepartMentName, p.TecPost });
            Assert.Null(dal.GetPersonalInfo(7329999, new PersonalInfoData()));
            // User2's only post has base 10100. The full list shows it, while GetUserActualPost
            // leaves it out.
            Assert.Single(dal.GetUserAllActualPost(User2).Rows);
            Assert.Empty(dal.GetUserActualPost(User2).Rows);
        }

        [Fact]
        public void OfficeLanguagesFollowThePagesColumnOrderAndNumericSort()
        {
            PersonalInfoDAL dal = new PersonalInfoDAL();
            DataTable schema = dal.GetOfficeLangGeSchemaTable();
            // The column order must be OID, USEROID, OFFICELANGUAGE, SORTID, with OID as the key.
            Assert.Equal(new object[] { "OID", "USEROID", "OFFICELANGUAGE", "SORTID" }, new[] { schema.Rows[0]["ColumnName"], schema.Rows[1]["ColumnName"],
                schema.Rows[2]["ColumnName"], schema.Rows[3]["ColumnName"] });
            Assert.True((bool)schema.Rows[0]["IsKey"]);

            // 0 means success. Sort 9 comes before 10 numerically, though "10" precedes "9" as
            // text.
            Assert.Equal(0, dal.AddOfficeLanguage(User1, "同意", 10));
            Assert.Equal(0, dal.AddOfficeLanguage(User1, "不同意", 9));
            DataTable dt = dal.GetOfficeLanguage(User1);
            Assert.Equal("不同意", dt.Rows[0][2]);
            // Row 0 ('不同意', 9) is updated to '已阅' with sort 11. Row 1 ('同意') is then deleted.
            Assert.Equal(0, dal.UpdateOfficeLanguage(Convert.ToInt64(dt.Rows[0][0]), "已阅", 11));
            Assert.Equal(0, dal.DelOfficeLanguage(Convert.ToInt64(dt.Rows[1][0])));
            dt = dal.GetOfficeLanguage(User1);
            Assert.Equal(new object[] { 1, "已阅" }, new[] { dt.Rows.Count, dt.Rows[0][2] });
        }

        [Fact]
        public void LoginHistoryIsFoundByUserOidThroughTheLoginId()
        {
            // Userid 'H7A' still matches User1's 'h7a'. The 'h7a' row, five days old, is dropped
            // by the date range.
            DbAccess.Execute("insert into con_loginfo (oid, userid, logintime, success) values (7320301, 'H7A', :p0, '成功'), (7320302, 'h7a', :p1, '成功')",
                DateTime.Today.AddHours(9), DateTime.Today.AddDays(-5));
            int pages = 0, total = 0;
            string filter = string.Format(" useroid={0} and logintime>=convert(datetime,'{1}', 20) and logintime<convert(datetime,'{2}', 20) ",
                User1, DateTime.Today.ToString("yyyy-MM-dd HH:mm:ss"), DateTime.Today.AddDays(1).ToString("yyyy-MM-dd HH:mm:ss"));

            DataTable dt = new PersonalInfoDAL().GetUserLoginHistoryForPage(1, filter, 10, ref pages, ref total);
            Assert.Equal(1, total);
            Assert.Equal(7320301L, dt.Rows[0]["oid"]);
        }

        [Fact]
        public void MessagesAreFilteredByReceiverTypeAndDateWithoutDialogues()
        {
            DbAccess.Execute("insert into ims_message (oid, senderoid, receiveroid, sendtime, context, typeid, imsource) values " +
                "(7320401, :p0, :p1, :p2, '办公消息', 0, null), (7320402, :p0, :p1, :p2, '督办消息', 2, '2'), (7320403, :p0, :p1, :p2, '对话', 0, '81'), " +
                "(7320404, :p0, :p1, :p3, '旧消息', 0, null)", User1, User2, DateTime.Now, DateTime.Today.AddDays(-10));
            DbAccess.Execute("insert into sms_message (oid, senderoid, receiveroid, sendtime, context, typeid) values " +
                "(7320501, :p0, :p1, :p2, '短信', 2)", User1, User2, DateTime.Now);
            MessageDal dal = new MessageDal();
            int pages = 0, total = 0;

            // Type 1000 returns 7320401 and 7320402. The dialogue row (imsource '81') and the
            // ten-day-old row are left out.
            DataTable dt = dal.GetPageMsgByFilter(User2, "", "", 1000, 3, 1, 10, ref pages, ref total);
            Assert.Equal(2, total);
            dt = dal.GetPageMsgByFilter(User2, "", "", 2, 3, 1, 10, ref pages, ref total);
            Assert.Equal(new object[] { 1, "督办", "H7甲" }, new[] { total, dt.Rows[0]["typename"], dt.Rows[0]["name"] });
            // The type "0" history from 30 days back holds 7320401 and 7320404. Select keeps only
            // test rows.
            Assert.Equal(2, dal.GetHistoryImmediateMessage("0", DateTime.Today.AddDays(-30).ToString(), "").Select("oid >= 7320401 and oid <= 7320404").Length);

            // The sms row is found with 1 in the fifth argument and not with 2.
            Assert.Single(dal.GetPageMobileMsgByFilter(User2, "", "", 1000, 1, 1, 10, ref pages, ref total).Rows);
            Assert.Empty(dal.GetPageMobileMsgByFilter(User2, "", "", 1000, 2, 1, 10, ref pages, ref total).Rows);
        }

        [Fact]
        public void SpecialRightKeepsOneCurrentSettingPerUser()
        {
            ReviewSpecRightDal dal = new ReviewSpecRightDal();
            // A post with base 10101 counts as a review post. User2's base 10100 does not.
            Assert.True(dal.GetIsReviewPost(User1));
            Assert.False(dal.GetIsReviewPost(User2));

            Assert.True(dal.UpdateReviewSpecRightData(new ReviewSpecRightData { Useroid = User1, Depoid = Dep, Postoid = Post1, Reason = "申请" }));
            // An application alone grants nothing current. Ispassed 1 grants it, and IsCancel 1
            // withdraws it.
            Assert.Empty(dal.GetCurrentSpecialRight(User1).Rows);
            Assert.True(dal.UpdateReviewSpecRightData(new ReviewSpecRightData { Useroid = User1, Depoid = Dep, Postoid = Post1, Reason = "核定", Ispassed = 1 }));
            Assert.Single(dal.GetCurrentSpecialRight(User1).Rows);
            Assert.True(dal.UpdateReviewSpecRightData(new ReviewSpecRightData { Useroid = User1, Depoid = Dep, Postoid = Post1, Reason = "撤销", IsCancel = 1 }));
            Assert.Empty(dal.GetIsAlreadySpecialRight(User1).Rows);
            Assert.True(dal.UpdateReviewSpecRightData(new ReviewSpecRightData { Useroid = User1, Depoid = Dep, Postoid = Post1, Reason = "再申请" }));

            int pages = 0, total = 0;
            // The four updates leave two history rows. A page size of 1 gives two pages.
            DataTable dt = dal.GetSpecialRightHistory(Dep, 1, 1, ref pages, ref total);
            Assert.Equal(new object[] { 2, 2, "H7甲" }, new[] { total, pages, dt.Rows[0]["username"] });
            Assert.Equal("再申请", dal.GetIsAlreadySpecialRight(User1).Rows[0]["reason"]);
        }
    }
}
