/*
 * Shows one selected user's work items of a given state in a paged grid, and lets the viewer
 * cancel, suspend, resume or delete the listed processes. Page_Load reads the user, department,
 * state and sort values from the request. On first load it resets to page 1 and runs the query.
 * Paging state is kept in ViewState under nCurPage, nPageCount and totalCount: the paging handler
 * sets nCurPage, PageGridBind fetches that page through NewBizWatchBll and stores the counts, and
 * ShowPageStatus reads all three back, so binding always comes before the status display. Row
 * commands act on one process and then rebind the current page, and the return button chooses its
 * target by whether the department has child departments.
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
using norviNia.Web.Business.Console;
using norviNia.Core;
using norviNia.Core.Database;
using norviNia.Web.Common.SysBizInfo;
using norviNia.Web.Common;
using norviNia.Utility;
using norviNia.Web.Business.WorkWatch;

public class WorkMonitoring_PersonWorkDetail : BasePage
{
    /// <summary>
    /// Used only by the delete row command to remove a process.
    /// </summary>
    AsstBll asbll = new AsstBll();
    /// <summary>
    /// Runs the child-department count query in JudgeSub.
    /// </summary>
    DatabaseHelper _dbHelper = new DatabaseHelper();

    /// <summary>
    /// Work state from the query string, passed as WorkKind to the query and shown in the page
    /// title through GetWorkState.
    /// </summary>
    protected int workState;
    protected long selectUserOid;
    protected long userOid;
    /// <summary>
    /// Department to return to; it also narrows the query as DepOid and decides which page the
    /// return button opens.
    /// </summary>
    protected long retrunDepOid;
    /// <summary>
    /// Sort values are passed through unchanged to the return page's query string.
    /// </summary>
    protected string UserOrder;
    protected string orderDireUser;

    protected HtmlHead Head1;
    protected HtmlInputHidden txtReason;
    protected TextBox txtName;
    protected DropDownList ddlWorkImportance;
    protected Button btnSearch;
    protected Button btnReturn;
    protected Label lblUserName;
    protected GridView CtrlGrid;
    protected Label lblPageNavigate;
    protected ImageButton btnFirstPage;
    protected ImageButton btnPriorPage;
    protected ImageButton btnNextPage;
    protected ImageButton btnLastPage;
    protected HtmlInputText txtGoToPage;
    protected ImageButton btnGotoPage;
    protected HtmlInputHidden hidPageCount;
    protected HtmlInputHidden hidPageNumber;
    protected HtmlGenericControl CustomPager;
    protected HtmlGenericControl CheckRight;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        // long.Parse and int.Parse throw when a value is not a plain number, so these four
        // parameters must be valid on every request, postbacks included.
        userOid = long.Parse(GetParaValueAndJudge("userOid"));
        retrunDepOid = long.Parse(GetParaValue("retrunDepOid"));
        selectUserOid = long.Parse(GetParaValue("SelectUserOid"));
        workState = int.Parse(GetParaValue("workState"));
        UserOrder = GetParaValue("UserOrder");
        orderDireUser = GetParaValue("orderDireUser"); 
        if (IsPostBack)
        {
            // Trimming on postback means the title filter is matched without surrounding spaces in
            // any rebind during this request.
            txtName.Text = txtName.Text.Trim();
        }
        if (!IsPostBack)
        {
            ViewState["nCurPage"] = 1;
            // btnQuery_Click sets page 1 again and passes btnFirstPage as sender, so the paging
            // switch takes its first-page branch.
            btnQuery_Click(null, null);

            lblUserName.Text = "用户【" + UserBll.GetUserCNNameByOid(selectUserOid) + "】" + GetWorkState(workState)
                + "工作项";
        }
        else
        {
            // On other postbacks, a posted lmtmaychanged value of 1 rebinds the current page so
            // the grid reflects changes made on the client; control event handlers run after this.
            if(Request.Form["lmtmaychanged"] == "1")
            {
                PageGridBind();
                ShowPageStatus();
            }
        }
    }

    protected void btnQuery_Click(object sender, EventArgs e)
    {
        ViewState["nCurPage"] = 1;
        btnPageButton_Click(btnFirstPage, null); 
    }

    /// <summary>
    /// Shared click handler of the four pager buttons and the go-to button. It computes the target
    /// page from the stored current page and page count, stores it, rebinds, and refreshes the
    /// status. An invalid go-to entry clears the box and returns without rebinding.
    /// </summary>
    protected void btnPageButton_Click(object sender, ImageClickEventArgs e)
    {
        //取得要顯示的PageIndex
        int nCurPageIndex = 1;//当前显示页索引
        int nPageCount = 1;

        if (ViewState["nCurPage"] != null)
        {
            nCurPageIndex = Convert.ToInt32(ViewState["nCurPage"].ToString());
        }

        if (ViewState["nPageCount"] != null)
        {
            // Before the first bind has stored a count, the count defaults to 1.
            nPageCount = Convert.ToInt32(ViewState["nPageCount"].ToString());
        }

        //转向页码
        HtmlInputText txtGotoPage = (HtmlInputText)FindControl("txtGoToPage");

        //按钮的ID
        ImageButton thisButton = (ImageButton)sender;
        // The branch is chosen by control ID, so the sender must be an ImageButton for the cast
        // above.
        string id = thisButton.ID;

        switch (id)
        {
            case "btnFirstPage":
                nCurPageIndex = 1;
                break;
            case "btnNextPage":
                // Example: on page 5 of 5, next gives 6, which is clamped back to 5.
                nCurPageIndex = nCurPageIndex + 1;
                if (nCurPageIndex > nPageCount)
                {
                    nCurPageIndex = nPageCount;
                }

                break;
            case "btnPriorPage":
                // Prior on page 1 stays at 1 instead of going to 0.
                if (nCurPageIndex <= 1)
                {
                    break;
                }
                nCurPageIndex = nCurPageIndex - 1;
                break;
            case "btnLastPage":
                // Takes whatever page count the last bind stored.
                nCurPageIndex = nPageCount;
                break;
            // Any other ID, such as btnGotoPage, reads the typed page number.
            default:
                //判断gotopage的可行性
                try
                {
                    // Non-numeric or empty text makes Convert.ToInt32 throw, and the catch below
                    // clears the box. Example: typing 7 when there are 5 pages clears the box and
                    // leaves the grid unchanged.
                    int nGotoPage = Convert.ToInt32(txtGotoPage.Value);

                    if (nGotoPage > nPageCount)
                    {
                        txtGotoPage.Value = "";
                        return;
                    }
                }
                catch
                {
                    txtGotoPage.Value = "";
                    return;
                }

                // Rejects 0 and negative entries.
                if (Convert.ToInt32(txtGotoPage.Value) < 1)
                {
                    txtGotoPage.Value = "";
                    return;
                }

                //判断goto页码
                if (Convert.ToInt32(txtGotoPage.Value) > 0
                    && Convert.ToInt32(txtGotoPage.Value) <= nPageCount)
                {
                    // Example: typing 3 when there are 5 pages moves to page 3.
                    nCurPageIndex = Convert.ToInt32(txtGotoPage.Value);
                }
                else
                {
                    return;
                }

                break;
        }

        // Stored before binding because PageGridBind and ShowPageStatus read the page from
        // ViewState and do not take it as an argument.
        ViewState["nCurPage"] = nCurPageIndex;

        PageGridBind();
        ShowPageStatus();
    }

    /// <summary>
    /// Fetches the page named by ViewState nCurPage, binds it, and stores the page and record
    /// counts for ShowPageStatus and the pager; nCurPage must already be set or the ToString call
    /// throws.
    /// </summary>
    protected void PageGridBind()
    {
        GridView aGridView = (GridView)FindControl("CtrlGrid");

        if (aGridView == null)
        {
            // Returns without touching ViewState when the grid is missing, so the counts keep
            // their previous values.
            return;
        }

        DataTable aTable = new DataTable();

        int totalRecord = 0;
        // Placeholder value; GetPageGridDataSetInfo overwrites both counts.
        int nPageCount = -1;
        int nDisplayPageIndex = Convert.ToInt32(ViewState["nCurPage"].ToString());

        GetPageGridDataSetInfo(ref aTable, ref nPageCount, nDisplayPageIndex, ref totalRecord);
        ViewState["nPageCount"] = nPageCount;
        ViewState["totalCount"] = totalRecord;
        aGridView.DataSource = aTable;
        aGridView.DataBind();
    }

    /// <summary>
    /// 获取分页数据
    /// </summary>
    protected void GetPageGridDataSetInfo(ref DataTable aDataTable, ref int aPageCount, int aPageIndex, ref int totalCount)
    {
        GridView aGridView = (GridView)FindControl("CtrlGrid");

        // Builds the query filters from the page's controls and fields. The business call fills
        // TotalPageNum and TotalRecordNum on the parameter object, and those are copied back
        // through the ref arguments.
        NewBizWatchBll aProcMonitorBll = new NewBizWatchBll();
        norviNia.Web.DataEntity.WorkWatch.ParameterInfo aParameter = new norviNia.Web.DataEntity.WorkWatch.ParameterInfo();
        aParameter.CurPageIndex = aPageIndex;
        // Page size comes from the grid, so the fetched page matches the grid's row setting.
        aParameter.PageSize = CtrlGrid.PageSize;

        aParameter.Title = this.txtName.Text;
        aParameter.WorkKind = workState;
        // The operator comes from NewAssistant, while UserOid is the user whose work is listed.
        aParameter.OperationUserOid = NewAssistant.RefUserOIDForMonitor;
        aParameter.UserOid = selectUserOid;
        aParameter.DepOid = retrunDepOid;

        // Reset so no caller value is carried into the results; the real counts are read from the
        // parameter after the query.
        aPageCount = -1;
        totalCount = 0;

        aParameter.Importance = NewAssistant.GetWorkImportanceIntInDDL(this.ddlWorkImportance);
        aDataTable = aProcMonitorBll.GetWorkDetialByUserOid(aParameter);
        aPageCount = aParameter.TotalPageNum;
        totalCount = aParameter.TotalRecordNum;
    }

    /// <summary>
    /// Builds the "page X / of Y pages, Z records" label and sets the pager buttons through
    /// SetPageBtn. All three ViewState keys must exist, and every call here comes right after
    /// PageGridBind.
    /// </summary>
    protected void ShowPageStatus()
    {
        Label lblPageNavigate = (Label)FindControl("lblPageNavigate");

        int nCurPageIndex = 1;
        int nPageCount = 1;
        int totalCount = 0;

        // A missing key makes ToString throw on null, so the defaults above never take effect.
        nCurPageIndex = Convert.ToInt32(ViewState["nCurPage"].ToString());
        nPageCount = Convert.ToInt32(ViewState["nPageCount"].ToString());
        totalCount = Convert.ToInt32(ViewState["totalCount"].ToString());
        string lblText;
        lblText = "第" + nCurPageIndex.ToString
        () + "页 / 共" + nPageCount + "页 " + totalCount +
            "条记录";
        SetPageBtn(nCurPageIndex.ToString(), nPageCount.ToString(), btnFirstPage, btnPriorPage, btnNextPage, btnLastPage, btnGotoPage);

        lblPageNavigate.Text = lblText;
    }

    /// <summary>
    /// Returns true when at least one non-deleted department has oid as its parent. Any query or
    /// conversion error is swallowed and gives false, which sends the return button to the
    /// basic-leader page.
    /// </summary>
    protected bool JudgeSub(long oid)
    {
        string sql = string.Format("select count(*) from eng_department where parentoid = {0} and isdeleted = 0", oid);

        try
        {
            int count = Convert.ToInt32(_dbHelper.ExecuteScalar(sql));

            if (count > 0)
            {
                return true;
            }
        }
        catch
        { }

        return false;

    }

    protected void btnReturn_Click(object sender, EventArgs e)
    {
        // Departments with children go back to MonitorMain with Oid; others go to
        // MonitorMainForBasicLeader with depId. Both carry the sort values.
        if (JudgeSub(retrunDepOid))
        {

            Response.Redirect("MonitorMain.aspx?" +
                string.Format("Oid={0}&UserOrder={1}&orderDireUser={2}",retrunDepOid,UserOrder,orderDireUser));
        }
        else
        {
            Response.Redirect("MonitorMainForBasicLeader.aspx?" +
                string.Format("depId={0}&UserOrder={1}&orderDireUser={2}", retrunDepOid, UserOrder, orderDireUser));
        }
    }

    /// <summary>
    /// Per-row setup: it styles and truncates the subject, hides it for secrecy levels other than 0
    /// and -1, links a suspended state to its suspension info, and shows action buttons by
    /// configuration and state.
    /// </summary>
    protected void CtrlGrid_RowDataBound(Object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            SysBizString binHelper = SysBizString.Instance;

            HyperLink hyperSubject = (HyperLink)e.Row.FindControl("hySubject");
            DataRowView view = (DataRowView)e.Row.DataItem;
            if (hyperSubject != null)
            {
                // The flag is true only for rows with secrecy 0 or -1 whose process is delayed, so
                // hidden rows never get the delayed styling.
                NewAssistant.setClassNameByImportance(hyperSubject, int.Parse(view["Importance"].ToString()), true, (view["SECRECYLEVEL"].ToString() == "0" || view["SECRECYLEVEL"].ToString() == "-1") && view["IsProcessDelayed"].ToString() == "1", null);

                int cutCount;
                // Truncation length follows the client screen width. For example, a width of 1366
                // gives 86 characters and a width of 1024 gives 56.
                if (NewAssistant.ClientScreenWidth >= 1400)
                    cutCount = 104;
                else if (NewAssistant.ClientScreenWidth >= 1280)
                    cutCount = 86;
                else
                    cutCount = 56;

                if (view["SECRECYLEVEL"].ToString() == "0")
                {
                    hyperSubject.ToolTip = view["Subject"].ToString();
                    // The subject is truncated and then HTML-encoded, while the tooltip keeps the
                    // full text.
                    hyperSubject.Text = HttpUtility.HtmlEncode(CutString(view["Subject"].ToString(), cutCount));

                    hyperSubject.NavigateUrl = "javascript:OpenWorkFlowDetialInfo(" + view["PROCESSOID"].ToString() + ")";
                }
                else if (view["SECRECYLEVEL"].ToString() == "-1")
                {
                    // Level -1 rows get the same link with a red star prefix; the star markup is
                    // added after encoding so it renders as markup.
                    hyperSubject.Text = "<font color=red>★</font>" + HttpUtility.HtmlEncode(CutString(view["Subject"].ToString(),cutCount));
                    hyperSubject.ToolTip = view["Subject"].ToString();
                    hyperSubject.NavigateUrl = "javascript:OpenWorkFlowDetialInfo(" + view["PROCESSOID"].ToString() + ")";

                }
                else
                {
                    // Any other level shows a fixed label with no tooltip or link.
                    hyperSubject.Text = "<font color=red>★</font>保密业务";
                }

                if (view["SECRECYLEVEL"].ToString() == "0" || view["SECRECYLEVEL"].ToString() == "-1")
                {
                    if (view["IsProcessDelayed"].ToString() == "1")
                    {

                        // Fallback text shown when the limit date does not parse.
                        string overLimitTimeStr = "[格式异常]";
                        try
                        {
                            overLimitTimeStr = DateTime.Parse(view["ProcessLimitDate"].ToString()).ToString(SysBizString.Instance.TimeLimitUIFormat);
                        }
                        catch
                        { }
                        // Appends a line with the formatted limit date to the tooltip set above.
                        hyperSubject.ToolTip +=
                            "\r\n" + string.Format(SysBizString.Instance.ProcDelayedTipFmt, overLimitTimeStr);
                    }
                }
            }
            String StateString = view["StateString"].ToString();
            // hlState and the four link buttons below are used without null checks, so the row
            // template must contain them.
            HyperLink hyperState = (HyperLink)e.Row.FindControl("hlState");
            hyperState.Text = StateString;
            // Only the suspended state gets a link to its suspension info.
            if (StateString == "已暂停")
            {
                hyperState.ToolTip = "点击查看暂停信息";
                hyperState.NavigateUrl = String.Format("javascript:viewsuspendinfo({0});", view["PROCESSOID"]);
            }
            LinkButton lnkbtnCancel = (LinkButton)e.Row.FindControl("lnkbtnCancel");
            LinkButton lnkbtnSuspend = (LinkButton)e.Row.FindControl("lnkbtnSuspend");
            LinkButton lnkbtnResume = (LinkButton)e.Row.FindControl("lnkbtnResume");
            LinkButton lnkbtnDelete = (LinkButton)e.Row.FindControl("lnkbtnDelete");
            string strSubject = view["SUBJECT"].ToString();
            // The subject is prepared for the single-quoted argument of the client confirm
            // functions.
            string jsSubject = NewAssistant.GetJsAlertMsgStringForHref(strSubject, true, true);
            // Cancel is offered in any state when the setting allows it; suspend is offered only
            // while running, and resume only while suspended.
            if (binHelper.AllowMonitorCancelProcess)
            {
                lnkbtnCancel.Visible = true;
                lnkbtnCancel.OnClientClick = "return CancelProc('"+jsSubject+"')";
            }
            if (StateString == "运行中" && binHelper.AllowMonitorSuspendProcess)
            {
                lnkbtnSuspend.Visible = true;
                lnkbtnSuspend.OnClientClick = "return SuspendProc('" + jsSubject + "')";
            }
            if (StateString == "已暂停" && binHelper.AllowMonitorSuspendProcess)
            {
                lnkbtnResume.Visible = true;
                lnkbtnResume.OnClientClick = "return ResumeProc('" + jsSubject + "')";
            }
            if ((NewAssistant.ParseConfigBoolean("EnableProcDelete", false) && NewAssistant.IsCurrentUserCanDeleteProcess))
            {
                lnkbtnDelete.Visible = true;
                // The argument is "oid,subject"; the delete command splits at the first comma, so
                // commas inside the subject stay in the subject part.
                lnkbtnDelete.CommandArgument = string.Format("{0},{1}", view["PROCESSOID"], strSubject);
                lnkbtnDelete.OnClientClick = "return confirmdelete('" + jsSubject + "')";
            }

        }
    }


    /// <summary>
    /// Runs a cancel, suspend, resume or delete on the row's process and reports failures in a
    /// message box. It then rebinds the current page whether the command succeeded, failed or
    /// threw.
    /// </summary>
    protected void CtrlGrid_RowCommand(Object sender, GridViewCommandEventArgs e)
    {
        try
        {
            if (e.CommandName == "CancelProc" || e.CommandName == "SuspendProc" || e.CommandName == "ResumeProc")
            {
                // For these three commands the argument must be the bare process oid.
                long procOid = Convert.ToInt64(e.CommandArgument.ToString());
                //handler bll
                string reason = this.txtReason.Value;
                bool isSendSUI = false;
                // CheckSendSMSInStr returns the reason text and sets isSendSUI. An empty result
                // blocks cancel and suspend, but resume goes ahead without a reason.
                reason = NewAssistant.CheckSendSMSInStr(reason, ref isSendSUI);
                if (reason == "")
                {
                    if (e.CommandName == "CancelProc" || e.CommandName == "SuspendProc")
                    {
                        ShowMessageBox("没有填写原因。");
                        return;
                    }
                }
                HandlerBll handlerBll = new HandlerBll();
                //cancel
                if (e.CommandName == "CancelProc")
                {
                    if (!handlerBll.cancel(procOid, NewAssistant.CurrentUserOID, 0, true, reason, false, isSendSUI))
                    {
                        ShowMessageBox("中止失败：" + handlerBll.Error);

                    }
                }
                if (e.CommandName == "SuspendProc")
                {
                    if (!handlerBll.suspend(procOid, NewAssistant.CurrentUserOID, 0, true, reason, false, isSendSUI))
                    {
                        ShowMessageBox("暂停失败：" + handlerBll.Error);

                    }
                }
                if (e.CommandName == "ResumeProc")
                {
                    // Mode 3 is the default when the setting is absent; the reason text can then
                    // change the mode before resuming.
                    int lmtResetModeWhenResume = NewAssistant.ParseConfigInt32("LimitTimeResetModeWhenResume", 3);

                    reason = NewAssistant.CheckLimitTimeResetModeInStr(reason, ref lmtResetModeWhenResume);

                    if (!handlerBll.resume(procOid, NewAssistant.CurrentUserOID, 0, true, reason, lmtResetModeWhenResume, false, isSendSUI))
                    {
                        ShowMessageBox("恢复失败：" + handlerBll.Error);
                    }
                }
            }
            else if(e.CommandName == "DeleteProc")
            {
                string argument = e.CommandArgument.ToString();
                // Without a comma, IndexOf gives -1 and Substring throws, which the catch below
                // reports.
                int separatorIndex = argument.IndexOf(",");
                long procOid = Convert.ToInt64(argument.Substring(0, separatorIndex));
                string strSubject = argument.Substring(separatorIndex + 1);
                string result = asbll.DeleteProcess(NewAssistant.CurrentUserOID, procOid);
                // A null result means success and is logged; any other value is shown as the error
                // text.
                if (result == null)
                {
                    PublicAssistant.NewOperationLog(NewAssistant.CurrentUserOID, "办公",
                                                    "协作门户",
                                                    BaseHelper.GetClientIPInHttpRequest(Request),
                                                    "ENG_PROCESS", "删除",
                                                    procOid.ToString(), strSubject, "操作日志");
                }
                else
                {
                    ShowMessageBox(result);
                }
            }
        }
        catch (Exception ex)
        {
            // The exception text is shown to the user, and the rebind below still runs.
            ShowMessageBox(ex.Message);
        }

        // Rebinds the same stored page so the change in process state is visible.
        PageGridBind();
        ShowPageStatus();
    }
}
