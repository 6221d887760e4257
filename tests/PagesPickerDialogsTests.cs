using System;
using System.Text.RegularExpressions;
using norviNia.Web.OracleDAL;
using Xunit;

namespace norviNia.Tests
{
    /// <summary>
    /// The pickers and dialogs that opened only through IE's showModalDialog open in the page (Js/ModalDialog.js),
    /// over HTTP against the running site: the pages and the scripts they include call no showModalDialog and define
    /// what they call, the framed pickers' pages answer, and what a picker hands back is what its caller posts. The
    /// department 8620501 with the user 8620511 on the post 8620521, the table XBIZ_D22T, and the notice 8620601 waiting to be published
    /// (as PagesNoticeTests makes it), and the form category 9630001 belong to these tests.
    /// </summary>
    public class PagesPickerDialogsTests : IDisposable
    {
        private const long Dep = 8620501, User = 8620511, Post = 8620521, Notice = 8620601, Catalog = 9630001;

        private readonly SiteClient console = new SiteClient();

        public PagesPickerDialogsTests()
        {
            Dispose();
            DbAccess.Execute("insert into eng_department (oid, parentoid, shortname, isgroup, isdeleted) values (:p0, 5000, 'D22部门', 0, 0)", Dep);
            DbAccess.Execute("insert into eng_user (oid, id, name, departmentoid, delflag) values (:p0, 'd22user', 'D22用户', :p1, 0)", User, Dep);
            DbAccess.Execute("insert into eng_actualpost (oid, name, departmentoid) values (:p0, 'D22岗', :p1)", Post, Dep);
            DbAccess.Execute("insert into eng_userpost (useroid, postoid, priority, userpriority) values (:p0, :p1, 1, 1)", User, Post);
            DbAccess.Execute("insert into eng_process (oid, subject, state, starttime, initiatoroid, workcontent) values (:p0, 'D22通知', 2, localtimestamp, 10000, 'D22')", Notice);
            DbAccess.Execute("insert into frm_archives (oid, processoid, archivestime) values (:p0, :p0, localtimestamp)", Notice);
            DbAccess.Execute("insert into frm_elecnotice (oid, processoid, creatoroid, createdate, processstartdate, state, title) " +
                "values (:p0, :p0, 10000, localtimestamp, localtimestamp, 1, 'D22通知')", Notice);
            DbAccess.Execute("insert into eng_xbiztable (tablename, catalogoid, cnname, ispublic) values ('XBIZ_D22T', 79001, 'D22表', 0)");
            console.SignInConsole(SiteClient.AdminId, SiteClient.AdminPwd);
        }

        public void Dispose()
        {
            foreach (string t in new[] { "frm_elecnotice", "frm_archives", "eng_process" })
            {
                DbAccess.Execute("delete from " + t + " where oid = :p0", Notice);
            }
            DbAccess.Execute("delete from eng_userpost where useroid = :p0", User);
            DbAccess.Execute("delete from eng_actualpost where oid = :p0", Post);
            DbAccess.Execute("delete from eng_user where oid = :p0", User);
            DbAccess.Execute("delete from eng_department where oid = :p0", Dep);
            DbAccess.Execute("delete from eng_xbiztable where tablename = 'XBIZ_D22T'");
            DbAccess.Execute("delete from eng_businesscatalog where oid = :p0", Catalog);
        }

        /// <summary>The page opens its dialogs in the page: no showModalDialog, and the functions named are defined.</summary>
        private static string OpensDialogsInPage(SiteClient site, string url, params string[] functions)
        {
            string text = PagesScriptsTests.WithScripts(site, url);
            Assert.DoesNotContain("showModalDialog", text);
            Assert.Contains("function createMDIWindow(", text);
            foreach (string name in functions)
            {
                Assert.Contains("function " + name + "(", text);
            }
            return text;
        }

        [Fact]
        public void TableDesignerOpensFromTheConsoleWithItsDialogsInThePage()
        {
            string index = console.Get("DepAdmin/BusinessPlan/Catalog/Index.aspx");
            Assert.Matches("<frame [^>]*name=\"LeftFrame\" src=\"Left.aspx\"", index);
            Assert.Matches("<frame [^>]*name=\"MainFrame\" src=\"Main.aspx\"", index);

            const string Cat = "DepAdmin/BusinessPlan/Catalog/";
            OpensDialogsInPage(console, Cat + "Tables.aspx?OID=0&codeName=c", "newtb", "addtb", "editit");
            OpensDialogsInPage(console, Cat + "createtb.aspx?cat=79001", "colDlg", "addcol", "readdcol");
            OpensDialogsInPage(console, Cat + "Main.aspx", "SelCatalog");
            Assert.Contains("SelectUser/Index.aspx?DEPOID=5000", OpensDialogsInPage(console, Cat + "tbusers.aspx?type=0&name=XBIZ_D22T&cnname=D22", "onadd", "ondept"));
        }

        [Fact]
        public void TemplateDepartmentIsPickedInThePageAndAdded()
        {
            DbAccess.Execute("insert into eng_businesscatalog (oid, code, name, parentoid, orderid) values (:p0, 'hc5', 'HC5类', 0, 1)", Catalog);
            string url = "DepAdmin/BusinessPlan/Catalog/bizrptright.aspx?o=" + Catalog;
            string page = OpensDialogsInPage(console, url, "onadd");
            Assert.Contains("Common/UserControl/DepSelect.aspx", page);
            Assert.Contains("name=\"fieldVal1\"", page);
            Assert.Contains("name=\"fieldVal2\"", page);
            // what onadd posts with the add button: the picked department's OID and name
            Assert.Contains(">D22部门</option>", console.PostBack(url, SiteClient.Form("fieldVal1", Dep.ToString(), "fieldVal2", "D22部门", "btnAdd", "添加部门")));
            Assert.Equal(Dep.ToString(), DbAccess.Scalar("select bizrptdeptoids from eng_businesscatalog where oid = :p0", Catalog));
        }

        [Fact]
        public void TimedMessageAndPrintRequestPickUsersFromTheDepartmentTree()
        {
            string edit = OpensDialogsInPage(console, "DepAdmin/msgtimer/edit.aspx", "seluser");
            Assert.Contains("SelectUser/Index.aspx?DEPOID=5000", edit);
            // the picker's frameset, as the dialog loads it, and its tree
            Assert.Contains("left.aspx?DEPOID=5000", console.Get("Common/UserControl/SelectUser/Index.aspx?DEPOID=5000"));
            Assert.Contains("Main.aspx?DepOID=" + Dep + "&amp;", console.Get("Common/UserControl/SelectUser/left.aspx?DEPOID=5000"));
            Assert.Contains("d22user【D22用户】", console.Get("Common/UserControl/SelectUser/Main.aspx?DepOid=" + Dep));

            string apply = OpensDialogsInPage(console, "DepAdmin/FormManage/PrintApply.aspx?PROCESSSOID=0&PROCESSSUBJECT=t", "SelUser");
            Assert.Contains("SelectUser/Index.aspx?DEPOID=\" + depOid", apply);
            Assert.Contains("SelUser('selTxtRequestuseroid',5000)", apply);
        }

        [Fact]
        public void PeoplePickerFramesAnswerAndHandBackTheChosenUsers()
        {
            var site = new SiteClient();
            site.SignIn(SiteClient.AdminId, SiteClient.AdminPwd);
            string picker = site.Get("Common/seluser/seldeptpostuser.aspx?rootdept=5000&multi=1");
            string sk = Regex.Match(picker, "selusers.aspx\\?_sk=([0-9_]+)").Groups[1].Value;
            Assert.Contains("depttree.aspx?root=5000&_sk=" + sk, picker);
            Assert.Contains("function showmoveareaandfreesize(", site.Get("Common/seluser/btns.htm?noempty=1&multi=1"));
            Assert.Contains("javascript:onseldept(" + Dep, site.Get("Common/seluser/depttree.aspx?root=5000&_sk=" + sk));

            // what the picker posts to the scripts' endpoint when its page opens and when a user is ticked
            string item = User + ":D22用户:" + Post + ":D22岗:" + Dep + ":D22部门";
            Assert.Contains("value='" + item + "'", site.Get("Common/seluser/DeptPostUsers.aspx?dept=" + Dep + "&multi=1&_sk=" + sk));
            site.PostBack("Common/utl.aspx", SiteClient.Form("cmd", "initusermultisel", "_sk", sk, "selusers", ""));
            site.PostBack("Common/utl.aspx", SiteClient.Form("cmd", "addusermultisel", "_sk", sk, "selusers", item));
            Assert.Matches("hdSelectedUsers\"[^>]* value=\"" + item + "\"", site.Get("Common/seluser/selusers.aspx?_sk=" + sk));

            // a name with an apostrophe comes whole in a ticked box, from the posts' list and from the user search
            DbAccess.Execute("update eng_user set name = 'D22''用户' where oid = :p0", User);
            string url = "Common/seluser/DeptPostUsers.aspx?dept=" + Dep + "&multi=1&_sk=" + sk, page = site.Get(url);
            Assert.Equal(item.Replace("D22用户", "D22'用户"), System.Net.WebUtility.HtmlDecode(Regex.Match(page, "value='([^']*)'").Groups[1].Value));
            page = site.PostBack(url, page, SiteClient.Form("txtSearchUser", "D22", "imgbtnSearchUser.x", "1", "imgbtnSearchUser.y", "1"));
            Assert.Equal(item.Replace("D22用户", "D22'用户"), System.Net.WebUtility.HtmlDecode(Regex.Match(page, "value='([^']*)'").Groups[1].Value));
        }

        [Fact]
        public void NoticeReadersAndTheNoticeOpenInThePage()
        {
            var site = new SiteClient();
            site.SignIn(SiteClient.AdminId, SiteClient.AdminPwd);
            OpensDialogsInPage(site, "BulletinNotice/NoticeIssue.aspx?oid=" + Notice + "&ProcessOID=" + Notice + "&CreateDate=&Title=&BegTime=&EndTime=&ncurPage=1", "OpenDepModelDialogs", "OpenUserModelDialogs");
            OpensDialogsInPage(site, "BulletinNotice/noticesearchread.aspx", "OpenUserModelDialogs");
            OpensDialogsInPage(site, "notice/list.aspx", "onviewntc");
            OpensDialogsInPage(site, "notice/o.aspx?o=", "onaddattach", "onrelease");
        }
    }
}
