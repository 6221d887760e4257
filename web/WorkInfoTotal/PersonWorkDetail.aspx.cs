/*
 * Shows a paged grid of business processes for one selected user within a date range, with
 * optional deletion per row. Page_Load reads the query-string parameters into fields on every
 * request. On first load it also hides the delete column when deletion is not allowed, builds the
 * heading and runs a query. A query resets to page 1 and goes through btnPageButton_Click, which
 * stores the target page in ViewState; PageGridBind then fetches that page and saves the page
 * count and total for ShowPageStatus to display. Row binding formats each row's subject link,
 * state link and delete button, and RowCommand deletes a process and rebinds the current page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.Core.Database;
using norviNia.Utility;
using norviNia.Core;
using norviNia.Web.Common;
using norviNia.Web.DataEntity;
using norviNia.Web.Business.WorkStatistic;
using norviNia.Web.Business.Console;
using norviNia.Web.Business.CurWork;
using norviNia.Web.DataEntity.WorkStatistic;

public partial class WorkInfoTotal_PersonWorkDetail : BasePage
{
    /// <summary>
    /// Business category code from BizCharactercur. Only the value 50 reaches the detail query; any
    /// other value is sent as 0.
    /// </summary>
    protected int workClass;
    /// <summary>
    /// selectUserOid is the user whose list is shown, while userOid is passed to the query as the
    /// operating user.
    /// </summary>
    protected long selectUserOid;
    protected long userOid;
    protected long deptOid;
    protected string DateType;
    protected DateTime startDate;
    protected DateTime endDate;
    protected string UserOrder;
    protected string orderDireUser;
    /// <summary>
    /// Used by RowCommand for deletion; RowDataBound creates its own AsstBll for the sub-process
    /// count.
    /// </summary>
    AsstBll asbll = new AsstBll();
    /// <summary>
    /// Used only by JudgeSub.
    /// </summary>
    private norviNia.Core.Database.DatabaseHelper _dbHelper = new norviNia.Core.Database.DatabaseHelper();

    protected void Page_Load(object sender, EventArgs e)
    {
        // Parsed on every request, postbacks included, because these fields do not survive between
        // requests; a missing or non-numeric value throws here.
        userOid = long.Parse(GetParaValueAndJudge("userOid"));
        selectUserOid = long.Parse(GetParaValue("SelectUserOid"));
        deptOid =long.Parse(GetParaValue("deptOid"));
        DateType = GetParaValue("DateType");
        workClass = int.Parse(GetParaValue("BizCharactercur"));
        startDate = DateTime.Parse(GetParaValue("startDate"));
        endDate = DateTime.Parse(GetParaValue("endDate"));
        UserOrder = GetParaValue("UserOrder");
        orderDireUser = GetParaValue("orderDireUser");

        if (IsPostBack)
            txtName.Text = txtName.Text.Trim();
        if (!IsPostBack)
        {
            // 添加是否显示删除列的判断，只有开启配置开关，且当前用户拥有对应权限时才显示
            if (!NewAssistant.ParseConfigBoolean("EnableProcDelete", false) || !NewAssistant.IsCurrentUserCanDeleteProcess)
            { // 最后一列为删除列
                // Assumes the delete column is the last grid column, so adding a column after it
                // would hide the wrong one.
                this.CtrlGrid.Columns[this.CtrlGrid.Columns.Count - 1].Visible = false;
            }

            // The user's name is HTML-encoded before it goes into the label text.
            lblUserName.Text = string.Format("用户【{0}】{1} {2} 的业务列表", HttpUtility.HtmlEncode(UserBll.GetUserCNNameByOid(selectUserOid)), NewAssistant.GetTimeDescString(DateType, startDate, endDate), GetBizCharacter(workClass));

            ViewState["nCurPage"] = 1;
            // btnQuery_Click ignores its sender, so null is acceptable here.
            btnQuery_Click(null, null);
        }
    }

    protected void btnQuery_Click(object sender, EventArgs e)
    {
        ViewState["nCurPage"] = 1;
        // btnFirstPage is passed as sender because the switch in btnPageButton_Click keys on the
        // sender's ID, which selects page 1.
        btnPageButton_Click(this.btnFirstPage, null);
    }

    #region 分页事件
    protected void btnPageButton_Click(object sender, System.Web.UI.ImageClickEventArgs e)
    {
        int nCurPage = 1;
        int nPageCount = 1;
        // Before the first bind, the ViewState keys are absent and both values default to 1.
        if (ViewState["nCurPage"] != null)
            nCurPage = Convert.ToInt32(ViewState["nCurPage"].ToString());
        if (ViewState["nPageCount"] != null)
            nPageCount = Convert.ToInt32(ViewState["nPageCount"].ToString());
        HtmlInputText gotoValue = (HtmlInputText)FindControl("txtGoToPage");

        // The sender must be an ImageButton. Any ID other than the four navigation buttons, such
        // as the go-to button, falls to the default branch, which reads txtGoToPage.
        switch (((System.Web.UI.WebControls.ImageButton)sender).ID)
        {
            case "btnFirstPage":
                nCurPage = 1;
                break;
            case "btnNextPage":
                // Clamped to the last page, so page 3 of 3 stays at 3.
                nCurPage += 1;
                if (nCurPage > nPageCount)
                    nCurPage = nPageCount;
                break;
            case "btnPriorPage":
                // Never drops below 1.
                if (nCurPage > 1)
                    nCurPage -= 1;
                break;
            case "btnLastPage":
                nCurPage = nPageCount;
                break;
            default:
                // The typed value must be an integer in 1..nPageCount. Otherwise the box is
                // cleared and the method returns without rebinding: with 5 pages, "7" is cleared,
                // and "abc" throws in Convert and is cleared.
                try
                {
                    int inputPage = Convert.ToInt32(gotoValue.Value);
                    if (inputPage > nPageCount)
                    {
                        gotoValue.Value = "";
                        return;
                    }
                }
                catch
                {
                    gotoValue.Value = "";
                    return;
                }

                if (Convert.ToInt32(gotoValue.Value) < 1)
                {
                    gotoValue.Value = "";
                    return;
                }
                if (Convert.ToInt32(gotoValue.Value) > 0 && Convert.ToInt32(gotoValue.Value) <= nPageCount)
                {
                    nCurPage = Convert.ToInt32(gotoValue.Value);
                }
                else
                    return;
                break;
        }
        // Must be stored before PageGridBind, which reads the page index back from ViewState.
        this.ViewState["nCurPage"] = nCurPage;
        PageGridBind();
        ShowPageStatus();
    }

    protected void PageGridBind()
    {
        GridView gridview = (GridView)this.FindControl("CtrlGrid");
        if (gridview == null)
            return;

        DataTable dataTable = new DataTable();
        int totalCount = 0;
        // A sentinel of -1 that GetPageGridDataSetInfo overwrites.
        int nPageCount = -1;
        int nPageIndex = Convert.ToInt32(ViewState["nCurPage"].ToString());
        this.GetPageGridDataSetInfo(ref dataTable, ref nPageCount, nPageIndex, ref totalCount);
        // Saved so the next navigation click can clamp against it and ShowPageStatus can display
        // it.
        ViewState["nPageCount"] = nPageCount;
        ViewState["totalCount"] = totalCount;

        gridview.DataSource = dataTable;
        gridview.DataBind();
    }

    protected void ShowPageStatus()
    {
        Label label = (Label)this.FindControl("lblPageNavigate");
        int nCurPage = 1;
        int nPageCount = 1;
        int totalCount = 0;
        // Throws if PageGridBind has not yet stored these keys.
        nCurPage = Convert.ToInt32(ViewState["nCurPage"].ToString());
        nPageCount = Convert.ToInt32(ViewState["nPageCount"].ToString());
        totalCount = Convert.ToInt32(ViewState["totalCount"].ToString());
        // For example, page 2 of 5 with 37 rows reads "第2页 / 共5页 37条记录".
        string lblText = "第" + nCurPage.ToString() + "页 / 共" + nPageCount + "页 " + totalCount + "条记录";
        this.SetPageBtn(nCurPage.ToString(), nPageCount.ToString(), btnFirstPage, btnPriorPage, btnNextPage, btnLastPage, btnGotoPage);
        label.Text = lblText;
    }

    /// <summary>
    /// Fills paging and filter values on a ParameterInfo. The business call returns the rows and
    /// writes TotalPageNum and TotalRecordNum back onto the same object, and those totals are
    /// copied into the ref outputs.
    /// </summary>
    protected void GetPageGridDataSetInfo(ref DataTable aDataTable, ref int aPageCount, int aPageIndex, ref int totalCount)
    {
        GridView gridview = (GridView)this.FindControl("CtrlGrid");
        NewBizStatisticBll statisticBll = new NewBizStatisticBll();
        ParameterInfo para = new ParameterInfo();
        para.CurPageIndex = aPageIndex;
        para.PageSize = CtrlGrid.PageSize;
        // The name box acts as a title filter; it is trimmed on postback in Page_Load.
        para.Title = this.txtName.Text;

                if (workClass == 50)
                {
                    para.BizEmunValue = workClass;
        }
        else
        {
                    para.BizEmunValue = 0;
        }
                para.OperationUserOid = userOid;
                para.UserOid = selectUserOid;
                para.DepOid = this.deptOid;
                para.StartDate = this.startDate;
                // An end date at midnight becomes 23:59:59 of the same day, so the whole last day
                // is included.
                para.EndDate = this.endDate.AddDays(1).AddSeconds(-1);

        aPageCount = -1;
        totalCount = 0;

                aDataTable = statisticBll.GetBizCharacterDetialByUserOid(para);
                aPageCount = para.TotalPageNum;
                totalCount = para.TotalRecordNum;
    }

    #endregion

    protected void CtrlGrid_RowDataBound(Object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // The subject link may be absent from the row template, hence the null check.
            HyperLink hyper = (HyperLink)e.Row.FindControl("hySubject");
            DataRowView BankCard = (DataRowView)e.Row.DataItem;
            if (hyper != null)
            {
                // The row is flagged as delayed only when it is not secret (SECRECYLEVEL 0 or -1)
                // and IsProcessDelayed is "1".
                NewAssistant.setClassNameByImportance(hyper, int.Parse(BankCard["Importance"].ToString()), true, (BankCard["SECRECYLEVEL"].ToString() == "0" || BankCard["SECRECYLEVEL"].ToString() == "-1") && BankCard["IsProcessDelayed"].ToString() == "1", null);
                // A width of 1400 or more gives 102 characters, 1280 to 1399 gives 90, and below
                // that gives 70; a width of 1366 gives 90.
                int iCutLength = NewAssistant.ClientScreenWidth >= 1400 ? 102 : NewAssistant.ClientScreenWidth >= 1280 ? 90 : 70;
                // Level 0 gets a plain link and level -1 the same link with a red star. Any other
                // level shows only a fixed text, with no subject, tooltip or link.
                if (BankCard["SECRECYLEVEL"].ToString() == "0")
                {
                    hyper.ToolTip = BankCard["Subject"].ToString();
                    // Text is HTML-encoded because the hyperlink's text is rendered as raw markup,
                    // which is also how the star prefix below can carry a font tag.
                    hyper.Text = HttpUtility.HtmlEncode(CutString(BankCard["Subject"].ToString(), iCutLength));
                    hyper.NavigateUrl = "javascript:OpenWorkFlowDetialInfo(" + BankCard["PROCESSOID"].ToString() + ")";
                }
                else if (BankCard["SECRECYLEVEL"].ToString() == "-1")
                {
                    hyper.ToolTip = BankCard["Subject"].ToString();
                    hyper.Text = "<font color=red>★</font>" + HttpUtility.HtmlEncode(CutString(BankCard["Subject"].ToString(), iCutLength));
                    hyper.NavigateUrl = "javascript:OpenWorkFlowDetialInfo(" + BankCard["PROCESSOID"].ToString() + ")";
                }
                else
                {
                    hyper.Text = "<font color=red>★</font>保密业务";
                }

                if (BankCard["SECRECYLEVEL"].ToString() == "0" || BankCard["SECRECYLEVEL"].ToString() == "-1")
                {
                    if (BankCard["IsProcessDelayed"].ToString() == "1")
                    {
                        // Kept as the displayed limit date when limitdate fails to parse, since
                        // the catch swallows the error.
                        string strLimitDate = "[格式异常]";
                        try
                        {
                            strLimitDate = DateTime.Parse(BankCard["limitdate"].ToString()).ToString(norviNia.Web.Common.SysBizInfo.SysBizString.Instance.TimeLimitUIFormat);
                        }
                        catch { }
                        hyper.ToolTip = hyper.ToolTip + "\r\n" + string.Format(norviNia.Web.Common.SysBizInfo.SysBizString.Instance.ProcDelayedTipFmt, strLimitDate);
                    }
                }
            }
            string stateName = BankCard["ProcessStateName"].ToString();
            HyperLink hlState = (HyperLink)e.Row.FindControl("hlState");
            hlState.Text = stateName;
            // States are matched by literal display name; suspended and cancelled rows get script
            // links keyed by the process oid.
            if (stateName == "已暂停")
            {
                hlState.ToolTip = "点击查看暂停信息";
                hlState.NavigateUrl = string.Format("javascript:viewsuspendinfo({0});", BankCard["PROCESSOID"]);
            }
            else if (stateName == "被中止")
            {
                hlState.ToolTip = "点击查看中止信息";
                hlState.NavigateUrl = string.Format("javascript:viewcancelinfo({0});", BankCard["PROCESSOID"]);
            }

            //判断配置ENABLEPROCDELETE是否为true,如果不为true,则不能操作删除按钮
            if (NewAssistant.ParseConfigBoolean("EnableProcDelete", false) && NewAssistant.IsCurrentUserCanDeleteProcess)
            {
                // For finished processes with HideDeleteWhenHasSub enabled, the button is hidden
                // when any sub-process exists. If the count lookup throws, the button stays
                // visible.
                bool btnDeleteVisived = true;
                if (stateName == "已结束" && NewAssistant.ParseConfigBoolean("HideDeleteWhenHasSub", false))
                {
                    try
                    {
                        btnDeleteVisived = (new AsstBll().GetSubProcCount(long.Parse(BankCard["PROCESSOID"].ToString())) == 0);
                    }
                    catch { }
                }
                if (btnDeleteVisived)
                {
                    LinkButton lnkbtnDelete = (LinkButton)e.Row.FindControl("lnkbtnDelete");
                    var strJsAlertMsg = BankCard["SUBJECT"].ToString();
                    var strJsAlertMsgForHref = NewAssistant.GetJsAlertMsgStringForHref(strJsAlertMsg, true, true);
                    lnkbtnDelete.Visible = true;
                    // Packs "oid,subject"; RowCommand splits at the first comma, so commas inside
                    // the subject survive. For example, "123,a,b" gives oid 123 and title "a,b".
                    lnkbtnDelete.CommandArgument = string.Format("{0},{1}", BankCard["PROCESSOID"], strJsAlertMsg);
                    lnkbtnDelete.OnClientClick = "return confirmdelete('" + strJsAlertMsgForHref + "')";
                }
            }

        }
    }

    protected void CtrlGrid_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        try
        {
            if (e.CommandName == "DeleteProc")
            {
                string strArgument = e.CommandArgument.ToString();
                int nSplitIndex = strArgument.IndexOf(",");
                long aProcOid = Convert.ToInt64(strArgument.Substring(0, nSplitIndex));
                string strProcTitle = strArgument.Substring(nSplitIndex + 1);
                string strMsg = asbll.DeleteProcess(NewAssistant.CurrentUserOID, aProcOid);
                // A null return means the delete succeeded and is logged; any other string is
                // shown to the user.
                if (strMsg == null)
                {
                    PublicAssistant.NewOperationLog(NewAssistant.CurrentUserOID, "办公", "协作门户", BaseHelper.GetClientIPInHttpRequest(this.Request)
                        , "ENG_PROCESS", "删除", aProcOid + "", strProcTitle, "操作日志");
                }
                else
                    ShowMessageBox(strMsg);
            }
        }
        catch (Exception ex) { ShowMessageBox(ex.Message); }
        // Rebinds whatever the outcome, including an exception, using the page index still held in
        // ViewState.
        this.PageGridBind();
        this.ShowPageStatus();
    }

    protected bool JudgeSub(long oid)
    {
        try
        {
            // Counts non-deleted departments whose parent is the given oid; any error makes the
            // result false.
            int nCount = Convert.ToInt32(_dbHelper.ExecuteScalar(string.Format("select count(*) from eng_department where parentoid = {0} and isdeleted = 0", oid.ToString())));
            return nCount > 0;
        }
        catch
        {

        }
        return false;
    }
    /// <summary>
    /// A department with child departments returns to Main.aspx, any other to
    /// MainForBasicLeader.aspx. Dates are sent as yyyy-MM-dd along with the ordering parameters.
    /// </summary>
    protected void btnReturn_Click(object sender, EventArgs e)
    {
        //这里需要判断是从主管领导还是从单位咨询过来的
        if (JudgeSub(deptOid))
            Response.Redirect(string.Format("Main.aspx?Oid={0}&DateType={1}&StartDate={2}&EndDate={3}&UserOrder={4}&orderDireUser={5}", deptOid, DateType, startDate.ToString("yyyy-MM-dd"), endDate.ToString("yyyy-MM-dd"), UserOrder,orderDireUser));
        else
            Response.Redirect(string.Format("MainForBasicLeader.aspx?Oid={0}&DateType={1}&StartDate={2}&EndDate={3}&UserOrder={4}&orderDireUser={5}", deptOid, DateType, startDate.ToString("yyyy-MM-dd"), endDate.ToString("yyyy-MM-dd"), UserOrder,orderDireUser));
    }
}
