/*
 * Lists the posts under the tree node picked in the left frame as a radio list, and on OK assigns
 * the chosen post to the user named by the UserOID request value. Page_Load reads the node OID and
 * the department name, and binds the list on the first load only. btnShowAll rebinds with a wider
 * query keyed on the same OID parameter. btnOk_Click adds the assignment, shows a message on a
 * failure code, and otherwise logs the action and hands the post OID back by closing the window.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using norviNia.EConsole.Business;
using norviNia.EConsole.Entity;

public class UserManage_UserPost_AddPost_Main:BasePage
{
    protected HtmlHead Head1;
    protected Button btnShowAll;
    protected RadioButtonList rdoPost;
    protected Label TipInfo;
    protected Button btnOk;
    protected Button btnCancle;
    protected HtmlForm PostList;
    protected string deptname;
	/// <summary>
	/// Stays -1 when the request has no OID, and that -1 is then passed as both GetList arguments.
	/// </summary>
	protected long TreeNodeOID=-1;
	protected void Page_Load(object sender, EventArgs e)
	{
        if (Request["OID"] != null)
        {
            TreeNodeOID = long.Parse(Request["OID"].ToString());
        }
        // Appending an empty string turns a missing parameter into an empty string, so the Length
        // check cannot hit null. A non-empty name is HTML-encoded before it is wrapped in markup.
        deptname = Request.QueryString["deptname"]+"";
        if (deptname.Length > 0)
        {
            deptname = string.Format("<b>{0}</b>岗位：", HttpUtility.HtmlEncode(deptname));
        }
        // Binding only on the first request keeps the user's radio selection through the postback
        // that the OK button raises.
        if (!IsPostBack)
        {
            ActualpostBll objActual = new ActualpostBll();
            DataSet ds = objActual.GetList(TreeNodeOID, TreeNodeOID);
            rdoPost.DataSource = ds.Tables[0].DefaultView;
            rdoPost.DataValueField = "OID";
            rdoPost.DataTextField = "NAME";
            rdoPost.DataBind();
        }
	}
	protected void btnOk_Click(object sender, EventArgs e)
	{
		if(rdoPost.SelectedIndex!=-1)
		{
			UserpostBll objUserPost=new UserpostBll();
			UserpostData modUserPost=new UserpostData();
            modUserPost.Postoid = long.Parse(rdoPost.SelectedValue);
            modUserPost.Useroid = long.Parse(Request["UserOID"].ToString());
			modUserPost.Priority=10;
			modUserPost.UserPriority=10;
			long result=objUserPost.Add(modUserPost);
			// Add reports failure through its return value. -1 takes its text from GetError, and
			// -2 means the post already holds the single user it allows.
			if(result==-1)
			{
				this.TipInfo.Text=objUserPost.GetError();
				return;
			}
            if (result == -2)
            {
                this.TipInfo.Text = "该岗位只能添加一名用户";
                return;
            }
            this.WriteOperateLog("用户管理", "ENG_USERPOST", "用户加岗位", string.Format("USEROID={0},POSTOID={1}", modUserPost.Useroid, modUserPost.Postoid), string.Format("用户{0}添加岗位{1}", new UserBll().GetModel(modUserPost.Useroid).Id, rdoPost.SelectedItem.Text));	
			// The script sets the post OID as the window's return value and closes the window, so
			// whatever opened it can read which post was added.
			string strScript=string.Format("<SCRIPT language=\"JavaScript\">"+"  window.returnValue='{0}';"+"  window.close(); "+"</SCRIPT>"
				,modUserPost.Postoid);
			Response.Write(strScript);
		}
	}
    protected void btnShowAll_Click(object sender, EventArgs e)
    {
        if (GetParaValue("OID") != "")
        {
            long pUserOID = long.Parse(GetParaValue("OID"));
            ActualpostBll objActual = new ActualpostBll();
            DataSet ds = objActual.GetList(-1, pUserOID);
            DataView dv = new DataView(ds.Tables[0]);
            // Rows whose UNDERLYINGPOSTOID equals 10100 are left out of the wider list.
            dv.RowFilter = string.Format("UNDERLYINGPOSTOID<>10100");
            rdoPost.DataSource = dv;
            rdoPost.DataValueField = "OID";
            rdoPost.DataTextField = "NAME";
            rdoPost.DataBind();
        }
    }
}
