/*
 * Lists the online users of one department in a paged grid and lets staff remove entries or flag
 * them for forced exit. Page_Load reads the department OID and ShortName from request parameters,
 * shows the force-quit button only to the system administrator or the corporate admin post, and
 * binds on first load. Every handler that changes data calls BindGrid again afterwards. Grid rows
 * carry the user oid as data key 0 and the user name in cell 3. Rows already flagged for forced
 * exit show grey with their selection and delete controls disabled.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.EConsole.Business;

public class GetOnLineUser_Index : BasePage
{
    protected string CurDepName;
    protected long Depoid;
    protected HtmlHead Head1;
    protected Button btnDelete;
    protected Button btnForceQuit;
    protected DropDownList drpFilterType;
    protected TextBox txtValue;
    protected Button btnSearch;
    protected GridView CtrlGrid;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        // The OID parameter must be a numeric string or Int64.Parse throws before anything binds.
        Depoid = Int64.Parse(base.GetParaValue("OID"));
        CurDepName = base.GetParaValue("ShortName");
        if (!IsPostBack)
        {
            this.btnForceQuit.Visible = NewAssistant.CurrentUserOID == ConstBll.GetSysAdminOid() ||
                                        NewAssistant.CurrentAdminPostOID == norviNia.EConsole.Entity.ConstData.GetCorpAdminOid();
            BindGrid();
        }
       
    }
    protected void CtrlGrid_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        // The new index is set before rebinding so the grid shows the requested page.
        CtrlGrid.PageIndex = e.NewPageIndex;
        BindGrid();
    }
    private void BindGrid()
    {
        OnlineuserBll bll = new OnlineuserBll();
        System.Data.DataSet ds = null;
        ds = bll.GetList(0, Depoid);

        DataView view = ds.Tables[0].DefaultView;
        // A filter is built only when an entry other than the first in the list is chosen and the
        // trimmed search text is not empty.
        if (drpFilterType.SelectedIndex != 0 && txtValue.Text.Trim() != "")
        {
            // The selected value becomes the column name and the escaped text sits inside a quoted
            // LIKE pattern; column Name with text ab gives Name LIKE '%ab%'.
            view.RowFilter = string.Format("{0} LIKE '%{1}%'", drpFilterType.SelectedValue, EscapeFilterValue(txtValue.Text.Trim()));
        }
        CtrlGrid.DataSource = ds.Tables[0];
        CtrlGrid.DataBind();
    }
    /// <summary>
    /// Escapes text for a DataView LIKE pattern: *, %, [ and ] are each wrapped in brackets so they
    /// match literally, and a single quote is doubled; 50%'a becomes 50[%]''a.
    /// </summary>
    private static string EscapeFilterValue(string value)
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        foreach (char ch in value)
        {
            if (ch == '*' || ch == '%' || ch == '[' || ch == ']')
            {
                sb.Append('[').Append(ch).Append(']');
            }
            else if (ch == '\'')
            {
                sb.Append("''");
            }
            else
            {
                sb.Append(ch);
            }
        }
        return sb.ToString();
    }
    protected void btnSearch_Click(object sender, EventArgs e)
    {
        BindGrid();
    }
    protected void btnDelete_Click(object sender, EventArgs e)
    {
        OnlineuserBll bll = new OnlineuserBll();
        // Walks only the rows of the current page; index i lines up with DataKeys, so the key read
        // belongs to the same row as the checkbox.
        for (int i = 0; i < CtrlGrid.Rows.Count; i++)
        {
            CheckBox chk = (CheckBox)CtrlGrid.Rows[i].FindControl("CheckBox_Sel");
            if (chk.Checked)
            {
                Int64 oid = Int64.Parse(CtrlGrid.DataKeys[i][0].ToString());
                bll.Delete(oid);
            }
        }
        BindGrid();
    }

    protected void btnForceQuit_Click(object sender, EventArgs e)
    {
        // Collects one update statement per checked row, plus comma-separated oids and user names
        // for the operation log.
        List<string> sqlList = new List<string>();
        string curValues = string.Empty, curCodes = string.Empty;
        for (int i = 0; i < CtrlGrid.Rows.Count; i++)
        {
            CheckBox chk = (CheckBox)CtrlGrid.Rows[i].FindControl("CheckBox_Sel");
            if (chk.Checked)
            {
                Int64 pOid = Int64.Parse(CtrlGrid.DataKeys[i][0].ToString());
                // pOid is an Int64, so the statement only ever receives digits.
                sqlList.Add(string.Format("update con_onlineuser set forcequit = 1 where useroid = {0}", pOid));
                curValues = curValues + pOid.ToString() + ",";
                curCodes = curCodes + CtrlGrid.Rows[i].Cells[3].Text + ",";
            }
        }
        // Drops the trailing comma left by the loop, so 12,15, becomes 12,15.
        curValues = curValues.TrimEnd(',');
        curCodes = curCodes.TrimEnd(',');
        // With no row checked, nothing is executed or logged, and the grid simply rebinds.
        if (sqlList.Count > 0)
        {
            try
            {
                new norviNia.Core.Database.DatabaseHelper().ExecuteNonQueries(sqlList.ToArray(), true);
                // The oid and name lists are each cut to 2000 by byte length before logging.
                norviNia.Core.PublicAssistant.NewOperationLog(NewAssistant.CurrentUserOID, "在线用户管理", "控制台",
                    norviNia.Utility.BaseHelper.GetClientIPInHttpRequest(Page.Request), "CON_ONLINEUSER", "强制用户退出",
                    norviNia.Utility.BaseHelper.GetSubStringByByteLen(curValues, 0, 2000), norviNia.Utility.BaseHelper.GetSubStringByByteLen(curCodes, 0, 2000), "操作日志");
            }
            catch (Exception ex)
            {
                // Any failure in the update or the log surfaces as an alert; the grid still
                // rebinds below.
                NewAssistant.Alert(this, ex.Message);
            }
        }
        BindGrid();
    }

    protected void CtrlGrid_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        string username = CtrlGrid.Rows[e.RowIndex].Cells[3].Text;
        OnlineuserBll bll = new OnlineuserBll();
        // Deletes by the row's data key and rebinds straight away rather than letting the grid run
        // its own delete.
        Int64 oid = Int64.Parse(CtrlGrid.DataKeys[e.RowIndex][0].ToString());
        bll.Delete(oid);
        BindGrid();
    }

    /// <summary>
    /// 在列表页底部显示第几页,共第几条数据
    /// </summary>
    protected void CtrlGrid_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // Pager rows get a label showing the page position and record count ahead of the pager
        // links.
        if (e.Row.RowType == DataControlRowType.Pager)
         {
             int count = 0;
             // BindGrid assigns a DataTable, but each source type is handled; any other source
             // leaves count at 0.
             if (CtrlGrid.DataSource is DataView)
             {
                 count = ((DataView)CtrlGrid.DataSource).Count;
             }
             else if (CtrlGrid.DataSource is DataTable)
             {
                 count = ((DataTable)CtrlGrid.DataSource).Rows.Count;
             }
             else if (CtrlGrid.DataSource is DataSet)
             {
                 count = ((DataSet)CtrlGrid.DataSource).Tables[0].Rows.Count;
             }
             Label label = new Label();
             // On the second of three pages with 45 rows the label reads 2/3 页 共 45 条记录, since
             // PageIndex is zero-based.
             label.Text =
                 string.Format("<font color=red>{0}</font>/<font color=red>{1}</font> 页 共<font color=red> {2} </font>条记录 ",
                 CtrlGrid.PageIndex + 1, CtrlGrid.PageCount, count);
             // The pager cell holds a table; the label goes in front of the first cell of its
             // first row, and the checks skip the case where that cell does not exist.
             if (e.Row.Cells[0].Controls.Count > 0 && e.Row.Cells[0].Controls[0].Controls[0].Controls.Count > 0)
             {
                 e.Row.Cells[0].Controls[0].Controls[0].Controls[0].Controls.AddAt(0, label);
             }
          }
        // The base handler runs for every row type, after the pager label and before the
        // forced-exit styling.
        base.GridView_RowDataBound(sender, e);

        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            DataRowView row = (DataRowView)e.Row.DataItem;
            // A forcequit value of 1 marks a user already flagged by btnForceQuit_Click.
            if (row["forcequit"].ToString() == "1")
            {
                CheckBox chk = (CheckBox)e.Row.FindControl("CheckBox_Sel");
                chk.Checked = false;
                chk.Enabled = false;
                ImageButton btnDel = (ImageButton)e.Row.FindControl("ImageButton1");
                // Returning false from the client click stops the image button from posting back,
                // so the row cannot be deleted from here.
                btnDel.OnClientClick = "return false";
                btnDel.ImageUrl = "~/images/delgray.gif";
                e.Row.ForeColor = System.Drawing.Color.Gray;
            }
        }
    }
}
