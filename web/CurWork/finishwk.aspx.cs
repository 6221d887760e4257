using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using norviNia.Core.Meta;
using norviNia.Core.Meta.Objects;
using norviNia.Web.Business.CurWork;
using norviNia.Web.Business.FileOperation;
using norviNia.Web.OracleDAL;

/// <summary>
/// 完成工作（~/CurWork/finishwk.aspx，在 submitbkfrm.aspx 中打开）：结束工作项所在的业务，选结果（通过、不通过）、
/// 要归档的附件，通知公告的业务另选下一步发布的人（没有选时为自己），其公告待此人发布，按所选以短信、Email 告知。本页只有视图（CurWork/finishwk.aspx），
/// 其代码不在原代码中
/// </summary>
public partial class CurWork_finishwk : BasePage, System.Web.SessionState.IRequiresSessionState
{
    protected DropDownList ddlResult;
    protected Label lbResultTip;
    protected RadioButtonList rdListPerformers;
    protected Button btnSelAll;
    protected Button btnSelNone;
    protected Label lbNoAttach;
    protected CheckBoxList chkListAttachs;
    protected CheckBox chkSendSMS;
    protected CheckBox chkSendEmail;
    protected Button btnOK;
    protected Button btnCancel;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    /// <summary>通知公告的业务所发布的公告（FRM_ELECNOTICE），没有时为 0</summary>
    protected long noticeOID;
    private long assignOID;
    private HandlerBll hdbll = new HandlerBll();

    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        long.TryParse(Request.QueryString["assign"], out assignOID);
        WorkItem wi = hdbll.GetWorkItem(assignOID, true, false, false);
        if (wi == null)
        {
            NewAssistant.ClearResponseAndShowError(Response, hdbll.Error);
            return;
        }
        noticeOID = DbAccess.ScalarInt64("select max(oid) from frm_elecnotice where processoid = :p0", wi.ProcessOID);
        if (!IsPostBack)
        {
            AttachedFileList files = hdbll.Getprcattaches(wi.ProcessOID) ?? new AttachedFileList();
            foreach (AttachedFile af in files)
            {
                chkListAttachs.Items.Add(new ListItem(af.Title + af.FileExt, af.Title + af.FileExt));
            }
            lbNoAttach.Visible = files.Count == 0;
            btnSelAll.Visible = btnSelNone.Visible = files.Count > 0;
            if (noticeOID > 0)
            {
                foreach (Performer p in wi.FromPerformers)
                {
                    rdListPerformers.Items.Add(new ListItem(norviNia.Core.PublicAssistant.GetUserNames(new long[] { p.UserOID })[0], p.UserOID.ToString()));
                }
            }
            NewAssistant.initSMSAndEmailCheckBoxState(chkSendSMS, chkSendEmail, assignOID);
        }
    }

    protected void btnSelAll_Click(object sender, EventArgs e)
    {
        foreach (ListItem li in chkListAttachs.Items) li.Selected = true;
    }

    protected void btnSelNone_Click(object sender, EventArgs e)
    {
        foreach (ListItem li in chkListAttachs.Items) li.Selected = false;
    }

    protected void btnOK_Click(object sender, EventArgs e)
    {
        List<string> files = new List<string>();
        foreach (ListItem li in chkListAttachs.Items)
        {
            if (li.Selected) files.Add(li.Value);
        }
        if (!hdbll.FinishBiz(assignOID, (ProcessResult)int.Parse(ddlResult.SelectedValue), chkSendSMS.Checked, files.ToArray(), new FileWrite().ArchiveFiles))
        {
            Alert(hdbll.Error);
            return;
        }
        NewAssistant.TryEndEditWork(hdbll, assignOID, true, false);
        if (noticeOID > 0)
        {
            WorkItem wi = hdbll.GetWorkItem(assignOID, false, false, false);
            new CurWorkBll().UpdateNoticeDraft(wi, wi.TextContent, rdListPerformers.SelectedIndex >= 0 ? long.Parse(rdListPerformers.SelectedValue) : wi.PerformerOID, hdbll.Getprcattaches(wi.ProcessOID).Count > 0 ? 1 : 0);
        }
        if (chkSendEmail.Checked)
        {
            hdbll.RegEmail(assignOID, 0, norviNia.Core.MessageSourceType.CurEmail);
        }
        ClientScript.RegisterStartupScript(GetType(), "finishok", "alert('工作已完成。');window.returnValue='1';window.close();", true);
    }
}
