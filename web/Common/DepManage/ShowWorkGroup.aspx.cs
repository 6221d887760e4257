/*
 * Lists the workgroups whose PARENTOID equals the OID request value and heads the page with that
 * department's short name. Binding happens on first load and again on each paging postback, and
 * both read OID from the request. The return button always goes back to Main.aspx with the same
 * OID. Pager rows get a page and record-count label, built the same way as on the user list page.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI.WebControls;
using norviNia.EConsole.Business;
using norviNia.EConsole.Common;
using norviNia.EConsole.Entity;

public partial class DepManage_ShowWorkGroup : BasePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            if (Request["OID"] != null)
            {
                BindGrid(long.Parse(Request["OID"]));

                SetNavigateInfo(long.Parse(Request["OID"]));
            }
        }
    }

    protected void btnReturn_Click(object sender, EventArgs e)
    {
        // A missing OID makes ToString throw.
        Response.Redirect("Main.aspx?OID=" + Request["OID"].ToString());
    }



    protected void CtrlGrid_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        this.CtrlGrid.PageIndex = e.NewPageIndex;
        BindGrid(long.Parse(Request["OID"]));
    }
    private void BindGrid(long aDepOID)
    {

        WorkgroupBll wgBll = new WorkgroupBll();

        // The filter is a text condition on the parent id, so only the department's direct child
        // workgroups are listed.
        DataSet wgDs = wgBll.GetListWithFK(string.Format("PARENTOID={0}", aDepOID));
        CtrlGrid.DataSource = wgDs.Tables[0];
        CtrlGrid.DataBind();
    }


    private void SetNavigateInfo(long aDepOid)
    {
        DepartmentData depData = new DepartmentBll().GetModel(aDepOid);
        // There is no workgroup fallback here, so an OID that is not a department leaves the
        // heading empty.
        if (depData != null)
        {
            lblNavigate.Text = string.Format("{0}", HttpUtility.HtmlEncode(depData.Shortname));
        }
    }

    protected void CtrlGrid_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.Pager)
        {
            int iRecordCount = 0;
            // The record count follows the bound source type. BindGrid sets a DataTable, and any
            // unknown type gives 0.
            if (this.CtrlGrid.DataSource is DataView)
            {
                iRecordCount = (this.CtrlGrid.DataSource as DataView).Count;
            }
            else if (this.CtrlGrid.DataSource is DataTable)
            {
                iRecordCount = (this.CtrlGrid.DataSource as DataTable).Rows.Count;
            }
            else if (this.CtrlGrid.DataSource is DataSet)
            {
                iRecordCount = (this.CtrlGrid.DataSource as DataSet).Tables[0].Rows.Count;
            }


            //建立新的label 做为分页信息显示
            Label lbl = new Label();
            lbl.Text = string.Format("<font color=red>{0}</font>/<font color=red>{1}</font> 页 共<font color=red> {2} </font>条记录 ",
                this.CtrlGrid.PageIndex + 1, this.CtrlGrid.PageCount, iRecordCount);
            //将label添加至改行第一个单元格中   
            if (e.Row.Cells[0].Controls.Count > 0 && e.Row.Cells[0].Controls[0].Controls[0].Controls.Count > 0)
            {
                // Unlike the user page, no shared GridView_RowDataBound call follows.
                e.Row.Cells[0].Controls[0].Controls[0].Controls[0].Controls.AddAt(0, lbl);
            }
        }
    }
}
