using System;
using norviNia.Core;
using norviNia.InstanceMessage.Sender;
using norviNia.Utility;
using Xunit;

namespace norviNia.Tests
{
    public class HelpersTests
    {
        [Fact]
        public void ByteLengthCutCountsWideCharsTwiceAndNeverSplitsThem()
        {
            Assert.Equal("中文a…", BaseHelper.GetSubStringByByteLen("中文abc", 0, 5, "…"));
            Assert.Equal("中…", BaseHelper.GetSubStringByByteLen("中文abc", 0, 3, "…"));
            Assert.Equal("中文abc", BaseHelper.GetSubStringByByteLen("中文abc", 0, 7, "…"));
            Assert.Equal("文a", BaseHelper.GetSubStringByByteLen("中文abc", 2, 3));
        }

        [Fact]
        public void CutByByteLenKeepsTheSuffixWithinTheLimit()
        {
            Assert.Equal("中文…", BaseHelper.CutStringByByteLen("中文中文", 6, 0, "…"));
            Assert.Equal("中文", BaseHelper.CutStringByByteLen("中文", 4, 0, "…"));
        }

        [Fact]
        public void DelayTextLeavesOutEmptyParts()
        {
            Assert.Equal("1天2小时", BaseHelper.MinutesToTimeTextDescription(1440 + 120));
            Assert.Equal("0分钟", BaseHelper.MinutesToTimeTextDescription(0));
        }

        [Fact]
        public void InstallerSplitsVirtualDirectoriesAndNormalisesAddresses()
        {
            string service = "10.0.0.1:9000", web = "host-1:8080/app/", console = "10.0.0.2:80/ECO";
            string virWeb, virConsole;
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
            Assert.False(new MsgSender().IsSMSEnabled("tcp://127.0.0.1:1/IMServer"));
            Assert.False(new MsgSender().IsSMSEnabled(" "));
        }

        // The tests below read the database that db/create.sh builds (App.config: MDConnection).

        [Fact]
        public void DepartmentPathsLeaveOutTheRootUnlessAsked()
        {
            Assert.Equal("", PublicAssistant.GetDeptPath(PublicAssistant.RootDeptOID, false));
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
            Assert.Equal(new DateTime(2026, 12, 14, 4, 0, 0),
                PublicAssistant.GetDateTimeAfterDuration(new DateTime(2026, 12, 11, 20, 0, 0), 8 * 3600, true, false, null));
            Assert.Equal(new DateTime(2026, 12, 12, 4, 0, 0),
                PublicAssistant.GetDateTimeAfterDuration(new DateTime(2026, 12, 11, 20, 0, 0), 8 * 3600, false, false, null));
        }
    }
}
