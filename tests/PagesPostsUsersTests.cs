using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using norviNia.Core.Database;
using norviNia.Web.OracleDAL;
using Xunit;

namespace norviNia.Tests
{
    /// <summary>
    /// Console pages of actual posts and their rights (DepAdmin/ActualPost) and of users and the
    /// posts they hold (DepAdmin/UserManage), over HTTP against the running site.
    /// </summary>
    public class PagesPostsUsersTests
    {
        private readonly SiteClient site = new SiteClient();
        private readonly string tag = DateTime.Now.Ticks.ToString().Substring(10);
        private readonly DatabaseHelper db = new DatabaseHelper();

        public PagesPostsUsersTests()
        {
            site.SignInConsole(SiteClient.AdminId, SiteClient.AdminPwd);
        }

        private static string Tip(string page)
        {
            return Regex.Match(page, "id=\"TipInfo\"[^>]*>([^<]*)").Groups[1].Value;
        }

        /// <summary>Adds a post (basic post 职员) to the root department; returns its OID.</summary>
        private string AddPost(string name, bool oneUser)
        {
            var form = SiteClient.Form("txtName", name, "hidUnderlyingPost", "10101", "btnAdd", "添加");
            if (oneUser)
            {
                form["chkAssignFirstUser"] = "on";
            }
            Assert.Equal("添加成功", Tip(site.PostBack("DepAdmin/ActualPost/Add1.aspx?OID=5000", form)));
            return Regex.Match(site.Get("DepAdmin/ActualPost/Main.aspx?OID=5000"), "Edit.aspx\\?OID=(\\d+)&ActualPostName=" + name + "&").Groups[1].Value;
        }

        /// <summary>Deletes the post of the given name from the post list; returns the page.</summary>
        private string DeletePost(string name)
        {
            string url = "DepAdmin/ActualPost/Main.aspx?OID=5000", page = site.Get(url);
            string box = Regex.Match(page, "name=\"(CtrlGrid\\$ctl\\d+\\$chkActualPost)\"(?:(?!</tr>).)*ActualPostName=" + name + "&", RegexOptions.Singleline).Groups[1].Value;
            return site.PostBack(url, page, SiteClient.Form(box, "on", "btnDelete", "删除选择实体岗位"));
        }

        [Fact]
        public void PostIsAddedEditedGrantedARightAndDeleted()
        {
            // no basic post chosen: the page says so instead of failing
            Assert.Equal("请选择基础岗位", Tip(site.PostBack("DepAdmin/ActualPost/Add1.aspx?OID=5000", SiteClient.Form("txtName", "岗" + tag, "btnAdd", "添加"))));
            string post = AddPost("岗" + tag, false);
            Assert.Equal("更新成功", Tip(site.PostBack("DepAdmin/ActualPost/Edit.aspx?OID=" + post, SiteClient.Form("txtName", "岗改" + tag, "btnUpdate", "更新"))));

            string url = "DepAdmin/ActualPost/right.aspx?OID=" + post + "&PostOid=10200&ActualPostName=x";
            site.PostBack(url, SiteClient.Form("__EVENTTARGET", "dlRight$ctl00$chkSetRight", "dlRight$ctl00$chkSetRight", "on"));
            Assert.Matches("name=\"dlRight\\$ctl00\\$chkSetRight\"[^>]*checked", site.Get(url));
            Assert.Equal(1L, Convert.ToInt64(db.ExecuteScalar("select count(*) from con_postright where postoid = " + post)));

            DeletePost("岗改" + tag);
            Assert.DoesNotContain("岗改" + tag, site.Get("DepAdmin/ActualPost/Main.aspx?OID=5000"));
        }

        [Fact]
        public void MovingAPostUpKeepsTheOthersInPlace()
        {
            // posts stored with orders 5, 5, 9: the third moved up ends second, the first stays first
            db.ExecuteNonQuery("insert into eng_actualpost (oid, name, departmentoid, underlyingpostoid, isdeleted, orderid) values " +
                "(9810011, '序甲', 9810010, 10101, 0, 5), (9810012, '序乙', 9810010, 10101, 0, 5), (9810013, '序丙', 9810010, 10101, 0, 9)");
            string page = site.PostBack("DepAdmin/ActualPost/ModifyOrder.aspx?OID=9810010", SiteClient.Form("CtrlGrid$ctl04$btnUp.x", "1", "CtrlGrid$ctl04$btnUp.y", "1"));
            db.ExecuteNonQuery("delete from eng_actualpost where departmentoid = 9810010");
            Assert.Matches("序甲(?s:.)*序丙(?s:.)*序乙", page);
        }

        [Fact]
        public void PostIsAddedToTheDepartmentPickedForIt()
        {
            // opened on the root department, 业务部 picked in the department picker
            var form = SiteClient.Form("txtName", "HC岗" + tag, "hidUnderlyingPost", "10101", "selTxtParentoidValue", "7010", "btnAdd", "添加");
            string tip = Tip(site.PostBack("DepAdmin/ActualPost/Add1.aspx?OID=5000", form));
            object dept = db.ExecuteScalar("select departmentoid from eng_actualpost where name = 'HC岗" + tag + "'");
            db.ExecuteNonQuery("delete from eng_actualpost where name = 'HC岗" + tag + "'");
            Assert.Equal("添加成功", tip);
            Assert.Equal(7010L, Convert.ToInt64(dept));
        }

        [Fact]
        public void UserIsAddedGivenAPostAndHasPasswordReset()
        {
            string res = site.PostBack("DepAdmin/UserManage/UserInfo/Add.aspx?DEPOID=5000", SiteClient.Form("txtId", "u" + tag, "txtName", "用户" + tag, "drpDepartmentoid", "5000", "btnAdd", "添　加"));
            Assert.Equal("添加成功", Tip(res));
            string user = Regex.Match(site.Get("DepAdmin/UserManage/Main.aspx?DEPOID=5000"), "Editor.aspx\\?UserOID=(\\d+)&[^>]*>\\s*u" + tag + "\\s*<").Groups[1].Value;
            Assert.NotEqual("", user);

            string add = "DepAdmin/UserManage/UserPost/AddPost/Main.aspx?UserOID=" + user + "&OID=5000";
            Assert.Contains("window.close()", site.PostBack(add, SiteClient.Form("rdoPost", "10201", "btnOk", "确定")));
            Assert.Contains("综合岗", site.Get("DepAdmin/UserManage/UserPost/Main.aspx?USEROID=" + user));
            Assert.Equal("该用户已担任此岗位", Tip(site.PostBack(add, SiteClient.Form("rdoPost", "10201", "btnOk", "确定"))));

            db.ExecuteScalar("update eng_user set pwd = 'X' where oid = " + user);
            Assert.Equal("密码重置成功！", Tip(site.PostBack("DepAdmin/UserManage/UserInfo/Edit.aspx?USEROID=" + user, SiteClient.Form("btnClearPwd", "重置密码"))));
            Assert.Equal("E10ADC3949BA59ABBE56E057F20F883E", db.ExecuteScalar("select pwd from eng_user where oid = " + user));

            string list = "DepAdmin/UserManage/Main.aspx?DEPOID=5000", page = site.Get(list);
            string box = Regex.Match(page, "name=\"(CtrlGrid\\$ctl\\d+\\$CheckBox_Sel)\"(?:(?!</tr>).)*UserOID=" + user + "&", RegexOptions.Singleline).Groups[1].Value;
            Assert.DoesNotContain("u" + tag, site.PostBack(list, page, SiteClient.Form(box, "on", "btnDelete", "删除用户")));
        }

        [Fact]
        public void PostForOneUserTakesOnlyOneAndPostWithUsersIsNotDeleted()
        {
            string post = AddPost("单" + tag, true);
            string url = "WorkGroupManage/Post/AddUser/Main.aspx?PostOId=" + post + "&DepOid=5000";
            string page = site.Get(url);
            string box = Regex.Match(page, "name=\"(chkUsers\\$\\d+)\"").Groups[1].Value;
            Assert.Contains("window.close()", site.PostBack(url, page, SiteClient.Form(box, "on", "btnOk", "确定")));
            Assert.Contains("该岗位只能添加一名用户", site.PostBack(url, SiteClient.Form(box, "on", "btnOk", "确定")));

            Assert.Contains("该岗位上尚有用户", DeletePost("单" + tag));
            Assert.Contains("单" + tag, site.Get("DepAdmin/ActualPost/Main.aspx?OID=5000"));
        }

        [Fact]
        public void ApproversPostIsListedAmongHisPosts()
        {
            // the list leaves out the administrators' posts (basic post 10100), and so any post without a basic post
            Assert.Contains("审批岗", site.Get("DepAdmin/UserManage/UserPost/Main.aspx?USEROID=7030"));
        }

        [Fact]
        public void UserWhoseOnlyProcessIsADeletedDraftLosesHisPostAndIsDeleted()
        {
            const long user = 9640001;
            try
            {
                DbAccess.Execute("insert into eng_user (oid, id, name, departmentoid, delflag) values (:p0, 'hd8user', 'HD8用户', 5000, 0)", user);
                DbAccess.Execute("insert into eng_userpost (useroid, postoid, priority, userpriority) values (:p0, 10201, 1, 1)", user);
                // his draft, deleted: process, step and work item 20, as the engine leaves them
                DbAccess.Execute("insert into eng_process (oid, subject, state, starttime, initiatoroid) values (9640002, 'HD8草稿', 20, localtimestamp, :p0)", user);
                DbAccess.Execute("insert into eng_activity (oid, processoid, activityname, state) values (9640002, 9640002, '拟稿', 20)");
                DbAccess.Execute("insert into eng_assignment (oid, activityoid, performeroid, postoid, state) values (9640002, 9640002, :p0, 10201, 20)", user);

                string posts = "DepAdmin/UserManage/UserPost/Main.aspx?USEROID=" + user;
                Assert.DoesNotContain("正在运行中", site.PostBack(posts, SiteClient.Form("CtrlGrid$ctl02$CheckBox_Sel", "on", "btnDelete", "删除岗位")));
                Assert.Equal(0L, DbAccess.ScalarInt64("select count(*) from eng_userpost where useroid = :p0", user));

                string list = "DepAdmin/UserManage/Main.aspx?DEPOID=5000", page = site.Get(list);
                string box = Regex.Match(page, "name=\"(CtrlGrid\\$ctl\\d+\\$CheckBox_Sel)\"(?:(?!</tr>).)*UserOID=" + user + "&", RegexOptions.Singleline).Groups[1].Value;
                Assert.DoesNotContain("正在运行中", site.PostBack(list, page, SiteClient.Form(box, "on", "btnDelete", "删除用户")));
                Assert.Equal(1L, DbAccess.ScalarInt64("select delflag from eng_user where oid = :p0", user));
            }
            finally
            {
                foreach (string t in new[] { "eng_assignment", "eng_activity", "eng_process", "eng_user" })
                {
                    DbAccess.Execute("delete from " + t + " where oid between 9640000 and 9649999");
                }
                DbAccess.Execute("delete from eng_userpost where useroid = :p0", user);
                DbAccess.Execute("delete from eng_userposthis where useroid = :p0", user);
            }
        }
    }
}
