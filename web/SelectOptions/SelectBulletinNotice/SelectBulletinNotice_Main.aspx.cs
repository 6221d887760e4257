/*
 * Lets the user pick bulletin notice recipients as user-and-post pairs for the department chosen
 * in the left frame. The running selection is a DataTable kept in Session under
 * "dtHaveSelectForBulletinNotice", with SelectOptionsShow as the label and SelectOptionsValue as
 * the key "postoid:useroid". It is reloaded on every request, so it survives postbacks and
 * switches between departments. There are two views: CtrlGrid lists posts, each with a checkbox
 * list of its users, and CtrlGridUser lists users, each with a checkbox list of their posts. Both
 * views build item values as "postoid:useroid|label", so the part before '|' matches the stored
 * keys. The checkbox handlers rewrite the stored entries and rebind CtrlGrid2, which shows the
 * current selection, and btnOk returns the selection to the opener.
 */
using System;
using norviNia.Web.Business.Console;

public partial class SelectOptions_SelectBulletinNotice_Main : BasePage
{
    /// <summary>
    /// A new empty table is created on each request and replaced in Page_Load by the Session copy
    /// when one exists.
    /// </summary>
    System.Data.DataTable dtHaveSelectForBulletinNotice = new System.Data.DataTable();
    protected Int64 OID;
    protected string DepName;

    protected void Page_Load(object sender, EventArgs e)
    {
        this.Response.Cache.SetExpires(System.DateTime.Now);
        Response.CacheControl = "no-cache";

        // On a first visit only the two columns are created, and the table is not written to
        // Session until a checkbox handler runs.
        if (Session["dtHaveSelectForBulletinNotice"] != null)
        {
            dtHaveSelectForBulletinNotice = (System.Data.DataTable)Session["dtHaveSelectForBulletinNotice"];
        }
        else
        {
            dtHaveSelectForBulletinNotice.Columns.Add(new System.Data.DataColumn("SelectOptionsShow", typeof(string)));
            dtHaveSelectForBulletinNotice.Columns.Add(new System.Data.DataColumn("SelectOptionsValue", typeof(string)));
        }
        DepName = GetParaValue("ShortName");
        // When ShortName is empty, OID keeps its default 0, which every later check treats as no
        // department chosen.
        if (DepName != "")
        {
            OID = Int64.Parse(GetParaValue("OID"));
        }

        if (!IsPostBack)
        {
            // The page always opens in the by-post view, with the button for switching back
            // hidden.
            btnBypost.Visible = false;
            txtUserNameCn.Visible = true;
            btnByUser.Visible = true;
            if (OID != 0)
            {
                BindGrid();
                BindGrid2();
            }
        }
    }

    private void BindGrid()
    {
        System.Data.DataTable dtPostDep = DepBll.GetPostByDepOid(OID);
        CtrlGrid.DataSource = dtPostDep;
        CtrlGrid.DataBind();
    }

    protected void CtrlGrid_RowDataBound(object sender, System.Web.UI.WebControls.GridViewRowEventArgs e)
    {
        System.Web.UI.WebControls.CheckBoxList ctrlchklist = (System.Web.UI.WebControls.CheckBoxList)e.Row.FindControl("chkUser");
        if (ctrlchklist != null)
        {
            // The grid's data source is expected to be a DataTable, so DataItem is a DataRowView
            // whose "oid" is the post key.
            Int64 postoid = Int64.Parse(((System.Data.DataRowView)e.Row.DataItem)["oid"].ToString());
            System.Data.DataTable dtUserPost = PostBll.GetUserByPost(postoid);
            // When a post has no users, the list is not cleared or refilled.
            if (dtUserPost != null && dtUserPost.Rows.Count > 0)
            {
                ctrlchklist.Items.Clear();
                for (int i = 0; i < dtUserPost.Rows.Count; i++)
                {
                    // For example, user 34 in post 12 named "Clerk" gives the value "12:34|Clerk",
                    // with the user's name as the item text.
                    ctrlchklist.Items.Add(new System.Web.UI.WebControls.ListItem(dtUserPost.Rows[i]["Name"].ToString(), postoid + ":" + dtUserPost.Rows[i]["oid"].ToString() + "|" + ((System.Data.DataRowView)e.Row.DataItem)["Name"].ToString()));
                }
            }
            //选中值循环
            for (int j = 0; j < ctrlchklist.Items.Count; j++)
            {
                string[] chkvalue = ctrlchklist.Items[j].Value.Split('|');
                // Only the "postoid:useroid" part is compared, so an item is ticked if that pair
                // was already chosen from either view.
                System.Data.DataRow[] drChk = dtHaveSelectForBulletinNotice.Select("SelectOptionsValue='" + chkvalue[0] + "'");
                if (drChk.Length > 0)
                {
                    ctrlchklist.Items[j].Selected = true;
                }
            }
        }
    }

    protected void chkUser_SelectedIndexChanged(object sender, EventArgs e)
    {
        System.Web.UI.WebControls.CheckBoxList chkitem = (System.Web.UI.WebControls.CheckBoxList)sender;
        // Each item of the changed list drops its stored entry and is added again only if it is
        // checked. Unchecking therefore removes the pair, and checking never duplicates it. Only
        // the first matching row is removed.
        for (int i = 0; i < chkitem.Items.Count; i++)
        {
            string chkvalue = chkitem.Items[i].Value;
            string[] strvalue = chkvalue.Split('|');
            System.Data.DataRow[] drChk = dtHaveSelectForBulletinNotice.Select("SelectOptionsValue='" + strvalue[0] + "'");
            if (drChk.Length > 0)
            {
                dtHaveSelectForBulletinNotice.Rows.Remove(drChk[0]);
            }
            if (chkitem.Items[i].Selected == true)
            {
                System.Data.DataRow dr = dtHaveSelectForBulletinNotice.NewRow();
                // The label puts the user name before the post name in brackets, e.g.
                // "Alice【Clerk】". btnOk_Click relies on this to recover the user name.
                dr["SelectOptionsShow"] = chkitem.Items[i].Text + "【" + strvalue[1] + "】";
                dr["SelectOptionsValue"] = strvalue[0];

                dtHaveSelectForBulletinNotice.Rows.Add(dr);
            }
        }
        // The table is written back to Session so the change survives the next request and a
        // change of department.
        Session["dtHaveSelectForBulletinNotice"] = dtHaveSelectForBulletinNotice;


        BindGrid2();
    }

    public void BindGrid2()
    {
        CtrlGrid2.DataSource = dtHaveSelectForBulletinNotice;
        CtrlGrid2.DataBind();
    }

    public void BindGridByUser()
    {
        if (OID != 0)
        {
            string Where = "";
            if (txtUserNameCn.Text.Trim() != "")
            {
                string keyword = txtUserNameCn.Text.Trim().Replace("'", "''");
                // Single quotes are doubled so the keyword stays inside the SQL literals; for
                // example, O'Neil becomes O''Neil. An empty box sends no filter, so all users are
                // listed.
                Where = string.Format(" where (Id like'%{0}%' or Name like '%{1}%')", keyword, keyword);
            }
            System.Data.DataTable dtUserPost = DepBll.GetDepUsersbypost(OID, Where);
            CtrlGridUser.DataSource = dtUserPost;
            CtrlGridUser.DataBind();
        }
    }

    protected void btnOk_Click(object sender, EventArgs e)
    {
        if (dtHaveSelectForBulletinNotice.Rows.Count > 0)
        {
            string strvalue = "";

            for (int i = 0; i < dtHaveSelectForBulletinNotice.Rows.Count; i++)
            {
                // Each entry becomes "key:name", where name is the label text before '【'. For
                // example, "12:34" with "Alice【Clerk】" gives "12:34:Alice", and entries are joined
                // with '|'.
                strvalue = strvalue + dtHaveSelectForBulletinNotice.Rows[i]["SelectOptionsValue"] + ":" + dtHaveSelectForBulletinNotice.Rows[i]["SelectOptionsShow"].ToString().Split('【')[0] + '|';
            }
            strvalue = strvalue.TrimEnd('|');
            string strjs = string.Format("<SCRIPT language=\"JavaScript\"> window.returnValue='{0}'; window.close(); </SCRIPT>", System.Web.HttpUtility.JavaScriptStringEncode(strvalue));
            this.Response.Write(strjs);
        }
        else
        {
            // An empty selection clears the Session table and closes the dialog without setting
            // returnValue.
            Session["dtHaveSelectForBulletinNotice"] = null;
            string strjs = string.Format("<SCRIPT language=\"JavaScript\"> window.close(); </SCRIPT>");
            this.Response.Write(strjs);
        }
    }

    protected void btnCancle_Click(object sender, EventArgs e)
    {
        // Cancel closes the window without changing Session or returnValue.
        string strjs = string.Format("<SCRIPT language=\"JavaScript\">  window.close(); </SCRIPT>");
        this.Response.Write(strjs);
    }

    protected void CtrlGrid2_RowDeleting(object sender, System.Web.UI.WebControls.GridViewDeleteEventArgs e)
    {
        // The row's first data key is treated as a SelectOptionsValue and used to find the entry
        // to remove.
        string strvalue = CtrlGrid2.DataKeys[e.RowIndex][0].ToString();
        System.Data.DataRow[] drChk = dtHaveSelectForBulletinNotice.Select("SelectOptionsValue='" + strvalue + "'");
        if (drChk.Length > 0)
        {
            dtHaveSelectForBulletinNotice.Rows.Remove(drChk[0]);
            // Whichever view is visible is rebound so its checkbox ticks reflect the removal.
            if (CtrlGrid.Visible == true)
            {
                BindGrid();
            }
            if (CtrlGridUser.Visible == true)
            {
                BindGridByUser();
            }
            BindGrid2();
        }
    }

    protected void btnByUser_Click(object sender, EventArgs e)
    {
        // The page switches to the by-user view and shows btnBypost as the way back to the by-post
        // view.
        btnBypost.Visible = true;
        CtrlGrid.Visible = false;
        CtrlGridUser.Visible = true;
        BindGridByUser();
    }

    protected void btnBypost_Click(object sender, EventArgs e)
    {
        // Reloading Main.aspx returns the page to the default by-post view, and the selection is
        // kept because it lives in Session.
        Response.Redirect(string.Format("Main.aspx?OID={0}&ShortName={1}", OID, DepName));
    }

    protected void chkPost_SelectedIndexChanged(object sender, EventArgs e)
    {
        // This mirrors chkUser_SelectedIndexChanged for the by-user view, with the same
        // remove-then-re-add handling per item.
        System.Web.UI.WebControls.CheckBoxList chkitem = (System.Web.UI.WebControls.CheckBoxList)sender;
        for (int i = 0; i < chkitem.Items.Count; i++)
        {
            string chkvalue = chkitem.Items[i].Value;
            string[] strvalue = chkvalue.Split('|');
            System.Data.DataRow[] drChk = dtHaveSelectForBulletinNotice.Select("SelectOptionsValue='" + strvalue[0] + "'");
            if (drChk.Length > 0)
            {
                dtHaveSelectForBulletinNotice.Rows.Remove(drChk[0]);
            }
            if (chkitem.Items[i].Selected == true)
            {
                System.Data.DataRow dr = dtHaveSelectForBulletinNotice.NewRow();
                // strvalue[1] is the user name here, so the label is again "user【post text】" and
                // btnOk_Click recovers the user name the same way.
                dr["SelectOptionsShow"] = strvalue[1] + "【" + chkitem.Items[i].Text + "】";
                dr["SelectOptionsValue"] = strvalue[0];

                dtHaveSelectForBulletinNotice.Rows.Add(dr);
            }
        }
        Session["dtHaveSelectForBulletinNotice"] = dtHaveSelectForBulletinNotice;


        BindGrid2();
    }

    protected void CtrlGridUser_RowDataBound(object sender, System.Web.UI.WebControls.GridViewRowEventArgs e)
    {
        System.Web.UI.WebControls.CheckBoxList ctrlchklist = (System.Web.UI.WebControls.CheckBoxList)e.Row.FindControl("chkPost");
        if (ctrlchklist != null)
        {
            Int64 useroid = Int64.Parse(((System.Data.DataRowView)e.Row.DataItem)["oid"].ToString());
            // The user's posts are loaded here; each row supplies Postoid and PostName.
            System.Data.DataTable dtUserPost = UserBll.GetUserPostByOid(useroid);
            if (dtUserPost != null && dtUserPost.Rows.Count > 0)
            {
                ctrlchklist.Items.Clear();
                for (int i = 0; i < dtUserPost.Rows.Count; i++)
                {
                    // The text is the post's department path, a full-width colon and the post
                    // name. The value is "postoid:useroid|userName", so the key matches keys
                    // stored from the by-post view.
                    ctrlchklist.Items.Add(new System.Web.UI.WebControls.ListItem(PostBll.GetDepUpPathByPost(Int64.Parse(dtUserPost.Rows[i]["Postoid"].ToString())) + "：" + dtUserPost.Rows[i]["PostName"].ToString(), dtUserPost.Rows[i]["Postoid"].ToString() + ":" + useroid + "|" + ((System.Data.DataRowView)e.Row.DataItem)["Name"].ToString()));
                }
            }
            //选中值循环
            for (int j = 0; j < ctrlchklist.Items.Count; j++)
            {
                string[] chkvalue = ctrlchklist.Items[j].Value.Split('|');
                System.Data.DataRow[] drChk = dtHaveSelectForBulletinNotice.Select("SelectOptionsValue='" + chkvalue[0] + "'");
                if (drChk.Length > 0)
                {
                    ctrlchklist.Items[j].Selected = true;
                }
            }
        }
    }
}
