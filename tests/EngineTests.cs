using System;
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
    /// The workflow engine's routing rules on definitions set up through the schema's tables (ENG_BUSINESSDEFINITION with
    /// its forward paths, ENG_ACTIVITYDEFINITION): next activities, performer candidates, parallel branches and their join,
    /// joint review, refusal, and the states it leaves for the lists.
    /// </summary>
    public class EngineTests : IDisposable
    {
        /// <summary>
        /// All oids here and all definition oids lie in 8800000–8899999, the range Dispose deletes.
        /// </summary>
        private const long Dep = 8800001, PostA = 8800011, PostB = 8800012, UserA = 8800021, UserB = 8800022, UserC = 8800023;

        private readonly WorkListHandler wlh = new WorkListHandler();
        private readonly ProcessController pc = new ProcessController();

        public EngineTests()
        {
            // Clears rows left by an interrupted run, since the inserts below use fixed oids.
            Dispose();
            DbAccess.Execute("insert into eng_department (oid, parentoid, shortname, orderid) values (:p0, 5000, '引擎部', 1)", Dep);
            DbAccess.Execute("insert into eng_actualpost (oid, name, departmentoid) values (:p0, '引擎岗A', :p2), (:p1, '引擎岗B', :p2)", PostA, PostB, Dep);
            DbAccess.Execute("insert into eng_user (oid, id, name, departmentoid) values (:p0, 'enga', '引擎甲', :p3), (:p1, 'engb', '引擎乙', :p3), (:p2, 'engc', '引擎丙', :p3)",
                UserA, UserB, UserC, Dep);
            DbAccess.Execute("insert into eng_userpost (useroid, postoid, priority) values (:p0, :p3, 1), (:p1, :p4, 1), (:p2, :p4, 1)", UserA, UserB, UserC, PostA, PostB);
        }

        public void Dispose()
        {
            // Children go before parents. The log is found through assignments, assignments
            // through activities, and activities through processes, so reversing any step leaves
            // rows the later subqueries can no longer reach.
            DbAccess.Execute("delete from eng_assignlog where assignoid in (select a.oid from eng_assignment a inner join eng_activity b on a.activityoid = b.oid " +
                "inner join eng_process p on b.processoid = p.oid where p.definitionoid between 8800000 and 8899999)");
            DbAccess.Execute("delete from eng_assignment where activityoid in (select b.oid from eng_activity b inner join eng_process p on b.processoid = p.oid " +
                "where p.definitionoid between 8800000 and 8899999)");
            DbAccess.Execute("delete from eng_activity where processoid in (select oid from eng_process where definitionoid between 8800000 and 8899999)");
            DbAccess.Execute("delete from eng_process where definitionoid between 8800000 and 8899999");
            DbAccess.Execute("delete from eng_activitydefinition where bizdefoid between 8800000 and 8899999");
            DbAccess.Execute("delete from eng_userpost where useroid between 8800000 and 8899999");
            // Users and posts go before the department they point to.
            foreach (string t in new[] { "eng_businessdefinition", "eng_user", "eng_actualpost", "eng_department" })
            {
                DbAccess.Execute("delete from " + t + " where oid between 8800000 and 8899999");
            }
        }

        // A definition: paths as FORWARDPATHS2 lines; activities as "ID:name:participanttype:data:activitytype:flowpattern:islast".
        private static long Define(long oid, string paths, params string[] acts)
        {
            DbAccess.Execute("insert into eng_businessdefinition (oid, name, version, state, forwardpaths2) values (:p0, :p1, 1, 1, :p2)", oid, "流程" + oid, paths);
            foreach (string a in acts)
            {
                string[] f = a.Split(':');
                DbAccess.Execute("insert into eng_activitydefinition (bizdefoid, activityid, activityname, isfirst, islast, participanttype, participantdata, activitytype, flowpattern) " +
                    "values (:p0, :p1, :p2, :p3, :p4, :p5, :p6, :p7, :p8)", oid, f[0], f[1], f[0] == "A1" ? 1 : 0, int.Parse(f[6]), int.Parse(f[2]), f[3],
                    int.Parse(f[4]), int.Parse(f[5]));
            }
            return oid;
        }

        private WorkItem Start(long bizDef)
        {
            WorkItem wi = pc.StartProcess(bizDef, "引擎测试", WorkImportance.General, UserA, PostA, 0, 0, BusinessSecrecyLevel.NONE, 0);
            Assert.True(wi != null, pc.LastError);
            return wi;
        }

        /// <summary>
        /// Arguments come in pairs: an activity ID, then a long[] of performers. An odd count
        /// overruns the array. The offered performers are replaced. UserA is posted on PostA, and
        /// everyone else on PostB.
        /// </summary>
        private void Submit(long assignOID, params object[] actAndPerformers)
        {
            ActivityInstructionList ais = new ActivityInstructionList();
            ActionInstruction action = wlh.GetSubmitInstruction(assignOID);
            for (int i = 0; i < actAndPerformers.Length; i += 2)
            {
                ActivityInstruction ai = action.ActivityInstructions.GetFirstByID((string)actAndPerformers[i]);
                ai.PerformerInstructions.Clear();
                foreach (long user in (long[])actAndPerformers[i + 1])
                {
                    ai.PerformerInstructions.Add(new PerformerInstruction(user, user == UserA ? PostA : PostB, 0, 0));
                }
                ais.Add(ai);
            }
            Assert.True(wlh.Submit(assignOID, ais, null), wlh.LastError);
        }

        /// <summary>
        /// max picks the newest assignment, such as the one made after a take-back and resubmit. It
        /// reads 0 when none exists, which the joint-review test relies on.
        /// </summary>
        private static long Item(long procOID, string actID, long user)
        {
            return DbAccess.ScalarInt64("select max(a.oid) from eng_assignment a inner join eng_activity b on a.activityoid = b.oid " +
                "where b.processoid = :p0 and b.activityid = :p1 and a.performeroid = :p2", procOID, actID, user);
        }

        /// <summary>
        /// The table name is concatenated into the SQL, and only the fixed names in these tests are
        /// passed.
        /// </summary>
        private static int State(string table, long oid)
        {
            return (int)DbAccess.ScalarInt64("select state from " + table + " where oid = :p0", oid);
        }

        [Fact]
        public void TwoStepFlowGoesFromDraftToTheNextPostAndEnds()
        {
            long def = Define(8800101, "A1,A2,END", "A1:拟稿:5::1:1:0", "A2:审批:7:" + PostB + ":1:1:1");
            WorkItem draft = Start(def);
            Assert.Equal(AssignmentState.拟办, draft.State);
            Assert.Equal(ProcessState.运行中, draft.ProcState);
            Assert.True(draft.IsActivityFirst);

            ActionInstruction action = wlh.GetSubmitInstruction(draft.AssignOID);
            Assert.False(action.NeedSelectActivity);
            ActivityInstruction next = Assert.Single(action.ActivityInstructions);
            Assert.Equal("A2", next.ActivityID);
            Assert.Equal(ParticipantType.SupPost, next.ActivityParticipantSettings.ParticipantType);
            Assert.Equal(new[] { PostB }, next.ActivityParticipantSettings.AdditionalData);

            Submit(draft.AssignOID, "A2", new[] { UserB });
            Assert.Equal((int)AssignmentState.已转交, State("eng_assignment", draft.AssignOID));
            WorkItem wi = wlh.GetWorkItem(Item(draft.ProcessOID, "A2", UserB), true, false, false);
            Assert.Equal(AssignmentState.未签收, wi.State);
            Assert.Equal(UserA, Assert.Single(wi.FromPerformers).UserOID);
            Assert.True(wi.IsActivityLast);
            Assert.False(wi.HasForwardActivity);

            // Finishing must fail before acceptance, and a second accept must fail too.
            Assert.False(pc.FinishProcess(wi.AssignOID, 1));
            Assert.True(wlh.Accept(wi.AssignOID), wlh.LastError);
            Assert.False(wlh.Accept(wi.AssignOID));
            Assert.True(pc.FinishProcess(wi.AssignOID, 1), pc.LastError);
            Assert.Equal((int)ProcessState.正常结束, State("eng_process", draft.ProcessOID));
            Assert.Equal(1L, DbAccess.ScalarInt64("select procresult from eng_process where oid = :p0", draft.ProcessOID));
            Assert.Equal(UserB, DbAccess.ScalarInt64("select enderoid from eng_process where oid = :p0", draft.ProcessOID));
        }

        [Fact]
        public void SubmitIsRefusedWithoutPerformersOrToAnActivityThePathsDoNotAllow()
        {
            long def = Define(8800201, "A1,A2,END\r\nA1,A3,END", "A1:拟稿:5::1:1:0", "A2:甲:7:" + PostB + ":1:1:1", "A3:乙:7:" + PostB + ":1:1:1");
            WorkItem draft = Start(def);
            ActionInstruction action = wlh.GetSubmitInstruction(draft.AssignOID);
            Assert.True(action.NeedSelectActivity);
            Assert.Equal(new[] { "A2", "A3" }, action.ActivityInstructions.Select(a => a.ActivityID).ToArray());

            // A clone sent without performers is refused with a message naming the handler.
            Assert.False(wlh.Submit(draft.AssignOID, new ActivityInstructionList { action.ActivityInstructions[0].Clone() }, null));
            Assert.Contains("处理人", wlh.LastError);

            ActivityInstructionList both = new ActivityInstructionList();
            // This adds a performer to the offered instructions themselves, so both branches are
            // complete and the refusal comes only from sending two where the paths allow one.
            foreach (ActivityInstruction ai in action.ActivityInstructions)
            {
                ai.PerformerInstructions.Add(new PerformerInstruction(UserB, PostB, 0, 0));
                both.Add(ai);
            }
            Assert.False(wlh.Submit(draft.AssignOID, both, null));
            Assert.Contains("只能提交到一个环节", wlh.LastError);

            ActivityInstruction stranger = action.ActivityInstructions[0].Clone();
            stranger.ActivityID = "A9";
            Assert.False(wlh.Submit(draft.AssignOID, new ActivityInstructionList { stranger }, null));
            // After the three refused submits, the draft is still unsent.
            Assert.Equal((int)AssignmentState.拟办, State("eng_assignment", draft.AssignOID));
        }

        [Fact]
        public void DefinedPerformersAreFilledInForTheInitiatorAndNamedUsers()
        {
            // Participant type 1 names UserC, and the engine fills in his post, PostB. Type 5 on
            // A3 resolves to the initiator with PostA.
            long def = Define(8800301, "A1,A2,A3,END", "A1:拟稿:5::1:1:0", "A2:指定:1:" + UserC + ":1:1:0", "A3:回发起人:5::1:1:1");
            WorkItem draft = Start(def);
            ActivityInstruction a2 = Assert.Single(wlh.GetSubmitInstruction(draft.AssignOID).ActivityInstructions);
            Assert.True(a2.IsCustomizedPerformers);
            PerformerInstruction c = Assert.Single(a2.PerformerInstructions);
            Assert.Equal(new[] { UserC, PostB }, new[] { c.PerformerOID, c.PerformerPostOID });

            Assert.True(wlh.Submit(draft.AssignOID, new ActivityInstructionList { a2 }, null), wlh.LastError);
            long item = Item(draft.ProcessOID, "A2", UserC);
            Assert.True(wlh.Accept(item));
            PerformerInstruction back = Assert.Single(Assert.Single(wlh.GetSubmitInstruction(item).ActivityInstructions).PerformerInstructions);
            Assert.Equal(new[] { UserA, PostA }, new[] { back.PerformerOID, back.PerformerPostOID });
        }

        [Fact]
        public void ParallelBranchesJoinWhenTheLastBranchArrives()
        {
            // A1's flowpattern 11 offers both branches without a choice. A4's 21 makes the first
            // arrival wait for the other branch.
            long def = Define(8800401, "A1,A2,A4,END\r\nA1,A3,A4,END", "A1:分发:5::1:11:0", "A2:甲:7::1:1:0", "A3:乙:7::1:1:0", "A4:汇总:7::1:21:1");
            WorkItem draft = Start(def);
            ActionInstruction split = wlh.GetSubmitInstruction(draft.AssignOID);
            Assert.False(split.NeedSelectActivity);
            Assert.Equal(2, split.ActivityInstructions.Count);
            Submit(draft.AssignOID, "A2", new[] { UserB }, "A3", new[] { UserC });

            long b = Item(draft.ProcessOID, "A2", UserB), c = Item(draft.ProcessOID, "A3", UserC);
            Assert.True(wlh.Accept(b) && wlh.Accept(c));
            ActivityInstruction join = Assert.Single(wlh.GetSubmitInstruction(b).ActivityInstructions);
            // Seen from A2, the A3 branch (乙) can still reach the join, so the join is not yet
            // free.
            Assert.Equal(new[] { "乙" }, join.OtherActsCanReachThisAct.ToArray());
            Assert.False(join.NoOtherRunningActCanReachThisWaitingJointAct);

            Submit(b, "A4", new[] { UserA });
            long waiting = Item(draft.ProcessOID, "A4", UserA);
            // The first arrival leaves A4's assignment and activity in 初始化, so UserA has nothing
            // at state 1 yet.
            Assert.Equal((int)AssignmentState.初始化, State("eng_assignment", waiting));
            Assert.Equal((int)ActivityState.初始化, (int)DbAccess.ScalarInt64("select state from eng_activity where processoid = :p0 and activityid = 'A4'", draft.ProcessOID));
            Assert.Equal(0L, DbAccess.ScalarInt64("select count(*) from eng_assignment where performeroid = :p0 and state = 1", UserA));

            Assert.True(Assert.Single(wlh.GetSubmitInstruction(c).ActivityInstructions).NoOtherRunningActCanReachThisWaitingJointAct);
            Submit(c, "A4", new[] { UserA });
            // The second arrival reuses the same A4 activity. It ends with one assignment per
            // branch, both at state 1.
            Assert.Equal(1L, DbAccess.ScalarInt64("select count(*) from eng_activity where processoid = :p0 and activityid = 'A4'", draft.ProcessOID));
            Assert.Equal(2L, DbAccess.ScalarInt64("select count(*) from eng_assignment a inner join eng_activity b on a.activityoid = b.oid " +
                "where b.processoid = :p0 and b.activityid = 'A4' and b.state = 2 and a.state = 1", draft.ProcessOID));
        }

        [Fact]
        public void JointReviewMovesOnOnlyWhenEveryPerformerHasSubmitted()
        {
            // Activitytype 9 makes A2 a multi-performer activity.
            long def = Define(8800501, "A1,A2,A3,END", "A1:拟稿:5::1:1:0", "A2:会签:7:" + PostB + ":9:1:0", "A3:归档:5::1:1:1");
            WorkItem draft = Start(def);
            Submit(draft.AssignOID, "A2", new[] { UserB, UserC });
            long b = Item(draft.ProcessOID, "A2", UserB), c = Item(draft.ProcessOID, "A2", UserC);
            WorkItem wb = wlh.GetWorkItem(b, false, true, false);
            Assert.Equal(ActivityType.MultiPerformer, wb.ActivityType);
            Assert.Equal(UserC, Assert.Single(wb.OtherPerformers).UserOID);

            Assert.True(wlh.Accept(b) && wlh.Accept(c));
            Submit(b, "A3", new[] { UserA });
            // After only one of the two has submitted, no A3 assignment exists yet.
            Assert.Equal(0L, Item(draft.ProcessOID, "A3", UserA));
            Submit(c, "A3", new[] { UserA });
            Assert.Equal((int)AssignmentState.未签收, State("eng_assignment", Item(draft.ProcessOID, "A3", UserA)));
        }

        [Fact]
        public void RefusedWorkGoesBackToTheSender()
        {
            long def = Define(8800601, "A1,A2,END", "A1:拟稿:5::1:1:0", "A2:审批:7:" + PostB + ":1:1:1");
            WorkItem draft = Start(def);
            Submit(draft.AssignOID, "A2", new[] { UserB });
            long b = Item(draft.ProcessOID, "A2", UserB);
            Assert.True(wlh.Reject(b, "材料不全", false), wlh.LastError);
            // A refusal keeps the reason, completes A2 and returns the sender's item to 签收未办. A
            // second refusal of the same item fails.
            Assert.Equal((int)AssignmentState.拒绝改派, State("eng_assignment", b));
            Assert.Equal("材料不全", DbAccess.Scalar("select rejectreason from eng_assignment where oid = :p0", b));
            Assert.Equal((int)ActivityState.Completed, (int)DbAccess.ScalarInt64("select state from eng_activity where processoid = :p0 and activityid = 'A2'", draft.ProcessOID));
            Assert.Equal((int)AssignmentState.签收未办, State("eng_assignment", draft.AssignOID));
            Assert.False(wlh.Reject(b, "再拒", false));
        }

        [Fact]
        public void DraftIsDeletedButSentWorkIsNot()
        {
            long def = Define(8800701, "A1,A2,END", "A1:拟稿:5::1:1:0", "A2:审批:7:" + PostB + ":1:1:1");
            WorkItem sent = Start(def), draft = Start(def);
            Submit(sent.AssignOID, "A2", new[] { UserB });
            Assert.False(pc.DeleteDraft(sent.AssignOID));
            Assert.True(pc.DeleteDraft(draft.AssignOID), pc.LastError);
            // A deleted draft stays in both tables with state 20 rather than being removed.
            Assert.Equal(20, State("eng_process", draft.ProcessOID));
            Assert.Equal(20, State("eng_assignment", draft.AssignOID));
        }

        [Fact]
        public void SubmittedWorkIsTakenBackOnlyBeforeItIsAccepted()
        {
            long def = Define(8800801, "A1,A2,END", "A1:拟稿:5::1:1:0", "A2:审批:7:" + PostB + ":1:1:1");
            WorkItem draft = Start(def);
            Submit(draft.AssignOID, "A2", new[] { UserB });
            long b = Item(draft.ProcessOID, "A2", UserB);
            Assert.True(wlh.TakeBack(draft.AssignOID, false), wlh.LastError);
            // The taken-back assignment gets state 20 as well, and the sender's item becomes
            // workable again.
            Assert.Equal(20, State("eng_assignment", b));
            Assert.Equal((int)AssignmentState.签收未办, State("eng_assignment", draft.AssignOID));

            Submit(draft.AssignOID, "A2", new[] { UserB });
            b = Item(draft.ProcessOID, "A2", UserB);
            Assert.True(wlh.Accept(b));
            // Once the receiver has accepted, take-back fails, and the receiver's item keeps its
            // accepted state.
            Assert.False(wlh.TakeBack(draft.AssignOID, false));
            Assert.Contains("已被接收人签收", wlh.LastError);
            Assert.Equal((int)AssignmentState.签收未办, State("eng_assignment", b));
        }
    }
}
