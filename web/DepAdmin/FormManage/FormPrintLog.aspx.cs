/*
 * Shows print log records for the department held in session, limited to a date range, with an
 * optional text filter on a chosen column and a paged grid. First load, the search buttons and
 * paging all go through BindGrid. BindGrid builds a date condition in Oracle or SQL Server syntax,
 * fetches rows through FormBll, filters them in a DataView and binds the grid. The filter is kept
 * in view state as a "dropdownId:value|textboxId:text" string, and on first load it can come from
 * the query string. BindGrid also rebuilds returnUrl so a link back can carry the same page index
 * and filter.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using norviNia.EConsole.Business;

public partial class FormManage_FormPrintLog : BasePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // The default range covers the 30 days before today through today; BindGrid later
            // stretches the end day to its last second.
            txtStartDate.Text = DateTime.Now.AddDays(-30).ToString("yyyy-MM-dd");
            txtEndDate.Text = DateTime.Now.ToString("yyyy-MM-dd");
            BindGrid();
        }
    }
    protected string returnUrl = "Main.aspx";
    protected void CtrlGrid_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        CtrlGrid.PageIndex = e.NewPageIndex;
        BindGrid();
    }
    /// <summary>
    /// 绑定列表数据
    /// </summary>
    private void BindGrid()
    {
        DataSet dsProcess = null;
        FormBll fbll = new FormBll();

        // These are the fallbacks when a text box is blank. DateTime.Parse throws on text it
        // cannot read in either box.
        DateTime StratDate = DateTime.Parse("2006-1-1");
        DateTime EndDate = DateTime.Parse(DateTime.Now.ToString("yyyy-MM-dd"));

        if (txtStartDate.Text.Trim() != "")
        {
            StratDate = DateTime.Parse(txtStartDate.Text);
        }
        if (txtEndDate.Text.Trim() != "")
        {
            EndDate = DateTime.Parse(txtEndDate.Text);
        }

        string TempWhere;

        if (norviNia.EConsole.Common.DataBaseHelper.DBHelper.DatabaseType == norviNia.Core.Database.norviNiaDatabaseType.Oracle)
        {
            // The end bound becomes the last second of the end day, so an end day D gives D
            // 23:59:59 and rows created at any time on D are included.
            TempWhere = string.Format("CREATERTIME>=to_date('{0}','YYYY-MM-DD HH24:MI:SS') and CREATERTIME<=to_date('{1}','YYYY-MM-DD HH24:MI:SS')", StratDate.ToString("yyyy-MM-dd HH:mm:ss"),EndDate.AddDays(1).AddSeconds(-1).ToString("yyyy-MM-dd HH:mm:ss"));
        }
        else
        {
            // Style 20 of convert matches the "yyyy-MM-dd HH:mm:ss" text built here, as the
            // to_date mask does in the Oracle branch.
            TempWhere = string.Format("CREATERTIME>=convert(datetime,'{0}', 20) and CREATERTIME<=convert(datetime,'{1}', 20)", StratDate.ToString("yyyy-MM-dd HH:mm:ss"), EndDate.AddDays(1).AddSeconds(-1).ToString("yyyy-MM-dd HH:mm:ss"));

        }

        // Session["PostDep"] must hold a number that parses as long; a missing key or non-numeric
        // text throws. A null result leaves the grid as it was.
        dsProcess = fbll.GetPrintLogList(TempWhere, long.Parse(Session["PostDep"].ToString()));
        if (dsProcess == null)
            return;
        DataView EmpView = dsProcess.Tables[0].DefaultView;
        //删选
        if (!IsPostBack && Request["GridFilter"] != null && Request["GridFilter"].ToString() != "")
        {
            // On first load only, a GridFilter from the query string is copied into view state, so
            // later postbacks keep it.
            SetViewState("GridFilter", Request["GridFilter"].ToString());
        }
        if (GetViewState("GridFilter") != "")
        {
            // The stored filter string is passed to SetFilterCtrlValue before the controls are
            // read below.
            SetFilterCtrlValue(GetViewState("GridFilter"));
        }
        // Index 0 of drpFilterType means no column is chosen. Single quotes are doubled to stay
        // inside the LIKE literal, so a'b becomes a''b. If RowFilter throws, the text box is
        // cleared and the view stays unfiltered.
        if (drpFilterType.SelectedIndex != 0 && txtValue.Text.Trim() != "")
        {
            try
            {
                EmpView.RowFilter = string.Format("{0} LIKE '%{1}%'", drpFilterType.SelectedValue, txtValue.Text.Trim().Replace("'", "''"));
            }
            catch
            {
                txtValue.Text = "";
            }

        }

        // A query-string page index is applied only on first load; non-numeric text throws.
        if (!IsPostBack && Request["PageIndex"] != null)
            CtrlGrid.PageIndex = int.Parse(Request["PageIndex"].ToString());
        CtrlGrid.DataSource = EmpView;
        CtrlGrid.DataBind();

        // The whole returnUrl is URL-encoded so it can travel as one value. It carries CertTypeOID
        // when present, the current page index, and the stored filter when there is one.
        if (GetViewState("GridFilter") != "")
        {
            if (Request["CertTypeOID"] != null && Request["CertTypeOID"].ToString() != "")
                returnUrl = Server.UrlEncode(string.Format("Main.aspx?CertTypeOID={0}&PageIndex={1}&GridFilter={2}", Request["CertTypeOID"], CtrlGrid.PageIndex, GetViewState("GridFilter")));
            else
                returnUrl = Server.UrlEncode(string.Format("Main.aspx?PageIndex={0}&GridFilter={1}", CtrlGrid.PageIndex, GetViewState("GridFilter")));
        }
        else
        {
            if (Request["CertTypeOID"] != null && Request["CertTypeOID"].ToString() != "")
                returnUrl = Server.UrlEncode(string.Format("Main.aspx?CertTypeOID={0}&PageIndex={1}", Request["CertTypeOID"], CtrlGrid.PageIndex));
            else
                returnUrl = Server.UrlEncode(string.Format("Main.aspx?PageIndex={0}", CtrlGrid.PageIndex));
        }
    }
    protected void btnSearch_Click(object sender, EventArgs e)
    {
        // A column and text are both needed; otherwise the stored filter is cleared and every row
        // in the date range is shown.
        if (drpFilterType.SelectedIndex != 0 && txtValue.Text.Trim() != "")
        {
            string TempWhere = "";
            TempWhere = string.Format("{0}:{1}|{2}:{3}", drpFilterType.ID, drpFilterType.SelectedValue, txtValue.ID, txtValue.Text.Trim());
            SetViewState("GridFilter", TempWhere);
            BindGrid();
        }
        else
        {
            string TempWhere = "";
            SetViewState("GridFilter", TempWhere);
            BindGrid();
        }
    }
    protected void btnSearchAll_Click(object sender, EventArgs e)
    {
        string TempWhere = "";
        if (drpFilterType.SelectedIndex != 0 && txtValue.Text.Trim() != "")
        {
            TempWhere = string.Format("{0}:{1}|{2}:{3}", drpFilterType.ID, drpFilterType.SelectedValue, txtValue.ID, txtValue.Text.Trim());
        }
        // The redirect reloads the page as a fresh request, so first-load logic reads GridFilter
        // from the query string and the date boxes return to their defaults.
        Response.Redirect("FormPrintLog.aspx?QueryAll=1&GridFilter=" + TempWhere);

    }
    private void SetNavigateInfo(long aDepOid, string aMessage)
    {
    }
    /// <summary>
    /// Rows with SECRECYLEVEL "0" get the subject cut to 40 characters, HTML-encoded and linked to
    /// the detail page in ButtomFrame. Other levels show a marker and hide the id and short name
    /// labels.
    /// </summary>
    protected void CtrlGrid_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            HyperLink hyMONARCHTITLE = (HyperLink)e.Row.FindControl("hyPROCESSSUBJECT");
            Label lblid = (Label)e.Row.FindControl("lblid");
            Label lblShortName = (Label)e.Row.FindControl("lblShortName");
            if (hyMONARCHTITLE != null)
            {
                DataRowView rowView = (DataRowView)e.Row.DataItem;
                if (rowView["SECRECYLEVEL"].ToString() == "0")
                {
                    hyMONARCHTITLE.Text = HttpUtility.HtmlEncode(CutString(rowView["PROCESSSUBJECT"].ToString(), 40));
                    hyMONARCHTITLE.Attributes["onclick"] = "ShowFrameByProgram()";
                    hyMONARCHTITLE.NavigateUrl = string.Format("FormPrintLogInfo.aspx?processOid={0}", rowView["processOid"].ToString());
                    hyMONARCHTITLE.Target = "ButtomFrame";
                }
                else
                {
                    hyMONARCHTITLE.Text = "<font color=red>★</font>密级业务";
                    if (lblid != null)
                        lblid.Visible = false;
                    if (lblShortName != null)
                        lblShortName.Visible = false;
                }
            }
        }
        if (e.Row.RowType == DataControlRowType.Pager)
        {
            // The count comes from the bound DataSource, which BindGrid sets to the filtered
            // DataView. On page 2 of 5 with 93 records, the caption shows 2/5 and 93, since
            // PageIndex starts at zero.
            int recordCount = 0;
            if (CtrlGrid.DataSource is DataView)
            {
                recordCount = ((DataView)CtrlGrid.DataSource).Count;
            }
            else if (CtrlGrid.DataSource is DataTable)
            {
                recordCount = ((DataTable)CtrlGrid.DataSource).Rows.Count;
            }
            else if (CtrlGrid.DataSource is DataSet)
            {
                recordCount = ((DataSet)CtrlGrid.DataSource).Tables[0].Rows.Count;
            }

            Label lblRecordCount = new Label();
            lblRecordCount.Text = string.Format("<font color=red>{0}</font>/<font color=red>{1}</font> 页 共<font color=red> {2} </font>条记录 ", CtrlGrid.PageIndex + 1, CtrlGrid.PageCount, recordCount);

            // The label goes first in the pager's nested controls, and only when that nesting
            // exists.
            if (e.Row.Cells[0].Controls.Count > 0 && e.Row.Cells[0].Controls[0].Controls[0].Controls.Count > 0)
                e.Row.Cells[0].Controls[0].Controls[0].Controls[0].Controls.AddAt(0, lblRecordCount);
        }

        // The base handler runs for every row type after the changes above.
        base.GridView_RowDataBound(sender, e);
    }
}
