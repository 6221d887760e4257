/*
 * Lets the signed-in user cancel a workflow step or a single assignment on it. On first load it
 * reads UserInfo and ActInfo from session, counts the user's matching ACTIONASSIGNMENT rows to
 * build the step label, then fills a radio list with the assignees of the current activity
 * instance. Both buttons pass the chosen user ID and the typed reason to
 * WorkflowTasks.CancelAction and differ only in one numeric argument. Every path needs UserInfo
 * and ActInfo in session, and SqlQuote escapes each value placed in a filter string.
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
using norviNia.Core.Utilities;
using norviNia.Core.Model;
using norviNia.Web.Business.Resources;
using norviNia.Web.Business.AdminMgr.Workflow;
public partial class common_cancelact : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            // With either session value missing, the page renders with an empty label and list.
            if ((Session["UserInfo"] != null) && (Session["UserInfo"] is UserInfo) && (Session["ActInfo"] != null))
            {
                ActInfo actinfo = (ActInfo)Session["ActInfo"];
                dataTableManager dtActAssign = null;
                if (Session["UserInfo"] != null)
                {
                    managerDBAccess manart = new managerDBAccess(CommonFuns.DBServer(Session["UserInfo"]));
                    // Matches rows on status, stream instance, this user and role. The result is
                    // used only for its row count: two or more rows append ", " plus the
                    // multi-assign message to the label.
                    DataSet DSData = manart.getDataSet(" (ACTIONSTATUS='" + SqlQuote(actinfo.ActStatus) + "') and (STREAMINSTID ='" + SqlQuote(actinfo.StreamInstID) + "') and (USERID='" + SqlQuote(((UserInfo)Session["UserInfo"]).UserID) + "') and (ROLEINTERNALID='" + SqlQuote(actinfo.RoleInternalID) + "')", "*", "ACTIONASSIGNMENT");
                    dtActAssign = new dataTableManager(DSData, true);
                    // Request activities get their application name in brackets before the step
                    // name; all others show the step name alone.
                    if (actinfo.AppName == clsAppName.Request)
                    {
                        lbActName.Text = "[" + resworkflow.GetEnumString(actinfo.AppName) + "] 环节:" + actinfo.ActName + "" + (dtActAssign.ToRows().Length > 1 ? " ," + resApplicationMessages.MultiAssign
                            : string.Empty
                            );
                    }
                    else
                    {
                        lbActName.Text = "环节:" + actinfo.ActName + "" + (dtActAssign.ToRows().Length > 1 ? " ," + resApplicationMessages.MultiAssign
                            : string.Empty
                            );
                    }


                    // Replaces the count table with the assignee list, which feeds the radio
                    // buttons.
                    dtActAssign = loadAssignee(actinfo.StreamInstID.ToString(), actinfo.ActInstID.ToString());
                    Common objCommon = new Common();
                    // Each option shows the Employee column and carries UserID as its value, which
                    // the cancel buttons parse as an integer.
                    objCommon.funPopulateRadioButtonList(rdlistUsers, dtActAssign, "Employee", "UserID", 0);
                }
            }
        }
    }

    protected void btnCancelAct_Click(object sender, EventArgs e)
    {
        if ((Session["UserInfo"] != null) && (Session["UserInfo"] is UserInfo) && (Session["ActInfo"] != null))
        {
            ActInfo actinfo = (ActInfo)Session["ActInfo"];
            // Passes 0 where btnCancelAssign_Click passes 1. Int32.Parse throws when no radio
            // option is selected, because SelectedValue is then empty.
            WorkflowTasks.CancelAction(Session["UserInfo"], actinfo.StreamInstID.ToString(), actinfo.ActInstID.ToString(), txtReason.Text, chkSendSMS.Checked.ToString(), NewAssistant.nEnableAllCovering, 0, 1, Int32.Parse(rdlistUsers.SelectedValue));
            
        }
    }

    /// <summary>
    /// Returns null when no UserInfo is in session. Otherwise it returns the Assign-permission rows
    /// for this activity instance whose status is pending or processing.
    /// </summary>
    protected dataTableManager loadAssignee(string strSTREAMINSTID, string strACTINSTID)
    {
        dataTableManager dtrec = new dataTableManager();
        if ((Session["UserInfo"] != null) && (Session["UserInfo"] is UserInfo))
        {
            managerDBAccess manart = new managerDBAccess(CommonFuns.DBServer(Session["UserInfo"]));

            // Builds a single VALUE column by joining several fields with commas, alongside three
            // raw ID columns.
            string getfiledString = "EMPLOYEEID+','+CONVERT(VARCHAR,USERID)+','+EMPLOYEENAME+','+CONVERT(VARCHAR,ACTIONINSTANCEID)+','+TEAMROLENAME+','+TEAMROLEID+','+ dbo.FN_GETEMPLOYEE(USERID)+'],['+USERID COLLATE DATABASE_DEFAULT AS VALUE, ACTIONINSTANCEID,TEAMROLEID,EMPLOYEEID";
            string Filter = " (STREAMINSTID = '" + SqlQuote(strSTREAMINSTID) + "') and ((ACTIONSTATUS ='" + ActionStatus.Pending + "' OR ACTIONSTATUS ='" + ActionStatus.Processing + "') AND (PermissionType='" + PermissionType.Assign + "')) and ACTIONINSTANCEID = '" + SqlQuote(strACTINSTID) + "'";
            DataSet DSData = manart.getDataSet(Filter, getfiledString, "ACTIONASSIGNMENT", "EMPLOYEENAME");
            dtrec.funcImportDataSet(DSData, true);

            return dtrec;
        }
        else
            return null;
    }

    protected void btnCancelAssign_Click(object sender, EventArgs e)
    {
        if ((Session["UserInfo"] != null) && (Session["UserInfo"] is UserInfo) && (Session["ActInfo"] != null))
        {
            ActInfo actinfo = (ActInfo)Session["ActInfo"];
            // Same call as btnCancelAct_Click except the sixth argument is 1 rather than 0.
            WorkflowTasks.CancelAction(Session["UserInfo"], actinfo.StreamInstID.ToString(), actinfo.ActInstID.ToString(), txtReason.Text, chkSendSMS.Checked.ToString(), NewAssistant.nEnableAllCovering, 1, 1, Int32.Parse(rdlistUsers.SelectedValue));
           
        }
    }

    private static string SqlQuote(object value)
    {
        // Doubles every single quote, so O'Brien becomes O''Brien; a null value becomes an empty
        // string.
        return Convert.ToString(value).Replace("'", "''");
    }

    /// <summary>
    /// Control fields that the page markup binds by name.
    /// </summary>
    protected Label lbActName;
    protected RadioButtonList rdlistUsers;
    protected TextBox txtReason;
    protected CheckBox chkSendSMS;
    protected Button btnCancelAct;
    protected Label lbOR;
    protected Button btnCancelAssign;

    /// <summary>
    /// form1 control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
