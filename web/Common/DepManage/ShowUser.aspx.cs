/*
 * Lists the users of the department or workgroup whose id arrives as the OID request value, with a
 * heading that shows its short name. Page_Load binds the grid and the heading only on first load,
 * and paging postbacks read OID again and rebind. BindGrid and SetNavigateInfo both look for a
 * department first and fall back to workgroup handling when none matches. The return button
 * redirects only to a relative URL or to a same-host http/https address taken from returl.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI.WebControls;
using norviNia.EConsole.Business;
using norviNia.EConsole.Common;
using norviNia.EConsole.Entity;

public partial class DepManage_ShowUser : BasePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // Without OID the grid and heading stay empty, and a non-numeric OID makes long.Parse
            // throw.
            if (Request["OID"] != null)
            {
                BindGrid(long.Parse(Request["OID"]));

                SetNavigateInfo(long.Parse(Request["OID"]));
            }
        }
    }
    protected void btnReturn_Click(object sender, EventArgs e)
    {
        string returnUrl = GetParaValue("returl");
        // If returl fails the check, the click does not redirect and the page just posts back.
        if (IsLocalUrl(returnUrl))
        {
            Response.Redirect(returnUrl);
        }
    }

    private bool IsLocalUrl(string url)
    {
        if (string.IsNullOrEmpty(url))
        {
            return false;
        }
        foreach (char c in url)
        {
            if (char.IsControl(c))
            {
                return false;
            }
        }
        string trimmed = url.Trim();
        if (trimmed.StartsWith("//") || trimmed.StartsWith("/\\") || trimmed.StartsWith("\\"))
        {
            return false;
        }
        Uri uri;
        if (Uri.TryCreate(trimmed, UriKind.Absolute, out uri))
        {
            return (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps)
                && string.Equals(uri.Host, Request.Url.Host, StringComparison.OrdinalIgnoreCase);
        }
        return true;
    }

    protected void CtrlGrid_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        this.CtrlGrid.PageIndex = e.NewPageIndex;
        // GridView paging needs the data bound again after PageIndex changes, so OID must still be
        // in the request on postback.
        BindGrid(long.Parse(Request["OID"]));
    }
    private void BindGrid(long aDepOID)
    {

        UserBll userBll = new UserBll();
        DataSet userDs = null;
        DepartmentBll depBll = new DepartmentBll();
        DepartmentData depData = depBll.GetModel(aDepOID);
        // If no department has this OID, the id is treated as a workgroup's.
        if (depData != null)
        {
            userDs = userBll.GetAllUsers(aDepOID);
        }
        else
        {
            userDs = userBll.GetWorkGroupAllUsers(aDepOID);
        }
        CtrlGrid.DataSource = userDs.Tables[0];
        CtrlGrid.DataBind();
    }


    private void SetNavigateInfo(long aDepOid)
    {
        DepartmentData depData = new DepartmentBll().GetModel(aDepOid);
        if (depData != null)
        {
            lblNavigate.Text = string.Format("{0}", HttpUtility.HtmlEncode(depData.Shortname));
        }
        else
        {
            WorkgroupData wgData = new WorkgroupBll().GetModel(aDepOid);
            if (wgData != null)
            {
                lblNavigate.Text = string.Format("{0}", HttpUtility.HtmlEncode(wgData.Shortname));
            }
        }
    }

    protected new void CtrlGrid_RowDataBound(object sender, GridViewRowEventArgs e)
    {

        if (e.Row.RowType == DataControlRowType.Pager)
        {
            int iRecordCount = 0;
            // The count comes from whichever source type is bound. BindGrid binds a DataTable, and
            // any other type leaves the count at 0.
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
            // Example: PageIndex 0, PageCount 3 and 45 rows give "1/3 页 共 45 条记录", with the
            // numbers in red.
            lbl.Text = string.Format("<font color=red>{0}</font>/<font color=red>{1}</font> 页 共<font color=red> {2} </font>条记录 ",
                this.CtrlGrid.PageIndex + 1, this.CtrlGrid.PageCount, iRecordCount);
            //将label添加至改行第一个单元格中   
            if (e.Row.Cells[0].Controls.Count > 0 && e.Row.Cells[0].Controls[0].Controls[0].Controls.Count > 0)
            {
                // The label goes in at position 0, so its text comes before the page links inside
                // the pager's nested cell.
                e.Row.Cells[0].Controls[0].Controls[0].Controls[0].Controls.AddAt(0, lbl);
            }
        }

        // The shared base handler still runs for every row, after the pager label has been added.
        GridView_RowDataBound(sender, e);
    }
}
