/*
 * Lets a user view and edit the profile of the account whose OID arrives as the userOid parameter.
 * It covers personal details, extension numbers, on/off-duty state, and a mobile number and email
 * address that can require verification by code. Page_Load reads the parameter and config flags on
 * every request. On the first request only, it fills the form and works out the email flags from
 * emailsettings.xml, keeping them in ViewState for later postbacks. The mobile and email update
 * handlers save the new value, store a generated code on the user record and send it by SMS or
 * email. The confirm handlers compare the typed code without regard to case and then clear the
 * stored code. Session timestamps, checked against MobileEmailUpdateMinInterval, limit how often
 * codes are resent.
 */
using System;
using System.Data;
using System.Configuration;
using System.IO;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.Web.DataEntity.PersonalAssistant;
using norviNia.Web.Business.PersonalAssistant;
using norviNia.Core.Database;
using norviNia.Utility;
using norviNia.Core.Meta.Objects;
using norviNia.Web.Business.Console;
using norviNia.Core;
using norviNia.Web.Business.CurWork;
using norviNia.Web.Business.IMMessage;

public partial class PersonalAssistant_PersonalInfo : BasePage
{

    /// <summary>
    /// Recreated in each method that uses it, so it carries nothing from one request to the next.
    /// </summary>
    PersonalInfoBll person;
    /// <summary>
    /// Raw userOid parameter, set on every request. Handlers call long.Parse on it, so they depend
    /// on Page_Load having found a value.
    /// </summary>
    string userID = string.Empty;
    /// <summary>
    /// Stays 0 when userID is not a valid long; btnUpdateJobState_Click treats a value of 0 or less
    /// as nothing to do.
    /// </summary>
    long userOID = 0;

    /// <summary>
    /// These 0/1 flags are recomputed on every request, postbacks included, because plain fields
    /// are not kept between requests. The email flags, which are set only on the first load, live
    /// in ViewState instead.
    /// </summary>
    protected int confirmMobilePhone;
    protected int mobilePhoneUniqueCheck;
    protected int noInternationalSMS;
    protected int cannotsubmittooffjobusers;
    protected int sendEmailConfirmCodeImmediately;

    protected void Page_Load(object sender, EventArgs e)
    {
        // When the parameter is missing, the method returns before any flag is set, so every flag
        // stays 0 and no control is filled.
        if (GetParaValueAndJudge("userOid") == string.Empty || GetParaValueAndJudge("userOid") == null)
        {
            return;
        }

        if (NewAssistant.ParseConfigBoolean("ConfirmMobilePhone", true)) confirmMobilePhone = 1;
        if (NewAssistant.ParseConfigBoolean("MobilePhoneUniqueCheck", true)) mobilePhoneUniqueCheck = 1;
        if (NewAssistant.ParseConfigBoolean("NoInternationalSMS", true)) noInternationalSMS = 1;
        if (NewAssistant.ParseConfigBoolean("SendEmailConfirmCodeImmediately", true)) sendEmailConfirmCodeImmediately = 1;
        if (NewAssistant.ParseConfigBoolean("cannotsubmittooffjobusers", true)) cannotsubmittooffjobusers = 1;
        userID = GetParaValueAndJudge("userOid");
        // TryParse leaves userOID at 0 for non-numeric input, while the long.Parse calls below
        // would throw on the same input.
        long.TryParse(userID, out userOID);
        if (!IsPostBack)
        {
            if (userID != string.Empty)
            {
                LoadPersonalInfo(long.Parse(userID));
                LoadActualPost(long.Parse(userID));
                // rUser stays null when no user row is found, and every later visibility test
                // starts with rUser != null.
                DataRow rUser = null;
                try
                {
                    DataTable dtUser = UserBll.GetUserInfoByOid(long.Parse(userID));
                    if (dtUser != null && dtUser.Rows.Count > 0)
                    {
                        rUser = dtUser.Rows[0];
                    }
                }
                catch (Exception ex)
                {
                    // Shows the query error in place of the page and returns before any
                    // confirmation or tooltip setup.
                    NewAssistant.ClearResponseAndShowError(Response, ex.Message);
                    return;
                }

                // A non-empty ConfirmCode means a mobile verification is still pending. The entry
                // panel appears only when mobile confirmation is on, SMS is enabled ("1"), a
                // number is stored and such a code exists.
                tbConfirmMobile.Visible = (
                    rUser != null
                    && confirmMobilePhone == 1
                    && Application["SMSState"].ToString() == "1"
                    && rUser["MOBILE"].ToString() != ""
                    && rUser["ConfirmCode"].ToString() != ""
                );

                // Same conditions, but with confirmation turned off: a pending code is left over
                // from earlier settings. Updating the number again clears it, because
                // SetConfirmCode(..., 0, "") runs when confirmMobilePhone is 0.
                if (rUser != null && confirmMobilePhone == 0 && Application["SMSState"].ToString() == "1" && rUser["MOBILE"].ToString() != "" && rUser["ConfirmCode"].ToString() != "")
                {
                    NewAssistant.Alert(this, "由于管理员修改了短信设置，您必须再次更新一下手机号码才能正常接收到业务短信。\r\n请确认手机号码无误后，点击其后的更新按钮。", "mobileconfirmcodejsMustUpdate");
                }

                // The tooltip matches the rule in btnUpdateMoblie_Click: when confirmation is on
                // and SMS is off, the number can only be cleared.
                if (Application["SMSState"].ToString() == "1")
                {
                    txtMobile.ToolTip = "登记手机号码后，可接收到工作提醒相关短息";
                }
                else
                {
                    txtMobile.ToolTip = "手机短信发送功能未启用，号码只能清除，不能修改";
                }

                // Any failure reading or converting the settings file is swallowed by the empty
                // catch. Flags already assigned keep their values; the rest keep their ViewState
                // defaults (0, 0 and 1).
                try
                {
                    string applicationPath = Request.PhysicalApplicationPath;
                    // The file sits two directories above the application's physical path.
                    // btnUpdateEmail_Click builds the same path, so both places must change
                    // together.
                    FileInfo fiCfg = new FileInfo(applicationPath.TrimEnd('\\') + "\\..\\..\\files\\configs\\emailsettings.xml");
                    if (fiCfg.Exists)
                    {
                        DataSet ds = new DataSet();
                        // ReadXml builds one table per repeated element; only the first row of
                        // emailbasesetting and emailsmtpserver is used.
                        ds.ReadXml(fiCfg.FullName);
                        if (ds.Tables.Contains("emailbasesetting") && ds.Tables["emailbasesetting"].Rows.Count > 0)
                        {
                            DataRow r = ds.Tables["emailbasesetting"].Rows[0];
                            // Email counts as enabled only when emailenabled is 1 and at least one
                            // SMTP server row exists.
                            if (Convert.ToInt32(r["emailenabled"]) == 1)
                            {
                                if (ds.Tables.Contains("emailsmtpserver") && ds.Tables["emailsmtpserver"].Rows.Count > 0)
                                {
                                    emailEnabled = 1;
                                }
                            }
                            // Must follow the check above, because confirmEmail can only become 1
                            // once emailEnabled is 1. emailUniqueCheck is copied whether or not
                            // email is enabled.
                            if (emailEnabled == 1)
                            {
                                if (Convert.ToInt32(r["emailconfirmemail"]) == 1) confirmEmail = 1;
                            }
                            emailUniqueCheck = Convert.ToInt32(r["emailuniquecheck"]);
                        }
                    }
                }
                catch { }

                // Unlike the mobile panel, emailEnabled is not tested separately, since
                // confirmEmail is only 1 when emailEnabled is.
                trEmailConfirm.Visible = (
                    rUser != null
                    && confirmEmail == 1
                    && rUser["EMAIL"].ToString() != ""
                    && rUser["EMAILCONFIRMCODE"].ToString() != ""
                );

                // Mirrors the mobile alert: confirmation is off but sending is on, and a stale
                // email code remains. Saving the address again writes a null code.
                if (rUser != null && confirmEmail == 0 && emailEnabled == 1 && rUser["EMAIL"].ToString() != "" && rUser["EMAILCONFIRMCODE"].ToString() != "")
                {
                    NewAssistant.Alert(this, "由于管理员修改了邮件设置，您必须再次更新一下电子邮箱才能正常接收到相关邮件。\r\n请确认电子邮件地址无误后，点击其后的更新按钮。", "emailconfirmcodejsMustUpdate");
                }

                if (emailEnabled == 1)
                {
                    txtEmail.ToolTip = "登记电子邮件后，可接收到工作提醒相关邮件";
                }
                else
                {
                    txtEmail.ToolTip = "电子邮件发送功能未启用，但您仍然可以修改邮件地址";
                }
            }
            else
            {
                NewAssistant.ClearResponseAndShowError(Response, null);
            }
        }
    }

    /// <summary>
    /// Fills the form from PersonalInfoBll, then reads the extension, emergency and short numbers
    /// straight from ENG_USER. When no data comes back it returns early, leaving every control,
    /// including those three, empty.
    /// </summary>
    private void LoadPersonalInfo(long OID)
    {
        person = new PersonalInfoBll();
        PersonalInfoData pData = new PersonalInfoData();

        pData = person.GetPersonalInfo(OID, pData);
        if (pData == null)
        {
            return;
        }
        txtId.Text = pData.ID;
        txtOfficetel.Text = pData.OfficeTel;
        txtOfficetel.Text = pData.OfficeTel;
        txtName.Text = pData.Name;
        // FindByValue returns null when no item matches, IndexOf then gives -1, and the drop-down
        // is left with nothing selected.
        drpSex.SelectedIndex = drpSex.Items.IndexOf(drpSex.Items.FindByValue(pData.Sex));
        if (pData.Birthdate != null)
        {
            // Written as yyyy-MM-dd, a form that DateTime.TryParse in btnUpdate_Click reads back.
            txtBirthdate.Text = pData.Birthdate.Value.ToString("yyyy-MM-dd");
        }

        txtTecpost.Text = pData.TecPost.ToString();
        txtSmajor.Text = pData.SmaJob.ToString();
        txtMobile.Text = pData.Mobele.ToString();
        txtEmail.Text = pData.Email.ToString();

        // OffJobOID greater than 0 means off duty. The label text set here is what
        // btnUpdateJobState_Click later compares to decide which way to switch, so the texts must
        // stay identical.
        if (pData.OffJobOID > 0)
        {
            lbOffJobState.Text = "离岗";
            btnUpdateJobState.Text = "设为在岗";
        }
        else
        {
            lbOffJobState.Text = "在岗";
            btnUpdateJobState.Text = "离岗登记";
        }

        // A null row leaves the three number fields blank rather than failing.
        DataRow r = new DatabaseHelper().ExecuteDataRow(string.Format("select * from ENG_USER where OID={0}", OID));
        if (r != null)
        {
            txtEXTNUMBER.Text = r["EXTNUMBER"].ToString();
            txtEMPHNUMBER.Text = r["EMPHNUMBER"].ToString();
            txtMBSHORTNUMBER.Text = r["MBSHORTNUMBER"].ToString();
        }
    }

    /// <summary>
    /// Reloads the stored record and overlays only the editable fields, so the mobile, email and
    /// off-duty values keep what is stored. A blank birthdate clears it; an unparseable one aborts
    /// before anything is written.
    /// </summary>
    protected void btnUpdate_Click(object sender, EventArgs e)
    {
        if (userID != string.Empty)
        {
            person = new PersonalInfoBll();
            PersonalInfoData pData = new PersonalInfoData();
            pData = person.GetPersonalInfo(long.Parse(userID), pData);
            pData.OID = long.Parse(userID);
            pData.OfficeTel = txtOfficetel.Text;
            pData.Name = txtName.Text;
            if (txtBirthdate.Text.Trim() != "")
            {
                DateTime birthdate;
                if (!DateTime.TryParse(txtBirthdate.Text, out birthdate))
                {
                    ShowMessageBox("出生日期格式不正确。");
                    return;
                }
                pData.Birthdate = birthdate;
            }
            else
            {
                pData.Birthdate = null;
            }
            pData.Sex = drpSex.SelectedValue;
            pData.TecPost = txtTecpost.Text;
            pData.SmaJob = txtSmajor.Text;

            string log = string.Empty;
            if (person.UpdatePersonalInfo(pData))
            {
                ShowMessageBox("更新成功");
                log = "更新个人信息成功";
                // Keeps the session's display name in step with the name just saved, only on
                // success.
                Session["UserCNName"] = txtName.Text;
            }
            else
            {
                ShowMessageBox("更新失败");
                log = "更新个人信息失败";
            }

            // The three numbers are written by a separate statement that runs whatever the outcome
            // of UpdatePersonalInfo above.
            new DatabaseHelper().ExecuteNonQuery(
                string.Format(
                    "update ENG_USER set EXTNUMBER={0},EMPHNUMBER={1},MBSHORTNUMBER={2} where OID={3}",
                    PublicAssistant.FormatValStringForDBInsert(txtEXTNUMBER.Text, true),
                    PublicAssistant.FormatValStringForDBInsert(txtEMPHNUMBER.Text, true),
                    PublicAssistant.FormatValStringForDBInsert(txtMBSHORTNUMBER.Text, true),
                    pData.OID
                )
            );
            // The log text records success or failure as chosen above.
            WriteOperationLog("个人辅助，个人信息", "ENG_USER", "修改", "OID=" + pData.OID, log, userID.ToString(), "操作日志");
        }
    }

    /// <summary>
    /// Toggles on/off duty for userOID, reading the current direction from the label text. Before
    /// going off duty, the pending-work check, when enabled, blocks the change if work is about to
    /// reach the user.
    /// </summary>
    protected void btnUpdateJobState_Click(object sender, EventArgs e)
    {
        if (userOID <= 0) return;
        string s;
        if (lbOffJobState.Text == "离岗")
        {
            s = new AsstBll().ClearOffjob(userOID);
        }
        else
        {
            if (cannotsubmittooffjobusers == 1)
            {
                try
                {
                    // The check looks up work for the logged-in user
                    // (NewAssistant.CurrentUserOID), while the state change itself uses userOID
                    // from the parameter.
                    string sql = string.Format(@"
                        select c.oid from ENG_ASSIGNMENT a, ENG_ACTIVITY b, ENG_PROCESS c 
                        where a.PERFORMEROID={0} and a.ACTIVITYOID=b.oid and b.PROCESSOID=c.oid and 
                              a.state = 4 and b.state=2 and c.state in(2, 4)
                        ", NewAssistant.CurrentUserOID);
                    // A null result means no matching process, so the switch goes ahead.
                    long? procOID = new DatabaseHelper().ExecuteScalar<long?>(sql);
                    if (procOID != null)
                    {
                        HandlerBll handlBll = new HandlerBll();
                        Process p = handlBll.getproc(procOID.Value, false, true, false);
                        if (p == null)
                        {
                            // Thrown into the catch below, which reports it as a check failure and
                            // leaves the state unchanged.
                            throw new Exception(handlBll.Error);
                        }
                        s = string.Format("业务工作【{0}】即将到达你处(部分人已给你提交，部分人还没有)，暂不能置为离岗状态。", p.DisplayTitle);
                        Alert(s);
                        return;
                    }
                }
                catch (Exception ex)
                {
                    Alert("设置离岗前进行检查时异常：" + ex.Message);
                    return;
                }
            }

            // Both ClearOffjob and SetOffjob return null on success; any other value is shown as
            // an error and the label keeps its text.
            s = new AsstBll().SetOffjob(userOID);
        }
        if (s != null)
        {
            Alert(s);
            return;
        }

        // The label is flipped only after success, using the same texts as LoadPersonalInfo so the
        // next click reads the right direction.
        if (lbOffJobState.Text == "离岗")
        {
            lbOffJobState.Text = "在岗";
            btnUpdateJobState.Text = "离岗登记";
        }
        else
        {
            lbOffJobState.Text = "离岗";
            btnUpdateJobState.Text = "设为在岗";
        }
    }

    /// <summary>
    /// The grid and the post-info heading are filled only when the user has at least one post;
    /// otherwise both stay unbound.
    /// </summary>
    private void LoadActualPost(long OID)
    {
        person = new PersonalInfoBll();
        DataTable dt = person.GetUserAllActualPost(OID);
        if (dt!=null && dt.Rows.Count>0)
        {
            CtrlGrid.DataSource = dt;
            CtrlGrid.DataBind();
            TipPostInfo.Text = "<p style='float:left;'><img width='16px' height='16px' src='../Images/ContentImg/WorkWath.gif' style='margin: 6px 6px 6px 6px;' /></p><p style='float:left;margin-top:8px;'>岗位信息</p>";
        }
    }

    protected void CtrlGrid_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // Row styling comes from the shared ChangeRowColor helper.
        ChangeRowColor(e);
    }

    /// <summary>
    /// Empty input is rejected first, so a blank stored ConfirmCode can never match. On a
    /// case-insensitive match the stored code is cleared with flag 0, and a result of -1 is treated
    /// as failure. When no user row exists, nothing is shown.
    /// </summary>
    protected void btnConfirmCode_Click(object sender, EventArgs e)
    {
        if (txtConfirmCode.Text == "")
        {
            ShowMessageBox("请输入手机号码验证码。");
            return;
        }

        DataTable dt = UserBll.GetUserInfoByOid(long.Parse(userID));
        if (dt != null && dt.Rows.Count > 0)
        {
            if (txtConfirmCode.Text.ToLower() == dt.Rows[0]["ConfirmCode"].ToString().ToLower())
            {
                int result = UserBll.SetConfirmCode(long.Parse(userID), 0, "");
                if (result != -1)
                {
                    WriteOperationLog("个人辅助，个人信息", "ENG_USER", "修改", "OID=" + userID, "手机号码验证通过", userID.ToString(), "操作日志");
                    ShowMessageBox("手机号码验证通过。");
                    tbConfirmMobile.Visible = false;
                }
                else
                {
                    ShowMessageBox("验证码状态更新失败。");
                    return;
                }
            }
            else
            {
                WriteOperationLog("个人辅助，个人信息", "ENG_USER", "修改", "OID=" + userID, "手机号码验证错误", userID.ToString(), "操作日志");
                ShowMessageBox("手机号码验证错误。");
            }
        }
    }

    protected void btnUpdateMoblie_Click(object sender, EventArgs e)
    {
        // Hidden at the start and shown again only on paths that leave a code to be entered (the
        // throttle case and a successful send).
        tbConfirmMobile.Visible = false;

        string mobileNo = txtMobile.Text.Trim();
        // With confirmation on and SMS off, only an empty value (clearing the number) gets past
        // this check.
        if (confirmMobilePhone == 1 && mobileNo.Length > 0 && Application["SMSState"].ToString() != "1")
        {
            ShowMessageBox("短信功能尚未启用，只允许清除号码（删除文本框内容再点[更新]）。");
            return;
        }

        //check moblie phone format
        if (mobileNo.Length > 0)
        {
            long wVar;
            // The number needs at least 10 characters that parse as a long. For example,
            // "123456789" (9 characters) is rejected.
            if (mobileNo.Length < 10 || !long.TryParse(mobileNo, out wVar))
            {
                ShowMessageBox("请输入有效手机号码。");
                return;
            }

            // Appending "" turns a missing setting into an empty string, whose single empty entry
            // is skipped. With no prefixes, every number must then start with 0.
            string prefixSetting = ConfigurationManager.AppSettings["MobilePhonePrefixes"] + "";
            string[] settingPrefixes = prefixSetting.Split(',');
            bool exists = false;
            foreach (string settingPrefix in settingPrefixes)
            {
                if (settingPrefix.Trim() != "")
                {
                    // For a prefix "13": "013912345678" is rejected for the leading 0,
                    // "1391234567" (10 characters) for being too short, and "13912345678" is
                    // accepted. A number matching no prefix must start with 0; "02012345678"
                    // passes as a number with an area code.
                    if (mobileNo.StartsWith("0" + settingPrefix.Trim()))
                    {
                        ShowMessageBox("手机号码前不用加0。");
                        return;
                    }
                    if (mobileNo.StartsWith(settingPrefix.Trim()))
                    {
                        if (mobileNo.Length < 11)
                        {
                            ShowMessageBox("手机号码位数不对。");
                            return;
                        }
                        exists = true;
                    }
                }
            }
            if (!exists && !mobileNo.StartsWith("0"))
            {
                ShowMessageBox("请输入区号。");
                return;
            }
        }

        //check unique
        string errMsg;
        // CheckMobilePhone returns null when the number is free. Otherwise its message is shown
        // and the box cleared.
        if (mobileNo.Length > 0 && mobilePhoneUniqueCheck == 1)
        {
            errMsg = NewAssistant.CheckMobilePhone(long.Parse(userID), mobileNo);
            if (errMsg != null)
            {
                txtMobile.Text = "";
                ShowMessageBox(errMsg);
                return;
            }
        }

        //更新时间间隔因素
        if (mobileNo != "" && confirmMobilePhone == 1 && Session["LastTimeUpdateMoblieSendSMS"] != null && MobileEmailUpdateMinInterval > 0)
        {
            // Seconds since the last successful SMS. With an interval of 60 and a send 45 s ago, t
            // is 45 and the user is told to wait 15 s, and the panel stays open so the code
            // already sent can still be entered.
            int t = Convert.ToInt32((DateTime.Now - (DateTime)Session["LastTimeUpdateMoblieSendSMS"]).TotalSeconds);
            if (t < MobileEmailUpdateMinInterval)
            {
                tbConfirmMobile.Visible = true;
                ShowMessageBox(string.Format("请在 {0} 秒后再尝试更新手机号码。", MobileEmailUpdateMinInterval - t));
                return;
            }
        }

        person = new PersonalInfoBll();

        PersonalInfoData pData = new PersonalInfoData();
        // The stored record is reloaded and only the mobile number is replaced.
        pData = person.GetPersonalInfo(long.Parse(userID), pData);
        pData.Mobele = mobileNo;

        // Clearing the number, or saving with confirmation off, removes any pending code. This
        // happens before the save below, so the code is cleared even if that save fails.
        if (mobileNo == "" || confirmMobilePhone == 0)
        {
            UserBll.SetConfirmCode(long.Parse(userID), 0, "");
        }

        if (person.UpdatePersonalInfo(pData))
        {
            if (mobileNo.Length > 0)
            {
                string log = "更新手机号码";
                // The number itself goes into the log text only when it starts with 00.
                if (mobileNo.StartsWith("00"))
                {
                    log += mobileNo;
                }
                WriteOperationLog("个人辅助，个人信息", "ENG_USER", "修改", "OID=" + pData.OID, log, userID.ToString(), "操作日志");

                if (confirmMobilePhone == 0)
                {
                    ShowMessageBox("手机号码更新成功。");
                    return;
                }

                //确认手机号
                ValidateNumber v = new ValidateNumber();
                // Lengths outside 4–10 fall back to 6; for example, a setting of 12 or 3 gives a
                // 6-digit code. The email handler applies the same rule.
                int confirmCodeLen = NewAssistant.ParseConfigInt32("ConfirmCodeLen", 6);
                if (confirmCodeLen < 4 || confirmCodeLen > 10) confirmCodeLen = 6;
                string code = v.CreateValidateNumber(confirmCodeLen);
                // The code is stored as pending before the SMS is sent. If sending fails, the code
                // stays stored, the panel stays hidden and no timestamp is set, so an immediate
                // retry is not throttled.
                int result = UserBll.SetConfirmCode(long.Parse(userID), 1, code);
                if (result != -1)
                {
                    if (SendMesseng.SendSMS(txtMobile.Text, string.Format("验证码：{0}", code), long.Parse(userID)))
                    {
                        Session["LastTimeUpdateMoblieSendSMS"] = DateTime.Now;
                        ShowMessageBox("手机号码更新成功，并已向该号码发送了验证码。");
                        tbConfirmMobile.Visible = true;
                    }
                    else
                    {
                        ShowMessageBox("手机号码已更新，但发送验证码失败！");
                    }
                }
                else
                {
                    ShowMessageBox("手机号码已更新，但设置验证码失败！");
                    return;
                }

            }
            else
            {
                WriteOperationLog("个人辅助，个人信息", "ENG_USER", "修改", "OID=" + pData.OID, "清除手机号码", userID.ToString(), "操作日志");
                ShowMessageBox("手机号码成功清除。");
            }
        }
        else
        {
            ShowMessageBox("手机号码更新失败！");
        }
    }

    /// <summary>
    /// Every failure, including the rethrown send error, ends in the outer catch as a message. The
    /// address and code are written before any mail is sent, so a send failure leaves them saved.
    /// </summary>
    protected void btnUpdateEmail_Click(object sender, EventArgs e)
    {
        try
        {
            trEmailConfirm.Visible = false;

            DatabaseHelper dbHelper = new DatabaseHelper();
            string mailAddress = txtEmail.Text.Trim();
            // Addresses containing a single or double quote are refused through the outer catch.
            if (mailAddress.IndexOf("'") >= 0 || mailAddress.IndexOf("\"") >= 0)
            {
                throw new Exception("电子邮件地址无效。");
            }

            // An empty address clears both the email and its code directly, skipping the
            // uniqueness and interval checks.
            if (mailAddress == "")
            {
                dbHelper.ExecuteNonQuery(string.Format("update eng_user set email = null, emailconfirmcode = null where oid = {0}", userOID));
                WriteOperationLog("个人辅助，个人信息", "ENG_USER", "修改", "OID=" + userID, "清除电子邮件", userID.ToString(), "操作日志");
                ShowMessageBox("电子邮件成功清除。");
                return;
            }

            //检查唯一性
            string errMsg;
            // The ViewState getter defaults to 1, so uniqueness is checked unless the settings
            // file set emailuniquecheck to another value.
            if (emailUniqueCheck == 1)
            {
                errMsg = NewAssistant.CheckEMailAddress(long.Parse(userID), mailAddress);
                if (errMsg != null)
                {
                    txtEmail.Text = "";
                    ShowMessageBox(errMsg);
                    return;
                }
            }

            ///验证更新间隔
            if (mailAddress != "" && emailEnabled == 1 && confirmEmail == 1 && Session["LastTimeUpdateEmailSendEmail"] != null && MobileEmailUpdateMinInterval > 0)
            {
                // Throttling applies only when sending and confirmation are both on. With an
                // interval of 60 and a send 20 s ago, the user is told to wait 40 s.
                int t = Convert.ToInt32((DateTime.Now - (DateTime)Session["LastTimeUpdateEmailSendEmail"]).TotalSeconds);
                if (t < MobileEmailUpdateMinInterval)
                {
                    trEmailConfirm.Visible = true;
                    ShowMessageBox(string.Format("请在 {0} 秒后再尝试更新电子邮件。", MobileEmailUpdateMinInterval - t));
                    return;
                }
            }

            // Stays null when confirmation is off and is written as SQL null, leaving no pending
            // verification.
            string confirmCode = null;
            if (confirmEmail == 1)
            {
                //confirmCode
                ValidateNumber v = new ValidateNumber();
                int confirmCodeLen = NewAssistant.ParseConfigInt32("ConfirmCodeLen", 6);
                if (confirmCodeLen < 4 || confirmCodeLen > 10) confirmCodeLen = 6;
                confirmCode = v.CreateValidateNumber(confirmCodeLen);
            }

            dbHelper.ExecuteNonQuery(string.Format("update eng_user set email = {0}, emailconfirmcode = {1} where oid = {2}", PublicAssistant.FormatValStringForDBInsert(mailAddress, true), (confirmCode == null ? "null" : "'" + confirmCode + "'"), userOID));

            if (confirmEmail == 1)
            {
                try
                {
                    //从配置文件获取配置信息
                    DataRow basicr = null, smtpr = null;
                    string applicationPath = Request.PhysicalApplicationPath;
                    FileInfo fiCfg = new FileInfo(applicationPath.TrimEnd('\\') + "\\..\\..\\files\\configs\\emailsettings.xml");
                    if (fiCfg.Exists)
                    {
                        DataSet ds = new DataSet();
                        ds.ReadXml(fiCfg.FullName);
                        if (ds.Tables.Contains("emailbasesetting") && ds.Tables["emailbasesetting"].Rows.Count > 0)
                        {
                            basicr = ds.Tables["emailbasesetting"].Rows[0];
                        }
                        if (ds.Tables.Contains("emailsmtpserver") && ds.Tables["emailsmtpserver"].Rows.Count > 0)
                        {
                            smtpr = ds.Tables["emailsmtpserver"].Rows[0];
                        }
                    }

                    //配置信息不完整
                    if (basicr == null || smtpr == null)
                    {
                        // The file is read again here, so its current state counts. If either
                        // table is missing, the address is kept, its code is cleared and success
                        // is reported, without setting the interval timestamp.
                        dbHelper.ExecuteNonQuery(string.Format("update eng_user set email = {0}, emailconfirmcode = null where oid = {1}", PublicAssistant.FormatValStringForDBInsert(mailAddress, true), userOID));
                        WriteOperationLog("个人辅助，个人信息", "ENG_USER", "修改", "OID=" + userID, "更新电子邮件", userID.ToString(), "操作日志");
                        ShowMessageBox("电子邮件更新成功。");
                        return;
                    }

                    // Sends the code directly over SMTP when this flag is 1; otherwise passes the
                    // address and code to HandlerBll.RegEmail.
                    if (sendEmailConfirmCodeImmediately == 1)
                    {
                        //从配置信息获取参数
                        string fromAddress = smtpr["fromemail"].ToString();
                        string fromDisplayName = basicr["emailfromdisplayname"].ToString();
                        // A blank display name falls back to the part of the sender address before
                        // the first '@'.
                        if (fromDisplayName == "") fromDisplayName = fromAddress.Split('@')[0];
                        int timeout = Convert.ToInt32(basicr["emailtimeout"]);
                        // The timeout is configured in seconds, with 0 or less becoming 60. It is
                        // multiplied by 1000 below because SmtpClient.Timeout is in milliseconds.
                        if (timeout <= 0) timeout = 60;
                        //从邮箱发送邮件过程
                        System.Net.Mail.SmtpClient client = new System.Net.Mail.SmtpClient(); //只支持SMTP协议
                        client.Host = smtpr["host"].ToString();
                        client.Port = Convert.ToInt32(smtpr["port"]);
                        client.EnableSsl = (Convert.ToInt32(smtpr["enablessl"])==1);
                        if (Convert.ToInt32(smtpr["needcredential"]) == 1)
                        {
                            // The SMTP password is stored transformed and is turned back into text
                            // by decodepass.
                            client.Credentials = new System.Net.NetworkCredential(fromAddress, this.decodepass(smtpr["fromemailpass"].ToString()));
                        }
                        System.Net.Mail.MailMessage message = new System.Net.Mail.MailMessage();
                        message.From = new System.Net.Mail.MailAddress(fromAddress, fromDisplayName); //设置发件人地址
                        message.To.Add(new System.Net.Mail.MailAddress(mailAddress)); //收件人地址
                        message.Subject = basicr["emailsubjectpre"].ToString() + "邮件地址验证"; //显示在列表上的主题 
                        // A blank encoding name leaves the library default in place.
                        if (basicr["emailsubjectencoding"].ToString() != "")
                            message.SubjectEncoding = System.Text.Encoding.GetEncoding(basicr["emailsubjectencoding"].ToString()); //标题编码
                        //添加内容
                        string messageBody = string.Format("<div><b>验证码：</b>{0}</div>", NewAssistant.ReplaceForInnerText(confirmCode));
                        messageBody += "<div>(如果您没有登录过系统进行电子邮件地址更新操作，请忽略此邮件)</div>";
                        // The body goes out as an HTML alternate view. A blank content-encoding
                        // setting passes null, leaving the encoding to the library.
                        System.Net.Mail.AlternateView view = System.Net.Mail.AlternateView.CreateAlternateViewFromString(messageBody, (basicr["emailcontentencoding"].ToString() == "" ? null : System.Text.Encoding.GetEncoding(basicr["emailcontentencoding"].ToString())), "text/html");
                        message.AlternateViews.Add(view);
                        //执行发送
                        client.Timeout = timeout * 1000;
                        client.Send(message);
                    }
                    else
                    {
                        HandlerBll b = new HandlerBll();
                        b.RegEmail(0, 0, MessageSourceType.PERSONINFO, NewAssistant.CurrentUserOID, NewAssistant.CurrentUserID, NewAssistant.CurrentUserCNName, mailAddress, confirmCode);
                    }
                }
                catch (Exception ex)
                {
                    // The inner exception's message is appended, then everything is rethrown with
                    // text saying the address was already updated.
                    string err = ex.Message;
                    if (ex.InnerException != null) err += "\r\n" + ex.InnerException.Message;
                    throw new Exception(string.Format("电子邮件地址已更新，但无法发送验证信件，错误信息：\r\n\r\n{0}\r\n\r\n请重新更新或联系系统管理员检查电子邮件设置。", err));
                }

                // The timestamp and the confirmation row are set only after a successful send or
                // registration, so failed attempts are not throttled.
                Session["LastTimeUpdateEmailSendEmail"] = DateTime.Now;
                trEmailConfirm.Visible = true;

                WriteOperationLog("个人辅助，个人信息", "ENG_USER", "修改", "OID=" + userID, "更新电子邮件", userID.ToString(), "操作日志");
                ShowMessageBox("电子邮件更新成功，请稍后查收邮件并用邮件中的验证码进行验证。");
            }
            else
            {
                WriteOperationLog("个人辅助，个人信息", "ENG_USER", "修改", "OID=" + userID, "更新电子邮件", userID.ToString(), "操作日志");
                ShowMessageBox("电子邮件更新成功。");
            }
        }
        catch (Exception ex)
        {
            ShowMessageBox("电子邮件更新异常：" + ex.Message);
        }
    }

    /// <summary>
    /// These flags are set only inside the first-load branch but read by postback handlers, so they
    /// live in ViewState. The getters return 0, 0 and 1 when nothing is stored, and the cast
    /// requires a boxed int.
    /// </summary>
    protected int emailEnabled
    {
        get
        {
            if (ViewState["emailEnabled"] == null) return 0;
            else return (int)ViewState["emailEnabled"];
        }
        set
        {
            ViewState["emailEnabled"] = value;
        }
    }
    protected int confirmEmail
    {
        get
        {
            if (ViewState["confirmEmail"] == null) return 0;
            else return (int)ViewState["confirmEmail"];
        }
        set
        {
            ViewState["confirmEmail"] = value;
        }
    }
    protected int emailUniqueCheck
    {
        get
        {
            if (ViewState["emailUniqueCheck"] == null) return 1;
            else return (int)ViewState["emailUniqueCheck"];
        }
        set
        {
            ViewState["emailUniqueCheck"] = value;
        }
    }

    /// <summary>
    /// Reverses a two-stage stored form: hex text to bytes, bytes to text with Encoding.Default,
    /// that text Base64-decoded, and the result read with Encoding.Default again. Null or empty
    /// input returns an empty string.
    /// </summary>
    private string decodepass(string ens)
    {
        if (ens == null || ens == "") return "";
        byte[] b1 = BaseHelper.HexStringToByte(ens);
        string ens1 = System.Text.Encoding.Default.GetString(b1);
        byte[] b2 = System.Convert.FromBase64String(ens1);
        string s = System.Text.Encoding.Default.GetString(b2);
        return s;
    }

    /// <summary>
    /// Works like btnConfirmCode_Click but clears EMAILCONFIRMCODE with a direct update. An empty
    /// typed code is rejected first, so a null stored code, read as "", never matches.
    /// </summary>
    protected void btnConfirmEmail_Click(object sender, EventArgs e)
    {
        if (txtEmailConfirmCode.Text == "")
        {
            ShowMessageBox("请输入电子邮件验证码。");
            return;
        }

        DataTable dt = UserBll.GetUserInfoByOid(long.Parse(userID));
        if (dt != null && dt.Rows.Count > 0)
        {
            if (txtEmailConfirmCode.Text.ToLower() == dt.Rows[0]["EmailConfirmCode"].ToString().ToLower())
            {
                try
                {
                    DatabaseHelper dbHelper = new DatabaseHelper();
                    dbHelper.ExecuteNonQuery(string.Format("update eng_user set emailconfirmcode = null where oid = {0}", userID));
                    WriteOperationLog("个人辅助，个人信息", "ENG_USER", "修改", "OID=" + userID, "电子邮件验证通过", userID.ToString(), "操作日志");
                    ShowMessageBox("电子邮件验证通过。");
                    trEmailConfirm.Visible = false;
                    return;
                }
                catch (Exception ex)
                {
                    ShowMessageBox("验证码状态更新失败：\r\n" + ex.Message);
                    return;
                }
            }
            else
            {
                WriteOperationLog("个人辅助，个人信息", "ENG_USER", "修改", "OID=" + userID, "电子邮件验证错误", userID.ToString(), "操作日志");
                ShowMessageBox("电子邮件验证错误。");
            }
        }
    }

    /// <summary>
    /// Joins the post's right names, ordered by orderid, with "/", dropping a trailing "权" from
    /// names longer than one character. For example, rows "A权" and "B" give "A/B". On any error it
    /// returns whatever was built before the failure, possibly "".
    /// </summary>
    protected string GetPostRights(long postOID)
    {
        string postRights = "";
        try
        {
            DatabaseHelper db = new DatabaseHelper();
            DataSet ds = db.ExecuteDataSet(string.Format(@"select name from con_postright a, con_right b where a.rightoid = b.oid and a.postoid = {0} order by b.orderid", postOID));
            foreach (DataRow r in ds.Tables[0].Rows)
            {
                string rightName = r[0].ToString();
                if (rightName.EndsWith("权") && rightName.Length > 1)
                {
                    rightName = rightName.Substring(0, rightName.Length - 1);
                }
                if (postRights == "") postRights = rightName;
                else postRights = postRights + "/" + rightName;
            }
        }
        catch
        { }
        return postRights;
    }

    /// <summary>
    /// Read from config on each access with a default of 60, and negatives become 0. Both interval
    /// checks require a value above 0, so 0 turns throttling off.
    /// </summary>
    private int MobileEmailUpdateMinInterval
    {
        get
        {
            int r = NewAssistant.ParseConfigInt32("MobileEmailUpdateMinInterval", 60);
            if (r >= 0) return r;
            else return 0;
        }
    }
}
