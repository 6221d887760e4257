using System;
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using norviNia.Core.Engine.EAPI;
using norviNia.Web.Business.CurWork;
using norviNia.Web.OracleDAL;
using Xunit;

namespace norviNia.Tests
{
    /// <summary>
    /// The merged pages from where their users start (checked end to end), over HTTP against the
    /// running site: the portal's entries, the notice pickers, a free flow's draft, a refused and sent-again work item,
    /// the monitoring's process page.
    /// </summary>
    public class PagesEndToEndTests : IDisposable
    {
        private readonly WorkMaker work = new WorkMaker();
        private readonly SiteClient site = new SiteClient();

        public PagesEndToEndTests()
        {
            site.SignIn(SiteClient.AdminId, SiteClient.AdminPwd);
        }

        public void Dispose()
        {
            work.Dispose();
        }

        // A work page opened as the lists open it: its request registered first.
        private string WorkPage(string arg, long oid, string source)
        {
            site.Get("Common/utl.aspx?cmd=regrequest&sk=" + oid + source);
            return site.Get("CurWork/main.aspx?" + arg + "=" + oid + "&source=" + source);
        }

        [Fact]
        public void PortalMenuReachesWorkInHandSubmittedWorkAndTheSearch()
        {
            string script = site.Get("Js/CurWork/Include_Script0.js");
            // Flag 3 is 在办工作 as the portal's work counts link it (Frame.aspx?Flag=3).
            Assert.Contains("[3, \"在办工作\", \"CurWork/AcceptedWork.aspx\"]", script);
            Assert.Contains("\"CurWork/SubmittedWork.aspx\"]", script);
            Assert.Contains("\"CurWork/WorkSearch.aspx\"]", script);
        }

        [Fact]
        public void TopBarLaysItsModulesSideBySideAndTheirButtonsCanBeSeen()
        {
            string top = site.Get("Top.aspx");
            Assert.Contains("display: table-cell\" align=\"center\" id=\"td6\"", top);
            byte[] gif = site.Http.GetByteArrayAsync("Images/Topmenu/" + Uri.EscapeDataString("归档检索") + ".gif").Result;
            Assert.True(gif[6] + gif[7] * 256 > 16);
        }

        [Fact]
        public void TopBarsDataManagementAndTheBusinessDataTreeShowTheirImages()
        {
            try
            {
                // the top bar shows 数据管理 once data tables exist
                DbAccess.Execute("insert into mis_tb (oid, tablename, cnname) values (9640101, 'HD11_TB', 'HD11表')");
                var missing = new List<string>();
                foreach (Match m in Regex.Matches(site.Get("Top.aspx") + site.Get("biz/xbizdataindex.aspx").Replace("../Images/", "Images/"), "src=\"(Images/[^\"]+)\""))
                {
                    if (site.Http.GetAsync(m.Groups[1].Value).Result.StatusCode != HttpStatusCode.OK) missing.Add(m.Groups[1].Value);
                }
                Assert.Empty(missing);
            }
            finally
            {
                DbAccess.Execute("delete from mis_tb where oid = 9640101");
            }
        }

        [Fact]
        public void CustomBusinessPageLoadsItsStyleSheetAndTreeImages()
        {
            // 物品采购计划 of the home page's work block: its style sheet, tree lines and node icons
            MatchCollection ms = Regex.Matches(site.Get("custbiz/frm.aspx?o=86060"), "(?:src|href)=\"\\.\\./([^\"]+)\"");
            Assert.True(ms.Count >= 5);
            var missing = new List<string>();
            foreach (Match m in ms)
            {
                if (site.Http.GetAsync(m.Groups[1].Value).Result.StatusCode != HttpStatusCode.OK) missing.Add(m.Groups[1].Value);
            }
            Assert.Empty(missing);
        }

        [Fact]
        public void NoticeDepartmentPickerListsEachDepartmentOnce()
        {
            string page = site.Get("SelectOptions/SelectBulletinNotice/SelectMultipyDep.aspx?depOid=5000&SelectDepoids=");
            Assert.Single(Regex.Matches(page, ">业务部<"));
        }

        [Fact]
        public void FreeFlowDraftFiledUnderALaterCategoryOpens()
        {
            string page = site.PostBack("CurWork/NewBizWork.aspx", SiteClient.Form("rblBizCharacter", "2", "ddlDeptCatalog", "7040",
                "txtSubject", work.Tag + "自由", "btnSave", " 下一步 "));
            page = site.PostBack("CurWork/NewBizWork.aspx", page, SiteClient.Form("btnSubmit", " 下一步 "));
            long draft = long.Parse(Regex.Match(page, "var newassign = \"(\\d+)\"").Groups[1].Value);
            string main = WorkPage("assign", draft, "wkitem");
            Assert.Contains("<option selected=\"selected\" value=\"7040\">", main);
            Assert.Single(Regex.Matches(Regex.Match(main, "<select[^>]*ddlDeptBizCatalog.*?</select>", RegexOptions.Singleline).Value, "selected=\"selected\""));
        }

        [Fact]
        public void WorkSentAgainAfterARefusalIsTakenBack()
        {
            long draft = work.Draft("拒签后收回");
            HandlerBll hb = new HandlerBll();
            Assert.True(hb.Reject(work.Send(draft), "资料不全", false, null), hb.Error);
            long again = work.Send(draft);
            Assert.Contains(work.Tag + "拒签后收回", WorkMaker.Row(site.Get("CurWork/SubmittedWork.aspx"), "拒签后收回"));
            Assert.DoesNotContain("审批人,审批人", site.Get("CurWork/SubmittedWork.aspx"));
            Assert.True(new WorkListHandler().TakeBack(draft, false));
            Assert.Equal(20L, DbAccess.ScalarInt64("select state from eng_assignment where oid = :p0", again));
        }

        [Fact]
        public void MonitoringOpensTheProcessPageWhoseHistoryUrgesAndChangesTheTimeLimit()
        {
            long item = work.Send(work.Draft("监控"));
            long proc = WorkMaker.Proc(item);
            string list = site.Get("WorkMonitoring/PersonWorkDetail.aspx?SelectUserOid=7030&workState=0&retrunDepOid=5000&UserOrder=&orderDireUser=");
            Assert.Contains("javascript:OpenWorkFlowDetialInfo(" + proc + ")", list);
            Assert.Contains("wkcomm_showprocui(vRecordOid, 'wkmonitor'", list);
            string trace = site.Get("CurWork/wktrace.aspx?proc=" + proc + "&source=wkmonitor");
            Assert.Contains("javascript:onduban(7030, '审批人', " + item + ");", trace);
            Assert.Contains("javascript:modifyactlmtdt(" + item + ");", trace);
        }
    }
}
