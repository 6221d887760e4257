/*
 * Runs a Web Forms page where the signed-in user views their posts and edits personal and contact
 * details. On the first load it reads the user, their post links and post records, then fills the
 * post tip text and grid. Each handler reads the user id from Session["UserOID"], apart from the
 * two send-code handlers, which use the page member lngUserOid. Changing the mobile number or
 * email is a two-step flow: a send handler mails or texts a code and enables only the matching
 * confirm button, then the confirm handler checks the code and marks the contact confirmed. A
 * separate handler records a return to post by restoring the post links saved in JOBOLDSTATE.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using norviNia.Core;
using norviNia.Web.Business;
using norviNia.Core.Utilities;
public partial class PersonalAssistant_PersonalInfo : BasePage
{
    #region 事件

    /// <summary>
    /// 页面加载事件处理方法
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Convert.ToInt64 turns a missing session value (null) into 0, so an expired session
        // queries user 0 here instead of throwing.
        long lngUserOid = Convert.ToInt64(this.Session["UserOID"]);
        PersonalAssistantBusiness oPersonalAssistantBusiness = new PersonalAssistantBusiness();
        // Both hint labels are set on every request, postbacks included, so they keep their text
        // after each button click.
        this.Label1.Text = oMultiLanguagesBusinees.GetLanguagesTextValue(this.LanguageUIResource, "txtConfirmCode", "如果较长时间未接收到确认短信，请检查号码并重新更新");
        this.Label2.Text = oMultiLanguagesBusinees.GetLanguagesTextValue(this.LanguageUIResource, "txtConfirmCode", "如果较长时间未接收到确认信件，请检查电子邮件地址并重新更新");
        if (!IsPostBack)
        {
            EntityList<MUserPost> olisMUserPosts = oPersonalAssistantBusiness.GetUserPostByOID(lngUserOid);
            EntityList<EIP_COMMON_POST_ALL> olisEIP_COMMON_POSTs = oPersonalAssistantBusiness.GetPostByOID(lngUserOid);
            EntityList<EIP_COMMON_USER> olisEIP_COMMON_USERs = oPersonalAssistantBusiness.GetEIP_COMMON_USERByUserOID(lngUserOid);

            // The user's current mobile number, email and their confirmation flags are kept in
            // ViewState so they survive postbacks; nothing is stored when no user row is found.
            if (olisEIP_COMMON_USERs.Count > 0)
            {
                ViewState["OldMoblie"] = olisEIP_COMMON_USERs[0].MOBILEPHONE;
                ViewState["OldMoblieConfirm"] = olisEIP_COMMON_USERs[0].ISCONFIRMMOBILEPHONE;
                ViewState["OldEmail"] = olisEIP_COMMON_USERs[0].EMAIL;
                ViewState["OldEmailConfirm"] = olisEIP_COMMON_USERs[0].ISCONFIRMEMAIL;
            }

            // The count comes from the user-post links, while the grid below is bound to the
            // separate post list; for 3 links the tip reads "您拥有工作岗位：3个".
            if (olisMUserPosts.Count == 0)
            {
                this.TipPostInfo.Text = oMultiLanguagesBusinees.GetLanguagesTextValue(this.LanguageUIResource, "txtHasPost0", "您尚未拥有任何工作岗位，无法进行岗位操作。<br />如果您的所属单位有多个岗位，可以先让管理员将岗位授权给您，<br />然后即可登陆。提示：工作组岗位无法完成派单等操作。");
            }
            else
            {
                this.TipPostInfo.Text = oMultiLanguagesBusinees.GetLanguagesTextValue(this.LanguageUIResource, "txtHasPost", "您拥有工作岗位：") + olisMUserPosts.Count + oMultiLanguagesBusinees.GetLanguagesTextValue(this.LanguageUIResource, "pdfGe", "个");
            }

            // Binding only when IsPostBack is false lets the grid's ViewState restore its rows on
            // later postbacks.
            this.CtrlGrid.DataSource = olisEIP_COMMON_POSTs;
            this.CtrlGrid.DataBind();
        }
    }

    #endregion

    #region 按钮事件
    /// <summary>
    /// 岗位信息绑定
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void CtrlGrid_RowDataBound(object sender, GridViewRowEventArgs e)
    {
    }
    /// <summary>
    /// 更新按键事件处理方法
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnUpdate_Click(object sender, EventArgs e)
    {
        long lngUser_OID = Convert.ToInt64(this.Session["UserOID"].ToString());
        EIP_COMMON_USER_POST oEIP_COMMON_USER_POST = new EIP_COMMON_USER_POST();
        PersonalAssistantBusiness oPersonalAssistantBusiness = new PersonalAssistantBusiness();
        // The first existing user-post row is edited. If none exists, a new empty entity is filled
        // and passed to the same update call.
        EntityList<EIP_COMMON_USER_POST> olis_EIP_COMMON_USER_POST = oPersonalAssistantBusiness.GetEIP_COMMON_USER_POSTByUserOID(lngUser_OID);
        if (olis_EIP_COMMON_USER_POST.Count > 0)
        {
            oEIP_COMMON_USER_POST = olis_EIP_COMMON_USER_POST[0];
        }
        oEIP_COMMON_USER_POST.SEX = this.drpSex.SelectedValue.ToString();
        // Convert.ToDateTime throws FormatException when the birthdate text cannot be parsed, and
        // this happens before the update runs, so nothing is saved.
        oEIP_COMMON_USER_POST.BIRTHDATE = Convert.ToDateTime(this.txtBirthdate.Text.ToString());
        oEIP_COMMON_USER_POST.OFFICETEL = this.txtOfficetel.Text.ToString();
        oEIP__COMMONMainBusiness.UpdateEipCommonUserpost(oEIP_COMMON_USER_POST);
        base.ShowMessage(oMultiLanguagesBusinees.GetLanguagesTextValue(this.LanguageUIResource, "txtOK", "更新成功！"));
    }
    /// <summary>
    /// （电子邮件）绑定验证码
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnUpdateEmail_Click(object sender, EventArgs e)
    {
        string strNewEmail = this.txtEmail.Text.ToString();
        string content = oEIP__COMMONMainBusiness.SendCodeMail(strNewEmail, this.lngUserOid);
        // An empty string from SendCodeMail means the code was sent. Any other text is treated as
        // an error message and shown as is.
        if (content == "")
        {
            trEmailConfirm.Visible = true;
            // The reminder joins the "check mailbox" text, the email address as typed and the
            // "verification code" suffix into one sentence.
            this.EmailRemind = oMultiLanguagesBusinees.GetLanguagesTextValue(this.LanguageUIResource, "txtlook", "请查看邮箱") + this.txtEmail.Text + oMultiLanguagesBusinees.GetLanguagesTextValue(this.LanguageUIResource, "txtmessagevalue", "的验证码。");
            this.txtEmail.ForeColor = System.Drawing.Color.Red;
            // Every other update and confirm button is disabled so that only the email
            // confirmation can follow this send.
            this.btnUpdateMoblie.Enabled = false;
            this.btnUpdateEmail.Enabled = false;
            this.btnConfirmCode.Enabled = false;
            this.btnConfirmEmail.Enabled = true;
        }
        else
        {
            base.ShowMessage(content);
        }
    }
    /// <summary>
    /// 更新（手机号码）按键事件处理方法
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnUpdateMoblie_Click(object sender, EventArgs e)
    {
        string strNewMobilephone = this.txtMobile.Text.ToString();
        string content = oEIP__COMMONMainBusiness.SendCodeMobilephone(strNewMobilephone, this.lngUserOid);
        // The same convention as the email flow applies: empty means sent, otherwise the returned
        // text is shown.
        if (content == "")
        {
            tbConfirmMobile.Visible = true;
            this.MoblieRemind = oMultiLanguagesBusinees.GetLanguagesTextValue(this.LanguageUIResource, "txtlookModbile", "请查看手机") + this.txtMobile.Text + oMultiLanguagesBusinees.GetLanguagesTextValue(this.LanguageUIResource, "txtmessagevalue", "的验证码。");
            this.txtMobile.ForeColor = System.Drawing.Color.Red;
            // This mirrors the email flow, except that only btnConfirmCode stays enabled, which
            // ties the next step to mobile confirmation.
            this.btnUpdateMoblie.Enabled = false;
            this.btnUpdateEmail.Enabled = false;
            this.btnConfirmCode.Enabled = true;
            this.btnConfirmEmail.Enabled = false;
        }
        else
        {
            base.ShowMessage(content);
        }
    }
    /// <summary>
    /// 按确定按钮绑定验证码
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnConfirmCode_Click(object sender, EventArgs e)
    {
        long lngUserOid = Convert.ToInt64(this.Session["UserOID"]);
        string strConfirm = this.txtConfirmCode.Text.ToString();
        PersonalAssistantBusiness oPersonalAssistantBusiness = new PersonalAssistantBusiness();
        EIP_COMMON_SYSACCOUNT sysacconut = new EIP_COMMON_SYSACCOUNT();
        // The account row is needed to stamp the confirmation date. With no row the handler does
        // nothing and shows no message.
        EntityList<EIP_COMMON_SYSACCOUNT> olisSysacconut = oEIP__COMMONMainBusiness.GetSysacconutByUserOid(lngUserOid);
        if (olisSysacconut.Count > 0)
        {
            sysacconut = olisSysacconut[0];
        }
        EntityList<EIP_COMMON_USER> olisUser = oPersonalAssistantBusiness.GetEIP_COMMON_USERByUserOID(lngUserOid);
        AutoSendMessageBusiness oAutoSendMessageBusiness = new AutoSendMessageBusiness();
        if (olisSysacconut.Count > 0)
        {
            // CheckConfirmCode returns "1" for a matching code, "0" for a wrong code and "2" for
            // an expired code. Any other value falls through all branches silently.
            string isCode = oPersonalAssistantBusiness.CheckConfirmCode(lngUserOid, strConfirm);
            if (isCode == "1")
            {
                EmailConfirmBusiness oEmailConfirmBusiness = new EmailConfirmBusiness();
                // The confirmation time comes from GetLocalDateTimeFromSql rather than from the
                // web server clock.
                DateTime curDate = oEmailConfirmBusiness.GetLocalDateTimeFromSql;
                sysacconut.CONFIRMMOBILEPHONEDATE = curDate;
                oPersonalAssistantBusiness.UpdateEIP_COMMON_SysAcconut(sysacconut);
                // The break means only the first user row is flagged and notified. If the list is
                // empty, no flag is set and no SMS is sent, yet the success redirect below still
                // runs.
                foreach (EIP_COMMON_USER eip_User in olisUser)
                {
                    eip_User.ISCONFIRMMOBILEPHONE = "1";
                    oPersonalAssistantBusiness.UpdateEIP_COMMON_USER(eip_User);
                    // The text "userOid*1*mobile" is encrypted and passed to SendSms as its third
                    // argument. For user 42 the plain text would be "42*1*" followed by the
                    // number.
                    string phoneIDRemains = (@lngUserOid + @"*" + eip_User.ISCONFIRMMOBILEPHONE + @"*" + eip_User.MOBILEPHONE).EncryptString();
                    oAutoSendMessageBusiness.SendSms(oMultiLanguagesBusinees.GetLanguagesTextValue(this.LanguageUIResource, "txtaffirmwhich", "绑定验证码确认"), "AffirmSuccess", phoneIDRemains, "3");
                    break;
                }
                // The redirect reloads PersonalInfo.aspx, so the page runs its first-load path
                // again and shows the updated state.
                base.ShowMessageRedirect(oMultiLanguagesBusinees.GetLanguagesTextValue(this.LanguageUIResource, "txtaffirmok", "确认成功！"), "location.href='PersonalInfo.aspx';");
            }
            else if (isCode == "0")
            {
                base.ShowMessage(oMultiLanguagesBusinees.GetLanguagesTextValue(this.LanguageUIResource, "txtMessiscoderror", "确认失败，验证码错误。"));
            }
            else if (isCode == "2")
            {
                base.ShowMessage(oMultiLanguagesBusinees.GetLanguagesTextValue(this.LanguageUIResource, "txtMessiscodeovertime", "确认失败，验证码已过期，请重试。"));
            }
        }
    }
    /// <summary>
    /// 邮箱确认
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnConfirmEmail_Click(object sender, EventArgs e)
    {
        string isEmail;
        long lngUserOid = Convert.ToInt64(this.Session["UserOID"]);
        string strConfirm = this.txtEmailConfirmCode.Text.ToString();
        PersonalAssistantBusiness oPersonalAssistantBusiness = new PersonalAssistantBusiness();
        // The email flow checks its code with the same CheckConfirmCode call as the mobile flow.
        // Unlike the mobile flow, it needs no account row and stores no confirmation date.
        isEmail = oPersonalAssistantBusiness.CheckConfirmCode(lngUserOid, strConfirm);
        EntityList<EIP_COMMON_USER> olisUser = oPersonalAssistantBusiness.GetEIP_COMMON_USERByUserOID(lngUserOid);
        AutoSendMessageBusiness oAutoSendMessageBusiness = new AutoSendMessageBusiness();
        if (isEmail == "1")
        {
            foreach (EIP_COMMON_USER eip_User in olisUser)
            {
                eip_User.ISCONFIRMEMAIL = "1";
                oPersonalAssistantBusiness.UpdateEIP_COMMON_USER(eip_User);
                // The plain text follows the same "userOid*flag*contact" shape as the mobile case,
                // here with the email address, and is sent with the EmailConfirmSuccess template.
                string phoneIDRemains = (@lngUserOid + @"*" + eip_User.ISCONFIRMEMAIL + @"*" + eip_User.EMAIL).EncryptString();
                oAutoSendMessageBusiness.SendSms(oMultiLanguagesBusinees.GetLanguagesTextValue(this.LanguageUIResource, "txtaffirmwhich", "绑定验证码确认"), "EmailConfirmSuccess", phoneIDRemains, "2");
                break;
            }
            base.ShowMessageRedirect(oMultiLanguagesBusinees.GetLanguagesTextValue(this.LanguageUIResource, "txtaffirmok", "确认成功！"), "location.href='PersonalInfo.aspx';");
        }
        else if (isEmail == "0")
        {
            base.ShowMessage(oMultiLanguagesBusinees.GetLanguagesTextValue(this.LanguageUIResource, "txtMessiscoderror", "确认失败，验证码错误。"));
        }
        else if (isEmail == "2")
        {
            base.ShowMessage(oMultiLanguagesBusinees.GetLanguagesTextValue(this.LanguageUIResource, "txtMessiscodeovertime", "确认失败，验证码已过期，请重试。"));
        }
    }
    /// <summary>
    /// 离岗登记
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnUpdateJobState_Click(object sender, EventArgs e)
    {
        long lngUserOid = Convert.ToInt64(this.Session["UserOID"]);
        EmailConfirmBusiness oEmailConfirmBusiness = new EmailConfirmBusiness();
        // One timestamp is used for the user's check-in time, each restored post start and the
        // operation record, so all of them match.
        DateTime curDate = oEmailConfirmBusiness.GetLocalDateTimeFromSql;

        PeopleCategoryBusiness oPeopleCategoryBusiness = new PeopleCategoryBusiness();
        EntityList<norviNia.Core.Message.EIP_COMMON_POST_USER> olEIP_COMMON_POST_USERs = oPeopleCategoryBusiness.GetEIP_COMMON_POST_USERByUser(lngUserOid);
        string joboldstate = "";
        // If several post-user rows carry a JOBOLDSTATE, the last non-empty one wins. An empty or
        // null value leaves the earlier one in place.
        foreach (norviNia.Core.Message.EIP_COMMON_POST_USER item in olEIP_COMMON_POST_USERs)
        {
            if (item.JOBOLDSTATE != "" && item.JOBOLDSTATE != null)
            {
                joboldstate = item.JOBOLDSTATE;
            }
        }

        // An empty joboldstate means no saved post links exist to restore, so only the error
        // message is shown.
        if (joboldstate != "")
        {
            // The user is set back to in-post (ACCOUNTJOBSTATE "1") with the new check-in time
            // before any post links are restored.
            EIP_COMMON_USER oEIP_COMMON_USER = oAdveEipCommonMFSBusiness.GeteEIP_COMMON_USERByOID(lngUserOid);
            oEIP_COMMON_USER.CHECKINTTIME = curDate;//更新用户入职时间
            oEIP_COMMON_USER.ACCOUNTJOBSTATE = "1";//更改为在岗状态
            oAdveEipCommonMFSBusiness.UpdateEIP_COMMON_USER(oEIP_COMMON_USER);
            // JOBOLDSTATE holds post-user OIDs, separated by commas when there are several. For
            // "12,15," Split gives "12", "15" and "", and the empty entry is skipped.
            if (joboldstate.Contains(","))
            {
                string[] arr = joboldstate.Split(',');
                for (int i = 0; i < arr.Length; i++)
                {
                    if (arr[i].ToString() != "")
                    {
                        // long.Parse throws on any part that is not numeric. Posts already updated
                        // before that point stay updated.
                        EIP_COMMON_POST_USER oPOSTUSERNew = oAdveEipCommonMFSBusiness.GeteEIP_COMMON_POSTUSERByOID(long.Parse(arr[i].ToString()));
                        // Clearing both transfer fields and setting POSTEND to DateTime.MaxValue
                        // makes the link open-ended again from curDate.
                        oPOSTUSERNew.JOBOLDSTATE = "";//撤消工作转移账号
                        oPOSTUSERNew.JOBNEWSTATE = "";//撤消工作转移账号
                        oPOSTUSERNew.POSTSTART = curDate;//生效时间
                        oPOSTUSERNew.POSTEND = DateTime.MaxValue;
                        oAdveEipCommonMFSBusiness.UpdatePOSTUSER(oPOSTUSERNew);
                    }
                }
                //更改离岗状态为在岗
                oAdveEipCommonMFSBusiness.SaveOrUpdateOperateByIsPass(1, 1, curDate, lngUserOid, "5");
                // The operation record is written once, after all links are restored, with the
                // same arguments in both branches.
                base.ShowMessage("返岗登记成功！");
            }
            else
            {
                // A single OID without a comma, such as "12", is parsed whole. Empty parts are not
                // filtered here the way they are in the multi-value branch.
                EIP_COMMON_POST_USER oPOSTUSERNew = oAdveEipCommonMFSBusiness.GeteEIP_COMMON_POSTUSERByOID(long.Parse(joboldstate));
                oPOSTUSERNew.JOBOLDSTATE = "";//撤消工作转移账号
                oPOSTUSERNew.JOBNEWSTATE = "";//撤消工作转移账号
                oPOSTUSERNew.POSTSTART = curDate;//生效时间
                oPOSTUSERNew.POSTEND = DateTime.MaxValue;
                oAdveEipCommonMFSBusiness.UpdatePOSTUSER(oPOSTUSERNew);
                //更改离岗状态为在岗
                oAdveEipCommonMFSBusiness.SaveOrUpdateOperateByIsPass(1, 1, curDate, lngUserOid, "5");
                base.ShowMessage("返岗登记成功！");
            }
        }
        else
        {
            // Unlike the success messages, this message is looked up through the multi-language
            // resource.
            base.ShowMessage(oMultiLanguagesBusinees.GetLanguagesTextValue(this.LanguageUIResource, "txtBackJobError", "系统出现异常状态，请认证流程中所有步骤是否正确完成！"));
        }
    }
    #endregion
}
