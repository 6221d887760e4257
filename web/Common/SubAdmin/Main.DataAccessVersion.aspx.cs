/*
 * Renders a department grid showing each department's administrator and posts, and handles grid
 * commands that either make the logged-in user a department's administrator or insert a new post
 * from footer text boxes. Page_Load caches the session user row in EntityUserrow, which
 * RowDataBound and DoesHavePrivilege-related checks read, and binds only on the first request.
 * Command handlers rebind through BoundGrid when they change data and refresh UpdatePanel2.
 * Department lists come from departmentService and SetAdminOrPost, while posts are read and
 * inserted with SQL through DbHelper.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.EConsole.Business;
using norviNia.EConsole.Entity;
using DataAccess;

public partial class DepAdmin_SubAdmin_Main : System.Web.UI.Page
{
    public string vSearchtext = "", vSearchField = "";
    /// <summary>
    /// Set from Session in Page_Load before any binding; RowDataBound reads its Oid and
    /// PostRegulations for every data row.
    /// </summary>
    private norviNia.EConsole.Entity.UserRow EntityUserrow = null;
    /// <summary>
    /// Joins key/value pairs into a query string with each part URL-encoded, e.g. ("a","1","b","x
    /// y") gives "?a=1&amp;b=x+y"; no arguments give an empty string.
    /// </summary>
    public static String GetQueryString(params string[] keysAndValues)
    {
        // Pairs are read two at a time, so an odd count would leave a key with no value.
        if (keysAndValues.Length % 2 != 0)
            throw new ArgumentOutOfRangeException("keyAndValues", keysAndValues.Length,
                "keyAndValues should contain even number of strings");
        StringBuilder sb = new StringBuilder();
        for (int index = 0; index < keysAndValues.Length; index += 2)
        {
            sb.Append(index == 0 ? '?' : '&');
            sb.Append(HttpUtility.UrlEncode(Convert.ToString(keysAndValues[index])));
            sb.Append('=');
            sb.Append(HttpUtility.UrlEncode(Convert.ToString(keysAndValues[index + 1])));
        }
        return sb.ToString();
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        Title = "管理员管理";
        // Hands DbHelper's connection string to the service factory on every request, before the
        // grid or commands call the services.
        ServiceFactory.ConnectionString = DbHelper.ConnectionString;
        EntityUserrow = (norviNia.EConsole.Entity.UserRow)Session["LogedInUserRow"];
        // Postbacks skip binding here; commands that change data rebind themselves.
        if (!IsPostBack)
        {
            BoundGrid();
            this.CtrlGrid.Style.Add("WORD-BREAK", "break-all");
        }
    }

    protected void BoundGrid()
    {
        DataSet ds;
        ds = departmentService.GetDepWithSuperAdmin(1);
        DataColumn col1 = new DataColumn("IsAdmin", typeof(System.String));
        // Rows whose Deptype is the plain department label get a fixed placeholder text; every
        // other row copies its Deptype.
        col1.Expression = "IIF(Deptype='部门',CONVERT('未设置', System.String), CONVERT([Deptype], System.String)) ";
        ds.Tables[0].Columns.Add(col1);
        // Builds a comma-led field list from the short-name column and KeyFieldName, prefixed with
        // the Pd alias.
        vSearchField = ",Pd." + norviNia.EConsole.Entity.DepartmentRow.Schema.ShortName.ColumnName + "," + KeyFieldName;
        CtrlGrid.DataSource = ds;
        CtrlGrid.DataBind();
    }

    protected void CtrlGrid_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        string strsql = "";
        if (e.CommandName == "AddDepAdmin")
        {
            // An empty or "0" argument targets no department, so nothing changes and the grid is
            // not rebound.
            if (e.CommandArgument.ToString() != "" && e.CommandArgument.ToString() != "0")
            {
                norviNia.EConsole.Entity.UserRow Row = (norviNia.EConsole.Entity.UserRow)Session["LogedInUserRow"];
                if (DoesHavePrivilege(Row, e.CommandArgument.ToString()))
                {
                    // Clears the department's admin first, then assigns the session user's Oid to
                    // it.
                    RemoveAdmin(e.CommandArgument.ToString());
                    AddAdmin(Row.Oid, e.CommandArgument.ToString());
                }
                else
                {
                    toastr("只有一级部门的管理员才能设置一级部门", norviNia.EConsole.Entity.FeedbackMessageRow.Schema.FeedbackType.Error);
                }
                BoundGrid();
            }
        }
        else if (e.CommandName == "AddRow")
        {
            TextBox txtpostname = (TextBox)CtrlGrid.FooterRow.FindControl("txtPostName");
            TextBox txtboardsize = (TextBox)CtrlGrid.FooterRow.FindControl("txtBoardsize");
            TextBox txtboarddesc = (TextBox)CtrlGrid.FooterRow.FindControl("txtBoardDesc");
            // An empty size is allowed and stored as NULL; any other text must parse as an Int32.
            if (txtboardsize.Text.ToString() != "")
            {
                try
                {
                    Convert.ToInt32(txtboardsize.Text.ToString());
                }
                catch
                {
                    toastr("请输入数字格式", norviNia.EConsole.Entity.FeedbackMessageRow.Schema.FeedbackType.Error);
                    txtboardsize.Text = "";
                    UpdatePanel2.Update();
                    // Returns before the insert, which is why the panel is refreshed just above.
                    return;
                }
            }
            // Text values get single quotes doubled for the SQL literal; the size goes in unquoted
            // since it parsed as an integer, e.g. "12" gives ,12, and an empty box gives NULL.
            strsql = "insert into Employee_Post values ('" + txtpostname.Text.ToString().Replace("'", "''") + "',"
                + (txtboardsize.Text.ToString() == "" ? "NULL" : txtboardsize.Text.ToString()) + ",'"
                + txtboarddesc.Text.ToString().Replace("'", "''") + "',NULL,NULL,null)";
            DbHelper.RunSql(strsql);
            toastr("添加成功");
            BoundGrid();
        }
        UpdatePanel2.Update();
    }

    protected void CtrlGrid_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            Label lblAdmin = (Label)e.Row.FindControl("lblAdmin");
            LinkButton lkAddAdmin = (LinkButton)e.Row.FindControl("lkAddAdmin");
            Label lblNoPost = (Label)e.Row.FindControl("lblNoPost");
            HyperLink hyEditPost = (HyperLink)e.Row.FindControl("hyEditPost");

            // All three start hidden and only the admin link is shown again, so lkAddAdmin is
            // visible on every data row.
            lkAddAdmin.Visible = hyEditPost.Visible = lblNoPost.Visible = false;
                lkAddAdmin.Visible = true;
                //Display to set admin
                DataTable dt = SetAdminOrPost.GetDepThatUserHasPriv(EntityUserrow.Oid, "i", "Writable,Addable");
                hyEditPost.Text = DataBinder.Eval(e.Row.DataItem, "LstPost").ToString();
                // A row whose Depoid is in that table shows Uname; otherwise the computed IsAdmin
                // text.
                lblAdmin.Text = dt.Select("Depoid=" + DataBinder.Eval(e.Row.DataItem, "Depoid")).Length == 0 ? DataBinder.Eval(e.Row.DataItem, "IsAdmin").ToString() : DataBinder.Eval(e.Row.DataItem, "Uname").ToString();
                if (lkAddAdmin.Visible == true)
                {
                    // The link text is a NodeType name chosen by the same Depoid lookup.
                    lkAddAdmin.Text = dt.Select("Depoid=" + DataBinder.Eval(e.Row.DataItem, "Depoid")).Length == 0 ? NodeType.DepartMent.ToString() : NodeType.AdminPost.ToString();
                }
                lkAddAdmin.Attributes.Add("ONCLICK", "return ConfirmAdminPost(this)");

            hyEditPost.Attributes["onclick"] = "return showDialog('验证管理员岗位页面','divInnerdialogframe','hyEditPost','ifSetPost','../system/postset.aspx','right',1," + DataBinder.Eval(e.Row.DataItem, "Depoid") + ",0);";

            // For users with PostRegulations of 2 or more, first-level department rows cannot open
            // the post editor.
            if (DataBinder.Eval(e.Row.DataItem, "Deptype").ToString() == "一级部门" && EntityUserrow.PostRegulations >= 2)
            {
                hyEditPost.Enabled = false;
            }
            // Post details are listed only for users with PostRegulations below 2.
            if (!(EntityUserrow.PostRegulations>=2))
            {
                //Display post name
                string strsql = "select Oid,Name,Boardsize,Description from Employee_Post where iscurrent=1 and DepOid="
                    + DataBinder.Eval(e.Row.DataItem, "Depoid");

                DataTable excutesql = DbHelper.RunSqlDataSet(strsql).Tables[0];
                TableCell tempcell = e.Row.Cells[1];
                StringBuilder sb = new StringBuilder();

                // The post count replaces the LstPost text set earlier.
                hyEditPost.Text = excutesql.Rows.Count.ToString();
                if (excutesql.Rows.Count > 0)
                    for (int i = 0; i < excutesql.Rows.Count; i++)
                    {

                        // Each value is HTML-encoded; the size and description parts are dropped
                        // when empty.
                        sb.Append("<span style=\"color: #ff3333\">" + HttpUtility.HtmlEncode(excutesql.Rows[i]["Name"].ToString()) + "</span>  <span style=\"color: #999999\">"
                            + (excutesql.Rows[i]["Boardsize"].ToString() == ""
                            ? "" : "人数:" + HttpUtility.HtmlEncode(excutesql.Rows[i]["Boardsize"].ToString())) + " "
                            + (excutesql.Rows[i]["Description"].ToString() == ""
                            ? "" : "描述: " + HttpUtility.HtmlEncode(excutesql.Rows[i]["Description"].ToString())) + "</span> <br/>");
                    }

                else
                {
                    TableRow tr = e.Row.Cells[1].Parent as TableRow;
                    tr.Visible = true;
                }
                // With no posts the builder is empty, so the cell is cleared.
                tempcell.Text = sb.ToString();
            }
        }

    }

    private void RemoveAdmin(string depoid)
    {
        People.ClearAdmin(depoid);
    }

    private void AddAdmin(string oid, string depoid)
    {
        People.UpdateAdmin(oid, depoid);

    }

    /// <summary>
    /// Returns false only when the user has PostRegulations of 2 or more and the department appears
    /// in the list fetched for the user's Oid; e.g. PostRegulations 1 always yields true.
    /// </summary>
    private Boolean DoesHavePrivilege(norviNia.EConsole.Entity.UserRow Userrow, string depoid)
    {
        DataTable dt = new DataTable();
        // Convert.ToInt32 throws if the user's Oid is not numeric.
        dt = departmentService.GetDepWithSuperAdmin(Convert.ToInt32(Userrow.Oid)).Tables[0];

        if ((Userrow.PostRegulations >= 2) && dt.Select("depoid=" + depoid).Length > 0)
            return false;
        else return true;
    }
}
