/*
 * Shows a paged grid of the business processes under one department that are running or suspended,
 * and lets a monitoring user cancel, suspend, resume or delete them. Page_Load reads the
 * department, user and state filters from request parameters. Every grid refresh calls
 * PageGridBind, which fetches one page through NewBizWatchBll and stores the page count and record
 * total in ViewState. ShowPageStatus then reads those ViewState entries back to draw the
 * navigation label and buttons, so the current page in ViewState["nCurPage"] must be set before
 * binding. CtrlGrid_RowDataBound decides each row's subject text, tooltip and action links, and
 * CtrlGrid_RowCommand carries out the chosen action and rebinds.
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
using System.Web.Profile;
using norviNia.Web.Business.WorkWatch;
using norviNia.Web.DataEntity.WorkWatch;
using norviNia.Web.Common.SysBizInfo;
using norviNia.Web.Business.CurWork;
using norviNia.Core.Database;
using norviNia.Core;
using norviNia.Utility;

public partial class WorkMonitoring_DepBizDetail : BasePage
{
    /// <summary>
    /// Passed to the query as the WorkKind filter.
    /// </summary>
    protected int workState;
    protected long depOid;
    protected string DepName;
    protected long userOid;
    /// <summary>
    /// Department that btnReturn_Click sends the user back to.
    /// </summary>
    protected long retrunDepOid;


    protected DefaultProfile Profile
    {
        get { return (DefaultProfile)this.Context.Profile; }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)this.Context.ApplicationInstance; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // A non-numeric value makes these parses throw, so the page needs numeric userOid,
        // retrunDepOid, Oid and workState parameters.
        userOid = long.Parse(GetParaValueAndJudge("userOid"));
        retrunDepOid = long.Parse(GetParaValue("retrunDepOid"));
        depOid = long.Parse(GetParaValue("Oid"));
        DepName = GetParaValue("ShortName");
        workState = int.Parse(GetParaValue("workState"));

        if (IsPostBack)
        {
            // Trimmed on postback so the title filter sent to the query has no surrounding spaces.
            this.txtName.Text = this.txtName.Text.Trim();
        }

        if (!IsPostBack)
        {
            // The first visit starts at page 1 and runs the query through the same pager path as a
            // user click.
            this.ViewState["nCurPage"] = 1;
            this.btnQuery_Click(null, null);
        }
        else if (Request.Form["lmtmaychanged"] == "1")
        {
            // Other postbacks are left to their own event handlers, but a form field lmtmaychanged
            // of "1" forces a rebind here.
            PageGridBind();
            ShowPageStatus();
        }

        // The name comes from the request, so it is HTML-encoded before display.
        this.lblDepName.Text = HttpUtility.HtmlEncode(DepName);
        this.lbDesc.Text = string.Format("【{0}】下运行中或已暂停的业务列表", HttpUtility.HtmlEncode(DepName));
    }

    protected void btnQuery_Click(object sender, EventArgs e)
    {
        ViewState["nCurPage"] = 1;
        // btnFirstPage is passed as sender so the pager's switch takes the first-page branch.
        btnPageButton_Click(btnFirstPage, null);
    }

    protected void btnPageButton_Click(object sender, ImageClickEventArgs e)
    {
        // These defaults stand when ViewState has no value yet, as on the very first query.
        int nCurPage = 1, nPageCount = 1;
        if (this.ViewState["nCurPage"] != null)
            nCurPage = Convert.ToInt32(this.ViewState["nCurPage"].ToString());
        if (this.ViewState["nPageCount"] != null)
            nPageCount = Convert.ToInt32(this.ViewState["nPageCount"].ToString());

        HtmlInputText txtGoToPage = (HtmlInputText)FindControl("txtGoToPage");
        // The sender's ID chooses the move; the sender must be an ImageButton or the cast throws.
        string commandName = ((ImageButton)sender).ID;

        switch (commandName)
        {
            case "btnFirstPage":
                nCurPage = 1;
                break;

            case "btnNextPage":
                // Clamped at the last page, so "next" on page 5 of 5 stays on 5.
                nCurPage = nCurPage + 1;
                if (nCurPage > nPageCount)
                    nCurPage = nPageCount;
                break;

            case "btnPriorPage":
                if (nCurPage > 1)
                    nCurPage = nCurPage - 1;
                break;

            case "btnLastPage":
                nCurPage = nPageCount;
                break;

            default:
                // Go-to-page: unparseable or out-of-range input clears the box and returns without
                // rebinding. With 3 pages, "7" and "0" are cleared and "2" jumps to page 2.
                try
                {
                    int inputPage = Convert.ToInt32(txtGoToPage.Value);
                    if (inputPage > nPageCount)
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

                if (Convert.ToInt32(txtGoToPage.Value) < 1)
                {
                    txtGoToPage.Value = "";
                    return;
                }
                if (Convert.ToInt32(txtGoToPage.Value) > 0 && Convert.ToInt32(txtGoToPage.Value) <= nPageCount)
                    nCurPage = Convert.ToInt32(txtGoToPage.Value);
                else
                    return;

                break;
        }

        // Saved before binding because PageGridBind reads the page number from ViewState.
        ViewState["nCurPage"] = nCurPage;

        PageGridBind();
        ShowPageStatus();
    }

    protected void PageGridBind()
    {
        GridView CtrlGrid = (GridView)FindControl("CtrlGrid");

        // Without the grid there is nothing to bind, and ViewState page data is left as it was.
        if (CtrlGrid == null)
            return;

        DataTable resultDataTable = new DataTable();
        int nStartIndex = -1;
        int nCurPage = Convert.ToInt32(ViewState["nCurPage"].ToString());
        int totalCount = 0;

        GetPageGridDataSetInfo(ref resultDataTable, ref nStartIndex, nCurPage, ref totalCount);

        // nStartIndex holds the page count returned through the aPageCount ref parameter, and it
        // is stored as nPageCount.
        ViewState["nPageCount"] = nStartIndex;
        ViewState["totalCount"] = totalCount;
        CtrlGrid.DataSource = resultDataTable;
        CtrlGrid.DataBind();
    }

    protected void ShowPageStatus()
    {
        Label lblPageNavigate = (Label)FindControl("lblPageNavigate");
        int nCurPage = 1, nPageCount = 1, totalCount = 0;
        // All three entries must already be set by PageGridBind, since calling ToString on a
        // missing entry throws.
        nCurPage = Convert.ToInt32(ViewState["nCurPage"].ToString());
        nPageCount = Convert.ToInt32(ViewState["nPageCount"].ToString());
        totalCount = Convert.ToInt32(ViewState["totalCount"].ToString());
        string pageNavigate = "第" + nCurPage.ToString() + "页 / 共" + nPageCount + "页 " + totalCount + "条记录";
        SetPageBtn(nCurPage.ToString(), nPageCount.ToString(), btnFirstPage, btnPriorPage, btnNextPage, btnLastPage, this.btnGotoPage);
        lblPageNavigate.Text = pageNavigate;
    }

    /// <summary>
    /// Builds the query parameters from the current page, the grid's page size, the title box, the
    /// importance dropdown and the page's filters. The page and record totals are read back from
    /// info after the query call.
    /// </summary>
    protected void GetPageGridDataSetInfo(ref DataTable aDataTable, ref int aPageCount, int aPageIndex, ref int totalCount)
    {
        GridView CtrlGrid = (GridView)FindControl("CtrlGrid");
        NewBizWatchBll bll = new NewBizWatchBll();
        norviNia.Web.DataEntity.WorkWatch.ParameterInfo info = new norviNia.Web.DataEntity.WorkWatch.ParameterInfo();
        info.CurPageIndex = aPageIndex;
        info.PageSize = CtrlGrid.PageSize;
        info.Title = this.txtName.Text;
        info.WorkKind = workState;
        info.OperationUserOid = NewAssistant.RefUserOIDForMonitor;
        info.DepOid = depOid;
        // Reset first so callers see -1 pages and 0 records if the query throws.
        aPageCount = -1;
        totalCount = 0;

        info.BizEmunValue = 0;
        info.Importance = NewAssistant.GetWorkImportanceIntInDDL(ddlWorkImportance);

        aDataTable = bll.GetWorkBizInfoByDepOID(info);
        aPageCount = info.TotalPageNum;
        totalCount = info.TotalRecordNum;
    }

    /// <summary>
    /// 判断是否有子部门
    /// </summary>
    /// <returns></returns>
    protected bool JudgeSub(long oid)
    {
        // Counts the department's non-deleted children. Any database error is swallowed and
        // reported as having no sub-departments. The id is a long, so only digits go into the SQL.
        try
        {
            string sql = string.Format("select count(*) from eng_department where parentoid = {0} and isdeleted = 0", oid);
            int recordcoun = Convert.ToInt32(_dbHelper.ExecuteScalar(sql));
            if (recordcoun > 0)
                return true;
            else
                return false;
        }
        catch (Exception)
        { }

        return false;
    }

    protected void btnReturn_Click(object sender, EventArgs e)
    {
        // A department without sub-departments, or a failed check, goes to
        // MonitorMainForBasicLeader.aspx with depId. Otherwise it goes to MonitorMain.aspx with
        // Oid.
        if (!JudgeSub(retrunDepOid))
            Response.Redirect(string.Format("MonitorMainForBasicLeader.aspx?depId={0}", retrunDepOid));
        else
            Response.Redirect(string.Format("MonitorMain.aspx?Oid={0}", retrunDepOid));
    }

    protected void CtrlGrid_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // Header, footer and pager rows are skipped.
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            SysBizString sysCfg = SysBizString.Instance;
            HyperLink hyStatus = (HyperLink)e.Row.FindControl("hySubject");
            DataRowView drv = (DataRowView)e.Row.DataItem;

            if (hyStatus != null)
            {
                // The delayed flag is only passed for secrecy levels 0 and -1, matching the
                // tooltip rule further down.
                NewAssistant.setClassNameByImportance(hyStatus, int.Parse(drv["Importance"].ToString()), true, ((drv["SECRECYLEVEL"].ToString() == "0" || drv["SECRECYLEVEL"].ToString() == "-1") && drv["IsProcessDelayed"].ToString() == "1"), null);

                int nLeftLength;
                // Subject truncation length depends on screen width; for example, a width of 1366
                // gives 80 characters.
                if (NewAssistant.ClientScreenWidth >= 1400)
                    nLeftLength = 100;
                else if (NewAssistant.ClientScreenWidth >= 1280)
                    nLeftLength = 80;
                else
                    nLeftLength = 40;

                // Level 0 shows the subject and links to details. Level -1 adds a red star whose
                // markup stays outside the encoding so it renders. Any other level hides the
                // subject and leaves no link or tooltip.
                if (drv["SECRECYLEVEL"].ToString() == "0")
                {
                    hyStatus.ToolTip = drv["Subject"].ToString();

                    hyStatus.Text = HttpUtility.HtmlEncode(CutString(drv["Subject"].ToString(), nLeftLength));
                    hyStatus.NavigateUrl = "javascript:OpenWorkFlowDetialInfo(" + drv["PROCESSOID"].ToString() + ")";
                }
                else if (drv["SECRECYLEVEL"].ToString() == "-1")
                {
                    hyStatus.ToolTip = drv["Subject"].ToString();
                    hyStatus.Text = "<font color=red>★</font>" + HttpUtility.HtmlEncode(CutString(drv["Subject"].ToString(), nLeftLength)); ;
                    hyStatus.NavigateUrl = "javascript:OpenWorkFlowDetialInfo(" + drv["PROCESSOID"].ToString() + ")";
                }
                else
                {
                    hyStatus.Text = "<font color=red>★</font>保密业务";
                }

                if ((drv["SECRECYLEVEL"].ToString() == "0" || drv["SECRECYLEVEL"].ToString() == "-1") && drv["IsProcessDelayed"].ToString() == "1")
                {
                    // If ProcessLimitDate does not parse, this placeholder text is put in the
                    // tooltip instead.
                    var strLimitDate = "[格式异常]";
                    try
                    {
                        strLimitDate = DateTime.Parse(drv["ProcessLimitDate"].ToString()).ToString(SysBizString.Instance.TimeLimitUIFormat);
                    }
                    catch { }
                    hyStatus.ToolTip += "\r\n" + string.Format(SysBizString.Instance.ProcDelayedTipFmt, strLimitDate);
                }
            }

            Label l = (Label)e.Row.FindControl("lbPerformers");
            string allText = drv["CurDealUserName"].ToString().Trim();
            l.Text = HttpUtility.HtmlEncode(allText);
            // IndexOf > 0 means a comma after the first character, so several performers are shown
            // shortened, with the full list as a tooltip that appears in an alert on click.
            if (allText.IndexOf(",") > 0)
            {
                l.Text = HttpUtility.HtmlEncode(splitCurPerson(allText));
                l.ToolTip = splitCurPerson2(allText);
                l.CssClass = "hreflabel2";
                l.Attributes["onclick"] = "alert(this.title)";
            }

            // The state text is compared literally to the labels for "suspended" and "running" to
            // choose the links.
            string stateNameStr = drv["StateString"].ToString();
            HyperLink hlState = (HyperLink)e.Row.FindControl("hlState");
            hlState.Text = stateNameStr;

            if (stateNameStr == "已暂停")
            {
                hlState.ToolTip = "点击查看暂停信息";
                hlState.NavigateUrl = string.Format("javascript:viewsuspendinfo({0});", drv["PROCESSOID"]);
            }

            LinkButton lnkbtnCancel = (LinkButton)e.Row.FindControl("lnkbtnCancel");
            LinkButton lnkbtnSuspend = (LinkButton)e.Row.FindControl("lnkbtnSuspend");
            LinkButton lnkbtnResume = (LinkButton)e.Row.FindControl("lnkbtnResume");
            LinkButton lnkbtnDelete = (LinkButton)e.Row.FindControl("lnkbtnDelete");

            var subject = drv["SUBJECT"].ToString();
            // Escaped once and reused in every client-side confirmation script for this row.
            var escapedSubjectForJs = NewAssistant.GetJsAlertMsgStringForHref(subject, true, true);

            // Cancel depends only on configuration, not on the row's state.
            if (sysCfg.AllowMonitorCancelProcess)
            {
                lnkbtnCancel.Visible = true;
                lnkbtnCancel.OnClientClick = "return CancelProc('" + escapedSubjectForJs + "')";
            }

            if (stateNameStr == "运行中" && sysCfg.AllowMonitorSuspendProcess)
            {
                lnkbtnSuspend.Visible = true;
                lnkbtnSuspend.OnClientClick = "return SuspendProc('" + escapedSubjectForJs + "')";
            }

            if (stateNameStr == "已暂停" && sysCfg.AllowMonitorSuspendProcess)
            {
                lnkbtnResume.Visible = true;
                lnkbtnResume.OnClientClick = "return ResumeProc('" + escapedSubjectForJs + "')";
            }

            if (NewAssistant.ParseConfigBoolean("EnableProcDelete", false) && NewAssistant.IsCurrentUserCanDeleteProcess)
            {
                lnkbtnDelete.Visible = true;
                // The argument is "oid,subject". RowCommand splits it at the first comma, so
                // commas inside the subject survive.
                lnkbtnDelete.CommandArgument = string.Format("{0},{1}", drv["PROCESSOID"], subject);
                lnkbtnDelete.OnClientClick = "return confirmdelete('" + escapedSubjectForJs + "')";
            }
        }
    }

    /// <summary>
    /// Used only for process deletion in CtrlGrid_RowCommand.
    /// </summary>
    AsstBll asbll = new AsstBll();
    /// <summary>
    /// Joins at most the first 10 names and adds a total line when there is more than one name. For
    /// 12 names, the first 10 appear followed by the count 12. For 3 names, all appear with the
    /// count 3.
    /// </summary>
    private string splitCurPerson2(string allPerson)
    {
        string All = "";
        string[] AllArry = allPerson.Split(',');
        for (int i = 0; i < AllArry.Length; i++)
        {
            if (i < 10)
                All += AllArry[i] + ",";
        }

        All = All.TrimEnd(',');
        if (AllArry.Length > 1)
            All += String.Format("\r\n(等共{0}位)", AllArry.Length);

        return All;
    }
    /// <summary>
    /// Runs the grid's action commands. Any exception becomes a message box, and the grid is
    /// rebound afterwards.
    /// </summary>
    protected void CtrlGrid_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        try
        {
            if (e.CommandName == "CancelProc" || e.CommandName == "SuspendProc" || e.CommandName == "ResumeProc")
            {
                // For these three commands the argument is parsed as the process id.
                long pOid = System.Convert.ToInt64(e.CommandArgument.ToString());

                string reason = this.txtReason.Value;
                bool reasonContainsSms = false;
                // CheckSendSMSInStr returns the reason text to use and sets reasonContainsSms,
                // which is passed on to the handler calls.
                reason = NewAssistant.CheckSendSMSInStr(reason, ref reasonContainsSms);

                // Only cancel and suspend need a reason, so resume may run with none. This early
                // return also skips the rebind at the end.
                if (reason == "" && (e.CommandName == "CancelProc" || e.CommandName == "SuspendProc"))
                {
                    ShowMessageBox("没有填写原因。");
                    return;
                }
                HandlerBll bllTemp = new HandlerBll();
                if (e.CommandName == "CancelProc")
                {
                    if (!bllTemp.cancel(pOid, NewAssistant.CurrentUserOID, 0, true, reason, false, reasonContainsSms))
                    {
                        ShowMessageBox("中止失败：" + bllTemp.Error);
                    }
                }
                if (e.CommandName == "SuspendProc")
                {
                    if (!bllTemp.suspend(pOid, NewAssistant.CurrentUserOID, 0, true, reason, false, reasonContainsSms))
                    {
                        ShowMessageBox("暂停失败：" + bllTemp.Error);
                    }
                }
                if (e.CommandName == "ResumeProc")
                {
                    // Starts from the configured reset mode, which CheckLimitTimeResetModeInStr
                    // may then change based on the reason text.
                    int resetMode = NewAssistant.ParseConfigInt32("LimitTimeResetModeWhenResume", NewAssistant.LimitTimeResetMode_DefaultOption);
                    reason = NewAssistant.CheckLimitTimeResetModeInStr(reason, ref resetMode);

                    if (!bllTemp.resume(pOid, NewAssistant.CurrentUserOID, 0, true, reason, resetMode, false, reasonContainsSms))
                    {
                        ShowMessageBox("恢复失败：" + bllTemp.Error);
                    }
                }
            }
            else if (e.CommandName == "DeleteProc")
            {
                string argStr = e.CommandArgument.ToString();
                int pos = argStr.IndexOf(",");
                // Split at the first comma: the id comes before it and the subject after it.
                long pOid = System.Convert.ToInt64(argStr.Substring(0, pos));
                string subject = argStr.Substring(pos + 1);
                string errorString = asbll.DeleteProcess(NewAssistant.CurrentUserOID, pOid);
                // A null result means success, and only then is the deletion written to the
                // operation log.
                if (errorString == null)
                {
                    PublicAssistant.NewOperationLog(NewAssistant.CurrentUserOID, "办公", "协作门户", BaseHelper.GetClientIPInHttpRequest(Request), "ENG_PROCESS", "删除", pOid.ToString(), subject, "操作日志");
                }
                else
                {
                    ShowMessageBox(errorString);
                }
            }
        }
        catch (Exception ex)
        {
            // Errors from parsing or from the business calls are shown to the user instead of
            // propagating.
            ShowMessageBox(ex.Message);
        }
        // Rebinding after every handled command makes the grid show the new process states.
        PageGridBind();
        ShowPageStatus();
    }
    /// <summary>
    /// Used only by JudgeSub.
    /// </summary>
    DatabaseHelper _dbHelper = new DatabaseHelper();
}
