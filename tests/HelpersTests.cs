using System;
using norviNia.Core;
using norviNia.Core.Meta;
using norviNia.Core.Meta.Objects;
using norviNia.InstanceMessage.Sender;
using norviNia.Utility;
using norviNia.Web.Common;
using norviNia.Web.Common.SysBizInfo;
using Xunit;

namespace norviNia.Tests
{
    public class HelpersTests
    {
        [Fact]
        public void ByteLengthCutCountsWideCharsTwiceAndNeverSplitsThem()
        {
            // Wide characters count 2 bytes: 中(2)+文(2)+a(1) fills 5, so a cut suffix follows. With
            // 3 bytes, 文 would make 4, so only 中 stays. With 7 the whole string (2+2+3) fits and
            // gets no suffix.
            Assert.Equal("中文a…", BaseHelper.GetSubStringByByteLen("中文abc", 0, 5, "…"));
            Assert.Equal("中…", BaseHelper.GetSubStringByByteLen("中文abc", 0, 3, "…"));
            Assert.Equal("中文abc", BaseHelper.GetSubStringByByteLen("中文abc", 0, 7, "…"));
            // The start is counted in bytes too: 2 skips 中, then 文(2)+a(1) fills 3.
            Assert.Equal("文a", BaseHelper.GetSubStringByByteLen("中文abc", 2, 3));
        }

        [Fact]
        public void CutByByteLenKeepsTheSuffixWithinTheLimit()
        {
            // 中文中文 is 8 bytes. The suffix's own width comes out of the 6, so only 中文 stays, not
            // 中文中.
            Assert.Equal("中文…", BaseHelper.CutStringByByteLen("中文中文", 6, 0, "…"));
            // 中文 is 4 bytes and fits whole, so no suffix is added.
            Assert.Equal("中文", BaseHelper.CutStringByByteLen("中文", 4, 0, "…"));
        }

        [Fact]
        public void DelayTextLeavesOutEmptyParts()
        {
            // 1560 minutes are 1 day 2 hours; the zero minutes are left out.
            Assert.Equal("1天2小时", BaseHelper.MinutesToTimeTextDescription(1440 + 120));
            // When every part is zero, the minutes are still written.
            Assert.Equal("0分钟", BaseHelper.MinutesToTimeTextDescription(0));
        }

        [Fact]
        public void InstallerSplitsVirtualDirectoriesAndNormalisesAddresses()
        {
            string service = "10.0.0.1:9000", web = "host-1:8080/app/", console = "10.0.0.2:80/ECO";
            string virWeb, virConsole;
            // Ports are dropped from the service and console addresses but kept in the web one;
            // the path after the host becomes the virtual directory without its slashes.
            BaseHelper.FormulizeAllAddresses2(ref service, ref web, ref console, out virWeb, out virConsole);
            Assert.Equal("10.0.0.1", service);
            Assert.Equal("host-1:8080", web);
            Assert.Equal("10.0.0.2", console);
            Assert.Equal("app", virWeb);
            Assert.Equal("ECO", virConsole);
        }

        [Fact]
        public void SmsIsOffWhenTheMessageServerIsAbsent()
        {
            // Nothing listens on port 1, and a blank address names no server; both give false.
            Assert.False(new MsgSender().IsSMSEnabled("tcp://127.0.0.1:1/IMServer"));
            Assert.False(new MsgSender().IsSMSEnabled(" "));
        }

        // The tests below read the database that db/create.sh builds (App.config: MDConnection).

        [Fact]
        public void DepartmentPathsLeaveOutTheRootUnlessAsked()
        {
            Assert.Equal("业务部", PublicAssistant.GetDeptPath(7010, false));
            // the root alone is named (the department choice of the business data index lists it)
            Assert.Equal("总部", PublicAssistant.GetDeptPath(PublicAssistant.RootDeptOID, false));
            Assert.Equal("总部", PublicAssistant.GetDeptPath(PublicAssistant.RootDeptOID, true));
            PublicAssistant.asDeptPostUserInfo info = PublicAssistant.GetDeptPostUserInfo(10000, 10201, true);
            Assert.Equal("系统管理员", info.userName);
            Assert.Equal("综合岗", info.postName);
            Assert.Equal("总部", info.postDeptPath);
        }

        [Fact]
        public void RightsComeFromTheUsersPosts()
        {
            Assert.True(PublicAssistant.IsUserHasRight(10000, "根机构流转监控权"));
            Assert.False(PublicAssistant.IsUserHasRight(10000, "没有这项权限"));
            Assert.Single(PublicAssistant.GetRootDeptsThatUserHasRight(10000, "部门流转监控权", "根机构流转监控权").Rows);
        }

        [Fact]
        public void LimitsSkipTheWeekendWhenWorkingDaysCount()
        {
            // 2026-12-11 is a Friday; no working days are set in the database, so Monday to Friday work.
            Assert.Equal(new DateTime(2026, 12, 14, 10, 0, 0), PublicAssistant.GetFirstWorkDate(new DateTime(2026, 12, 12, 10, 0, 0)));
            // Friday 20:00 plus 8 hours: 4 hours reach midnight, the weekend is skipped, and 4
            // more end Monday 04:00. Without working days the result is Saturday 04:00.
            Assert.Equal(new DateTime(2026, 12, 14, 4, 0, 0),
                PublicAssistant.GetDateTimeAfterDuration(new DateTime(2026, 12, 11, 20, 0, 0), 8 * 3600, true, false, null));
            Assert.Equal(new DateTime(2026, 12, 12, 4, 0, 0),
                PublicAssistant.GetDateTimeAfterDuration(new DateTime(2026, 12, 11, 20, 0, 0), 8 * 3600, false, false, null));
        }
        [Fact]
        public void UnsetSettingsGiveTheirDefaults()
        {
            // These settings are not in the database, so each property gives its default.
            SysBizString settings = SysBizString.Instance;
            Assert.Equal(30, settings.DBCommandTimeout);
            Assert.Equal(PublicAssistant.RootDeptOID, settings.DepRoot);
            Assert.False(settings.AllowInitiatorCancelProcess);
            Assert.True(settings.AllowMonitorCancelProcess);
            Assert.Equal("M", settings.TimeLimitPrecision);
            Assert.Equal(4, settings.MultiLineTextRowsInInputUI);
            Assert.Empty(settings.xbizDataBuildInCols);
            Assert.Null(settings.ECOSConfiguration);
        }

        [Fact]
        public void OpenWorkIsLateUntilNowWhileTheProcessRunsAndDoneWorkUntilItLeft()
        {
            DateTime limit = DateTime.Now.AddMinutes(-90);
            TraceEntry open = new TraceEntry { State = AssignmentState.签收未办, LimitDate = limit };
            // The limit passed 90 minutes ago; 89 allows for rounding of the elapsed time.
            Assert.InRange(open.GetDelayedMinutes(ProcessState.运行中), 89, 90);
            Assert.False(open.IsDelayed(ProcessState.Suspended));

            TraceEntry done = new TraceEntry { State = AssignmentState.已转交, LimitDate = limit, LeaveTime = limit.AddMinutes(30) };
            // Done work is late only until it left: 30 minutes past the limit.
            Assert.Equal(30, done.GetDelayedMinutes(ProcessState.正常结束));
            done.LeaveTime = limit.AddMinutes(-1);
            Assert.False(done.IsDelayed(ProcessState.正常结束));
            // Unsigned work with no limit is never late.
            Assert.False(new TraceEntry { State = AssignmentState.未签收 }.IsDelayed(ProcessState.运行中));
        }

        [Fact]
        public void GanttChartDrawsTheTraceOfAProcess()
        {
            DateTime start = new DateTime(2026, 12, 1, 9, 0, 0);
            TraceEntryList trace = new TraceEntryList();
            trace.Add(new TraceEntry { AssignOID = 1, ActivityName = "拟稿", PerformerOID = 10000, PerformerPostOID = 10201,
                State = AssignmentState.已转交, EnterTime = start, LeaveTime = start.AddHours(2), ToAssignOIDs = new long[] { 2 } });
            trace.Add(new TraceEntry { AssignOID = 2, ActivityName = "审核", PerformerOID = 10000, PerformerPostOID = 10201,
                State = AssignmentState.签收未办, EnterTime = start.AddHours(2), LimitDate = start.AddDays(1) });
            Process proc = new Process { Oid = 1, Subject = "请假申请", State = ProcessState.运行中 };

            int width, height;
            byte[] png = new ADClass2().GenGanttChart(proc, trace, System.Drawing.Imaging.ImageFormat.Png, out width, out height);
            Assert.True(width > 0 && height > 0);
            // A PNG file starts with 0x89 and the letters PNG.
            Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, new ArraySegment<byte>(png, 0, 4));
            // each task's name cell (10-60 mm across, its three 5 mm rows below the three header rows) holds drawn text
            using (System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(new System.IO.MemoryStream(png)))
            {
                // Pixels per millimetre, at 25.4 mm to the inch.
                float mm = bmp.HorizontalResolution / 25.4f;
                for (int task = 0; task < 2; task++)
                {
                    int dark = 0;
                    // The headers take 15 mm and each task takes 15 mm. Task 0 is scanned from 16
                    // to 29 mm and across from 11 to 59 mm, a 1 mm margin inside the cell that
                    // keeps its borders out of the count.
                    for (int x = (int)(11 * mm); x < 59 * mm; x++)
                        for (int y = (int)((16 + 15 * task) * mm); y < (29 + 15 * task) * mm; y++)
                            if (bmp.GetPixel(x, y).GetBrightness() < 0.5f) dark++;
                    Assert.True(dark > 20, "task " + (task + 1) + ": " + dark);
                }
            }
            // Without a trace no chart is drawn.
            Assert.Null(new ADClass2().GenGanttChart(proc, null, System.Drawing.Imaging.ImageFormat.Png));
        }
    }
}
