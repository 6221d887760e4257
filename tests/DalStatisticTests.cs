using System;
using System.Data;
using System.Linq;
using norviNia.Web.DataEntity.PrintCenter;
using norviNia.Web.OracleDAL;
using norviNia.Web.OracleDAL.PrintCenter;
using norviNia.Web.OracleDAL.WorkStatistic;
using norviNia.Web.OracleDAL.WorkWatch;
using Xunit;
using StatPara = norviNia.Web.DataEntity.WorkStatistic.ParameterInfo;
using WatchPara = norviNia.Web.DataEntity.WorkWatch.ParameterInfo;

namespace norviNia.Tests
{
    /// <summary>
    /// Work statistics, work monitoring and the print centre DALs against the database of db/create.sh.
    /// Data: department 933000 with sub-department 933001; user 933200 (post in 933000), user 933201 (post in 933001);
    /// P1 933300 running, from superior, past its limit, waiting with user 933200, supervised;
    /// P2 933301 finished, within department, done by user 933200, two forms and a print task;
    /// P3 933302 running, to superior, in work with user 933201; P4 933303 running, in work with user 933200 since last year.
    /// </summary>
    public class DalStatisticTests : IDisposable
    {
        /// <summary>
        /// Captured once, so every seeded time and every query period is measured from the same
        /// instant.
        /// </summary>
        private static readonly DateTime Now = DateTime.Now;

        /// <summary>
        /// Rows that point at others go before the rows they point at. Log rows are matched by form
        /// and request rows by process, because their own oids are generated rather than seeded.
        /// </summary>
        private static readonly string[] Clear = {
            "delete from con_printlog where formoid between 933000 and 933999",
            "delete from con_printrequest where processoid between 933000 and 933999",
            "delete from con_printcontrol where oid between 933000 and 933999",
            "delete from eng_activityform where oid between 933000 and 933999",
            "delete from frm_hastninfo where oid between 933000 and 933999",
            "delete from eng_assignment where oid between 933000 and 933999",
            "delete from eng_activity where oid between 933000 and 933999",
            "delete from eng_process where oid between 933000 and 933999",
            "delete from eng_userpost where useroid between 933000 and 933999",
            "delete from eng_user where oid between 933000 and 933999",
            "delete from eng_actualpost where oid between 933000 and 933999",
            "delete from eng_department where oid between 933000 and 933999" };

        public void Dispose()
        {
            // Runs both after each test and, through the constructor, before it.
            foreach (string sql in Clear) DbAccess.Execute(sql);
        }

        public DalStatisticTests()
        {
            // Clears rows left by an aborted run, which would otherwise collide with the fixed
            // oids inserted below.
            Dispose();

            DbAccess.Execute("insert into eng_department (oid, parentoid, shortname, isgroup, isdeleted, orderid) values (933000, 5000, '统计部', 0, 0, 1), (933001, 933000, '统计科', 0, 0, 1)");
            DbAccess.Execute("insert into eng_actualpost (oid, name, departmentoid, isdeleted) values (933100, '部长', 933000, 0), (933101, '科员', 933001, 0)");
            DbAccess.Execute("insert into eng_user (oid, id, name, delflag, orderid) values (933200, 'tj1', '张统计', 0, 1), (933201, 'tj2', '李统计', 0, 2)");
            DbAccess.Execute("insert into eng_userpost (useroid, postoid) values (933200, 933100), (933201, 933101)");
            // p0 is two days ago, so every start lies inside Period(). P1's limit of yesterday
            // makes it overdue. P4 starts 400 days back.
            DbAccess.Execute("insert into eng_process (oid, subject, state, bizcharacter, importance, initiatoroid, starttime, endtime, limitdate) values " +
                "(933300, '交办一', 2, 1, 0, 933200, :p0, null, :p1), (933301, '自助二', 10, 21, 0, 933200, :p0, :p0, null), " +
                "(933302, '上报三', 2, 7, 0, 933201, :p0, null, null), (933303, '交办四', 2, 1, 0, 933200, :p2, null, null)",
                Now.AddDays(-2), Now.AddDays(-1), Now.AddDays(-400));
            // P1's activity limit of three hours ago makes its waiting work a delayed wait.
            DbAccess.Execute("insert into eng_activity (oid, processoid, activityname, limitdate) values " +
                "(933400, 933300, '拟办', :p0), (933401, 933301, '拟办', null), (933402, 933302, '拟办', null), (933403, 933303, '拟办', null)", Now.AddHours(-3));
            // P4's assignment entered 400 days ago, so it falls before a period that starts 30
            // days back. The other assignments entered five hours ago.
            DbAccess.Execute("insert into eng_assignment (oid, activityoid, performeroid, postoid, state, entertime) values " +
                "(933500, 933400, 933200, 933100, 1, :p0), (933501, 933401, 933200, 933100, 10, :p0), " +
                "(933502, 933402, 933201, 933101, 2, :p0), (933503, 933403, 933200, 933100, 2, :p1)", Now.AddHours(-5), Now.AddDays(-400));
            // Sender 10000 is the seeded admin user, whose name the hastened-info query returns as
            // 系统管理员.
            DbAccess.Execute("insert into frm_hastninfo (oid, assignmentoid, senderoid, accepteroid, senddate, title, state) values (933800, 933500, 10000, 933200, :p0, '请加快', 0)", Now.AddHours(-1));
            DbAccess.Execute("insert into eng_activityform (oid, processoid, formtitle, printedflag) values (933600, 933301, '表单一', 1), (933601, 933301, '表单二', 1)");
            // One print task for P2 and one for P3. The reprint test relies on 933701 belonging to
            // another process.
            DbAccess.Execute("insert into con_printcontrol (oid, processoid, subject, creatertime) values (933700, 933301, '自助二', :p0), (933701, 933302, '上报三', :p0)", Now);
        }

        /// <summary>
        /// Runs from 30 days back to tomorrow, first page of ten. Tests change fields on the
        /// returned object.
        /// </summary>
        private static StatPara Period()
        {
            StatPara para = new StatPara();
            para.StartDate = Now.AddDays(-30);
            para.EndDate = Now.AddDays(1);
            para.PageSize = 10;
            para.CurPageIndex = 1;
            return para;
        }

        [Fact]
        public void StatisticCountsHandledBusinessesOfThePeriodByCharacterDelayAndSubDepartments()
        {
            StatPara para = Period();
            para.UserOid = 933200;
            // Total 2 counts P1 and P2, the two assignments of user 933200 inside the period.
            DataRow sum = new NewStatisticDal().GetPersonalWorkSum(para).Rows[0];
            Assert.Equal(2L, sum["Total"]);                  // P4's work lies before the period
            Assert.Equal(1L, sum["FromSuperior"]);
            // The delay comes from P1's process limit of yesterday.
            Assert.Equal(1L, sum["FromSuperiorDelay"]);
            Assert.Equal(1L, sum["WithinDept"]);
            Assert.Equal(0L, sum["WithinDeptDelay"]);
            // Counts the one frm_hastninfo row, which is on P1's assignment.
            Assert.Equal(1L, sum["ByHanstenSum"]);

            para.DepOid = 933000;
            DataTable deps = new NewStatisticDal().GetDepBizCharacter(para);
            Assert.Equal(3L, deps.Select("Deptoid = 933000")[0]["Total"]);   // the sub-department's P3 counts for the parent
            // P3 is user 933201's to-superior business in the sub-department.
            Assert.Equal(1L, deps.Select("Deptoid = 933001")[0]["ToSuperior"]);

            // Narrows leader info to the listed employee, so only 933201 comes back.
            para.SelectEmployeeOIDs = new long[] { 933201 };
            DataTable leaders = new NewStatisticDal().GetMutilDepLeaderInfo(para);
            Assert.Equal("李统计", ((DataRow)Assert.Single(leaders.Rows))["UserName"]);
        }

        [Fact]
        public void StatisticDetailPagesAndKeepsOnlyDelayedBusinessesForFifty()
        {
            NewStatisticDal dal = new NewStatisticDal();
            StatPara para = Period();
            para.UserOid = 933200;
            // Page 2 of size 1 over two records gives one row, a total of 2 and 2 pages. The
            // totals are written back into para.
            para.PageSize = 1;
            para.CurPageIndex = 2;
            DataTable page = dal.GetPersonalWorkDetial(para);
            Assert.Single(page.Rows);
            Assert.Equal(2, para.TotalRecordNum);
            Assert.Equal(2, para.TotalPageNum);

            // Value 50 keeps only delayed businesses, which leaves P1 alone.
            para.BizEmunValue = 50;
            para.CurPageIndex = 1;
            DataRow row = (DataRow)Assert.Single(dal.GetPersonalWorkDetial(para).Rows);
            Assert.Equal(933300L, row["PROCESSOID"]);
            Assert.Equal(1, row["IsProcessDelayed"]);
            Assert.Equal("运行中", row["ProcessStateName"]);

            // Hastening is looked up by department, and P1's hastening is found under 933000.
            para.DepOid = 933000;
            DataRow hastn = (DataRow)Assert.Single(dal.GetDeptHastnedInfo(para).Rows);
            Assert.Equal("系统管理员", hastn["SendUserName"]);
            Assert.Equal(933300L, hastn["PROCESSOID"]);
        }

        [Fact]
        public void WatchListsPendingWorkByKindAndCountsSubDepartments()
        {
            NewWatchDal dal = new NewWatchDal();
            // Returns the process oids of user 933200's work of kind k, first page of ten.
            Func<int, long[]> kind = k =>
            {
                WatchPara para = new WatchPara();
                para.UserOid = 933200;
                para.WorkKind = k;
                para.PageSize = 10;
                para.CurPageIndex = 1;
                return dal.GetWorkDetialByUserOid(para).Rows.Cast<DataRow>().Select(r => Convert.ToInt64(r["PROCESSOID"])).ToArray();
            };
            Assert.Equal(new[] { 933300L }, kind(1));
            // P4 is listed although its work began 400 days ago, so this kind is not limited to a
            // period.
            Assert.Equal(new[] { 933303L }, kind(2));
            Assert.Equal(new[] { 933300L }, kind(4));
            Assert.Empty(kind(5));

            WatchPara dep = new WatchPara();
            dep.DepOid = 933000;
            // One row per sub-department. Here only 933001, whose P3 is in work.
            DataRow sub = (DataRow)Assert.Single(dal.GetDepWorkKind(dep).Rows);
            Assert.Equal(933001L, sub["departmentoid"]);
            Assert.Equal(1L, sub["DoingSum"]);
            // The totals span the department and its sub-department: wait P1, doing P3 and P4,
            // done P2, delayed wait P1.
            Assert.Equal(1, dep.TotalWaitWork);
            Assert.Equal(2, dep.TotalDoingWork);
            Assert.Equal(1, dep.TotalDoneWork);
            Assert.Equal(1, dep.TotalWaitDelay);
        }

        [Fact]
        public void ReprintRequestCoversItsFormsCountsOnItsOwnTaskAndLeavesThePendingList()
        {
            PrintControlDal control = new PrintControlDal();
            WorkFormDal forms = new WorkFormDal();
            string requestOid = "";
            // Covers only form 933601. requestOid receives the new request's oid as a string.
            Assert.True(control.RePrintCustomRequest(933301, new long[] { 933601 }, 933301, 933200, "丢失", ref requestOid));
            long request = long.Parse(requestOid);
            Assert.Equal(933601L, ((DataRow)Assert.Single(forms.GetReFormInfoByProcessOID(request).Rows))["oid"]);

            PrintControlInfo query = new PrintControlInfo();
            query.ProcessOID = 933301;
            // The request stays in the pending list while its forms are not yet reprinted.
            Assert.Single(control.GetQueryPrintInfo(query).Rows);

            // 933701 is P3's print task, so counting this request on it fails. On P2's own task
            // 933700 it succeeds and changedcount becomes 1.
            Assert.False(control.UpdateRePrintCount(request, 933701));
            Assert.True(control.UpdateRePrintCount(request, 933700));
            Assert.Equal(1L, DbAccess.ScalarInt64("select changedcount from con_printcontrol where oid = 933700"));

            // Marking the request's forms reprinted takes it off the pending list.
            Assert.True(forms.UpdateRePrintFormStateByRecordOID(request));
            Assert.Empty(control.GetQueryPrintInfo(query).Rows);

            // With no form list the request covers both of P2's forms. Its oid is taken as the
            // largest, which relies on new oids growing.
            Assert.True(control.RePrintRequest(933301, 933301, 933200, "全部"));
            long all = DbAccess.ScalarInt64("select max(oid) from con_printrequest where processoid = 933301");
            Assert.Equal(2, forms.GetReFormInfoByProcessOID(all).Rows.Count);
        }

        [Fact]
        public void PrintLogCountsPrintsPerFormAndTheEndDateTakesItsWholeDay()
        {
            PrintLogDal log = new PrintLogDal();
            PrintLogInfo info = new PrintLogInfo();
            info.FormOID = 933600;
            info.OperatorOID = 933200;
            info.PrintTime = Now;
            Assert.True(log.InsertPrintLogInfo(info));
            DataTable detail = log.GetPrintDetailLogInfo(933301);
            // Forms without a print still get a row, with printnum 0.
            Assert.Equal(1L, detail.Select("oid = 933600")[0]["printnum"]);
            Assert.Equal(0L, detail.Select("oid = 933601")[0]["printnum"]);

            PrintControlInfo query = new PrintControlInfo();
            query.ProcessOID = 933301;
            query.para_FormName = "表单一";
            // Start and end are the same day. The log written at Now, after midnight, is only
            // found if the end date covers the whole day.
            query.para_StartDate = Now.ToString("yyyy-MM-dd");
            query.para_EndDate = Now.ToString("yyyy-MM-dd");
            query.para_PageSize = 10;
            query.para_Curpage = 1;
            Assert.Single(log.GetQueryPrintLogInfo(query).Rows);
            // Written back by the query.
            Assert.Equal(1, query.para_PageTotalCount);
        }
    }
}
