using System;
using System.Text;
using norviNia.Core.Engine.EAPI;
using norviNia.Core.Meta;
using norviNia.Core.Meta.EAPI;
using norviNia.Core.Meta.Objects;
using norviNia.Web.Business.CurWork;
using norviNia.Web.Business.FileOperation;
using norviNia.Web.Common;
using norviNia.Web.OracleDAL;
using Xunit;

namespace norviNia.Tests
{
    /// <summary>
    /// The rules a work item's form saving and its attachments rest on (HandlerBll, CurWorkBll, the engine), on the seeded flow
    /// 两步审批 whose form 费用申请单 binds the table BIZ_FYSQ (SQR required varchar(100), JE numeric(10,2), SY varchar(500)).
    /// </summary>
    public class WorkFormTests : IDisposable
    {
        private const long Admin = 10000, AdminPost = 10100, UserB = 7030, PostB = 7020;
        /// <summary>
        /// Ticks % 100000 gives at most five digits. Every process subject starts with this tag,
        /// which is how Dispose finds its rows.
        /// </summary>
        private readonly string tag = "WF" + DateTime.Now.Ticks % 100000;
        private readonly HandlerBll hb = new HandlerBll();

        public void Dispose()
        {
            // Rows are deleted children first, ending with the processes themselves.
            const string procs = "(select oid from eng_process where subject like :p0)";
            DbAccess.Execute("delete from biz_fysq where processoid in " + procs, tag + "%");
            DbAccess.Execute("delete from eng_activityform where processoid in " + procs, tag + "%");
            DbAccess.Execute("delete from eng_processform where processoid in " + procs, tag + "%");
            DbAccess.Execute("delete from frm_activityattach where activityoid in (select oid from eng_activity where processoid in " + procs + ")", tag + "%");
            DbAccess.Execute("delete from eng_assignlog where assignoid in (select a.oid from eng_assignment a inner join eng_activity b on a.activityoid = b.oid " +
                "where b.processoid in " + procs + ")", tag + "%");
            DbAccess.Execute("delete from eng_assignment where activityoid in (select oid from eng_activity where processoid in " + procs + ")", tag + "%");
            DbAccess.Execute("delete from eng_activity where processoid in " + procs, tag + "%");
            DbAccess.Execute("delete from eng_process where subject like :p0", tag + "%");
        }

        // A draft of the flow by the administrator, as the start page makes it.
        private WorkItem Draft(string subject)
        {
            WorkItem wi = new ProcessController().StartProcess(7050, tag + subject, WorkImportance.General, Admin, AdminPost, 0, 0, BusinessSecrecyLevel.NONE, 0);
            Assert.NotNull(wi);
            return wi;
        }

        private static string Html(string sqr, string je, string sy)
        {
            // The BIZ_LEAVE field is not in the form's tables, and saving must ignore it.
            return "<html><head></head><body><form><input type=\"text\" tbcolname=\"BIZ_FYSQ.SQR\" value=\"" + sqr + "\">" +
                "<input type=\"text\" tbcolname=\"BIZ_FYSQ.JE\" value=\"" + je + "\"><textarea tbcolname=\"BIZ_FYSQ.SY\">" + sy + "</textarea>" +
                "<input type=\"text\" tbcolname=\"BIZ_LEAVE.REASON\" value=\"x\"></form></body></html>";
        }

        private WorkForm Form(WorkItem wi, string content)
        {
            // The form is fetched afresh for each save, so every save starts from the stored form.
            WorkForm wf = hb.GetWorkForms(wi.AssignOID, true)[0];
            wf.Content = content;
            return wf;
        }

        [Fact]
        public void FormValuesAreCheckedAgainstTheirColumnsBeforeAnythingIsSaved()
        {
            WorkItem wi = Draft("检查");
            WorkForm wf = hb.GetWorkForms(wi.AssignOID, true)[0];
            Assert.Equal("费用申请单", wf.Title);
            Assert.Contains("tbcolname=\"BIZ_FYSQ.SQR\"", wf.Content);

            Assert.False(hb.SaveWorkForm(wi.AssignOID, Form(wi, Html("", "12", ""))));
            Assert.Contains("【申请人】值不能为空。", hb.Error);
            Assert.False(hb.SaveWorkForm(wi.AssignOID, Form(wi, Html("张三", "12元", ""))));
            Assert.Contains("【金额】输入无效。", hb.Error);
            Assert.False(hb.SaveWorkForm(wi.AssignOID, Form(wi, Html("张三", "12", new string('长', 300)))));
            Assert.Contains("【事由】内容过长。", hb.Error);
            // A refused value writes no row and leaves the stored form unchanged.
            Assert.Equal(0L, DbAccess.ScalarInt64("select count(*) from biz_fysq where processoid = :p0", wi.ProcessOID));
            Assert.DoesNotContain("张三", hb.GetWorkForm(wi.AssignOID, wf.OID).Content);
        }

        [Fact]
        public void ASavedFormKeepsOneRowOfItsTablesAndTheFormOnlyGoesToItsTables()
        {
            WorkItem wi = Draft("保存");
            Assert.True(hb.SaveWorkForm(wi.AssignOID, Form(wi, Html("张三", "12.5", "出差"))), hb.Error);
            // The second save updates the same row: one row with id 1, and an empty JE stored as
            // null.
            Assert.True(hb.SaveWorkForm(wi.AssignOID, Form(wi, Html("李四", "", "出差 北京"))), hb.Error);
            var row = DbAccess.Query("select * from biz_fysq where processoid = :p0", wi.ProcessOID);
            Assert.Equal(1, row.Rows.Count);
            Assert.Equal("1", row.Rows[0]["id"]);
            Assert.Equal("费用申请单", row.Rows[0]["formtitle"]);
            Assert.Equal("李四", row.Rows[0]["sqr"]);
            Assert.Equal(DBNull.Value, row.Rows[0]["je"]);
            Assert.Equal(0L, DbAccess.ScalarInt64("select count(*) from biz_leave where reason = 'x'"));
            Assert.Contains("李四", hb.GetProcWorkForm(wi.ProcessOID, "费用申请单").Content);
            Assert.Contains("readonly", hb.GetProcFormContent(wi.ProcessOID, "费用申请单", true, false));

            // the form goes on with the work to the next step, where the approver sees it as it was left
            ActivityInstructionList ais = hb.GetSubmitInstruction(wi.AssignOID).ActivityInstructions;
            // The next step is sent to UserB in PostB.
            ais[0].PerformerInstructions.Add(new PerformerInstruction(UserB, PostB, 0, 0));
            Assert.True(hb.SubmitBizWork(wi.AssignOID, ais, false, null), hb.Error);
            long next = DbAccess.ScalarInt64("select assignoid from eng_assignlog where fromassignoid = :p0", wi.AssignOID);
            WorkFormList forms = hb.GetWorkForms(next, true);
            Assert.Single(forms);
            Assert.Contains("李四", forms[0].Content);
            // After submit, the sender's item can no longer be edited. The next item can be edited
            // only once act accepts it.
            Assert.False(hb.SaveWorkForm(wi.AssignOID, Form(wi, Html("王五", "", ""))));
            Assert.Equal("此工作项已不可编辑。", hb.Error);
            Assert.False(hb.SaveWorkForm(next, forms[0]));
            Assert.Equal("此工作项已不可编辑。", hb.Error);
            Assert.True(hb.act(next), hb.Error);
            Assert.True(hb.SaveWorkForm(next, forms[0]), hb.Error);
        }

        [Fact]
        public void AnAmountInTheMillionsIsSavedAsEntered()
        {
            WorkItem wi = Draft("金额");
            Assert.True(hb.SaveWorkForm(wi.AssignOID, Form(wi, Html("张三", "12345678.91", "出差"))), hb.Error);
            // 12345678.91 fits numeric(10,2) exactly: 8 integer digits plus 2 decimals.
            Assert.Equal(12345678.91m, Convert.ToDecimal(DbAccess.Scalar("select je from biz_fysq where processoid = :p0", wi.ProcessOID)));
        }

        [Fact]
        public void AFormIsChangedByOneWorkItemAtATime()
        {
            WorkItem wi = Draft("锁定");
            long form = hb.GetWorkForms(wi.AssignOID, false)[0].OID;
            Assert.Null(hb.tryEditForm(wi.AssignOID, Admin, form));
            // Asking again from the holding item still succeeds. Another item is told who holds
            // the form.
            Assert.Null(hb.tryEditForm(wi.AssignOID, Admin, form));
            Assert.Equal("【系统管理员】正在修改此表单", hb.tryEditForm(wi.AssignOID + 1, UserB, form));
            // The lock is handed to the other item directly in the table.
            DbAccess.Execute("update eng_activityform set editassignoid = :p0 where oid = :p1", wi.AssignOID + 1, form);
            Assert.True(hb.GetWorkForms(wi.AssignOID, false)[0].ContentReadOnly);
            Assert.False(hb.SaveWorkForm(wi.AssignOID, Form(wi, Html("张三", "", ""))));
            Assert.Equal("此表单正由别的工作项修改，不能保存。", hb.Error);
            // Only the end call from the holding item frees the form.
            hb.tryEndEditForm(wi.AssignOID + 1, Admin, form);
            Assert.True(hb.SaveWorkForm(wi.AssignOID, Form(wi, Html("张三", "", ""))), hb.Error);
        }

        // An attachment of a work item's activity as the upload page registers it.
        private static long Attach(WorkItem wi, string title, long uploader, long uploadAssign, bool isPublic)
        {
            // The oid is the current max plus one.
            long oid = DbAccess.ScalarInt64("select coalesce(max(oid), 0) + 1 from frm_activityattach");
            DbAccess.Execute("insert into frm_activityattach (oid, activityoid, existsinproc, fileext, ismodified, title, state, uploaderoid, uploadpostoid, " +
                "uploadassignoid, uploadtime, ispublic) values (:p0, :p1, 0, '.txt', 0, :p2, 0, :p3, :p4, :p5, localtimestamp, :p6)",
                oid, wi.ActivityOID, title, uploader, AdminPost, uploadAssign, isPublic ? 1 : 0);
            return oid;
        }

        [Fact]
        public void AWorkItemSeesThePublicAttachmentsOfItsActivityAndItsOwn()
        {
            WorkItem wi = Draft("附件");
            Attach(wi, "自己的", Admin, wi.AssignOID, false);
            Attach(wi, "公开的", UserB, 0, true);
            Attach(wi, "别人的", UserB, 0, false);
            // The activity's list has every attachment. The work item's list has only its own and
            // the public ones.
            Assert.Equal(new[] { "自己的", "公开的", "别人的" }, hb.GetActAttachedFiles(wi.AssignOID).ConvertAll(f => f.Title).ToArray());
            AttachedFileList seen = hb.GetAssginAttachedFiles(wi.AssignOID);
            Assert.Equal(new[] { "自己的", "公开的" }, seen.ConvertAll(f => f.Title).ToArray());
            Assert.Equal(wi.AssignOID, seen[0].UploadAssignOID);
            Assert.Equal(AdminPost, seen[0].UploadUserPostOID);
            Assert.Equal("拟稿", seen[0].UploadActivityName);
            Assert.Equal("自己的.txt", seen[0].FileName);
            Assert.True(seen[0].NeverModified);
        }

        [Fact]
        public void AnAttachmentIsChangedOnlyInItsOwnRunningWorkItemAndByOneAtATime()
        {
            WorkItem wi = Draft("改附件"), other = Draft("别的");
            long file = Attach(wi, "正文", Admin, wi.AssignOID, true);
            AttachedFile af = hb.GetActAttachedFile(file);
            SaveFileDelegate save = new FileWrite(Encoding.UTF8.GetBytes("v2"), "正文.txt").SaveFile;

            Assert.False(hb.SaveAttach(other.AssignOID, af, save));
            Assert.Equal("附件【正文.txt】不属于此工作项。", hb.Error);
            Assert.False(hb.DelAttachedFile(other.AssignOID, file, new FileWrite().DeleteFiles));
            Assert.Equal("附件【正文.txt】不属于此工作项。", hb.Error);

            AttachedFile opened = null;
            Assert.Equal(Admin, hb.EditAttach(wi.AssignOID, file, ref opened));
            Assert.Equal("正文", opened.Title);
            hb.EndEditAttach(wi.AssignOID, file);
            // The lock is set directly to UserB on the other item. EditAttach then returns the
            // holder, and only EndEditAttach from that item frees it.
            DbAccess.Execute("update frm_activityattach set edituseroid = :p0, editassignoid = :p1 where oid = :p2", UserB, other.AssignOID, file);
            Assert.Equal(UserB, hb.EditAttach(wi.AssignOID, file, ref opened));
            Assert.False(hb.SaveAttach(wi.AssignOID, af, save));
            Assert.Equal("附件【正文.txt】正由别人修改。", hb.Error);
            Assert.False(hb.DelAttachedFile(wi.AssignOID, file, new FileWrite().DeleteFiles));
            hb.EndEditAttach(wi.AssignOID, file);
            Assert.Equal(UserB, hb.EditAttach(wi.AssignOID, file, ref opened));
            hb.EndEditAttach(other.AssignOID, file);
            Assert.Equal(Admin, hb.EditAttach(wi.AssignOID, file, ref opened));

            // Once the draft is deleted, its attachments can no longer be changed through its
            // item.
            Assert.True(new ProcessController().DeleteDraft(wi.AssignOID));
            Assert.False(hb.DelAttachedFile(wi.AssignOID, file, new FileWrite().DeleteFiles));
            Assert.Equal("此工作项已不可编辑。", hb.Error);
        }
    }
}
