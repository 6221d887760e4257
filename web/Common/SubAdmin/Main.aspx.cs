/*
 * Lists department admin posts in a paged grid. Page_Load binds only on first request. Row binding
 * adds a page/record summary to the pager, links each named post to Edit.aspx with the query keys
 * that page reads, shows the post's user, or for departments without a post shows an add button.
 * The row command creates the missing post and rebinds.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using norviNia.EConsole.Business;
using norviNia.EConsole.Entity;

public partial class DepAdmin_SubAdmin_Main : BasePage
{
    protected long curUserOid = 0;
    protected void Page_Load(object sender, EventArgs e)
    {
        // long.Parse throws if the parameter is missing or not numeric.
        curUserOid = long.Parse(GetParaValue("UserOid"));
        if (!IsPostBack)
        {
            BindGrid();
        }
    }

    protected void BindGrid()
    {
        DataSet ds;
        DataView dv = new DataView();
        ActualpostBll apBll = new ActualpostBll();

        ds = apBll.GetNextDepAdminList();

        // Wrapped in a DataView so the pager branch in CtrlGrid_RowDataBound can count rows
        // through it.
        dv.Table = ds.Tables[0];
        CtrlGrid.DataSource = dv;
        CtrlGrid.DataBind();

    }


    protected void CtrlGrid_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.Pager)
        {
            int totalCount = 0;
            // The count stays 0 when the data source is null or of another type.
            if (CtrlGrid.DataSource is DataView)
            {
                totalCount = ((DataView)CtrlGrid.DataSource).Count;
            }
            else if (CtrlGrid.DataSource is DataTable)
            {
                totalCount = ((DataTable)CtrlGrid.DataSource).Rows.Count;
            }
            else if (CtrlGrid.DataSource is DataSet)
            {
                totalCount = ((DataSet)CtrlGrid.DataSource).Tables[0].Rows.Count;
            }
            //在DATAGRID底部分页上有一个显示总记录数的功能 当前页数 和总共页数
            Label lstr = new Label();
            // Example: page index 0 of 3 pages with 45 rows gives "1/3 页 共 45 条记录".
            lstr.Text = string.Format("<font color=red>{0}</font>/<font color=red>{1}</font> 页 共<font color=red> {2} </font>条记录 ",
                        CtrlGrid.PageIndex + 1, CtrlGrid.PageCount, totalCount);
            // The label goes first in the pager's nested control tree, and only when those levels
            // have children.
            if (e.Row.Cells[0].Controls.Count > 0 && e.Row.Cells[0].Controls[0].Controls[0].Controls.Count > 0)
            {
                e.Row.Cells[0].Controls[0].Controls[0].Controls[0].Controls.AddAt(0, lstr);
            }
        }
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            HyperLink txt = (HyperLink)e.Row.FindControl("hyEditPost");
            Label lbl = (Label)e.Row.FindControl("lblNoPost");
            LinkButton lk = (LinkButton)e.Row.FindControl("lkAddAdmin");
            Label lblAdmin = (Label)e.Row.FindControl("lblAdmin");
            DataRowView dv = (DataRowView)e.Row.DataItem;
            // An empty name means the department has no admin post yet.
            if(dv["name"].ToString()!="")
            {
                if (txt != null)
                {
                    // The system administrator sees the post name but gets no edit link.
                    if(curUserOid!=ConstData.GetSysAdminOid())
                    {
                        txt.NavigateUrl = string.Format("Edit.aspx?OID={0}&DepOid={1}&ActualPostName={2}",((DataRowView)e.Row.DataItem)["OID"].ToString(),((DataRowView)e.Row.DataItem)["DepOId"].ToString(),((DataRowView)e.Row.DataItem)["name"].ToString());
                    }                   
                    txt.Text = ((DataRowView)e.Row.DataItem)["name"].ToString();
                }
                if (lblAdmin != null)
                {
                    lblAdmin.Text = GetPostDefaultUser(long.Parse(((DataRowView)e.Row.DataItem)["OID"].ToString()));
                }
            }
            else
            {
                if(lbl!=null)
                {
                    lbl.Visible = true;
                }
                if(lk!=null && curUserOid!=ConstData.GetSysAdminOid())
                {
                    // The short name is JavaScript-encoded before it goes into the client handler;
                    // a false return from onaddadminpost cancels the postback.
                    lk.OnClientClick = string.Format("return onaddadminpost('{0}');",HttpUtility.JavaScriptStringEncode(Convert.ToString(((DataRowView)e.Row.DataItem)["shortname"])));
                    lk.Visible = true;
                }
            }
        }
        // The base handler runs after this page's own row handling.
        base.GridView_RowDataBound(sender, e);
    }

    protected string GetPostDefaultUser(long postOid)
    {
        UserpostBll upBll = new UserpostBll();
        DataSet ds = upBll.GetPostUserByPostOid(postOid);
        if(ds!=null && ds.Tables[0].Rows.Count>0)
        {
            // Uses the first row only, formatted like "Name【loginId】".
            return ds.Tables[0].Rows[0]["Namecn"].ToString() + "【" + ds.Tables[0].Rows[0]["loginId"].ToString() + "】";
        }
        else
        {
            // Returned when no user is linked to the post.
            return "尚未分配";
        }
    }

    protected void CtrlGrid_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        if(e.CommandName=="AddDepAdmin")
        {
            long lDepOID = long.Parse(e.CommandArgument.ToString());

            ActualpostBll apBll = new ActualpostBll();
            ActualpostData apData = new ActualpostData();
            apData.Name = new DepartmentBll().GetModel(lDepOID).Shortname + "管理员岗";
            apData.Underlyingpostoid = ConstData.GetDepAdminUnderlyingpostOid();
            apData.Departmentoid = lDepOID;
            apData.Creatoroid = long.Parse(GetParaValue("userOid"));
            long lReturn = apBll.Add(apData);
            // Rebinds whatever the result, but shows the success alert only when the add did not
            // return -1.
            BindGrid();
            if (lReturn != -1)
            {
                Alert("操作成功");
            }
        }
    }
}
