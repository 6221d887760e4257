/*
 * Shows one user's consignment relations in two grids. The upper grid, GViewInfo, lists relations
 * from GetRefuseConsign with a checkbox per row, and its records can be logged out in bulk. The
 * lower grid, LogOutedConsignReg, is paged on the server through GetOldConsignInfoByUserOID. Its
 * paging state lives in the ViewState keys nCurPage, nPageCount and nTotalRecordCount. Every
 * paging action goes through btnPageButton_Click, which updates nCurPage and then calls
 * PageGridBind, which fetches the page and stores the counts. ShowPageStatus runs last because it
 * reads those counts to set the navigation buttons and label.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using norviNia.Web.Business.ConsignReg;
using norviNia.Web.DataEntity.ConsignReg;
using norviNia.Web.Business.IMMessage;

/// <summary>
/// 注销委托关系
/// </summary>
public class ConsignReg_ConsignRegLogOut : BasePage
{
    /// <summary>
    /// Controls declared in the markup; PageGridBind, ShowPageStatus and the paging handler look
    /// several of them up again with FindControl rather than using these fields.
    /// </summary>
    protected ScriptManager ScriptManager1;
    protected Panel Panel1;
    protected GridView GViewInfo;
    protected Button Btn_LogOut;
    protected Panel Panel2;
    protected AjaxControlToolkit.CollapsiblePanelExtender CollapsiblePanelExtender2;
    protected Panel Panel3;
    protected GridView LogOutedConsignReg;
    protected Label lblPageNavigate;
    protected ImageButton btnFirstPage;
    protected ImageButton btnPriorPage;
    protected ImageButton btnNextPage;
    protected ImageButton btnLastPage;
    protected HtmlInputText txtGoToPage;
    protected ImageButton btnGotoPage;
    protected HtmlGenericControl CustomPager;
    protected Panel Panel4;
    protected AjaxControlToolkit.CollapsiblePanelExtender CollapsiblePanelExtender1;
    protected HtmlForm form1;

    #region 数据绑定
    /// <summary>
    /// 绑定GView控件
    /// </summary>
    private void DataBindGView()
    {
        // An empty result leaves the grid unbound; any other value must parse as a long, or
        // long.Parse throws.
        string UserOid = GetParaValueAndJudge("UserOid");
        if (UserOid != "")
        {
            ConsignRegBll crb = new ConsignRegBll();
            DataTable dt = crb.GetRefuseConsign(long.Parse(UserOid), 1);
            if (dt != null)
            {
                PageGridViewBind(GViewInfo, dt);
                // SetPageControl receives true as its third argument only when at least one row
                // came back, so the log-out button state follows whether the grid has records.
                if (dt.Rows.Count > 0)
                {
                    SetPageControl(Btn_LogOut, true, true, Btn_LogOut.Text);
                }
                else
                {
                    SetPageControl(Btn_LogOut, true, false, Btn_LogOut.Text);
                }
            }
        }
    }
    #endregion 数据绑定

    #region "Events"

    #region 页面事件

    protected void Page_Load(object sender, EventArgs e)
    {
        // On first load the upper grid is bound, then the lower grid is shown from page 1 by
        // reusing the query handler; later postbacks rely on ViewState for the paging values.
        if (!IsPostBack)
        {
            DataBindGView();
            ViewState["nCurPage"] = 1;
            btnQuery_Click(null, null); 
        }
    }
    #endregion 页面事件

    #region GView控件事件
    /// <summary>
    /// 页码克改变时,改变页数值和gridview绑定的数据
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void GViewInfo_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        // This grid uses the GridView's built-in paging, so each page change re-queries the full
        // table and lets the control pick the rows for the new index.
        GViewInfo.PageIndex = e.NewPageIndex;
        DataBindGView();
    }
    /// <summary>
    ///  选定行更改数据窗体的背景颜色
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void GViewInfo_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        ChangeRowColor(e);
    }
    #endregion GView控件事件

    #region (控件)事件

    /// <summary>
    /// 按当前页码绑定已注销委托关系的数据
    /// </summary>
    protected void PageGridBind()
    {
        //绑定concern gridview
        GridView gridConcern = (GridView)FindControl("LogOutedConsignReg");
        // Returning here skips GetPageGridDataSetInfo, so the ViewState counts are not refreshed.
        if (gridConcern == null)
        {
            return;
        }

        //声明参数接受变量
        DataTable datatableConcern;
        int nPageCount = -1;

        //设置被查询记录集的当前页码
        int nCurrPage = Convert.ToInt32(ViewState["nCurPage"].ToString());

        //得到数据集
        GetPageGridDataSetInfo(out datatableConcern, out nPageCount, nCurrPage);
        // Stored even when no data came back, in which case it is 0, so ShowPageStatus and the
        // Next/Last buttons see an empty set.
        ViewState["nPageCount"] = nPageCount;

        //如果没有得到结果，直接返回
        if (datatableConcern == null)
        {
            return;
        }

        //绑定myConcernGridView控件的记录集
        PageGridViewBind(gridConcern, datatableConcern);
    }

    /// <summary>
    /// 在翻页、查询之后调用
    /// 设置当前页面各种控制按钮状态，包括：
    ///                                记录总数的显示
    ///                                当前页的页码
    ///                                首页、上一页、下一页、末页按钮的状态
    ///                                转到按钮
    /// </summary>
    protected void ShowPageStatus()
    {
        //设置包含分页导航表格中的页码
        Label lblPageNavigate = (Label)FindControl("lblPageNavigate");

        int nCurPage = 1;   //表示当前所在页号
        int nPageCount = 1; //表示当前记录集的总页数
        int nTotalCount = 1;    //表示当前记录集的总的记录数
        // 获取页数
        nCurPage = Convert.ToInt32(ViewState["nCurPage"].ToString());
        nPageCount = Convert.ToInt32(ViewState["nPageCount"].ToString());
        nTotalCount = Convert.ToInt32(ViewState["nTotalRecordCount"].ToString());

        // With no pages, the current page and record total are forced to 0, so an empty result
        // shows page 0 of 0 with 0 records instead of page 1.
        if (nPageCount == 0)
        {
            nPageCount = 0;
            nCurPage = nPageCount;
            nTotalCount = nPageCount;
        }

        //使页面其他控制按钮正确显示应该出现的状态
        SetPageBtn(nCurPage.ToString(), nPageCount.ToString(), btnFirstPage, btnPriorPage, btnNextPage, btnLastPage, btnGotoPage);

        //设置记录总数及页数等显示信息
        lblPageNavigate.Text = GetPageInfo(nCurPage.ToString(), nPageCount.ToString(), nTotalCount.ToString());
    }

    /// <summary>
    /// 根据页码得到已注销委托关系的数据集合
    /// </summary>
    /// <param name="aDataTable">得到的记录集</param>
    /// <param name="aPageCount">总页数</param>
    /// <param name="aPageIndex">页码</param>
    protected void GetPageGridDataSetInfo(out DataTable aDataTable, out int aPageCount, int aPageIndex)
    {
        // 查出数据
        GridView gridConcern = (GridView)FindControl("LogOutedConsignReg");
        aPageCount = 0;
        aDataTable = null;
        int nCountTemp = 0;
        string UserOid = GetParaValueAndJudge("UserOid");
        if (UserOid != "")
        {
            ConsignRegBll crb = new ConsignRegBll();
            // The page index and the grid's PageSize are sent to the business layer, which does
            // the paging and returns the page count and total record count through out parameters.
            aDataTable = crb.GetOldConsignInfoByUserOID(long.Parse(UserOid), aPageIndex, gridConcern.PageSize, out aPageCount,out nCountTemp);

            // 存放数据，作分页导航
            if (aDataTable != null)
            {
                // The total record count is kept only when the page has rows; an empty or missing
                // table records 0.
                if (aDataTable.Rows.Count > 0)
                {
                    ViewState["nTotalRecordCount"] = nCountTemp;
                }
                else
                {
                    ViewState["nTotalRecordCount"] = 0;
                }
            }
            else
            {
                aDataTable = null;
                aPageCount = 0;
                ViewState["nTotalRecordCount"] = 0;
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

    #region 按钮事件

    protected void btnQuery_Click(object sender, EventArgs e)
    {
        // Starting from page 1 and passing btnFirstPage as sender makes the shared handler take
        // its first-page branch; the null event arguments are never read.
        ViewState["nCurPage"] = 1;
        btnPageButton_Click(btnFirstPage, null);
    }

    /// <summary>
    /// 所有GoTo、翻页的操作完成数据重绑。首先通过ImageButton按钮的ID判定进行那种操作，
    /// 然后在原页码ViewState["nCurPage"]的基础上进行相应的更改，最后调用方法进行数据绑定。同时调用ShowPageStatus()进行控件状态的判断设置。
    /// btnPageButton_Click(id): 首页(First)、末页(Last)、上页(Prior)、下页(Next)与地址栏跳转(Goto)的ImageButton按钮的事件
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnPageButton_Click(object sender, ImageClickEventArgs e)
    {
        int nCurPage = 1;
        int nPageCount = 1;
        // Missing ViewState values fall back to page 1 of 1.
        if (ViewState["nCurPage"] != null)
        {
            nCurPage = Convert.ToInt32(ViewState["nCurPage"].ToString());
        }
        if (ViewState["nPageCount"] != null)
        {
            nPageCount = Convert.ToInt32(ViewState["nPageCount"].ToString());
        }
        HtmlInputText txtGoToPage = (HtmlInputText)FindControl("txtGoToPage");
        // The sender must be an ImageButton because its ID picks the action; any ID not listed is
        // treated as the Go-to button and read from txtGoToPage.
        switch (((ImageButton)sender).ID)
        {
            case "btnFirstPage":
                nCurPage = 1;
                break;
            case "btnNextPage":
                // Next is clamped to the last page, for example page 3 of 3 becomes 4 and is set
                // back to 3.
                nCurPage += 1;
                if (nCurPage > nPageCount)
                {
                    nCurPage = nPageCount;
                }
                break;
            case "btnPriorPage":
                if (nCurPage > 1)
                {
                    nCurPage -= 1;
                }
                break;
            case "btnLastPage":
                nCurPage = nPageCount;
                break;
            default:
                {
                    try
                    {
                        // Text that is not a number, or a page beyond the count, clears the box
                        // and returns without rebinding, so ViewState keeps the old page; for
                        // example, entering 7 with 5 pages does nothing.
                        int tempPage = Convert.ToInt32(txtGoToPage.Value);
                        if (tempPage > nPageCount)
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

                    // Zero or negative pages are rejected the same way; only a value from 1 to
                    // nPageCount, such as 3 of 5, moves the grid.
                    if (Convert.ToInt32(txtGoToPage.Value) < 1)
                    {
                        txtGoToPage.Value = "";
                        return;
                    }

                    if (Convert.ToInt32(txtGoToPage.Value) > 0 && Convert.ToInt32(txtGoToPage.Value) <= nPageCount)
                    {
                        nCurPage = Convert.ToInt32(txtGoToPage.Value);
                    }
                    else
                    {
                        return;
                    }
                    break;
                }
        }
        // Stored before binding because PageGridBind reads the page number back from ViewState.
        ViewState["nCurPage"] = nCurPage;
        PageGridBind();
        ShowPageStatus();
    }
    #endregion 按钮事件
    /// <summary>
    /// 注销委托关系
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Btn_LogOut_Click(object sender, EventArgs e)
    {
        ArrayList ConsignRegOidList = new ArrayList();
        // Only rows of the upper grid's current page are examined; the checkbox is looked up in
        // cell 1 and the record key is the first DataKeys value of that row.
        foreach (GridViewRow GRow in GViewInfo.Rows)
        {
            CheckBox cb = (CheckBox)GRow.Cells[1].FindControl("CBox_Select");
            if (cb.Checked == true)
            {
                ConsignRegOidList.Add(GViewInfo.DataKeys[GRow.RowIndex][0].ToString());
            }
        }
        if (ConsignRegOidList.Count > 0)
        {
            ConsignRegBll crb = new ConsignRegBll();
            ConsignRegInfo crInfo=null;
            int Count = 0;
            for (int i = 0; i < ConsignRegOidList.Count; i++)
            {
                // Each selected record is logged out separately, so one failure does not stop the
                // others; the other party is sent a notice (the relation has been cancelled) only
                // when the record details can be read back.
                if (crb.LogOutConsignReg(long.Parse(ConsignRegOidList[i].ToString()), 2))
                {
                    crInfo = crb.GetConsignStruct(long.Parse(ConsignRegOidList[i].ToString()));
                    if (crInfo != null)
                    {
                        SendMesseng.SendConsignWebMsg(crInfo.Useroid, crInfo.Replaceuseroid, "我们之间建立的委托关系，已被我注销！", false);
                    }
                    // Counts successful log-outs even if no notice was sent.
                    Count++;
                }
            }
            if (Count > 0)
            {
                // Reports selected against successful items; for example, 3 checked with 2
                // succeeding gives 您共选择 3项，成功注销 2项！. Both grids are then rebound, with the lower
                // one back on page 1.
                string msg = "您共选择 " + ConsignRegOidList.Count.ToString() + "项，成功注销 " + Count.ToString()+ "项！";
                ShowMessageBox(msg);
                DataBindGView();
                ViewState["nCurPage"] = 1;
                btnQuery_Click(null, null); 
            }
            else
            {
                // When every log-out fails, only this message is shown and neither grid is
                // rebound.
                ShowMessageBox("注销指定委托关系失败！");
            }
        }
        else
        {
            ShowMessageBox("请您选择待注销的委托记录！");
        }
    }
    /// <summary>
    /// Applies the same row colouring as the upper grid.
    /// </summary>
    protected void LogOutedConsignReg_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        ChangeRowColor(e);
    }


    #endregion
}
