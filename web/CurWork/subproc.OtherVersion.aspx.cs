/*
 * Lets a user start a downstream workflow from an upstream work item and pick which attachments it
 * inherits. On first load, Init fills in the parent subject, a default new subject and a checkbox
 * list of attachments. The select-all, select-none and subprocess dropdown handlers then adjust
 * those controls across postbacks. btnOK_Click runs SendToTarget, which creates an uncommitted
 * child work, moves folders, makes tasks for the user in STUser, copies the checked attachments
 * and sends the work. STUser and ParentWorkID are kept in session, so they survive between the
 * dropdown, the user link and the OK click.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using norviNia.Core.Engine;
using norviNia.Core.Engine.Workflow.Core;
using norviNia.Core;
using norviNia.Utility;
using norviNia.Utility.HttpModule;

public partial class CurWork_subproc : System.Web.UI.Page
{

    /// <summary>
    /// Returns "" when formpage is absent, so tbHeight and hlExistsDisplay fall back to full size
    /// and hidden unless formpage=task.
    /// </summary>
    private string FormPage
    {
        get
        {
            if (Request.QueryString["formpage"] != null)
                return Request.QueryString["formpage"];

            return "";
        }
    }


    public string tbHeight
    {
        get
        {
            return FormPage == "task" ? "width: 900px; height: 400px;" : "width: 100%; height: 100%;";
        }
    }

    public string hlExistsDisplay
    {
        get
        {
            return FormPage == "task" ? "block" : "none";
        }
    }


    public string WorkID
    {
        get
        {
            // Missing workid or bpid reads as "0", not null.
            return Request.QueryString["workid"] != null ? Request.QueryString["workid"] : "0";
        }
    }

    public string BP_ID
    {
        get
        {
            return Request.QueryString["bpid"] != null ? Request.QueryString["bpid"] : "0";
        }
    }

    public string ExistsUrl
    {
        get
        {
            return "parentlockedworks.aspx?workid=" + WorkID;
        }
    }

    public string BizInterface
    {
        get
        {
            return "";

        }
    }


    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            Init();
        }

    }

    /// <summary>
    /// 第一次加载时初始化附件等数据
    /// </summary>
    protected void Init()
    {
        //上游发起的流程的流程名称
        string childSubject = EIPClientContext.THIS.Subject;
        if (childSubject != Constant.STNULL)
        {
            // Goes through the setter into session. If the query string has no ParentWorkID, later
            // reads fall back to WorkID.
            ParentWorkID = Request.QueryString["ParentWorkID"];
            string parentbpid = Request.QueryString["ParentBPID"];
            string userid = EIPClientContext.THIS.USER_ID;
            // The trailing dash is the splice point that SendToTarget and the dropdown handler
            // later cut at.
            childSubject = "(" + this.ddlSubBizs.Text + ")由上游流程《" + childSubject + "》发起的下游流程范本-";

            this.lbParentSubject.Text = WorkFlowEngine.THIS.FormManager.GetParentSubject(ParentWorkID, parentbpid, userid);

            this.txtNewSubject.Text = childSubject + EIPClientContext.THIS.USER_NAME + "(" + DateTime.Now.ToShortDateString() + ")";

            ArrayList alAttachs = WorkFlowEngine.THIS.FormManager.GetAttachs(ParentWorkID, parentbpid);
         
            this.chkListAttachs.DataTextField = "DocName";
            this.chkListAttachs.DataValueField = "VerID";
            this.chkListAttachs.DataSource = alAttachs;
            this.chkListAttachs.DataBind();

            // Exactly one of the list and the no-attachment label is shown.
            chkListAttachs.Visible = (alAttachs.Count != 0);
            lbNoAttach.Visible = (alAttachs.Count == 0);
        }
    }

    public string ErrMsg = "";

    public string ParentWorkID
    {
        get
        {
            // Without a stored top-level id, the page's own workid serves as the parent.
            if (Session["TopLevelWorkID"] == null)
                return WorkID;

            return Session["TopLevelWorkID"].ToString();
        }
        set
        {
            Session["TopLevelWorkID"] = value;
        }
    }

    public string Direction
    {
        get
        {
            return Request.QueryString["direction"];
        }
    }

    private string _selidx = "";

    public string SelIdx
    {
        get { return _selidx; }
        set { _selidx = value; }
    }

    public string ActionName
    {
        get
        {
            return Request.QueryString["actionname"];
        }
    }

    public string ActionSource
    {
        get
        {
            return Request.QueryString["actionsource"];
        }
    }

    public string STUser
    {
        get
        {
            // The first read seeds session with STNULL, so callers get a value. The "as" cast
            // yields null if a non-string was stored.
            if (Session["STUser"] == null)
            {
                Session["STUser"] = Constant.STNULL;
            }

            return Session["STUser"] as string;
        }
        set
        {
            Session["STUser"] = value;
        }
    }

    protected void lnkbtnSTUser_Click(object sender, EventArgs e)
    {
        this.txtSTUser.Text = this.STUser;
    }

    protected void btnOK_Click(object sender, EventArgs e)
    {
        this.SendToTarget();
    }

    private void SendToTarget()
    {
        string bpID = this.ddlSubBizs.SelectedValue;

        // Keeps everything up to the last dash and swaps the tail. For example, "Plan-Bob" with
        // selected item "Review" becomes "Plan-Review". LastIndexOf also matches a dash inside the
        // date text. With no dash, the subject is kept unchanged.
        int index2 = this.txtNewSubject.Text.LastIndexOf("-");
        if (index2 >= 0)
        {
            this.txtNewSubject.Text = this.txtNewSubject.Text.Substring(0, index2) + "-" + this.ddlSubBizs.SelectedItem.Text;
        }

        string workidchild = WorkFlowEngine.THIS.WorkflowInstanceManager.NewUncommittedWork(bpID, EIPClientContext.THIS.USER_ID, this.txtNewSubject.Text);

        FolderManager folderManager = new FolderManager();

        // The chosen user is copied to session under SEND_SETTING before the child work is made.
        Session["SEND_SETTING"] = STUser;
        // Captures the checked attachments from this postback's checkbox state, before any engine
        // calls run.
        ArrayList fileList = getAllAttacs();

        folderManager.ChangeProcessFolder(WorkID, workidchild, ddlSubBizs.Text, bpID, Constant.ALL_FOLDER, Constant.INBOX_FOLDER);

        string userid = STUser;
        _selidx = ddlSubBizs.SelectedItem.Text;
        int tasknum = WorkFlowEngine.THIS.WorkflowInstanceManager.MakeWork(workidchild, userid);
        WorkFlowEngine.THIS.FormManager.CopyAttachs(WorkID, BP_ID, workidchild, fileList);

        //调用SendWork发起流程
        WorkFlowEngine.THIS.WorkflowInstanceManager.SendWork(workidchild);
    }

    private void btnSelAll_OnClick()
    {
        for (int i = 0; i < this.chkListAttachs.Items.Count; i++)
        {
            if (!this.chkListAttachs.Items[i].Selected)
            {
                this.chkListAttachs.Items[i].Selected = true;
            }
        }
    }

    protected void btnSelAll_Click(object sender, EventArgs e)
    {
        btnSelAll_OnClick();
    }

    private void btnSelNone_OnClick()
    {
        // A "SET" is appended for each item that was checked. The marker stays "^" only when
        // nothing was checked, and only then is the posted fieldArg list used.
        string set = "^";
        for (int i = 0; i < this.chkListAttachs.Items.Count; i++)
        {
            if (this.chkListAttachs.Items[i].Selected)
            {
                this.chkListAttachs.Items[i].Selected = false;
                set += "SET";
            }
        }

        if (set == "^")
        {
            // A missing fieldArg splits to one empty name. The names are '^'-separated and matched
            // against item text, not VerID.
            string[] arrFileSlect = (Request.Form["fieldArg"] ?? "").Split('^');

            foreach (string filename in arrFileSlect)
            {
                foreach (ListItem li in this.chkListAttachs.Items)
                {
                    if (li.Text == filename)
                    {
                        li.Selected = false;
                        break;
                    }
                }
            }
        }
    }

    protected void btnSelNone_Click(object sender, EventArgs e)
    {
        btnSelNone_OnClick();
    }

    protected void ddlSubBizs_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Requires index > 0, so text with no dash or with a leading dash leaves the subject
        // unchanged. "Review-Flow" gives "Review-" plus user name and date.
        int index = this.ddlSubBizs.SelectedItem.Text.IndexOf('-');
        if (index > 0)
        {
            this.txtNewSubject.Text = ddlSubBizs.SelectedItem.Text.Substring(0, index) + "-" + EIPClientContext.THIS.USER_NAME + "(" + DateTime.Now.ToShortDateString() + ")";

        }
        // Clears both the textbox and the session user, so a new subprocess needs a fresh user
        // choice.
        this.txtSTUser.Text = Constant.STNULL;
        STUser = Constant.STNULL;
    }

    private ArrayList getAllAttacs()
    {
        ArrayList selected = new ArrayList();
        // Attachments are re-fetched for WorkID and BP_ID and matched to list items by VerID.
        // Unchecked items, and items with no matching list entry, are left out.
        foreach (object attach in WorkFlowEngine.THIS.FormManager.GetAttachs(WorkID, BP_ID))
        {
            ListItem li = this.chkListAttachs.Items.FindByValue(Convert.ToString(DataBinder.Eval(attach, "VerID")));
            if (li != null && li.Selected)
                selected.Add(attach);
        }
        return selected;
    }

}
