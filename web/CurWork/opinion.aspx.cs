/*
 * Shows, and under some conditions edits, either the handling opinion or the delay reason of one
 * assignment. The "d" query value picks the delay reason ("0" to view, anything else to edit). The
 * "source" and "assign" values pick where the page was opened from and which assignment it shows.
 * Page_Load loads the text on the first request and decides whether saving is allowed. btnOK_Click
 * saves the text and hands a shortened copy back through a hidden field and the onok() script.
 * BindCustomOpinions fills the drop-down of the user's stored phrases.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.Web.Business.CurWork;
using norviNia.Core.Meta.Objects;
using norviNia.Core.Meta;
using norviNia.Core.Database;
using norviNia.Web.Business;

public partial class CurWork_opinion : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected string pageTitle = "查看处理意见";
    protected string custdisplay = "none";
    protected string savedisplay = "none";
    protected string uisource = "";

    protected long assignOID;
    HandlerBll hdbll = new HandlerBll();
    private WorkItem wkItem;
    private bool isDelayReason = false;
    private bool isViewDelayReason = true;

    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        // Every request is refused unless a user is logged in.
        if (NewAssistant.CurrentUserOID <= 0)
        {
            NewAssistant.ClearResponseAndShowError(this.Response, "请登录。");
            return;
        }
        // Appending "" turns a missing value into an empty string, so Trim and ToLower cannot fail
        // on null.
        uisource = Request.QueryString["source"] + "";
        uisource = uisource.Trim().ToLower();

        long.TryParse(Request.QueryString["assign"], out this.assignOID);
        if (this.assignOID <= 0)
        {
            NewAssistant.ClearResponseAndShowError(this.Response, null);
            return;
        }

        // These flags are recomputed from the query string on every request, so btnOK_Click sees
        // the same mode as the first load.
        if (Request.QueryString["d"] != null)
        {
            isDelayReason = true;
            isViewDelayReason = Request.QueryString["d"] == "0";
            pageTitle = isViewDelayReason ? "查看延迟原因" : "修改延迟原因";
        }

        if (!IsPostBack)
        {
            // wkItem is loaded only on the first request and stays null on postbacks.
            wkItem = hdbll.GetWorkItem(assignOID, false, false, false);
            if (wkItem == null)
            {
                NewAssistant.ClearResponseAndShowError(this.Response, hdbll.Error);
                return;
            }
            if (isDelayReason)
            {
                txtOpinion.Text = wkItem.DelayReason + "";
            }
            else
            {
                txtOpinion.Text = wkItem.Opinion + "";
            }
            // Editing is offered only when opened from the work item list, while process and
            // activity are running, and while the assignment is not started yet or stopped; in
            // every other case the box is read-only.
            if (uisource == "wkitem" && wkItem.ProcState == ProcessState.Running && wkItem.ActState == ActivityState.Running
                && (wkItem.State == AssignmentState.NotStartedYet || wkItem.State == AssignmentState.Stopped))
            {
                if (isDelayReason)
                {
                    if (isViewDelayReason)
                    {
                        custdisplay = "none";
                        savedisplay = "none";
                        pageTitle = "查看延迟原因";
                    }
                    else
                    {
                        custdisplay = "none";
                        savedisplay = "block";
                        pageTitle = txtOpinion.Text == "" ? "请输入延迟原因" : "修改延迟原因";
                    }
                }
                else
                {
                    custdisplay = "block";
                    savedisplay = "block";
                    pageTitle = txtOpinion.Text == "" ? "请输入处理意见" : "修改处理意见";
                    // Phrases are loaded for the work item's performer, not for the logged-in
                    // user.
                    BindCustomOpinions(wkItem.PerformerOID);
                }
            }
            else
            {
                txtOpinion.ReadOnly = true;
            }
        }
    }

    protected void btnOK_Click(object sender, EventArgs e)
    {
        // These display values are not kept across postbacks, so they are set again here for the
        // edit state.
        savedisplay = "block";
        if (isDelayReason)
        {
            custdisplay = "none";
            pageTitle = "修改延迟原因";
        }
        else
        {
            custdisplay = "block";
            pageTitle = "修改处理意见";
        }

        try
        {
            // 去掉回车换行等空白字符串
            txtOpinion.Text = txtOpinion.Text.Trim().TrimStart('\r').TrimStart('\n').TrimEnd('\r').TrimEnd('\n').Trim();
            // Text made only of spaces and line breaks, such as " \r\n ", is saved as empty.
            if (txtOpinion.Text.Replace("\r", "").Replace("\n", "").Trim() == "")
            {
                txtOpinion.Text = "";
            }

            bool ret = false;
            if (isDelayReason)
                ret = hdbll.SaveDelayReason(assignOID, txtOpinion.Text);
            else
                ret = hdbll.SaveOpinion(assignOID, txtOpinion.Text);

            if (ret)
            {
                if (txtOpinion.Text == "")
                {
                    // The leading "0" or "1" tells the client whether a placeholder or real text
                    // follows; real text is cut with CutStringByByteLen to 30 for a delay reason
                    // or 60 for an opinion, ending in "...".
                    hdtxtSubOpinion.Value = "0" + NewAssistant.ReplaceForInnerText(isDelayReason ? "<点击输入延迟原因>" : "<点击输入处理意见>");
                }
                else
                {
                    hdtxtSubOpinion.Value = "1" + NewAssistant.ReplaceForInnerText(norviNia.Utility.BaseHelper.CutStringByByteLen(txtOpinion.Text,
                                                isDelayReason ? 30 : 60,
                                                0, "..."));
                }
                this.ClientScript.RegisterStartupScript(this.GetType(), "jsOnOK_safd_214_s", string.Format(NewAssistant.JSFormatString, "onok()"));

            }
            else
            {
                // On a failed save, the handler's error is shown and no script runs.
                NewAssistant.Alert(this, hdbll.Error);
            }
        }
        catch (Exception ex)
        {
            NewAssistant.Alert(this, ex.Message);
        }
    }
    private void BindCustomOpinions(long userOID)
    {
        try
        {
            norviNia.Core.Database.DatabaseHelper dh = new DatabaseHelper();
            // Rows are read in sortid order, so the drop-down keeps the user's stored order.
            DataSet ds = dh.ExecuteDataSet(string.Format("select officelanguage from frm_officelanguage where useroid = {0} order by sortid",
                                            userOID));
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                System.Web.UI.WebControls.ListItem li;
                string opinion = dr[0].ToString().Trim();
                // Blank entries are skipped; each item uses the same text as its value.
                if (opinion != "")
                {
                    li = new System.Web.UI.WebControls.ListItem();
                    li.Text = opinion;
                    li.Value = li.Text;
                    ddlCustomOpinion.Items.Add(li);
                }
            }

            // With no phrases, a disabled "(无)" item is shown; otherwise an empty-valued prompt is
            // put first and a change event calls appendopinion().
            if (ddlCustomOpinion.Items.Count == 0)
            {
                System.Web.UI.WebControls.ListItem li = new System.Web.UI.WebControls.ListItem();
                li.Text = "(无)";
                li.Value = "";
                ddlCustomOpinion.Items.Add(li);
                ddlCustomOpinion.Enabled = false;
            }
            else
            {
                System.Web.UI.WebControls.ListItem li = new System.Web.UI.WebControls.ListItem();
                li.Text = "(请选择...)";
                li.Value = "";
                ddlCustomOpinion.Items.Insert(0, li);

                ddlCustomOpinion.Attributes["onchange"] = "appendopinion()";
            }
        }
        catch (System.Exception ex)
        {
            // On any error, the list is replaced by the exception message and disabled.
            ddlCustomOpinion.Items.Clear();
            System.Web.UI.WebControls.ListItem li = new System.Web.UI.WebControls.ListItem();
            li.Text = ex.Message;
            li.Value = "";
            ddlCustomOpinion.Items.Add(li);
            ddlCustomOpinion.Enabled = false;
        }
    }
}
