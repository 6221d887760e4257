/*
 * Submits a work item for free handling to one or more chosen performers. On the first request
 * Page_Load loads the work item, takes the edit lock and stores the performer, initiator, tag user
 * and process ids in view state; every request then sets the department scope and shortcut buttons
 * from the BizCharacter query value. The submit handler reads the selections from txtOID, checks
 * the optional time limit, builds one free activity per performer and calls SubmitFree. In
 * Delegate mode with option "1" the selections are department ids, so each department's leader is
 * used and forwarding users are reassigned afterwards.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using norviNia.Core;
using norviNia.Core.Meta.EAPI;
using norviNia.Core.Meta;
using norviNia.Core.Engine.EAPI;
using norviNia.Web.Business.CurWork;
using norviNia.Web.Business.Console;
using norviNia.Web.Business.FileOperation;
using norviNia.Web.Common.SysBizInfo;
using norviNia.Utility;
using System.Collections.Generic;
using System.Web.Compilation;

/// <summary>
/// 功能说明：
/// 自由处理(多个办理人)
/// </summary>
public class CurWork_FreeWorkMultiSubmit : BasePage, System.Web.SessionState.IRequiresSessionState
{
    protected HtmlInputHidden txtDeptOID;
    protected HtmlInputHidden txtIsAll;
    protected HtmlInputHidden txtCurDepoid;
    protected HtmlInputHidden ExcUserOid;
    protected RadioButtonList rblXz;
    protected TextBox txtUserName;
    /// <summary>
    /// Holds the selection. It is normally "post:user" entries joined by '|', but in Delegate mode
    /// with option "1" it is a ':'-separated list of department ids.
    /// </summary>
    protected HiddenField txtOID;
    protected HiddenField txtOIDName;
    protected LinkButton lbInitiatorUser;
    protected LinkButton lbTagUser;
    protected TextBox txtLimitDate;
    protected TextBox txtLimitHour;
    protected Label lbLimitHour;
    protected TextBox txtLimitMinute;
    protected Label lbLimitMinute;
    protected CheckBox cbSMC;
    protected CheckBox chkSendEmail;
    protected Button btnSubmit;
    protected Button btnClose;
    protected Label TipInfo;
    protected HtmlForm form1;

    HandlerBll hdbll = new HandlerBll();
    FileWrite fw = new FileWrite();
    /// <summary>
    /// Becomes "1" only when the query string has insbfrm=1; it is protected, so data binding can
    /// read it.
    /// </summary>
    protected string insbfrm = "0";
    /// <summary>
    /// Parsed from the "assign" query value; TryParse leaves it 0 when the value is missing or not
    /// numeric.
    /// </summary>
    private long AssignOID;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Disables caching, so each visit rebuilds the page from the current work item state.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        if (!IsPostBack)
        {
            // Runs only on the first request, so the user's checkbox choices survive postbacks.
            NewAssistant.initSMSAndEmailCheckBoxState(cbSMC, chkSendEmail);
        }
        long.TryParse(Request.QueryString["assign"], out AssignOID);
        // The current user; it is compared with InitiatorOID below to decide which shortcut
        // buttons appear.
        long UserOid = Convert.ToInt64(base.GetParaValueAndJudgeOpenWin("UserOid"));
        BizCharacter = Request.QueryString["BizCharacter"] + "";
        if (Request.QueryString["insbfrm"] == "1")
        {
            this.insbfrm = "1";
        }
        SysBizString biz = SysBizString.Instance;

        norviNia.Core.Meta.Objects.WorkItem wi;
        // The work item is read only on the first request; postbacks rely on the view-state
        // properties filled below.
        if (!IsPostBack)
        {
            wi = this.hdbll.GetWorkItem(AssignOID, false, false, false);
            if (wi == null)
            {
                NewAssistant.ClearResponseAndShowError(Response, hdbll.Error);
                return;
            }

            if (Request.QueryString["oldui"] == null)
            {
                // Skipped when "oldui" is present; a non-null error string ends the page with that
                // message.
                string error = NewAssistant.TryStartEditWork(hdbll, AssignOID, NewAssistant.getWorkItemUserOID(AssignOID), true);
                if (error != null)
                {
                    NewAssistant.ClearResponseAndShowError(Response, error);
                    return;
                }
            }
            PerformerOID = wi.PerformerOID;
            PerformerPostOID = wi.PerformerPostOID;
            InitiatorOID = wi.InitiatorOID;
            InitiatorPostOID = wi.InitiatorPostOID;
            TagUserOID = wi.TagUserOID;
            TagUserPostOID = wi.TagUserPostOID;
            procOID = wi.ProcessOID;
        }
        // Reset on every load and then set per business type; it is written to txtIsAll.
        sType = "0";

        // On postbacks PerformerPostOID comes from view state, so this still works without
        // reloading the work item.
        long deptOID = PostBll.GetDeptOIDByPostOID(PerformerPostOID);

        // In Delegate mode the scope widens to the root department, the type becomes "1" and
        // TopDeptOID is taken from the user's department.
        if (BizCharacter == BusinessCharacter.Delegate.ToString())
        {
            lbInitiatorUser.Visible = false;
            sType = "1";
            deptOID = biz.DepRoot;
            TopDeptOID = DepBll.GetTopDep(Convert.ToInt64(base.GetParaValueAndJudge("Userdepartmentoid")));

            // Page_Load runs on every postback, so the count check stops the "获取发起人" option from
            // being added again once the list holds three items.
            if (rblXz.Items.Count < 3 && InitiatorOID != UserOid)
            {
                rblXz.Items.Add(new ListItem("获取发起人", "2"));
            }
        }
        else  if (BizCharacter == BusinessCharacter.CancelFlow.ToString())
        {
            // CancelFlow uses type "11" and keeps the performer's department as scope.
            sType = "11";
            if (InitiatorOID != UserOid)
            {
                lbInitiatorUser.Visible = true;
            }
        }
        else if (BizCharacter == BusinessCharacter.Allocation.ToString())
        {
            // In Allocation mode the initiator gets the tag-user shortcut and anyone else gets the
            // initiator shortcut.
            if (InitiatorOID == UserOid)
            {
                lbTagUser.Visible = true;
            }
            else
            {
                lbInitiatorUser.Visible = true;
            }
        }
        else
        {
            if (InitiatorOID != UserOid)
            {
                lbInitiatorUser.Visible = true;
            }
        }
        txtIsAll.Value = sType;
        txtDeptOID.Value = deptOID.ToString();
        // Always the performer's own department, even when txtDeptOID has been widened to the
        // root.
        txtCurDepoid.Value = PostBll.GetDeptOIDByPostOID(PerformerPostOID).ToString();
        // Runs every request, so data-binding expressions see the values set above.
        this.DataBind();

        if (!IsPostBack)
        {
            // Initialised once, so the limit the user enters survives postbacks.
            this.initLimitDateUI();
        }
    }

    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        if (txtOID.Value == "")
        {
            TipInfo.Text = "请选择办理人";
            return;
        }

        // 时限检查
        DateTime dtLimit = this.GetLimitDateFromUI();
        // MinValue means no limit. Otherwise the limit must be at least MinTimeLimitInMinutes
        // (default 0) after now; with 30 configured and the time now 10:00, a limit of 10:20 is
        // rejected.
        if (dtLimit != DateTime.MinValue)
            if (dtLimit < DateTime.Now.AddMinutes(NewAssistant.ParseConfigInt32("MinTimeLimitInMinutes", 0)))
            {
                TipInfo.Text = "办理时限不能小于当前系统时间，也不能过小。";
                return;
            }

        bool isSendMessage = cbSMC.Checked;
        // This branch treats txtOID as department ids joined by ':'.
        if (BizCharacter == BusinessCharacter.Delegate.ToString() && rblXz.SelectedValue == "1")
        {

            ActivityInstructionList ail1 = new ActivityInstructionList();
            string[] post = txtOID.Value.Split(':');
            bool sign = true;
            // 多个领导
            String[] LeaderArray = new String[post.Length];
            // For each department the first leader row becomes a free activity. LeaderArray
            // records "flag:dept:post:user": flag 1 with the forwarding user when one exists,
            // otherwise flag 0 with the leader. For example, department 12 with forwarding post 40
            // and user 7 gives "1:12:40:7".
            for (int i = 0; i < post.Length; i++)
            {
                long deptoid = Convert.ToInt64(post[i]); // 部门主键
                DataTable LeaderData = DepBll.GetDeptLeader(deptoid); // 部门领导

                if (LeaderData != null && LeaderData.Rows.Count > 0)
                {
                    ActivityInstruction newai1 = new ActivityInstruction();
                    PerformerInstruction pi = new PerformerInstruction();
                    pi.PerformerOID = Convert.ToInt64(LeaderData.Rows[0]["useroid"].ToString());
                    pi.PerformerPostOID = Convert.ToInt64(LeaderData.Rows[0]["postoid"].ToString());
                    newai1.PerformerInstructions.Add(pi);
                    newai1.ActivityType = ActivityType.Free;
                    ail1.Add(newai1);

                    LeaderData = null;
                    LeaderData = DepBll.GetretransmitPostUser(deptoid); // 转发人
                    if (LeaderData != null && LeaderData.Rows.Count > 0)
                    {
                        LeaderArray[i] = "1:" + deptoid + ":" + LeaderData.Rows[0]["postoid"].ToString() + ":" + LeaderData.Rows[0]["useroid"].ToString();
                    }
                    else
                    {
                        LeaderArray[i] = "0:" + deptoid + ":" + pi.PerformerPostOID.ToString() + ":" + pi.PerformerOID.ToString();
                    }
                }
                else
                {
                    // Collects a message for every department without a leader and clears sign, so
                    // nothing is submitted if any department lacks one.
                    this.TipInfo.Text += string.Format("【{0}】还未设置领导信息，不能处理协作工作！<br>", HttpUtility.HtmlEncode(DepBll.GetDeptNameByOID(deptoid)));
                    sign = false;
                }
            }

            if (sign)
            {
                long[] nextOIDs = null;
                // Gives every activity the same limit; MinValue is passed when there is none.
                foreach (ActivityInstruction ai in ail1)
                {
                    ai.LimitDate = dtLimit;
                }


                // On success nextOIDs is read index by index against LeaderArray, so the order of
                // the activities matters.
                if (!hdbll.SubmitFree(AssignOID, ail1, isSendMessage, fw.CopyFiles, ref nextOIDs))
                {
                    this.TipInfo.Text = hdbll.Error;
                }
                else
                {
                    // Releases the edit lock taken in Page_Load, and only when the submit
                    // succeeds.
                    NewAssistant.TryEndEditWork(hdbll, AssignOID);

                    if (nextOIDs != null)
                    {
                        //追加转发人
                        bool sucsign = true;
                        string message = "";
                        for (int i = 0; i < nextOIDs.Length; i++)
                        {
                            string[] temp = LeaderArray[i].Split(':');

                            // Flag "1" reassigns the new item to the forwarding user. A failure
                            // shows the error and suppresses the summary, but the loop carries on
                            // for the remaining departments.
                            if (temp[0] == "1")
                            {
                                PerformerInstructionList pil = new PerformerInstructionList();
                                PerformerInstruction pi = new PerformerInstruction();
                                pi.PerformerOID = Convert.ToInt64(temp[3]);
                                pi.PerformerPostOID = Convert.ToInt64(temp[2]);
                                pil.Add(pi);

                                if (!hdbll.Reassign(nextOIDs[i], pil, isSendMessage, fw.CopyFiles))
                                {
                                    this.TipInfo.Text = hdbll.Error;
                                    sucsign = false;
                                }
                                // The names are JS-escaped because the message ends up inside a
                                // single-quoted script string; "\\n" becomes a \n escape in that
                                // script.
                                message += "【" + JsEscape(DepBll.GetDeptNameByOID(Convert.ToInt64(temp[1]))) + "】部门负责人\\n";
                            }
                            else
                            {
                                message += "【" + JsEscape(DepBll.GetDeptNameByOID(Convert.ToInt64(temp[1]))) + "】协作业务接收人\\n";
                            }
                        }

                        if (sucsign)
                        {
                            this.ShowMsg("工作已提交至：\\n\\n" + message.ToString());
                        }
                    }

                }
            }
        }
        else
        {
            ActivityInstructionList ail = new ActivityInstructionList();
            // Each entry is "post:user" with the post first; "40:7|41:8" gives two activities, one
            // for post 40 and user 7 and one for post 41 and user 8.
            foreach (string strPerformer in txtOID.Value.Split('|'))
            {
                string[] ss = strPerformer.Split(':');
                ActivityInstruction ai = new ActivityInstruction();
                PerformerInstruction pi = new PerformerInstruction();
                pi.PerformerPostOID = Convert.ToInt64(ss[0].ToString());
                pi.PerformerOID = Convert.ToInt64(ss[1].ToString());
                ai.PerformerInstructions.Add(pi);
                ai.ActivityType = ActivityType.Free;
                ail.Add(ai);
            }
            long[] nextOIDs = null;
            foreach (ActivityInstruction ai in ail)
            {
                ai.LimitDate = dtLimit;
            }
            if (!hdbll.SubmitFree(AssignOID, ail, isSendMessage, fw.CopyFiles, ref nextOIDs))
            {
                this.TipInfo.Text = hdbll.Error;
            }
            else
            {
                NewAssistant.TryEndEditWork(hdbll, AssignOID);
                // 自动发送邮件
                if (chkSendEmail.Checked)
                    hdbll.RegEmail(AssignOID, procOID, MessageSourceType.FreeWork);

                string msg = "工作已提交至：\\n\\n";

                CurWorkBll bll = new CurWorkBll();
                msg += bll.FromatWorkTip(ail, true);

                // A non-null result is a warning that is appended to the summary.
                string warn = hdbll.checkAndAutoAccept(AssignOID);
                if (warn != null)
                {
                    msg += BaseHelper.WebGetJsAlertMsgString("\r\n" + warn);
                }

                ShowMsg(msg);
            }
        }
        // Clears the session selection tables after any submit attempt that gets this far,
        // including failed ones, but not after the early returns above.
        this.Session.Remove("dtHaveSelectNextDep");
        this.Session.Remove("dtHaveSelect");
    }
    /// <summary>
    /// Backslashes are escaped first so the backslashes added later are not doubled. Angle brackets
    /// become \x3c and \x3e so a name cannot close the script tag. Null gives "", and O'Neil
    /// becomes O\'Neil.
    /// </summary>
    private static string JsEscape(string s)
    {
        if (s == null)
            return "";
        return s.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\"", "\\\"")
                .Replace("\r", "\\r").Replace("\n", "\\n")
                .Replace("<", "\\x3c").Replace(">", "\\x3e");
    }
    /// <summary>
    /// msg is placed raw inside single quotes, so callers must escape it. Registrations with the
    /// fixed key "ShowMessage" count only once per request.
    /// </summary>
    private void ShowMsg(string msg)
    {
        this.ClientScript.RegisterClientScriptBlock(this.GetType(),
                                            "ShowMessage",
                                            "ShowMessage('" + msg + "')", true);
    }
    /// <summary>
    /// Changing the scope discards the current selection. Option "1" scopes to the root department;
    /// other options use the user's department, and "2" also preselects the initiator.
    /// </summary>
    protected void rblXz_SelectedIndexChanged(object sender, EventArgs e)
    {
        this.txtOID.Value = "";
        this.txtUserName.Text = "";
        this.txtOIDName.Value = "";
        this.sType = rblXz.SelectedValue;
        this.txtIsAll.Value = sType;
        if (this.rblXz.SelectedValue == "1") //全单位
        {
            this.txtDeptOID.Value = SysBizString.Instance.DepRoot.ToString();
        }
        else
        {
            this.txtDeptOID.Value = base.GetParaValueAndJudge("Userdepartmentoid");
            if (rblXz.SelectedValue == "2")
            {
                this.txtUserName.Text = UserBll.GetUserCNNameByOid(InitiatorOID);
                this.txtOID.Value = this.InitiatorPostOID.ToString() + ":" + this.InitiatorOID.ToString();
            }
        }
    }
    protected void lbTagUser_Click(object sender, EventArgs e)
    {
        // Fills the selection in the same "post:user" form that the default submit path parses.
        this.txtUserName.Text = UserBll.GetUserCNNameByOid(TagUserOID);
        this.txtOID.Value = this.TagUserPostOID.ToString() + ":" + this.TagUserOID.ToString();
    }
    protected void btnClose_Click(object sender, EventArgs e)
    {
        // Clears the same session tables as the submit, then registers the close script.
        this.Session.Remove("dtHaveSelectNextDep");
        this.Session.Remove("dtHaveSelect");
        this.ClientScript.RegisterClientScriptBlock(GetType(), "tryclosewinjs",
                "tryclosewin()", true);
    }
    protected void lbInitiatorUser_Click(object sender, EventArgs e)
    {
        // Preselects the initiator in "post:user" form.
        this.txtUserName.Text = UserBll.GetUserCNNameByOid(InitiatorOID);
        this.txtOID.Value = this.InitiatorPostOID.ToString() + ":" + this.InitiatorOID.ToString();
    }

    /// <summary>
    /// When free time limits are off, the date box is disabled and shows "&lt;不限&gt;", which
    /// GetLimitDateFromUI reads as no limit. Precision "D" hides hour and minute, "H" hides only
    /// minute, and any other value shows all fields.
    /// </summary>
    private void initLimitDateUI()
    {
        SysBizString biz = SysBizString.Instance;
        if (!biz.FreeTimeLimitEnabled)
        {
            txtLimitDate.Enabled = false;
            txtLimitDate.Text = "<不限>";
            txtLimitHour.Visible = false;
            lbLimitHour.Visible = false;
            txtLimitMinute.Visible = false;
            lbLimitMinute.Visible = false;
            return;
        }

        NewAssistant.initTimeLimitDefaultTime(ref txtLimitHour, ref txtLimitMinute);

        switch (biz.TimeLimitPrecision)
        {
            case "D":
                txtLimitHour.Visible = false;
                lbLimitHour.Visible = false;
                txtLimitMinute.Visible = false;
                lbLimitMinute.Visible = false;
                break;
            case "H":
                txtLimitMinute.Visible = false;
                lbLimitMinute.Visible = false;
                break;
        }
    }

    /// <summary>
    /// Returns MinValue when limits are disabled or the date is blank or "&lt;不限&gt;". A blank hour
    /// becomes 23 and a blank minute 59, and seconds are always 59; hour "9" with a blank minute
    /// gives 9:59:59 on the chosen day.
    /// </summary>
    private DateTime GetLimitDateFromUI()
    {
        SysBizString biz = SysBizString.Instance;
        if (!biz.FreeTimeLimitEnabled)
            return DateTime.MinValue;

        if (txtLimitDate.Text.Trim() == "" || txtLimitDate.Text.Trim() == "<不限>")
            return DateTime.MinValue;

        try
        {
            string hh = txtLimitHour.Text;
            if (hh.Trim() == "") hh = "23";
            string mi = txtLimitMinute.Text;
            if (mi.Trim() == "") mi = "59";

            DateTime limitDate = DateTime.Parse(string.Format("{0} {1}:{2}:59", txtLimitDate.Text, hh, mi));
            // 修正界面显示方式
            txtLimitHour.Text = hh.ToString().PadLeft(2, '0');
            txtLimitMinute.Text = mi.ToString().PadLeft(2, '0');

            // Any parse failure falls into the catch and returns MinValue, which the submit treats
            // as no limit.
            return limitDate;
        }
        catch
        {
            // 时间无效或格式错误
            return DateTime.MinValue;
        }
    }

    #region 视图
    /// <summary>
    /// Each of these properties keeps its value in view state across postbacks and reads 0 until it
    /// is set.
    /// </summary>
    private long PerformerOID
    {
        get { return this.ViewState["PerformerOID"] == null ? 0 : (long)this.ViewState["PerformerOID"]; }
        set { this.ViewState["PerformerOID"] = value; }
    }
    private long PerformerPostOID
    {
        get { return this.ViewState["PerformerPostOID"] == null ? 0 : (long)this.ViewState["PerformerPostOID"]; }
        set { this.ViewState["PerformerPostOID"] = value; }
    }
    private long InitiatorOID
    {
        get { return this.ViewState["InitiatorOID"] == null ? 0 : (long)this.ViewState["InitiatorOID"]; }
        set { this.ViewState["InitiatorOID"] = value; }
    }
    private long InitiatorPostOID
    {
        get { return this.ViewState["InitiatorPostOID"] == null ? 0 : (long)this.ViewState["InitiatorPostOID"]; }
        set { this.ViewState["InitiatorPostOID"] = value; }
    }
    private long TagUserOID
    {
        get { return this.ViewState["TagUserOID"] == null ? 0 : (long)this.ViewState["TagUserOID"]; }
        set { this.ViewState["TagUserOID"] = value; }
    }
    private long TagUserPostOID
    {
        get { return this.ViewState["TagUserPostOID"] == null ? 0 : (long)this.ViewState["TagUserPostOID"]; }
        set { this.ViewState["TagUserPostOID"] = value; }
    }
    private long procOID
    {
        get { return this.ViewState["procOID"] == null ? 0 : (long)this.ViewState["procOID"]; }
        set { this.ViewState["procOID"] = value; }
    }
    /// <summary>
    /// Both are recomputed from the query string on every load rather than kept in view state.
    /// </summary>
    protected string BizCharacter;
    protected string sType;
    #endregion 视图
    /// <summary>
    /// Set only in Delegate mode; it stays 0 otherwise.
    /// </summary>
    protected long TopDeptOID;
}
