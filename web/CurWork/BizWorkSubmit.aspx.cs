/*
 * A page for submitting a work assignment to its next activity. Page_Load reads the assignment,
 * user and post ids from the query string and loads the activity instruction list from session. On
 * first load it also fills the activity link and the time-limit inputs. ASP.NET runs Page_Load
 * before btnSave_Click, so the click handler can rely on the ids and ActionList already being set
 * for the same request. The click adds a default performer if needed, checks the time limit,
 * submits the work, then shows either a client-side message or an error.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using norviNia.Core.Meta.EAPI;
using norviNia.Web.Business.CurWork;
using norviNia.Web.Business.FileOperation;
using norviNia.Core.Engine.EAPI;
using norviNia.Web.Business.Console;
public partial class CurWork_BizWorkSubmit : System.Web.UI.Page
{
    protected string insbfrm = "0";
    protected void Page_Load(object sender, EventArgs e)
    {
        // Expiring now and sending no-cache make the browser fetch the page again each time
        // instead of showing a stale copy.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        cbSMC.Enabled = Application["SMSState"].ToString() == "1";
        // The default check state is applied only on first load, so the user's own choice survives
        // a postback.
        if (!IsPostBack&&cbSMC.Enabled)
        {
            cbSMC.Checked = NewAssistant.ParseConfigBoolean("defstatesmscheckbox", true);
        }
        // Convert.ToInt64 turns a missing parameter into 0, and throws on text that is not a
        // number.
        AssignOID = Convert.ToInt64( Request.QueryString["AssignOID"]);
        PerformerOID = Convert.ToInt64(Request.QueryString["UserOID"]);
        PerformerPostOID = Convert.ToInt64(Request.QueryString["PostOID"]);
        // The per-assignment key wins; for AssignOID 42 it reads "submit_AIList_42", otherwise it
        // uses the shared "mActionList" entry.
        if (Session[string.Format("submit_AIList_{0}", AssignOID)] == null)
        {
            ActionList = (ActivityInstructionList)Session["mActionList"];
        }
        else
        {
            ActionList = (ActivityInstructionList)Session[string.Format("submit_AIList_{0}", AssignOID)];
        }
        // Returning here keeps every later step from reading ActionList[0] on an expired session.
        if (ActionList == null)
        {
            TipInfo.Text = "会话已过期，请重新打开页面。";
            return;
        }
        if (Request.QueryString["insbfrm"] == "1")
        {
            this.insbfrm = "1";
        }

        string userCnName = UserBll.GetUserCNNameByOid(PerformerOID);
        string postNamePath = PostBll.GetDepUpPostByPost(PerformerPostOID);
        this.labUser.Text = userCnName + " (" + postNamePath + ")";
        long bizDef;
        // bizDef stays 0 when the parameter is missing or invalid.
        long.TryParse(Request.QueryString["bizdef"], out bizDef);
        if (!this.IsPostBack)
        {
            this.hlActivityName.Text = NewAssistant.ReplaceForInnerText(this.ActionList[0].ActivityName);
            this.hlActivityName.NavigateUrl = string.Format("javascript:viewactinfo2({0}, '{1}')", bizDef, this.ActionList[0].ActivityID);
            NewAssistant.initLimitDateUI(this.ActionList[0], ref this.txtLimitDate, ref this.txtLimitHour, ref this.lbLimitHour, ref this.txtLimitMinute, ref this.lbLimitMinute);
        }
    }

    /// <summary>
    /// AssignOID
    /// </summary>
    private long AssignOID;

    /// <summary>
    /// PerformerOID
    /// </summary>
    private long PerformerOID;

    /// <summary>
    /// PerformerPostOID
    /// </summary>
    private long PerformerPostOID;

    private ActivityInstructionList ActionList;

    protected void btnSave_Click(object sender, EventArgs e)
    {
        if (ActionList == null)
        {
            return;
        }
        HandlerBll bll = new HandlerBll();
        FileWrite fw = new FileWrite();
        PerformerInstruction pi;
        // With no performer chosen, the current user and post become the only performer of the
        // first activity.
        if (this.ActionList[0].PerformerInstructions.Count == 0)
        {
            pi = new PerformerInstruction();
            pi.PerformerPostOID = PerformerPostOID;
            pi.PerformerOID = PerformerOID;
            this.ActionList[0].PerformerInstructions.Add(pi);
        }
        DateTime limitedate=NewAssistant.GetLimitDateFromUI(ref txtLimitDate, ref txtLimitHour, ref txtLimitMinute);
        // DateTime.MinValue means no limit was entered, so the check is skipped.
        if (limitedate != DateTime.MinValue)
        {
            // With the setting at 30 and the time now 10:00, a limit of 10:20 is rejected; the
            // default 0 only rejects past times.
            if (limitedate < DateTime.Now.AddMinutes(NewAssistant.ParseConfigInt32("MinTimeLimitInMinutes", 0)))
            {
                TipInfo.Text = "办理时限不能小于当前系统时间，也不能过小。";
                return;
            }
        }
        bool cbSmsSend = this.cbSMC.Checked;
        this.ActionList[0].LimitDate = limitedate;
        // fw.CopyFiles is passed to SubmitBizWork as a method.
        if (bll.SubmitBizWork(AssignOID, ActionList, cbSmsSend, fw.CopyFiles))
        {
            NewAssistant.TryEndEditWork(bll, AssignOID, true, false);
            CurWorkBll cwb = new CurWorkBll();
            // The doubled backslashes reach the script as \n, which becomes a line break inside
            // the JavaScript string.
            string str = "工作已提交至：\\n\\n";
            str += cwb.FromatWorkTip(ActionList, false);
            ClientScript.RegisterClientScriptBlock(this.GetType(), "ShowMessage", "ShowMessage('" + str + "')", true);
        }
        else
        {
            TipInfo.Text = bll.Error;
        }
    }

}
