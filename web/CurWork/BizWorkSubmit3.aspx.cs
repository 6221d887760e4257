/*
 * Lets the user confirm who handles the next step of a work assignment and by when, and then
 * submits it. Page_Load reads the assignment and an optional fixed performer from the query
 * string. It takes the instruction list from session and uses its first instruction to fill the
 * activity link, the performer link and the time-limit controls. Whether performers may be picked
 * is kept in view state, and the picked users travel through the hidden field hdselectedusers, so
 * btnSave_Click sees the same choices on postback. btnSave_Click writes the new performers and
 * time limit into that instruction, submits, and puts the old values back if the submit fails.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.Core.Utility;
using norviNia.Core.Meta.EAPI;
using norviNia.Core.Engine.EAPI;
using norviNia.Core;
using norviNia.Core.Meta;
using System.Collections.Generic;
using norviNia.Utility;
using norviNia.Web.Business.FileOperation;
using norviNia.Web.Business.CurWork;
public partial class CurWork_BizWorkSubmit3 : System.Web.UI.Page
{
    /// <summary>
    /// Loaded from session on every request; ActionList[0] is the only instruction this page reads
    /// or changes.
    /// </summary>
    private ActivityInstructionList ActionList;
    private ActivityInstruction ai;
    /// <summary>
    /// Convert.ToInt64 turns a missing query value into 0, while a non-numeric value throws.
    /// </summary>
    private long AssignOID;
    private long PerformerOID;
    private long PerformerPostOID;    

    /// <summary>
    /// Becomes 1 only when the first instruction's activity type is Multiple.
    /// </summary>
    protected int multisel=0;

    /// <summary>
    /// Becomes "1" only when the insbfrm query value is exactly "1".
    /// </summary>
    protected string insbfrm = "0";

    protected void Page_Load(object sender, EventArgs e)
    {
        // Expiring the response at once and turning caching off makes the browser fetch the page
        // each time instead of showing an old copy.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache); 

        AssignOID = Convert.ToInt64(Request.QueryString["AssignOID"]);
        PerformerOID = Convert.ToInt64(Request.QueryString["UserOID"]);
        PerformerPostOID = Convert.ToInt64(Request.QueryString["PostOID"]);
        

        if (!IsPostBack)
        {
            // Runs on the first load only, so the user's checkbox changes are kept on postback.
            NewAssistant.initSMSAndEmailCheckBoxState(this.cbSMC, this.chkSendEmail, AssignOID); 
        }

        // The list stored under this assignment's key wins, and the shared "mActionList" entry is
        // used only when that key is empty.
        if (Session["submit_AIList_" + AssignOID] == null)
        {
            ActionList = (ActivityInstructionList)Session["mActionList"];
        }
        else
        {
            ActionList = (ActivityInstructionList)Session["submit_AIList_" + AssignOID];
        }
        
        // Returning here leaves ai null, so a later btnSave_Click does nothing.
        if (ActionList == null)
        {
            TipInfo.Text = "会话已过期，请重新打开页面。";
            return;
        }
        
        // Needs at least one instruction in the list.
        ai = ActionList[0];

        if (ai.ActivityType == norviNia.Core.Meta.ActivityType.Multiple)
        {
            multisel = 1;
        }
        if (Request.QueryString["insbfrm"] == "1")
        {
            insbfrm = "1";
        }

        long bizDefOID = 0;
        // Falls back to 0 when bizdef is missing or not a number.
        long.TryParse(Request.QueryString["bizdef"], out bizDefOID);


        if (!IsPostBack)
        {
            this.hlActivityName.Text = (ai.ActivityName).ReplaceForInnerText();
            hlActivityName.NavigateUrl = string.Format("javascript:viewactinfo2({0}, '{1}')", bizDefOID, ai.ActivityID);

            // A UserOID and a PostOID that are both positive fix the performer, and canseluser is
            // stored as false so the postback cannot change it.
            if (PerformerOID > 0 && PerformerPostOID > 0)
            {
                //如果是智能提交，则指定了确切的面向的下一步用户，此时不允许修改。
                this.canseluser = false;
                selectedUserPost su2 = new selectedUserPost(PerformerOID, PerformerPostOID);
                lnkUsers.Text = su2.uiText;
                
            }
            else
            {
                canseluser = true;
                lnkUsers.Text = "";
                //优先级，先取环节提交时选择的用户
                if (ai.PerformerInstructions.Count > 0)
                {
                    // This is the same as !IsCustomizedPerformers ||
                    // !IsCustomizedPerformersChangeable, so picking stays allowed only for
                    // customized performers that are marked changeable.
                    if ((!ai.IsCustomizedPerformers) || (ai.IsCustomizedPerformers && !ai.IsCustomizedPerformersChangeable))
                    {
                        canseluser = false;
                    }

                    if (ai.PerformerInstructions.Count == 1)
                    {
                        selectedUserPost su = new selectedUserPost(
                            ai.PerformerInstructions[0].PerformerOID, ai.PerformerInstructions[0].PerformerPostOID);
                        lnkUsers.Text = su.uiText;
                        // btnSave_Click reads this string back with createListBySelString.
                        hdselectedusers.Value = su.ToString();
                    }
                    else if (ai.PerformerInstructions.Count > 1)
                    {
                        List<selectedUserPost> sels = new List<selectedUserPost>();

                        for(int i=0; i<ai.PerformerInstructions.Count; i++)
                        {
                            PerformerInstruction pi = ai.PerformerInstructions[i];

                            selectedUserPost su = new selectedUserPost(
                                pi.PerformerOID, pi.PerformerPostOID);
                            sels.Add(su);                            
                            
                        }

                        // The label shows the names through getListUserNamesDesc(sels, 5, true),
                        // and the hidden field holds the whole selection.
                        this.lnkUsers.Text = selectedUserPost.getListUserNamesDesc(sels, 5, true);
                        this.hdselectedusers.Value = selectedUserPost.getLisSelString(sels);
                    }

                }

                //能否选择用户
                if (canseluser)
                {
                    // Departments are taken from AdditionalData only for PTChoice participants.
                    // Otherwise, or when that array is empty, the root department is used alone.
                    long[] adtdata = null;
                    if (ai.ActivityParticipantSettings.ParticipantType == ParticipantType.PTChoice)
                    {
                        adtdata = ai.ActivityParticipantSettings.AdditionalData;
                    }
                    if (adtdata == null || adtdata.Length == 0)
                    {
                        adtdata = new long[] { PublicAssistant.RootDeptOID };
                    }
                    // With more than one department, for example two, the code builds two menu
                    // divs with ids miDept_{oid}, keeps them in view state and makes the link open
                    // the menu.
                    if (adtdata.Length > 1)
                    {
                        foreach (long ad in adtdata)
                        {
                            String deptpath = "";
                            try
                            {
                                deptpath = PublicAssistant.GetDeptPath(ad, false);
                            }
                            catch { }
                            if (string.IsNullOrEmpty(deptpath))
                            {
                                deptpath = ad.ToString();
                            }
                            deptmenuitems += string.Format(
                                @"<div id=""miDept_{0}"" class=""menuItem"" onselectstart=""return false;"">从【{1}】选取</div>",
                                ad, deptpath);
                        }                 
                        this.lnkUsers.NavigateUrl = "javascript:showdeptmenu();";
                    }
                    else
                    {
                        // With exactly one department, the link opens user selection in that
                        // department directly.
                        this.lnkUsers.NavigateUrl = string.Format("javascript:seluserfromdept({0});", adtdata[0]);
                    }
                }
                else if (ai.PerformerInstructions.Count > 1)
                {
                    // Users cannot be picked here, so with several preset performers the link only
                    // shows them.
                    this.lnkUsers.NavigateUrl = "javascript:viewselusers();";
                }

                if (this.lnkUsers.Text == "")
                {
                    this.lnkUsers.Text = "选择用户";
                }
                
            }
            

            NewAssistant.initLimitDateUI(ai, ref txtLimitDate, ref txtLimitHour, ref lbLimitHour, 
                ref txtLimitMinute, ref lbLimitMinute);

           

        }

    }
    
    protected void btnSave_Click(object sender, EventArgs e)
    {
        if (ai == null)
        {
            return;
        }
        // Clones are used so the instruction's own list stays unchanged until the submit succeeds.
        PerformerInstructionList pis = new PerformerInstructionList();
        foreach (PerformerInstruction pi in ai.PerformerInstructions)
        {
            pis.Add(pi.Clone());
        }

        // A fixed performer from the query string replaces all other performers.
        if (PerformerOID > 0 && PerformerPostOID > 0)
        {
            pis.Clear();
            pis.Add(new PerformerInstruction(PerformerOID, PerformerPostOID, 0, 0));
        }
        else if (canseluser)
        {
            List<selectedUserPost> sels = selectedUserPost.createListBySelString(this.hdselectedusers.Value);
            
            if (sels.Count == 0)
            {
                TipInfo.Text = "请选择下一步处理人。";
                lnkUsers.Text = "选择用户";
                return;
            }
            else if (sels.Count == 1)
            {
                lnkUsers.Text = sels[0].uiText;
            }
            else
            {
                lnkUsers.Text = selectedUserPost.getListUserNamesDesc(sels, 5, true); 

            }

            pis.Clear();
            foreach (selectedUserPost su in sels)
            {
                pis.Add(new PerformerInstruction(su.userOID, su.postOID, 0, 0));
            } 
            
            
            
        }
        else if (pis.Count == 0)
        {
            TipInfo.Text = "下一步处理人未知。";
            return;
        }
        //设置办理时限
        DateTime dtNewLimit = NewAssistant.GetLimitDateFromUI(ref txtLimitDate, ref txtLimitHour, ref txtLimitMinute);
        // A result of DateTime.MinValue skips the check. Otherwise the limit must be at least
        // MinTimeLimitInMinutes past now: with 30, a 10:20 limit set at 10:00 is rejected.
        if(dtNewLimit != DateTime.MinValue)
        {
            if (dtNewLimit < DateTime.Now.AddMinutes(NewAssistant.ParseConfigInt32("MinTimeLimitInMinutes", 0)))
            {
                TipInfo.Text = "办理时限不能小于当前系统时间，也不能过小。";                
                return;
            }
        }
        
        HandlerBll cur = new HandlerBll();
        FileWrite f2 = new FileWrite();
        bool sms = cbSMC.Checked;
        // The original performers and limit are saved so the failure branch can restore them.
        PerformerInstructionList oldpis = new PerformerInstructionList();
        foreach(PerformerInstruction pi in ai.PerformerInstructions )
        {
            oldpis.Add(pi);
        }
        DateTime olddt = ai.LimitDate;
        // The new values are written into ai, which is ActionList[0], because SubmitBizWork
        // receives the whole list.
        ai.PerformerInstructions.Clear();
        foreach (PerformerInstruction pi in pis)
        {
            ai.PerformerInstructions.Add(pi);
        }
        // When no limit was entered, DateTime.MinValue is stored here as well.
        ai.LimitDate = dtNewLimit;
        if (cur.SubmitBizWork(AssignOID, ActionList, sms, new CopyFilesDelegate(f2.CopyFiles)))
        {
            NewAssistant.TryEndEditWork(cur, AssignOID, true, false);
            
            if (chkSendEmail.Checked)
            {
                cur.RegEmail(AssignOID, 0, norviNia.Core.MessageSourceType.CurEmail);
                
            }

            CurWorkBll curx = new CurWorkBll();
            // The escaped \\n becomes a literal \n inside the JavaScript string, so the message
            // shows line breaks.
            string message0 = "工作已提交至：\\n\\n";
            
            message0 += curx.FromatWorkTip(ActionList, false);
            //此时autoAccept应该是提交后才可以判断，因为提交自身可以产生本转授。
            string res2 = ((norviNia.Core.Meta.IBizRelationHandlerV3)cur).checkAndAutoAccept(AssignOID, false);
            // A non-null result is extra text, and it is appended to the message.
            if (res2 != null)
            {
                message0 += BaseHelper.WebGetJsAlertMsgString("\r\n" + res2, false);
            }

            // message0 is placed inside single quotes in the client call ShowMessage('…').
            ClientScript.RegisterClientScriptBlock(GetType(), "ShowMessage", "ShowMessage('" + message0 + "')", true);
        }
        else
        {
            // The error is shown, and the instruction gets back its previous performers and limit.
            TipInfo.Text = cur.Error;
            ai.PerformerInstructions.Clear();
            foreach (PerformerInstruction pi in oldpis)
            {
                ai.PerformerInstructions.Add(pi);
            }
            ai.LimitDate = olddt;
        }

    }



    /// <summary>
    /// Stored in view state so the value set on the first load is still there on postbacks. It is
    /// false when it was never set.
    /// </summary>
    private bool canseluser
    {
        get
        {
            if (ViewState["canseluser"] == null)
            {
                return false;
            }
            return (bool)ViewState["canseluser"];
        }
        set
        {
            ViewState["canseluser"] = value;
        }
    }

    /// <summary>
    /// Built with += on the first load only, and an empty string when never set. Being protected
    /// lets the page markup read it.
    /// </summary>
    protected string deptmenuitems
    {
        get
        {
            if (ViewState["deptmenuitems"] == null)
            {
                return "";
            }
            return (string)ViewState["deptmenuitems"];
        }
        set
        {
            ViewState["deptmenuitems"] = value;
        }
    }
}
