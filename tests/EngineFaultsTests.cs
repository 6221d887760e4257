using System;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using norviNia.Core.Engine.EAPI;
using norviNia.Core.Meta;
using norviNia.Core.Meta.EAPI;
using norviNia.Web.Business.CurWork;
using norviNia.Web.OracleDAL;
using Xunit;

namespace norviNia.Tests
{
    /// <summary>
    /// Engine and business-layer faults seen in use, over HTTP against the running site on the seeded flow
    /// 两步审批 and free flows: admin starts, shenpi (post 审批岗 of 业务部, below the root) receives.
    /// </summary>
    public class EngineFaultsTests : IDisposable
    {
        private readonly WorkMaker work = new WorkMaker();
        private readonly SiteClient site = new SiteClient(), shenpi = new SiteClient();

        public EngineFaultsTests()
        {
            site.SignIn(SiteClient.AdminId, SiteClient.AdminPwd);
            shenpi.SignIn("shenpi", "ecos123");
        }

        public void Dispose()
        {
            const string procs = "(select oid from eng_process where subject like :p0)";
            DbAccess.Execute("delete from frm_archivescontent where archivesoid in (select oid from frm_archives where processoid in " + procs + ")", work.Tag + "%");
            foreach (string t in new[] { "frm_archives", "frm_processattach", "frm_elecnotice", "eng_activityform", "eng_processform" })
            {
                DbAccess.Execute("delete from " + t + " where processoid in " + procs, work.Tag + "%");
            }
            DbAccess.Execute("delete from frm_hastninfo where title like :p0", work.Tag + "%");
            DbAccess.Execute("delete from frm_activityattach where activityoid in (select oid from eng_activity where processoid in " + procs + ")", work.Tag + "%");
            work.Dispose();
        }

        // Starts work from the start page: a fixed flow (the two-step flow) or, with character 2 or 3, a free flow or a notice.
        private long Start(string subject, string character = "1")
        {
            string page = site.PostBack("CurWork/NewBizWork.aspx", SiteClient.Form("rblBizCharacter", character, "ddlDeptCatalog", "7040",
                "txtSubject", work.Tag + subject, "txtSelBizOID", WorkMaker.Biz.ToString(), "btnSave", " 下一步 "));
            if (character != "1")
            {
                page = site.PostBack("CurWork/NewBizWork.aspx", page, SiteClient.Form("btnSubmit", " 下一步 "));
            }
            return long.Parse(Regex.Match(page, "var newassign = \"(\\d+)\"").Groups[1].Value);
        }

        // A free flow's work handed to shenpi, as FreeWorkMultiSubmit does; returns shenpi's work item, accepted.
        private static long SubmitFreeToB(long assign)
        {
            HandlerBll hb = new HandlerBll();
            ActivityInstruction ai = new ActivityInstruction();
            ai.ActivityType = ActivityType.Free;
            ai.PerformerInstructions.Add(new PerformerInstruction(WorkMaker.UserB, WorkMaker.PostB, 0, 0));
            long[] next = null;
            Assert.True(hb.SubmitFree(assign, new ActivityInstructionList { ai }, false, null, ref next), hb.Error);
            Assert.True(hb.act(next[0]), hb.Error);
            return next[0];
        }

        // Finishes shenpi's work in the finishing dialog with the given choices.
        private string Finish(long assign, params string[] choices)
        {
            string url = "CurWork/finishwk.aspx?assign=" + assign, page = shenpi.Get(url);
            string[] values = new string[choices.Length + 2];
            choices.CopyTo(values, 0);
            values[choices.Length] = "btnOK";
            values[choices.Length + 1] = "确  定";
            return shenpi.PostBack(url, page, SiteClient.Form(values));
        }

        private static long Proc(long assign)
        {
            return WorkMaker.Proc(assign);
        }

        [Fact]
        public void ANoticeStartedOnTheStartPageReachesItsPublisher()
        {
            long draft = Start("通知", "3");
            long proc = Proc(draft);
            Assert.Equal(3L, DbAccess.ScalarInt64("select businesscharacter from eng_process where oid = :p0", proc));
            Assert.Equal(0L, DbAccess.ScalarInt64("select state from frm_elecnotice where processoid = :p0", proc));

            long item = SubmitFreeToB(draft);
            Assert.Equal(BusinessCharacter.Notice, new HandlerBll().GetWorkItem(item, false, false, false).BizCharacter);
            Assert.Equal(1L, DbAccess.ScalarInt64("select bizcharacter from eng_process where oid = :p0", proc));

            Assert.Contains("window.returnValue='1'", Finish(item, "rdListPerformers", WorkMaker.Admin.ToString()));
            Assert.Equal(WorkMaker.Admin, DbAccess.ScalarInt64("select creatoroid from frm_elecnotice where processoid = :p0 and state = 1", proc));
            Assert.Contains(work.Tag + "通知", site.Get("BulletinNotice/NoticeWaitIssue.aspx"));
        }

        [Fact]
        public void AFreeFlowHandedToALowerDepartmentIsNoDelegation()
        {
            long item = SubmitFreeToB(Start("自由", "2"));
            Assert.Equal((BusinessCharacter)0, new HandlerBll().GetWorkItem(item, false, false, false).BizCharacter);
            Assert.Equal(1L, DbAccess.ScalarInt64("select bizcharacter from eng_process where oid = :p0", Proc(item)));
        }

        [Fact]
        public void TheDraftersFileGoesToTheApproverAndIntoTheArchive()
        {
            long draft = Start("附件");
            string url = "CurWork/UpLoadAttach.aspx?AssignOID=" + draft + "&oldui=1", page = site.Get(url);
            var form = new MultipartFormDataContent();
            foreach (Match m in Regex.Matches(page, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
            {
                form.Add(new StringContent(WebUtility.HtmlDecode(m.Groups[2].Value)), m.Groups[1].Value);
            }
            form.Add(new ByteArrayContent(Encoding.UTF8.GetBytes("预算")), "File1", "a.txt");
            form.Add(new StringContent("说明"), "txtTitle1");
            form.Add(new StringContent("上 传"), "UploadButton");
            Assert.Contains("上传成功。", site.Http.PostAsync(url, form).Result.Content.ReadAsStringAsync().Result);
            site.PostBack(PagesCurWorkTests.SubmitDialog(site, draft), SiteClient.Form("btnSave", "提  交"));
            long item = DbAccess.ScalarInt64("select assignoid from eng_assignlog where fromassignoid = :p0", draft);
            Assert.True(new HandlerBll().act(item));

            Assert.Contains("说明.txt", shenpi.Get("CurWork/attches.aspx?assign=" + item + "&source=wkitem"));
            Assert.Contains("window.returnValue='1'", Finish(item, "chkListAttachs$0", "on"));
            long proc = Proc(item), arc = DbAccess.ScalarInt64("select oid from frm_archives where processoid = :p0", proc);
            Assert.Equal(1L, DbAccess.ScalarInt64("select count(*) from frm_processattach where processoid = :p0 and title = '说明'", proc));
            Assert.Equal("费用申请单", DbAccess.Scalar("select title from frm_archivescontent where archivesoid = :p0 and isattach = 0", arc));
            long file = DbAccess.ScalarInt64("select oid from frm_archivescontent where archivesoid = :p0 and isattach = 1 and title = '说明'", arc);
            Assert.Contains("预算</textarea>", site.Get("docxs/viewtext.aspx?arccnt=" + file));
            Assert.Contains("ifam0", site.Get("Archives/ShowDepArcDocAndAttach.aspx?ArcID=" + arc + "&BizOprType=0"));
        }

        [Fact]
        public void AnUrgingNoticeThenADeadlineChangeBothReachTheHandler()
        {
            long item = work.Send(work.Draft("督办"));
            string urge = "HastnManager/SendHastnInfo.aspx?AcceptUserOID=7030&AcceptUserName=x&Title=" + Uri.EscapeDataString(work.Tag + "督办") +
                "&ProcessOID=" + Proc(item) + "&AssignmentOID=" + item;
            site.PostBack(urge, SiteClient.Form("Txt_Content", work.Tag + "请尽快办理", "Btn_Send", "发送督办"));
            site.PostBack("Common/lmtdt.aspx?assign=" + item, SiteClient.Form("txtLimitDate", DateTime.Today.AddDays(7).ToString("yyyy-MM-dd"),
                "txtLimitHour", "17", "txtLimitMinute", "30", "chkSendIM", "on", "btnOK", "确  定"));
            Assert.Equal(1L, DbAccess.ScalarInt64("select count(*) from ims_message where receiveroid = 7030 and context like :p0", "%" + work.Tag + "请尽快办理%"));
            Assert.Equal(1L, DbAccess.ScalarInt64("select count(*) from ims_message where receiveroid = 7030 and context like :p0", "%" + work.Tag + "督办%办理时限已改为%"));
        }

        [Fact]
        public void TheWorkPageOffersTheDepartmentsToArchiveIn()
        {
            long draft = work.Draft("归档");
            site.Get("Common/utl.aspx?cmd=regrequest&sk=" + draft + "wkitem");
            string select = Regex.Match(site.Get("CurWork/main.aspx?assign=" + draft + "&source=wkitem"), "<select[^>]*ddlArchiveCatalog.*?</select>", RegexOptions.Singleline).Value;
            Assert.Contains("value=\"5000\"", select);
            Assert.Contains("业务部", select);
            Assert.DoesNotContain("找不到当前处理人岗位所属机构信息", select);
        }

        [Fact]
        public void ARefusalIsTracedAsRefused()
        {
            long draft = work.Draft("拒签"), item = work.Send(draft);
            Assert.True(new HandlerBll().Reject(item, "材料不全", false, null));
            string trace = site.Get("CurWork/wktrace.aspx?assign=" + draft + "&source=wkitem");
            Assert.Contains("已拒签", trace);
            Assert.DoesNotContain("被取消", trace);
            Assert.Contains("已拒签", site.Get("CurWork/TraceEntryList.aspx?proc=" + Proc(draft)));
        }

        [Fact]
        public void TheHomePageSharesTheFilesOfPublishedProcesses()
        {
            long proc = Proc(work.Finish(work.Send(work.Draft("共享")))), arc = 9180001, file = 9180002;
            DbAccess.Execute("update eng_process set deptcatalogoid = 1 where oid = :p0", proc);
            DbAccess.Execute("insert into frm_archives (oid, archivestime, isdeleted, processoid) values (:p0, localtimestamp, 0, :p1)", arc, proc);
            DbAccess.Execute("insert into frm_archivescontent (oid, archivesoid, attachext, attachtype, isattach, isfileok, title) values (:p0, :p1, '.txt', 0, 1, 1, :p2)",
                file, arc, work.Tag + "共享文件");
            string home = site.Get("main.aspx");
            Assert.Contains("viewpubfile(" + file + ", '.txt')", home);
            Assert.Contains(work.Tag + "共享文件.txt", home);
        }

        [Fact]
        public void TheRootDepartmentIsNamed()
        {
            Assert.Contains("【总部】用户", site.Get("Biz/seldeptuser.aspx?rootoid=5000"));
        }

        [Fact]
        public void MonitoringListsShowDatesInChineseForm()
        {
            long item = work.Send(work.Draft("日期"));
            DateTime start = Convert.ToDateTime(DbAccess.Scalar("select starttime from eng_process where oid = :p0", Proc(item)));
            string list = site.Get("WorkMonitoring/PersonWorkDetail.aspx?SelectUserOid=7030&workState=1&retrunDepOid=5000");
            Assert.Contains(start.ToString("yyyy/M/d H:mm:ss"), WorkMaker.Row(list, work.Tag + "日期"));
        }
    }
}
