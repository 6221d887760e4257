/*
 * Lists a department's work groups in a paged grid. On first load and on every page change,
 * BindGrid reads the "oid" query value, fetches the work groups and the department's short name,
 * then binds them. Row binding adds client-side hover, double-click and select-change handlers.
 * The return button sends the user back to the index page with the same oid and viewtype values.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.Core;
using norviNia.Core.Utilities;
using norviNia.Common.Utilities;
using norviNia.EConsole.Common;
using norviNia.EConsole.Utilities;
using norviNia.EConsole.Business.Handlers;
using norviNia.EConsole.Entity;
using norviNia.EConsole.Entity.CustomEntity;
using norviNia.EConsole.Business.Services;
//工作组信息

public partial class DepManage_ShowWorkGroup : BasePage
{
    #region 页面加载事件

    /// <summary>
    /// 页面加载事件
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Only the first request binds here. Postbacks keep the grid from view state or rebind
        // through the paging handler.
        if (!IsPostBack)
        {
            BindGrid();
        }
    }


    #endregion

    #region Grid事件

    /// <summary>
    /// Grid数据行绑定  鼠标事件
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void CtrlGrid_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {

            // The row's current colour is saved in the script variable c so the mouseout handler
            // can restore it.
            e.Row.Attributes.Add("onmouseover", "c=this.style.backgroundColor;this.style.backgroundColor='#9BCB6E'");
            e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=c");

            // The row's OID is passed to the client-side showDetail function as a quoted string.
            e.Row.Attributes.Add("ondblclick", "showDetail('" + ConvertHelper.GetString(DataBinder.Eval(e.Row.DataItem, "OID")) + "');");

            HtmlSelect select = norviNia.Core.Utilities.UIUtilities.FindControlRecursive(e.Row, "_ddlState") as HtmlSelect;

            if (select != null)
            {
                // The server row index goes into the handler, so the client script knows which
                // row's select changed.
                select.Attributes["onchange"] = "submitByRowIndex(" + e.Row.RowIndex + ");";
            }

        }
    }

    /// <summary>
    /// Grid分页事件
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void CtrlGrid_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        // The list is fetched again for each page change rather than cached.
        BindGrid(e.NewPageIndex);
    }



    #endregion

    #region 控制按钮事件


    /// <summary>
    /// 返回
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnReturn_Click(object sender, EventArgs e)
    {
        string depid = HttpContext.Current.Request.QueryString["oid"];
        // Both query values are passed on unchanged. A missing value yields an empty parameter.
        string url = "depmanage_index.aspx?viewtype=" + HttpContext.Current.Request.QueryString["viewtype"] + "&oid=" + depid;
        Response.Redirect(url);
    }
    #endregion

    #region 方法

    /// <summary>
    /// 绑定gridview
    /// </summary>
    private void BindGrid()
    {
        BindGrid(CtrlGrid.PageIndex);
    }
    /// <summary>
    /// 绑定gridview
    /// </summary>

    /// <param name="pageIndex">页面索引</param>
    private void BindGrid(int pageIndex)
    {
        // The same oid value is the department key for both the work group query and the
        // department lookup.
        string workGroupOid = HttpContext.Current.Request.QueryString["oid"];
        IList<WOB_DP_WORKGROUPBusObj> tList = WorkGroupService.GetWorkGroupByDepId(OperationContextBase.Current.as_key, workGroupOid);
        lblNavigate.Text = HttpUtility.HtmlEncode(ConvertHelper.GetString(DepartmentService.GetDepartmentByPk(WebSiteUrlUtility.OperationId, workGroupOid).SHORTNAME));

        // The page index is set before DataBind, so the grid renders the requested page of the
        // full list.
        CtrlGrid.PageIndex = pageIndex;
        CtrlGrid.DataSource = tList;
        CtrlGrid.DataBind();
    }


    #endregion

}
