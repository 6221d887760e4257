using System;
using System.Data;
using norviNia.Web.DataEntity.BulletinNotice;
using norviNia.Web.DataEntity.ConsignReg;
using norviNia.Web.OracleDAL;
using norviNia.Web.OracleDAL.Archives;
using norviNia.Web.OracleDAL.BulletinNotice;
using norviNia.Web.OracleDAL.ConsignReg;
using norviNia.Web.OracleDAL.CurWork;
using Xunit;

namespace norviNia.Tests
{
    /// <summary>
    /// The archive, bulletin notice, delegation and work DALs against the database of db/create.sh. Two departments
    /// (7310002 under 7310001 under the root), a user and a post in each.
    /// </summary>
    public class DalArchivesTests : IDisposable
    {
        /// <summary>
        /// Every test OID lies in 7310000 to 7319999, the range Dispose clears.
        /// </summary>
        private const long Dep1 = 7310001, Dep2 = 7310002, User1 = 7310011, User2 = 7310012, Post1 = 7310021, Post2 = 7310022;

        /// <summary>
        /// Entity tables are cleared by OID range. The link and log tables are cleared by the range
        /// of their user or notice column.
        /// </summary>
        public void Dispose()
        {
            foreach (string t in new[] { "eng_department", "eng_user", "eng_actualpost", "eng_process", "eng_activity", "eng_assignment",
                "frm_archives", "frm_archivescontent", "frm_elecnotice", "frm_consignreg" })
            {
                DbAccess.Execute("delete from " + t + " where oid between 7310000 and 7319999");
            }
            DbAccess.Execute("delete from eng_userpost where useroid between 7310000 and 7319999");
            DbAccess.Execute("delete from frm_elecinfolog where noticeoid between 7310000 and 7319999");
        }

        /// <summary>
        /// Cleans first so rows left by an aborted run cannot collide with these inserts. Dep2 sits
        /// under Dep1, which sits under 5000.
        /// </summary>
        public DalArchivesTests()
        {
            Dispose();
            DbAccess.Execute("insert into eng_department (oid, parentoid, shortname) values (:p0, 5000, 'H6甲'), (:p1, :p0, 'H6乙')", Dep1, Dep2);
            DbAccess.Execute("insert into eng_user (oid, id, name, departmentoid) values (:p0, 'h6a', 'H6甲用户', :p1), (:p2, 'h6b', 'H6乙用户', :p3)", User1, Dep1, User2, Dep2);
            DbAccess.Execute("insert into eng_actualpost (oid, name, departmentoid) values (:p0, 'H6甲岗', :p1), (:p2, 'H6乙岗', :p3)", Post1, Dep1, Post2, Dep2);
            DbAccess.Execute("insert into eng_userpost (useroid, postoid) values (:p0, :p1), (:p2, :p3)", User1, Post1, User2, Post2);
        }

        /// <summary>
        /// The activity reuses the process OID. Assignment i gets oid + 100 * (i + 1), so process
        /// 7310105 with one post has assignment 7310205. Keep oid + 100 * n inside the cleared
        /// range.
        /// </summary>
        private static void Process(long oid, string subject, long initiator, params long[] assignPosts)
        {
            DbAccess.Execute("insert into eng_process (oid, subject, initiatoroid, importance) values (:p0, :p1, :p2, 1)", oid, subject, initiator);
            DbAccess.Execute("insert into eng_activity (oid, processoid) values (:p0, :p0)", oid);
            for (int i = 0; i < assignPosts.Length; i++)
            {
                DbAccess.Execute("insert into eng_assignment (oid, activityoid, postoid) values (:p0, :p1, :p2)", oid + 100 * (i + 1), oid, assignPosts[i]);
            }
        }

        [Fact]
        public void DepartmentArchivesArePagedNewestFirstAndFilteredByAttachmentAndDate()
        {
            Process(7310101, "H6归档一", User1);
            Process(7310102, "H6归档二", User1);
            // :p2 is User1 for all three. Two archives are catalogued in Dep1 and 7310203 in Dep2.
            DbAccess.Execute("insert into frm_archives (oid, processoid, catalogoid, createuseroid, archivestime) values " +
                "(7310201, 7310101, :p0, :p2, '2026-01-05'), (7310202, 7310102, :p0, :p2, '2026-02-05'), (7310203, 7310102, :p1, :p2, '2026-02-06')", Dep1, Dep2, User1);
            DbAccess.Execute("insert into frm_archivescontent (oid, archivesoid, isattach, title, attachext) values (7310301, 7310201, 1, 'H6合同', '.doc')");
            ArchivesDal dal = new ArchivesDal();
            int pages = 0, total = 0;

            // With a page size of 1, total 2 and pages 2. Only Dep1's own archives count, not
            // 7310203 of the sub-department. The newest, from 02-05, comes first.
            DataTable dt = dal.GetArcInfoByDepOid(Dep1, "", "", "", "", "", 1, 1, ref pages, ref total, User1, "", -1);
            Assert.Equal(2, total);
            Assert.Equal(2, pages);
            Assert.Equal(7310202L, Convert.ToInt64(dt.Rows[0]["oid"]));
            Assert.Equal("H6甲用户", dt.Rows[0]["createusername"]);

            // The fifth filter matches the attachment title '合同', so only 7310201 is returned.
            dt = dal.GetArcInfoByDepOid(Dep1, "", "", "", "合同", "", 1, 10, ref pages, ref total, User1, "", -1);
            Assert.Equal(7310201L, Convert.ToInt64(((DataRow)Assert.Single(dt.Rows))["oid"]));
            // A February range with an end of 23:59:59, plus the creator department name, keeps
            // only 7310202.
            dt = dal.GetArcInfoByDepOid(Dep1, "", "2026-02-01", "2026-02-28 23:59:59", "", "H6甲", 1, 10, ref pages, ref total, User1, "", -1);
            Assert.Equal(7310202L, Convert.ToInt64(((DataRow)Assert.Single(dt.Rows))["oid"]));
            Assert.Equal(".doc", dal.GetArcAttachContent(7310301).Rows[0]["attachext"]);
        }

        [Fact]
        public void IssuedNoticeReachesTheChosenDepartmentsAndTracksReading()
        {
            BulletinNoticeDal dal = new BulletinNoticeDal();
            // State 1 with no issuing yet, so both notices appear in the not-issued list below.
            DbAccess.Execute("insert into frm_elecnotice (oid, processoid, title, creatoroid, createdate, processstartdate, state) values " +
                "(7310401, 7310103, 'H6通知一', :p0, localtimestamp, localtimestamp, 1), (7310402, 7310104, 'H6通知二', :p0, localtimestamp, localtimestamp, 1)", User1);
            int pages = 0, total = 0;
            Assert.Equal(2, dal.GetNoIssueNotice(User1, 1, "H6通知", "", "", 1, 10, ref pages, ref total).Rows.Count);

            // with sub-departments (0) both users receive it, without (1) only the department's own user
            Assert.True(dal.IssueNotice(new BulletinNoticeData { OID = 7310401, Readdep = Dep1.ToString(), IsSnddepartment = 0 }));
            Assert.True(dal.IssueNotice(new BulletinNoticeData { OID = 7310402, Readdep = Dep1.ToString(), IsSnddepartment = 1 }));
            // Dep1 plus sub-department Dep2 gives two receivers.
            Assert.Equal(2, dal.GetReceiveNoticUser(7310401).Rows.Count);
            Assert.Equal(User1, Convert.ToInt64(((DataRow)Assert.Single(dal.GetReceiveNoticUser(7310402).Rows))["useroid"]));
            // Once issued, neither notice is listed as not issued.
            Assert.Equal(0, dal.GetNoIssueNotice(User1, 1, "H6通知", "", "", 1, 10, ref pages, ref total).Rows.Count);

            // Only 7310401 reached User2, so User2 has exactly one unread notice.
            Assert.Single(dal.GetAllNotice(User2, "1", "H6通知", "", "", 1, 10, ref pages, ref total).Rows);
            Assert.True(dal.SetNoticeToRead(7310401, User2));
            Assert.Empty(dal.GetAllNotice(User2, "1", "H6通知", "", "", 1, 10, ref pages, ref total).Rows);
            Assert.Single(dal.GetAlreadyReadNotice(new BulletinNoticeData { UserOID = User2 }, "H6通知", "", "").Rows);
        }

        [Fact]
        public void DelegationIsConfirmedThenLoggedOutIntoTheHistory()
        {
            ConsignRegDal dal = new ConsignRegDal();
            // The DAL assigns the OID in InserNewRecord, possibly outside the cleared range, so
            // any record of User1 is removed first.
            DbAccess.Execute("delete from frm_consignreg where useroid = :p0", User1);
            ConsignRegInfo c = new ConsignRegInfo { Useroid = User1, Userpostoid = Post1, Replaceuseroid = User2, Replaceuserpostoid = Post2, Reason = "出差" };
            Assert.True(dal.InserNewRecord(c));
            Assert.Single(dal.GetWaitAffirm(new ConsignRegInfo { Replaceuseroid = User2 }).Rows);

            // State 1 confirms the delegation, with User2 as assessor.
            Assert.True(dal.ConfirmRecord(new ConsignRegInfo { Oid = c.Oid, State = 1, Assessor = User2 }));
            Assert.Equal("H6乙用户", dal.GetReplaceUserInfo(c)[1]);
            Assert.Equal("H6甲岗", dal.GetRefuseInfo(new ConsignRegInfo { Useroid = User1, State = 1 }).Rows[0]["cnuserpostname"]);

            // State 2 ends the delegation. Afterwards no replacement is returned, and the history
            // holds one row with logoutdate set.
            Assert.True(dal.LogOutRecord(new ConsignRegInfo { Oid = c.Oid, State = 2 }));
            Assert.Null(dal.GetReplaceUserInfo(c));
            int pages = 0, total = 0;
            DataTable old = dal.GetOldConsignInfoByUserOID(User1, 1, 10, ref pages, ref total);
            Assert.Equal(1, total);
            Assert.NotEqual(DBNull.Value, old.Rows[0]["logoutdate"]);
            Assert.Equal(2, dal.GetConsignStructInfo(c).State);
        }

        [Fact]
        public void WorkCharacterFollowsWhereTheHandlersPostsAre()
        {
            CurWorkDal dal = new CurWorkDal();
            Process(7310105, "H6上报", User2, Post1);
            Process(7310106, "H6交办", User1, Post2);
            Process(7310107, "H6自办", User1, Post1);
            // Recomputes the value and then reads it back from the process row.
            Func<long, int> character = p =>
            {
                Assert.True(dal.UpdateBizCharacter(p));
                return (int)DbAccess.ScalarInt64("select bizcharacter from eng_process where oid = :p0", p);
            };
            // An initiator in Dep2 with a handler post in parent Dep1 gives 7. The reverse gives
            // 1, and a handler in the initiator's own post gives 21.
            Assert.Equal(7, character(7310105));
            Assert.Equal(1, character(7310106));
            Assert.Equal(21, character(7310107));

            // A process with a frm_elecnotice row is typed '通知'. One without it falls back to
            // '自由流程'.
            DbAccess.Execute("insert into frm_elecnotice (oid, processoid) values (7310403, 7310107)");
            Assert.Equal("通知", dal.GetWorkType(7310107));
            Assert.Equal("自由流程", dal.GetWorkType(7310105));
        }
    }
}
