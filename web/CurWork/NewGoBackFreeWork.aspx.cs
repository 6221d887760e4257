/*
 * Lets the user send a work assignment back to earlier activities that they pick from a grid. On
 * the first request, Page_Load reads the "assign" id and loads the work item. It then starts
 * editing and fetches the back instruction. The instruction list goes into Session under a key
 * built from the id, and the process id goes into ViewState. Every later request reads the list
 * back, so the grid binding, RowDataBound and btnBack_Click all index the same list. btnBack_Click
 * sends the checked rows to BackFree and ends editing on success.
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
using norviNia.Core.Meta.EAPI;
using norviNia.Web.Business.FileOperation;
using norviNia.Core.Engine;
using norviNia.Core.Engine.EAPI;
using norviNia.Core.Database;
using norviNia.Core.Meta;
using norviNia.Core.Meta.Objects;

public partial class CurWork_NewGoBackFreeWork : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    public CurWork_NewGoBackFreeWork()
    {

    }
    FileWrite fw = new FileWrite();
    private long AssignOID;
    HandlerBll hdbll = new HandlerBll();
    ActivityInstructionList ActionList;
    protected string insbfrm = "0";
    /// <summary>
    /// Stored in ViewState so it survives postbacks; returns 0 if never set, which is the case on
    /// the oldui path.
    /// </summary>
    private long procOID 
    {
        get
        {
            if (this.ViewState["procOID"] == null) return 0L;
            return (long)this.ViewState["procOID"];
        }
        set
        {
            this.ViewState["procOID"] = value;
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        if (!IsPostBack)
        {
            NewAssistant.initSMSAndEmailCheckBoxState(this.cbSMC, this.chkSendEmail, 0);
        }

        if (this.Request.QueryString["insbfrm"] == "1")
        {
            insbfrm = "1";
        }
        //2014-07-30 兼容老框架
        if (Request.QueryString["oldui"] == null)
        {

            // A missing or non-numeric id leaves AssignOID at 0, which the next check rejects.
            long.TryParse(Request.QueryString["assign"], out this.AssignOID);
            if (this.AssignOID <= 0)
            {
                NewAssistant.ClearResponseAndShowError(this.Response, null);
                return;
            }
            if (!IsPostBack)
            {
                norviNia.Core.Meta.Objects.WorkItem Workitem = hdbll.GetWorkItem(AssignOID, false, false, false);
                if (Workitem == null)
                {
                    NewAssistant.ClearResponseAndShowError(this.Response, this.hdbll.Error);
                    return;
                }

                // Editing starts only on the first request; every later failure before the list is
                // stored must end it again, as on the missing-instruction branch.
                string TryEdithWorkError = NewAssistant.TryStartEditWork(this.hdbll, AssignOID, NewAssistant.getWorkItemUserOID(AssignOID), true);
                if (TryEdithWorkError != null)
                {
                    NewAssistant.ClearResponseAndShowError(this.Response, TryEdithWorkError);
                    return;
                }
                ActionInstruction ai = hdbll.GetFreeBackInstruction(AssignOID);
                if (ai == null)
                {
                    NewAssistant.TryEndEditWork(this.hdbll, this.AssignOID, true, true);
                    NewAssistant.ClearResponseAndShowError(this.Response, this.hdbll.Error);
                    return;
                }
                procOID = Workitem.ProcessOID;
                // The key includes the assignment id, so two open pages for different assignments
                // keep separate lists; for example, assign 123 uses "back_AIList_123".
                Session[string.Format("back_AIList_{0}", AssignOID)] = ai.ActivityInstructions;
            }
            // Without this restore on postbacks, ActionList would be null when btnBack_Click and
            // RowDataBound index into it.
            ActionList = (ActivityInstructionList)Session[string.Format("back_AIList_{0}", AssignOID)];

        }
        else
        {
            // Throws if the AssignOID field is absent, because ToString is called on the null
            // value.
            this.AssignOID = Convert.ToInt64(Request["AssignOID"].ToString());
            this.ActionList = (ActivityInstructionList)this.Session["mActionList"];
        }

        if (!IsPostBack)
        {
            this.CtrlGrid.DataSource = this.ActionList;
            this.CtrlGrid.DataBind();
        }
    }

    protected void btnBack_Click(object sender, ImageClickEventArgs e)
    {
        int i=0;
        ActivityInstructionList acs = new ActivityInstructionList();
        bool isSMC = this.cbSMC.Checked;
        foreach (GridViewRow gr in this.CtrlGrid.Rows)
        {
            // Column 3 of each row holds the "ckbs" selection checkbox.
            CheckBox cb = (CheckBox)(gr.Cells[3].FindControl("ckbs"));
            if (cb.Checked == true)
            {
                // Row i is matched to ActionList[i] because the grid was bound to that list in the
                // same order.
                acs.Add(this.ActionList[i].Clone());
            }
            i++;
        }

        if (acs.Count > 0)
        {
            // When the setting is absent, the default is false; when it is true, every selected
            // performer with a consigner gets both consigner ids reset to 0 before the back is
            // sent.
            if (NewAssistant.ParseConfigBoolean("DeliverToConsigneeWhenBackToConsigner", false))
            {
               foreach (ActivityInstruction ai in acs)
               {
                   foreach (PerformerInstruction pi in ai.PerformerInstructions)
                   {
                       if (pi.ConsignerOID > 0)
                       {
                           pi.ConsignerOID = 0;
                           pi.ConsignerPostOID = 0;
                       }
                   }
               }
            }

            HandlerBll handlerBll = new HandlerBll();
            // The file-copy delegate is passed in for BackFree to use; editing is ended only if
            // the call succeeds.
            if (handlerBll.BackFree(AssignOID, acs, isSMC, new CopyFilesDelegate(fw.CopyFiles)))
            {
                NewAssistant.TryEndEditWork(handlerBll, this.AssignOID, true, false);
                if (this.chkSendEmail.Checked)
                {
                    // procOID here is the ViewState value set on the first load.
                    handlerBll.RegEmail(this.AssignOID, this.procOID, norviNia.Core.MessageSourceType.FreeBack);
                }

                norviNia.Web.Business.CurWork.CurWorkBll mCurWorktBll = new norviNia.Web.Business.CurWork.CurWorkBll();
                // The doubled backslash leaves a literal \n in the JavaScript string, so the
                // browser message shows line breaks.
                string jsTip = "工作已退回至：\\n\\n";
                jsTip += mCurWorktBll.FromatWorkTip(acs, true);
              
                ClientScript.RegisterClientScriptBlock(this.GetType(), "ShowMessage", "ShowMessage('" + jsTip + "')", true);
            }
            else
            {
                this.TipInfo.Text = handlerBll.Error;
            }
        }
        else
        {
            this.TipInfo.Text = "请至少选择一个退回环节！";
        }        
    }

    protected void CtrlGrid_RowDataBound(Object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // Each label first shows the raw numeric id, and a resolved name replaces it only when
            // that name is non-empty; the department label falls back to the post id.
            Label lblPersonUser = (Label)e.Row.FindControl("lblPersonUser");
            Label lblPersonPost = (Label)e.Row.FindControl("lblPersonPost");
            Label lblPersonDept = (Label)e.Row.FindControl("lblPersonDept");
            CheckBox cb = (CheckBox)e.Row.FindControl("ckbs");
            ActivityInstruction ai = this.ActionList[e.Row.RowIndex];
            long oloid = 0;
            if (ai.PerformerInstructions.Count > 0)
            {
                PerformerInstruction pi = ai.PerformerInstructions[0];
                lblPersonUser.Text = pi.PerformerOID.ToString();
                lblPersonUser.ToolTip = lblPersonUser.Text;
                lblPersonPost.Text = pi.PerformerPostOID.ToString();
                lblPersonPost.ToolTip = lblPersonPost.Text;
                lblPersonDept.Text = lblPersonPost.Text;
                norviNia.Core.PublicAssistant.asUserAndPostNameDeptPathAndOnlineInfo upifo = norviNia.Core.PublicAssistant.GetUserAndPostNameDeptPathAndOnlineInfo(pi.PerformerOID, pi.PerformerPostOID, false);

                if (upifo != null)
                {
                    if (upifo.userName.Length > 0)
                        lblPersonUser.Text = upifo.userName;
                    if (upifo.postName.Length > 0)
                        lblPersonPost.Text = upifo.postName;
                    if (upifo.postDeptPath.Length > 0)
                        lblPersonDept.Text = upifo.postDeptPath;

                    oloid = upifo.offJobOID;

                    NewAssistant.SetUserNameLabelAttrForSelection(ref lblPersonUser, upifo.offJobOID, upifo.olOID, upifo.isInECOS);
                }
                // Only the first performer is shown; "..." marks that there are more.
                if (ai.PerformerInstructions.Count > 1)
                {
                    lblPersonUser.Text = lblPersonUser.Text + "...";
                }

            }
            // A positive offJobOID marks the performer as off duty, which the checkbox tooltip
            // reports.
            if (oloid > 0 && cb != null)
            {
                cb.ToolTip = "该用户已离岗";
            }
            // The preceding activity is highlighted with a distinct style and tooltip so the user
            // can spot the usual back target.
            if (ai.IsPrecedingActivity)
            {
                e.Row.CssClass = "TableRowAlert";
                e.Row.ToolTip = "上一处理环节";
                
            }
            else
            {
                e.Row.CssClass = "TableRow";            
            }

        }
    }

}
