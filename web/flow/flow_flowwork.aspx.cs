/*
 * Lists the processes of one business, taken from the biz query value, for a search page with
 * date, subject, version, state and importance filters. Page_Load checks the id and the user's
 * rights on every request. On the first load it also fills the version list, picks department-wide
 * or user-only search, sizes the pager and binds page 1. The view-state properties carry the
 * business name and managed department across postbacks. Every search, page change and export
 * first runs checkArgs, which fills the per-request filter fields that the HandlerBll queries then
 * read.
 */
using System;
using System.Data;
using norviNia.Core.Database;
using norviNia.Web.Business.CurWork;
using norviNia.Web.Common.SysBizInfo;
using norviNia.Web.DataEntity;
using System.Text;
using norviNia.Core.Meta;
using norviNia.Core.Meta.Objects;

public partial class flow_flowwork : BasePage
{
    /// <summary>
    /// Instance fields are rebuilt for each request, so the filter fields below start empty and are
    /// set again by checkArgs before each query.
    /// </summary>
    private DatabaseHelper _dbHelper = new DatabaseHelper();
    protected long bizOID;
    protected long procCount;
    /// <summary>
    /// Stays 0, which means no version filter, unless a specific version is chosen in ddlVers.
    /// </summary>
    private long bizDefOID = 0;

    private SysBizString cfg = SysBizString.Instance;
    /// <summary>
    /// DateTime.MinValue in leftTime or rightTime means that bound is open; checkArgs and the
    /// queries treat it as no date limit.
    /// </summary>
    private DateTime leftTime = DateTime.MinValue;
    private DateTime rightTime = DateTime.MinValue;


    /// <summary>
    /// A null array means no filter. checkArgs sets procStates only when a state other than the
    /// first option is chosen, and assignStates only when the accepted-only box is ticked.
    /// </summary>
    private ProcessState[] procStates = null;
    private AssignmentState[] assignStates = null;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Expiring now and disabling caching keeps the browser from showing a stale result list.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);

        // A missing or non-numeric biz value leaves bizOID at 0, so it falls into the error branch
        // below.
        Int64.TryParse(Request.QueryString["biz"], out bizOID);
        if ( bizOID <= 0 )
        {
            NewAssistant.ClearResponseAndShowError(Response, "...");
            return;
        }

        // Top-most users pass without the named right, and every other user needs it. The check
        // runs on postbacks too, not only on the first load.
        if (!NewAssistant.TopMostUserOIDs.Contains(NewAssistant.CurrentUserOID) && !NewAssistant.IsCurrentUserHasRight("流程检索权"))
        {
            NewAssistant.ClearResponseAndShowError(Response, "未授权访问。");
            Response.End();
            return;
        }

        if (!IsPostBack)
        {
            txtStartDate.Attributes["onkeydown"] = "return false;";
            txtStartDate.Attributes["onblur"] = "dtjs_CheckDate()";
            txtStartDate.Attributes["ondblclick"] = "ShowDateControl(this);";
            txtEndDate.Attributes["onkeydown"] = "return false;";
            txtEndDate.Attributes["onblur"] = "dtjs_CheckDate()";
            txtEndDate.Attributes["ondblclick"] = "ShowDateControl(this);";

            txtSubject.Attributes["onblur"] = "RemoveInvalidCharsInTextBox(this, ' ~@#$%&()-_+=[]{}|\\:;,./')";

            try
            {
                int nIndex;
                if (Request.QueryString["istate"] != null)
                {
                    // A value that fails to parse leaves nIndex at 0, which selects the first
                    // state option.
                    Int32.TryParse(Request.QueryString["istate"], out nIndex);
                    rdlistStates.SelectedIndex = nIndex;
                }
                if (Request.QueryString["chkacc"] != null)
                {
                    chkWaitOrAcceptedOnly.Checked = Request.QueryString["chkacc"] == "1";
                }

                Int64 selDef;
                selDef = 0;
                Int64.TryParse(Request.QueryString["def"], out selDef);

                // Index 0 is the all-versions entry with an empty value. checkArgs reads a version
                // id only when the index is above 0.
                ddlVers.Items.Add(new System.Web.UI.WebControls.ListItem("全部", ""));
                // Finds every definition with state 1 that shares the business's name. bizName is
                // taken from these rows, so it stays null if no row matches.
                DataSet ds = _dbHelper.ExecuteDataSet(string.Format("select b.oid, b.name, b.version from eng_business a, eng_businessdefinition b where a.oid = {0} and a.name = b.name and b.state = 1", bizOID));
                int selIndex = 0;
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    DataRow row = ds.Tables[0].Rows[i];
                    bizName = row["name"].ToString();
                    ddlVers.Items.Add(new System.Web.UI.WebControls.ListItem(row["version"].ToString(), row["oid"].ToString()));
                    if ( selDef > 0 && selDef.ToString() == row["oid"].ToString() )
                    {
                        // The offset of one skips the all-versions entry. For example, if the
                        // requested def matches the third row (i = 2), selIndex becomes 3.
                        selIndex = i + 1;
                    }
                }
                // Only the all-versions entry means no active version exists, so the page shows
                // the error instead of the search.
                if (ddlVers.Items.Count < 2)
                    throw new Exception("找不到有效流程版本。");
                ddlVers.SelectedIndex = selIndex; 
            }
            catch (Exception ex)
            {
                NewAssistant.ClearResponseAndShowError(Response, ex.Message);
                return;
            }

            DeptData dept = null;
            try
            {
                // A null result means the user manages no department under the named right. The
                // page then falls back to the user-only search in the else branch.
                dept = NewAssistant.GetFirstDeptThatCurrentUserCanManage(null, "根机构业务检索权");
            }
            catch (Exception ex)
            {
                NewAssistant.ClearResponseAndShowError(Response, ex.Message);
                return;
            }

            if (dept != null)
            {
                // A stored OID above 0 makes BindProcesses and the export query by department
                // instead of by the current user.
                MngRootDeptOID = dept.OID;
                MngRootDeptName = dept.pathName;

                // For department OID 5000, the tip omits the department name and the accepted-only
                // box is hidden and unchecked.
                if (dept.OID == 5000L)
                {
                    lbTip.Text = string.Format("【{0}】相关业务检索", bizName);
                    chkWaitOrAcceptedOnly.Checked = false;
                    chkWaitOrAcceptedOnly.Visible = false;
                }
                else
                {
                    lbTip.Text = string.Format("【{0}】参与的【{1}】相关业务检索", dept.pathName, bizName);

                    // Passes the manager's department path to the list control under the name
                    // RootDeptNameToTrim.
                    procListCtrl.RootDeptNameToTrim = dept.pathName;
                }
                
                procListCtrl.UISource = "flowwk";

                procListCtrl.ShowOPCancel = cfg.AllowMonitorCancelProcess;
                procListCtrl.ShowOPSuspend = cfg.AllowMonitorSuspendProcess;
                
                // Delete is offered only when the EnableProcDelete config flag is on and the user
                // may delete processes.
                procListCtrl.ShowOPDelete = NewAssistant.ParseConfigBoolean("EnableProcDelete", false)
                    && NewAssistant.IsCurrentUserCanDeleteProcess;
            }
            else
            {
                procListCtrl.UISource = "wksearch";
                lbTip.Text = string.Format("用户【{0}】参与的【{1}】相关业务检索", NewAssistant.CurrentUserCNName, bizName);
                chkWaitOrAcceptedOnly.Text = "仅列出本用户正在办理的";
            }
            procListCtrl.ShowOPDLTrace = NewAssistant.ParseConfigBoolean("showopdltraceinproclistctrl", false);

            procListCtrl.ShowDeptNameInUserCol = true;

            // The page size comes from the panel height in ph: 120 is subtracted, then one row per
            // 26 units. For example, ph = 640 gives 520 / 26 = 20 rows, and ph = 200 gives 3,
            // which is raised to 5. A missing ph keeps the default of 20.
            int iCalcCount = 20;
            int iPanelHeight;
            Int32.TryParse(Request.QueryString["ph"], out iPanelHeight);
            iPanelHeight -= 120;
            if (iPanelHeight > 0)
            {
                iCalcCount = iPanelHeight / 26;
            }
            if (iCalcCount < 5)
            {
                iCalcCount = 5;
            }
            procListCtrl.PageSize = iCalcCount;


            BindProcesses(1);
        }

    }

    /// <summary>
    /// View-state backed, so the name found on the first load is still there when postbacks build
    /// titles.
    /// </summary>
    protected string bizName
    {
        get { return ViewState["bizName"] == null ? null : (string)ViewState["bizName"]; }
        set { ViewState["bizName"] = value; }
    }
    /// <summary>
    /// Stays 0 when no manageable department was found, and that selects the per-user query.
    /// </summary>
    long MngRootDeptOID
    {
        get { return ViewState["MngRootDeptOID"] == null ? 0 : (long)ViewState["MngRootDeptOID"]; }
        set { ViewState["MngRootDeptOID"] = value; }
    }
    string MngRootDeptName
    {
        get { return ViewState["MngRootDeptName"] == null ? "" : (string)ViewState["MngRootDeptName"]; }
        set { ViewState["MngRootDeptName"] = (value == null ? "" : value); }
    }

    /// <summary>
    /// Builds the result list without the page arguments, renders it as HTML and sends it as an
    /// .xls download. Any error is shown as an alert.
    /// </summary>
    protected void procListCtrl_Export(object sender, EventArgs e)
    {
        try
        {
            checkArgs();


            HandlerBll bll = new HandlerBll();
            ProcessList procList;
            if (MngRootDeptOID > 0)
            {
                procList = bll.getProcListByBiz(bizOID, bizDefOID, txtSubject.Text.Trim(), procStates, leftTime, rightTime, 0, MngRootDeptOID, NewAssistant.GetWorkImportanceInDDL(ddlWorkImportance), null, assignStates, DateTime.MinValue, DateTime.MinValue, DateTime.MinValue, DateTime.MinValue, false, null, false, null, null, true, true);
            }
            else
            {
                procList = bll.GetProcessListByUser(new Int64[] { NewAssistant.CurrentUserOID }, 0, txtSubject.Text.Trim(), procStates, leftTime, rightTime, null, 0, bizOID, bizDefOID, NewAssistant.GetWorkImportanceInDDL(ddlWorkImportance), null, assignStates, DateTime.MinValue, DateTime.MinValue, DateTime.MinValue, DateTime.MinValue, false, null, false, null, null, false, false, false, true, true);
            }
            if (procList == null)
            {
                throw new Exception(bll.Error);
            }

            procListCtrl.setProcesses(procList);

            // Passes the selected state value on to the list control as SingleProcState when the
            // third or fifth state option is chosen.
            if (rdlistStates.SelectedIndex == 2 || rdlistStates.SelectedIndex == 4)
                procListCtrl.SingleProcState = int.Parse(rdlistStates.SelectedValue);

            string title = string.Format("【{0}】", bizName);
            if (rdlistStates.SelectedIndex > 0)
                title = title + rdlistStates.SelectedItem.Text;
            title = title + "业务列表";

            string strResult = procListCtrl.GetRenderHtml(true, title);

            // The hdUTF8 form field picks UTF-8, and otherwise the platform default encoding is
            // used. Backslashes in the title become dashes so the file name stays valid.
            NewAssistant.DownloadBuffer(Response, Request.Form["hdUTF8"] == "1" ? Encoding.UTF8.GetBytes(strResult) : Encoding.Default.GetBytes(strResult), title.Replace("\\", "-") + ".xls");
        }
        catch (Exception ex)
        {
            NewAssistant.Alert(this.Page, ex.Message);
        }

        // Runs after the export too, because setProcesses above replaced the control's list with
        // the export result; this restores the paged list for the current page.
        BindProcesses(procListCtrl.CurrentPageNumber);
    }

    protected void procListCtrl_PagerClick(object sender, EventArgs e)
    {
        BindProcesses(procListCtrl.CurrentPageNumber);
    }

    protected void procListCtrl_Changed(object sender, EventArgs e)
    {
        BindProcesses(procListCtrl.CurrentPageNumber);
    }

    protected void btnSearch_Click(object sender, EventArgs e)
    {
        BindProcesses(1);
    }

    /// <summary>
    /// Turns the form inputs into the query fields and column settings. A bad date throws an
    /// exception with a message, which the callers show to the user.
    /// </summary>
    private void checkArgs()
    {
        try
        {
            if (txtStartDate.Text.Length > 0)
            {
                leftTime = DateTime.Parse(txtStartDate.Text);
            }
        }
        catch
        {
            throw new Exception("起始日期错误。");
        }


        try
        {
            if (txtEndDate.Text.Length > 0)
            {
                rightTime = DateTime.Parse(txtEndDate.Text);
            }
        }
        catch
        {
            throw new Exception("截止日期错误。");
        }

        // Checks the order before the times are widened below. If the start is after the end, the
        // search is rejected.
        if (leftTime != DateTime.MinValue && rightTime != DateTime.MinValue)
        {
            if (leftTime > rightTime)
                throw new Exception("起始日期不能大于截止日期。");
        }
        if (leftTime != DateTime.MinValue)
        {
            // Widening to the whole day makes both ends inclusive: the start moves to midnight and
            // the end moves to 23:59:59 of its day.
            leftTime = DateTime.Parse(leftTime.ToString("yyyy-MM-dd") + " 00:00:00");
        }
        if (rightTime != DateTime.MinValue)
        {
            rightTime = DateTime.Parse(rightTime.ToString("yyyy-MM-dd") + " 23:59:59");
        }

        if (ddlVers.SelectedIndex > 0)
        {
            bizDefOID = Int64.Parse(ddlVers.SelectedValue);
        }

        if (rdlistStates.SelectedIndex > 0)
        {
            procStates = new ProcessState[] { (ProcessState)int.Parse(rdlistStates.SelectedValue) };
        }

        // States after the third option cannot use the accepted-only filter, so the box is cleared
        // before it is read below.
        if (rdlistStates.SelectedIndex > 2)
        {
            chkWaitOrAcceptedOnly.Checked = false;
        }

        if (chkWaitOrAcceptedOnly.Checked)
        {
            // Keeps only processes with an assignment that is waiting to be read, already read or
            // accepted.
            assignStates = new AssignmentState[] { AssignmentState.WaitRead, AssignmentState.AlreadyRead, AssignmentState.Accepted };
        }

        procListCtrl.ShowColBizVer = true;

        // The current-activity and current-user columns show for the first three state options.
        // The ender column shows for all states and for the fourth option.
        procListCtrl.ShowColCurrentAct = rdlistStates.SelectedIndex <= 2;
        procListCtrl.ShowColCurrentUser = rdlistStates.SelectedIndex <= 2;
        procListCtrl.ShowColEnder = rdlistStates.SelectedIndex == 0 || rdlistStates.SelectedIndex == 3;
    }

    private void BindProcesses(long pageNumber)
    {
        try
        {
            checkArgs();

            // The handler is paged with the given page number and the control's page size, and its
            // ProcessControllerPageSet reports the page actually returned.
            HandlerBll bll = new HandlerBll(pageNumber, procListCtrl.PageSize);
            ProcessList procList;
            if (MngRootDeptOID > 0)
            {
                procList = bll.getProcListByBiz(bizOID, bizDefOID, txtSubject.Text.Trim(), procStates, leftTime, rightTime, 0, MngRootDeptOID, NewAssistant.GetWorkImportanceInDDL(ddlWorkImportance), null, assignStates, DateTime.MinValue, DateTime.MinValue, DateTime.MinValue, DateTime.MinValue, false, null, false, null, null, true, true);
            }
            else
            {
                procList = bll.GetProcessListByUser(new Int64[] { NewAssistant.CurrentUserOID }, 0, txtSubject.Text.Trim(), procStates, leftTime, rightTime, null, 0, bizOID, bizDefOID, NewAssistant.GetWorkImportanceInDDL(ddlWorkImportance), null, assignStates, DateTime.MinValue, DateTime.MinValue, DateTime.MinValue, DateTime.MinValue, false, null, false, null, null, false, false, false, true, true);
            }
            if (procList == null)
            {
                procListCtrl.ErrorString = bll.Error;
                return;
            }

            // Uses the page number reported by the handler rather than the one requested, so the
            // pager follows whatever page the query returned.
            procListCtrl.CurrentPageNumber = bll.ProcessControllerPageSet.PageNumber;
            procListCtrl.TotalRecordCount = bll.ProcessControllerPageSet.TotalRecordCount;
            procCount = bll.ProcessControllerPageSet.TotalRecordCount;


            procListCtrl.setProcesses(procList);

        }
        catch (Exception ex)
        {
            // Errors from checkArgs or the query appear in the list control rather than ending the
            // request.
            procListCtrl.ErrorString = ex.Message;
            return;
        }
    }
}
