/*
 * Renders a dialog for sending an assigned work item back, either to the people who submitted it
 * or to the people who distributed it, and then performs that rejection. Page_Load works out the
 * assignment id on every request, from the query string by default or from request values when
 * "oldui" is present, and on first load fills the radio list with one option per available target.
 * btnReject_Click runs after Page_Load on a postback and relies on the AssignOID field set there.
 * It calls the matching HandlerBll rejection method and optionally registers an email. On success
 * it writes a script that sets the dialog's return value and closes the window.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Profile;
using System.Web.SessionState;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using norviNia.Core;
using norviNia.Web.Business.FileOperation;
using norviNia.Core.Engine;
using norviNia.Core.Meta;
using norviNia.Core.Meta.Objects;
using norviNia.Web.Business.CurWork;
public class CurWork_RejectWork : BasePage, IRequiresSessionState
{
    protected Label labSubject;
    protected TextBox txtReason;
    protected RadioButtonList rblReject;
    protected CheckBox chkSendSMS;
    protected CheckBox chkSendEmail;
    protected Button btnReject;
    protected Button btnClose;
    protected Label TipInfo;
    protected HtmlForm form1;

    /// <summary>
    /// Loads the work item and performs both kinds of rejection; after a failed call, its Error
    /// property supplies the message shown to the user.
    /// </summary>
    private HandlerBll hdbll = new HandlerBll();
    /// <summary>
    /// Its CopyFiles member is passed to both rejection calls.
    /// </summary>
    private FileWrite fw = new FileWrite();

    /// <summary>
    /// Not kept between requests: Page_Load sets it again on every request, including postbacks, so
    /// the click handler sees the current assignment.
    /// </summary>
    private long AssignOID;

    protected DefaultProfile Profile
    {
        get { return (DefaultProfile)Context.Profile; }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)Context.ApplicationInstance; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Expiring immediately and disabling caching makes the browser fetch the dialog again each
        // time it opens, rather than showing a stale item.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        if (Request.QueryString["oldui"] == null)
        {
            // A missing or non-numeric "assign" value leaves AssignOID at 0, so the check below
            // also stops those requests.
            long.TryParse(Request.QueryString["assign"], out AssignOID);
            if (AssignOID <= 0)
            {
                NewAssistant.ClearResponseAndShowError(Response, null);
                return;
            }
            // The target list is built only on first load; postbacks keep the list and selection
            // the control already holds.
            if (!IsPostBack)
            {
                // A null result means loading failed, and hdbll.Error carries the reason.
                var wi = hdbll.GetWorkItem(AssignOID, true, true, true);
                if (wi == null)
                {
                    NewAssistant.ClearResponseAndShowError(Response, hdbll.Error);
                    return;
                }
                // Rejection needs at least one target, either submitters or distributors.
                if (wi.FromPerformers.Count == 0 && wi.ReAssigners.Count == 0)
                {
                    NewAssistant.ClearResponseAndShowError(Response, "找不到呈送人。");
                    return;
                }
                labSubject.Text = NewAssistant.ReplaceForInnerText(wi.Subject);
                try
                {
                    rblReject.Items.Clear();
                    // Option value "0" stands for rejecting back to the submitters; the click
                    // handler dispatches on it.
                    if (wi.FromPerformers.Count > 0)
                    {
                        var fromOIDs = new List<long>();
                        foreach (Performer p in wi.FromPerformers)
                        {
                            // The check runs before each add, so at most 11 IDs are collected:
                            // with 15 performers, IDs 1 to 11 are added and the loop stops when
                            // the count reaches 11.
                            if (fromOIDs.Count > 10)
                                break;
                            fromOIDs.Add(p.UserOID);
                        }
                        var names = PublicAssistant.GetUserNames(fromOIDs.ToArray());
                        string fromsrt = "";
                        foreach (string name in names)
                        {
                            // Empty names are skipped so the joined list has no blank entries
                            // between commas.
                            if (name != "")
                                fromsrt += name + ",";
                        }
                        fromsrt = fromsrt.TrimEnd(',');
                        // Shows the true total when the name list was cut short, e.g. 11 names
                        // followed by a total of 15.
                        if (wi.FromPerformers.Count > fromOIDs.Count)
                            fromsrt += string.Format("...等等共{0}位", wi.FromPerformers.Count);
                        var item = new ListItem();
                        item.Text = string.Format("呈送人({0})", fromsrt);
                        item.Value = "0";
                        rblReject.Items.Add(item);
                    }
                    // Option value "1" stands for the distributors, built the same way as the
                    // submitter option.
                    if (wi.ReAssigners.Count > 0)
                    {
                        var fromOIDs = new List<long>();
                        foreach (Performer p in wi.ReAssigners)
                        {
                            if (fromOIDs.Count > 10)
                                break;
                            fromOIDs.Add(p.UserOID);
                        }
                        var names = PublicAssistant.GetUserNames(fromOIDs.ToArray());
                        string fromsrt = "";
                        foreach (string name in names)
                        {
                            if (name != "")
                                fromsrt += name + ",";
                        }
                        fromsrt = fromsrt.TrimEnd(',');
                        if (wi.ReAssigners.Count > fromOIDs.Count)
                            fromsrt += string.Format("...等等共{0}位", wi.ReAssigners.Count);
                        var item = new ListItem();
                        item.Text = string.Format("分发人({0})", fromsrt);
                        item.Value = "1";
                        rblReject.Items.Add(item);
                    }

                    // Preselects the first option, which is the submitters when they exist and
                    // otherwise the distributors.
                    rblReject.SelectedIndex = 0;
                }
                catch (System.Threading.ThreadAbortException)
                {

                }
                catch (Exception ex)
                {
                    NewAssistant.ClearResponseAndShowError(Response, "页面初始化异常：" + ex.Message);
                    return;
                }
            }
        }
        else
        {
            // In this path the caller passes the id, subject and target names directly as request
            // values instead of having the page load them.
            AssignOID = Convert.ToInt64(Request["AssignOID"].ToString());
            string ReAssigner = Request["ReAssigner"].ToString();
            labSubject.Text = HttpUtility.HtmlEncode(Request["Subject"].ToString());
            var SysBizStringEntity = norviNia.Web.Common.SysBizInfo.SysBizString.Instance;
            if (!IsPostBack)
            {
                rblReject.Items.Clear();
                string FromUser = Request["FromUser"].ToString();
                ListItem Item = new ListItem();
                Item.Text = "呈送人(" + HttpUtility.HtmlEncode(FromUser) + ")";
                Item.Value = "0";
                Item.Selected = true;
                rblReject.Items.Add(Item);
                // An empty ReAssigner value leaves the submitter option as the only choice.
                if (ReAssigner != "")
                {
                    ListItem Item1 = new ListItem();
                    Item1.Text = "分发人(" + HttpUtility.HtmlEncode(ReAssigner) + ")";
                    Item1.Value = "1";
                    rblReject.Items.Add(Item1);
                }
            }
        }
        if (!IsPostBack)
        {
            // Runs once per page open, after AssignOID is known on either path.
            NewAssistant.initSMSAndEmailCheckBoxState(chkSendSMS, chkSendEmail, AssignOID);
        }
    }

    protected void btnReject_Click(object sender, EventArgs e)
    {
        bool success = false;
        // Only the two option values are handled; any other value leaves success false, and the
        // error label is shown.
        if (rblReject.SelectedValue == "0")
            success = hdbll.Reject(AssignOID, txtReason.Text, chkSendSMS.Checked, fw.CopyFiles);
        if (rblReject.SelectedValue == "1")
            success = hdbll.RejectReassign(AssignOID, txtReason.Text, chkSendSMS.Checked, fw.CopyFiles);
        if (!success)
        {
            // The dialog stays open with the message so the user can retry.
            TipInfo.Text = hdbll.Error;
            return;
        }
        if (chkSendEmail.Checked)
            hdbll.RegEmail(AssignOID, 0, MessageSourceType.RejectStep);

        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        sb.Append("<script>");
        // A return value of 1 tells the opening page that a rejection happened before the window
        // closes.
        sb.Append("window.returnValue =1;");
        sb.Append("window.close();");
        sb.Append("</script>");
        Response.Write(sb.ToString());
    }
}
