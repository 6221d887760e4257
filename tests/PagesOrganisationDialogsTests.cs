using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using norviNia.Core.Database;
using Xunit;

namespace norviNia.Tests
{
    /// <summary>
    /// The console's organisation pages open their pickers in in-page dialogs (Js/ModalDialog.js) on pages that answer, and
    /// have the script functions their code calls, over HTTP against the running site as admin.
    /// </summary>
    public class PagesOrganisationDialogsTests
    {
        private readonly SiteClient site = new SiteClient();

        public PagesOrganisationDialogsTests()
        {
            site.SignInConsole(SiteClient.AdminId, SiteClient.AdminPwd);
        }

        private static DatabaseHelper Db()
        {
            return new DatabaseHelper();
        }

        /// <summary>The page's ticked check boxes with the values (a browser posts them; left out, their rights would be taken away).</summary>
        private static Dictionary<string, string> Ticked(string page, Dictionary<string, string> values)
        {
            foreach (Match m in Regex.Matches(page, "<input[^>]*type=\"checkbox\"[^>]*>"))
            {
                if (m.Value.Contains("checked=\"checked\""))
                {
                    values[Regex.Match(m.Value, "name=\"([^\"]+)\"").Groups[1].Value] = "on";
                }
            }
            return values;
        }

        [Fact]
        public void DepartmentsAndWorkGroupsPickTheirParentInDialogs()
        {
            string main = site.Get("Common/DepManage/Main.aspx?OID=7010");
            Assert.Contains("\"../UserControl/DepSelect.aspx?Isup=1&OID=\" + dc(\"hidCurDepoid\").value", main);
            Assert.Contains(">科室</option>", main);
            Assert.Contains(">科室</option>", site.Get("Common/DepManage/Add.aspx?OID=5000"));
            Assert.Contains("window.returnValue=&#39;业务部:7010&#39;", site.Get("Common/UserControl/DepSelect.aspx"));
            Assert.DoesNotContain("业务部", site.Get("Common/UserControl/DepSelect.aspx?Isup=1&OID=7010"));
            Assert.Contains("alert(\"请选择机构\")", site.PostBack("Common/UserControl/DepSelect.aspx", SiteClient.Form("btnOK", "确　定")));

            string group = site.Get("Common/DepManage/WorkGroupMain.aspx?OID=1");
            Assert.Contains("function SelWorkGroup(Parentoid)", group);
            Assert.Contains("\"../../SelectOptions/SelectDepAndGroup.aspx\"", group);
            Assert.Contains("window.returnValue=&#39;总部$5000&#39;", site.Get("SelectOptions/SelectDepAndGroup.aspx"));
        }

        [Fact]
        public void PostPagesPickInDialogs()
        {
            string add = site.Get("DepAdmin/ActualPost/Add1.aspx?OID=5000");
            Assert.DoesNotContain("showModalDialog", add);
            Assert.Contains("function SelWorkGroup(Parentoid)", add);
            Assert.Contains("SelUnderlyingPost.aspx?depOId=\" + dc('selTxtParentoidValue').value", add);
            Assert.Contains("职员", site.Get("Common/UserControl/SelUnderlyingPost.aspx?depOId=5000"));
            string users = site.Get("DepAdmin/ActualPost/ShowUser.aspx?OID=10201&ActualPostName=x");
            Assert.Contains("dlg.setURL('../../WorkGroupManage/Post/AddUser/Index.aspx?PostOID=' + postOID)", users);
        }

        [Fact]
        public void BasicPostPickerOffersStaffBelowTheRoot()
        {
            string page = site.Get("Common/UserControl/SelUnderlyingPost.aspx?depOId=7010");
            Assert.Contains("职员[一般职员]", page);
            Assert.DoesNotContain("部门管理员", page);
        }

        [Fact]
        public void UserPostAddOpensThePostFrames()
        {
            string url = "DepAdmin/UserManage/UserPost/Main.aspx?USEROID=7030";
            string page = site.PostBack(url, SiteClient.Form("btnAdd", "添加岗位"));
            Assert.Contains("dlg.setURL(\"Add.aspx?frames=1&USEROID=7030\")", page);
            string frames = site.Get("DepAdmin/UserManage/UserPost/Add.aspx?frames=1&USEROID=7030");
            Assert.Contains("src=\"AddPost/left.aspx?UserOID=7030\"", frames);
            Assert.Contains("src=\"AddPost/Main.aspx?UserOID=7030\"", frames);

            string editor = site.Get("DepAdmin/UserManage/Editor.aspx?UserOID=7030&CurTabPage=UserPost/Main.aspx");
            Assert.Contains("SetTabSelect('UserPost/Main.aspx')", editor);
            Assert.Contains("function SetTabSelect(page)", editor);
            Assert.Contains("function OnTabClick()", editor);
            Assert.Contains("function insertNodeAtTop(follow)", site.Get("DepAdmin/UserManage/left.aspx"));
            string info = site.Get("DepAdmin/UserManage/UserInfo/Edit.aspx?USEROID=7030");
            Assert.Matches("id=\"TipInfo\"[^>]*></span>", info);
        }

        [Fact]
        public void AdminPickersStartAtThePagesDepartmentAndNewRootAdminBelongsToTheRoot()
        {
            Assert.Contains("SelectUser/Index.aspx?DEPOID=\" + document.getElementById(\"hidDepRoot\").value",
                site.Get("Common/SubAdmin/Edit.aspx?OID=10200&DepOid=5000&ActualPostName=x&PostOid=10200"));
            string ver = site.Get("SysAdmin/VerPostSet/VerPostSet.aspx?DepOid=7010&DepName=x");
            Assert.Contains("function SelectUser(ctrlId)", ver);
            Assert.Contains("SelectUpPost/Index.aspx?depOid=\" + document.getElementById(\"hidDepRoot\").value", ver);

            string url = "SysAdmin/AddDepAdmin/Main.aspx";
            string page = site.Get(url);
            Assert.Contains("SelectUser/Index.aspx?DEPOID=\" + document.getElementById(\"hidDepRoot\").value", page);
            page = site.PostBack(url, page, Ticked(page, SiteClient.Form("__EVENTTARGET", "lkAddUser")));
            string dept = Regex.Match(page, "id=\"selTxtParentoidValue\" name=\"selTxtParentoidValue\" value=\"(\\d*)\"").Groups[1].Value;
            Assert.Equal("5000", dept);
            try
            {
                page = site.PostBack(url, page, Ticked(page, SiteClient.Form("selTxtParentoidValue", dept, "txtUserId", "h23root", "txtUserName", "根管", "btnAdd", "添加")));
                Assert.Contains("添加根机构管理员成功", page);
                Assert.Equal(5000, Db().ExecuteScalarInt32("select departmentoid from eng_user where id = 'h23root'"));
            }
            finally
            {
                Db().ExecuteNonQuery("delete from eng_userpost where useroid in (select oid from eng_user where id = 'h23root')");
                Db().ExecuteNonQuery("delete from eng_user where id = 'h23root'");
                Db().ExecuteNonQuery("insert into eng_userpost (useroid, postoid, priority, userpriority) select 10000, 10200, 1, 1 " +
                    "where not exists (select 1 from eng_userpost where useroid = 10000 and postoid = 10200)");
            }
        }

        [Fact]
        public void ConsolesDefineWhatTheirPagesCall()
        {
            Assert.Contains("var _DEPTOB = \"5000\";", site.Get("Common/ShowDepBusinessCatalog/Main.aspx"));
            Assert.Contains("function CloseModalWin2()", site.Get("DepAdmin/index.aspx"));
            Assert.Contains("parent.parent.CloseModalWin2();", site.Get("DepAdmin/DEPTBUSINESSCATALOG/left.aspx"));
            Assert.Contains("src=\"/Js/Common/Include_Script0.js\"", site.Get("SysAdmin/index.aspx"));
            Assert.Contains("function openWin(", site.Get("Js/Common/Include_Script0.js"));
        }
    }
}
