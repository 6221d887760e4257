/*
 * Lists one department's work items of a given state in a paged grid, filtered by title and
 * importance, with per-row links to cancel, suspend, resume or delete a process. Page_Load reads
 * the department, state and return parameters from the query string on every request. On first
 * load it binds page 1 through btnQuery_Click, btnPageButton_Click, PageGridBind and
 * GetPageGridDataSetInfo, then ShowPageStatus. The paging state lives in the ViewState keys
 * nCurPage, nPageCount and totalCount, shared by all of these methods. Row commands change a
 * process and then rebind, and the return button picks its target page by whether the return
 * department has child departments.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using norviNia.Web.Business.Console;
using norviNia.Web.Business.WorkWatch;
using norviNia.Web.DataEntity.WorkWatch;
using norviNia.Web.Common.SysBizInfo;
using norviNia.Core.Database;
using norviNia.Web.Business.CurWork;

public partial class WorkMonitoring_DepWorkDetail : BasePage
{
    /// <summary>
    /// Numeric work state from the query string, used as the WorkKind filter and turned into header
    /// text by GetWorkState.
    /// </summary>
    protected int workState;
    protected long depOid;
    protected string DepName;
    protected long userOid;
    /// <summary>
    /// Department to go back to; btnReturn_Click uses it both to pick the target page and as that
    /// page's id.
    /// </summary>
    protected long retrunDepOid;
    /// <summary>
    /// DepOrder and orderdire are not used here except to be passed unchanged into the return URL.
    /// </summary>
    protected string DepOrder;
    protected string orderdire;
    AsstBll asbll = new AsstBll();
    /// <summary>
    /// Used only by JudgeSub for its child-department count.
    /// </summary>
    DatabaseHelper _dbHelper = new DatabaseHelper();

    /// <summary>
    /// These fields are not persisted, so they are re-read on postbacks too; long.Parse and
    /// int.Parse throw if a parameter is missing or not numeric.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        this.userOid = long.Parse(GetParaValueAndJudge("userOid"));
        this.retrunDepOid = long.Parse(GetParaValue("retrunDepOid"));
        this.depOid = long.Parse(GetParaValue("Oid"));
        this.DepName = GetParaValue("ShortName");
        this.workState = int.Parse(GetParaValue("workState"));
        this.DepOrder = GetParaValue("DepOrder");
        this.orderdire = GetParaValue("orderdire");

        lblDepName.Text = DepBll.GetFullDepName(depOid);

        if (IsPostBack)
        {
            // Trimming here means GetPageGridDataSetInfo filters on the trimmed title for every
            // postback.
            txtName.Text = txtName.Text.Trim();
        }

        if (!IsPostBack)
        {
            // First request: start at page 1 and bind through the normal paging path.
            ViewState["nCurPage"] = 1;
            btnQuery_Click(null, null);
        }
        else if (Request.Form["lmtmaychanged"] == "1")
        {
            // A postback with the form field lmtmaychanged set to "1" rebinds the current page
            // without moving; other postbacks leave binding to the button and row-command
            // handlers.
            PageGridBind();
            ShowPageStatus();
        }

        // The department name is HTML-encoded before it goes into the label, which replaces the
        // full name set above.
        lblDepName.Text = "【" + HttpUtility.HtmlEncode(DepName) + "】" + GetWorkState(workState) + "工作项";
    }

    protected void btnQuery_Click(object sender, EventArgs e)
    {
        // The handler below picks its action from the sender's ID, so passing btnFirstPage makes
        // it a first-page request; the null event args are never read.
        ViewState["nCurPage"] = 1;
        btnPageButton_Click(btnFirstPage, null);
    }

    /// <summary>
    /// Shared by the four navigation buttons and the go-to button. Current page and page count come
    /// from ViewState and default to 1 when absent, and sender must be an ImageButton.
    /// </summary>
    protected void btnPageButton_Click(object sender, System.Web.UI.ImageClickEventArgs e)
    {
        int nCurPage = 1;
        int nPageCount = 1;

        if (ViewState["nCurPage"] != null) nCurPage = System.Convert.ToInt32(ViewState["nCurPage"].ToString());
        if (ViewState["nPageCount"] != null) nPageCount = System.Convert.ToInt32(ViewState["nPageCount"].ToString());

        HtmlInputText txtGoToPage = (HtmlInputText)(this.FindControl("txtGoToPage"));
        string strCmdName = ((ImageButton)sender).ID;

        switch (strCmdName)
        {
            case "btnFirstPage":
                nCurPage = 1;
                break;
            case "btnNextPage":
                // Next stops at the last page: on page 5 of 5 it stays at 5.
                nCurPage = nCurPage + 1;
                if (nCurPage > nPageCount)
                {
                    nCurPage = nPageCount;
                }
                break;
            case "btnPriorPage":
                // Prior never goes below page 1.
                if (nCurPage > 1)
                {
                    nCurPage = nCurPage - 1;
                }
                break;
            case "btnLastPage":
                nCurPage = nPageCount;
                break;
            // Any other ID is the go-to button. With 5 pages, "7" or "abc" clears the box and
            // returns without rebinding, "0" or "-2" is cleared by the check below, and "3" moves
            // to page 3.
            default:
                {
                    int goPage;
                    try
                    {
                        goPage = System.Convert.ToInt32(txtGoToPage.Value);
                        if (goPage > nPageCount)
                        {
                            txtGoToPage.Value = "";
                            return;
                        }
                    }
                    catch
                    {
                        txtGoToPage.Value = "";
                        return;
                    }

                    if (System.Convert.ToInt32(txtGoToPage.Value) < 1)
                    {
                        txtGoToPage.Value = "";
                        return;
                    }
                    else if ((System.Convert.ToInt32(txtGoToPage.Value) > 0)
                        && (System.Convert.ToInt32(txtGoToPage.Value) <= nPageCount))
                    {
                        nCurPage = System.Convert.ToInt32(txtGoToPage.Value);
                    }
                    else
                    {
                        return;
                    }
                    break;
                }
        }

        // Must be stored before binding, because PageGridBind reads the page number back from
        // ViewState.
        ViewState["nCurPage"] = nCurPage;
        this.PageGridBind();
        this.ShowPageStatus();
    }

    /// <summary>
    /// Fetches one page and records the page count and total in ViewState for ShowPageStatus and
    /// the next navigation; it returns silently when CtrlGrid is not found.
    /// </summary>
    protected void PageGridBind()
    {
        DataTable aDataTable = new DataTable();
        int nPageCount = 0;
        int totalCount = 0;

        GridView aDataGrid = (GridView)(this.FindControl("CtrlGrid"));

        if (null == aDataGrid)
        {
            return;
        }

        // Relies on nCurPage having been set in ViewState by an earlier call or request.
        int nCurPage = System.Convert.ToInt32(ViewState["nCurPage"].ToString());
        GetPageGridDataSetInfo(ref aDataTable, ref nPageCount, nCurPage, ref totalCount);
        ViewState["nPageCount"] = nPageCount;
        ViewState["totalCount"] = totalCount;
        aDataGrid.DataSource = aDataTable;
        aDataGrid.DataBind();
    }

    /// <summary>
    /// Must run after PageGridBind, since it reads nPageCount and totalCount, which PageGridBind
    /// writes. For page 2 of 4 with 35 rows the label shows the page 2, page count 4 and 35
    /// records.
    /// </summary>
    protected void ShowPageStatus()
    {
        Label lbl = (Label)(this.FindControl("lblPageNavigate"));
        int nCurPage = 1;
        int nPageCount = 1;
        int totalCount = 0;

        nCurPage = System.Convert.ToInt32(ViewState["nCurPage"].ToString());
        nPageCount = System.Convert.ToInt32(ViewState["nPageCount"].ToString());
        totalCount = System.Convert.ToInt32(ViewState["totalCount"].ToString());
        string strPageStatus = "第" + nCurPage.ToString() + "页 / 共" + nPageCount + "页 " + totalCount + "条记录";

        this.SetPageBtn(nCurPage.ToString(), nPageCount.ToString(), this.btnFirstPage, this.btnPriorPage, this.btnNextPage, this.btnLastPage, this.btnGotoPage);

        lbl.Text = strPageStatus;
    }


    /// <summary>
    /// The business call fills TotalPageNum and TotalRecordNum on paraInfo as a side effect, so
    /// they are read back only after GetWorkDetialByDepOid returns.
    /// </summary>
    protected void GetPageGridDataSetInfo(ref DataTable aDataTable, ref int aPageCount, int aPageIndex, ref int totalCount)
    {
        GridView aDataGrid = (GridView)(this.FindControl("CtrlGrid"));

        NewBizWatchBll bll = new NewBizWatchBll();
        ParameterInfo paraInfo = new ParameterInfo();
        paraInfo.CurPageIndex = aPageIndex;
        paraInfo.PageSize = CtrlGrid.PageSize;
        paraInfo.Title = txtName.Text;
        paraInfo.WorkKind = workState;
        // The operating user comes from NewAssistant.RefUserOIDForMonitor, not from the userOid
        // query field.
        paraInfo.OperationUserOid = NewAssistant.RefUserOIDForMonitor;
        paraInfo.DepOid = depOid;
        // Preset values; both are overwritten from paraInfo once the query returns.
        aPageCount = -1;
        totalCount = 0;
        paraInfo.Importance = NewAssistant.GetWorkImportanceIntInDDL(ddlWorkImportance);
        aDataTable = bll.GetWorkDetialByDepOid(paraInfo);
        aPageCount = paraInfo.TotalPageNum;
        totalCount = paraInfo.TotalRecordNum;
    }

    /// <summary>
    /// True when at least one non-deleted department has oid as its parent; any exception,
    /// including a failed query, gives false. oid is a long, so it is formatted into the SQL as a
    /// plain number.
    /// </summary>
    protected bool JudgeSub(long oid)
    {
        try
        {
            int count = Convert.ToInt32(_dbHelper.ExecuteScalar(string.Format("select count(*) from eng_department where parentoid = {0} and isdeleted = 0", oid)));
            if (count > 0)
            {
                return true;
            }
        }
        catch { }
        return false;
    }

    protected void btnReturn_Click(object sender, EventArgs e)
    {
        // A department with children returns to MonitorMain with Oid; a department without
        // children returns to MonitorMainForBasicLeader with depId.
        if (JudgeSub(retrunDepOid))
        {
            Response.Redirect(string.Format("MonitorMain.aspx?Oid={0}&DepOrder={1}&orderdire={2}", retrunDepOid, DepOrder, orderdire));
        }
        else
        {
            Response.Redirect(string.Format("MonitorMainForBasicLeader.aspx?depId={0}&DepOrder={1}&orderdire={2}", retrunDepOid, DepOrder,orderdire));
        }
    }

    protected void CtrlGrid_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // Header, footer and pager rows are skipped; only data rows carry a DataRowView.
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            norviNia.Web.Common.SysBizInfo.SysBizString sbiz = norviNia.Web.Common.SysBizInfo.SysBizString.Instance;
            HyperLink hySubject = (HyperLink)e.Row.FindControl("hySubject");

            DataRowView dv = (DataRowView)e.Row.DataItem;

            if (hySubject != null)
            {
                // The flag passed here is true only for rows with SECRECYLEVEL "0" or "-1" whose
                // IsProcessDelayed is "1".
                NewAssistant.setClassNameByImportance(hySubject, int.Parse(dv["Importance"].ToString()), true, (dv["SECRECYLEVEL"].ToString() == "0" || dv["SECRECYLEVEL"].ToString() == "-1") 
                                        && dv["IsProcessDelayed"].ToString() == "1", null);
                // The subject is cut by client screen width: 1400 or wider keeps 94 characters,
                // 1280 to 1399 keeps 76, narrower keeps 46.
                int cutStringNum = 0;
                if (NewAssistant.ClientScreenWidth >= 1400)
                {
                    cutStringNum = 94;
                }
                else if (NewAssistant.ClientScreenWidth >= 1280)
                {
                    cutStringNum = 76;
                }
                else
                {
                    cutStringNum = 46;
                }
                // SECRECYLEVEL "0" shows the plain subject and "-1" adds a red star in front. Any
                // other level hides the subject and sets no tooltip or link. The subject is
                // HTML-encoded, but the star markup is not.
                if (dv["SECRECYLEVEL"].ToString() == "0")
                {
                    hySubject.ToolTip = dv["Subject"].ToString();
                    hySubject.Text = HttpUtility.HtmlEncode(base.CutString(dv["Subject"].ToString(), cutStringNum));
                    hySubject.NavigateUrl = "javascript:OpenWorkFlowDetialInfo(" + dv["PROCESSOID"].ToString() + ")";
                }
                else if (dv["SECRECYLEVEL"].ToString() == "-1")
                {
                    hySubject.Text = "<font color=red>★</font>" + HttpUtility.HtmlEncode(base.CutString(dv["Subject"].ToString(), cutStringNum));
                    hySubject.ToolTip = dv["Subject"].ToString();
                    hySubject.NavigateUrl = "javascript:OpenWorkFlowDetialInfo(" + dv["PROCESSOID"].ToString() + ")";
                }
                else
                {
                    hySubject.Text = "<font color=red>★</font>保密业务";
                }

                if ((dv["SECRECYLEVEL"].ToString() == "0" || dv["SECRECYLEVEL"].ToString() == "-1")
                    && dv["IsProcessDelayed"].ToString() == "1")
                {
                    // Shown instead of the limit date when ProcessLimitDate cannot be parsed;
                    // either way the delay tip is added on a new tooltip line.
                    string timeLimitUiFormatted = "[格式异常]";
                    try
                    {
                        timeLimitUiFormatted = DateTime.Parse(dv["ProcessLimitDate"].ToString()).ToString(SysBizString.Instance.TimeLimitUIFormat);
                    }
                    catch { }
                    hySubject.ToolTip = hySubject.ToolTip + "\r\n" + string.Format(SysBizString.Instance.ProcDelayedTipFmt, timeLimitUiFormatted);
                }
            }
            string stateString = dv["StateString"].ToString();
            HyperLink hlState = (HyperLink)e.Row.FindControl("hlState");
            hlState.Text = stateString;
            // Only paused rows get a link that opens the suspension info for that process.
            if (stateString == "已暂停")
            {
                hlState.ToolTip = "点击查看暂停信息";
                hlState.NavigateUrl = string.Format("javascript:viewsuspendinfo({0});", dv["PROCESSOID"]);
            }

            LinkButton lnkbtnCancel = (LinkButton)e.Row.FindControl("lnkbtnCancel");
            LinkButton lnkbtnSuspend = (LinkButton)e.Row.FindControl("lnkbtnSuspend");
            LinkButton lnkbtnResume = (LinkButton)e.Row.FindControl("lnkbtnResume");
            LinkButton lnkbtnDelete = (LinkButton)e.Row.FindControl("lnkbtnDelete");

            string procName = dv["SUBJECT"].ToString();
            // The escaped name goes inside single-quoted JavaScript strings in the client confirm
            // calls below.
            string procNameEscaped = NewAssistant.GetJsAlertMsgStringForHref(procName, true, true);

            #region 中止、暂停、恢复
            // Cancel depends only on the AllowMonitorCancelProcess setting, whatever the row's
            // state.
            if (sbiz.AllowMonitorCancelProcess)
            {
                lnkbtnCancel.Visible = true;
                lnkbtnCancel.OnClientClick = "return CancelProc('" + procNameEscaped + "')";
            }

            // Suspend is offered only for running rows and resume only for paused ones, both gated
            // by the same AllowMonitorSuspendProcess setting.
            if (stateString == "运行中" && sbiz.AllowMonitorSuspendProcess)
            {
                lnkbtnSuspend.Visible = true;
                lnkbtnSuspend.OnClientClick = "return SuspendProc('" + procNameEscaped + "')";
            }
            if (stateString == "已暂停" && sbiz.AllowMonitorSuspendProcess)
            {
                lnkbtnResume.Visible = true;
                lnkbtnResume.OnClientClick = "return ResumeProc('" + procNameEscaped + "')";
            }
            #endregion

            // Delete needs both the EnableProcDelete config value, which defaults to false, and
            // the current user's delete permission.
            bool allowDelete = NewAssistant.ParseConfigBoolean("EnableProcDelete", false) && NewAssistant.IsCurrentUserCanDeleteProcess;
            if (allowDelete)
            {
                lnkbtnDelete.Visible = true;
                // RowCommand splits this value at the first comma, so a subject that contains
                // commas stays whole.
                lnkbtnDelete.CommandArgument = string.Format("{0},{1}", dv["PROCESSOID"], procName);
                lnkbtnDelete.OnClientClick = "return confirmdelete('" + procNameEscaped + "')";
            }                                                
        }
    }


    /// <summary>
    /// Any exception is shown in a message box, and the grid is rebound afterwards in every case so
    /// state changes appear.
    /// </summary>
    protected void CtrlGrid_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        try
        {
            if (e.CommandName == "CancelProc" || e.CommandName == "SuspendProc" || e.CommandName == "ResumeProc")
            {
                // For these three commands the argument must parse as a long process oid, or the
                // catch below reports the error.
                long procOid = Convert.ToInt64(e.CommandArgument.ToString());
                string reason = txtReason.Value;
                bool sendSms = false;
                // Returns the reason text to use and sets sendSms by reference; a blank result
                // blocks cancel and suspend but not resume.
                reason = NewAssistant.CheckSendSMSInStr(reason, ref sendSms);

                if (reason == "" && (e.CommandName == "CancelProc" || e.CommandName == "SuspendProc"))
                { ShowMessageBox("没有填写原因。"); }
                else
                {
                    norviNia.Web.Business.CurWork.HandlerBll handBll = new norviNia.Web.Business.CurWork.HandlerBll();

                    if (e.CommandName == "CancelProc")
                    {
                        if (!handBll.cancel(procOid, NewAssistant.CurrentUserOID, 0, true, reason, false, sendSms))
                        {
                            ShowMessageBox("中止失败：" + handBll.Error);
                        }
                    }
                    if (e.CommandName == "SuspendProc")
                    {
                        if (!handBll.suspend(procOid, NewAssistant.CurrentUserOID, 0, true, reason, false, sendSms))
                        {
                            ShowMessageBox("暂停失败：" + handBll.Error);
                        }
                    }
                    if (e.CommandName == "ResumeProc")
                    {
                        // The reset mode defaults to 3 when LimitTimeResetModeWhenResume is not
                        // configured, and the reason text may change it by reference.
                        int LimitTimeResetMode = NewAssistant.ParseConfigInt32("LimitTimeResetModeWhenResume", 3);
                        reason = NewAssistant.CheckLimitTimeResetModeInStr(reason, ref LimitTimeResetMode);

                        if (!handBll.resume(procOid, NewAssistant.CurrentUserOID, 0, true, reason, LimitTimeResetMode, false, sendSms))
                        {
                            ShowMessageBox("恢复失败：" + handBll.Error);
                        }
                    }
                }
            }
            else if (e.CommandName == "DeleteProc")
            {
                string v = e.CommandArgument.ToString();
                int sep = v.IndexOf(",");
                // "123,Report,draft" gives oid 123 and name "Report,draft".
                long procOid = Convert.ToInt64(v.Substring(0, sep));
                string procName = v.Substring(sep + 1);

                // A null return means success, and only then is an operation log written with the
                // process oid and name; any other value is error text shown to the user.
                string err = asbll.DeleteProcess(NewAssistant.CurrentUserOID, procOid);
                if (err == null)
                {
                    norviNia.Core.PublicAssistant.NewOperationLog(NewAssistant.CurrentUserOID, "办公", "协作门户", norviNia.Utility.BaseHelper.GetClientIPInHttpRequest(Request),"ENG_PROCESS","删除", procOid.ToString(),procName,"操作日志");
                }
                else
                {
                    ShowMessageBox(err);
                }
            }
        }
        catch (Exception exp)
        {
            ShowMessageBox(exp.Message);
        }
        // Rebinds after every command so the grid reflects the change, or stays current after a
        // failure.
        PageGridBind();
        ShowPageStatus();
    }
}
