/*
 * Lets a user cancel a whole workflow activity or withdraw a single performer's assignment from
 * it. On first load the page reads the work item named by the "assign" query string, keeps its
 * assignment, activity and business ids in ViewState, and fills a radio list with the main
 * performer and every other performer, each looked up by name over one open connection. On
 * postback, one button cancels the activity (business or free flow, chosen by bizOID) and the
 * other abandons the selected assignment. On success either handler writes an operation log and
 * closes the window; on failure it alerts hdbll.Error.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.Common;
using norviNia.Web.Business.CurWork;
using norviNia.Core;
using norviNia.Core.Database;
using norviNia.Utility;

public partial class common_cancelact : BasePage
{
    /// <summary>
    /// Kept in ViewState so postback handlers can read it. The unboxing cast throws if the value
    /// was never stored, for example when the first load returned early because the work item was
    /// null.
    /// </summary>
    private long assignOID
    {
        get { return (long)ViewState["assignOID"]; }
        set { ViewState["assignOID"] = value; }
    }
    private long actOID
    {
        get { return (long)ViewState["actOID"]; }
        set { ViewState["actOID"] = value; }
    }
    private long bizOID
    {
        get { return (long)ViewState["bizOID"]; }
        set { ViewState["bizOID"] = value; }
    }
    /// <summary>
    /// The same instance serves the load and both handlers, so its Error text after a failed call
    /// is what the user is shown.
    /// </summary>
    private HandlerBll hdbll = new HandlerBll();
    private DatabaseHelper _dbHelper = new DatabaseHelper();

    protected void Page_Load(object sender, EventArgs e)
    {
        // Expiring now and disabling caching makes each opening fetch current performers rather
        // than a cached list.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        if (!IsPostBack)
        {
            NewAssistant.initSMSAndEmailCheckBoxState(chkSendSMS, null, 0);
            DbConnection connection = null;
            try
            {
                // long.Parse throws if the "assign" parameter is missing or not numeric; the
                // general catch then shows that message in place of the page.
                norviNia.Core.Meta.Objects.WorkItem wi = hdbll.GetWorkItem(long.Parse(Request.QueryString["assign"]), false, true, false);
                if (wi == null)
                {
                    NewAssistant.ClearResponseAndShowError(Response, hdbll.Error);
                    return;
                }
                assignOID = wi.AssignOID;
                actOID = wi.ActivityOID;
                bizOID = wi.BizOID;
                lbActName.Text = wi.ActivityName.Replace("\r\n", "<br />");

                connection = _dbHelper.CreateConnection();
                connection.Open();
                DbCommand command = connection.CreateCommand();
                // The ids are used as fallbacks, so if a name lookup returns null the label still
                // shows the raw OID.
                string userName = wi.PerformerOID.ToString();
                string postName = wi.PerformerPostOID.ToString();

                string deptPath = "";

                // One command is reused for every lookup, so it is reset before each use.
                command.Parameters.Clear();
                command.CommandType = CommandType.Text;
                //获取最新处理人名称  
                command.CommandText = string.Format("select name from eng_user where oid = {0}", wi.PerformerOID);
                object obj = command.ExecuteScalar();
                if (obj != null)
                {
                    userName = obj.ToString();
                }

                command.CommandText = string.Format("select name from eng_actualpost where oid = {0}", wi.PerformerPostOID);
                obj = command.ExecuteScalar();
                if (obj != null)
                {
                    postName = obj.ToString();
                }

                // The helper gets the same command and runs on the already open connection.
                deptPath = PublicAssistant.GetDeptPathByPostOID(command, wi.PerformerPostOID, false);

                ListItem li = new ListItem();
                li.Text = string.Format("{0}\\{1}({2})", deptPath, userName, postName);
                // The value is the assignment OID, which btnCancelAssign_Click parses to pick the
                // assignment to abandon.
                li.Value = wi.AssignOID.ToString();

                rdlistUsers.Items.Add(li);

                // Each additional performer goes through the same lookups and becomes one more
                // radio item.
                foreach (norviNia.Core.Meta.Objects.Performer pf in wi.OtherPerformers)
                {
                    userName = pf.UserOID.ToString();
                    postName = pf.PostOID.ToString();
                    deptPath = "";

                    command.Parameters.Clear();
                    command.CommandType = CommandType.Text;
                    //获取最新处理人名称   
                    command.CommandText = string.Format("select name from eng_user where oid = {0}", pf.UserOID);
                    obj = command.ExecuteScalar();
                    if (obj != null)
                    {
                        userName = obj.ToString();
                    }

                    command.CommandText = string.Format("select name from eng_actualpost where oid = {0}", pf.PostOID);
                    obj = command.ExecuteScalar();
                    if (obj != null)
                    {
                        postName = obj.ToString();
                    }

                    deptPath = PublicAssistant.GetDeptPathByPostOID(command, pf.PostOID, false);

                    li = new ListItem();
                    li.Text = string.Format("{0}\\{1}({2})", deptPath, userName, postName);
                    li.Value = pf.AssignOID.ToString();
                    rdlistUsers.Items.Add(li);
                }

                // With only the main performer there is nothing to withdraw individually, so the
                // list is disabled and only whole-activity cancellation remains.
                if (rdlistUsers.Items.Count < 2)
                {
                    rdlistUsers.Enabled = false;
                    lbOR.Visible = false;
                    btnCancelAssign.Visible = false;
                }
                else
                {
                    foreach (ListItem item in rdlistUsers.Items)
                    {
                        item.Attributes["class"] = "chkorrdbox";
                    }
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
            }
            catch (Exception ex)
            {
                NewAssistant.ClearResponseAndShowError(Response, ex.Message);
            }
            finally
            {
                // Closed whether the lookups succeed or throw; on the early return for a null work
                // item no connection was opened yet.
                if (connection != null && connection.State == ConnectionState.Open)
                {
                    connection.Close();
                }
            }
        }
        else
        {
            // Page_Load runs before the click handlers, so they receive the reason already
            // trimmed.
            txtReason.Text = txtReason.Text.Trim();
        }
    }
    protected void btnCancelAct_Click(object sender, EventArgs e)
    {
        try
        {
            // Removing line breaks before trimming makes a reason that is only spaces and newlines
            // count as empty.
            if (txtReason.Text.Replace("\r", "").Replace("\n", "").Trim() == "")
            {
                this.Alert("请输入取消原因。");
                return;
            }

            bool ret = false;
            // A positive business OID selects the business-flow cancellation; zero or below is
            // treated as a free flow.
            if (bizOID > 0)
            {
                ret = hdbll.CancelBizActivity(assignOID, NewAssistant.CurrentUserOID, txtReason.Text, chkSendSMS.Checked);
            }
            else
            {
                ret = hdbll.CancelFreeActivity(assignOID, NewAssistant.CurrentUserOID, txtReason.Text, chkSendSMS.Checked);
            }

            if (ret)
            {
                //操作日志 
                PublicAssistant.NewOperationLog(NewAssistant.CurrentUserOID, "办公", "协作门户", BaseHelper.GetClientIPInHttpRequest(Request), "ENG_ACTIVITY", "取消环节"
                  , actOID.ToString(), txtReason.Text, "操作日志");

                // Passing "1" when closing signals success to the opener.
                NewAssistant.CloseWindow(this, null, "1", false);
            }
            else
            {
                this.Alert(hdbll.Error);
            }
        }
        catch (Exception ex)
        {
            this.Alert(ex.Message);
        }
    }
    protected void btnCancelAssign_Click(object sender, EventArgs e)
    {
        try
        {
            // Single-assignment withdrawal only exists for business flows.
            if (bizOID <= 0)
            {
                this.Alert("自由流程不能取消单个处理人的工作。");
                return;
            }

            // Repeated on the server even though the button is hidden at load for fewer than two
            // performers.
            if (rdlistUsers.Items.Count < 2)
            {
                this.Alert("处理人有两个以上时才能去取消某一个处理人的工作。");
                return;
            }

            if (rdlistUsers.SelectedItem == null)
            {
                this.Alert("请选择处理人。");
                return;
            }

            if (txtReason.Text.Replace("\r", "").Replace("\n", "").Trim() == "")
            {
                this.Alert("请输入取消原因。");
                return;
            }

            // SelectedValue is the assignment OID written into the list on first load.
            bool ret = hdbll.AbandonBizAssignment(long.Parse(rdlistUsers.SelectedValue), NewAssistant.CurrentUserOID, txtReason.Text, chkSendSMS.Checked);
            if (ret)
            {
                //操作日志 
                PublicAssistant.NewOperationLog(NewAssistant.CurrentUserOID, "办公", "协作门户", BaseHelper.GetClientIPInHttpRequest(Request), "ENG_ASSIGNMENT", "取消工作项"
                  , rdlistUsers.SelectedValue, txtReason.Text, "操作日志");

                NewAssistant.CloseWindow(this, null, "1", false);
            }
            else
            {
                this.Alert(hdbll.Error);
            }
        }
        catch (Exception ex)
        {
            this.Alert(ex.Message);
        }
    }
}
