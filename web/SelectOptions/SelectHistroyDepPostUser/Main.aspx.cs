/*
 * Lets the user pick users, grouped by post, in the department chosen in the left frame over a
 * date range, and returns the picks to the opening window. The selection lives in Session
 * "dtInfoTotalHaveSelect", so it survives postbacks and switching departments. BindGrid lists the
 * department's posts up to a post level. CtrlGrid_RowDataBound fills each row's checkbox list with
 * that post's users and ticks those already selected. chkUser_SelectedIndexChanged syncs the table
 * with the ticks and saves it, BindGrid2 shows it, and btnOk_Click serializes it into
 * window.returnValue.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using norviNia.Core.Database;
using norviNia.Web.Business.Console;

public partial class SelectOptions_SelectHistroyDepPostUser_Main : BasePage
{
    /// <summary>
    /// 已选中的节点信息
    /// </summary>
    private DataTable dtInfoTotalHaveSelect = new DataTable();

    protected long OID;
    protected string DepName;
    protected string startDate, endDate;

    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetExpires(DateTime.Now);
        startDate = GetParaValue("startDate");
        endDate = GetParaValue("endDate");

        Response.CacheControl = "no-cache";
        if (Session["dtInfoTotalHaveSelect"] != null)
        {
            dtInfoTotalHaveSelect = (DataTable)Session["dtInfoTotalHaveSelect"];
        }
        else
        {
            // Columns are added only to a fresh table; a session copy already has them.
            dtInfoTotalHaveSelect.Columns.Add(new DataColumn("SelectOptionsShow", typeof(string)));
            dtInfoTotalHaveSelect.Columns.Add(new DataColumn("SelectOptionsValue", typeof(string)));
        }

        DepName = GetParaValue("ShortName");

        // OID is parsed only when ShortName is present; otherwise it stays 0 and neither grid is
        // bound.
        if (DepName != "")
        {
            lblDep.Text = HttpUtility.HtmlEncode(DepName);
            OID = long.Parse(GetParaValue("OID"));
        }
        else
        {
            lblDep.Text = "请先选择一个部门";
        }
        if (!IsPostBack)
        {
            if (OID != 0)
            {
                BindGrid();
                BindGrid2();
            }
        }
    }

    private void BindGrid()
    {
        int maxpostLevelNo;
        // With IsCurrentUserCanTJRoot the limit is the highest levelno in CON_UNDERLYINGPOSTLEVEL;
        // otherwise UserBll supplies it for the current user.
        if (NewAssistant.IsCurrentUserCanTJRoot)
        {
           maxpostLevelNo= new DatabaseHelper().ExecuteScalarInt32("select max(levelno) from CON_UNDERLYINGPOSTLEVEL");
        }
        else
        { 
            maxpostLevelNo= UserBll.GetmaxPostNo(base.EUserOId);
        }
        DataTable dt = DepBll.GetHistroyPostByDepOid(OID, startDate, endDate, maxpostLevelNo);

        CtrlGrid.DataSource = dt;
        CtrlGrid.DataBind();
    }
    protected void CtrlGrid_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        CheckBoxList ctrlCheckBoxList = (CheckBoxList)e.Row.FindControl("chkUser");
        //当岗位添加了用户时（不为空时）
        if (ctrlCheckBoxList != null)
        {
            // The bound post row's oid, used to fetch that post's users in the same date window.
            long postOid = long.Parse(((DataRowView)e.Row.DataItem)["oid"].ToString());
            DataTable dtPostUser = PostBll.GetHistroyUserByPost(postOid,startDate,endDate);
            if (dtPostUser != null && dtPostUser.Rows.Count > 0)
            {
                ctrlCheckBoxList.Items.Clear();
                for (int i = 0; i < dtPostUser.Rows.Count; i++)
                {
                    // The value is "postOid:userOid|postName", e.g. post 12, user 34, post Sales
                    // gives "12:34|Sales"; the text is the user name.
                    ctrlCheckBoxList.Items.Add(new ListItem(dtPostUser.Rows[i]["Name"].ToString(), postOid + ":" + dtPostUser.Rows[i]["oid"].ToString() + "|" + ((DataRowView)e.Row.DataItem)["Name"].ToString()));
                }
            }

            for (int i = 0; i < ctrlCheckBoxList.Items.Count; i++)
            {
                string s = ctrlCheckBoxList.Items[i].Value;
                string[] sArray = s.Split('|');
                // Only the part before '|' ("12:34") is the key, so a user ticked earlier on any
                // department page shows as ticked again.
                DataRow[] dr = dtInfoTotalHaveSelect.Select("SelectOptionsValue='" + sArray[0] + "'");
                if (dr.Length > 0)
                {
                    ctrlCheckBoxList.Items[i].Selected = true;
                }
            }
        }
    }

    protected void chkUser_SelectedIndexChanged(object sender, EventArgs e)
    {
        CheckBoxList ctrlCheckBoxList = (CheckBoxList)sender;
        for (int j = 0; j < ctrlCheckBoxList.Items.Count; j++)
        {
            string s = ctrlCheckBoxList.Items[j].Value;
            string[] sArray = s.Split('|');
            // Any existing entry for the item is removed first and re-added only if ticked.
            // Unticking drops the entry, and re-ticking does not duplicate it.
            DataRow[] dr = dtInfoTotalHaveSelect.Select("SelectOptionsValue='" + sArray[0] + "'");
            if (dr.Length > 0)
            {
                dtInfoTotalHaveSelect.Rows.Remove(dr[0]);
            }
            if (ctrlCheckBoxList.Items[j].Selected)
            {
                DataRow drSelected = dtInfoTotalHaveSelect.NewRow();
                // Display text is "UserName【PostName】", e.g. "Alice【Sales】".
                drSelected["SelectOptionsShow"] = ctrlCheckBoxList.Items[j].Text + "【" + sArray[1] + "】";
                drSelected["SelectOptionsValue"] = sArray[0];
                dtInfoTotalHaveSelect.Rows.Add(drSelected);
            }
        }
        // Saving to the session keeps the choice when another department is opened in this frame.
        Session["dtInfoTotalHaveSelect"] = dtInfoTotalHaveSelect;
        BindGrid2();
    }
    public void BindGrid2()
    {
        CtrlGrid2.DataSource = dtInfoTotalHaveSelect;
        CtrlGrid2.DataBind();
    }

    protected void btnOk_Click(object sender, EventArgs e)
    {
        if (dtInfoTotalHaveSelect.Rows.Count > 0)
        {
            string vals = "";
            for (int i = 0; i < dtInfoTotalHaveSelect.Rows.Count; i++)
            {
                // Each entry becomes "postOid:userOid:UserName", with the post suffix cut at '【',
                // joined by '|', e.g. "12:34:Alice|15:8:Bob".
                vals += dtInfoTotalHaveSelect.Rows[i]["SelectOptionsValue"].ToString() + ":" + dtInfoTotalHaveSelect.Rows[i]["SelectOptionsShow"].ToString().Split('【')[0] + "|";
            }
            vals = vals.TrimEnd('|');
            // JavaScriptStringEncode stops quotes in names from ending the script string literal.
            string Script = string.Format("<SCRIPT language=\"JavaScript\"> window.returnValue='{0}'; window.close(); </SCRIPT>", HttpUtility.JavaScriptStringEncode(vals));
            Response.Write(Script);
        }
        else
        {
            // An empty selection also clears the session table before closing.
            Session["dtInfoTotalHaveSelect"] = null;
            string Script = string.Format("<SCRIPT language=\"JavaScript\"> window.close(); </SCRIPT>");
            Response.Write(Script);
        }
    }

    protected void btnCancle_Click(object sender, EventArgs e)
    {
        string Script = string.Format("<SCRIPT language=\"JavaScript\">  window.close(); </SCRIPT>");
        Response.Write(Script);
    }

    protected void CtrlGrid2_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        // The row's first data key is matched against SelectOptionsValue to find the entry to
        // drop.
        string oid = CtrlGrid2.DataKeys[e.RowIndex][0].ToString();
        DataRow[] dr = dtInfoTotalHaveSelect.Select("SelectOptionsValue='" + oid + "'");
        if (dr.Length > 0)
        {
            dtInfoTotalHaveSelect.Rows.Remove(dr[0]);
            // Rebinding the posts grid unticks the removed user's checkbox through
            // CtrlGrid_RowDataBound.
            if (CtrlGrid.Visible)
            {
                BindGrid();
            }
            BindGrid2();
        }
    }
}
