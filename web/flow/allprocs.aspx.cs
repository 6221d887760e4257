/*
 * Lets a logged-in user with a management right over a department search, page through and export
 * business processes within that department's scope. Page_Load checks the login and right on the
 * first request, stores the root department in ViewState, sizes the list from the "ph" query value
 * and binds page 1. Search, pager, change and export events each run checkArgs, which turns the
 * filter controls into fields, then call getProcListByBiz with the same argument list. Those
 * fields last only for one request; the department and the free-process flag persist in ViewState.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Text;
using norviNia.Core.Utility;
using norviNia.Core;
using norviNia.Core.Meta;

using norviNia.Web.Business.CurWork;
using norviNia.Web.Common.SysBizInfo;
using norviNia.Core.Database;
using norviNia.Core.Meta.Objects;
using norviNia.Web.DataEntity;
using Controls;

public class flow_allprocs: BasePageV3
{
	private DatabaseHelper _dbHelper = new DatabaseHelper();
	private AsstBll asbll = new AsstBll();

	private SysBizString cfg = SysBizString.Instance;
	protected string contentDesc = "业务快速检索";

	#region browser action (page_load)

	protected void Page_Load(object sender, EventArgs e)
	{
		Response.Cache.SetExpires(DateTime.Now);
		Response.Cache.SetCacheability(HttpCacheability.NoCache);
		// A non-positive user OID counts as not logged in, so the page stops before any control is
		// set up.
		if (NewAssistant.CurrentUserOID <= 0)
		{
			NewAssistant.ClearResponseAndShowError(Response, "请登录。");
			return;
		}

		if (!IsPostBack)
		{
			// The session flag is read once and removed; ViewState through justFreeBiz keeps it
			// across postbacks.
			if (Session["regRequest_fbiz"] != null)
			{
				this.justFreeBiz = true;
				Session.Remove("regRequest_fbiz");
			}

			// The date boxes block typing, so a value comes only from the picker opened by
			// double-click.
			txtStartDate.Attributes["onkeydown"] = "return false;";
			txtStartDate.Attributes["onblur"] = "dtjs_CheckDate()";
			txtStartDate.Attributes["ondblclick"] = "ShowDateControl(this);";
			
			txtEndDate.Attributes["onkeydown"] = "return false;";
			txtEndDate.Attributes["onblur"] = "dtjs_CheckDate()";
			txtEndDate.Attributes["ondblclick"] = "ShowDateControl(this);";

			txtSubject.Attributes["onblur"] = "RemoveInvalidCharsInTextBox(this, ' ~@#$%&()-_+=[]{}|\\:;,./')";

			DeptData deptData = null;
			try
			{
				deptData = NewAssistant.GetFirstDeptThatCurrentUserCanManage(null, "根机构业务检索权");

			}
			catch (Exception ex)
			{
				// Any failure in the rights lookup shows its message and stops the page.
				NewAssistant.ClearResponseAndShowError(Response, ex.Message);
				return;
			}
			if (deptData == null)
			{
				NewAssistant.ClearResponseAndShowError(Response, "未授权访问。");
				Response.End();
				return;
			}

			this.procListCtrl.ShowOPDLTrace = NewAssistant.ParseConfigBoolean("showopdltraceinproclistctrl", false);
			this.MngRootDeptOID = deptData.OID;
			this.MngRootDeptName = deptData.pathName;

			// Department 5000 hides and clears the waiting/accepted checkbox and shows no
			// department label; the export title also leaves out its name.
			if (deptData.OID == 5000)
			{
				chkWaitOrAcceptedOnly.Checked = false;
				chkWaitOrAcceptedOnly.Visible = false;
			}
			else
			{
				lbMngRootDeptName.Text = "【" + deptData.pathName + "】";
				procListCtrl.RootDeptNameToTrim = deptData.pathName;
			}

			//判断页面高度自动选择合适的
			int pageHeight = 20;

			// Invalid or missing ph parses to 0, which gives -120 and keeps 20 rows; ph=640 gives
			// 520/26 = 20 rows; ph=200 gives 80/26 = 3, raised to the minimum of 5.
			int ph;
			int.TryParse(Request.QueryString["ph"], out ph);
			ph = ph - 120;
			if (ph > 0)
			{
				pageHeight = ph / 26;
			}
			if (pageHeight < 5) pageHeight = 5;

			//初始化页面内容
			this.procListCtrl.PageSize = pageHeight;
			this.procListCtrl.ShowOPCancel = cfg.AllowMonitorCancelProcess;
			this.procListCtrl.ShowOPSuspend = cfg.AllowMonitorSuspendProcess;
			// Delete is offered only when the config switch is on and the user may delete
			// processes.
			this.procListCtrl.ShowOPDelete = NewAssistant.ParseConfigBoolean("EnableProcDelete",false)
				&& NewAssistant.IsCurrentUserCanDeleteProcess;
			this.procListCtrl.ShowDeptNameInUserCol = true;

			this.BindProcesses(1);
		}
		

		

		// This runs on postbacks too, because contentDesc is a field reset on every request.
		if (justFreeBiz)
			contentDesc = "自由流程检索";
	}
	#endregion

	#region procCtrl

	protected void procListCtrl_Export(object sender, EventArgs e)
	{
		try
		{
			this.checkArgs();
			HandlerBll hbll = new HandlerBll();
			// The argument list matches BindProcesses, so a filter change must be made in both
			// places; nocustbz=1 adds an extra SQL condition.
			ProcessList list = hbll.getProcListByBiz(
			justFreeBiz ? 0 : -1,
			0,
			txtSubject.Text.Trim(),
			this.procStates,
			this.leftTime, this.rightTime,
			0,
			MngRootDeptOID, NewAssistant.GetWorkImportanceInDDL(ddlWorkImportance),
			null,
			assignStates,
			default(DateTime), default(DateTime), default(DateTime), default(DateTime),
			false, null,
			false,
			(Request.QueryString["nocustbz"] == "1" ? "(bs.ISCUSTBIZ is null or bs.ISCUSTBIZ=0)" : null),
			null, true, true);

			// A null list means the query failed; throwing sends hbll.Error to the alert below.
			if (list == null)
				throw new Exception(hbll.Error);
			this.procListCtrl.setProcesses(list);

			// For radio indexes 2 and 4 the control is told the one state shared by every row,
			// parsed from the selected value.
			if (rdlistStates.SelectedIndex == 2 || rdlistStates.SelectedIndex == 4)
			{
				this.procListCtrl.SingleProcState = int.Parse( rdlistStates.SelectedValue);
			}
			// For example, department "A\B" and state text "S" give the title "A\B-S业务列表" and the
			// file name "A-B-S业务列表.xls".
			string title = "";
			if (MngRootDeptOID != 5000)
				title += MngRootDeptName + "-";
			if (rdlistStates.SelectedIndex > 0)
				title += rdlistStates.SelectedItem.Text;
			title += "业务列表";

			string html = this.procListCtrl.GetRenderHtml(true, title);

			// Form field hdUTF8=1 selects UTF-8; otherwise the system default encoding is used.
			NewAssistant.DownloadBuffer(
				Response,
				(Request.Form["hdUTF8"] == "1" ? Encoding.UTF8.GetBytes(html) : Encoding.Default.GetBytes(html)),
				title.Replace("\\", "-") + ".xls");
		}
		catch (Exception ex)
		{
			NewAssistant.Alert(this.Page, ex.Message);
		}
		// Runs whether or not the export succeeded, so the list set for export is replaced by the
		// current page again.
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

	#endregion

	#region protected field & property

	protected Label lbMngRootDeptName;
	protected TextBox txtSubject;
	protected RadioButtonList rdlistStates;
	protected TextBox txtStartDate;
	protected TextBox txtEndDate;
	protected DropDownList ddlWorkImportance;
	protected CheckBox chkWaitOrAcceptedOnly;
	protected Button btnSearch;
	protected ProcessListControl procListCtrl;
	protected HtmlForm form1;

	/// <summary>
	/// MinValue stands for no bound; checkArgs overwrites a value only when its text box is not
	/// empty.
	/// </summary>
	private DateTime leftTime = DateTime.MinValue, rightTime = DateTime.MinValue;

	protected long procCount;

	/// <summary>
	/// Both arrays stay null unless checkArgs sets them on this request.
	/// </summary>
	private ProcessState[] procStates;
	private AssignmentState[] assignStates;

	/// <summary>
	/// Returns 0 when ViewState holds nothing, for example when the first load stopped before
	/// storing the department.
	/// </summary>
	private long MngRootDeptOID
	{
		get
		{
			if (this.ViewState["MngRootDeptOID"] == null)
				return 0;
			else
				return (long)this.ViewState["MngRootDeptOID"];
		}
		set { this.ViewState["MngRootDeptOID"] = value; }
	}

	private string MngRootDeptName
	{
		get
		{
			if (this.ViewState["MngRootDeptName"] == null)
				return "";
			else
				return (string)this.ViewState["MngRootDeptName"];
		}
		set { this.ViewState["MngRootDeptName"] = value ?? ""; }
	}
    #endregion

	/// <summary>
	/// Errors from checkArgs or from the query go to the control's ErrorString instead of being
	/// thrown, so the page still renders.
	/// </summary>
	private void BindProcesses(long pageNumber)
	{
		HandlerBll hbll = null;
		try
		{
			this.checkArgs();
			hbll = new HandlerBll(pageNumber, this.procListCtrl.PageSize);

			ProcessList list = hbll.getProcListByBiz(
			justFreeBiz ? 0 : -1,
			0,
			txtSubject.Text.Trim(),
			procStates,
			leftTime, rightTime,
			0,
			MngRootDeptOID, NewAssistant.GetWorkImportanceInDDL(ddlWorkImportance),
			null,
			assignStates,
			default(DateTime), default(DateTime), default(DateTime), default(DateTime),
			false, null,
			false,
			(Request.QueryString["nocustbz"] == "1" ? "(bs.ISCUSTBIZ is null or bs.ISCUSTBIZ=0)" : null),
			null, true, true);

			if (list == null)
			{
				this.procListCtrl.ErrorString = hbll.Error;
				return;
			}
			// The page number comes back from the handler's page set, so the control shows the
			// page the handler reports.
			this.procListCtrl.CurrentPageNumber = hbll.ProcessControllerPageSet.PageNumber;
			this.procListCtrl.TotalRecordCount = hbll.ProcessControllerPageSet.TotalRecordCount;

			this.procCount = hbll.ProcessControllerPageSet.TotalRecordCount;
			this.procListCtrl.setProcesses(list);
		}
		catch (Exception ex)
		{
			this.procListCtrl.ErrorString = ex.Message;
		}
	}


	#region search
	protected void btnSearch_Click(object sender, EventArgs e)
	{
		BindProcesses(1);

	}

	protected bool justFreeBiz
	{
		get
		{
			if (this.ViewState["justFreeBiz"] == null)
				return false;
			else
				return (bool)this.ViewState["justFreeBiz"];
		}
		set { this.ViewState["justFreeBiz"] = value; }
	}
	#endregion
	/// <summary>
	/// Parse failures are replaced with fixed messages. Both dates are compared before the times
	/// are set, so equal dates pass. The start then moves to 00:00:00 and the end to 23:59:59 of
	/// its day, so the end date's whole day is included.
	/// </summary>
	private void checkArgs()
	{
		try
		{
			if (txtStartDate.Text.Length > 0)
				leftTime = DateTime.Parse(txtStartDate.Text);
		}
		catch
		{
			throw new Exception("起始日期错误。");
		}

		try
		{
			if (txtEndDate.Text.Length > 0)
				rightTime = DateTime.Parse(txtEndDate.Text);

		}
		catch
		{
			throw new Exception("截止日期错误。");
		}
		if (leftTime != DateTime.MinValue && rightTime != DateTime.MinValue)
			if (leftTime > rightTime)
			{
				throw new Exception("起始日期不能大于截止日期。");
			}
		if (leftTime != DateTime.MinValue)//add hours
			leftTime = DateTime.Parse(leftTime.ToString("yyyy-MM-dd")+" 00:00:00");
		if (rightTime != DateTime.MinValue)//add hours
			rightTime = DateTime.Parse(rightTime.ToString("yyyy-MM-dd") + " 23:59:59");
		if (this.rdlistStates.SelectedIndex > 0)
			procStates = new ProcessState[1] { (ProcessState)int.Parse(this.rdlistStates.SelectedValue) };

		// Radio indexes above 2 clear the checkbox, so no assignment filter is built for those
		// states.
		if (this.rdlistStates.SelectedIndex > 2)
		{
			this.chkWaitOrAcceptedOnly.Checked = false;
		}


		if (chkWaitOrAcceptedOnly.Checked)
		{
			assignStates = new AssignmentState[3] { AssignmentState.Waiting, AssignmentState.Suspended2, AssignmentState.Running1 };
		}
		// Column visibility follows the radio index: current activity and user only for indexes 0
		// to 2, with current activity also hidden for free processes; the ender column only for
		// indexes 0 and 3.
		procListCtrl.ShowColCurrentAct = (rdlistStates.SelectedIndex <= 2 && !justFreeBiz);
		procListCtrl.ShowColCurrentUser = rdlistStates.SelectedIndex <= 2;
		procListCtrl.ShowColEnder = (rdlistStates.SelectedIndex == 0 || rdlistStates.SelectedIndex == 3);
	} 
}
