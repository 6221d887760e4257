using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using norviNia.Web.Business.ConsignReg;
using norviNia.Web.OracleDAL;
using Xunit;

namespace norviNia.Tests
{
    /// <summary>
    /// Delegation (ConsignReg) and supervision (HastnManager) pages, driven over HTTP against the running site
    /// (run/start.sh). A consigner and a trustee (password ecos123), each with a post in the root department.
    /// </summary>
    public class PagesConsignTests : IDisposable
    {
        private const long Consigner = 8430001, Trustee = 8430002, Post1 = 8430011, Post2 = 8430012;
        private const string Pwd = "3B2689FCD87F1D41F0ADA55BA9F30A2B";

        public void Dispose()
        {
            DbAccess.Execute("delete from frm_consignreg where useroid between 8430000 and 8439999");
            DbAccess.Execute("delete from frm_hastninfo where senderoid between 8430000 and 8439999");
            DbAccess.Execute("delete from ims_message where receiveroid between 8430000 and 8439999");
            DbAccess.Execute("delete from eng_mutexpost where postoid1 between 8430000 and 8439999");
            DbAccess.Execute("delete from eng_userpost where useroid between 8430000 and 8439999");
            DbAccess.Execute("delete from eng_actualpost where oid between 8430000 and 8439999");
            DbAccess.Execute("delete from eng_user where oid between 8430000 and 8439999");
        }

        public PagesConsignTests()
        {
            Dispose();
            DbAccess.Execute("insert into eng_user (oid, id, name, pwd, departmentoid, delflag, islocked, orderid) values " +
                "(:p0, 'p43a', 'P43委托人', :p2, 5000, 0, 0, 1), (:p1, 'p43b', 'P43受托人', :p2, 5000, 0, 0, 2)", Consigner, Trustee, Pwd);
            DbAccess.Execute("insert into eng_actualpost (oid, name, departmentoid, isdeleted) values (:p0, 'P43甲岗', 5000, 0), (:p1, 'P43乙岗', 5000, 0)", Post1, Post2);
            DbAccess.Execute("insert into eng_userpost (useroid, postoid, priority, userpriority) values (:p0, :p1, 1, 1), (:p2, :p3, 1, 1)", Consigner, Post1, Trustee, Post2);
        }

        private static SiteClient SignIn(string id)
        {
            SiteClient site = new SiteClient();
            site.SignIn(id, SiteClient.AdminPwd);
            return site;
        }

        /// <summary>Submits the delegation of Post1 to the trustee the people picker put into the hidden field.</summary>
        private static string Register(SiteClient site, long trustee)
        {
            return site.PostBack("ConsignReg/ConsignRegSign.aspx", new Dictionary<string, string> { { "Dlist_Post", Post1.ToString() }, { "hidSelectValue", trustee.ToString() },
                { "Txt_Reason", "出差一周" }, { "CBoxList_Engine$0", "on" }, { "Btn_Submit", "提  交" } });
        }

        private static long State()
        {
            return DbAccess.ScalarInt64("select state from frm_consignreg where useroid = :p0", Consigner);
        }

        [Fact]
        public void DelegationIsRegisteredAcceptedAndRevoked()
        {
            SiteClient consigner = SignIn("p43a");
            Assert.Contains("委托申请已提交", Register(consigner, Trustee));
            Assert.Equal(0, State());
            Assert.Equal(1, DbAccess.ScalarInt64("select updatestate from frm_consignreg where useroid = :p0", Consigner));

            SiteClient trustee = SignIn("p43b");
            Assert.Contains("出差一周", trustee.Get("ConsignReg/WaitAffirmConsignReg.aspx"));
            trustee.PostBack("ConsignReg/WaitAffirmConsignReg.aspx", new Dictionary<string, string> { { "GViewInfo$ctl02$CBox_Select", "on" }, { "Btn_Accept", "接受委托" } });
            Assert.Equal(1, State());

            string page = consigner.PostBack("ConsignReg/ConsignRegLogOut.aspx", new Dictionary<string, string> { { "GViewInfo$ctl02$CBox_Select", "on" }, { "Btn_LogOut", "注  销" } });
            Assert.Contains("成功注销 1项", page);
            Assert.Equal(2, State());
            Assert.Equal(1, DbAccess.ScalarInt64("select count(*) from ims_message where receiveroid = :p0 and typeid = 1 and context like '%已被我注销%'", Trustee));
        }

        [Fact]
        public void RegistrationRefusesSelfTakenPostAndMutexTrusteeAndShowsRefusal()
        {
            SiteClient consigner = SignIn("p43a");
            Assert.Contains("不能委托给自己", Register(consigner, Consigner));

            DbAccess.Execute("insert into eng_mutexpost (postoid1, postoid2) values (:p0, :p1)", Post1, Post2);
            Assert.Contains("互斥", Register(consigner, Trustee));
            DbAccess.Execute("delete from eng_mutexpost where postoid1 = :p0", Post1);

            Register(consigner, Trustee);
            Assert.Contains("该岗位已有委托", Register(consigner, Trustee));

            SiteClient trustee = SignIn("p43b");
            trustee.PostBack("ConsignReg/WaitAffirmConsignReg.aspx", new Dictionary<string, string> { { "GViewInfo$ctl02$CBox_Select", "on" }, { "Btn_Refuse", "拒绝委托" } });
            Assert.Equal(3, State());
            Assert.Contains("被拒绝", consigner.Get("ConsignReg/ConsignRegSign.aspx"));
            Assert.Contains("委托申请已提交", Register(consigner, Trustee));
        }

        [Fact]
        public void TrusteeOpensTheDelegatedWorkHeAccepted()
        {
            // shenpi's pending work goes to the trustee when he confirms shenpi's delegation of 审批岗 (立即更新当前所有待签收工作)
            WorkMaker work = new WorkMaker();
            try
            {
                long item = work.Send(work.Draft("委托"));
                DbAccess.Execute("insert into eng_user (oid, id, name, pwd, departmentoid, delflag, islocked, orderid) values (9620001, 'hb7t', 'HB7受托人', :p0, 5000, 0, 0, 1)", Pwd);
                DbAccess.Execute("insert into eng_actualpost (oid, name, departmentoid, isdeleted) values (9620003, 'HB7岗', 5000, 0)");
                DbAccess.Execute("insert into eng_userpost (useroid, postoid, priority, userpriority) values (9620001, 9620003, 1, 1)");
                DbAccess.Execute("insert into frm_consignreg (oid, useroid, userpostoid, replaceuseroid, reason, state, createdate, updatestate) values (9620002, 7030, 7020, 9620001, '出差', 0, localtimestamp, 1)");
                SiteClient trustee = SignIn("hb7t");
                trustee.PostBack("ConsignReg/WaitAffirmConsignReg.aspx", new Dictionary<string, string> { { "GViewInfo$ctl02$CBox_Select", "on" }, { "Btn_Accept", "接受委托" } });
                Assert.True(new norviNia.Web.Business.CurWork.HandlerBll().act(item));
                trustee.Get("Common/utl.aspx?cmd=regrequest&sk=" + item + "wkitem");
                string main = trustee.Get("CurWork/main.aspx?assign=" + item + "&source=wkitem");
                Assert.Contains("HB7受托人", main);
                Assert.Contains("受【业务部\\审批人(审批岗)】的委托", main);
            }
            finally
            {
                work.Dispose();
                DbAccess.Execute("delete from frm_consignreg where oid = 9620002");
                DbAccess.Execute("delete from eng_userpost where useroid = 9620001");
                DbAccess.Execute("delete from eng_actualpost where oid = 9620003");
                DbAccess.Execute("delete from eng_user where oid = 9620001");
            }
        }

        [Fact]
        public void OnlyTheConsignerDeletesHisApplications()
        {
            ConsignRegBll bll = new ConsignRegBll();
            Assert.True(bll.InserNewRecord(Consigner, Post1, Trustee, "休假", 3, false));
            long oid = DbAccess.ScalarInt64("select oid from frm_consignreg where useroid = :p0", Consigner);
            Assert.False(bll.DeleteConsignReg(oid, Trustee));
            Assert.Single(bll.GetApplyConsign(Consigner).Rows);
            Assert.True(bll.DeleteConsignReg(oid, Consigner));
            Assert.Empty(bll.GetApplyConsign(Consigner).Rows);
        }

        [Fact]
        public void UrgingNoticeIsSentAnsweredOnceAndShownToTheSender()
        {
            SiteClient sender = SignIn("p43a");
            string url = "HastnManager/SendHastnInfo.aspx?AcceptUserOID=" + Trustee + "&AcceptUserName=P43&Title=P43%E9%87%87%E8%B4%AD&ProcessOID=8430101&AssignmentOID=8430102";
            Assert.Contains("督办发送成功", sender.PostBack(url, new Dictionary<string, string> { { "Txt_Content", "请尽快办理" }, { "Btn_Send", "发送督办" } }));
            Assert.Contains("所有历史督办信息，共： 1 条", sender.Get(url));

            SiteClient accepter = SignIn("p43b");
            string oid = Regex.Match(accepter.Get("HastnManager/HastnAccepted.aspx"), @"OpenHastnModelDialogs\((\d+)\)").Groups[1].Value;
            string back = "HastnManager/HastnAcceptedToBack.aspx?RecordOID=" + oid;
            // only the one urged answers the notice and only its sender views it
            Assert.Contains("未授权访问", sender.PostBack(back, new Dictionary<string, string> { { "Txt_LastReason", "替他回执" }, { "Btn_Submit", "提交回执" } }));
            Assert.DoesNotContain("请尽快办理", accepter.Get("HastnManager/ShowSended.aspx?RecordOID=" + oid));
            Assert.Contains("回执信息提交成功", accepter.PostBack(back, new Dictionary<string, string> { { "Txt_LastReason", "今天办完" }, { "Btn_Submit", "提交回执" } }));
            Assert.Contains("disabled", Regex.Match(accepter.Get(back), "<input[^>]*Btn_Submit[^>]*>").Value);

            Assert.Contains("今天办完", sender.Get("HastnManager/HastnSended.aspx"));
            Assert.Contains("今天办完", sender.Get("HastnManager/ShowSendedBacked.aspx?RecordOID=" + oid));
            Assert.DoesNotContain("今天办完", accepter.Get("HastnManager/ShowSendedBacked.aspx?RecordOID=" + oid));
            Assert.Equal(1, DbAccess.ScalarInt64("select count(*) from ims_message where receiveroid = :p0 and typeid = 2", Consigner));
        }
    }
}
