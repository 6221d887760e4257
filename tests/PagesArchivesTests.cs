using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using norviNia.Core.Database;
using Xunit;

namespace norviNia.Tests
{
    /// <summary>
    /// Archives, documents and published process documents over HTTP against the running site (run/start.sh). The tests
    /// archive as the workflow engine would: a finished process (ENG_PROCESS), its archive (FRM_ARCHIVES, kept in a
    /// department 4343001) with an attached text file (FRM_ARCHIVESCONTENT) whose file lies in the archive folder of
    /// files/configs/fileio.xml: files/archive/yyyy/MM/{process}/{title}{ext}.
    /// </summary>
    public class PagesArchivesTests : IDisposable
    {
        private const long Dep = 4343001, Proc = 4343101, Arc = 4343201, Att = 4343301;
        private static readonly DateTime ArcTime = new DateTime(2026, 3, 4, 10, 0, 0);

        private readonly SiteClient site = new SiteClient();
        private readonly string folder = Path.Combine(Path.GetDirectoryName(typeof(PagesArchivesTests).Assembly.Location), "..", "..",
            "files", "archive", "2026", "03", Proc.ToString());

        public PagesArchivesTests()
        {
            Dispose();
            Db().ExecuteNonQuery("insert into eng_department (oid, parentoid, shortname, isgroup) values (4343001, 5000, 'Q3档案室', 0)");
            Db().ExecuteNonQuery("insert into eng_process (oid, subject, state, procresult, deptcatalogoid, starttime, endtime, initiatoroid, secrecylevel) " +
                "values (4343101, 'Q3采购合同审批', 10, 1, 1, '2026-03-01', '2026-03-04', 10000, 0)");
            Db().ExecuteNonQuery("insert into frm_archives (oid, processoid, catalogoid, createuseroid, archivestime) values (4343201, 4343101, 4343001, 10000, '2026-03-04 10:00')");
            Db().ExecuteNonQuery("insert into frm_archivescontent (oid, archivesoid, isattach, title, attachext) values (4343301, 4343201, 1, 'Q3合同正文', '.txt')");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "Q3合同正文.txt"), "第一条 Q3 contract text", Encoding.Default);
            site.SignIn(SiteClient.AdminId, SiteClient.AdminPwd);
        }

        public void Dispose()
        {
            Db().ExecuteNonQuery("delete from frm_archivescontent where oid between 4343000 and 4343999");
            Db().ExecuteNonQuery("delete from frm_archives where oid between 4343000 and 4343999");
            Db().ExecuteNonQuery("delete from frm_processattach where oid between 4343000 and 4343999");
            Db().ExecuteNonQuery("delete from eng_process where oid between 4343000 and 4343999");
            Db().ExecuteNonQuery("delete from eng_activity where oid between 4343000 and 4343999");
            Db().ExecuteNonQuery("delete from eng_assignment where oid between 4343000 and 4343999");
            Db().ExecuteNonQuery("delete from eng_department where oid between 4343000 and 4343999");
            if (Directory.Exists(folder))
            {
                Directory.Delete(folder, true);
            }
        }

        private static DatabaseHelper Db()
        {
            return new DatabaseHelper();
        }

        [Fact]
        public void ArchiveSearchListsTheDepartmentsArchivesFiltersAndOpensOne()
        {
            site.Get("Top.aspx");
            Assert.Contains("Main.aspx?OID=5000", site.Get("Archives/Menu.aspx"));
            string url = "Archives/Main.aspx?OID=4343001&ShortName=Q3";
            string page = site.Get(url);
            Assert.Contains("Q3采购合同审批", page);
            Assert.Contains("OpenNewWindow(4343201)", page);

            page = site.PostBack(url, page, SiteClient.Form("txtName", "", "txtAttach", "没有的附件", "btnSearch", "搜　索"));
            Assert.Contains("暂无满足条件的档案", page);
            page = site.PostBack(url, page, SiteClient.Form("txtName", "", "txtAttach", "合同正文", "btnSearch", "搜　索"));
            Assert.Contains("Q3采购合同审批", page);

            page = site.Get("Archives/ShowDepArcDocAndAttach.aspx?ArcID=4343201&BizOprType=0");
            Assert.Contains(">Q3采购合同审批</span>", page);
            Assert.Contains("2026-03-04 00:00:00", page);
            Assert.Contains("procattches.aspx?proc=4343101", page);
        }

        [Fact]
        public void ApprovalSheetDownloadsTheTraceOnlyWithItsKey()
        {
            Db().ExecuteNonQuery("insert into eng_activity (oid, processoid, activityname) values (4343501, 4343101, 'Q3部门审核')");
            Db().ExecuteNonQuery("insert into eng_assignment (oid, activityoid, performeroid, entertime, leavetime, state, signopinion) " +
                "values (4343601, 4343501, 10000, '2026-03-02', '2026-03-03', 10, 'Q3同意')");
            string sheet = site.Get("Archives/dltrace.aspx?ProcessOID=4343101&Title=Q3&dt=Zw3o7JdK3jspUgf58hf&bizoid=-1&utf8=1");
            Assert.Contains("（审批单）", sheet);
            Assert.Contains("Q3同意", sheet);
            Assert.Contains("获取审批单失败", site.Get("Archives/dltrace.aspx?ProcessOID=4343101&Title=Q3&dt=x&bizoid=-1"));
        }

        [Fact]
        public void ApprovalSheetIsOnlyForThoseWhoTookPartOrMayViewTheLists()
        {
            Db().ExecuteNonQuery("insert into eng_activity (oid, processoid, activityname, state) values (4343501, 4343101, 'Q3部门审核', 10)");
            Db().ExecuteNonQuery("insert into eng_assignment (oid, activityoid, performeroid, entertime, leavetime, state, signopinion) " +
                "values (4343601, 4343501, 10000, '2026-03-02', '2026-03-03', 10, 'Q3同意')");
            var shenpi = new SiteClient();
            shenpi.SignIn("shenpi", "ecos123");
            string url = "Archives/dltrace.aspx?ProcessOID=4343101&Title=Q3&dt=Zw3o7JdK3jspUgf58hf&bizoid=-1&utf8=1";
            Assert.Contains("未授权访问", shenpi.Get(url));
            Db().ExecuteNonQuery("update eng_assignment set performeroid = 7030 where oid = 4343601");
            Assert.Contains("Q3同意", shenpi.Get(url));
        }

        [Fact]
        public void ConfidentialArchiveShowsNoSubjectAndSearchNeedsTheArchiveLink()
        {
            Assert.Contains("未授权访问", site.Get("Archives/Main.aspx?OID=4343001&ShortName=Q3"));
            site.Get("Top.aspx");
            Db().ExecuteNonQuery("update eng_process set secrecylevel = 1 where oid = 4343101");
            string page = site.Get("Archives/Main.aspx?OID=4343001&ShortName=Q3");
            Assert.Contains("保密业务", page);
            Assert.DoesNotContain(">Q3采购合同审批</a>", page);
        }

        [Fact]
        public void ArchivedTextAttachmentIsShownAndSavedWithABackup()
        {
            Assert.Contains("第一条 Q3 contract text", site.Get("docxs/viewtext.aspx?arccnt=4343301"));

            string url = "docxs/viewtext.aspx?arccnt=4343301&arcsave=1";
            string page = site.Get(url);
            Assert.Contains("btnSave", page);
            site.PostBack(url, page, SiteClient.Form("txtContent", "第一条 改过的 text", "btnSave", "保 存"));
            Assert.Equal("第一条 改过的 text", File.ReadAllText(Path.Combine(folder, "Q3合同正文.txt"), Encoding.Default));
            Assert.Equal(2, Directory.GetFiles(folder).Length);

            File.Delete(Path.Combine(folder, "Q3合同正文.txt"));
            Assert.Contains("找不到文件", site.Get("docxs/viewtext.aspx?arccnt=4343301"));
        }

        [Fact]
        public void CustomViewerTakesAPathOnlyInTheFileStoreFolders()
        {
            string files = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(PagesArchivesTests).Assembly.Location), "..", "..", "..", "files"));
            string url = "docxs/viewcustom.aspx?path=";
            Assert.Contains("没有配置回放信息", site.Get(url + Uri.EscapeDataString(Path.Combine(files, "archive", "2026", "03", Proc.ToString(), "Q3合同正文.txt"))));
            Assert.Contains("未授权访问", site.Get(url + Uri.EscapeDataString(Path.Combine(files, "configs", "fileio.xml"))));
            string notice = Path.Combine(files, "Notice", Proc.ToString());
            Directory.CreateDirectory(notice);
            File.WriteAllText(Path.Combine(notice, "1.txt"), "Q3通知附件");
            string page = site.Get(url + Uri.EscapeDataString(Path.Combine(notice, "1.txt")));
            Directory.Delete(notice, true);
            Assert.Contains("没有配置回放信息", page);
        }

        [Fact]
        public void TextViewerTakesAPathOnlyInTheFileStoreFolders()
        {
            string files = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(PagesArchivesTests).Assembly.Location), "..", "..", "..", "files"));
            Assert.Contains("第一条 Q3 contract text", site.Get("docxs/viewtext.aspx?path=" + Uri.EscapeDataString(Path.Combine(files, "archive", "2026", "03", Proc.ToString(), "Q3合同正文.txt"))));
            File.WriteAllText(Path.Combine(files, "configs", "Q3说明.txt"), "Q3 note beside the folders");
            string page = site.Get("docxs/viewtext.aspx?path=" + Uri.EscapeDataString(Path.Combine(files, "configs", "Q3说明.txt")));
            File.Delete(Path.Combine(files, "configs", "Q3说明.txt"));
            Assert.Contains("未授权访问", page);
        }

        [Fact]
        public void ImageStreamAndOfficeViewersTakeAPathOnlyInTheFileStoreFolders()
        {
            string files = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(PagesArchivesTests).Assembly.Location), "..", "..", "..", "files"));
            File.WriteAllText(Path.Combine(files, "configs", "Q3说明.txt"), "Q3 note beside the folders");
            var pages = new List<string>();
            foreach (string viewer in new[] { "viewimg", "viewstream", "viewms" })
            {
                pages.Add(site.Get("docxs/" + viewer + ".aspx?path=" + Uri.EscapeDataString(Path.Combine(files, "archive", "2026", "03", Proc.ToString(), "Q3合同正文.txt"))));
                pages.Add(site.Get("docxs/" + viewer + ".aspx?path=" + Uri.EscapeDataString(Path.Combine(files, "configs", "Q3说明.txt"))));
            }
            File.Delete(Path.Combine(files, "configs", "Q3说明.txt"));
            for (int i = 0; i < pages.Count; i += 2)
            {
                Assert.Contains("Q3合同正文.txt", pages[i]);
                Assert.DoesNotContain("未授权访问", pages[i]);
                Assert.Contains("未授权访问", pages[i + 1]);
            }
        }

        [Fact]
        public void ProcessAttachmentsOfAnArchiveAreListedAndDownloaded()
        {
            Db().ExecuteNonQuery("insert into frm_processattach (oid, processoid, title, fileext) values (4343401, 4343101, 'Q3合同正文', '.txt')");
            string url = "docxs/procattches.aspx?proc=4343101&view=1&down=1";
            string page = site.Get(url);
            Assert.Contains("setcountinparent('1')", page);
            Assert.Contains("viewAttach(4343101, 'Q3合同正文.txt', 22", page);

            page = site.PostBack(url, page, SiteClient.Form("dloid", "4343101", "dlname", "Q3合同正文.txt",
                "dltimes", "2026-03-01 00:00:00", "dltimee", "2026-03-04 00:00:00"));
            Assert.Contains("Q3 contract text", page);
        }

        [Fact]
        public void NoticePaneDownloadsAnAttachmentWhoseNameHoldsCapitals()
        {
            string url = "CurWork/attches.aspx?source=notice&archive=4343201", page = site.Get(url);
            Assert.Contains("docmd('download', '4343101|Q3合同正文.txt')", page);
            Assert.Contains("Q3 contract text", site.PostBack(url, page, SiteClient.Form("fieldCmd", "download", "fieldArg", "4343101|Q3合同正文.txt")));
        }

        [Fact]
        public void PublishedProcessDocumentsListTheFinishedProcessAndDownloadItsAttachment()
        {
            Assert.Contains("refreshMainFrame(1,", site.Get("pubcat/left.aspx"));
            string url = "pubcat/main.aspx?catoid=1";
            string page = site.Get(url);
            Assert.Contains("Q3采购合同审批", page);
            Assert.Contains("<option value=\"4343301\" attachext=\".txt\" selected>Q3合同正文.txt</option>", page);

            page = site.PostBack(url, page, SiteClient.Form("catoid", "1", "catname", "共享分类", "currentPageNumber", "1", "dlarccontentoid", "4343301"));
            Assert.Contains("Q3 contract text", page);
        }
    }
}
