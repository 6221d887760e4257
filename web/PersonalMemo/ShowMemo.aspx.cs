/*
 * Shows the memo entries for a date taken from the query string in a paged grid of four rows, with
 * an edit area beside it. The date is stored in view state on first load, so postbacks keep it.
 * Deleting a row removes the matching item from RecordList and rebinds the grid, and selecting a
 * row refills the edit area.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class PersonalMemo_ShowMemo : System.Web.UI.Page
{
    /// <summary>
    /// Kept per page instance in view state, so each request and user keeps its own date across postbacks.
    /// </summary>
    protected string showDate
    {
        get { return ViewState["ShowDate"] as string; }
        set { ViewState["ShowDate"] = value; }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // The query string is read only on the first request; later postbacks use the copy
            // kept in view state.
            showDate = Request.QueryString["ShowDate"].ToString();
            // The date is HTML-encoded because it comes straight from the request.
            lblCurdate.Text = HttpUtility.HtmlEncode(showDate);
            CtrlGrid.PageSize = 4;
            BindData();
            ShowInfo(0);
            EditBtnTableUpdate(0);
        }
    }

    #region 删除备忘信息
    protected void CtrlGrid_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        // Parses the row's data key as a Guid and matches it against each record's OID;
        // SingleOrDefault gives null when nothing matches.
        currentSelectedOBJ selOBJ = (from item in RecordList
                                     where item.OID == new Guid(CtrlGrid.DataKeys[e.RowIndex].Value.ToString())
                                     select item).SingleOrDefault();
        if (selOBJ != null)
        {
            RecordList.Remove(selOBJ);
        }
        // Rebinds so the grid reflects the shortened list.
        BindData();
    }
    #endregion

    protected void CtrlGrid_SelectedIndexChanging(object sender, GridViewSelectEventArgs e)
    {
        #region 根据选中数据行，显示编辑区域信息
        ShowInfo(e.NewSelectedIndex);
        // Passes 1 here, while the first load passes 0.
        EditBtnTableUpdate(1);
        #endregion
    }

    protected void btnClose_Click(object sender, EventArgs e)
    {
        string js = @"<script>ClosePage('MemoList','PersonalAssistant/MemoList.aspx','../')
                        </script>";
        // The script block is written straight into the response.
        Response.Write(js);
    }

    #region 重写方法
    protected override void Render(HtmlTextWriter writer)
    {
        base.Render(writer);
    }
    #endregion

}
