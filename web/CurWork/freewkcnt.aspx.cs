/*
 * Shows a process's free-form work content in a text box and, under some conditions, lets the user
 * edit and save it. Page_Load turns off caching, requires a logged-in user and reads source,
 * assign and proc from the query string. On first load it fills the box through HandlerBll and
 * makes it read-only unless the save conditions hold. The save handler re-reads the work item by
 * the assign id, checks its states, then saves the text by the proc id.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using norviNia.Core.Meta.Objects;
using norviNia.Web.Business.CurWork;

using norviNia.Core.Utilities;
using norviNia.Core;
using norviNia.Core.Meta;
using norviNia.Utility;
using norviNia.Web.Common;
using norviNia.Core.Engine;
using norviNia.Web.DataEntity;

public class CurWork_freewkcnt : BasePageV3, System.Web.SessionState.IRequiresSessionState
{
    protected System.Web.UI.WebControls.ImageButton imgbtnSave;
    protected System.Web.UI.WebControls.TextBox txtContent;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    
    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((System.Web.Profile.DefaultProfile)(base.Context.Profile));
        }
    }
    
    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.global_asax)(base.Context.ApplicationInstance));
        }
    }
    /// <summary>
    /// Shared by load and save; its Error property supplies the message shown after a failed call.
    /// </summary>
    HandlerBll hdbll = new HandlerBll();
    string uisource = "";

    private WorkItem wkItem;
    /// <summary>
    /// Filled by Page_Load on every request, postbacks included, so the click handler sees the same
    /// ids; TryParse leaves 0 when a parameter is missing or malformed.
    /// </summary>
    private long assignOID, procOID;
    protected void Page_Load(object sender, EventArgs e)
    {
        // This method is used for ensuring that the response is not cached so when the session expires a user can're navigate through the back button

        Response.Cache.SetExpires(System.DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        if (NewAssistant.CurrentUserOID <= 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, "请登录。");
            return;
        }

        // Appending "" turns a missing parameter into an empty string, so Trim and ToLower never
        // see null.
        uisource = Request.QueryString["source"] + "";
        uisource = uisource.Trim().ToLower();

        long.TryParse(Request.QueryString["assign"], out assignOID);
        long.TryParse(Request.QueryString["proc"], out procOID);

        // Only a negative proc id is rejected; a missing or unparsable one becomes 0 and passes.
        if (uisource == String.Empty || procOID < 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, (string)null);
            return;
        }

        if (!IsPostBack)
        {
            string freeWC = hdbll.GetWorkContent(procOID);
            // Only null counts as failure; an empty string is shown as is.
            if (freeWC == null)
            {
                NewAssistant.ClearResponseAndShowError(Response, hdbll.Error);
                return;
            }

            txtContent.Text = freeWC;

            // 11763. Enable activity suspension feature
            if (!(assignOID > 0 && uisource == "wkitem" && Request.QueryString["cansave"] == "1"))
            {
                imgbtnSave.Visible = false;
                txtContent.ReadOnly = true;
            }
        }
    }

    protected void imgbtnSave_Click(object sender, System.Web.UI.ImageClickEventArgs e)
    {
        // States are re-read at save time, so an item that changed after the page was rendered is
        // refused.
        wkItem = hdbll.GetWorkItem(assignOID, false, false, false);
        if (wkItem == null)
        {
            NewAssistant.ClearResponseAndShowError(Response, hdbll.Error);
            return;
        }
        if (wkItem.ProcState != ProcessState.Running ||
                                    wkItem.ActState != ActivityState.Ready ||
                                   (wkItem.State != AssignmentState.Ready && wkItem.State != AssignmentState.WaitWhileSuspended))
        {
            NewAssistant.Alert(this, "此工作项已不可编辑。");
            return;
        }
        if (hdbll.SaveWorkContent(procOID, this.txtContent.Text))
            NewAssistant.Alert(this, "保存成功。");
        else
            NewAssistant.Alert(this, hdbll.Error);
    }

}
