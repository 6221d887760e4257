/*
 * Lists form applications created within a date range for the department stored in session
 * "PostDep", in a paged GridView that can also be narrowed by a LIKE filter on one column.
 * Page_Load fills in a 30-day range on the first load and calls BindGrid; paging and the search
 * button also rebind, while the search-all button redirects back to this page. BindGrid builds the
 * date WHERE clause, fetches rows through FormBll, applies the filter kept in view state as
 * "GridFilter", binds the grid and then sets returnUrl. CtrlGrid_RowDataBound uses that returnUrl
 * in each row's link and writes page and record counts into the pager.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Profile;
using System.Data.OracleClient;

using norviNia.EConsole.Entity;
using norviNia.EConsole.Business;
using static norviNia.EConsole.Common.DataBaseHelper;
using norviNia.Core.Database;

public partial class FormManage_Main : BasePage
{
    /// <summary>
    /// 返回URL
    /// </summary>
    protected string returnUrl = "Main.aspx";

    #region 页面事件
    /// <summary>
    /// page_load事件
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            //默认查询30天内的申请
            txtStartDate.Text = DateTime.Now.AddDays(-30).ToString("yyyy-MM-dd");
            // The end date is today; BindGrid later stretches it to 23:59:59 so records created
            // today are included.
            txtEndDate.Text = DateTime.Now.ToString("yyyy-MM-dd");
             
            BindGrid();
        }
    }

    /// <summary>
    /// 翻页
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void CtrlGrid_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        // PageIndex is set before rebinding so that the new page is bound and returnUrl records
        // that page number.
        CtrlGrid.PageIndex = e.NewPageIndex;

        BindGrid();
    }
    #endregion

    #region 获取表单数据
    /// <summary>
    /// [获取表单数据]
    /// </summary>
    private void BindGrid()
    { 
        DataSet dsFormManages = null;
        FormBll t_Class = new FormBll();
        // These defaults apply when a date box is blank: from 2006-1-1 to midnight today.
        // DateTime.Parse throws on text that is not a date.
        DateTime DateTime1 = DateTime.Parse("2006-1-1");
        DateTime DateTime2 = DateTime.Parse(DateTime.Now.ToString("yyyy-MM-dd"));

        if (txtStartDate.Text.Trim() != "")
        {
            DateTime1 = DateTime.Parse(txtStartDate.Text);
        }

        if (txtEndDate.Text.Trim() != "")
        {
            DateTime2 = DateTime.Parse(txtEndDate.Text);
        }


        // Both bounds are inclusive. The upper bound is the end date plus one day minus one
        // second, so an end date of day D becomes D 23:59:59.
        string sqlWhere = string.Format("CREATERTIME>=to_date('{0}','YYYY-MM-DD HH24:MI:SS') and CREATERTIME<=to_date('{1}','YYYY-MM-DD HH24:MI:SS')",
                DateTime1.ToString("yyyy-MM-dd HH:mm:ss"),DateTime2.AddDays(1).AddSeconds(-1).ToString("yyyy-MM-dd HH:mm:ss"));
        // Databases other than Oracle use convert with style 20, which reads the same yyyy-MM-dd
        // HH:mm:ss text.
        if (DBHelper.DatabaseType != norviNiaDatabaseType.Oracle) {
            sqlWhere = string.Format("CREATERTIME>=convert(datetime,'{0}', 20) and CREATERTIME<=convert(datetime,'{1}', 20)",
                DateTime1.ToString("yyyy-MM-dd HH:mm:ss"), DateTime2.AddDays(1).AddSeconds(-1).ToString("yyyy-MM-dd HH:mm:ss"));
        }      

        // Session["PostDep"] must hold a number. A missing entry throws on ToString, and text that
        // is not a number throws in long.Parse.
        dsFormManages = t_Class.GetList(sqlWhere, long.Parse(Session["PostDep"].ToString()));

        // When GetList returns null, the grid is left unbound and returnUrl keeps its "Main.aspx"
        // default.
        if (dsFormManages == null)
        {
            return;
        }

        DataView dvFormManages = dsFormManages.Tables[0].DefaultView;

        #region 查询表单

        // On the first load, a GridFilter value from the query string is copied into view state.
        // Later postbacks then keep the filter without needing the query string.
        if (!IsPostBack && Request["GridFilter"] != null && Request["GridFilter"].ToString() != "")
        {
            SetViewState("GridFilter", Request["GridFilter"].ToString());
        }

        // The stored filter has the form "controlId:value|controlId:value", as built by the two
        // search buttons.
        if (GetViewState("GridFilter") != "")
        {
            SetFilterCtrlValue(GetViewState("GridFilter"));
        }

        // Index 0 of the dropdown means no filter column. Filtering needs both a chosen column and
        // non-blank text.
        if (drpFilterType.SelectedIndex != 0 && txtValue.Text.Trim() != "")
        {
            try
            {
                // Single quotes are doubled so that a value like O'Neil stays inside the literal.
                // For example, column NAME with text ab gives "NAME LIKE '%ab%'".
                dvFormManages.RowFilter = string.Format("{0} LIKE '%{1}%'", drpFilterType.SelectedValue, txtValue.Text.Trim().Replace("'", "''"));
            }
            catch
            {
                // If RowFilter rejects the expression, the text box is cleared and the view stays
                // unfiltered.
                txtValue.Text = "";
            }
        }
        #endregion

        if (!IsPostBack && Request["PageIndex"] != null) 
        {
            // On the first load, the page number from the query string restores the grid position
            // when coming back through returnUrl. int.Parse throws on a value that is not a
            // number.
            CtrlGrid.PageIndex = int.Parse(Request["PageIndex"].ToString());
        }

        CtrlGrid.DataSource = dvFormManages;
        CtrlGrid.DataBind();

        #region 编辑和删除时返回地址

        // returnUrl is rebuilt after binding so that it carries the current page index. It is
        // URL-encoded so it can ride as a single query value inside the row links. CertTypeOID and
        // GridFilter are added only when they are present.
        if (GetViewState("GridFilter") != "")
        {
            if (Request["CertTypeOID"] != null && Request["CertTypeOID"].ToString()!="")
            {
                returnUrl = Server.UrlEncode(string.Format("Main.aspx?CertTypeOID={0}&PageIndex={1}&GridFilter={2}",
                    Request["CertTypeOID"], CtrlGrid.PageIndex, GetViewState("GridFilter")));
            }
            else
            {
                returnUrl = Server.UrlEncode(string.Format("Main.aspx?PageIndex={0}&GridFilter={1}", CtrlGrid.PageIndex, GetViewState("GridFilter")));
            }
        }
        else
        {
            if (Request["CertTypeOID"] != null && Request["CertTypeOID"].ToString() != "")
            {
                returnUrl = Server.UrlEncode(string.Format("Main.aspx?CertTypeOID={0}&PageIndex={1}", Request["CertTypeOID"], CtrlGrid.PageIndex));
            }
            else
            {
                returnUrl = Server.UrlEncode(string.Format("Main.aspx?PageIndex={0}", CtrlGrid.PageIndex));
            }
        }
        #endregion
    }
    #endregion

    #region 表单查询
    /// <summary>
    /// 表单查询事件
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnSearch_Click(object sender, EventArgs e)
    {
        if (drpFilterType.SelectedIndex != 0 && txtValue.Text.Trim() != "")
        {
            string c_Filter = "";
            // The filter saved here is the text that BindGrid reads back through GridFilter.
            c_Filter = String.Format("{0}:{1}|{2}:{3}", drpFilterType.ID, drpFilterType.SelectedValue, txtValue.ID, txtValue.Text.Trim());
            SetViewState("GridFilter", c_Filter);

            BindGrid();
        }
        else
        {
            string c_Filter = "";
            // An empty filter clears any earlier one, so the grid shows the whole date range
            // again.
            SetViewState("GridFilter", c_Filter);

            BindGrid();
        }
    }

    /// <summary>
    /// 查询所有
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnSearchAll_Click(object sender, EventArgs e)
    {
        string c_Filter = "";
        if (drpFilterType.SelectedIndex != 0 && txtValue.Text.Trim() != "")
        {
            c_Filter = String.Format("{0}:{1}|{2}:{3}", drpFilterType.ID, drpFilterType.SelectedValue, txtValue.ID, txtValue.Text.Trim());
        }
        // The redirect starts a fresh GET request. Page_Load runs its first-load branch again with
        // the default 30-day range and takes the filter from the GridFilter query value.
        Response.Redirect("Main.aspx?QueryAll=1&GridFilter=" + c_Filter);
    }
    #endregion

    /// <summary>
    /// 设置导航信息
    /// </summary>
    /// <param name="aDepOid">选择的部门Oid</param>
    private void SetNavigateInfo(long aDepOid, string aMessage)
    {
    }

    /// <summary>
    /// This hides the base handler and calls it at the end, after the row-specific changes.
    /// </summary>
    protected new void CtrlGrid_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            Label lblPROCESSSUBJECT = (Label)e.Row.FindControl("lblPROCESSSUBJECT");
            HyperLink hyAssignNewUser = (HyperLink)e.Row.FindControl("hyAssignNewUser");
            Label lblprintername = (Label)e.Row.FindControl("lblprintername");                       
  
            if (lblPROCESSSUBJECT != null)
            {
                DataRowView rowView = (DataRowView)e.Row.DataItem;
                // Only rows with SECRECYLEVEL "0" get a subject and a link. Any other value shows
                // a marker and hides the link and the printer label.
                if (rowView["SECRECYLEVEL"].ToString() == "0")//非密级业务
                {
                    lblPROCESSSUBJECT.ToolTip = rowView["PROCESSSUBJECT"].ToString();
                    // The full subject goes into the tooltip. The visible text is shortened by
                    // CutString to 40 and HTML-encoded.
                    lblPROCESSSUBJECT.Text = HttpUtility.HtmlEncode(CutString(rowView["PROCESSSUBJECT"].ToString(), 40));                     
                                 
                    // The link passes the row OID and returnUrl, so PrintApply can send the user
                    // back to the same page and filter.
                    hyAssignNewUser.NavigateUrl = string.Format("PrintApply.aspx?PROCESSSOID={0}&returnUrl={1}&PROCESSSUBJECT={2}", rowView["OID"].ToString(), returnUrl, rowView["PROCESSSUBJECT"].ToString());
                }
                else//密级业务，不允许操作
                {
                    // Label text is rendered without encoding, so the font tag shows a red star.
                    lblPROCESSSUBJECT.Text = "<font color=red>★</font>密级业务";
                    if (hyAssignNewUser != null)
                    {
                        hyAssignNewUser.Visible = false;
                    }
                    if (lblprintername != null)
                    {
                        lblprintername.Visible = false;
                    }
                }
            }
        }
        if (e.Row.RowType == DataControlRowType.Pager)
        {
            int t_Counts = 0;
            // The record count depends on the type of the data source. Here BindGrid always
            // supplies a DataView; any other type leaves the count at 0.
            if (this.CtrlGrid.DataSource is DataView)
            {
                t_Counts = ((DataView)this.CtrlGrid.DataSource).Count;
            }
            else if (this.CtrlGrid.DataSource is DataTable)
            {
                t_Counts = ((DataTable)this.CtrlGrid.DataSource).Rows.Count;
            }
            else if (this.CtrlGrid.DataSource is DataSet)
            {
                t_Counts = ((DataSet)this.CtrlGrid.DataSource).Tables[0].Rows.Count;
            }

            Label t_lb = new Label();
            t_lb.Text = string.Format("<font color=red>{0}</font>/<font color=red>{1}</font> 页 共<font color=red> {2} </font>条记录 ", this.CtrlGrid.PageIndex + 1, this.CtrlGrid.PageCount, t_Counts);
            // The label is inserted first inside the third nested control of the pager cell. It is
            // skipped when those levels hold no controls.
            if (e.Row.Cells[0].Controls.Count > 0
                && e.Row.Cells[0].Controls[0].Controls[0].Controls.Count > 0)
            {
                e.Row.Cells[0].Controls[0].Controls[0].Controls[0].Controls.AddAt(0, t_lb);
            }
        }
        base.GridView_RowDataBound(sender, e);
    }
}
