/*
 * Lists mutually exclusive post pairs and lets the user delete the ones that are checked. The grid
 * shows either a name search over both posts of each pair, all pairs, or only the pairs that
 * involve the OID post. Every rebind (load, search, delete, paging) goes through BindGrid. Each
 * deletion is logged, and the pager row shows the current page, the page count and the record
 * total.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.Common;
using norviNia.EConsole.Business;

public partial class BasicPost_ExcPostMain : BasePage
{
    protected long OID;
    protected string basicPostName;
    protected string retUrl;
    protected void Page_Load(object sender, EventArgs e)
    {
        // A missing OID defaults to 1, which BindGrid takes to mean "show every pair".
        OID = GetParaValue("OID") == "" ? 1 : Convert.ToInt64(GetParaValue("OID"));
        basicPostName = GetParaValue("BasicPostName") == "" ? "所有" : GetParaValue("BasicPostName");
        retUrl = GetParaValue("retUrl");
        if (!IsPostBack)
        {
            // The delete button runs the client-side CheckNo function first, and its return value
            // decides whether the postback happens.
            this.btnDelete.Attributes.Add("onclick", "javascript:return CheckNo();");
            BindGrid();
            // Without a return URL there is nowhere to go back to, so the return button is hidden.
            if (retUrl == "")
            {
                this.btnReturn.Visible = false;
            }
        }
    }
    protected void btnDelete_Click(object sender, EventArgs e)
    {
        MutexpostBll UnderlyingpostTable = new MutexpostBll();
        foreach (GridViewRow gr in CtrlGrid.Rows)
        {
            // The checkbox is searched for in the row's second cell by its ID.
            CheckBox chk = (CheckBox)gr.Cells[1].FindControl("chkBasicPost");
            if (chk.Checked)
            {
                // Each grid row has a two-part data key holding the two post ids of the pair.
                long Pid1 = Convert.ToInt64(CtrlGrid.DataKeys[gr.RowIndex][0]);
                long Pid2 = Convert.ToInt64(CtrlGrid.DataKeys[gr.RowIndex][1]);
                UnderlyingpostTable.Delete(Pid1, Pid2);
                WriteLog("删除", Pid1, Pid2);
            }
        }
        // The grid is rebound after all deletions so removed pairs disappear.
        BindGrid();
    }
    protected void btnSearch_Click1(object sender, EventArgs e)
    {
        BindGrid();
    }
    private void BindGrid()
    {
        DataSet myDataSet;
        MutexpostBll UnderlyingpostTable = new MutexpostBll();
        // A non-empty search box takes precedence over the OID filter. Quotes are doubled so the
        // text stays inside the SQL string literal, and it matches the name of either post in a
        // pair.
        if (this.txtName.Text != "")
        {
            basicPostName = "查询结果";
            string searchName = this.txtName.Text.Replace("'", "''");
            myDataSet = UnderlyingpostTable.GetList("b.Name like '%" + searchName + "%' or c.Name like '%" + searchName + "%'");
        }
        else if (OID == 1)
        {
            myDataSet = UnderlyingpostTable.GetList("");
        }
        else
        {
            // The OID is matched against both columns, since a pair can store the post on either
            // side.
            myDataSet = UnderlyingpostTable.GetList("a.POSTOID1 = " + OID + " or a.POSTOID2 = " + OID);
        }

        this.CtrlGrid.DataSource = myDataSet.Tables[0].DefaultView;
        this.CtrlGrid.DataBind();
    }
    protected void CtrlGrid_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        this.CtrlGrid.PageIndex = e.NewPageIndex;
        BindGrid();
    }
    protected void btnReturn_Click(object sender, EventArgs e)
    {
        Response.Redirect(retUrl);
    }
    private void WriteLog(string aOptype, long aPost1, long aPost2)
    {
        WriteOperateLog("基础岗位管理", "ENG_MUTEXPOST", aOptype, String.Format("POSTOID1={0},POSTOID2={1}", aPost1, aPost2), String.Format(aOptype + "互斥岗位：{0}<->{1}", aPost1, aPost2));
    }
    protected void CtrlGrid_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // The total count is read from whatever DataSource holds, which is set only during
        // BindGrid, so it can be counted only during a fresh bind.
        if (e.Row.RowType == DataControlRowType.Pager)
        {
            int rowCount = 0;
            if (CtrlGrid.DataSource is DataView)
            {
                rowCount = (CtrlGrid.DataSource as DataView).Count;
            }
            else if (CtrlGrid.DataSource is DataTable)
            {
                rowCount = (CtrlGrid.DataSource as DataTable).Rows.Count;
            }
            else if (CtrlGrid.DataSource is DataSet)
            {
                rowCount = (CtrlGrid.DataSource as DataSet).Tables[0].Rows.Count;
            }
            Label lb = new Label();
            lb.Text = String.Format("<font color=red>{0}</font>/<font color=red>{1}</font> 页 共<font color=red> {2} </font>条记录 ", (CtrlGrid.PageIndex + 1), CtrlGrid.PageCount, rowCount);
            // The label goes at the front of the pager's nested control tree. The count checks
            // stop this step from failing when the pager has not created that structure.
            if (e.Row.Cells[0].Controls.Count > 0 && e.Row.Cells[0].Controls[0].Controls[0].Controls.Count > 0)
            {
                e.Row.Cells[0].Controls[0].Controls[0].Controls[0].Controls.AddAt(0, lb);
            }
        }
        // The base handler still runs for every row type, pager rows included.
        base.GridView_RowDataBound(sender, e);
    }
}
