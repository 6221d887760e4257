using System;
using System.Collections.Generic;
using System.Data;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using norviNia.Core;
using norviNia.Core.Database;
using Xunit;

namespace norviNia.Tests
{
    /// <summary>
    /// The user's tools over HTTP against the running site (run/start.sh): the address book, who is
    /// online, the knowledge library; and the tree and order helpers the library rests on.
    /// </summary>
    public class PagesUserToolsTests
    {
        private readonly SiteClient site = new SiteClient();

        private static DatabaseHelper Db()
        {
            return new DatabaseHelper();
        }

        private static Dictionary<string, string> Form(params string[] pairs)
        {
            return SiteClient.Form(pairs);
        }

        private static string Unique(string prefix)
        {
            return prefix + DateTime.Now.Ticks % 100000000;
        }

        /// <summary>the value a dialog hands back to its opener as it closes</summary>
        private static string ReturnValue(string page)
        {
            Match m = Regex.Match(page, "window.returnValue='([^']*)';window.close\\(\\);");
            Assert.True(m.Success, page);
            return m.Groups[1].Value;
        }

        [Fact]
        public void AddressBookAddsFindsEditsAndDeletesTheUsersOwnContacts()
        {
            site.SignIn(SiteClient.AdminId, SiteClient.AdminPwd);
            string name = Unique("联系人");
            Assert.Contains("添加成功。", site.PostBack("contacts/add.aspx", Form("txtLXRXM", name, "txtLXRBM", "外联部", "btnSave", "添 加")));
            Assert.Contains("请输入联系人姓名。", site.PostBack("contacts/add.aspx", Form("txtLXRXM", " ", "btnSave", "添 加")));
            string oid = Regex.Match(site.Get("contacts/list.aspx"), "onedit\\((\\d+)\\);\">" + name + "<").Groups[1].Value;

            Assert.Contains("保存成功。", site.PostBack("contacts/add.aspx?o=" + oid, Form("txtLXRXM", name + "改", "btnSave", "保 存")));
            Assert.Contains(name + "改", site.PostBack("contacts/list.aspx", Form("txtLXRXM", name, "btnSearch", "查 询")));
            Assert.DoesNotContain(">" + name + "改<", site.PostBack("contacts/list.aspx", Form("txtLXRXM", name + "无", "btnSearch", "查 询")));

            // another user's contact is not found for this user
            Db().ExecuteNonQuery("update frm_contacts set useroid = 10001 where oid = " + oid);
            Assert.Contains("该记录已找不到了。", site.Get("contacts/add.aspx?o=" + oid));
            Db().ExecuteNonQuery("update frm_contacts set useroid = 10000 where oid = " + oid);

            site.PostBack("contacts/list.aspx", Form("fieldCmd", "del", "fieldArg", oid));
            Assert.DoesNotContain(">" + name + "改<", site.Get("contacts/list.aspx"));
        }

        [Fact]
        public void AddressBookListOpensTheNewContactPage()
        {
            site.SignIn(SiteClient.AdminId, SiteClient.AdminPwd);
            string list = site.Get("contacts/list.aspx");
            Assert.Contains("value=\"新建联系人\" onclick=\"onadd();\"", list);
            Assert.Contains("function onadd()", list);
            Assert.Contains("window.open(\"add.aspx\")", list);
        }

        [Fact]
        public void OnlineColleaguesAreListedByDepartmentAndTheClientRemovesItsRecordOnExit()
        {
            site.SignIn(SiteClient.AdminId, SiteClient.AdminPwd);
            Db().ExecuteNonQuery("delete from con_onlineuser where useroid = 10000");
            Db().ExecuteNonQuery("insert into con_onlineuser (oid, useroid, logintime, location, ip) values (nextval('seq_objectid'), 10000, localtimestamp, '协作门户', '10.0.0.87')");

            Assert.Contains("MainPage.aspx?DepOID=5000", site.Get("OnlineUser/DepMenu.aspx"));
            string list = site.Get("OnlineUser/MainPage.aspx?DepOID=5000");
            Assert.Contains("系统管理员", list);
            Assert.Contains("10.0.0.87", list);

            site.Get("OnlineUser/DeleteOnlineUser.aspx");
            Assert.Equal(0, Db().ExecuteScalarInt32("select count(*) from con_onlineuser where useroid = 10000"));
            Assert.Contains("请登录。", site.Get("contacts/list.aspx"));
        }

        [Fact]
        public void KnowledgeLibraryKeepsFoldersAndFilesToUploadDownloadRenameAndDelete()
        {
            site.SignIn(SiteClient.AdminId, SiteClient.AdminPwd);
            string folder = Unique("资料");
            string cat = ReturnValue(site.PostBack("pubfile/ncat.aspx?cat=0", Form("txtName", folder, "btnOK", "确 定")));
            Assert.Contains("nd" + cat, site.Get("pubfile/cat.aspx"));

            // upload through the page's form (multipart)
            HttpClient client = site.Http;
            string url = "pubfile/uf.aspx?cat=" + cat;
            var upload = new MultipartFormDataContent();
            foreach (Match m in Regex.Matches(site.Get(url), "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
            {
                upload.Add(new StringContent(WebUtility.HtmlDecode(m.Groups[2].Value)), m.Groups[1].Value);
            }
            upload.Add(new StringContent("请假制度"), "txtTitle");
            upload.Add(new StringContent("假期"), "txtKeyWords");
            upload.Add(new StringContent("上  传"), "btnOK");
            byte[] content = Encoding.UTF8.GetBytes("年假五天");
            upload.Add(new ByteArrayContent(content), "file1", "leave.txt");
            string fileOid = ReturnValue(client.PostAsync(url, upload).Result.Content.ReadAsStringAsync().Result).Split(',')[0];

            Assert.Contains("请假制度.txt", site.PostBack("pubfile/files.aspx?cat=" + cat, Form("txtFileName", "假期", "btnSearch", "查 询")));
            Assert.Equal(content, client.GetByteArrayAsync("pubfile/getf.aspx?o=" + fileOid).Result);
            Assert.Equal(1, Db().ExecuteScalarInt32("select dltimes from frm_publicfile where oid = " + fileOid));

            Assert.Equal("1", ReturnValue(site.PostBack("pubfile/rnf.aspx?o=" + fileOid, Form("txtNewName", "请假规定", "btnOK", "确  定"))));
            Assert.Contains("请假规定.txt", site.Get("pubfile/files.aspx?cat=" + cat));

            // a user without the maintenance right renames, uploads and deletes nothing by posting the pages back
            var shenpi = new SiteClient();
            shenpi.SignIn("shenpi", SiteClient.AdminPwd);
            shenpi.PostBack("pubfile/rcat.aspx?cat=" + cat, Form("__EVENTTARGET", "", "txtNewName", folder + "改", "btnOK", "确 定"));
            shenpi.PostBack("pubfile/rnf.aspx?o=" + fileOid, Form("__EVENTTARGET", "", "txtNewName", "请假须知", "btnOK", "确  定"));
            shenpi.Http.PostAsync(url, new MultipartFormDataContent { { new StringContent(""), "__EVENTTARGET" }, { new StringContent("请假须知"), "txtTitle" },
                { new StringContent("上  传"), "btnOK" }, { new ByteArrayContent(content), "file1", "other.txt" } }).Wait();
            shenpi.PostBack("pubfile/files.aspx?cat=" + cat, Form("btnDelCat", "删除目录"));
            Assert.Contains(">" + folder + "<", site.Get("pubfile/cat.aspx"));
            Assert.Equal("请假规定", Db().ExecuteScalarString("select string_agg(filetitle, ',') from frm_publicfile where catoid = " + cat));

            site.PostBack("pubfile/files.aspx?cat=" + cat, Form("btnDelCat", "删除目录"));
            Assert.DoesNotContain("nd" + cat, site.Get("pubfile/cat.aspx"));
            Assert.Equal(0, Db().ExecuteScalarInt32("select count(*) from frm_publicfile where oid = " + fileOid));
        }

        [Fact]
        public void FolderOrderMovesOneRowAndRefusesToMovePastTheEnds()
        {
            long parent = PublicAssistant.NewObjectID("FRM_PUBLICFILECAT");
            try
            {
                for (int i = 1; i <= 3; i++)
                {
                    Db().InsertDataRow("FRM_PUBLICFILECAT", new[] { "OID", "NAME", "PARENTOID", "ORDERID" }, new object[] { parent + i, "f" + i, parent, i * 10 });
                }
                string sel = "select * from FRM_PUBLICFILECAT where PARENTOID=" + parent + " order by orderid";
                Assert.Null(PublicAssistant.ModifyTableRowOrderID("FRM_PUBLICFILECAT", "orderid", sel, "oid = " + (parent + 3), true));
                Assert.Equal("f1,f3,f2", Names(sel));
                Assert.Equal(3, Db().ExecuteScalarInt32("select orderid from frm_publicfilecat where oid = " + (parent + 2)));
                Assert.NotNull(PublicAssistant.ModifyTableRowOrderID("FRM_PUBLICFILECAT", "orderid", sel, "oid = " + (parent + 1), true));
                Assert.NotNull(PublicAssistant.ModifyTableRowOrderID("FRM_PUBLICFILECAT", "orderid", sel, "oid = " + (parent + 2), false));
                Assert.Equal("f1,f3,f2", Names(sel));
            }
            finally
            {
                Db().ExecuteNonQuery("delete from frm_publicfilecat where parentoid = " + parent);
            }
        }

        private static string Names(string sql)
        {
            var names = new List<string>();
            foreach (DataRow row in Db().ExecuteDataTable(sql).Rows)
            {
                names.Add(row["name"].ToString());
            }
            return string.Join(",", names);
        }

        [Fact]
        public void FolderTreeHoldsTheSubtreeWithNamePathsFromItsStart()
        {
            long a = PublicAssistant.NewObjectID("FRM_PUBLICFILECAT");
            long b = PublicAssistant.NewObjectID("FRM_PUBLICFILECAT");
            try
            {
                Db().InsertDataRow("FRM_PUBLICFILECAT", new[] { "OID", "NAME", "PARENTOID" }, new object[] { a, "甲", 1L });
                Db().InsertDataRow("FRM_PUBLICFILECAT", new[] { "OID", "NAME", "PARENTOID" }, new object[] { b, "乙", a });
                DataTable tree = PublicAssistant.ecoGetTreeDataTable("FRM_PUBLICFILECAT", a);
                Assert.Equal(2, tree.Rows.Count);
                Assert.Equal("甲\\乙", tree.Select("oid = " + b)[0]["eco_namepath"]);
                Assert.Equal("甲\\乙", PublicAssistant.ecoGetTreeNamePath("FRM_PUBLICFILECAT", b, false));
                Assert.Equal("知识共享\\甲\\乙", PublicAssistant.ecoGetTreeNamePath("FRM_PUBLICFILECAT", b, true));
                Assert.Equal("甲\\乙", Db().ExecuteScalarString("select namepath from dbo.PKG_CON_COMMON_msfunGetPubFileCatTree(" + a + ") where oid = " + b));
            }
            finally
            {
                Db().ExecuteNonQuery(string.Format("delete from frm_publicfilecat where oid in ({0}, {1})", a, b));
            }
        }
    }
}
