/*
 * Lists the archived business items of one applying department in a paged grid, with a
 * business-plan filter and search fields for name, date range, attachment and user. On first load,
 * Page_Load checks the archive session flag, fills the plan dropdown and runs the first query. The
 * query button and every page button go through btnPageButton_Click. It stores the chosen page in
 * ViewState, and PageGridBind then asks ArchivesBll for that page through GetPageGridDataSetInfo
 * and saves the returned page count and total for ShowPageStatus. CtrlGrid_RowDataBound formats
 * each row, hides secret items from users without the secret-reading right and wires each row's
 * print link.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.Core;

using norviNia.Web.Common;
using norviNia.Utility;
using norviNia.Web.Common.SysBizInfo;
using norviNia.Web.Business.Console;
using norviNia.Web.Business.Archives;

public partial class Archives_Main : BasePage
{
    /// <summary>
    /// Parsed again on every request, postbacks included, and passed to the archive query as the
    /// viewing user.
    /// </summary>
    protected long userOid = 0;
    //业务申请单位ID
    protected long depOid = 0;
    //业务申请单位名称
    protected string DepName;
    protected void Page_Load(object sender, EventArgs e)
    {
        userOid = Int64.Parse(GetParaValueAndJudge("userOId"));
        // Without an OID the department id stays 0, the tip label replaces the CheckRight area,
        // and further down neither the dropdown nor the first query is bound.
        if (GetParaValue("OID") != "")
        {
            depOid = Int64.Parse(GetParaValue("OID"));
        }
        else
        {
            lblTips.Visible = true;
            CheckRight.Visible = false;
        }
        // The archive session flag is checked only on the first load; postbacks skip this block.
        if (!IsPostBack)
        {
            //权限认证
            if (Session["TopLinkGuiDang"] == null || Session["TopLinkGuiDang"].ToString() != "1")
            {
                // A missing flag or any value other than the string "1" clears the response and
                // shows an unauthorised-access error, and the return stops all binding.
                NewAssistant.ClearResponseAndShowError(Response, "未授权访问。");
                return;
            }
            DepName = GetParaValue("ShortName");
            lblDepName.Text = DepName;
            //绑定下拉列表
            if (GetParaValue("OID") != "")
            {
                // The dropdown is filled only here, because Items.Add appends and binding again on
                // a postback would add the entries a second time.
                BindDrpList(Int64.Parse(GetParaValue("OID")));
                // Page 1 is stored before the query because PageGridBind reads nCurPage back from
                // ViewState.
                ViewState["nCurPage"] = 1;
                // 绑定工作列表数据
                btnQuery_Click(null, null);
            }

        }

        // Copied on every request, so the hidden field always holds the current Incustombrowse
        // parameter.
        hidisIncustom.Value = GetParaValue("Incustombrowse");
    }

    protected void BindChk()
    {
    }

    /// <summary>
    /// 涉密业务信息
    /// </summary>
    /// <param name="no">涉密业务标识</param>
    /// <param name="isSecret">0不是涉密业务 1是涉密业务</param>
    /// <returns></returns>
    protected string GetBizType(string no, long isSecret)
    {
        // Only a non-secret item gets a name. The numeric no is parsed, narrowed to int and cast
        // to BusinessCharacterInfo, and the enum's ToString gives the member name, or the number
        // itself if no member matches. SysEnum maps that name to display text; isSecret 1 returns
        // an empty string.
        if (isSecret == 0)
        {
            string chr = ((norviNia.Web.DataEntity.BusinessCharacterInfo)(int)long.Parse(no)).ToString();
            return new norviNia.Web.DataEntity.SysEnum().GetBizCharacterByEnumValue(chr);
        }
        return "";
    }

    /// <summary>
    /// 涉密业务信息
    /// </summary>
    /// <param name="isright">是否具备涉密权限</param>
    /// <param name="no">涉密业务标识</param>
    /// <param name="isSecret">0不是涉密业务 1是涉密业务</param>
    /// <returns></returns>
    protected string GetBizType(bool isright, string no, long isSecret)
    {
        // A user with the secret right always gets the name, since isSecret is replaced by 0;
        // otherwise the real flag decides, so isright false with isSecret 1 gives "".
        if (isright)
        {
            return GetBizType(no, 0);
        }
        return GetBizType(no, isSecret);

    }

    /// <summary>
    /// 绑定下拉列表
    /// </summary>
    protected void BindDrpList(Int64 DepOid)
    {
        // The department's plans come back as a flat table, and the helper builds the tree from
        // its parentoid column, using name as the item text and oid as the value.
        DataTable ptable = DepBll.GetBizPlanByDepOid(DepOid);
        // Added before the tree items, so it is the first entry; its value -1 is what ends up in
        // bizPlanOid when it is selected.
        drpBizPlan.Items.Add(new ListItem("(全部)", "-1"));
        BaseHelper.WebBindTreeInDropDownListRecursive(this.drpBizPlan, ptable, null, null, null, "parentoid", null, false, "name", "oid", null, 111);
    }

    //查询按钮点击
    protected void btnQuery_Click(object sender, EventArgs e)
    {
        //执行查询操作
        ViewState["nCurPage"] = 1;
        // btnFirstPage is passed as the sender because the handler chooses its action from the
        // sender's ID, and a null sender would fail at the ImageButton cast.
        btnPageButton_Click(btnFirstPage, null);
    }

    //下一页、上一页、首页、尾页、跳转页的Click
    protected void btnPageButton_Click(object sender, ImageClickEventArgs e)
    {
        #region 得到翻页及当前页信息
        // These defaults of 1 apply while ViewState holds no values yet.
        int nCurrentPage = 1;
        int nPageCount = 1;
        if (ViewState["nCurPage"] != null)
        {
            nCurrentPage = Convert.ToInt32(ViewState["nCurPage"].ToString());
        }
        if (ViewState["nPageCount"] != null)
        {
            // This is the page count saved by the previous bind, so Next, Last and go-to are
            // checked against the last results rather than a fresh count.
            nPageCount = Convert.ToInt32(ViewState["nPageCount"].ToString());
        }
        #endregion
        #region 判断应当显示的页数

        HtmlInputText txtGoToPage = (HtmlInputText)this.FindControl("txtGoToPage");
        string strID = ((ImageButton)sender).ID;
        switch (strID)
        {
            case "btnFirstPage":
                {
                    nCurrentPage = 1;
                    break;
                }
            case "btnNextPage":
                {
                    // Next stops at the last page: on page 3 of 3 it stays at 3 and the same page
                    // is bound again.
                    nCurrentPage++;
                    if (nCurrentPage > nPageCount)
                    {
                        nCurrentPage = nPageCount;
                    }
                    break;
                }
            case "btnPriorPage":
                {
                    // Prior never goes below page 1.
                    if (nCurrentPage > 1)
                    {
                        nCurrentPage--;
                    }
                    break;
                }
            case "btnLastPage":
                {
                    nCurrentPage = nPageCount;

                    break;
                }
            // Any other sender ID is treated as a go-to request using the number typed in
            // txtGoToPage.
            default:
                try
                {
                    // Non-numeric input throws into the catch. Both that case and a page above the
                    // count clear the box and return without rebinding; for example, 7 with 5
                    // pages is rejected.
                    int nGoto = Convert.ToInt32(txtGoToPage.Value);
                    if (nGoto > nPageCount)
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
               // Zero or negative input is rejected the same way, so after these checks the number
               // lies in 1..nPageCount.
               if (Convert.ToInt32(txtGoToPage.Value) < 1)
                {
                    txtGoToPage.Value = "";
                    return;
                }
                if (Convert.ToInt32(txtGoToPage.Value) > 0 && Convert.ToInt32(txtGoToPage.Value) <= nPageCount)
                {
                    nCurrentPage = Convert.ToInt32(txtGoToPage.Value);
                }
                else
                {
                    return;
                }
                break;
        }
        // Saved before binding because PageGridBind reads the page back from ViewState.
        ViewState["nCurPage"] = nCurrentPage;
        #endregion
        // 绑定设计工作流数据
        PageGridBind();
        ShowPageStatus();
    }

    //翻页绑定设计工作流数据
    protected void PageGridBind()
    {
        // If the grid is absent this returns at once, leaving the count and total in ViewState as
        // they were.
        GridView CtrlGrid = (GridView)this.FindControl("CtrlGrid");
        if (CtrlGrid == null)
        {
            return;
        }
        DataTable aDataTable = new DataTable();
        int totalCount = 0;
        // These placeholder values are overwritten by GetPageGridDataSetInfo through its ref
        // parameters.
        int nPageCount = -1;
        int expageindex = Convert.ToInt32(ViewState["nCurPage"].ToString());
        //获取符合条件的记录
        GetPageGridDataSetInfo(ref aDataTable, ref nPageCount, expageindex, ref totalCount);

        // Stored before the null check, so ShowPageStatus and the next page click see the new
        // count and total even when no table came back.
        ViewState["nPageCount"] = nPageCount;
        ViewState["totalCount"] = totalCount;

        if (aDataTable == null)
        {
            return;
        }

        CtrlGrid.DataSource = aDataTable;
        CtrlGrid.DataBind();

    }
    protected void ShowPageStatus()
    {
        Label lblPageNavigate = (Label)this.FindControl("lblPageNavigate");

        int nCurrentPage = 1;
        int nPageCount = 1;
        int nTotalCount = 0;
        // All three values must already be in ViewState, where PageGridBind puts them.
        nCurrentPage = Convert.ToInt32(ViewState["nCurPage"].ToString());
        nPageCount = Convert.ToInt32(ViewState["nPageCount"].ToString());
        nTotalCount = Convert.ToInt32(ViewState["totalCount"].ToString());
        // For page 2 of 5 with 48 rows this reads "第2页 / 共5页 48条记录"; SetPageBtn then receives the
        // page and the count as strings along with the five navigation buttons.
        string strState = "第" + nCurrentPage.ToString() + "页 / 共" + nPageCount + "页 " + nTotalCount + "条记录";
        SetPageBtn(nCurrentPage.ToString(), nPageCount.ToString(), btnFirstPage, btnPriorPage, btnNextPage, btnLastPage, btnGotoPage);
        lblPageNavigate.Text = strState;

    }

    //获取符合条件的记录
    protected void GetPageGridDataSetInfo(ref DataTable aDataTable, ref int aPageCount, int aPageIndex, ref int totalCount)
    {
        //查询条件
        string aWhereClause = "";
        Int64 bizPlanOid = -1;
        // The test reads the item's text, not its value. For the (全部) item the text is not "-1",
        // so its value "-1" is parsed and bizPlanOid is still -1.
        if (drpBizPlan.SelectedItem.Text != "-1")
        {
            bizPlanOid = Int64.Parse(drpBizPlan.SelectedValue);
        }

        // GetArcInfoByDepOid gets the page index and the grid's page size, returns that page's
        // rows, and fills the page count and total through the ref arguments reset below.
        ArchivesBll CurDealwork = new ArchivesBll();
        aPageCount = -1;
        totalCount = 0;
        string strtimeTo;
        if (txtEndDate.Text != "")
        {
            DateTime currEndDate = DateTime.Parse(txtEndDate.Text);
            DateTime dwTo = currEndDate.AddDays(1);
            // AddDays(1) followed by AddSeconds(-1) turns an end date D into D 23:59:59, so the
            // to-time covers the whole last day; the string uses the current culture's format.
            strtimeTo = dwTo.AddSeconds(-1).ToString();
        }
        else
        {
            strtimeTo = "";
        }
        //获取数据
        aDataTable = CurDealwork.GetArcInfoByDepOid(depOid, txtName.Text, txtStartDate.Text, strtimeTo, txtAttach.Text, txtUserName.Text, aPageIndex, CtrlGrid.PageSize, ref aPageCount, ref totalCount, userOid, aWhereClause,bizPlanOid);

    }

    protected void CtrlGrid_RowDataBound(object sender, GridViewRowEventArgs e)
    {

        // Header, footer and pager rows are skipped; only data rows carry a DataRowView.
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            HyperLink hySecreter = (HyperLink)e.Row.FindControl("hySecreter");
            Label lblSecret = (Label)e.Row.FindControl("lblSecret");
            Label lbluser = (Label)e.Row.FindControl("lbluser");
            Label lblDep = (Label)e.Row.FindControl("lblDep");
            DataRowView rowView = (DataRowView)e.Row.DataItem;
            string title = rowView["name"].ToString();
            // Parsed for every data row, secret or not, because the print link below needs it.
            long processOID = long.Parse(rowView["PROCESSOID"].ToString());


            // The display length depends on the client screen width; for example, 1366 gives 90
            // and 1024 gives 70.
            int titleLen = NewAssistant.ClientScreenWidth >= 1400 ? 102 : NewAssistant.ClientScreenWidth >= 1280 ? 90 : 70;
            // Only the shortened text is displayed; the full title goes into the tooltip in both
            // visible branches.
            string dTitle = BaseHelper.GetSubStringByByteLen(title, 0, titleLen, "…");

            // Rows with SECRECYLEVEL "0" are shown to everyone. Any other level needs the
            // secret-reading right, which is checked for each row with the UserOid parameter.
            if (((DataRowView)e.Row.DataItem)["SECRECYLEVEL"].ToString() == "0")
            {
                if (hySecreter != null)
                {
                    hySecreter.Visible = true;
                    // The link opens the row's OID through the client OpenNewWindow function, and
                    // the NavigateUrl "#" keeps the anchor on the page.
                    hySecreter.Attributes.Add("onclick", string.Format("OpenNewWindow({0})", ((DataRowView)e.Row.DataItem)["OID"].ToString()));
                    hySecreter.NavigateUrl = "#";
                    hySecreter.Text = NewAssistant.ReplaceForInnerText(dTitle);
                    hySecreter.ToolTip = title;
                    NewAssistant.setClassNameByImportance(hySecreter, int.Parse(((DataRowView)e.Row.DataItem)["Importance"].ToString()));

                }
                if (lbluser != null)
                {
                    lbluser.Text = ((DataRowView)e.Row.DataItem)["CreateuserName"].ToString();
                }
                if (lblDep != null)
                {
                    lblDep.Text = GetFullDepName(long.Parse(((DataRowView)e.Row.DataItem)["catalogoid"].ToString()));
                }
            }
            else if (SysBizString.Instance.CanReadSecretItem(GetParaValue("UserOid")))
            {
                
                if (hySecreter != null)
                {
                    hySecreter.Visible = true;
                    hySecreter.Attributes.Add("onclick", string.Format("OpenNewWindow({0})", ((DataRowView)e.Row.DataItem)["OID"].ToString()));
                    hySecreter.NavigateUrl = "#";
                    // Same as the non-secret branch, except that a red star before the title marks
                    // the item as secret.
                    hySecreter.Text = "<font color=red>★</font>" + NewAssistant.ReplaceForInnerText(dTitle);
                    hySecreter.ToolTip = title;
                    NewAssistant.setClassNameByImportance(hySecreter, int.Parse(((DataRowView)e.Row.DataItem)["Importance"].ToString()));

                }
                if (lbluser != null)
                {
                    lbluser.Text = ((DataRowView)e.Row.DataItem)["CreateuserName"].ToString();
                }
                if (lblDep != null)
                {
                    lblDep.Text = GetFullDepName(long.Parse(((DataRowView)e.Row.DataItem)["catalogoid"].ToString()));
                }
            }
            else
            {
                // Users without the right see only the secret label; the title, creator and
                // department are not written for this row.
                if (lblSecret != null)
                {
                    lblSecret.Visible = true;
                    lblSecret.Text = "<font color=red>★</font>保密业务";
                }


            }

            // The print link is wired for every data row whatever its secrecy level, passing the
            // process id and a script-escaped full title to ShowPrint.
            HyperLink lnkDLTrace = (HyperLink)e.Row.FindControl("lnkDLTrace");
            if (lnkDLTrace != null)
            {
                lnkDLTrace.Attributes.Add("onclick", "javascript:ShowPrint(" + processOID + ", '" + NewAssistant.GetJsAlertMsgStringForHref(title, true, true) + "', -1)");
                lnkDLTrace.NavigateUrl = "#";
            }

        }

    }
}
