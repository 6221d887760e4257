using System;
using norviNia.Web.OracleDAL;
using Xunit;

namespace norviNia.Tests
{
    /// <summary>
    /// A process's history (CurWork/TraceEntryList) and its delay per department and person (common/procdelay)
    /// over HTTP against the running site. The workflow engine is not written: the process, its steps and work
    /// items are created here as the engine would leave them.
    /// </summary>
    public class PagesWorkSearchTests : IDisposable
    {
        /// <summary>
        /// All OIDs lie between 5570000 and 5579999, the range that Dispose deletes.
        /// </summary>
        private const long Dep = 5570001, User = 5570011, Boss = 5570012, Post = 5570021, Proc = 5570101;

        private readonly SiteClient site = new SiteClient();

        public PagesWorkSearchTests()
        {
            // Rows left by an interrupted run are cleared before the inserts, so the fixed OIDs
            // don't collide.
            Dispose();
            DbAccess.Execute("insert into eng_department (oid, parentoid, shortname, orderid) values (:p0, 5000, 'R7部门', 1)", Dep);
            DbAccess.Execute("insert into eng_user (oid, id, name, departmentoid) values (:p0, 'r7user', 'R7办理人', :p1)", User, Dep);
            DbAccess.Execute("insert into eng_user (oid, id, name, departmentoid) values (:p0, 'r7boss', 'R7委托人', :p1)", Boss, Dep);
            DbAccess.Execute("insert into eng_actualpost (oid, name, departmentoid) values (:p0, 'R7岗', :p1)", Post, Dep);
            // the process: step 1 finished a day late with a delay reason, step 2 done on time under a delegation
            DbAccess.Execute("insert into eng_business (oid, definitionoid) values (5570401, 5570501)");
            DbAccess.Execute("insert into eng_process (oid, subject, state, starttime, initiatoroid, definitionoid) values (:p0, 'R7报销', 2, localtimestamp, :p1, 5570501)", Proc, User);
            // Step one has a limit two days ago and was left a day ago, one day late. The history
            // should show that as 1天0小时.
            Step(5570201, "R7审核", DateTime.Now.AddDays(-2), DateTime.Now.AddDays(-1), "R7同意", "R7出差");
            Step(5570202, "R7复核", DateTime.Now.AddDays(2), DateTime.Now, "R7已核", null);
            // The delegation names User as the replacement for Boss. Both steps are User's, so the
            // history marks the delegation.
            DbAccess.Execute("insert into frm_consignreg (oid, useroid, userpostoid, replaceuseroid, state) values (5570301, :p0, :p1, :p2, 1)", Boss, Post, User);
            site.SignIn(SiteClient.AdminId, SiteClient.AdminPwd);
        }

        public void Dispose()
        {
            foreach (string t in new[] { "eng_department", "eng_user", "eng_actualpost", "eng_process", "eng_activity", "eng_assignment", "frm_consignreg", "eng_business" })
            {
                // Only this class's OID range is deleted, from every table it writes to.
                DbAccess.Execute("delete from " + t + " where oid between 5570000 and 5579999");
            }
        }

        private static void Step(long oid, string name, DateTime limit, DateTime leave, string opinion, string delayReason)
        {
            DbAccess.Execute("insert into eng_activity (oid, processoid, activityname, limitdate, state) values (:p0, :p1, :p2, :p3, 10)", oid, Proc, name, limit);
            // Each step's assignment shares its activity's OID. The entry time is set to one day
            // before the limit.
            DbAccess.Execute("insert into eng_assignment (oid, activityoid, performeroid, postoid, state, entertime, leavetime, signopinion, delayreason) " +
                "values (:p0, :p0, :p1, :p2, 10, :p3, :p4, :p5, :p6)", oid, User, Post, limit.AddDays(-1), leave, opinion, (object)delayReason ?? DBNull.Value);
        }

        [Fact]
        public void HistoryListsTheStepsWithOpinionsDelaysAndDelegations()
        {
            string page = site.Get("CurWork/TraceEntryList.aspx?proc=5570101&hlassign=5570202");
            Assert.Contains("工作主题：R7报销", page);
            // The steps must be listed in the order they were taken.
            Assert.True(page.IndexOf("R7审核") < page.IndexOf("R7复核"));
            Assert.Contains("R7同意", page);
            Assert.Contains("title=\"R7出差\"", page);
            Assert.Contains("1天0小时", page);
            Assert.Contains("class=\"weituohref\"", page);
        }

        [Fact]
        public void DelayIsSummedPerDepartmentAndPerson()
        {
            string page = site.Get("common/procdelay.aspx?proc=5570101&subject=R7");
            Assert.Contains("R7部门", page);
            Assert.Contains("R7办理人", page);
        }
    }
}
