/*
 * Shows a paged, title-filterable list of processes for one department, business type and date
 * range, with every criterion read from query parameters on each request. On first load it hides
 * the delete column unless deletion is enabled and allowed, sets the heading and runs the query.
 * After that, queries, page buttons and deletes all pass through the ViewState keys nCurPage,
 * nPageCount and totalCount: PageGridBind writes them and ShowPageStatus reads them, so binding
 * must run before the status display. RowDataBound decorates each row by secrecy level, delay and
 * state, and the return button redirects to one of two home pages depending on whether the return
 * department has child departments.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using System.Data;


using norviNia.Core.Database;

public partial class WorkInfoTotal_DepWorkDetail : BasePage
{
    protected int workClass;                        //业务子类
    protected long userOid;                         //应用对象id
    protected long deptOid;                         //可操作部门Oid
    protected long retdeptOid;                      //返回的主页需要的部门Oid
    /// <summary>
    /// Never interpreted here: it is passed to the heading text and echoed back in the return URL.
    /// </summary>
    protected string DateType;                      //日期类型
    protected DateTime startDate;                   //开始日期
    protected DateTime endDate;                     //截止日期
    /// <summary>
    /// Not used for the list itself; it and orderdire are only carried back to the home page so it
    /// can restore its sort.
    /// </summary>
    protected string DepOrder;                      //部门工作量的排序字段
    protected string orderdire;                     //部门工作量的排序方向

    //业务功能
    private norviNia.Web.Business.CurWork.AsstBll asbll = new norviNia.Web.Business.CurWork.AsstBll();
    //数据服务对象
    private DatabaseHelper _dbHelper = new DatabaseHelper();

    /// <summary>
    /// 页面加载的时候
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Every parameter is parsed on each request, postbacks included, so a missing or malformed
        // value such as a startDate of "abc" throws from Parse before any event handler runs.
        this.userOid = Int64.Parse(base.GetParaValueAndJudge("userOid"));        //应用用户OID
        this.deptOid = Int64.Parse(base.GetParaValue("deptOid"));                //可操作部门OID
        this.retdeptOid = Int64.Parse(base.GetParaValue("retdeptOid"));          //返回的主页需要的部门Oid
        this.workClass = Int32.Parse(base.GetParaValue("BizCharactercur"));      //业务类型
        this.DateType = base.GetParaValue("DateType");                           //日期类型
        this.startDate = DateTime.Parse(base.GetParaValue("startDate"));         //开始日期
        // The end date is kept as given here; the query later widens it to the last second of that
        // day, while the return URL sends only the date part.
        this.endDate = DateTime.Parse(base.GetParaValue("endDate"));             //截止日期
        this.DepOrder = base.GetParaValue("DepOrder");                           //按什么类型排序
        this.orderdire = base.GetParaValue("orderdire");                         //排序方向

        if (IsPostBack)
        {
            // Page_Load runs before the postback event handlers, so the query always receives the
            // title filter without surrounding spaces.
            this.txtName.Text = this.txtName.Text.Trim();
        }
        
        if (!IsPostBack)
        {
            //设置控制权限
            if (!NewAssistant.ParseConfigBoolean("EnableProcDelete", false) || !NewAssistant.IsCurrentUserCanDeleteProcess)
            {
                // The last grid column is hidden when the EnableProcDelete setting is off (default
                // false) or the current user may not delete; RowDataBound checks the same two
                // conditions before showing a row's delete link.
                this.CtrlGrid.Columns[this.CtrlGrid.Columns.Count - 1].Visible = false;
            }

            this.lblDepName.Text = string.Format("【{0}】{1} {2} 的业务列表", norviNia.Web.Business.Console.DepBll.GetFullDepName(this.deptOid), NewAssistant.GetTimeDescString(this.DateType, this.startDate, this.endDate), base.GetBizCharacter(this.workClass));
            
            ViewState["nCurPage"] = 1;
            // Calling the query handler directly runs the first search through the same path a
            // user click takes, with page 1 selected.
            btnQuery_Click(null, null);
        }
    }

    /// <summary>
    /// 进入搜索结果页面
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnQuery_Click(object sender, System.EventArgs e)
    {
        //设置为第一页
        ViewState["nCurPage"] = 1;

        // The page handler chooses its action from the sender's ID, so passing btnFirstPage
        // selects the first-page case.
        btnPageButton_Click(btnFirstPage, null);
    }
    
    /// <summary>
    /// 分页按钮事件
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnPageButton_Click(object sender, ImageClickEventArgs e)
    {
        // These defaults apply while ViewState has no values; on the first query nPageCount is
        // still absent, so the next-page clamp would use 1.
        int nCurPageIndex = 1;          //当前页数
        int nPageCount = 1;             //页面数
        
        if (ViewState["nCurPage"] != null)
        {
            nCurPageIndex = System.Convert.ToInt32(ViewState["nCurPage"].ToString());

        }
        if (ViewState["nPageCount"] != null)
        {
            nPageCount = System.Convert.ToInt32(ViewState["nPageCount"].ToString());
        }
        
        HtmlInputText txtGoToPage;
        txtGoToPage = (HtmlInputText)this.FindControl("txtGoToPage");
        
        // The sender must be an ImageButton, because a null sender would throw here; that is why
        // btnQuery_Click passes btnFirstPage rather than null.
        string ctrlID = ((ImageButton)sender).ID;
        
        switch (ctrlID)
        {
            case "btnFirstPage":
                nCurPageIndex = 1;
                break;
            case "btnNextPage":
                // Next is clamped to the last page: on page 3 of 3, the index becomes 4 and is set
                // back to 3.
                nCurPageIndex += 1;
                if (nCurPageIndex > nPageCount)
                {
                    nCurPageIndex = nPageCount;
                }
                break;
            case "btnPriorPage":
                // Prior never goes below page 1.
                if (nCurPageIndex > 1)
                {
                    nCurPageIndex -= 1;
                }
                break;
            case "btnLastPage":
                nCurPageIndex = nPageCount;
                break;
            // Any other button is treated as go-to-page and reads the typed number. With 5 pages,
            // "7" clears the box and returns without rebinding, "0" or "-2" does the same, and "3"
            // moves to page 3.
            default:
                try
                {
                    //跳转到第几页
                    int pageNumber = Convert.ToInt32(txtGoToPage.Value);
                    if(pageNumber > nPageCount)
                    {
                        //防止高级浏览器自动填充的数据输入速度过快，导致自动填充的数据超过最大页数
                        txtGoToPage.Value = "";
                        return;
                    }
                }
                catch
                {
                    //处理用户输入过大的数值出溢出异常的情况
                    txtGoToPage.Value = "";
                    return;
                }
                if (System.Convert.ToInt32(txtGoToPage.Value) < 1)
                {
                    txtGoToPage.Value = "";
                    return;
                }
                if (System.Convert.ToInt32(txtGoToPage.Value) > 0 &&
                    System.Convert.ToInt32(txtGoToPage.Value) <= nPageCount)
                {
                    // The typed page becomes current only after it has passed both bounds checks
                    // above.
                    nCurPageIndex = System.Convert.ToInt32(txtGoToPage.Value);
                }
                else
                {
                    return;
                }
                break;
        }

        //显示当前页的信息
        ViewState["nCurPage"] = nCurPageIndex;
        PageGridBind();
        // The status call comes after binding so that it shows the page count and record total the
        // query just produced.
        ShowPageStatus();
    }

    /// <summary>
    /// 带分页的填充Grid内容
    /// </summary>
    protected void PageGridBind()
    {
        GridView dg;
        DataTable tb;
        int pc;
        int tc;
        int nCurPage;

        dg = (GridView)this.FindControl("CtrlGrid");
        if (dg == null)
        {
            // If the grid is missing, nothing is queried and the stored page count and total keep
            // their previous values.
            return;
        }

        tb = new DataTable();
        tc = 0;
        pc = -1;
        // PageGridBind assumes nCurPage has already been set; every caller sets it first, either
        // directly or through the page handler.
        nCurPage = System.Convert.ToInt32(ViewState["nCurPage"].ToString());

        GetPageGridDataSetInfo(ref tb, ref pc, nCurPage, ref tc);

        // These stored totals are what the next page-button click uses for its clamps and range
        // checks.
        ViewState["nPageCount"] = pc;
        ViewState["totalCount"] = tc;

        dg.DataSource = tb;
        dg.DataBind();
    }

    /// <summary>
    /// 分页显示分页的比例
    /// </summary>
    protected void ShowPageStatus()
    {
        Label lblCtrl = (Label)this.FindControl("lblPageNavigate");

        int nCurPageIndex = 1;
        int nPageCount = 1;
        int total = 0;

        nCurPageIndex = System.Convert.ToInt32(ViewState["nCurPage"].ToString());
        nPageCount = System.Convert.ToInt32(ViewState["nPageCount"].ToString());
        total = System.Convert.ToInt32(ViewState["totalCount"].ToString());

        // Produces text such as "第2页 / 共5页 48条记录": the current page, the page count and the total
        // record count.
        string outStr = "第" + nCurPageIndex.ToString() + "页 / 共" + nPageCount + "页 " + total + "条记录";

        // Passes the current page and the page count as strings, together with the five navigation
        // buttons, so the base page can set the buttons' state.
        base.SetPageBtn(nCurPageIndex.ToString(), nPageCount.ToString(), btnFirstPage, btnPriorPage, btnNextPage, btnLastPage, btnGotoPage);
        lblCtrl.Text = outStr;
    }

    /// <summary>
    /// 填充分页GridView
    /// </summary>
    /// <param name="aDataTable">查询结果表</param>
    /// <param name="aPageCount">页数</param>
    /// <param name="aPageIndex">当前页</param>
    /// <param name="totalCount">总记录数</param>
    protected void GetPageGridDataSetInfo(ref DataTable aDataTable, ref int aPageCount, int aPageIndex,ref int totalCount)
    {
        GridView dg;
        norviNia.Web.Business.WorkStatistic.NewBizStatisticBll dlstat;
        norviNia.Web.DataEntity.WorkStatistic.ParameterInfo info;

        dg = (GridView)this.FindControl("CtrlGrid");
        dlstat = new norviNia.Web.Business.WorkStatistic.NewBizStatisticBll();
        info = new norviNia.Web.DataEntity.WorkStatistic.ParameterInfo();

        info.CurPageIndex = aPageIndex;
        // The page size comes from the grid's own PageSize, so the query and the grid agree on how
        // many rows make up one page.
        info.PageSize = this.CtrlGrid.PageSize;
        info.Title = this.txtName.Text;

        // Only the value 50 is forwarded as the business value; every other workClass sends 0.
        if (workClass == 50)
        {
            info.BizEmunValue = workClass;
        }
        else
        {
            info.BizEmunValue = 0;
        }

        info.OperationUserOid = userOid;//应用用户Oid
        info.DepOid = deptOid;//部门Oid
        info.StartDate = this.startDate;//开始日期
        // An end date at midnight becomes 23:59:59 of the same day, so records from anywhere in
        // that last day fall inside the range.
        info.EndDate = this.endDate.AddDays(1).AddSeconds(-1);//结束日期

        aPageCount = -1;
        totalCount = 0;

        // The query receives the whole criteria object, including the title filter and the page to
        // fetch.
        aDataTable = dlstat.GetBizCharacterDetialByDepOid(info);

        // The page and record totals are read back from the same info object after the query call,
        // not from the returned table.
        aPageCount = info.TotalPageNum;                         //记录页数
        totalCount = info.TotalRecordNum;                       //记录总数
    }
    
    /// <summary>
    /// 判断部门是否有子部门
    /// </summary>
    /// <param name="oid"></param>
    /// <returns></returns>
    protected bool JudgeSub(long oid)
    {
        // Counts non-deleted rows in eng_department whose parentoid equals the given oid; any
        // count above zero means the department has children.
        string scmd = String.Format("select count(*) from eng_department where parentoid = {0} and isdeleted = 0", oid);
        try
        {
            int num = Convert.ToInt32(_dbHelper.ExecuteScalar(scmd));
            if (num > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        catch { }
        return false;
    }

    /// <summary>
    /// 返回到激活本窗口的窗口
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnReturn_Click(object sender, EventArgs e)
    {
        //判断返回是部门领导主页还是基层领导主页
        if (JudgeSub(retdeptOid))
        {
            // Dates are written as yyyy-MM-dd, and the sort field and direction are echoed back so
            // the home page can rebuild its previous view.
            base.Response.Redirect(String.Format("Main.aspx?Oid={0}&DateType={1}&StartDate={2}&EndDate={3}&DepOrder={4}&orderdire={5}", this.retdeptOid, this.DateType, this.startDate.ToString("yyyy-MM-dd"), this.endDate.ToString("yyyy-MM-dd"), this.DepOrder, this.orderdire));      //返回部门领导主页
        }
        else
        {
            base.Response.Redirect(String.Format("MainForBasicLeader.aspx?Oid={0}&DateType={1}&StartDate={2}&EndDate={3}&DepOrder={4}&orderdire={5}", this.retdeptOid, this.DateType, this.startDate.ToString("yyyy-MM-dd"), this.endDate.ToString("yyyy-MM-dd"), this.DepOrder, this.orderdire));    //返回基层领导主页
        }
    }

    /// <summary>
    /// 绑定每一行数据
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void CtrlGrid_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // Header, footer and pager rows are skipped; only data rows are decorated.
        if(e.Row.RowType == DataControlRowType.DataRow)
        {
            HyperLink hySubject = e.Row.FindControl("hySubject") as HyperLink;
            DataRowView dataRowValue = (DataRowView)e.Row.DataItem;
            if(hySubject != null)
            {
                // The row is styled by importance, and the delayed flag counts only when the
                // secrecy level is 0 or -1, so a confidential row never shows delay styling.
                NewAssistant.setClassNameByImportance(hySubject, int.Parse(dataRowValue["Importance"].ToString()), true, 
                    (dataRowValue["SECRECYLEVEL"].ToString() == "0" || dataRowValue["SECRECYLEVEL"].ToString() == "-1") 
                    && dataRowValue["IsProcessDelayed"].ToString() == "1", null);

                int len;
                // The subject is cut by client screen width: 108 characters at 1400 or wider, 90
                // from 1280 to 1399, and 60 below that. A width of 1366, for example, gives 90.
                if (NewAssistant.ClientScreenWidth >= 1400)
                {
                    len = 108;
                }
                else if (NewAssistant.ClientScreenWidth >= 1280)
                {
                    len = 90;
                }
                else
                {
                    len = 60;
                }

                if (dataRowValue["SECRECYLEVEL"].ToString() == "0")
                {
                    hySubject.ToolTip = dataRowValue["Subject"].ToString();
                    // The tooltip holds the full subject, while the visible text is cut first and
                    // then HTML-encoded.
                    hySubject.Text = HttpUtility.HtmlEncode(base.CutString(dataRowValue["Subject"].ToString(), len));
                    hySubject.NavigateUrl = "javascript:OpenWorkFlowDetialInfo(" + dataRowValue["PROCESSOID"].ToString() + ")";
                }
                else if (dataRowValue["SECRECYLEVEL"].ToString() == "-1")
                {
                    hySubject.ToolTip = dataRowValue["Subject"].ToString();
                    // Level -1 behaves like level 0, except that a red star is prefixed after
                    // encoding, so the star markup renders while the subject stays encoded.
                    hySubject.Text = "<font color=red>★</font>" + HttpUtility.HtmlEncode(base.CutString(dataRowValue["Subject"].ToString(), len));
                    hySubject.NavigateUrl = "javascript:OpenWorkFlowDetialInfo(" + dataRowValue["PROCESSOID"].ToString() + ")";
                }
                else
                {
                    // Any other secrecy level hides the subject entirely: it gets no tooltip, no
                    // link and only a fixed label.
                    hySubject.Text = "<font color=red>★</font>保密业务";
                }

                if (dataRowValue["SECRECYLEVEL"].ToString() == "0" || dataRowValue["SECRECYLEVEL"].ToString() == "-1")
                {
                    if (dataRowValue["IsProcessDelayed"].ToString() == "1")
                    {
                        // This fallback text stays in place when limitdate cannot be parsed,
                        // because the catch leaves it untouched.
                        string lmtDateStr = "[格式异常]";
                        try
                        {
                            lmtDateStr = DateTime.Parse(dataRowValue["limitdate"].ToString()).ToString(norviNia.Web.Common.SysBizInfo.SysBizString.Instance.TimeLimitUIFormat);
                        }
                        catch { }
                        // A new line built from ProcDelayedTipFmt and the limit date is appended
                        // to the tooltip, which still holds the full subject.
                        hySubject.ToolTip = hySubject.ToolTip + "\r\n"
                            + string.Format(norviNia.Web.Common.SysBizInfo.SysBizString.Instance.ProcDelayedTipFmt, lmtDateStr);
                    }
                }
            }
        
            string procState = dataRowValue["ProcessStateName"].ToString();
            // hlState is looked up with as and then used without a null check, so every data row
            // must contain that control.
            HyperLink hlState = e.Row.FindControl("hlState") as HyperLink;
            hlState.Text = procState;
            // Only the paused and aborted state names become links to their detail scripts; every
            // other state is shown as plain text.
            if(procState == "已暂停")
            {
                hlState.ToolTip = "点击查看暂停信息";
                hlState.NavigateUrl = string.Format("javascript:viewsuspendinfo({0});", dataRowValue["PROCESSOID"]);
            }
            else if(procState == "被中止")
            {
                hlState.ToolTip = "点击查看中止信息";
                hlState.NavigateUrl = string.Format("javascript:viewcancelinfo({0});", dataRowValue["PROCESSOID"]);
            }

            //判断是否显示删除按钮
            if (NewAssistant.ParseConfigBoolean("EnableProcDelete", false) && NewAssistant.IsCurrentUserCanDeleteProcess)
            {
                bool visiableBool = true;
                // When HideDeleteWhenHasSub is on and the process has ended, delete is shown only
                // if it has no sub-processes. A failed count leaves the link visible, because
                // visiableBool stays true.
                if (procState == "已结束" && NewAssistant.ParseConfigBoolean("HideDeleteWhenHasSub", false))
                {
                    try
                    {
                        //子业务个数
                        int subProCount = new norviNia.Web.Business.CurWork.AsstBll().GetSubProcCount(long.Parse(dataRowValue["PROCESSOID"].ToString()));
                        visiableBool = subProCount == 0;
                    }
                    catch { }
                }

                if (visiableBool)
                {
                    LinkButton lnkBtn = (LinkButton)e.Row.FindControl("lnkbtnDelete");

                    string subject = dataRowValue["SUBJECT"].ToString();
                    string jsSub = NewAssistant.GetJsAlertMsgStringForHref(subject, true, true);

                    lnkBtn.Visible = true;
                    // The argument takes the form "oid,subject". RowCommand splits it at the first
                    // comma, so "12,a,b" yields oid 12 and subject "a,b".
                    lnkBtn.CommandArgument = string.Format("{0},{1}", dataRowValue["PROCESSOID"], subject);
                    // The client-side confirm uses the escaped subject, and returning false from
                    // it cancels the postback.
                    lnkBtn.OnClientClick = "return confirmdelete('" + jsSub + "')";
                }
            }
        }
    }

    /// <summary>
    /// 删除业务
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void CtrlGrid_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        try
        {
            // Only DeleteProc is acted on; any other command falls through to the rebind below.
            if (e.CommandName == "DeleteProc")
            {
                string cmdArg = e.CommandArgument.ToString();
                int dotPos = cmdArg.IndexOf(",");
                long procOid = Convert.ToInt64(cmdArg.Substring(0, dotPos));
                string procSub = cmdArg.Substring(dotPos + 1);

                //删除操作
                string ret = asbll.DeleteProcess(NewAssistant.CurrentUserOID, procOid);

                if (ret == null)
                {
                    //执行成功, 则记录日志
                    norviNia.Core.PublicAssistant.NewOperationLog(NewAssistant.CurrentUserOID
                        , "办公"
                        , "协作门户"
                        , norviNia.Utility.BaseHelper.GetClientIPInHttpRequest(base.Request)
                        , "ENG_PROCESS"
                        , "删除"
                        , procOid.ToString()
                        , procSub
                        , "操作日志");//[办公][协作门户]
                }
                else
                {
                    base.ShowMessageBox(ret);
                }
            }
        }
        catch(Exception exp)
        {
            // Errors such as a malformed argument rejected by Convert are reported as a message
            // instead of failing the page.
            base.ShowMessageBox(exp.Message);
        }

        //刷新页面
        PageGridBind();
        ShowPageStatus();
    }
}
