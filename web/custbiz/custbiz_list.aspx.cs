using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using norviNia.Core.Database;
using norviNia.Core.Meta;
using norviNia.Utility;
using norviNia.Web.DataEntity;

/// <summary>
/// custbiz/list.aspx (the page the business-state tree of custbiz/frm.aspx opens): the processes of a customised
/// business o, the running ones (r=1, those in the running state f when given) or the finished ones (r=0), filtered by
/// state, start date, importance and a column of the business's data table; only the user's pending ones with chkMine.
/// The page's view is its compiled class (web/ASP/custbiz_list_aspx.cs); its code-behind was not in the code and is
/// written here from that view.
/// </summary>
public partial class custbiz_list : BasePageV3
{
    private DatabaseHelper _dbHelper = new DatabaseHelper();

    /// <summary>the department under which the list's reassign dialog picks (0 when the user may not reassign)</summary>
    protected long reassignRootDeptOID;

    private long bizOID
    {
        get { long o; long.TryParse(Request.QueryString["o"], out o); return o; }
    }

    private bool areRunnings
    {
        get { return Request.QueryString["r"] != "0"; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        if (NewAssistant.CurrentUserOID <= 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, "请登录。");
            return;
        }
        if (bizOID <= 0)
        {
            BaseHelper.WebClearResponseAndShowError("");
            return;
        }
        DeptData reassignDept = NewAssistant.GetFirstDeptThatCurrentUserCanManage(null, "根机构工作改派权");
        reassignRootDeptOID = reassignDept == null ? 0 : reassignDept.OID;
        if (!IsPostBack)
        {
            try
            {
                DataTable biz = _dbHelper.ExecuteDataTable("select biztbname from eng_business where oid = @p0", bizOID);
                string table = biz.Rows.Count > 0 ? biz.Rows[0][0] + "" : "";
                ddlBizCols.Items.Add(new ListItem("工作主题", ""));
                if (table.Trim() != "")
                {
                    DataTable cols = _dbHelper.ExecuteDataTable("select columnname, cnname from " + (table.Trim().ToUpper().StartsWith("XBIZ_") ? "eng_xbiztablecolumn" : "eng_bizcolumn") + " where lower(tablename) = @p0 order by orderid, columnname",
                        table.Trim().ToLower());
                    foreach (DataRow c in cols.Rows)
                    {
                        ddlBizCols.Items.Add(new ListItem(c["cnname"].ToString() == "" ? c["columnname"].ToString() : c["cnname"].ToString(), c["columnname"].ToString()));
                    }
                }
                rdStates.Visible = areRunnings;
                DeptData dept = NewAssistant.GetFirstDeptThatCurrentUserCanManage(null, "根机构业务检索权");
                bzProcListCtrl.bizOID = bizOID;
                bzProcListCtrl.areRunnings = areRunnings;
                bzProcListCtrl.searchRootDeptOID = dept == null ? 0 : dept.OID;
                bzProcListCtrl.userOIDs = new long[] { NewAssistant.CurrentUserOID };
                bzProcListCtrl.ShowOPCancel = SysBizInfo.AllowMonitorCancelProcess;
                bzProcListCtrl.ShowOPSuspend = SysBizInfo.AllowMonitorSuspendProcess;
                bzProcListCtrl.ShowOPDelete = true;
                bzProcListCtrl.PageSize = 15;
            }
            catch (Exception ex)
            {
                BaseHelper.WebClearResponseAndShowError(ex);
                return;
            }
            bindList(1);
        }
    }

    private static norviNia.Web.Common.SysBizInfo.SysBizString SysBizInfo
    {
        get { return norviNia.Web.Common.SysBizInfo.SysBizString.Instance; }
    }

    protected void btnSearch_Click(object sender, EventArgs e)
    {
        bindList(1);
    }

    /// <summary>starts a new process (the new-work page)</summary>
    protected void btnNew_Click(object sender, EventArgs e)
    {
        Response.Redirect("../CurWork/NewBizWork.aspx");
    }

    protected void bzProcListCtrl_PagerClick(object sender, EventArgs e)
    {
        bindList(bzProcListCtrl.CurrentPageNumber);
    }

    protected void bzProcListCtrl_Export(object sender, EventArgs e)
    {
        bindList(bzProcListCtrl.CurrentPageNumber);
    }

    protected void bzProcListCtrl_Changed(object sender, EventArgs e)
    {
        bindList(bzProcListCtrl.CurrentPageNumber);
    }

    private void bindList(long pageNumber)
    {
        try
        {
            if (areRunnings)
            {
                bzProcListCtrl.procStates = rdStates.SelectedValue == "1" ? new ProcessState[] { ProcessState.运行中 }
                    : rdStates.SelectedValue == "2" ? new ProcessState[] { ProcessState.Suspended } : new ProcessState[] { ProcessState.运行中, ProcessState.Suspended };
                string flag = Request.QueryString["f"] + "";
                bzProcListCtrl.actRunningStateFlags = flag.Trim() == "" ? null : new string[] { flag.Trim() };
            }
            else
            {
                bzProcListCtrl.procStates = new ProcessState[] { ProcessState.正常结束 };
            }
            bzProcListCtrl.startTimeLeft = calStart.HasDateValue ? calStart.SelectedDate.Date : DateTime.MinValue;
            bzProcListCtrl.startTimeRight = calEnd.HasDateValue ? calEnd.SelectedDate.Date.AddDays(1).AddSeconds(-1) : DateTime.MinValue;
            bzProcListCtrl.importance = NewAssistant.GetWorkImportanceInDDL(ddlWorkImportance);
            bzProcListCtrl.forceListByUser = chkMine.Checked;
            bzProcListCtrl.assignStates = chkMine.Checked ? new AssignmentState[] { AssignmentState.未签收, AssignmentState.签收未办 } : null;
            string searchText = txtSearchText.Text.Trim().Replace("'", "''");
            string table = bzProcListCtrl.bizTableName.Trim();
            if (searchText == "")
                bzProcListCtrl.bizColFilter = null;
            else if (ddlBizCols.SelectedValue == "" || table == "")
                bzProcListCtrl.bizColFilter = string.Format("p.subject like '%{0}%'", searchText);
            else
                bzProcListCtrl.bizColFilter = string.Format("p.oid in (select procoid from {0} where cast({1} as varchar) like '%{2}%')", table, ddlBizCols.SelectedValue, searchText);
            bzProcListCtrl.bindList(pageNumber);
        }
        catch (Exception ex)
        {
            bzProcListCtrl.ErrorString = ex.Message;
        }
    }
}
