/*
 * Lets a user pick handlers for one step of a workflow activity list kept in Session, then either
 * submits the work or hands the selection back to the opener. Page_Load runs on every request,
 * before the click handlers. It reads AssignOID, Index and Character from the request, loads the
 * activity list from Session, and builds department links that call the client-side SelUpPost. On
 * its first load it also sets the SMS, email and time-limit controls. btnSubmit_Click turns the
 * chosen "post:user" pairs into performer instructions and calls HandlerBll.SubmitBizWork, or in
 * return mode passes the chosen names to ReturnValue; submit, return and close each clear
 * Session["dtHaveSelect"].
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using norviNia.Utility;
using norviNia.Web.Common.SysBizInfo;
using norviNia.Web.Business.Console;
using norviNia.Web.Business.CurWork;
using norviNia.Web.Business.FileOperation;
using norviNia.Core;
using norviNia.Core.Meta;
using norviNia.Core.Meta.EAPI;
using norviNia.Core.Engine.EAPI;
using EAPI = norviNia.Core.Meta.EAPI;

public partial class CurWork_SelectHandler_SelectUserByDept : System.Web.UI.Page
{
    /// <summary>
    /// Used here only to pass its CopyFiles method to SubmitBizWork.
    /// </summary>
    private FileWrite fw = new FileWrite();
    private string BizCharacter = "";
    /// <summary>
    /// Reloaded from Session on every request, postbacks included, so the click handler works on
    /// the list Page_Load just fetched.
    /// </summary>
    private EAPI.ActivityInstructionList ActionList;
    /// <summary>
    /// Stays 0 when the request has no Index parameter, so the first step is used.
    /// </summary>
    private Int32 Index;
    private Int64 AssignOID;
    /// <summary>
    /// Reset on each request: true means submit mode, false (set when Index is passed) means
    /// return-selection mode.
    /// </summary>
    protected bool issubmit = true;
    /// <summary>
    /// Becomes "block" only when a positive bizdef is passed.
    /// </summary>
    protected string actDisplay = "none";
    protected string insbfrm = "0";

    protected void Page_Load(object sender, EventArgs e)
    {
        // No caching, so each visit rebuilds the page from the current Session contents.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        if (Request["AssignOID"] != null)
        {
            this.AssignOID = Convert.ToInt64(Request["AssignOID"].ToString());
        }
        if (Request["Index"] != null)
        {
            this.issubmit = false;
            this.Index = Convert.ToInt16(Request["Index"].ToString());
            // In return mode the button only confirms a selection, so its label changes.
            this.btnSubmit.Text = " 确 定 ";
        }
        if (Request["Character"] != null)
        {
            this.BizCharacter = Request["Character"].ToString();
        }
        // The key for this assignment is used first (AssignOID 42 gives "submit_AIList_42"); if it
        // is missing, the shared "mActionList" is used.
        if (Session[string.Format("submit_AIList_{0}",AssignOID)] == null)
        {
            this.ActionList = (EAPI.ActivityInstructionList)(Session["mActionList"]);
        }
        else
        {
            this.ActionList = (EAPI.ActivityInstructionList)(Session[string.Format("submit_AIList_{0}", AssignOID)]);
        }

        if (Request.QueryString["insbfrm"] == "1")
        {
            insbfrm = "1";
        }
        // 传入了 BizActDef
        long bizdef = 0;
        // TryParse leaves 0 when bizdef is missing or not a number, which keeps the activity link
        // hidden.
        long.TryParse(Request.QueryString["bizdef"], out bizdef);
        if (bizdef > 0)
        {
            actDisplay = "block";
            hlActivityName.Text = NewAssistant.ReplaceForInnerText( this.ActionList[this.Index].ActivityName);
            hlActivityName.NavigateUrl = string.Format("javascript:viewactinfo2({0}, '{1}')", bizdef, this.ActionList[this.Index].ActivityID);
        }

        // SMS is offered only when application state "SMSState" is "1".
        cbSMC.Enabled = this.Application["SMSState"].ToString() == "1";
        // Defaults are applied only on the first load, so a user's choice survives postbacks.
        if (!IsPostBack && cbSMC.Enabled)
        {
            this.cbSMC.Checked = NewAssistant.ParseConfigBoolean("defstatesmscheckbox", true);
        }
        if (!IsPostBack)
        {
            this.chkSendEmail.Checked = NewAssistant.ParseConfigBoolean("defstateemailcheckbox", true);
        }
        //控制需求
        if (!IsPostBack)
        {
            EAPI.ActivityInstruction ai = this.ActionList[this.Index];//当前步骤指令
            string CurUserNames;

            //判断是否可以选择其他机构成员
            if (ai.ActivityParticipantSettings.ParticipantType == ParticipantType.DynamicCustomDependentUpPost)
            {
                // This participant type gets one link that starts at the department root;
                // MultiSelectRelay passes 'mut' to SelUpPost and other types pass 'single'.
                CurUserNames = "";
                if (ai.ActivityType == ActivityType.MultiSelectRelay)
                {
                    CurUserNames = "<a href='#' onclick=\"SelUpPost(" + SysBizString.Instance.DepRoot.ToString() + ",'mut')\" class='selectLink'>" + "在所有机构中选择处理人" + "</a>";
                }
                else
                {
                    CurUserNames = "<a href='#' onclick=\"SelUpPost(" + SysBizString.Instance.DepRoot.ToString() + ",'single')\" class='selectLink'>" + "在所有机构中选择处理人" + "</a>";
                }
                tdDept.InnerHtml = CurUserNames;
            }
            else
            {
                CurUserNames = "";
                // Each department OID becomes an HTML-encoded link, joined by a full-width comma;
                // for two departments A and B this gives "A，B". With no departments, tdDept is
                // left unchanged.
                foreach (Int64 DepOID in ai.ActivityParticipantSettings.AdditionalData)
                {
                    if (ai.ActivityType == ActivityType.MultiSelectRelay)
                    {
                        if (CurUserNames == "")
                        {
                            CurUserNames = "<a href='#' onclick=\"SelUpPost(" + DepOID.ToString() + ",'mut')\" class='selectLink'>" + HttpUtility.HtmlEncode(DepBll.GetDeptNameByOID(DepOID)) + "</a>";
                        }
                        else
                        {
                            CurUserNames = CurUserNames + "，" + "<a href='#' onclick=\"SelUpPost(" + DepOID.ToString() + ",'mut')\" class='selectLink'>" + HttpUtility.HtmlEncode(DepBll.GetDeptNameByOID(DepOID)) + "</a>";
                        }
                    }
                    else
                    {
                        if (CurUserNames == "")
                        {
                            CurUserNames = "<a href='#' onclick=\"SelUpPost(" + DepOID.ToString() + ",'single')\" class='selectLink'>" + HttpUtility.HtmlEncode(DepBll.GetDeptNameByOID(DepOID)) + "</a>";
                        }
                        else
                        {
                            CurUserNames = CurUserNames + "，" + "<a href='#' onclick=\"SelUpPost(" + DepOID.ToString() + ",'single')\" class='selectLink'>" + HttpUtility.HtmlEncode(DepBll.GetDeptNameByOID(DepOID)) + "</a>";
                        }
                    }

                    tdDept.InnerHtml = CurUserNames;
                }
            }
        }
        //截止时间提示
        if (this.issubmit && !IsPostBack)
        {
            // The time-limit fields are filled only in submit mode on the first load.
            NewAssistant.initLimitDateUI(this.ActionList[this.Index], ref txtLimitDate, ref txtLimitHour, ref lbLimitHour, ref txtLimitMinute, ref lbLimitMinute);
        }
    }
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        // An empty txtOID means no handler was chosen.
        if (txtOID.Value != "")
        {
            if (issubmit)//提交操作
            {
                var hb = new HandlerBll();
                TipInfo.Text = "";
                DateTime dtNow = NewAssistant.GetLimitDateFromUI(ref txtLimitDate, ref txtLimitHour, ref txtLimitMinute);
                //检查输入的终止时间, 不能小于当前系统时间，也不能过小
                if (dtNow != DateTime.MinValue)
                {
                    if (dtNow < (DateTime.Now.AddMinutes(NewAssistant.ParseConfigInt32("MinTimeLimitInMinutes", 0)))) 
                    {
                        TipInfo.Text = "办理时限不能小于当前系统时间，也不能过小。";
                        return;
                    }
                }
                // 是否需要强制发送短信
                bool sendSMSs = cbSMC.Checked;//短信通知
                //指定活动指令
                this.ActionList[this.Index].PerformerInstructions.Clear();
                // txtOID holds "postOID:userOID" pairs split by '|'. "5:17|6:20" gives performers
                // (5,17) and (6,20). The earlier Clear keeps selections from building up across
                // submits.
                string[] arrItem1 = txtOID.Value.Split('|');
                foreach (string strItem1 in arrItem1)
                {
                    string[] arrItem2 = strItem1.Split(':');
                    var PInstruction = new PerformerInstruction();
                    PInstruction.PerformerPostOID = Convert.ToInt64(arrItem2[0].ToString());
                    PInstruction.PerformerOID = Convert.ToInt64(arrItem2[1].ToString());
                    this.ActionList[this.Index].PerformerInstructions.Add(PInstruction);
                }
                //活动限制时间
                this.ActionList[this.Index].LimitDate = dtNow;
                // Submits the whole list with the SMS flag; the follow-up steps run only when this
                // returns true.
                if (hb.SubmitBizWork(this.AssignOID, this.ActionList, sendSMSs, fw.CopyFiles))
                {
                    
					// On success, the edit state of this assignment is ended.
					NewAssistant.TryEndEditWork(hb, AssignOID, true, false);
                    
                    // An email is queued only when the email box is checked.
                    if (chkSendEmail.Checked)
                        hb.RegEmail(this.AssignOID, 0L, MessageSourceType.SendPostEmail);
                    //修改必经点处理 submitBizWork成功时
                    Session["dtHaveSelect"] = null;

                    CurWorkBll bll = new CurWorkBll();
                    // Lists where the work was sent and shows it through the client ShowMessage
                    // function.
                    string TipStr = "工作已提交至：\\n\\n";
                    TipStr += bll.FromatWorkTip(this.ActionList, false); 
                    ClientScript.RegisterClientScriptBlock(this.GetType(), "ShowMessage", "ShowMessage('" + TipStr + "')", true);
                }
                else
                {
                    // On failure, the error text from HandlerBll is shown and the page stays open.
                    TipInfo.Text = hb.Error;
                }
            }
            else//回退操作
            {
                Session["dtHaveSelect"] = null;
                // Return mode: the chosen names are JavaScript-encoded and passed to ReturnValue.
                ClientScript.RegisterClientScriptBlock(this.GetType(), "ReturnValue", "ReturnValue('" + HttpUtility.JavaScriptStringEncode(txtOIDName.Value) + "')", true);
            }
        }
        else
        {
            // Asks the user to choose a handler.
            TipInfo.Text = "请选择处理人!";
        }
    }

    protected void btnClose_Click(object sender, EventArgs e)
    {
        // Closing also clears the cached selection before tryclosewin runs.
        Session["dtHaveSelect"] = null;
        ClientScript.RegisterClientScriptBlock(this.GetType(), "tryclosewinjs", "tryclosewin()", true);
    }
}
