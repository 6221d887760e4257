/*
 * Lists, for the signed-in staff member, bulletin records from view_Bulletin_SearchRevertScan,
 * filtered by title and creation date and shown fifteen to a call in a GridView with a hand-built
 * pager. Every query goes through bindData, which builds parameterized SQL from the form fields
 * and the query string, picks the sort order and binds the grid. The search button and the pager
 * image buttons first change CtrlGrid.PageIndex and then call bindData. The label and button-state
 * helpers read that index back afterwards. A row command sends the user on to
 * NoticeWriteForm.aspx.
 */
using norviNia.Core.Utilities;
using norviNia.Web.Business;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using norviNia.Core.Configuration;


public partial class PersonalAssistant_NoticeWaitIssue : Page
{
    
    protected void Page_Load(object sender, EventArgs e)
    {
        // Only the first request binds here; on postbacks the click handlers call bindData
        // themselves after adjusting the page index.
        if (!IsPostBack)
        {
            bindData();
        }
    }
    void bindData()
    {
        List<SqlParameter> paprameters = new List<SqlParameter>();

        // Base filter: distributed records whose process state is neither 1 nor 99, limited to the
        // staff OID held in the session.
        string strsql = "select oid,title,createdate,processoid,ProcessStartDate from view_Bulletin_SearchRevertScan where distributeflag=1 and processstate not in (1,99) and operatestaffoid=" + SessionUtils.GetStaffOID(this);
        if (!String.IsNullOrEmpty(Request.QueryString["FromMyApprove"]) && Request.QueryString["FromMyApprove"]=="1")
        {
            strsql += " and ((ApproveType=2 and CurNodeStatus=2) or (ApproveType=3 and CurNodeStatus=0))";//顺签未审批且自动审批完成的节点
        }
        strsql += Request.QueryString["FilterSql"];
        //标题
        if (!String.IsNullOrEmpty(txtTitle.Text))
        {
            strsql += " and Title like @Title";
            // The typed title is wrapped in wildcards, so "abc" is sent as "%abc%" and matches any
            // title containing it.
            paprameters.Add(new SqlParameter("@Title", SqlDbType.Char) { Value = "%" + txtTitle.Text + "%" });
        }
        //发起时间
        if (!String.IsNullOrEmpty(txtStartTime.Text) || !String.IsNullOrEmpty(txtEndTime.Text))
        {
            // An open-ended range is closed on the missing side: start only runs up to GETDATE(),
            // end only starts at 1900-01-01, and both fields give a range between the two values.
            if (!String.IsNullOrEmpty(txtStartTime.Text) && String.IsNullOrEmpty(txtEndTime.Text))
            {
                strsql += " AND (CreateDate BETWEEN  @StartTime  and  GETDATE())";
                paprameters.Add(new SqlParameter("@StartTime", SqlDbType.Char) { Value = txtStartTime.Text });
            }
            else if (String.IsNullOrEmpty(txtStartTime.Text) && !String.IsNullOrEmpty(txtEndTime.Text))
            {
                strsql += " AND (CreateDate BETWEEN '1900-01-01' and @EndTime)";
                paprameters.Add(new SqlParameter("@EndTime", SqlDbType.Char) { Value = txtEndTime.Text });
            }
            else
            {
                strsql += " AND (CreateDate BETWEEN  @StartTime  and  @EndTime)";
                paprameters.Add(new SqlParameter("@StartTime", SqlDbType.Char) { Value = txtStartTime.Text });
                paprameters.Add(new SqlParameter("@EndTime", SqlDbType.Char) { Value = txtEndTime.Text });
            }
        }
        // When no filter added parameters, an empty string is passed in place of a parameter
        // array.
        object paprameter = paprameters.Count == 0 ? (object)"" : paprameters.ToArray();
        string orderbystr = " order by ";
        // The hidden sort column and direction are used only while hidefilter is "-1" and
        // IsSafeSort accepts them. Otherwise the order falls back to CreateDate descending.
        if (hidefilter.Value == "-1" && IsSafeSort(hidesortExpression.Value, hidesortDire.Value))//如果点击了表头筛选时添加以下排序
        {
            orderbystr += hidesortExpression.Value + " " + hidesortDire.Value;
        }
        else
        {
            orderbystr += "CreateDate desc";
        }

        // Passes 15 and the one-based page number, so PageIndex 0 is requested as page 1.
        DataSet ds = DBUtility.GetDataSet(SessionUtils.GetDBSource(this), strsql+orderbystr, 15, CtrlGrid.PageIndex + 1, paprameter);
        if (ds.Tables[0].Rows.Count > 0)
        {
            CustomPager.Visible = true;
            CtrlGrid.DataSource = ds;
            CtrlGrid.DataBind();
            updatePageUI();
        }
        else
        {
            // With no rows the pager is hidden but the grid is still bound, so the empty result
            // replaces the old rows; updatePageUI is skipped.
            CustomPager.Visible = false;
            CtrlGrid.DataSource = ds;
            CtrlGrid.DataBind();
        }
    }

    static bool IsSafeSort(string expression, string direction)
    {
        // The column must be one or more word characters and the direction empty, asc or desc in
        // any case. "Title"/"DESC" passes, while "Title desc" fails on its space and a null column
        // becomes "" and fails.
        return Regex.IsMatch(expression ?? "", @"^\w+$")
            && (String.IsNullOrEmpty(direction)
                || direction.Equals("asc", StringComparison.OrdinalIgnoreCase)
                || direction.Equals("desc", StringComparison.OrdinalIgnoreCase));
    }
    
    protected void QueryWatch_Click(object sender, EventArgs e)
    {
        // A new search restarts at the first page so an index left over from earlier paging is not
        // reused.
        CtrlGrid.PageIndex = 0;
        bindData();
    }
   
    /// <summary>
    /// 更新显示分页按钮
    /// </summary>
    protected void updatePageUI()
    {
        // The current page is shown one-based: PageIndex 2 displays as page 3.
        lblPageNavigate.Text = "总共&nbsp;" + CtrlGrid_PageCount().ToString() + "&nbsp;条&nbsp 当前第&nbsp;" + (CtrlGrid_PageSize() + 1).ToString() + "&nbsp;页 / 总共&nbsp;" + CtrlGrid_PageTotal().ToString() + "&nbsp;页";
        SetNextPriorButton();
    }
    #region 点击列表绑定RowCommand事件跳转页面
    protected void CtrlGrid_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        if (e.CommandName == "ShowNotice")
        {
            // The argument is expected as "guid,processoid,startdate". A first part that isn't a
            // GUID throws FormatException, and fewer than three parts throws
            // IndexOutOfRangeException.
            string[] values = Convert.ToString(e.CommandArgument).Split(',');
            Guid _processoid = new Guid(values[0]);
            string url = "NoticeWriteForm.aspx?OID=" + _processoid + "&ProcessOID=" + values[1] + "&ProcessStartDate=" + values[2];
            Response.Redirect(url);
        }
    }
    #endregion

    protected void btnPageButton_Click(object sender, ImageClickEventArgs e)
    {
        #region 判断按的按钮是那个
        if (sender != null)
        {
            // Only ImageButton senders change the page and rebind; any other sender leaves the
            // grid as it is.
            if (sender.GetType().FullName == "System.Web.UI.WebControls.ImageButton")
            {
                ImageButton _pageButton = (ImageButton)sender;
                if (_pageButton.ID == "btnFirstPage")
                {
                    CtrlGrid.PageIndex = 0;
                }
                else if (_pageButton.ID == "btnPriorPage")
                {
                    if (CtrlGrid.PageIndex >= 0)
                        CtrlGrid.PageIndex--;
                    else
                        CtrlGrid.PageIndex = 0;
                }
                else if (_pageButton.ID == "btnNextPage")
                {
                    // CtrlGrid_PageSize returns the zero-based PageIndex, so with PageIndex 1 and
                    // PageCount 3 the index moves to 2.
                    if (CtrlGrid_PageSize() < CtrlGrid_PageTotal())
                        CtrlGrid.PageIndex++;
                    else
                        CtrlGrid.PageIndex = CtrlGrid_PageTotal() - 1;
                }
                else if (_pageButton.ID == "btnLastPage")
                {
                    CtrlGrid.PageIndex = CtrlGrid_PageTotal() - 1;
                }
                else if (_pageButton.ID == "btnGotoPage")
                {
                    int gotoPage;
                    // Text that isn't a number, or a number below 1, leaves the page unchanged;
                    // typing 3 sets PageIndex 2.
                    if (int.TryParse(txtGoToPage.Value, out gotoPage) && gotoPage >= 1)
                        CtrlGrid_PageIndex(gotoPage - 1);
                }
                
                // With hidefilter at "1" the next bindData no longer takes the header sort and
                // orders by CreateDate descending.
                hidefilter.Value = "1";//点击分页按钮后如果进行了过表头筛选，需要防止以后重绑定表格后初始化排序而使表头筛选无法起作用
                bindData();
            }
        }
        #endregion
    }
    
    #region CtrlGrid辅助函数
    /// <summary>
    /// 设置分页按钮是否可用
    /// </summary>
    protected void SetNextPriorButton()
    {
        // CtrlGrid_PageIndex() is one-based, so on the first page the First and Prior buttons are
        // disabled.
        if (CtrlGrid_PageIndex() == 1)
        {
            btnFirstPage.Enabled = false;
            btnPriorPage.Enabled = false;
        }
        else if (CtrlGrid_PageIndex() > 1)
        {
            btnFirstPage.Enabled = true;
            btnPriorPage.Enabled = true;
        }
        else
        {
            btnFirstPage.Enabled = false;
            btnPriorPage.Enabled = false;
        }
        if (CtrlGrid_PageSize() == CtrlGrid_PageTotal())
        {
            btnNextPage.Enabled = false;
            btnLastPage.Enabled = false;
        }
        else if (CtrlGrid_PageSize() < CtrlGrid_PageTotal())
        {
            btnNextPage.Enabled = true;
            btnLastPage.Enabled = true;
        }
    }

    protected int CtrlGrid_PageCount()
    {
        return Convert.ToInt32(CtrlGrid.PageCount);
    }

    protected int CtrlGrid_PageSize()
    {
        // Despite its name, this returns the zero-based page index, not a row count per page.
        return CtrlGrid.PageIndex;
    }
    /// <summary>
    /// 返回页码
    /// </summary>
    /// <returns></returns>
    protected int CtrlGrid_PageIndex()
    {
        return Convert.ToInt32(CtrlGrid.PageIndex + 1);
    }
    /// <summary>
    /// 设置页码
    /// </summary>
    /// <param name="pageindex"></param>
    protected void CtrlGrid_PageIndex(int pageindex)
    {
        CtrlGrid.PageIndex = pageindex;
    }

    /// <summary>
    /// 返回GridView总页数
    /// </summary>
    /// <returns></returns>
    protected int CtrlGrid_PageTotal()
    {
        return CtrlGrid.PageCount;
    }
    #endregion

}
