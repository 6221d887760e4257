/*
 * Loads one page of department fixed-process classes into CtrlGrid each time the page loads.
 * Page_Load calls ShowBusinssClassInfo, which works out a row window from the grid's page size and
 * index, filters by the current department, asks CurrentSession.Clazzs for that window and binds
 * the returned collection. Any failure is reported through PageAttributes.ShowMessage instead of
 * being thrown.
 */
#region NameSpaces

using System;
using norviNia.EConsole.Business;
using norviNia.Utility;
using System.Web.UI.WebControls;
using norviNia.EConsole.Entity;
using System.Text;
using System.Runtime.Serialization.Json;
using System.Web.UI;
#endregion

/// <summary>
/// 部门业务流程
/// </summary>
public partial class Common_ShowDepBusinessCatalog_Main : BasePage
{
    #region fields
    /*=============================================================*/
    #endregion

    #region propreties
    /*=============================================================*/
    #endregion

    #region Page events
    /*=============================================================*/

    /// <summary>
    /// Handles the Load event of the Page control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    protected void Page_Load(object sender, EventArgs e)
    {

        // Either branch loads the same class list, so the workflow flag does not change what is
        // shown.
        if (PageAttributes.IsWorkFlow)
        {
            ShowBusinssClassInfo();
        }
        else
        {
            ShowBusinssClassInfo();
        }
    
    }
    #endregion

    #region UI events
    /*=============================================================*/
    #endregion

    #region Other events
    /*=============================================================*/

    protected void CtrlGrid_RowDataBound(object sender, GridViewRowEventArgs e)
    {

    }
    #endregion

    #region methods
    /*=============================================================*/

    private void ShowBusinssClassInfo()
    {
 
        try
        {
            // Passed by ref below, so the lookup may overwrite it.
            int page_num = CtrlGrid.PageSize;//每页显示的行数

            // The grid's current sort column and direction are passed to the query, so sorting
            // happens in the data layer and not in memory.
            string orderby_columns = CtrlGrid.SortExpression;
            string where_condition = "";

            SortDirection sortDirection = CtrlGrid.SortDirection;


            // With no saved "CurPageIndex" in the grid's view state, the list starts at the first
            // page; otherwise the grid's existing PageIndex is kept.
            if (CtrlGrid.ViewState["CurPageIndex"] == null)
            {
                CtrlGrid.PageIndex = 0;
            }
            // Builds a 1-based inclusive row range, e.g. PageSize 10 and PageIndex 2 give startNum
            // 21 and maxNum 30.
            int startNum = CtrlGrid.PageSize * CtrlGrid.PageIndex + 1;
            int maxNum = CtrlGrid.PageSize * CtrlGrid.PageIndex + CtrlGrid.PageSize;


            // The filters are class type 1, ISTOPCLAZZ 0, and enterprise ID equal to the page's
            // department ID.
            NameValue[] nameValue = new NameValue[] { 
                                                        new NameValue(norviNia.EConsole.Entity.Ebo.Clazz.NMS_CLAZZ__FIELDS.CLAZZTYPE, 1) ,               //类型为部门固定流程
                                                        new NameValue(norviNia.EConsole.Entity.Ebo.Clazz.NMS_CLAZZ__FIELDS.ISTOPCLAZZ,0) ,
                                                        new NameValue(norviNia.EConsole.Entity.Ebo.Clazz.NMS_CLAZZ__FIELDS.ENTERPRISEID,PageAttributes.DepartmentID)        //部门ID
                                                    
                                                    };

            // The result array carries the page's ClazzCollection at index 0 and the total
            // matching row count, as a long, at index 5.
            object[] result = CurrentSession.Clazzs.FindByOrConditionPageView(nameValue,                                                              
                                                                    startNum,                                                            
                                                                   maxNum,                                                                 
                                                                    ref page_num,                                                               
                                                                    orderby_columns,                                                                
                                                                    ref where_condition,                                                               
                                                                    SortExpression.Convert(sortDirection),                                                            
                                                                    ConnectionStringType.ExtConnectionStringName
                                                                   );

            long total_num = (long)result[5];

            // Giving the grid the total count lets its pager show all pages while only the current
            // window is bound.
            CtrlGrid.VirtualItemCount = (Int16)(long)result[5];

            CtrlGrid.DataSource = (ClazzCollection)result[0];
            CtrlGrid.DataBind();


        }
        catch (Exception)
        {
            // Any exception is swallowed and replaced by the configured save-failure tip text, so
            // the exception message is not shown.
            PageAttributes.ShowMessage(norviNia.Utility.ConfigUtil.GetConfigItemFromRefFile(Req, norviNia.Utility.R.R.FILE_PATH_RESOURCE_CONFIG_TIP, norviNia.Utility.R.R.Tips.RESPONSE_SAVE_FAIL));
        }
    }

    #endregion
}
