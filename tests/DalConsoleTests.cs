using System;
using System.Data;
using norviNia.Scheduler;
using norviNia.Web.Business.Console;
using norviNia.Web.OracleDAL;
using norviNia.Web.OracleDAL.Console;
using Xunit;

namespace norviNia.Tests
{
    /// <summary>
    /// The console DALs' history, post, business-system and welcome-page rules, and the scheduled
    /// task counts, against the database of db/create.sh. Test rows use OIDs 934xxx.
    /// </summary>
    public class DalConsoleTests : IDisposable
    {
        /// <summary>
        /// Runs each statement in order, without parameters.
        /// </summary>
        private static void Sql(params string[] sqls)
        {
            foreach (string sql in sqls)
            {
                DbAccess.Execute(sql);
            }
        }

        /// <summary>
        /// Fails unless exactly one row came back.
        /// </summary>
        private static DataRow One(DataTable dt)
        {
            Assert.Equal(1, dt.Rows.Count);
            return dt.Rows[0];
        }

        /// <summary>
        /// Clears the 934000 to 934999 range, including the history tables that the changes in the
        /// tests may fill.
        /// </summary>
        public void Dispose()
        {
            Sql("delete from eng_department where oid between 934000 and 934999",
                "delete from eng_departmenthis where oid between 934000 and 934999",
                "delete from eng_actualpost where oid between 934000 and 934999",
                "delete from eng_actualposthis where oid between 934000 and 934999",
                "delete from eng_userpost where postoid between 934000 and 934999",
                "delete from eng_userposthis where postoid between 934000 and 934999",
                "delete from eng_user where oid between 934000 and 934999",
                "delete from con_retransmitpost where depoid between 934000 and 934999",
                "delete from con_bizsystemuser where bizsystemoid = 934001",
                "delete from con_bizsystem where oid = 934001",
                "delete from frm_hastninfo where oid between 934000 and 934999",
                "delete from eng_assignment where oid between 934000 and 934999",
                "delete from eng_activity where oid between 934000 and 934999",
                "delete from eng_process where oid between 934000 and 934999",
                "delete from con_scheduledtaskuser where taskoid between 934000 and 934999",
                "delete from con_scheduledtask where oid between 934000 and 934999",
                "delete from eng_business where oid between 934000 and 934999",
                "delete from eng_underlyingpost where oid between 934000 and 934999");
        }

        /// <summary>
        /// D1 and D3 sit under root 5000, and D2 under D1. P2 reports to P1 and P4 to P2. U2 is
        /// locked. The base posts have levels 1 and 5.
        /// </summary>
        public DalConsoleTests()
        {
            Dispose();
            Sql("insert into eng_underlyingpost(oid, name, levelno) values (934001, 'low', 1), (934002, 'high', 5)",
                "insert into eng_department(oid, parentoid, shortname, isgroup, levelno) values (934001, 5000, 'D1', 0, 1)",
                "insert into eng_department(oid, parentoid, shortname, isgroup, levelno) values (934002, 934001, 'D2', 0, 2)",
                "insert into eng_department(oid, parentoid, shortname, isgroup, levelno) values (934003, 5000, 'D3', 0, 1)",
                "insert into eng_user(oid, id, name, delflag, islocked, orderid) values (934001, 'h9u1', 'U1', 0, 0, 1)",
                "insert into eng_user(oid, id, name, delflag, islocked, orderid) values (934002, 'h9u2', 'U2', 0, 1, 2)",
                "insert into eng_actualpost(oid, departmentoid, name, superioroid) values (934001, 934001, 'P1', null)",
                "insert into eng_actualpost(oid, departmentoid, name, superioroid, underlyingpostoid) values (934002, 934002, 'P2', 934001, 934001)",
                "insert into eng_actualpost(oid, departmentoid, name, superioroid) values (934003, 934003, 'P3', null)",
                "insert into eng_actualpost(oid, departmentoid, name, superioroid, underlyingpostoid) values (934004, 934002, 'P4', 934002, 934002)",
                "insert into eng_userpost(useroid, postoid, userpriority) values (934001, 934001, 1)",
                "insert into eng_userpost(useroid, postoid, userpriority) values (934002, 934002, 1)");
        }

        [Fact]
        public void HistoryKeepsFormerDepartmentsPostsAndPostUsersForTheirPeriod()
        {
            // Creation times are back-dated before the rename and unlink, so the old name and link
            // are in force throughout 2021.
            Sql("update eng_department set createtime = '2020-01-01' where oid = 934002",
                "update eng_userpost set createtime = '2020-01-01' where postoid = 934002",
                "update eng_department set shortname = 'D2new' where oid = 934002",
                "delete from eng_userpost where postoid = 934002");
            DepDal dep = new DepDal();

            // The first argument is a raw SQL condition.
            DataTable past = dep.GetHistroyDep("parentoid = 934001", "2021-01-01", "2021-12-31");
            Assert.Equal("D2", One(past)["shortname"]);
            // Empty dates ask for current rows, so the new name is returned.
            Assert.Equal("D2new", One(dep.GetHistroyDep("oid = 934002", "", ""))["shortname"]);
            // 2019 precedes the creation time, so no rows.
            Assert.Empty(dep.GetHistroyDep("oid = 934002", "2019-01-01", "2019-12-31").Rows);
            // A department with a null createtime still counts among the current children, giving
            // 2.
            Sql("insert into eng_department(oid, parentoid, shortname, isgroup, levelno, createtime) values (934004, 934001, 'D4', 0, 2, null)");
            Assert.Equal(2, dep.GetHistroyDep("parentoid = 934001", "", "").Rows.Count);

            Assert.Equal(934002L, Convert.ToInt64(One(new PostDal().GetHistroyUserByPost(934002, "2021-01-01", "2021-12-31"))["oid"]));
            string tomorrow = DateTime.Today.AddDays(1).ToString("yyyy-MM-dd");
            // By tomorrow the deleted user link no longer holds.
            Assert.Empty(new PostDal().GetHistroyUserByPost(934002, tomorrow, tomorrow).Rows);
        }

        [Fact]
        public void HistoryPostsOfADepartmentAreCappedAtTheLevelGiven()
        {
            // D2 has P2 (base level 1) and P4 (base level 5). A cap of 3 keeps P2 only.
            DataRow row = One(new DepDal().GetHistroyPostByDepOid(934002, "", "", 3));
            Assert.Equal("P2", row["name"]);
            Assert.Equal("D2", row["parentname"]);
        }

        [Fact]
        public void DealPostsAreThoseInTheReferencePostsDepartmentInTheirOrder()
        {
            // The reference post 934002 is in D2. Of the list only P4 and P2 are in D2, and they
            // come back in input order.
            Assert.Equal(new long[] { 934004, 934002 }, new PostDal().GetDealPostList(new long[] { 934001, 934004, 934003, 934002 }, 934002));
            Assert.Empty(new PostDal().GetDealPostList(new long[] { 934001 }, 934003));
        }

        [Fact]
        public void BetweenDeptsAreTheDepartmentsOfThePostAndItsSuperiors()
        {
            // P4 and P2 are both in D2 and P1 is in D1. The repeated department appears once, so 2
            // rows.
            DataTable dt = new PostDal().GetBetweenDeptsByPostOID(934004);
            Assert.Equal(new[] { "934001", "934002" }, new[] { dt.Rows[0]["oid"].ToString(), dt.Rows[1]["oid"].ToString() });
            Assert.Equal(2, dt.Rows.Count);
        }

        [Fact]
        public void LeaderAndClerkRowsCarryTheColumnsTheSubmitPageReads()
        {
            // P4 becomes D2's forwarding post, held by U1.
            Sql("insert into con_retransmitpost(depoid, postoid) values (934002, 934004)",
                "insert into eng_userpost(useroid, postoid, userpriority) values (934001, 934004, 1)");
            DataRow clerk = One(new DepDal().GetretransmitPostUser(934002));
            Assert.Equal(934001L, Convert.ToInt64(clerk["useroid"]));
            Assert.Equal(934004L, Convert.ToInt64(clerk["postoid"]));
            Assert.Equal("U1", clerk["username"]);
            // D1 has no forwarding post, so no rows.
            Assert.Empty(new DepDal().GetretransmitPostUser(934001).Rows);

            DataRow leader = new DepDal().GetDeptLeader(934002).Rows[0];
            Assert.Equal(934002L, Convert.ToInt64(leader["useroid"]));
            Assert.Equal("U2", leader["username"]);
        }

        [Fact]
        public void BusinessSystemMappingGivesTheMappedIdAndReportsDisabledUsers()
        {
            Sql("insert into con_bizsystem(oid, name, url, orderid) values (934001, 'S', 'http://s/', 1)",
                "insert into con_bizsystemuser(bizsystemoid, useroid, mappinguserid) values (934001, 934001, 'm1'), (934001, 934002, 'm2')");
            UserDal dal = new UserDal();
            // Passed in as the login id, mapped comes back replaced by the mapping id, and url is
            // filled.
            string mapped = "h9u1", url = null;
            Assert.True(dal.GetOtherInfoByBizOID(934001, ref mapped, ref url));
            Assert.Equal("m1", mapped);
            Assert.Equal("http://s/", url);
            // The uppercase login id still finds the system.
            Assert.Equal(1, dal.GetBizSystemInfo("H9U1").Rows.Count);

            // m1 maps to U1, who is not locked, so the answer is empty. m2 maps to the locked U2,
            // so that user's login id is returned.
            Assert.Equal("", dal.MappingUserCheck("m1", 934001));
            Assert.Equal("h9u2", dal.MappingUserCheck("m2", 934001));
        }

        [Fact]
        public void WelcomePageCountsHoldTenValuesWithPendingWorkAndHastnAtTheirIndexes()
        {
            // U1 has two state-1 assignments, in processes of state 2 and 10, plus one of state 2.
            // Of the two hastn rows only one is in state 0.
            Sql("insert into eng_process(oid, state, initiatoroid) values (934001, 2, 934002), (934002, 10, 934002)",
                "insert into eng_activity(oid, processoid) values (934001, 934001), (934002, 934002)",
                "insert into eng_assignment(oid, activityoid, performeroid, postoid, state) values " +
                "(934001, 934001, 934001, 934001, 1), (934002, 934002, 934001, 934001, 1), (934003, 934001, 934001, 934001, 2)",
                "insert into frm_hastninfo(oid, senderoid, accepteroid, state) values (934001, 934002, 934001, 0), (934002, 934002, 934001, 2)");

            string[] counts = UserBll.GetUserCurWorkCounts(934001);
            Assert.Equal(10, counts.Length);
            // Index 0 and index 1 each read 1, one per state-1 assignment. Index 7 counts only the
            // state-0 hastn row.
            Assert.Equal("1", counts[0]);
            Assert.Equal("1", counts[1]);
            Assert.Equal("1", counts[7]);
        }

        [Fact]
        public void ScheduledTaskCountsSkipDeletedTasksAndCoverSubDepartments()
        {
            // Task 934001 (state 1) belongs through business B to D2. Task 934002 has state -1.
            // Task 934003 has no business.
            Sql("insert into eng_business(oid, departmentoid, name) values (934001, 934002, 'B')",
                "insert into con_scheduledtask(oid, bizoid, state) values (934001, 934001, 1), (934002, 934001, -1), (934003, null, 0)",
                "insert into con_scheduledtaskuser(taskoid, useroid) values (934003, 934001), (934002, 934001)");

            Assert.Equal(1, ScheduledTasks.GetSysScheduledTasksCount(934001, false));
            Assert.Equal(2, ScheduledTasks.GetSysScheduledTasksCount(934001, true));
            // Only 934003 counts, because 934002 has state -1 despite being linked to the user.
            Assert.Equal(1, ScheduledTasks.GetScheduledTasksCountByTaskUser(934001, false));
            // 934003 counts through the user and 934001 through department D2, giving 2.
            Assert.Equal(2, ScheduledTasks.GetScheduledTasksCountByTaskUserOrDept(934001, 934002, false));
        }
    }
}
