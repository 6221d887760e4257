using System;
using System.IO;
using System.Text.RegularExpressions;
using norviNia.Web.OracleDAL;
using Xunit;

namespace norviNia.Tests
{
    /// <summary>
    /// The field helpers of a work item's form over HTTP against the running site, on 费用申请单 (db/81: the category
    /// from the dictionary 费用类别, the project's number and name from a row of XBIZ_XM): the form includes its script, the
    /// scripts define what the fields and the helper pages call, and the helpers answer with the values the scripts put back.
    /// </summary>
    public partial class PagesWorkFormTests
    {
        /// <summary>the script at the address, relative to the page's</summary>
        private string Script(string page, string src)
        {
            return site.Get(new Uri(new Uri(new Uri(SiteClient.Root), page), src).ToString());
        }

        [Fact]
        public void FieldHelpersAnswerWithTheValuesTheFormScriptPutsInTheFields()
        {
            long assign = Draft("字段");
            long form = DbAccess.ScalarInt64("select f.oid from eng_activityform f inner join eng_assignment a on a.activityoid = f.activityoid where a.oid = :p0", assign);
            long proc = DbAccess.ScalarInt64("select processoid from eng_activityform where oid = :p0", form);
            string q = "assign=" + assign + "&form=" + form + "&title=" + Uri.EscapeDataString("费用申请单") + "&source=wkitem";
            string content = site.Get("CurWork/oldformcnt.aspx?" + q + "&cansave=1");
            Assert.Contains("_tbSchema['BIZ_FYSQ.LB']=new Array('类别','varchar2',100,0,1,'CON_DICITEMS','费用类别',1);", content);
            Assert.Contains("_tbSchema['BIZ_FYSQ.XMMC']=new Array('项目名称','varchar2',100,0,1,'XBIZ_XM','XMMC',1);", content);
            string script = Script("CurWork/oldformcnt.aspx", Regex.Match(content, "<script type=\"text/javascript\" src=\"([^\"]+)\"").Groups[1].Value);
            Assert.Contains("common/seldicitem.aspx?", script);
            Assert.Contains("common/selallrefcolsval.aspx?", script);
            Assert.Contains("Common/inputdlg.aspx?", script);
            Assert.Contains("common/showtxt.aspx?", script);
            Assert.Contains("function createMDIWindow(", Script("CurWork/oldformcnt.aspx", "../Js/ModalDialog.js"));

            string input = "Common/inputdlg.aspx?colhead=" + Uri.EscapeDataString("申请人") + "&colval=&notnull=1";
            string inputjs = Script(input, Regex.Match(site.Get(input), "src=\"([^\"]*util\\.js)\"").Groups[1].Value);
            Assert.Contains("function ontxtkeypress(", inputjs);
            Assert.Contains("function setdefstktab(", inputjs);

            string dic = site.Get("common/seldicitem.aspx?tb=BIZ_FYSQ&col=LB&val=");
            Assert.Matches("<option value=\"交通费\">交通费</option>\\s*<option value=\"餐费\">餐费</option>\\s*<option value=\"办公用品\">", dic);

            string rows = site.Get("common/selallrefcolsval.aspx?reftb=XBIZ_XM&thisid=TEXT5&tb=BIZ_FYSQ&col=XMMC&val=&idTEXT4=XMBH&idTEXT5=XMMC");
            Assert.Contains("var elids=new Array('TEXT5','TEXT4');var elrefcols=new Array('XMMC','XMBH');", rows);
            Assert.Contains("function onsel(", Script("common/selallrefcolsval.aspx", Regex.Match(rows, "src=\"([^\"]*bljs\\.js)\"").Groups[1].Value));
            string xmbh = Regex.Match(rows, "id=\"r0_XMBH\" nowrap>([^<]+)<").Groups[1].Value, xmmc = Regex.Match(rows, "id=\"r0_XMMC\" nowrap>([^<]+)<").Groups[1].Value;
            Assert.Equal(xmmc, DbAccess.Scalar("select xmmc from xbiz_xm where xmbh = :p0", xmbh));

            Assert.Contains("eval('parent.document.getElementById(\\u0027TEXTAREA1\\u0027)')",
                site.Get("common/showtxt.aspx?title=x&ctrlcode=" + Uri.EscapeDataString("parent.document.getElementById('TEXTAREA1')") + "&valcode=ctrl.value&bt=ok"));

            string html = content.Replace("tbcolname=\"BIZ_FYSQ.LB\"", "tbcolname=\"BIZ_FYSQ.LB\" value=\"餐费\"")
                .Replace("tbcolname=\"BIZ_FYSQ.XMBH\"", "tbcolname=\"BIZ_FYSQ.XMBH\" value=\"" + xmbh + "\"")
                .Replace("tbcolname=\"BIZ_FYSQ.XMMC\"", "tbcolname=\"BIZ_FYSQ.XMMC\" value=\"" + xmmc + "\"");
            Assert.Equal("1保存成功。", Save(q, html, "张三", "", ""));
            var row = DbAccess.Query("select lb, xmbh, xmmc from biz_fysq where processoid = :p0", proc).Rows[0];
            Assert.Equal(new object[] { "餐费", xmbh, xmmc }, row.ItemArray);
        }
    }

    /// <summary>
    /// The file store's web address (ECOWeb.FSRootName of web/App_Data/ECOS.config, served read-only by nginx, run/start.sh): the
    /// flow diagram page links the process editor's saved image of a definition there, and the file is served from the store.
    /// </summary>
    public class PagesFileStoreTests
    {
        [Fact]
        public void FlowDiagramIsLinkedAtTheFileStoresAddressAndServedFromThere()
        {
            string dir = Path.Combine(Path.GetDirectoryName(typeof(PagesFileStoreTests).Assembly.Location), "..", "..", "files", "ecofs", "flowimages");
            string file = Path.Combine(dir, "7050.png");
            byte[] png = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A, 7, 0, 5, 0 };
            Directory.CreateDirectory(dir);
            File.WriteAllBytes(file, png);
            try
            {
                SiteClient site = new SiteClient();
                site.SignIn(SiteClient.AdminId, SiteClient.AdminPwd);
                string src = Regex.Match(site.Get("flow/flowimg.aspx?def=7050"), "<img id=\"flowimg\" src=\"([^\"]+)\"").Groups[1].Value;
                Assert.Equal(SiteClient.Root + "ecofs/flowimages/7050.png", src);
                Assert.Equal(png, site.Http.GetByteArrayAsync(src).Result);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
