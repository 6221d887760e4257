/*
 * Lists work the user has consigned to others in a paged grid, filtered by query type, date range,
 * title, consigned post, replacement user and importance, and lets the user cancel, suspend or
 * resume the listed processes. Paging state lives in ViewState under "nCurPage", "nPageCount" and
 * "nTotalRecordCount". The page-button handler settles the current page, PageGridBind fetches that
 * page and records the page count, and ShowPageStatus reads all three keys to update the buttons
 * and the navigation label. PageGridBind must run before ShowPageStatus, since only the data fetch
 * writes the total record count. Row binding decorates each row, and row commands act on a process
 * and then rebind the current page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Specialized;
using norviNia.Web.Common;
using norviNia.Web.DataEntity.ConsignReg;
using norviNia.Web.Business.ConsignReg;
using norviNia.Web.DataEntity.WorkWatch;
using norviNia.Web.Business.WorkWatch;
using norviNia.Web.Business.CurWork;
using norviNia.Utility;
using SysBizInfo = norviNia.Web.Common.SysBizInfo;
using AjaxControlToolkit;

public partial class ConsignReg_ConsignRegWorkQuery : BasePage
{

    /// <summary>
    /// Fills the consigned-post and replacement-user drop-downs for the user named by the "UserOid"
    /// parameter and selects the first entry of each; when that parameter is null, both lists stay
    /// unbound.
    /// </summary>
    private void DataBindDListInfo()
    {
        string strOID = GetParaValueAndJudge("UserOid");

        if (strOID != null)
        {
            ConsignRegBll businessModel = new ConsignRegBll();

            DataTable tableConsignPosts = businessModel.GetUserPostsWithConsignedPosts(long.Parse(strOID));
            if (tableConsignPosts != null)
            {
                PageDropDownLisgBind(this.DropListConsignPost, "UserPostName", "UserPostID", tableConsignPosts);
                this.DropListConsignPost.SelectedIndex = 0;
            }

            // The same variable is reused for the replacement-user table, and each list is bound
            // only when its own table is non-null.
            tableConsignPosts = businessModel.GetAllReplaceUserInfo(long.Parse(strOID));
            if (tableConsignPosts != null)
            {
                PageDropDownLisgBind(this.DropListRecplaceUser, "UsersName", "UsersID", tableConsignPosts);
                this.DropListRecplaceUser.SelectedIndex = 0;
            }

        }
    }

    #region 查询

    /// <summary>
    /// Resets to page 1 and reuses the page-button handler with the first-page button as sender, so
    /// a fresh query takes the same bind-and-status path as paging.
    /// </summary>
    protected void btnQuery_Click(object sender, EventArgs e)
    {
        ViewState["nCurPage"] = 1;

        btnPageButton_Click(this.btnFirstPage, null);
    }

    /// <summary>
    /// Works out the target page from the clicked button's ID, the stored current page and the
    /// stored page count, then saves it and rebinds; both values default to 1 when ViewState does
    /// not hold them yet.
    /// </summary>
    protected void btnPageButton_Click(object sender, ImageClickEventArgs e)
    {
        int nCurPage = 1;
        int nPageCount = 1;

        if (ViewState["nCurPage"] != null)
        {
            nCurPage = Convert.ToInt32(ViewState["nCurPage"].ToString());
        }

        if (ViewState["nPageCount"] != null)
        {
            nPageCount = Convert.ToInt32(ViewState["nPageCount"].ToString());
        }

        //处理页面跳转按钮操作(GotoPage)
        HtmlInputText objGoToPage = (HtmlInputText)this.FindControl("txtGoToPage");

        // The sender must be an ImageButton, and any ID not listed below falls to the go-to-page
        // branch.
        string strBtnID = ((ImageButton)sender).ID;

        switch (strBtnID)
        {
            case "btnFirstPage":
                {
                    nCurPage = 1;
                    break;
                }
            case "btnNextPage":
                {
                    // Next is clamped to the page count; for example, on page 5 of 5 it stays at
                    // 5.
                    nCurPage = nCurPage + 1;
                    if (nCurPage > nPageCount)
                        nCurPage = nPageCount;
                    break;
                }
            case "btnPriorPage":
                {
                    // Prior never goes below page 1.
                    if (nCurPage <= 1)
                        break;
                    nCurPage = nCurPage - 1;
                    break;
                }
            case "btnLastPage":
                {
                    nCurPage = nPageCount;
                    break;
                }
            // Go-to-page branch: with 5 pages, input of "7", "0" or non-numeric text clears the
            // box and returns without rebinding, while "3" moves to page 3.
            default:
                {
                    //第一种情况是 输入数据大于总页数
                    int nInputData;

                    try
                    {
                        nInputData = Convert.ToInt32(objGoToPage.Value);
                        if (nInputData > nPageCount)
                        {
                            objGoToPage.Value = "";
                            return;
                        }
                    }
                    catch (Exception ex)
                    {
                        objGoToPage.Value = "";
                        return;
                    }

                    //第二种情况是输入数据小于等于0
                    if (Convert.ToInt32(objGoToPage.Value) < 1)
                    {
                        objGoToPage.Value = "";
                        return;
                    }

                    //第三种情况是输入数据小于等于总页数并且大于等于1
                    if (Convert.ToInt32(objGoToPage.Value) <= nPageCount && Convert.ToInt32(objGoToPage.Value) > 0)
                    {
                        nCurPage = Convert.ToInt32(objGoToPage.Value);
                        break;
                    }
                    else
                    {
                        return;
                    }
                }
        }

        // Only a branch that chose a page reaches this point; the early returns above leave
        // ViewState and the grid unchanged.
        ViewState["nCurPage"] = nCurPage;

        PageGridBind();
        ShowPageStatus();
    }

    /// <summary>
    /// Fetches the current page's rows and stores the resulting page count in ViewState even when
    /// no table comes back, so the paging buttons see 0 pages after an empty or failed query. If
    /// the grid control cannot be found, nothing is fetched or stored.
    /// </summary>
    protected void PageGridBind()
    {
        GridView objDataEntryGrid = (GridView)this.FindControl("ConsignWorlQuery");

        if (objDataEntryGrid == null)
            return;

        int nPageCount = -1;
        DataTable objTable;

        // ViewState "nCurPage" must already be set, as Page_Load and the paging handlers do,
        // because ToString on a missing entry throws.
        int nCurPageIndex = Convert.ToInt32(ViewState["nCurPage"].ToString());
        GetPageGridDataSetInfo(out objTable, out nPageCount, nCurPageIndex);

        //记录总页数，用于页面跳转按钮操作(GotoPage)
        ViewState["nPageCount"] = nPageCount;

        if (objTable == null)
        {
            return;
        }

        PageGridViewBind(objDataEntryGrid, objTable);
    }

    /// <summary>
    /// Sets button enabled states and navigation text from ViewState; all three keys must be
    /// present, so this runs after PageGridBind.
    /// </summary>
    protected void ShowPageStatus()
    {
        Label objLabelPageNavigate = (Label)this.FindControl("lblPageNavigate");

        int nCurPage = 1;
        int nPageCount = 1;
        int nCount = 1;

        nCurPage = Convert.ToInt32(ViewState["nCurPage"].ToString());
        nPageCount = Convert.ToInt32(ViewState["nPageCount"].ToString());
        nCount = Convert.ToInt32(ViewState["nTotalRecordCount"].ToString());

        // With no pages, the current page and the record count are also shown as 0 instead of
        // keeping the default of 1.
        if (nPageCount == 0)
        {
            nPageCount = 0;
            nCurPage = nPageCount;
            nCount = nPageCount;
        }

        //btnFirstPage,btnPriorPage,btnNextPage,btnLastPage,btnGotoPage的Enable属性
        SetPageBtn(nCurPage.ToString(), nPageCount.ToString(), this.btnFirstPage, this.btnPriorPage, this.btnNextPage, this.btnLastPage, this.btnGotoPage);
        objLabelPageNavigate.Text = GetPageInfo(nCurPage.ToString(), nPageCount.ToString(), nCount.ToString());
    }

    /// <summary>
    /// 获取数据信息
    /// </summary>
    /// <param name="aDataTable"></param>
    /// <param name="aPageCount"></param>
    /// <param name="aPageIndex"></param>
    protected void GetPageGridDataSetInfo(out System.Data.DataTable aDataTable, out int aPageCount, int aPageIndex)
    {

        // Builds the query parameters from the filter controls and returns one page of rows with
        // the page count; it also stores the total record count in ViewState for ShowPageStatus.
        GridView objGrid = (GridView)this.FindControl("ConsignWorlQuery");

        aPageCount = 0;
        aDataTable = null;

        string UserOID = GetParaValueAndJudge("UserOid").ToString();

        // An empty user ID skips the query and returns no table, 0 pages and 0 records.
        if (UserOID != "")
        {
            WorkWatchPara objWorkWatchPara = new WorkWatchPara();
            // The page index and the grid's PageSize become the paging parameters; the business
            // call fills PageCount and TotleRecordCount on this same object, which are read back
            // below.
            objWorkWatchPara.CurPage = long.Parse(aPageIndex.ToString());
            objWorkWatchPara.PageSize = long.Parse(objGrid.PageSize.ToString());

            //查询类型
            int queryType = int.Parse(RadioList_Flag.SelectedItem.Value.ToString().Trim());
            //开始结束日期
            if (this.Txt_StartDate.Text.ToString() != "")
            {
                // The start date is padded to the start of the day and the end date to 23:59:59,
                // so the whole end day is included; an empty box passes DateTime.MinValue instead.
                objWorkWatchPara.StartDate = DateTime.Parse(Txt_StartDate.Text.Trim().ToString() + " 00:00:00");
            }
            else
            {
                objWorkWatchPara.StartDate = DateTime.MinValue;
            }
            if (this.Txt_EndDate.Text.ToString() != "")
            {
                objWorkWatchPara.EndDate = DateTime.Parse(Txt_EndDate.Text.Trim().ToString() + " 23:59:59");
            }
            else
            {
                objWorkWatchPara.EndDate = DateTime.MinValue;
            }

            //标题
            byte[] bytesPostData = Request.BinaryRead(Request.ContentLength);
            string strPostData = System.Text.Encoding.UTF8.GetString(bytesPostData);
            NameValueCollection objPostDataCollection = System.Web.HttpUtility.ParseQueryString(strPostData);
            string ss = objPostDataCollection[Txt_Title.UniqueID] == null ? null : objPostDataCollection[Txt_Title.UniqueID];
            objWorkWatchPara.Title = ss;
            //委托岗位
            if (this.DropListConsignPost.SelectedItem.Value.ToString() != "$")
            {
                objWorkWatchPara.ConsignPostOID = long.Parse(this.DropListConsignPost.SelectedItem.Value.ToString());
            }
            else
            {
                objWorkWatchPara.ConsignPostOID = 0;
            }
            //代理人
            if (this.DropListRecplaceUser.SelectedItem.Value.ToString() != "$")
            {
                objWorkWatchPara.ConsignReplacerOID = long.Parse(this.DropListRecplaceUser.SelectedItem.Value.ToString());
            }
            else
            {
                objWorkWatchPara.ConsignReplacerOID = 0;
            }

            WorkWathBll objWorkWorkWathBll = new WorkWathBll();
            aDataTable = objWorkWorkWathBll.GetConsignInfoByUserOID2(long.Parse(UserOID), queryType, objWorkWatchPara, NewAssistant.GetWorkImportanceInDDL(this.ddlWorkImportance), null);

            if (aDataTable != null)
            {
                aPageCount = int.Parse(objWorkWatchPara.PageCount.ToString());
                ViewState["nTotalRecordCount"] = objWorkWatchPara.TotleRecordCount.ToString();
            }
            else
            {
                // A null table shows the business layer's error message and resets the counts to
                // 0.
                aPageCount = 0;
                ViewState["nTotalRecordCount"] = 0;
                ShowMessageBox(objWorkWorkWathBll.ErrorMessage);
            }
        }
        else
        {
            aDataTable = null;
            aPageCount = 0;
            ViewState["nTotalRecordCount"] = 0;
        }
    }
    #endregion

    #region 指定的View事件

    /// <summary>
    /// On first load, binds the drop-downs and runs the initial query on page 1. On postbacks,
    /// trims the title and rebinds only when the form field "lmtmaychanged" is "1"; other postbacks
    /// leave binding to the event handlers.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (IsPostBack)
        {
            Txt_Title.Text = Txt_Title.Text.Trim();
        }

        if (!IsPostBack)
        {
            DataBindDListInfo();

            ViewState["nCurPage"] = 1;

            btnQuery_Click(null, null);
        }
        else
        {
            if (Request.Form["lmtmaychanged"] == "1") //调整页面大小时
            {
                PageGridBind();
                ShowPageStatus();
            }
        }
    }

    /// <summary>
    /// Decorates each data row from its DataRowView. The row's columns must be present with the
    /// cast types, or the casts throw.
    /// </summary>
    protected void ConsignWorlQuery_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        ChangeRowColor(e);
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            DataRowView rowView = (DataRowView)e.Row.DataItem;

            HyperLink hlSubject = (HyperLink)e.Row.FindControl("hlSubject");
            NewAssistant.setClassNameByImportance(hlSubject, (int)rowView["Importance"], true, (bool)rowView["IsEntryDelayed"], "link");
            hlSubject.ToolTip = rowView["Subject"].ToString();
            int maxLenPerLine;
            // The subject length limit follows the client screen width: 1400 or wider allows 68,
            // 1280 to 1399 allows 50, and narrower allows 20; for example, a width of 1366 gives
            // 50.
            if (NewAssistant.ClientScreenWidth >= 1400)
            {
                maxLenPerLine = 68;
            }
            else if (NewAssistant.ClientScreenWidth >= 1280)
            {
                maxLenPerLine = 50;
            }
            else
            {
                maxLenPerLine = 20;
            }
            // Truncation by byte length, with "…" appended, runs before < and > are escaped, so
            // the escaped text can be longer than the limit.
            hlSubject.Text = BaseHelper.GetSubStringByByteLen(rowView["Subject"].ToString(), 0, maxLenPerLine, "…").Replace("<", "&lt;").Replace(">", "&gt;");
            hlSubject.NavigateUrl = string.Format("javascript:OpenTranceDialogs({0});", rowView["ProcessOID"]);

            if ((bool)rowView["IsEntryDelayed"])
            {
                hlSubject.ToolTip += "\r\n(已延迟)";
            }

            Label lbLeaveTime = (Label)e.Row.FindControl("lbLeaveTime");
            // The leave time is shown only when the column is neither DBNull nor
            // DateTime.MinValue, in short form in the label and as a full timestamp in the
            // tooltip.
            if (rowView["LeaveTime"] != System.DBNull.Value && (DateTime)rowView["LeaveTime"] != DateTime.MinValue)
            {
                lbLeaveTime.Text = ((DateTime)rowView["LeaveTime"]).ToString("yy-MM-dd HH:mm");
                lbLeaveTime.ToolTip = ((DateTime)rowView["LeaveTime"]).ToString("yyyy-MM-dd HH:mm:ss");
            }

            Label lbOpinion = (Label)e.Row.FindControl("lbOpinion");
            lbOpinion.Text = rowView["Opinion"].ToString().Replace("<", "&lt;").Replace(">", "&gt;");
            lbOpinion.ToolTip = rowView["OpinionFull"].ToString();
            // Only rows with a non-empty full opinion get the clickable style and the handler that
            // shows it.
            if (lbOpinion.ToolTip.Length > 0)
            {
                lbOpinion.CssClass = "hreflabel2";
                lbOpinion.Attributes["onclick"] = "viewtitle('查看处理意见', this)";
            }

            string state = rowView["ProcessStateString"].ToString();
            HyperLink hlState = (HyperLink)e.Row.FindControl("hlState");
            hlState.Text = state;
            // The state is matched against literal strings from ProcessStateString, so these
            // comparisons must stay in step with that text.
            if (state == "已暂停")
            {
                hlState.ToolTip = "点击查看暂停信息";
                hlState.NavigateUrl = string.Format("javascript:viewsuspendinfo({0});", rowView["PROCESSOID"]);
            }
            else if (state == "被中止")
            {
                hlState.ToolTip = "点击查看中止信息";
                hlState.NavigateUrl = string.Format("javascript:viewcancelinfo({0});", rowView["PROCESSOID"]);
            }

            LinkButton lnkbtnCancel = (LinkButton)e.Row.FindControl("lnkbtnCancel");
            LinkButton lnkbtnSuspend = (LinkButton)e.Row.FindControl("lnkbtnSuspend");
            LinkButton lnkbtnResume = (LinkButton)e.Row.FindControl("lnkbtnResume");
            SysBizInfo.SysBizString biz = SysBizInfo.SysBizString.Instance;
            string subject = rowView["SUBJECT"].ToString();
            // Cancel is offered for running or suspended processes when performer cancel is
            // allowed. Suspend is offered only for running processes and resume only for suspended
            // ones, both gated by the performer-suspend setting. Each client handler receives the
            // subject passed through GetJsAlertMsgStringForHref.
            if (state == "运行中" || state == "已暂停")
            {
                if (biz.AllowPerformerCancelProcess)
                {
                    lnkbtnCancel.Visible = true;
                    lnkbtnCancel.OnClientClick = "return CancelProc('" + NewAssistant.GetJsAlertMsgStringForHref(subject, true, true) + "')";
                }
            }

            if (state == "运行中" && biz.AllowPerformerSuspendProcess)
            {
                lnkbtnSuspend.Visible = true;
                lnkbtnSuspend.OnClientClick = "return SuspendProc('" + NewAssistant.GetJsAlertMsgStringForHref(subject, true, true) + "')";
            }
            if (state == "已暂停" && biz.AllowPerformerSuspendProcess)
            {
                lnkbtnResume.Visible = true;
                lnkbtnResume.OnClientClick = "return ResumeProc('" + NewAssistant.GetJsAlertMsgStringForHref(subject, true, true) + "')";
            }
        }
    }

    #endregion

    /// <summary>
    /// Handles the three process commands, using the process ID from CommandArgument and the reason
    /// from the hidden txtReason field, then rebinds the current page so the row shows the new
    /// state. An exception is shown as a message and still leads to the rebind.
    /// </summary>
    protected void ConsignWorlQuery_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        try
        {
            if (e.CommandName == "CancelProc" || e.CommandName == "SuspendProc" || e.CommandName == "ResumeProc")
            {
                long processOid = System.Convert.ToInt64(e.CommandArgument.ToString());

                string Reason = this.txtReason.Value;
                bool hideReasonWhenSendMsg = false;
                // CheckSendSMSInStr may change the reason text and set hideReasonWhenSendMsg,
                // which is passed to each call below.
                Reason = NewAssistant.CheckSendSMSInStr(Reason, ref hideReasonWhenSendMsg);
                // Cancel and suspend need a reason and return before the rebind when it is empty;
                // resume runs even with an empty reason.
                if (Reason == "")
                {
                    if (e.CommandName == "CancelProc" || e.CommandName == "SuspendProc")
                    {
                        ShowMessageBox("没有填写原因。");
                        return;
                    }
                }

                HandlerBll hdbll = new HandlerBll();
                if (e.CommandName == "CancelProc")
                {
                    bool success = hdbll.cancel(processOid, NewAssistant.CurrentUserOID,0, true, Reason, false, hideReasonWhenSendMsg);
                    if (!success)
                    {
                        ShowMessageBox("中止失败：" + hdbll.Error);
                    }
                }
                if (e.CommandName == "SuspendProc")
                {
                    bool success = hdbll.suspend(processOid, NewAssistant.CurrentUserOID,0, true, Reason, false, hideReasonWhenSendMsg);
                    if (!success)
                    {
                        ShowMessageBox("暂停失败：" + hdbll.Error);
                    }
                }
                if (e.CommandName == "ResumeProc")
                {
                    // Resume starts from the config value "LimitTimeResetModeWhenResume",
                    // defaulting to 3, which the reason text may override through
                    // CheckLimitTimeResetModeInStr.
                    int limitTimeResetMode = NewAssistant.ParseConfigInt32("LimitTimeResetModeWhenResume", 3);
                    Reason = NewAssistant.CheckLimitTimeResetModeInStr(Reason, ref limitTimeResetMode);//原因里可能带有超期处理设置信息
                    bool success = hdbll.resume(processOid, NewAssistant.CurrentUserOID,0, true, Reason, limitTimeResetMode, false, hideReasonWhenSendMsg);
                    if (!success)
                    {
                        ShowMessageBox("恢复失败：" + hdbll.Error);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            ShowMessageBox(ex.Message);
        }

        PageGridBind();
        ShowPageStatus();
    }
    /// <summary>
    /// Sets page 1 and reruns the query through btnQuery_Click, which resets the page again itself.
    /// </summary>
    protected void BtnQueryConsign_Click(object sender, EventArgs e)
    {
        ViewState["nCurPage"] = 1;

        btnQuery_Click(null, null);
    }
}
