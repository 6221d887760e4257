using System;
using System.Collections.Generic;
using System.Linq;
using norviNia.Core.Engine.EAPI;
using norviNia.Core.Meta;
using norviNia.Core.Meta.EAPI;
using norviNia.Core.Meta.Objects;
using norviNia.Web.OracleDAL;
using Xunit;

namespace norviNia.Tests
{
    /// <summary>
    /// The engine's rules behind sending back, downstream processes, the flow diagram and process control, on
    /// definitions set up through the schema's tables.
    /// </summary>
    public class EngineControlTests : IDisposable
    {
        /// <summary>
        /// All oids lie in 8900000–8909999 so Dispose can clear them by range.
        /// </summary>
        private const long Dep = 8900001, PostA = 8900011, PostB = 8900012, UserA = 8900021, UserB = 8900022;

        private readonly WorkListHandler wlh = new WorkListHandler();
        private readonly ProcessController pc = new ProcessController();

        public EngineControlTests()
        {
            // Clears rows a failed run left behind before inserting the same oids.
            Dispose();
            DbAccess.Execute("insert into eng_department (oid, parentoid, shortname, orderid) values (:p0, 5000, '控制部', 1)", Dep);
            DbAccess.Execute("insert into eng_actualpost (oid, name, departmentoid) values (:p0, '控制岗A', :p2), (:p1, '控制岗B', :p2)", PostA, PostB, Dep);
            DbAccess.Execute("insert into eng_user (oid, id, name, departmentoid) values (:p0, 'ctla', '控制甲', :p2), (:p1, 'ctlb', '控制乙', :p2)", UserA, UserB, Dep);
            DbAccess.Execute("insert into eng_userpost (useroid, postoid, priority) values (:p0, :p2, 1), (:p1, :p3, 1)", UserA, UserB, PostA, PostB);
        }

        public void Dispose()
        {
            // Processes, activities and assignments get generated oids, so they are found through
            // the definition's oid range. Dependants are deleted first: log, assignment, activity,
            // process.
            const string procs = "select oid from eng_process where definitionoid between 8900000 and 8909999";
            DbAccess.Execute("delete from eng_assignlog where assignoid in (select a.oid from eng_assignment a inner join eng_activity b on a.activityoid = b.oid where b.processoid in (" + procs + "))");
            DbAccess.Execute("delete from eng_assignment where activityoid in (select oid from eng_activity where processoid in (" + procs + "))");
            DbAccess.Execute("delete from eng_activity where processoid in (" + procs + ")");
            DbAccess.Execute("delete from eng_process where definitionoid between 8900000 and 8909999");
            DbAccess.Execute("delete from eng_activitydefinition where bizdefoid between 8900000 and 8909999");
            DbAccess.Execute("delete from eng_userpost where useroid between 8900000 and 8909999");
            // Business goes before business definition, and user before post before department.
            foreach (string t in new[] { "eng_business", "eng_businessdefinition", "eng_user", "eng_actualpost", "eng_department" })
            {
                DbAccess.Execute("delete from " + t + " where oid between 8900000 and 8909999");
            }
        }

        // A definition: paths as FORWARDPATHS2 lines; activities as "ID:name:flowpattern:islast:cannotback".
        private static long Define(long oid, string paths, params string[] acts)
        {
            // Paths are route lines ending in END. Several routes are separated by CRLF.
            DbAccess.Execute("insert into eng_businessdefinition (oid, name, version, state, forwardpaths2) values (:p0, :p1, 1, 1, :p2)", oid, "控制" + oid, paths);
            foreach (string a in acts)
            {
                string[] f = a.Split(':');
                // Only A1 is marked first. Fields 2, 3 and 4 are flowpattern, islast and
                // cannotback, parsed as integers.
                DbAccess.Execute("insert into eng_activitydefinition (bizdefoid, activityid, activityname, isfirst, islast, participanttype, activitytype, flowpattern, cannotback) " +
                    "values (:p0, :p1, :p2, :p3, :p4, 5, 1, :p5, :p6)", oid, f[0], f[1], f[0] == "A1" ? 1 : 0, int.Parse(f[3]), int.Parse(f[2]), int.Parse(f[4]));
            }
            return oid;
        }

        private WorkItem Start(long bizDef)
        {
            // Started by UserA in PostA. A null item fails the test with the controller's last
            // error.
            WorkItem wi = pc.StartProcess(bizDef, "控制测试", WorkImportance.General, UserA, PostA, 0, 0, BusinessSecrecyLevel.NONE, 0);
            Assert.True(wi != null, pc.LastError);
            return wi;
        }

        // Submits to the given activities, each to UserB; returns UserB's newest item.
        private long Submit(long assignOID, params string[] acts)
        {
            // Each chosen activity's offered performers are replaced by UserB alone.
            ActionInstruction action = wlh.GetSubmitInstruction(assignOID);
            ActivityInstructionList ais = new ActivityInstructionList();
            foreach (string id in acts)
            {
                ActivityInstruction ai = action.ActivityInstructions.GetFirstByID(id);
                ai.PerformerInstructions.Clear();
                ai.PerformerInstructions.Add(new PerformerInstruction(UserB, PostB, 0, 0));
                ais.Add(ai);
            }
            Assert.True(wlh.Submit(assignOID, ais, null), wlh.LastError);
            // The newest assignment logged from this one, which relies on new oids growing.
            return DbAccess.ScalarInt64("select max(assignoid) from eng_assignlog where fromassignoid = :p0", assignOID);
        }

        private long Accepted(long assignOID)
        {
            Assert.True(wlh.Accept(assignOID), wlh.LastError);
            return assignOID;
        }

        private static int State(string table, long oid)
        {
            return (int)DbAccess.ScalarInt64("select state from " + table + " where oid = :p0", oid);
        }

        [Fact]
        public void BackGoesOnlyToPassedActivitiesThatLeadHereAndEndsTheStep()
        {
            long def = Define(8900101, "A1,A2,A3,END", "A1:拟稿:1:0:0", "A2:审核:1:0:0", "A3:批准:1:1:0");
            WorkItem draft = Start(def);
            long a2 = Accepted(Submit(draft.AssignOID, "A2"));
            // The A3 assignment from this submit is not yet accepted, so back is refused as 不在办理中.
            Assert.Null(wlh.GetBackInstruction(Submit(a2, "A3")));
            Assert.Contains("不在办理中", wlh.LastError);

            // Fetches that same A3 assignment again, now to accept it.
            long a3 = DbAccess.ScalarInt64("select max(assignoid) from eng_assignlog where fromassignoid = :p0", a2);
            Accepted(a3);
            ActionInstruction back = wlh.GetBackInstruction(a3);
            // Targets come nearest first. Only A2 is the direct predecessor, and A1 goes back to
            // UserA, who drafted it.
            Assert.Equal(new[] { "A2", "A1" }, back.ActivityInstructions.ConvertAll(ai => ai.ActivityID).ToArray());
            Assert.True(back.ActivityInstructions[0].IsPrecedingActivity);
            Assert.False(back.ActivityInstructions[1].IsPrecedingActivity);
            Assert.Equal(UserA, Assert.Single(back.ActivityInstructions[1].PerformerInstructions).PerformerOID);

            // A3 has not been passed on the way here, so a target rewritten to A3 is refused.
            ActivityInstruction later = back.ActivityInstructions[0].Clone();
            later.ActivityID = "A3";
            Assert.False(wlh.Back(a3, new ActivityInstructionList { later }, null));
            Assert.Contains("不能退回到", wlh.LastError);

            // Sending back closes A3's step and creates a fresh, unaccepted A1 assignment for
            // UserA.
            Assert.True(wlh.Back(a3, new ActivityInstructionList { back.ActivityInstructions[1] }, null), wlh.LastError);
            Assert.Equal((int)AssignmentState.退回提交, State("eng_assignment", a3));
            // Only one assignment is logged from a3, so no max is needed.
            WorkItem again = wlh.GetWorkItem(DbAccess.ScalarInt64("select assignoid from eng_assignlog where fromassignoid = :p0", a3), true, false, false);
            Assert.Equal("A1", again.ActivityID);
            Assert.Equal(UserA, again.PerformerOID);
            Assert.Equal(AssignmentState.未签收, again.State);
            Assert.Equal(ActivityState.Completed, wlh.GetWorkItem(a3, false, false, false).ActState);
        }

        [Fact]
        public void AnActivityThatCannotGoBackRefuses()
        {
            // The last field 1 marks A2 as cannotback.
            long def = Define(8900102, "A1,A2,END", "A1:拟稿:1:0:0", "A2:审批:1:1:1");
            long a2 = Accepted(Submit(Start(def).AssignOID, "A2"));
            Assert.Null(wlh.GetBackInstruction(a2));
            Assert.Contains("不允许退回", wlh.LastError);
        }

        [Fact]
        public void SuspendedWorkCannotBeHandledUntilResumedAndTheLimitMovesOnByThePause()
        {
            long def = Define(8900104, "A1,A2,END", "A1:拟稿:1:0:0", "A2:审批:1:1:0");
            WorkItem draft = Start(def);
            long a2 = Submit(draft.AssignOID, "A2");
            // Limit at midnight two days ahead. Resuming must move it by the length of the pause.
            DateTime limit = DateTime.Now.AddDays(2).Date;
            DbAccess.Execute("update eng_activity set limitdate = :p0 where oid = (select activityoid from eng_assignment where oid = :p1)", limit, a2);

            // Suspend returns the suspended process oids. A second suspend of the same process
            // returns null.
            Assert.Equal(new List<long> { draft.ProcessOID }, pc.Suspend(draft.ProcessOID, UserA, "等材料", false));
            Assert.Null(pc.Suspend(draft.ProcessOID, UserA, "再停", false));
            Assert.False(wlh.Accept(a2));
            Process p = pc.GetProcess(draft.ProcessOID, false, false, false);
            Assert.Equal(ProcessState.Suspended, p.State);
            Assert.Equal("等材料", p.SuspendMsg);
            Assert.Equal(UserA, p.SuspendUserOID);

            // Backdating suspendtime by three hours makes the pause last 3 hours, so the limit
            // moves by 180 minutes, ±1.
            DbAccess.Execute("update eng_process set suspendtime = suspendtime - interval '3 hours' where oid = :p0", draft.ProcessOID);
            Assert.NotNull(pc.Resume(draft.ProcessOID, UserA, "", 1, false));
            Assert.True(wlh.Accept(a2), wlh.LastError);
            DateTime moved = wlh.GetWorkItem(a2, false, false, false).ActivityLimitDate;
            Assert.InRange((moved - limit).TotalMinutes, 179, 181);
            Assert.Equal("", pc.GetProcess(draft.ProcessOID, false, false, false).SuspendMsg);
        }

        [Fact]
        public void AbortingEndsTheProcessAndItsDownstreamOnesButNotAFinishedOne()
        {
            long def = Define(8900105, "A1,END", "A1:办理:1:1:0");
            WorkItem parent = Start(def), child = Start(def);
            DbAccess.Execute("update eng_process set parentprocessoid = :p0 where oid = :p1", parent.ProcessOID, child.ProcessOID);
            // Passing true also aborts the process linked as downstream. Both oids come back,
            // parent first.
            Assert.Equal(new List<long> { parent.ProcessOID, child.ProcessOID }, pc.Cancel(parent.ProcessOID, UserB, PostB, "撤销", true));
            Process p = pc.GetProcess(child.ProcessOID, false, false, false);
            Assert.Equal(ProcessState.Abandoned, p.State);
            Assert.Equal("撤销", p.Info);
            Assert.Equal(UserB, p.EnderOID);

            WorkItem done = Start(def);
            Assert.True(pc.FinishProcess(done.AssignOID, 1), pc.LastError);
            // A finished process cannot be aborted and the error says 已结束.
            Assert.Null(pc.Cancel(done.ProcessOID, UserB, PostB, "撤销", false));
            Assert.Contains("已结束", pc.LastError);
        }

        [Fact]
        public void AStepIsCancelledOnlyBesideAnotherAndAWaitingJoinThenStarts()
        {
            // A1 splits to B and C, and J joins both routes. J stays in 初始化 while C is still open.
            long def = Define(8900106, "A1,B,J,END\r\nA1,C,J,END", "A1:分发:11:0:0", "B:甲办:1:0:0", "C:乙办:1:0:0", "J:汇总:21:1:0");
            WorkItem draft = Start(def);
            Submit(draft.AssignOID, "B", "C");
            // B was submitted before C, so its assignment has the smaller logged oid.
            long b = DbAccess.ScalarInt64("select min(assignoid) from eng_assignlog where fromassignoid = :p0", draft.AssignOID);
            long c = DbAccess.ScalarInt64("select max(assignoid) from eng_assignlog where fromassignoid = :p0", draft.AssignOID);
            long j = Submit(Accepted(b), "J");
            Assert.Equal((int)AssignmentState.初始化, State("eng_assignment", j));

            // Cancelling C leaves J waiting on nothing, so J moves to 未签收.
            Assert.True(pc.CancelActivity(c, UserA, "不需要了"), pc.LastError);
            WorkItem cancelled = wlh.GetWorkItem(c, false, false, false);
            Assert.Equal(ActivityState.Terminated, cancelled.ActState);
            Assert.Equal(UserA, cancelled.CancelUserOID);
            Assert.Equal("不需要了", cancelled.CancelReason);
            Assert.Equal((int)AssignmentState.管理员撤销, State("eng_assignment", c));
            Assert.Equal((int)AssignmentState.未签收, State("eng_assignment", j));

            // J is now the only running step and has a single performer, so neither a cancel nor
            // an abandon is allowed.
            Assert.False(pc.CancelActivity(j, UserA, "再取消"));
            Assert.Contains("唯一运行的环节", pc.LastError);
            Assert.False(pc.AbandonAssignment(j, UserA, "只一人"));
            Assert.Contains("没有其他未办完的处理人", pc.LastError);
        }

        [Fact]
        public void ADownstreamProcessStartsOnlyFromAFinishedProcessOfTheNamedBusiness()
        {
            long def = Define(8900107, "A1,END", "A1:办理:1:1:0");
            long sub = Define(8900108, "A1,END", "A1:后续:1:1:0");
            // Only business 8900208 is named downstream. 8900209 shares the definition but is not
            // named.
            DbAccess.Execute("update eng_businessdefinition set subbizoids = '8900208' where oid = :p0", def);
            DbAccess.Execute("insert into eng_business (oid, name, definitionoid, catalogoid, departmentoid, state) values (8900208, '后续', :p0, 7040, 5000, 1), " +
                "(8900209, '别的', :p0, 7040, 5000, 1)", sub);
            WorkItem parent = Start(def);
            // Refused while the parent has not finished normally.
            Assert.Null(pc.StartSubProcess(8900208, parent.ProcessOID, "下游", UserB, PostB, WorkImportance.General, BusinessSecrecyLevel.NONE, UserA));
            Assert.Contains("没有正常结束", pc.LastError);
            Assert.True(pc.FinishProcess(parent.AssignOID, 1), pc.LastError);
            Assert.Null(pc.StartSubProcess(8900209, parent.ProcessOID, "下游", UserB, PostB, WorkImportance.General, BusinessSecrecyLevel.NONE, UserA));
            Assert.Contains("不是上游流程的下游业务", pc.LastError);

            WorkItem wi = pc.StartSubProcess(8900208, parent.ProcessOID, "下游", UserB, PostB, WorkImportance.General, BusinessSecrecyLevel.NONE, UserA);
            Assert.True(wi != null, pc.LastError);
            Assert.Equal(AssignmentState.未签收, wlh.GetWorkItem(wi.AssignOID, false, false, false).State);
            // the home page's pending list names who sent it: the operator
            Assert.Equal(UserA, new norviNia.Web.Business.CurWork.HandlerBll().GetTopNonAcceptedWorkListOfUser(UserB, 100)
                .Single(w => w.AssignOID == wi.AssignOID).FromPerformers[0].UserOID);
            Assert.Equal(parent.ProcessOID, pc.GetProcess(wi.ProcessOID, false, false, false).ParentProcessOID);
            Assert.Equal(new List<long> { 8900208 }, pc.GetProcess(parent.ProcessOID, false, false, false).SubBizOIDs);
        }

        [Fact]
        public void TheDiagramIsDrawnForDefinedProcessesOnly()
        {
            long def = Define(8900109, "A1,A2,END", "A1:拟稿:1:0:0", "A2:审批:1:1:0");
            WorkItem draft = Start(def);
            Submit(draft.AssignOID, "A2");
            byte[] png = pc.GetImage(draft.ProcessOID, true);
            Assert.True(png != null, pc.LastError);
            using (System.Drawing.Image img = System.Drawing.Image.FromStream(new System.IO.MemoryStream(png)))
            {
                Assert.True(img.Width > 300);
            }
            // Definition 0 is a free process without a diagram. Its rows fall outside Dispose's
            // ranges, so they are removed here.
            WorkItem free = pc.StartProcess(0, "自由", WorkImportance.General, UserA, PostA, 0, 0, BusinessSecrecyLevel.NONE, 2);
            Assert.Null(pc.GetImage(free.ProcessOID, true));
            DbAccess.Execute("delete from eng_assignment where activityoid in (select oid from eng_activity where processoid = :p0)", free.ProcessOID);
            DbAccess.Execute("delete from eng_activity where processoid = :p0", free.ProcessOID);
            DbAccess.Execute("delete from eng_process where oid = :p0", free.ProcessOID);
        }
    }
}
