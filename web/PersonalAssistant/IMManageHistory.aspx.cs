/*
 * Shows the current user's desktop messages in a sorted, paged grid with its own pager buttons. On
 * first load it selects a message-type radio item from the TYP query value, fetches messages of
 * type "12", caches the first result table in ViewState and binds page one. Paging postbacks and
 * searches rebind from that cached table, so the table must be stored before BindGridView runs. A
 * search replaces the cache with results filtered by a date range or by the day-count list, and
 * returns to page one.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Configuration;
using norviNia.Core.Utilities;
using norviNia.Utility;
using norviNia.Core.Models;
using System.Data;
using norviNia.Web.Business;
using norviNia.Utility.GridPagerUtil;
using System.Resources;
using norviNia.Core;
using norviNia.Core.DBHelper;
using norviNia.Core.Exceptions;

public partial class PersonalAssistant_IMManageHistory : BasePage
{
    public string moduleName = "Msg";
    public string customerName;
    public string customerPath;
    public string listPageType = "MSGREAD";  //用列举页面的类型分辨是那个栏目使用这个页面

    protected void Page_Load(object sender, EventArgs e)
    {
        customerName = GlobalConfig.CustomerName;
        // Upload temp folder from app settings; it is passed as the path argument of every message
        // query on this page.
        customerPath = System.Configuration.ConfigurationManager.AppSettings["WebUploadTempFolder"];


        if (!IsPostBack)
        {
            try
            {
                drInit();
                // The first load always asks for type "12", whatever TYP says. The user id is
                // converted from the txtloguserid value, so a non-numeric value throws here.
                DataSet set = MyDesktopMessage.GetMyDesktopMessageByMessageType("12", customerPath, Convert.ToInt64(txtloguserid.Value), customerName);
                // Caching the table lets pager postbacks rebind without querying again;
                // BindGridView casts this entry back to a DataTable.
                ViewState["TRAININGDT"] = set.Tables[0];
                GridViewPageHelper.PageIndex = 0;
                GridViewPageHelper.SortExp = "SENDTIME";
                GridViewPageHelper.Sort = "SENDTIME DESC";
                GridViewPageHelper.PageSize = 10;
                // Pager state is reset to the first page, newest send time first, ten rows per
                // page.
                GridViewPageHelper.SelectedKeys.Clear();
                BindGridView();
                
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
            }
        }
    }

    private void BindGridView()
    {
        CtrlGrid.PageIndex = GridViewPageHelper.PageIndex;
        CtrlGrid.PageSize = GridViewPageHelper.PageSize;
        DataTable dt = (DataTable)ViewState["TRAININGDT"];

        // Only the current page's rows are requested, with the start offset given as PageIndex *
        // PageSize. For example, PageIndex 2 with PageSize 10 starts at offset 20.
        DataTable dataTable = WfaCommonBll.ObtainSortView(dt.DefaultView, GridViewPageHelper.SortExp, (Common.Desc)GridViewPageHelper.Desc(), GridViewPageHelper.PageIndex * GridViewPageHelper.PageSize, GridViewPageHelper.PageSize);
        CtrlGrid.DataSource = dataTable;

        CtrlGrid.DataBind();
        UpdateUIMyTableView();
    }




    private void UpdateUIMyTableView()
    {
        // The resource format string is filled with the helper's page count and record count.
        lblPageNavigate.Text = string.Format(Utility.GetResourceStr("CurrentPageCount"), GridViewPageHelper.PageCount, GridViewPageHelper.RecordCount);

        // The pager display is given the 1-based page number, so index 0 is passed as 1.
        PagerButtonDisplay(GridViewPageHelper.PageIndex + 1);
        // The pager block is hidden whenever the bound page has no rows.
        CustomPager.Visible = (CtrlGrid.Rows.Count > 0);

    }


    protected void CtrlGrid_RowDataBound(object sender, GridViewRowEventArgs e)
    {

        if (e.Row.RowType == DataControlRowType.DataRow )
        {
         

            // When the third cell's text is "0", the row keeps a link with no target, and Label3
            // is left as bound.
            if (e.Row.Cells[2].Text != "0")
            {
                String CT_CODE = DataBinder.Eval(e.Row.DataItem, "CT_CODE").ToString();
                String NR_CODE = DataBinder.Eval(e.Row.DataItem, "NR_CODE").ToString();
                String TI_CODE = DataBinder.Eval(e.Row.DataItem, "TI_CODE").ToString();
                // Link target by row codes: with both CT_CODE and TI_CODE, the estimate notice
                // detail gets TI_CODE as CR_CODE. With CT_CODE alone, the chat detail gets NR_CODE
                // as the friend id. Otherwise the message detail gets NR_CODE.
                if (CT_CODE != "" && TI_CODE!="")
                {
                    string CR_SENDTIME;
                    // Label1's ToolTip holds the full send time value, which its DataBinding
                    // handler set before this event. Its Text is only the short yy-MM-dd HH:mm
                    // form.
                    CR_SENDTIME = ((Label)e.Row.FindControl("Label1")).ToolTip;
                    UrlStringBuilder url = new UrlStringBuilder();
                    url.LocationUrl = "/workprecipitation/estimatenoticedet.aspx";
                    url.QueryString.Add("CR_CODE", TI_CODE);
                    url.QueryString.Add("CT_CODE", CT_CODE);
                    url.QueryString.Add("CR_SENDTIME", CR_SENDTIME);

                    HyperLink NR = ((HyperLink)e.Row.FindControl("hlNR"));
                    NR.NavigateUrl =url.ToString();
                }
                else if (CT_CODE != "")
                {
                    UrlStringBuilder url = new UrlStringBuilder();
                    url.LocationUrl = "IMChatDetail.aspx";
                    url.QueryString.Add("FriendId", NR_CODE);
                    // The sender name is cut to 20 by CutString and then URL-encoded before it is
                    // added to the query.
                    url.QueryString.Add("FriendName", System.Web.HttpUtility.UrlEncode(CutString(DataBinder.Eval(e.Row.DataItem, "SENDERNAME").ToString(), 20)));

                    HyperLink NR = ((HyperLink)e.Row.FindControl("hlNR"));
                    NR.NavigateUrl =url.ToString();
                }
                else
                {

                    UrlStringBuilder url = new UrlStringBuilder();
                    url.LocationUrl = "MessageDetail.aspx";
                    url.QueryString.Add("messageId", NR_CODE);

                    HyperLink NR = ((HyperLink)e.Row.FindControl("hlNR"));
                    NR.NavigateUrl =url.ToString();
                }
                ((Label)e.Row.FindControl("Label3")).Text = this.CutString(e.Row.Cells[3].Text + " " + e.Row.Cells[4].Text, 11);
            }
        }
    
    }


    protected void btnPageButton_Click(object sender, ImageClickEventArgs e)
    {
        ImageButton b = (ImageButton)sender;
        switch (b.ID)
        {
            case "btnFirstPage":
                // First and prior only move when not already on page index 0. Next only moves
                // while below the last index.
                if (GridViewPageHelper.PageIndex > 0)
                {
                    GridViewPageHelper.PageIndex = 0;
                }

                break;
            case "btnPriorPage":
                if (GridViewPageHelper.PageIndex > 0)
                {
                    GridViewPageHelper.PageIndex--;
                }

                break;
            case "btnNextPage":
                if (GridViewPageHelper.PageIndex < GridViewPageHelper.PageCount - 1)
                {
                    GridViewPageHelper.PageIndex++;
                }

                break;
            case "btnLastPage":
                GridViewPageHelper.PageIndex = GridViewPageHelper.PageCount - 1;
                break;
            case "btnGotoPage":
                int pagenum;
                // An empty or non-numeric entry becomes page 1. The number is then clamped to
                // 1..PageCount and stored as a 0-based index. For example, with 4 pages, "25"
                // becomes 4 and index 3, and "-2" becomes 1 and index 0.
                if (txtGoToPage.Value.Trim() == "" || !int.TryParse(txtGoToPage.Value.Trim(), out pagenum))
                {
                    pagenum = 1;
                }
                else
                {
                    pagenum = int.Parse(txtGoToPage.Value.Trim());
                }
                if (pagenum > GridViewPageHelper.PageCount)
                {
                    pagenum = GridViewPageHelper.PageCount;
                }
                else if (pagenum <= 0)
                {
                    pagenum = 1;
                }
                GridViewPageHelper.PageIndex = pagenum - 1;
                break;
        }
        // Every pager button rebinds from the cached table with the updated index.
        BindGridView();
    }


    /// <summary>
    /// Sets the message-type radio selection from TYP. "0" selects index 11 and "11" selects index
    /// 0, while "1" to "10" select the same index. Any other or missing value leaves the current
    /// selection.
    /// </summary>
    private void drInit()
    {
        //栏目类型赋值
        switch (Request.QueryString["TYP"])
        {
            case "0"://0:即时消息
                this.radMessageType.SelectedIndex = 11;
                break;
            case "1":
                this.radMessageType.SelectedIndex = 1;
                break;
            case "2":
                this.radMessageType.SelectedIndex = 2;
                break;
            case "3":
                this.radMessageType.SelectedIndex = 3;
                break;
            case "4":
                this.radMessageType.SelectedIndex = 4;
                break;
            case "5":
                this.radMessageType.SelectedIndex = 5;
                break;
            case "6":
                this.radMessageType.SelectedIndex = 6;
                break;
            case "7":
                this.radMessageType.SelectedIndex = 7;
                break;
            case "8":
                this.radMessageType.SelectedIndex = 8;
                break;
            case "9":
                this.radMessageType.SelectedIndex = 9;
                break;
            case "10":
                this.radMessageType.SelectedIndex = 10;
                break;
            case "11":
                this.radMessageType.SelectedIndex = 0;
                break;
        }
    }



    protected void btnArcSearch_Click(object sender, EventArgs e)
    {
        DataSet set;
        // The start label is visible only after the third date option was chosen, so its
        // visibility decides between a date-range query and a day-count query.
        if (Lab_Start.Visible)
        {
            // This query uses NewAssistant.CurrentUserOID, not the hidden user id field used on
            // first load. The start and end text go through as typed.
            set = MyDesktopMessage.GetMyDesktopMessageByTime(GetMsgType(), customerPath, NewAssistant.CurrentUserOID, customerName, txtStartTime.Text, txtEndTime.Text);
        }
        else
        {
            // The selected day-count value, such as "3" or "7", is parsed as an int.
            set = MyDesktopMessage.GetMyDesktopMessageByMessageType(GetMsgType(), customerPath, NewAssistant.CurrentUserOID, customerName, int.Parse(RadioButtonList1.SelectedValue));
        }
        // The new results replace the cached table and the pager is reset exactly as on first
        // load, so a search always shows page one.
        ViewState["TRAININGDT"] = set.Tables[0];
        GridViewPageHelper.PageIndex = 0;
        GridViewPageHelper.SortExp = "SENDTIME";
        GridViewPageHelper.Sort = "SENDTIME DESC";
        GridViewPageHelper.PageSize = 10;
        GridViewPageHelper.SelectedKeys.Clear();
        BindGridView();
    }

    protected void RadList_Date_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Index 2 is the custom option: both date boxes are shown and cleared. Any other choice
        // hides them, which sends the next search back to the day-count query.
        if (RadioButtonList1.SelectedIndex == 2)
        {
            Lab_Start.Visible = true;
            Lab_End.Visible = true;
            txtStartTime.Visible = true;
            txtEndTime.Visible = true;
            txtStartTime.Text = "";
            txtEndTime.Text = "";
        }
        else
        {
            Lab_Start.Visible = false;
            Lab_End.Visible = false;
            txtStartTime.Visible = false;
            txtEndTime.Visible = false;
        }
    }


    /// <summary>
    /// Turns TYP into the message type code for searches. "10" and "11" swap to "11" and "10", and
    /// "0" to "9" pass through unchanged. Any other or missing TYP returns an empty string.
    /// </summary>
    private string GetMsgType()
    {
            switch (Request.QueryString["TYP"])
            {
                case "0"://0:系统，1：工作流，2：多组织虚拟工作组，3：组织虚拟工作组，4：公共，9：应用
                    return "0";
                case "1":
                    return "1";
                case "2":
                    return "2";
                case "3":
                    return "3";
                case "4":
                    return "4";
                case "5":
                    return "5";
                case "6":
                    return "6";
                case "7":
                    return "7";
                case "8":
                    return "8";
                case "9":
                    return "9";
                case "11":
                    return "10";
                case "10":
                    return "11";
            }
            return "";
    }
}
