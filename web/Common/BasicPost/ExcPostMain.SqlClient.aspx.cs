/*
 * Lists the exception post pairs of one basic post and deletes the ones the user ticks. The post
 * ID, company code, company name and mode are read from the query string each time they are
 * accessed. ExcPost rebinds the grid from DAPost.Exc. It runs on first load, search, paging and
 * after deletes, so the grid always shows fresh data. The return button passes the company and
 * mode values back to the main list.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using Entity;

public partial class BasicPost_ExcPostMain : System.Web.UI.Page
{
    protected string basicPostName;
	protected void Page_Load(object sender, EventArgs e)
	{
		if (!IsPostBack)
		{
			// A missing or non-numeric BasicPostID gives 0, so the name lookup and the grid bind
			// are skipped.
			if (BasicPostID > 0)
			{
				basicPostName=DAPost.PostName(BasicPostID);
				ExcPost();
			}
		}
	}

	protected void btnReturn_Click(object sender, EventArgs e)
	{
		Response.Redirect(Application["VirtualPath"] + "Common/BasicPost/BasicPostMain.aspx?EcmName=" + EcmName + "&SysID=" + SysID + "&CurrentModeIndex=" + Common.Int(Request.QueryString["CurrentModeIndex"]));
	}

	protected void btnSearch_Click1(object sender, EventArgs e)
	{
		ExcPost();
	}

	protected void btnDelete_Click(object sender, EventArgs e)
	{
		// Rows.Count counts only the rows of the current grid page.
		if (CtrlGrid.Rows.Count == 0)
		{
			Response.Write("<script>alert('没有可删除的数据');</script>");
			return;
		}
		// One entity is reused: each ticked row overwrites Post1 and Post2 before its own
		// ExcDelete call.
		Entity.ExcPostItem objEnt = new ExcPostItem();
		for (int i = 0; i < CtrlGrid.Rows.Count; i++)
		{
			// The tick box is taken as the second control in the row's first cell.
			CheckBox DeleteEpic = (CheckBox)CtrlGrid.Rows[i].Cells[0].Controls[1];

			if (DeleteEpic.Checked == true)
			{
				// DataKeys[i] lines up with Rows[i], and its POST1 and POST2 keys identify the
				// pair to delete.
				string lbAt1 = Convert.ToString(CtrlGrid.DataKeys[i]["POST1"]).Trim();
				string lbAt2 = Convert.ToString(CtrlGrid.DataKeys[i]["POST2"]).Trim();
				objEnt.Post1 = Common.Int(lbAt1);
				objEnt.Post2 = Common.Int(lbAt2);
				DAPost.ExcDelete(objEnt);
			}
		}

		// Rebinding after the loop removes the deleted pairs from the grid.
		ExcPost();
	}

	protected void CtrlGrid_PageIndexChanging(object sender, GridViewPageEventArgs e)
	{
		// The new page index must be set before rebinding, or the old page is shown again.
		CtrlGrid.PageIndex = e.NewPageIndex;
		ExcPost();
	}

	public void ExcPost()
	{
		CtrlGrid.DataSource = DAPost.Exc(BasicPostID);
		CtrlGrid.DataBind();
	}

	#region IO接口
	/// <summary>
	/// 基本岗位ID
	/// </summary>
	public int BasicPostID
	{
		get
		{
			int nBasicPostID = 0;
			nBasicPostID = Common.Int(Request.QueryString["BasicPostID"]);
			return nBasicPostID;
		}
	}

	/// <summary>
	/// 当前模式
	/// </summary>
	public int CurrentModeIndex
	{
		get
		{
			int nCurrentModeIndex = -1;
			nCurrentModeIndex = Common.Int(Request.QueryString["CurrentModeIndex"]);
			return nCurrentModeIndex;
		}
	}


	/// <summary>
	/// 公司编码
	/// </summary>
	public int SysID
	{
		get
		{
			int nSysID = 0;
			// Without a SysID parameter the company code stays 0.
			if (Request.QueryString["SysID"] != null)
			{
				nSysID = Common.Int(Request.QueryString["SysID"]);
			}
			return nSysID;
		}
	}

	/// <summary>
	/// 公司名称
	/// </summary>
	public string EcmName
	{
		get
		{
			string sEcmName = "";
			if (Request.QueryString["EcmName"] != null)
			{
				sEcmName = Request.QueryString["EcmName"].ToString().Trim();
			}
			return sEcmName;
		}
	}
	#endregion

    protected void CtrlGrid_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            e.Row.Attributes.Add("OnMouseDown", "OnMouseRowDown();"); //调用js脚本，高亮度选中的行  
            e.Row.Attributes.Add("OnMouseOver", "OnMouseRowOver();"); //只当鼠标经过时调用js脚本，方法同上  
            // The one-based row index is passed so the script can restore that row's style.
            e.Row.Attributes.Add("OnMouseOut", "OverOutRow('" + (e.Row.RowIndex + 1) + "');"); //当鼠标指针移开时调用js脚本，恢复原来的行样式   
        }
    }
}
