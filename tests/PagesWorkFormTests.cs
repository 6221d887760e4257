using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using norviNia.Core.Meta.EAPI;
using norviNia.Web.Business.CurWork;
using norviNia.Web.OracleDAL;
using Xunit;

namespace norviNia.Tests
{
    /// <summary>
    /// The panes of a work item over HTTP against the running site, on the seeded flow 两步审批 with its form 费用申请单 (table
    /// BIZ_FYSQ) and its data form 费用明细 (XBIZ_FYMX): the form (CurWork/oldform* pages), business-data rows (xforms/xbiztb,
    /// xbizrec), attachments (CurWork/attches, UpLoadAttach, ShowEditTxt, ShowAttachFile, GetDoc, SaveDoc) and opinions
    /// (CurWork/opinion with the approver's seeded common phrase).
    /// </summary>
    public partial class PagesWorkFormTests : IDisposable
    {
        private const long UserB = 7030, PostB = 7020;
        private readonly string tag = "PF" + DateTime.Now.Ticks % 100000;
        private readonly SiteClient site = new SiteClient();

        public PagesWorkFormTests()
        {
            site.SignIn(SiteClient.AdminId, SiteClient.AdminPwd);
        }

        public void Dispose()
        {
            const string procs = "(select oid from eng_process where subject like :p0)";
            DbAccess.Execute("delete from biz_fysq where processoid in " + procs, tag + "%");
            DbAccess.Execute("delete from xbiz_fymx where procoid in " + procs, tag + "%");
            DbAccess.Execute("delete from eng_activityform where processoid in " + procs, tag + "%");
            DbAccess.Execute("delete from eng_processform where processoid in " + procs, tag + "%");
            DbAccess.Execute("delete from frm_activityattach where activityoid in (select oid from eng_activity where processoid in " + procs + ")", tag + "%");
            DbAccess.Execute("delete from eng_assignlog where assignoid in (select a.oid from eng_assignment a inner join eng_activity b on a.activityoid = b.oid " +
                "where b.processoid in " + procs + ")", tag + "%");
            DbAccess.Execute("delete from eng_assignment where activityoid in (select oid from eng_activity where processoid in " + procs + ")", tag + "%");
            DbAccess.Execute("delete from eng_activity where processoid in " + procs, tag + "%");
            DbAccess.Execute("delete from eng_process where subject like :p0", tag + "%");
            DbAccess.Execute("update eng_xbiztablecolumn set dataformat = null where tablename = 'XBIZ_FYMX' and columnname = 'JE'");
        }

        // A draft of the flow from the start page; returns its work item.
        private long Draft(string subject)
        {
            string page = site.PostBack("CurWork/NewBizWork.aspx", SiteClient.Form("txtSubject", tag + subject, "txtSelBizOID", "7060", "btnSave", " 下一步 "));
            return long.Parse(Regex.Match(page, "var newassign = \"(\\d+)\"").Groups[1].Value);
        }

        private static string Value(string page, string id)
        {
            return WebUtility.HtmlDecode(Regex.Match(page, "id=\"" + id + "\"[^>]*value=\"([^\"]*)\"|value=\"([^\"]*)\"[^>]*id=\"" + id + "\"").Groups[1].Value);
        }

        // The form's HTML with values in its fields, as the form page's script posts it to oldformsave.aspx.
        private string Save(string query, string content, string sqr, string je, string sy)
        {
            string html = content.Replace("tbcolname=\"BIZ_FYSQ.SQR\"", "tbcolname=\"BIZ_FYSQ.SQR\" value=\"" + sqr + "\"")
                .Replace("tbcolname=\"BIZ_FYSQ.JE\"", "tbcolname=\"BIZ_FYSQ.JE\" value=\"" + je + "\"").Replace("</textarea>", sy + "</textarea>");
            return site.Http.PostAsync("CurWork/oldformsave.aspx?" + query, new StringContent(Uri.EscapeDataString(html), Encoding.UTF8, "text/plain"))
                .Result.Content.ReadAsStringAsync().Result;
        }

        [Fact]
        public void FormIsFilledInSavedShownReadOnlyAndPrinted()
        {
            long assign = Draft("表单");
            long form = DbAccess.ScalarInt64("select f.oid from eng_activityform f inner join eng_assignment a on a.activityoid = f.activityoid where a.oid = :p0", assign);
            long proc = DbAccess.ScalarInt64("select processoid from eng_activityform where oid = :p0", form);
            string title = Uri.EscapeDataString("费用申请单"), q = "assign=" + assign + "&form=" + form + "&title=" + title + "&source=wkitem";

            string frames = site.Get("CurWork/oldform.aspx?" + q + "&cansave=1&canprint=1&prtflag=1");
            Assert.Contains("src=\"oldformbar.aspx?" + q, frames);
            Assert.Contains("src=\"oldformcnt.aspx?" + q, frames);
            Assert.Contains("id=\"imgbtnSave\"", site.Get("CurWork/oldformbar.aspx?" + q + "&cansave=1&canprint=1"));
            string content = site.Get("CurWork/oldformcnt.aspx?" + q + "&cansave=1");
            Assert.Contains("_tbSchema['BIZ_FYSQ.SQR']=new Array('申请人','varchar2',100,0,0,'','',0);", content);

            Assert.Equal("0不能保存表单：【申请人】值不能为空。", Save(q, content, "", "88.5", "出差"));
            Assert.Equal(0L, DbAccess.ScalarInt64("select count(*) from biz_fysq where processoid = :p0", proc));
            Assert.Equal("1保存成功。", Save(q, content, "张三", "88.5", "出差"));
            var row = DbAccess.Query("select sqr, je, sy from biz_fysq where processoid = :p0 and formtitle = '费用申请单'", proc).Rows[0];
            Assert.Equal(new object[] { "张三", 88.50m, "出差" }, row.ItemArray);

            string bar = site.Get("CurWork/oldformbar.aspx?" + q + "&cansave=0&canprint=1");
            Assert.DoesNotContain("imgbtnSave", bar);
            Assert.Contains("id=\"imgbtnPrint\"", bar);
            Assert.Contains("tbcolname=\"BIZ_FYSQ.SQR\" value=\"张三\"", site.Get("CurWork/oldformcnt.aspx?" + q + "&cansave=0"));
            string view = site.Get("CurWork/oldformcnt.aspx?proc=" + proc + "&title=" + title + "&source=wksearch");
            Assert.Contains("function _resetformimagesurl()", view);
            Assert.Contains("onload=\"_resetformimagesurl()\"", view);
            Assert.Contains(">出差</textarea>", view);

            string print = site.Get("CurWork/oldformprt.aspx?" + q + "&canprint=1&prtflag=1");
            Assert.Contains("打印表单【费用申请单】", print);
            string src = WebUtility.HtmlDecode(Regex.Match(print, "<iframe id=\"ecooffrm\"[^>]*src=\"([^\"]+)\"").Groups[1].Value);
            Assert.Contains("sc=oldformprt", src);
            Assert.Contains("OFramerOCX", site.Get(src.Substring(src.IndexOf("OFramer/"))));
            string geturl = WebUtility.UrlDecode(Regex.Match(src, "geturl=([^&]+)").Groups[1].Value);
            string printed = site.Get(geturl.TrimStart('/'));
            Assert.Contains("value=\"张三\"", printed);
            Assert.Contains("readonly=\"readonly\"", printed);
        }

        [Fact]
        public void BusinessDataRowsAreAddedChangedAndDeleted()
        {
            long assign = Draft("明细");
            long proc = DbAccess.ScalarInt64("select b.processoid from eng_assignment a inner join eng_activity b on a.activityoid = b.oid where a.oid = :p0", assign);
            string tb = "xforms/xbiztb.aspx?assign=" + assign + "&xform=80003&source=wkitem", rec = "xforms/xbizrec.aspx?xbiz=XBIZ_FYMX&assign=" + assign + "&post=10100";
            Assert.Contains("javascript:onadd()", site.Get(tb));

            Assert.Contains("值不能为空。", site.PostBack(rec, SiteClient.Form("_xbizcol_XM", "", "_xbizcol_JE", "10", "btnOK", "确定添加")));
            Assert.Contains("window.parent.onreload()", site.PostBack(rec, SiteClient.Form("_xbizcol_XM", "机票", "_xbizcol_JE", "1200", "btnOK", "确定添加")));
            var row = DbAccess.Query("select oid, je, creatorassignoid, state from xbiz_fymx where procoid = :p0", proc).Rows[0];
            Assert.Equal(new object[] { 1200m, assign, 2L }, new[] { row["je"], row["creatorassignoid"], row["state"] });
            string pks = "OID = " + row["oid"];
            Assert.Contains("onedit('" + pks + "')", site.Get(tb));

            string edit = rec + "&pks=" + Uri.EscapeDataString(pks);
            Assert.Contains("value=\"机票\"", site.Get(edit));
            site.PostBack(edit, SiteClient.Form("_xbizcol_XM", "机票", "_xbizcol_JE", "1350.5", "btnOK", "确定修改"));
            Assert.Equal(1350.5m, DbAccess.Scalar("select je from xbiz_fymx where procoid = :p0", proc));
            DbAccess.Execute("update eng_xbiztablecolumn set dataformat = 'N#,##0.00' where tablename = 'XBIZ_FYMX' and columnname = 'JE'");
            site.PostBack(edit, SiteClient.Form("_xbizcol_XM", "机票", "_xbizcol_JE", "12345678.91", "btnOK", "确定修改"));
            Assert.Contains("12,345,678.91", site.PostBack(tb, SiteClient.Form("ddlProcFlag", "1", "fieldCmd", "switchview", "fieldArg", "1")));
            Assert.Contains("该记录可能已被其他用户删除", site.Get(rec + "&pks=" + Uri.EscapeDataString("XM = '机票'")));
            long other = Draft("明细乙");
            site.PostBack("xforms/xbizrec.aspx?xbiz=XBIZ_FYMX&assign=" + other + "&post=10100", SiteClient.Form("_xbizcol_XM", "酒店", "_xbizcol_JE", "300", "btnOK", "确定添加"));
            string otherRow = rec + "&pks=" + Uri.EscapeDataString("OID = " + DbAccess.Scalar("select oid from xbiz_fymx where creatorassignoid = :p0", other));
            Assert.Contains("该记录不属于此业务", site.PostBack(otherRow, SiteClient.Form("_xbizcol_XM", "酒店", "_xbizcol_JE", "1", "btnOK", "确定修改")));
            Assert.Equal(300m, DbAccess.Scalar("select je from xbiz_fymx where creatorassignoid = :p0", other));

            string list = site.PostBack(tb, site.Get(tb), SiteClient.Form("fieldCmd", "delete", "fieldArg", pks));
            Assert.DoesNotContain("onedit('" + pks + "')", list);
            Assert.Equal(0L, DbAccess.ScalarInt64("select count(*) from xbiz_fymx where procoid = :p0", proc));
        }

        // Uploads files with titles in the upload dialog; returns the answer.
        private string Upload(long assign, params (string title, string name, byte[] bytes)[] files)
        {
            string url = "CurWork/UpLoadAttach.aspx?AssignOID=" + assign + "&oldui=1", page = site.Get(url);
            var form = new MultipartFormDataContent();
            foreach (Match m in Regex.Matches(page, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
            {
                form.Add(new StringContent(WebUtility.HtmlDecode(m.Groups[2].Value)), m.Groups[1].Value);
            }
            for (int i = 0; i < files.Length; i++)
            {
                form.Add(new ByteArrayContent(files[i].bytes), "File" + (i + 1), files[i].name);
                form.Add(new StringContent(files[i].title), "txtTitle" + (i + 1));
            }
            form.Add(new StringContent("上 传"), "UploadButton");
            return site.Http.PostAsync(url, form).Result.Content.ReadAsStringAsync().Result;
        }

        [Fact]
        public void AttachmentsAreUploadedEditedDeletedAndDownloaded()
        {
            long assign = Draft("附件");
            byte[] zip = new byte[3000];
            new Random(9).NextBytes(zip);
            string answer = Upload(assign, ("说明", "a.txt", Encoding.UTF8.GetBytes("第一版")), ("数据", "b.zip", zip));
            Assert.Equal(2, Regex.Matches(answer, "上传成功。").Count);
            Assert.Contains("该业务中已经存在附件【说明.txt】。", Upload(assign, ("说明", "c.txt", new byte[] { 65 })));
            // the older pane (AttachFile.aspx) deletes only for the item's handler
            string older = "CurWork/AttachFile.aspx?AssignOID=" + assign + "&ReadOnly=false";
            Assert.Contains("id=\"btnDelete\"", site.Get(older));
            SiteClient other = new SiteClient();
            other.SignIn("shenpi", "ecos123");
            string otherPane = other.Get(older);
            Assert.DoesNotContain("id=\"btnDelete\"", otherPane);
            other.PostBack(older, otherPane, SiteClient.Form("DataList1$ctl00$chkActualPost", "on", "DataList1$ctl01$chkActualPost", "on", "btnDelete.x", "1", "btnDelete.y", "1"));
            Assert.Equal(2L, DbAccess.ScalarInt64("select count(*) from frm_activityattach where activityoid = (select activityoid from eng_assignment where oid = :p0)", assign));

            string pane = "CurWork/attches.aspx?assign=" + assign + "&source=wkitem", list = site.Get(pane);
            Assert.Contains("id=\"imgbtnUpLoad\"", list);
            long txt = long.Parse(Regex.Match(list, "viewAttach\\(" + assign + ", (\\d+), '说明.txt', '.txt', 1, 'false'\\)").Groups[1].Value);
            long dat = long.Parse(Regex.Match(list, "docmd\\('download', '(\\d+)\\|数据.zip'\\)").Groups[1].Value);

            string editor = "CurWork/ShowEditTxt.aspx?AssignOID=" + assign + "&FileOID=" + txt + "&ReadOnly=false&source=wkitem", page = site.Get(editor);
            Assert.Contains(">第一版</textarea>", page);
            Assert.Contains("保存成功！", site.PostBack(editor, page, SiteClient.Form("txtCont", "第二版", "btnSave", "保 存")));
            Assert.Contains(">第二版</textarea>", site.Get(editor));

            // the document control's pages: the file is streamed to it and the one it posts back is saved
            string office = site.Get("CurWork/ShowAttachFile.aspx?AssignOID=" + assign + "&FileOID=" + dat + "&ReadOnly=false&source=wkitem");
            string getDoc = WebUtility.UrlDecode(Regex.Match(office, "geturl=([^&\"]+)").Groups[1].Value);
            Assert.Equal(zip, site.Http.GetByteArrayAsync(getDoc).Result);
            var posted = new MultipartFormDataContent();
            posted.Add(new ByteArrayContent(new byte[] { 1, 2, 3 }), "file", "数据.zip");
            Assert.Equal("succeeded.", site.Http.PostAsync(WebUtility.HtmlDecode(Value(office, "txtsaveurl")).TrimStart('/'), posted).Result.Content.ReadAsStringAsync().Result);

            var download = new FormUrlEncodedContent(new Dictionary<string, string> {
                { "__VIEWSTATE", Value(list, "__VIEWSTATE") }, { "fieldCmd", "download" }, { "fieldArg", dat + "|数据.zip" } });
            Assert.Equal(new byte[] { 1, 2, 3 }, site.Http.PostAsync(pane, download).Result.Content.ReadAsByteArrayAsync().Result);

            list = site.PostBack(pane, list, SiteClient.Form("fieldCmd", "delete", "fieldArg", txt + "|说明.txt"));
            Assert.DoesNotContain("说明.txt", list);
            Assert.Contains("数据.zip", list);
        }

        [Fact]
        public void MonitoringViewOfARunningProcessListsAndDownloadsItsAttachment()
        {
            long assign = Draft("监控附件");
            Assert.Contains("上传成功。", Upload(assign, ("说明", "a.txt", Encoding.UTF8.GetBytes("第一版"))));
            long proc = DbAccess.ScalarInt64("select b.processoid from eng_assignment a inner join eng_activity b on a.activityoid = b.oid where a.oid = :p0", assign);
            string pane = "CurWork/attches.aspx?proc=" + proc + "&source=wkmonitor", list = site.Get(pane);
            Assert.Contains("docmd('download', '" + proc + "|说明.txt')", list);
            Assert.Equal("第一版", site.PostBack(pane, list, SiteClient.Form("fieldCmd", "download", "fieldArg", proc + "|说明.txt")));
        }

        [Fact]
        public void TraceItemFormOpensForTheProcessParticipantsOnly()
        {
            HandlerBll hb = new HandlerBll();
            long draft = Draft("跟踪");
            long form = DbAccess.ScalarInt64("select f.oid from eng_activityform f inner join eng_assignment a on a.activityoid = f.activityoid where a.oid = :p0", draft);
            string url = "CurWork/oldformcnt.aspx?assign=" + draft + "&form=" + form + "&source=traceitem";
            string procUrl = "CurWork/oldformcnt.aspx?proc=" + DbAccess.ScalarInt64("select processoid from eng_activityform where oid = :p0", form) + "&title=" + Uri.EscapeDataString("费用申请单");
            SiteClient b = new SiteClient();
            b.SignIn("shenpi", "ecos123");
            Assert.Contains("非法访问。", b.Get(url));
            Assert.Contains("非法访问。", b.Get(url.Replace("oldformcnt", "oldformprtcnt")));
            Assert.Contains("非法访问。", b.Get(procUrl));
            Assert.Contains("非法访问。", b.Get(procUrl.Replace("oldformcnt", "oldformprtcnt")));
            ActivityInstructionList ais = hb.GetSubmitInstruction(draft).ActivityInstructions;
            ais[0].PerformerInstructions.Add(new PerformerInstruction(UserB, PostB, 0, 0));
            Assert.True(hb.SubmitBizWork(draft, ais, false, null), hb.Error);
            Assert.Contains("tbcolname=\"BIZ_FYSQ.SQR\"", b.Get(url));
            Assert.DoesNotContain("非法访问。", b.Get(url.Replace("oldformcnt", "oldformprtcnt")));
            Assert.Contains("tbcolname=\"BIZ_FYSQ.SQR\"", b.Get(procUrl));
            Assert.Contains("tbcolname=\"BIZ_FYSQ.SQR\"", b.Get(procUrl.Replace("oldformcnt", "oldformprtcnt")));
        }

        [Fact]
        public void OpinionIsWrittenWithACommonPhrase()
        {
            HandlerBll hb = new HandlerBll();
            long draft = Draft("意见");
            ActivityInstructionList ais = hb.GetSubmitInstruction(draft).ActivityInstructions;
            ais[0].PerformerInstructions.Add(new PerformerInstruction(UserB, PostB, 0, 0));
            Assert.True(hb.SubmitBizWork(draft, ais, false, null), hb.Error);
            long item = DbAccess.ScalarInt64("select assignoid from eng_assignlog where fromassignoid = :p0", draft);
            Assert.True(hb.act(item), hb.Error);

            SiteClient b = new SiteClient();
            b.SignIn("shenpi", "ecos123");
            string url = "CurWork/opinion.aspx?assign=" + item + "&source=wkitem", page = b.Get(url);
            Assert.Contains("请输入处理意见", page);
            Assert.Contains("<option value=\"同意，请按规定办理。\">同意，请按规定办理。</option>", page);
            page = b.PostBack(url, page, SiteClient.Form("txtOpinion", "同意，请按规定办理。", "btnOK", "保 存"));
            Assert.Contains("onok()", page);
            Assert.Equal("1同意，请按规定办理。", Value(page, "hdtxtSubOpinion"));
            Assert.Equal("同意，请按规定办理。", DbAccess.Scalar("select signopinion from eng_assignment where oid = :p0", item));
            Assert.Contains("同意，请按规定办理。</textarea>", b.Get(url));
            Assert.Contains("查看处理意见", b.Get("CurWork/opinion.aspx?assign=" + item + "&source=traceitem"));
        }
    }
}
