#region NameSpaces

using System;
using System.Text;
using norviNia.EConsole.Entity;
using norviNia.Utility;
using norviNia.EConsole.Business;
using System.Web.UI.WebControls;

#endregion

public partial class Common_ShowDepBusinessCatalog_ShowDepCBWF : BasePage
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
         
            ShowBusinessInformation();
        
    }
    #endregion

    #region UI events
    /*=============================================================*/
    #endregion

    #region Other events
    /*=============================================================*/
    /// <summary>
    /// Handles the RowDataBound event of the CtrlGrid control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.Web.UI.WebControls.GridViewRowEventArgs"/> instance containing the event data.</param>
    protected void CtrlGrid_RowDataBound(object sender, GridViewRowEventArgs e)
    {

        
     
    }
    /// <summary>
    /// Handles the PageIndexChanging event of the CtrlGrid control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.Web.UI.WebControls.GridViewPageEventArgs"/> instance containing the event data.</param>
    protected void CtrlGrid_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        CtrlGrid.PageIndex = e.NewPageIndex;
        ShowBusinessInformation();
    }

    #endregion

    #region methods
    /*=============================================================*/

    /// <summary>
    /// Shows the business information.
    /// </summary>
    private void ShowBusinessInformation()
    {
        try
        {
            int page_num = CtrlGrid.PageSize;//每页显示的行数

            string orderby_columns = CtrlGrid.SortExpression;
            string where_condition = "";

            SortDirection sortDirection = CtrlGrid.SortDirection;


            if (CtrlGrid.ViewState["CurPageIndex"] == null)
            {
                CtrlGrid.PageIndex = 0;
            }

            int startNum = CtrlGrid.PageSize * CtrlGrid.PageIndex + 1;
            int maxNum = CtrlGrid.PageSize * CtrlGrid.PageIndex + CtrlGrid.PageSize;

            NameValue[] nameValue = new NameValue[] { 
                                                        new NameValue(norviNia.EConsole.Entity.Ebo.Business.NMS_BUSINESS__FIELDS.CLAZZID,PageAttributes.CodeID) ,
                                                        new NameValue(norviNia.EConsole.Entity.Ebo.Business.NMS_BUSINESS__FIELDS.ENTERPRISEID,PageAttributes.DepartmentID)                                     
                                                    };         


            object[] result = CurrentSession.Businesss.FindByAndConditionPageView(nameValue,                                                              
                                                                    startNum,
                                                                   maxNum,
                                                                    ref page_num,
                                                                    orderby_columns,
                                                                    ref where_condition,
                                                                    SortExpression.Convert(sortDirection),
                                                                    ConnectionStringType.ExtConnectionStringName
                                                                    );

            long total_num = (long)result[5];

            CtrlGrid.VirtualItemCount = (Int16)(long)result[5];

            CtrlGrid.DataSource = (BusinessCollection)result[0];
            CtrlGrid.DataBind();

        }
        catch (Exception e)
        {
            PageAttributes.ShowMessage(e.Message);
        }
    }  
    #endregion
}
