/*
 * Lists the current user's accepted work items in a grid, with links, error flags, time limits and
 * suspension marks, and lets the user filter, sort by tab and page through them. On first load,
 * Page_Load queries the stored procedure through InitWaitWorkToDataTable, then binds the result
 * from ViewState in InitWaitDataToCtrlGrid. Later postbacks from search, refresh or a tab click
 * clear ViewState["dsWaitWork"], which forces a new query. The filter text is built up in
 * ViewState["filterStyle"] before InitWaitDataToCtrlGrid runs. Each grid row is read by position
 * using ctrlGridFieldEnum, so the result's column order must match that enum.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Collections;
using System.Data.SqlClient;
using System.Text;
using norviNia.Web.DataEntity;
using norviNia.Web.Business;

public partial class CurWork_AcceptedWork : System.Web.UI.Page
{
    /// <summary>
    /// Tab definitions from the "ChannelUserView" user view; row i becomes menu item i, and its
    /// "Status" column decides the read filter for that tab.
    /// </summary>
    private DataTable dtFilter;
    /// <summary>
    /// Instance field that collects status codes when the cache has none; a new page object is made
    /// per request, so it starts null each time.
    /// </summary>
    private string strTrafficDealerStatus;

    /// <summary>
    /// dtFilter is loaded on every request, postbacks included, because MenuPost_MenuItemClick
    /// indexes its rows.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Because dtFilter is reloaded before any handler runs, its row order must stay the same
        // between requests for tab indexes to match.
        dtFilter = norviNia.Web.DataEntity.PageUtility.UserViews("ChannelUserView", ConstAssignConstant.const_FILTER_UNREAD);
        if (!IsPostBack)
        {
            // Queries with the common filter style; the bind call below then finds dsWaitWork
            // already set and does not query again.
            InitWaitWorkToDataTable(ConstAssignConstant.const_FILTER_STYLE_COMMON);
            InitWaitDataToCtrlGrid();
        }
    }

    /// <summary>
    /// Doubles each single quote so the value stays inside a quoted SQL literal, e.g. O'Neil
    /// becomes O''Neil; a null value becomes an empty string through Convert.ToString.
    /// </summary>
    private static string SqlQuote(object value)
    {
        return Convert.ToString(value).Replace("'", "''");
    }

    /// <summary>
    /// 初始化传入工作连发送者、状态、接收者等列表
    /// </summary>
    /// <param name="TempfilterStyle"></param>
    private void InitWaitWorkToDataTable(string TempfilterStyle)
    {
        //获取待办的工作信息
        string strTrafficDealerStatus = "";
        // Uses a cached comma list of status codes when one exists; otherwise it builds the list
        // from all task category statuses.
        if (Context.Cache["paraTrafficDealerStatus"] != null)
        {
            strTrafficDealerStatus = Context.Cache["paraTrafficDealerStatus"].ToString();
        }
        else
        {
            ArrayList array = TaskCategoryStatus.LoadAllStatus(TaskCategoryStatus.ColumnEnum.SourceType.ToString(), TaskCategoryStatus.ColumnEnum.DCode.ToString(), TaskCategoryStatus.ColumnEnum.DCodeName.ToString());
            for (int i = 0; i < array.Count; i++)
            {
                TaskCategoryStatus Category = (TaskCategoryStatus)array[i];
                // A status is kept if its source type is a workflow-started, taken-back or
                // assigned work, or if its code is the task take-back code.
                if (SourceType.StartWorkflowWork.Equals(Category.SourceType) || SourceType.TakenBackWork.Equals(Category.SourceType) || SourceType.UdtAssignWork.Equals(Category.SourceType)
                    || TaskCategoryStatus.DCodeEnum.TaskTakeBack.Equals(Category.DCode))
                {
                    // Each kept code is followed by a comma, so codes A and B give "A,B,";
                    // concatenating onto the null field starts from an empty string.
                    this.strTrafficDealerStatus += Category.DCode + ',';
                }
            }
             strTrafficDealerStatus = this.strTrafficDealerStatus;
        }
        // Passes three quoted arguments: the status list, the login ID and the filter text. The
        // filter text begins with " and ", so the procedure is handed a fragment to append.
        string strGetWaitWork = "EXEC Get_Accept_TrafficInfo_Receiver_NewList '" + SqlQuote(strTrafficDealerStatus) + "','" + SqlQuote(ucLogin.CurrentLoginID) + "','" + SqlQuote(TempfilterStyle) + "'";
        // Stores a copy of the result table in ViewState, so later postbacks can rebind and page
        // without querying again until the key is cleared.
        ViewState["dsWaitWork"] = Velrovik.Client.DBCallCenter.NetCenter.SqlValueBaseClass.DT("norviNia_CallCenter", strGetWaitWork).Copy();
    }

    protected void CtrlGrid_RowDataBound1(object sender, GridViewRowEventArgs e)
    {
        // Header, footer and pager rows are skipped; only data rows carry a DataRowView.
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            #region 添加指向各个工作详细信息页面的链接

            // All reads below index ItemArray by the enum's integer value, since GetHashCode on an
            // int enum returns that value (Subjects is 5, AssignOID is 24).
            DataRowView drv = (DataRowView)e.Row.DataItem;

            #region 主题

            HyperLink hlSubject = (HyperLink)e.Row.FindControl("hlSubject");

            // The subject is HTML-encoded before display; the link target "_top" opens it in the
            // whole window rather than a frame.
            hlSubject.Text = HttpUtility.HtmlEncode(drv.Row.ItemArray[ctrlGridFieldEnum.Subjects.GetHashCode()].ToString());
            hlSubject.Target = "_top";

            // SourceType chooses the link: 0 workflow work, 3 drafted work, 5 circulation, and any
            // other value the generic traffic detail page.
            switch (Convert.ToInt32(drv.Row.ItemArray[ctrlGridFieldEnum.SourceType.GetHashCode()]))
            {
                case 0:
                    // OperationForm.WorkFlowDealWork.ToString() yields the name
                    // "WorkFlowDealWork", which matches the first case in link and gives the
                    // WFDealWork.aspx URL. That URL is used only when the new UI is off.
                    string sURL = link(OperationForm.WorkFlowDealWork.ToString(), Convert.ToString(drv.Row.ItemArray[ctrlGridFieldEnum.AssignOID.GetHashCode()]), drv.Row.ItemArray[ctrlGridFieldEnum.DCode.GetHashCode()].ToString());
                    hlSubject.Attributes["onclick"] = "wrdnavstack.addCurrent(this);";
                    if (NewAssistant.newui)
                    {
                        if (NewAssistant.n_viewWorkInDialog==1)
                        {
                            // In dialog mode the link runs script that opens the item and
                            // refreshes the page when the dialog returns a value. The (string)
                            // cast needs AssignOID to hold a string, and a DBNull there throws.
                            hlSubject.NavigateUrl = "javascript: var ret=wkcomm_showwkui("+ (string)drv.Row.ItemArray[ctrlGridFieldEnum.AssignOID.GetHashCode()] + ",'wkitem'," + NewAssistant.n_viewWorkInDialog+"," + NewAssistant.n_isInECOS+"); if(ret != null) refreshme();";

                        }
                        else
                        {
                            // Without dialog mode, the new UI points to the item page on the
                            // NEWOAURL host with isInECOS=1.
                            sURL = NewAssistant.NEWOAURL + "/wf/workflow/wkitem?assignOID=" + (string)drv.Row.ItemArray[ctrlGridFieldEnum.AssignOID.GetHashCode()]+"&isInECOS=1";
                            hlSubject.NavigateUrl = sURL;
                          
                        }

                    }
                    else
                    {
                        hlSubject.NavigateUrl = sURL;
                    }
                    

                    break;
                case 3: //起草工作
                    hlSubject.Attributes["onclick"] = "wrdnavstack.addCurrent(this);";
                    if (NewAssistant.newui)
                    {
                        // For drafted work, remote and local new UI differ only when dialog mode
                        // is off: remote opens the local ActivityDetailByFlow page, and local
                        // opens the NEWOAURL item page.
                        if (NewAssistant.isRemote)
                        {
                            if (NewAssistant.n_viewWorkInDialog == 1)
                            {
                                hlSubject.NavigateUrl = "javascript: var ret=wkcomm_showwkui(" + (string)drv.Row.ItemArray[ctrlGridFieldEnum.AssignOID.GetHashCode()] + ",'wkitem'," + NewAssistant.n_viewWorkInDialog + "," + NewAssistant.n_isInECOS + "); if (ret != null) refreshme();";
                            }
                            else
                            {
                                hlSubject.NavigateUrl = "~/NewCollab/Task/ActivityDetailByFlow.aspx?flownodeOID=" + drv.Row.ItemArray[ctrlGridFieldEnum.FlowNodeOID.GetHashCode()] + "&AssignOID=" + drv.Row.ItemArray[ctrlGridFieldEnum.AssignOID.GetHashCode()] + "&RecordID=" + drv.Row.ItemArray[ctrlGridFieldEnum.ReceiverEmpOid.GetHashCode()];
                            }
                        } else {
                            if (NewAssistant.n_viewWorkInDialog == 1)
                            {
                                hlSubject.NavigateUrl = "javascript: var ret=wkcomm_showwkui(" + (string)drv.Row.ItemArray[ctrlGridFieldEnum.AssignOID.GetHashCode()] + ",'wkitem'," + NewAssistant.n_viewWorkInDialog + "," + NewAssistant.n_isInECOS + "); if (ret != null) refreshme();";
                            }
                            else
                            {
                                string sURL1 = NewAssistant.NEWOAURL + "/wf/workflow/wkitem?assignOID=" + (string)drv.Row.ItemArray[ctrlGridFieldEnum.AssignOID.GetHashCode()] + "&isInECOS=1";
                                hlSubject.NavigateUrl = sURL1;

                            }
                        }


                    }
                    else
                    {
                        // With the new UI off, drafted work opens the local flow activity detail
                        // page, keyed by flow node, assignment and receiver.
                        hlSubject.NavigateUrl = "~/NewCollab/Task/ActivityDetailByFlow.aspx?flownodeOID=" + drv.Row.ItemArray[ctrlGridFieldEnum.FlowNodeOID.GetHashCode()] + "&AssignOID=" + drv.Row.ItemArray[ctrlGridFieldEnum.AssignOID.GetHashCode()] + "&RecordID=" + drv.Row.ItemArray[ctrlGridFieldEnum.ReceiverEmpOid.GetHashCode()];

                    }
                    break;
                case 5://发起传阅的工作
                    StringBuilder sb00 = new StringBuilder();

                    // This path has no "~/" prefix, unlike the default branch, so the HyperLink
                    // resolves it relative to the current page's folder.
                    sb00.Append("ApplicationWare/TrafficManagent/TrafficInfoDetailWare.aspx");
                    sb00.Append("?Operation=");
                    sb00.Append("disposelog");
                    sb00.Append("&IDOID=");
                    sb00.Append(drv.Row.ItemArray[ctrlGridFieldEnum.OID.GetHashCode()]);
                    sb00.Append("&TitleCode=");
                    sb00.Append(drv.Row.ItemArray[ctrlGridFieldEnum.DCode.GetHashCode()]);                   
                    sb00.Append("&AssignOID=");
                    sb00.Append(drv.Row.ItemArray[ctrlGridFieldEnum.AssignOID.GetHashCode()]);
                    sb00.Append("&ProcessModelCode=");
                    sb00.Append(drv.Row.ItemArray[ctrlGridFieldEnum.ProcessModelCode.GetHashCode()]);
                    hlSubject.NavigateUrl = sb00.ToString();
                    break;
                default:
                    StringBuilder sb0 = new StringBuilder();

                    sb0.Append("~/ApplicationWare/TrafficManagent/TrafficInfoDetailWare.aspx");
                    sb0.Append("?Operation=");
                    sb0.Append("disposelog");
                    sb0.Append("&IDOID=");
                    sb0.Append(drv.Row.ItemArray[ctrlGridFieldEnum.OID.GetHashCode()]);
                    sb0.Append("&TitleCode=");
                    sb0.Append(drv.Row.ItemArray[ctrlGridFieldEnum.DCode.GetHashCode()]);
                    sb0.Append("&AssignOID=");
                    sb0.Append(drv.Row.ItemArray[ctrlGridFieldEnum.AssignOID.GetHashCode()]);
                    sb0.Append("&ProcessModelCode=");
                    sb0.Append(drv.Row.ItemArray[ctrlGridFieldEnum.ProcessModelCode.GetHashCode()]);
                    hlSubject.NavigateUrl = sb0.ToString();
                    break;
            }

            #endregion


            #region 活动名称链接

            // The activity name link follows the same new-UI and dialog switches as the subject;
            // the old UI opens the workflow activity page by workflow ID.
            HyperLink hlActivityName = (HyperLink)e.Row.FindControl("hlActivityName");
            if (NewAssistant.newui)
            {
                if (NewAssistant.n_viewWorkInDialog == 1)
                {
                    hlActivityName.Attributes["onclick"] = "wrdnavstack.addCurrent(this);";

                    hlActivityName.NavigateUrl = "javascript: var ret=wkcomm_showwkui(" + (string)drv.Row.ItemArray[ctrlGridFieldEnum.AssignOID.GetHashCode()] + ",'wkitem'," + NewAssistant.n_viewWorkInDialog + "," + NewAssistant.n_isInECOS + "); if (ret != null) refreshme();";

                }
                else
                {
                    string sURL1 = NewAssistant.NEWOAURL + "/wf/workflow/wkitem?assignOID=" + (string)drv.Row.ItemArray[ctrlGridFieldEnum.AssignOID.GetHashCode()] + "&isInECOS=1";
                    hlActivityName.NavigateUrl = sURL1;

                }


            }
            else
            {
                hlActivityName.Attributes["onclick"] = "wrdnavstack.addCurrent(this);";
                hlActivityName.NavigateUrl = "~/ApplicationWorkflow/workflowdoc/Active.aspx?wid=" + drv.Row.ItemArray[ctrlGridFieldEnum.WorkflowID.GetHashCode()] + "&OnlyUseOID=1&apppath=norviNia";
            }

            #endregion


            #endregion

            #region 错误信息
            Label lbErrMsg = (Label)e.Row.FindControl("labErrMsg");
            string ErrorMsg = "";

            // Both flags are compared to GlobalValues.sTrueValue without regard to case; if both
            // are set, only the inbound error text is shown, because it is checked first.
            if (drv.Row.ItemArray[ctrlGridFieldEnum.FromFlowError.GetHashCode()].ToString().ToLower() == GlobalValues.sTrueValue.ToLower())
            {
                ErrorMsg = "转入异常!";
            }
            else if (drv.Row.ItemArray[ctrlGridFieldEnum.ToFlowError.GetHashCode()].ToString().ToLower() == GlobalValues.sTrueValue.ToLower())
            {
                ErrorMsg = "流转异常!";
            }
            // The label is shown only when one of the two error flags produced a message.
            if (ErrorMsg.ToLower() == string.Empty.ToLower())
            {
                lbErrMsg.Visible = false;
            }
            else
            {
                lbErrMsg.Visible = true;
                lbErrMsg.Text = ErrorMsg;
            }

            #endregion

            #region 办理限时
            Label lbLimitDays = (Label)e.Row.FindControl("lbLimitDays");
            string sDays = drv.Row.ItemArray[ctrlGridFieldEnum.LimitDays.GetHashCode()].ToString();
            // The value 1000 is shown as 无限 ("unlimited"); any other value is shown as it is,
            // including an empty string for a null.
            if (sDays == "1000")
            {
                lbLimitDays.Text = "无限";
            }
            else
            {
                lbLimitDays.Text = sDays;
            }



            #endregion

            #region 业务性质
            Label labXZ = (Label)e.Row.FindControl("labXZ");
            // Reads BizCharacter (index 40), not BUSINESSCHARACTER (index 4).
            string strBizCharacter = drv.Row.ItemArray[ctrlGridFieldEnum.BizCharacter.GetHashCode()].ToString();
            string strtagUser = drv.Row.ItemArray[ctrlGridFieldEnum.TagUser.GetHashCode()].ToString();
            // The label may be missing from the row template, so it is checked for null. Unlike
            // the error flags, this match is case-sensitive.
            if (labXZ != null)
            {
                if (strBizCharacter.Equals(GlobalValues.sTrueValue))
                {
                    // The text holds raw markup, and TagUser is set as its tooltip.
                    labXZ.Text = "<span class='Text-T'>停办</span>";
                    labXZ.ToolTip = strtagUser;
                }
                else
                {
                    labXZ.Text = "";

                }
            }
            #endregion
        }

    }

    protected void btnSearch_Click(object sender, EventArgs e)
    {
        // Going back to page one and clearing the cached table makes the rebind query again with
        // the current subject text.
        ViewState["intPageNumber"] = 1;
        ViewState["dsWaitWork"] = null;
        InitWaitDataToCtrlGrid();
    }

    private void InitWaitDataToCtrlGrid()
    {
        // An empty subject gives the always-true "1=1"; otherwise a LIKE match with quotes
        // escaped, e.g. abc becomes Subjects like '%abc%'.
        if (String.IsNullOrEmpty(this.txtSubject.Text.Trim()))
            ViewState["Search"] = "1=1";
        else
            ViewState["Search"] = "Subjects like '%" + SqlQuote(this.txtSubject.Text.Trim()) + "%'";
        
        ViewState["Chang"] = ConstAssignConstant.const_FLAGOPASSIGNED;
        if (this.ddlWorkImportance.SelectedIndex >= 0)
        {
            // Adding to ViewState["filterStyle"] when it is null starts from an empty string, so
            // the fragment becomes " and WorkImportance='x'".
            ViewState["filterStyle"] += " and WorkImportance='" + this.ddlWorkImportance.SelectedValue + "'";
        }

        if (ViewState["dsWaitWork"] == null)
        {
            // The procedure receives filterStyle plus " and " plus the search text, e.g. " and
            // IsRead=0 and 1=1"; with no filter style this is " and 1=1".
            InitWaitWorkToDataTable(ViewState["filterStyle"] + " and " + ViewState["Search"]);
        }
        // The filter is cleared after use, so each call builds it again from the menu and dropdown
        // state it finds.
        ViewState["filterStyle"] = null;
        // Needs dsWaitWork to be set by now; the grid binds to its default view.
        this.CtrlGrid.DataSource = ((DataTable)ViewState["dsWaitWork"]).DefaultView;
        this.CtrlGrid.DataBind();

    }

    /// <summary>
    /// 刷新页面
    /// </summary>
    /// <param name="sender">事件源</param>
    /// <param name="e">事件</param>
    protected void btnRefresh_Click(object sender, EventArgs e)
    {
        // Clearing both the cached table and the field makes the next bind query again and collect
        // the status codes again when none are cached.
        ViewState["dsWaitWork"] = null;
        strTrafficDealerStatus=null;
        InitWaitDataToCtrlGrid();
    }

    protected void MenuPost_MenuItemClick(object sender, MenuEventArgs e)
    {
        ViewState["filterStyle"] = "";
        int SelectIndex;
        // A top-level item is located among MenuPost.Items, and a child item among its parent's
        // children; that position then indexes dtFilter rows.
        if (e.Item.Parent == null)
        {
            SelectIndex = MenuPost.Items.IndexOf(e.Item);
        }
        else {
            SelectIndex = e.Item.Parent.ChildItems.IndexOf(e.Item);
        }
        ViewState["intPageNumber"] = "1";
        if (MenuPost.Items.Count == 0)
        { }
        else
        {
            // Child lists are cleared from the bottom up before the top-level list is emptied and
            // built again.
            foreach (MenuItem item in MenuPost.Items)
            {
                if (item.ChildItems.Count > 0)
                {
                    foreach (MenuItem childitem in item.ChildItems)
                    {
                        childitem.ChildItems.Clear();
                    }
                }

                item.ChildItems.Clear();
            }
        }
        MenuPost.Items.Clear();

        InitializeComponent();
        MenuItem menuitem = null;
        // Item values are the row indexes given by LoadMenuPost, so "2" and "4" are the tabs built
        // from dtFilter rows 2 and 4.
        switch (e.Item.Value)
        {
            case "2"://办理限时
                ViewState["sortColumn"] = "creatdateordering";
                string sMaxLimitdays = "MaxLimitDays";
                ViewState["sortOrderType"] = "asc";
                // Rebuilds the tabs with the clicked one marked selected; sortOrderType was just
                // set to "asc", so the first branch runs and the result is MaxLimitDays in
                // descending order.
                LoadMenuPost(SelectIndex);
                if ("ASC".Equals(Convert.ToString(ViewState["sortOrderType"]).ToUpper()))
                {
                    ViewState["sortColumn"] = sMaxLimitdays;
                    ViewState["sortOrderType"] = "desc";

                    menuitem = (MenuItem)MenuPost.Items[SelectIndex];
                }
                else
                {
                    ViewState["sortColumn"] = sMaxLimitdays;
                    ViewState["sortOrderType"] = "asc";

                    menuitem = (MenuItem)MenuPost.Items[SelectIndex];
                }
                if (menuitem != null)
                    menuitem.Selected = true;
                break;
            case "4"://发送时间
                ViewState["sortColumn"] = "creatdateordering";
                ViewState["sortOrderType"] = "asc";
                // sortOrderType is set to "asc" just above, so the first branch runs and the final
                // state is creatdateordering in descending order.
                LoadMenuPost(SelectIndex);
                if ("ASC".Equals(Convert.ToString(ViewState["sortOrderType"]).ToUpper()))
                {
                    ViewState["sortOrderType"] = "desc";
                    menuitem = (MenuItem)MenuPost.Items[SelectIndex];
                }
                else
                {
                    ViewState["sortOrderType"] = "asc";
                    menuitem = (MenuItem)MenuPost.Items[SelectIndex];
                }
                if (menuitem != null)
                    menuitem.Selected = true;
                break;
            default:
                ViewState["sortColumn"] = "creatdateordering";
                ViewState["sortOrderType"] = "desc";
                // Other tabs rebuild the menu with none selected and sort by creatdateordering in
                // descending order.
                LoadMenuPost();
                break;
        }

        ViewState["filterStyle"] += " and " + Convert.ToString(ViewState["dFilterLogicalExpression"]);
        // A tab whose Status is empty shows unread items (IsRead=0); any other Status shows read
        // items. SelectIndex must be a valid dtFilter row.
        if ("".Equals(Convert.ToString(dtFilter.Rows[SelectIndex]["Status"])))
        {
            ViewState["filterStyle"] += " and IsRead=0";
        }
        else {
            ViewState["filterStyle"] += " and IsRead<>0";
        }        
        // Clears the cached table so the bind below queries again with the new filter.
        ViewState["dsWaitWork"] = null;
        InitWaitDataToCtrlGrid();
    }

    protected void btnPageButton_Click(object sender, ImageClickEventArgs e)
    {
        int intCurrentPageNumber = 0;

        // Unknown command arguments leave the page number at 0. "previous" and "next" work from
        // the hidden current page field, and "last" from the page count.
        switch (((ImageButton)sender).CommandArgument)
        {
            case "first":
                intCurrentPageNumber = 1;

                break;

            case "previous":
                intCurrentPageNumber = Convert.ToInt32(hidPageNumber.Value) - 1;
                break;

            case "next":
                intCurrentPageNumber = Convert.ToInt32(hidPageNumber.Value) + 1;
                break;

            case "last":
                intCurrentPageNumber = Convert.ToInt32(hidPageCount.Value);
                break;
            case "Goto":
                // An empty box or text that is no page number counts as 0, so it goes to page 1.
                int intGoToPage;
                int.TryParse(this.txtGoToPage.Value, out intGoToPage);
                // A number above the page count is clamped to the last page.
                if (intGoToPage > Convert.ToInt32(hidPageCount.Value))
                {
                    intCurrentPageNumber = Convert.ToInt32(hidPageCount.Value);
                }
                else if (intGoToPage < 1)
                {
                    intCurrentPageNumber = 1;
                }
                else
                {
                    intCurrentPageNumber = intGoToPage;
                }

                break;
        }

        ViewState["intPageNumber"] = intCurrentPageNumber;
        //初始化数据
        InitWaitDataToCtrlGrid();
    }

    /// <summary>
    /// Passing -1 matches no row index, so every tab comes out unselected.
    /// </summary>
    public void LoadMenuPost()
    {
        LoadMenuPost(-1);
    }

    /// <summary>
    /// 显示行数 SelectIndex
    /// </summary>
    /// <param name="SelectIndex"></param>
    public void LoadMenuPost(int SelectIndex)
    {
        // Empties the menu first so tabs are not added twice; the click handler has already
        // cleared it once.
        InitializeComponent();

        for (int i = 0; i < dtFilter.Rows.Count; i++)
        {
            // Each tab shows the row's TabShowtxt, and its value is the row index as text, which
            // the click handler switches on.
            MenuItem subitemParent = new MenuItem(dtFilter.Rows[i]["TabShowtxt"].ToString(), i.ToString());

            subitemParent.Selected = false;
            MenuPost.Items.Add(subitemParent);
            if (SelectIndex == i)
            {
                subitemParent.Selected = true;
            }
        }
        this.MenuPost.DataBind();

    }


    public void InitializeComponent()
    {
        this.MenuPost.Items.Clear();

    }

    #region 通过传入状态来
    /// <summary>
    /// Maps a form type name to its page URL with AssignOID in the query string; an unmatched name
    /// returns an empty string.
    /// </summary>
    private string link(string OFormType, string AssignOID, string strCode)
    {
        string sURL = "";
        switch (OFormType)
        {
            case "WorkFlowDealWork":
                sURL = "~/FlowEngineWorkFlow/WFDealWork.aspx?OperateSource=2&AssignOID=" + AssignOID;
                break;
            case "FlowBackDealWork":
                sURL = "~/FlowEngineWorkFlow/FlowBackDealWork.aspx?AssignOID=" + AssignOID;
                break;
            case "DealWork":
                sURL = "~/WorkFlow/DealLastExcWork.aspx?AssignOID=" + AssignOID;
                break;
            case "DealWaitWork":
                sURL = "~/CurWork/DealWaitWork.aspx?AssignOID=" + AssignOID;
                break;
        }

        return sURL;
    }
    #endregion

}

/*
 转发类型枚举
 * Consigner = 0,发起人
 * ReAssigner=1,转发人
 * Assigner=2,呈送人
 * ReRecipient=3,转发接收人
 * Recipient=4;
 * */
public enum ForwardTypeEnum
{
    /// <summary>
    /// Roles in a forwarding chain, with values 0 to 4 as listed in the comment above.
    /// </summary>
    Consigner = 0, ReAssigner = 1, Assigner = 2, ReRecipient = 3, Recipient = 4
}
/*
 * 人员状态 
 * 0--代签收；
 * 1--已签收；
 * 2--已转发；
 * 3--已呈送；
 * 4--已回退；
 * 5--已驳回；
  */
public enum EmpStatusEnum
{
    /// <summary>
    /// 0--代签收；
    /// </summary>
    AlreadyAccept = 0,
    /// <summary>
    /// 1--已签收；
    /// </summary>
    Accepted = 1,
    /// <summary>
    /// 2--已转发；
    /// </summary>
    ReAssigned = 2,
    /// <summary>
    /// 3--已呈送；
    /// </summary>
    Assigned = 3,
    /// <summary>
    ///  4--已回退；
    /// </summary>
    BackWorked = 4,
    /// <summary>
    ///  5--已驳回;
    /// </summary>
    RejectWorked = 5
}
/// <summary>
/// 控件表格全部属性
/// </summary>
public enum ctrlGridFieldEnum
{
    /// <summary>
    /// Members are read in declaration order as column positions, starting with OID at 0. Adding,
    /// removing or reordering a member changes which result column every grid read uses.
    /// </summary>
    OID,
    SecrecyLevel,
    FromFlowError,
    ToFlowError,
    BUSINESSCHARACTER,
    Subjects,
    TaskId,
    ActivityName,
    SrcRecaddress,
    LimitDays,
    AcceptTime,
    ReciverPost,
    Assigner,
    ReAssigner,
    Consigner,
    RejectReason,
    BackReason,
    WorkflowLimitDays,
    /// <summary>
    /// Its name is also the sort column that the time-limit tab writes into
    /// ViewState["sortColumn"].
    /// </summary>
    MaxLimitDays,
    WorkflowID,
    DealWork,
    SRCType,
    SourceType,
    SrcOID,
    AssignOID,
    ToFlownodeOID,
    ProcessModelCode,
    FlowNodeOID,
    DCode,
    ReceiverEmpOid,
    ReceiverRoleOID,
    TaskCategoryDCode,
    ProcessTypeFlowChart,
    IsReverseEdit,
    IsShowMsgPanel,
    ProcName,
    TagUser,
    NodeStyle,
    ReArrangeTB,
    AddSign,
    /// <summary>
    /// BizCharacter is at position 40 and is the column the suspension label reads.
    /// </summary>
    BizCharacter,
    OAUnReadFlag,
    WorkImportance
}
