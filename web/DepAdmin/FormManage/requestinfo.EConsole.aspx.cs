/*
 * Lists form requests for the current company in a paged grid. Page_Load fills in default dates
 * and binds only on first load. The search, show-all and paging handlers rebind through Binddata,
 * which either sends a typed value to a process-instance query or builds a list of conditions for
 * a paged GetList call. Row binding styles each data row and adds a double-click link to its
 * detail page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.EConsole.Business.FormManage;
using norviNia.EConsole.Entity.FormManage;
using norviNia.EConsole.Common;
using norviNia.EConsole.Common.QueryType;
using System.Collections.Generic;

/// <summary>
/// 表单申请 RequestInfo 的摘要说明
/// </summary>
public partial class FormManage_RequestInfo : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // These defaults run on every request, postbacks included, so an emptied box is refilled:
        // start becomes yesterday and end becomes today.
        if (string.IsNullOrEmpty(txtStartDate.DateTimeText))
        {
            txtStartDate.DateTimeText = DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd");
        }
        if (string.IsNullOrEmpty(txtEndDate.DateTimeText))
        {
            txtEndDate.DateTimeText = DateTime.Now.ToString("yyyy-MM-dd");
        }
        // Postbacks are bound by the button and paging handlers instead.
        if (!Page.IsPostBack)
        {
            Binddata();
        }
    }


    /// <summary>
    /// 数据绑定
    /// </summary>
    private void Binddata()
    {
        List<SQLStatement> statements = new List<SQLStatement>();
        // A filter applies only when both the selected drop-down value and the typed text are
        // non-empty.
        if (!string.IsNullOrEmpty(this.drpFilterType.Items[this.drpFilterType.SelectedIndex].Value)
           && !string.IsNullOrEmpty(this.txtValue.Text))
        {
            string columName = this.drpFilterType.Items[this.drpFilterType.SelectedIndex].Value;
            // A user-name filter becomes a Like condition with the text wrapped in % and then
            // falls through, so it is combined with the standard conditions below.
            if (columName == "requestusername")
            {
                statements.Add(new SQLStatement("requestusername", "%" + this.txtValue.Text + "%", norviNia.EConsole.Entity.FormManage.ConditionType.Like, 0, norviNia.EConsole.Entity.FormManage.VarTypesConvert.ChartoInt(norviNia.EConsole.Entity.FormManage.FormConst.FORMMANAGE_SN_REQUESTTYPE), 0));
            }
            else
            {
                // Any other column skips the condition list: the text and the two dates go to
                // QueryProcessInstance, and the show-all button appears so the filter can be
                // cleared.
                this.CtrlGrid.DataSource = norviNia.EConsole.Business.BLLFactory<norviNia.EConsole.Business.SystemSetting.IForm>.Instance.Insatnse().QueryProcessInstance(statements, this.txtValue.Text, Convert.ToDateTime(txtStartDate.DateTimeText), Convert.ToDateTime(txtEndDate.DateTimeText));
                this.CtrlGrid.DataBind();
                this.btnSearchAll.Visible = true;
                this.btnSearch.Visible = false;
                return;
            }
        }
        this.btnSearchAll.Visible = false;
        this.btnSearch.Visible = true;
        DateTime orgin = Convert.ToDateTime(txtStartDate.DateTimeText);
        DateTime enddate = Convert.ToDateTime(txtEndDate.DateTimeText);
        // 86399 seconds is one second short of a day, so the bound becomes 23:59:59 and the whole
        // end day passes the LessThanEqual condition.
        enddate = enddate.AddSeconds(86399);
        this.CtrlGrid.PageSize = 11;
        // The five iterations add the time range (two statements), the fixed subject text, the
        // session company as target group, status not D, and request type not S.
        for (int i = 0; i < 5; i++)
        {
            SQLStatement statement = null;
            switch (i)
            {
                case 0:
                    statement = new SQLStatement("REQUESTTIME", orgin, ConditionType.GreaterThanEqual, 0);
                    statements.Add(statement);
                    SQLStatement statement1 = new SQLStatement("REQUESTTIME", enddate, ConditionType.LessThanEqual, 1);
                    statements.Add(statement1);
                    break;
                case 1:
                    SQLStatement statement2 = new SQLStatement("PROCESSSUBJECT", "表单申请", ConditionType.Like, 0);
                    statements.Add(statement2);
                    break;
                case 2:
                    statement = new SQLStatement("TARGETGROUPID", SessionInfo.CompanyId, ConditionType.Equal, 0, 0, 0);
                    statements.Add(statement);
                    break;
                case 3:
                    statement = new SQLStatement("STATUS", "D", ConditionType.NotEqual, 0, 0, 0);
                    statements.Add(statement);
                    break;
                case 4:
                    statement = new SQLStatement("REQUESTTYPE", "S", ConditionType.NotEqual, 0, 0, 0);
                    statements.Add(statement);
                    break;
            }
        }
        // GetList takes a 1-based page number, so a PageIndex of 2 requests page 3 of 11 rows.
        this.CtrlGrid.DataSource = norviNia.EConsole.Business.BLLFactory<norviNia.EConsole.Business.SystemSetting.IForm>.Instance.Insatnse().GetList(CtrlGrid.PageIndex + 1, CtrlGrid.PageSize, statements, FormConst.REQUESTTIME_COLUMNS, false);
        this.CtrlGrid.DataBind();
    }


    #region CtrlGrid事件
    /// <summary>
    /// CtrlGrid的RowDataBound
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void CtrlGrid_RowDataBound(Object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            if ((e.Row.RowState & DataControlRowState.Alternate) > 0)
            {
                e.Row.Attributes["style"] = "background:" + WebSystemAttr.GVAlternatingRowStyleColor + ";CURSOR: hand";
            }
            else
            {
                e.Row.Attributes["style"] = "background:" + WebSystemAttr.GVRowStyleColor + ";CURSOR: hand";
            }
            // Double-clicking opens the detail page in a window named Detail, passing the row's
            // OID as TaskInstanceID.
            e.Row.Attributes.Add("ondblclick", "window.open('" + ResolveClientUrl("~/Dep/FormManage/ProcessDetailPage.aspx") + "?TaskInstanceID=" + DataBinder.Eval(e.Row.DataItem, "OID") + "&DetailType=WorkFlow','Detail')");
            e.Row.Attributes.Add("onmouseover", "this.style.backgroundColor = '" + WebSystemAttr.GVMOUSEOVERROWCOLOR + "'");
            e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor = '" + WebSystemAttr.GVMOUSEOUTROWCOLOR + "'");
        }
    }

    /// <summary>
    /// CtrlGrid的页码转换
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void CtrlGrid_PageIndexChanging(Object sender, GridViewPageEventArgs e)
    {
        // Set before rebinding because Binddata reads PageIndex to choose the page.
        CtrlGrid.PageIndex = e.NewPageIndex;
        Binddata();
    }
    #endregion

    protected void btnSearch_Click(object sender, EventArgs e)
    {
        Binddata();
    }
    protected void btnSearchAll_Click(object sender, EventArgs e)
    {
        // Empty text makes Binddata skip the value filter and return to the date-range listing.
        this.txtValue.Text = string.Empty;
        Binddata();
    }
}
