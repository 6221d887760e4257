/*
 * Lists business records for one catalog, given by OID, or for every catalog when OID is missing,
 * in which case it is stored as 1. BindGrid builds the SQL filter from the code and name boxes and
 * binds the grid. It also prepares an encoded return address carrying OID, CodeName, page and the
 * filter string, so the Add and edit pages can come back to the same view. The filter string is
 * kept in ViewState, set by Search or taken from the GridFilter query parameter on first load, and
 * written back into the boxes before each bind.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using norviNia.Utility;
using norviNia.EConsole.Business;
using norviNia.EConsole.Entity;
/// <summary>
/// 业务目录明细
/// </summary>
public partial class BusinessPlan_Content_Main : BasePage
{
    protected long pOID;
    protected string CodeName;
    protected string returnUrl;
    protected void Page_Load(object sender, EventArgs e)
    {
        // A missing OID maps to 1, which every later check treats as all catalogs; that view also
        // hides the Add button.
        pOID = GetParaValue("OID") == string.Empty ? 1 : System.Convert.ToInt64(GetParaValue("OID"));
        CodeName = pOID == 1 ? "所有" : GetParaValue("CodeName");
        if (!IsPostBack)
        {
            btnAddSub.Visible = pOID == 1 ? false : true;
            // The client CheckNo function must return true for the delete post back to go ahead.
            btnDelete.Attributes.Add("onclick", "javascript:return CheckNo();");
            BindGrid();
        }
    }

    private void BindGrid()
    {
        //根据OID绑定对应明细
        BusinessBll Business = new BusinessBll();
        DataSet ds;
        string strFilter = "";
        //得到过滤条件
        if (!IsPostBack && Request["GridFilter"] != null && Request["GridFilter"].ToString() != "")
        {
            // Only the first request reads GridFilter from the query string; later post backs rely
            // on ViewState.
            SetViewState("GridFilter", Request["GridFilter"].ToString());
        }
        if (GetViewState("GridFilter") != "")
        {
            SetFilterCtrlValue(GetViewState("GridFilter"));
        }

        // Each condition ends in "and" so that either another condition or the catalog clause can
        // follow it.
        if (txtBusinessCode.Text.Trim() != "")
        {
            strFilter += string.Format(" a.Code LIKE '%{0}%' and ", txtBusinessCode.Text.Trim().Replace("'", "''"));
        }
        if (txtBusinessName.Text.Trim() != "")
        {
            strFilter += string.Format(" a.Name LIKE '%{0}%' and ", txtBusinessName.Text.Trim().Replace("'", "''"));
        }
        if (pOID == 1)
        {
            // With no catalog clause the trailing "and" is trimmed off; with both boxes empty the
            // filter is empty.
            strFilter = strFilter.TrimEnd1("and ");
            ds = Business.GetList(strFilter);
        }
        else
        {
            // For example, code A1 in catalog 5 gives a.Code LIKE '%A1%' and CatalogOid =5.
            ds = Business.GetList(strFilter + "CatalogOid =" + pOID);
        }

        //绑定
        DataView dv = ds.Tables[0].DefaultView;
        if (!IsPostBack && GetParaValue("pageIndex") != "")
        {
            // A page index from the return address is applied only on first load, before binding.
            CtrlGrid.PageIndex = int.Parse(GetParaValue("pageIndex"));
        }
        CtrlGrid.DataSource = dv;
        CtrlGrid.DataBind();
        //把搜索条件和页码作为参数传递给编辑页面
        if (GetViewState("GridFilter") != "")
            this.returnUrl = Server.UrlEncode(string.Format("Main.aspx?OID={0}&CodeName={1}&pageIndex={2}&GridFilter={3}", pOID, CodeName, CtrlGrid.PageIndex, GetViewState("GridFilter")));
        else
            this.returnUrl = Server.UrlEncode(string.Format("Main.aspx?OID={0}&CodeName={1}&pageIndex={2}", pOID, CodeName, CtrlGrid.PageIndex));
    }

    protected void btnSearch_Click(object sender, EventArgs e)
    {
        // With both boxes empty, Search does nothing and the previous filter stays in place.
        if (txtBusinessCode.Text.Trim() != "" || txtBusinessName.Text.Trim() != "")
        {
            string strFilter = "";

            // Stored as nameID:nameText|codeID:codeText, which is the string BindGrid hands to
            // SetFilterCtrlValue.
            strFilter = string.Format("{0}:{1}|{2}:{3}"
                , txtBusinessName.ID, txtBusinessName.Text.Trim()
                , txtBusinessCode.ID, txtBusinessCode.Text.Trim()
                );

            SetViewState("GridFilter", strFilter);
            BindGrid();
        }
    }
    protected void CtrlGrid_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        // The new index must be set before BindGrid so that the return address records it.
        CtrlGrid.PageIndex = e.NewPageIndex;
        BindGrid();
    }

    protected void btnDelete_Click(object sender, EventArgs e)
    {
        BusinessBll BusinessBll = new BusinessBll();
        string strTip = "";
        foreach (GridViewRow gvr in CtrlGrid.Rows)
        {
            // The chkPost checkbox in the second cell marks rows to delete.
            CheckBox chk = (CheckBox)gvr.Cells[1].FindControl("chkPost");
            if (chk.Checked)
            {
                //执行删除操作
                int result = BusinessBll.Delete(System.Convert.ToInt64(CtrlGrid.DataKeys[gvr.RowIndex][0].ToString()));
                // Data key 0 is the OID passed to Delete; keys 1 and 2 are joined into the failure
                // line.
                if (result == -1)//删除失败
                {
                    strTip = strTip + "●" + CtrlGrid.DataKeys[gvr.RowIndex][1].ToString() + CtrlGrid.DataKeys[gvr.RowIndex][2].ToString() + "\r\n";
                }
            }
        }
        if (strTip != "")
        {
            Alert("删除以下业务信息失败！请检查该业务是否有相关信息\r\n" + strTip);
        }
        // A failed delete does not stop later rows, and the rebind after all deletes shows the
        // rows that remain.
        BindGrid();
    }

    protected void btnAddSub_Click(object sender, EventArgs e)
    {
        //把搜索条件和页码作为参数传递给编辑页面
        if (GetViewState("GridFilter") != "")
            this.returnUrl = Server.UrlEncode(string.Format("Main.aspx?OID={0}&CodeName={1}&pageIndex={2}&GridFilter={3}", pOID, CodeName, CtrlGrid.PageIndex, GetViewState("GridFilter")));
        else
            this.returnUrl = Server.UrlEncode(string.Format("Main.aspx?OID={0}&CodeName={1}&pageIndex={2}", pOID, CodeName, CtrlGrid.PageIndex));
        // returnUrl is already encoded, so its own & and = characters stay inside the single
        // returnUrl parameter.
        Response.Redirect("Add.aspx?OID=" + pOID + "&CodeName=" + CodeName +
        "&returnUrl=" + returnUrl);
    }
    protected void CtrlGrid_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.Pager)  //当处于pager行时，显示记录条数
        {
            int records = 0;
            if (CtrlGrid.DataSource is DataView)
            {
                // BindGrid always supplies a DataView, so this branch gives the total row count.
                records = ((DataView)(CtrlGrid.DataSource)).Count;
            }
            else if (CtrlGrid.DataSource is DataTable)
            {
                records = ((DataTable)(CtrlGrid.DataSource)).Rows.Count;
            }
            else if (CtrlGrid.DataSource is DataSet)
            {
                records = ((DataSet)(CtrlGrid.DataSource)).Tables[0].Rows.Count;
            }

            Label lb = new Label();
            // The page index is zero-based, so the first of three pages with 25 rows reads 1/3 页 共
            // 25 条记录.
            lb.Text = string.Format("<font color=red>{0}</font>/<font color=red>{1}</font> 页 共<font color=red> {2} </font>条记录 ", CtrlGrid.PageIndex + 1, CtrlGrid.PageCount, records);
            // The label is placed first in the pager's nested control only when that nesting has
            // children.
            if (e.Row.Cells[0].Controls.Count > 0 && e.Row.Cells[0].Controls[0].Controls[0].Controls.Count > 0)
            {
                e.Row.Cells[0].Controls[0].Controls[0].Controls[0].Controls.AddAt(0, lb);
            }
        }
    }
    protected void btnShowAll_Click(object sender, EventArgs e)
    {
        string strFilter = "";
        if (txtBusinessCode.Text.Trim() != "" || txtBusinessName.Text.Trim() != "")
        {

            strFilter = string.Format("{0}:{1}|{2}:{3}"
                , txtBusinessName.ID, txtBusinessName.Text.Trim()
                , txtBusinessCode.ID, txtBusinessCode.Text.Trim()
                );
        }
        // The redirect carries no OID, so the list reopens for all catalogs with the current box
        // values as GridFilter.
        Response.Redirect("Main.aspx?QueryAll=1&GridFilter=" + strFilter);
    }
}
