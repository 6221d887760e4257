/*
 * Shows the signed-in user's login history in a paged grid, optionally limited to a start and end
 * date. The current page index and total page count live in ViewState, so they survive postbacks.
 * The first load picks a page size, seeds the search criteria and runs DoSearch. The search button
 * and the pager buttons only change CurrentPageIndex and then call DoSearch again. DoSearch builds
 * the filter through getSearchWhere, fetches one page of rows, binds the grid and recomputes
 * PageCount. While the grid binds, its header cells get data-options attributes that name their
 * data fields.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using System.Data;
using norviNia.Core.Utilities;
using norviNia.Core;
using norviNia.Core.Model;
using norviNia.Web.Business;
using norviNia.Utility;

public partial class PersonalAssistant_PersonalLoginHistory : BasePage
{
    #region 属性
    /// <summary>
    /// 当前页数
    /// </summary>
    private int CurrentPageIndex
    {
        get
        {
            // A missing value is seeded with 0 so the parse below never sees null. The value is
            // stored as an object, so it is read back through ToString and int.Parse.
            if (ViewState["CurrentPageIndex"] == null)
            {
                ViewState["CurrentPageIndex"] = 0;
            }
            return int.Parse(ViewState["CurrentPageIndex"].ToString());
        }
        set
        {
            ViewState["CurrentPageIndex"] = value;
        }
    }

    /// <summary>
    /// 总页数
    /// </summary>
    private int PageCount
    {
        get
        {
            // This stays 0 until DoSearch finds more rows than fit on one page.
            if (ViewState["PageCount"] == null)
            {
                ViewState["PageCount"] = 0;
            }
            return int.Parse(ViewState["PageCount"].ToString());

        }
        set
        {
            ViewState["PageCount"] = value;
        }
    }

    #endregion
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Page.IsPostBack == false)
        {
            CurrentPageIndex = 0;
            // Only a preference from 1 to 39 is used. For example, 25 stays 25, while 0 or 50
            // falls back to 20.
            CtrlGrid.PageSize = UserPreference.PreferenceInformation.RecordsPerPage < 40 && UserPreference.PreferenceInformation.RecordsPerPage > 0 ? UserPreference.PreferenceInformation.RecordsPerPage : 20;
            RequestQueryString.SetCriteria(new CommonSearchCriteria { StartIndex = 1, MaxRows = CtrlGrid.PageSize });
            DoProcessing();
            DoSearch();
        }
    }

    #region 按钮事件

    protected void btnArcSearch_Click(object sender, EventArgs e)
    {
        // A new search restarts at the first page, so the old index cannot point past the new
        // result's last page.
        CurrentPageIndex = 0;
        DoSearch();
    }
    #endregion

    #region 数据博邦事件

    /// <summary>
    /// 根据条件查询并博邦查询结果
    /// </summary>
    public void DoSearch()
    {
        CommonSearchCriteria criteria = RequestQueryString.GetCriteria<CommonSearchCriteria>();
        // When no criteria are returned, a default is built that sorts on LOGINTIME with
        // SearchOrder 1.
        if (criteria == null) { criteria = new CommonSearchCriteria { StartIndex = 1, MaxRows = CtrlGrid.PageSize, SearchOrder = 1, SearchField = "LOGINTIME" }; }
        // StartIndex is 1-based. For example, page index 2 with a page size of 20 gives row 41.
        criteria.StartIndex = CurrentPageIndex * CtrlGrid.PageSize + 1;
        criteria.SearchTopAccount = CurrentUser.Account;
        // The check runs only when both dates are filled in. On failure it returns before binding,
        // so the grid keeps the rows it already showed.
        if (!string.IsNullOrWhiteSpace(txtStartTime.Text) && !string.IsNullOrWhiteSpace(txtEndTime.Text) &&
            (Utility.ToDateTime(txtStartTime.Text.ToString()) > Utility.ToDateTime(txtEndTime.Text.ToString())))
        {
            PromptMsg("开始时间不能大于结束时间");
            return;
        }
        // Whatever SearchWhere the criteria carried is replaced here.
        criteria.SearchWhere = getSearchWhere();
        

        ProductLogLoginAllBp productLogLoginAllBp = new ProductLogLoginAllBp();
        List<ProductLogLoginAllEntity> productLogLoginAllEntityList = productLogLoginAllBp.GetProductLogLoginAll(criteria);
        if (productLogLoginAllEntityList != null && productLogLoginAllEntityList.Count > 0)
        {
            CtrlGrid.DataSource = productLogLoginAllEntityList;
            CtrlGrid.DataBind();

            // The pager appears only when there is more than one page. PageCount is rounded up: 45
            // rows at 20 per page gives 2 with remainder 5, so 3 pages.
            if (criteria.TotalCount > CtrlGrid.PageSize)
            {
                CustomPager.Visible = true;
                this.PageCount = criteria.TotalCount % CtrlGrid.PageSize == 0 ? criteria.TotalCount / CtrlGrid.PageSize : criteria.TotalCount / CtrlGrid.PageSize + 1;
                lblPageNavigate.Text = string.Format(ResourceManager.GetString("WebForm_Page_Select"), this.CurrentPageIndex + 1, this.PageCount);
            }
            else
            {
                CustomPager.Visible = false;
            }
        }
        else
        {
            // An empty result clears the grid and hides the pager. PageCount is left at its
            // earlier value.
            CtrlGrid.DataSource = null;
            CtrlGrid.DataBind();
            CustomPager.Visible = false;
        }
    }


    #endregion

    #region 私有方法
    /// <summary>
    /// 客户自己的逻辑，比如修改共用文档界面
    /// </summary>
    private void DoProcessing()
    {
    }

    private string getSearchWhere()
    {
        string searchWhere = "";
        if (!string.IsNullOrEmpty(txtStartTime.Text.ToString()) && !string.IsNullOrEmpty(txtEndTime.Text.ToString()))
        {
            // The end date is moved forward one day and compared with a strict "<", so logins at
            // any time on the end day are included. Every branch limits rows to the current
            // account and to rows with a logoff time.
            searchWhere = "LOGINTIME >= to_date('" + Utility.ToDateTime(txtStartTime.Text).ToString("yyyy-MM-dd") + "','yyyy-mm-dd') and LOGINTIME < to_date('" + Utility.ToDateTime(txtEndTime.Text).AddDays(1).ToString("yyyy-MM-dd") + "','yyyy-mm-dd') and TOP_ACCOUNT='" + EntityPropertyValues.Convert(CurrentUser.Account, DataType.String) + "' and LOGOFFTIME is not NULL";
        }
        else
        {
            // Without both dates, the only limits are the account and a non-null LOGOFFTIME.
            searchWhere = "TOP_ACCOUNT='" + EntityPropertyValues.Convert(CurrentUser.Account, DataType.String) + "' and LOGOFFTIME is not NULL";
        }
        return searchWhere;
    }
    #endregion

    #region 分页相关事件
    /// <summary>
    /// 上一页下一页首页尾页按钮的点击事件
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnPageButton_Click(object sender, ImageClickEventArgs e)
    {
        //获取点击按钮的名字
        string name = ((ImageButton)sender).ID.ToLower();
        //根据名字判断点击的是那个按钮
        if (name == "btnfirstpage")                 //点击首页
        {
            CurrentPageIndex = 0;
        }
        else if (name == "btnpriorpage")            //点击上一页
        {
            // The index is never moved below the first page.
            if (CurrentPageIndex > 0)
            {
                CurrentPageIndex -= 1;
            }
        }
        else if (name == "btnnextpage")             //点击下一页
        {
            // The index is never moved past the last page known from the latest search.
            if (CurrentPageIndex < PageCount - 1)
            {
                CurrentPageIndex += 1;
            }
        }
        else if (name == "btnlastpage")             //点击尾页
        {
            // This uses the PageCount computed by the most recent DoSearch.
            CurrentPageIndex = PageCount - 1;
        }
        else if (name == "btngotopage")             //点击跳转页
        {
            //目标跳转页
            string destinationPageIndex = txtGoToPage.Value.Trim();
            //判断输入框中的值是否合法
            if (string.IsNullOrEmpty(destinationPageIndex) ||
                EntityPropertyValue.ConvertTo<int>(destinationPageIndex, 1) < 1 ||
                EntityPropertyValue.ConvertTo<int>(destinationPageIndex, 1) > PageCount)
            {
                //输入的值非法
                PromptMsg("Invaild");
            }
            else
            {
                //输入的值合法
                CurrentPageIndex = EntityPropertyValue.ConvertTo<int>(destinationPageIndex, 1) - 1;
            }
        }

        // The search reruns after every pager button, even after the invalid-input prompt, so the
        // current page is shown again.
        DoSearch();

    }
    #endregion

    /// <summary>
    /// 为表头单元格设置绑定字段信息
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void CtrlGrid_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // For the header row, each cell's text is compared with every column's HeaderText. A
        // matching cell gets a data-options attribute that names the column's data field.
        if (e.Row.RowType == DataControlRowType.Header)
        {
            if (e.Row.Cells.Count > 0)
            {
                for (int cells = 0; cells < e.Row.Cells.Count; cells++)
                {
                    foreach (DataControlField field in this.CtrlGrid.Columns)
                    {
                        //如果该列有绑定数组
                        if (field.GetType().Name == "BoundField")
                        {
                            if ((field as BoundField).DataField.Length > 0 && e.Row.Cells[cells].Text == field.HeaderText)
                            {
                                e.Row.Cells[cells].Attributes["data-options"] = "field:'" + (field as BoundField).DataField + "'";
                            }
                        }
                        else if (field.GetType().Name == "CustomTemplateField")
                        {
                            if ((field as CustomTemplateField).DataFields.Length > 0 && e.Row.Cells[cells].Text == field.HeaderText)
                            {
                                // DataFields is written into the attribute exactly as the column
                                // holds it.
                                e.Row.Cells[cells].Attributes["data-options"] = "field:'" + (field as CustomTemplateField).DataFields + "'";
                            }
                        }
                    }
                }
            }
        }
    }
}
