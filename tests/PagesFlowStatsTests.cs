using System;
using norviNia.Web.OracleDAL;
using Xunit;

namespace norviNia.Tests
{
    /// <summary>
    /// Workflow volume (flow/bizcounts) and score statistics (eval/default) over HTTP against the running site.
    /// The workflow engine is not written: the flow, its processes, steps and work items are created here as
    /// the engine would leave them.
    /// </summary>
    public class PagesFlowStatsTests : IDisposable
    {
        private const long Biz = 5540001, BizDef = 5540002;

        private readonly SiteClient site = new SiteClient();

        public PagesFlowStatsTests()
        {
            Dispose();
            DbAccess.Execute("insert into eng_businessdefinition (oid, name, version, state) values (:p0, 'R4流程', 1, 1)", BizDef);
            DbAccess.Execute("insert into eng_business (oid, name, definitionoid, departmentoid, catalogoid, orderid) values (:p0, 'R4流程', :p1, 5000, 0, 1)", Biz, BizDef);
            site.SignIn(SiteClient.AdminId, SiteClient.AdminPwd);
        }

        public void Dispose()
        {
            DbAccess.Execute("delete from con_postright where postoid = 7020 and rightoid = 1106");
            foreach (string t in new[] { "eng_business", "eng_businessdefinition", "eng_process", "eng_activity", "eng_assignment", "eng_department", "eng_actualpost" })
            {
                DbAccess.Execute("delete from " + t + " where oid between 5540000 and 5549999");
            }
        }

        /// <summary>A process of the flow in the given state with one step whose work item admin holds.</summary>
        private static void Proc(long oid, int state)
        {
            DbAccess.Execute("insert into eng_process (oid, subject, state, definitionoid, starttime) values (:p0, 'R4', :p1, :p2, localtimestamp)", oid, state, BizDef);
            DbAccess.Execute("insert into eng_activity (oid, processoid, activityname) values (:p0, :p0, '办理')", oid);
            DbAccess.Execute("insert into eng_assignment (oid, activityoid, performeroid, state) values (:p0, :p0, 10000, 2)", oid);
        }

        [Fact]
        public void BizCountsCountTheFlowsProcessesInTheChosenState()
        {
            Proc(5540101, 2);
            Proc(5540102, 10);

            string page = site.Get("flow/bizcounts.aspx");
            Assert.Contains("R4流程</a></td><td class=\"dsCell\" nowrap>&nbsp;</td><td class=\"dsCell\" nowrap>1</td>", page.Replace("dsCellAlt", "dsCell"));
            string all = site.PostBack("flow/bizcounts.aspx", page, SiteClient.Form("rdlistStates", "-1", "btnSearch", "统 计"));
            Assert.Contains("R4流程</a></td><td class=\"dsCell\" nowrap>&nbsp;</td><td class=\"dsCell\" nowrap>2</td>", all.Replace("dsCellAlt", "dsCell"));

            // a user without the search right gets the refusal only, not the form with its buttons
            var shenpi = new SiteClient();
            shenpi.SignIn("shenpi", SiteClient.AdminPwd);
            Assert.DoesNotContain("btnSearch", shenpi.Get("flow/bizcounts.aspx"));
        }

        [Fact]
        public void ScoreStatisticsAverageTheDepartmentsScoresPerMonth()
        {
            Assert.Contains("id=\"deptnd5000\"", site.Get("eval/default.aspx"));

            DbAccess.Execute("insert into eng_department (oid, parentoid, shortname, orderid, isdeleted) values (5540011, 5000, 'R4部门', 1, 0), (5540012, 5540011, 'R4科', 1, 0)");
            DbAccess.Execute("insert into eng_actualpost (oid, name, departmentoid) values (5540021, 'R4岗', 5540012)");
            DbAccess.Execute("insert into eng_assignment (oid, activityoid, performeroid, postoid, state, evalscore, evaltime) values " +
                "(5540201, 0, 10000, 5540021, 10, 80, localtimestamp), (5540202, 0, 10000, 5540021, 10, 90, localtimestamp)");
            string month = DateTime.Now.ToString("yyyy-MM");
            string page = site.Get(string.Format("eval/deptevals.aspx?dept=5540011&sdt={0}-01&edt={0}-28&ts=r4", month));
            Assert.Contains(">85", page);

            // a user who counts the scores of 业务部 only is refused another department's
            DbAccess.Execute("insert into con_postright (postoid, rightoid) values (7020, 1106)");
            var shenpi = new SiteClient();
            shenpi.SignIn("shenpi", SiteClient.AdminPwd);
            Assert.DoesNotContain("未授权访问", shenpi.Get(string.Format("eval/deptevals.aspx?dept=7010&sdt={0}-01&edt={0}-28&ts=r4", month)));
            Assert.DoesNotContain(">85", shenpi.Get(string.Format("eval/deptevals.aspx?dept=5540011&sdt={0}-01&edt={0}-28&ts=r4", month)));
            Assert.DoesNotContain("value='85", shenpi.Get(string.Format("eval/userlc.aspx?user=10000&dept=7010&sdt={0}-01&edt={0}-28&fcfxml=L", month)));
        }
    }
}
