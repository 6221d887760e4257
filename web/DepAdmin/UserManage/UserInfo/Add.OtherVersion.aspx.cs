/*
 * Builds the form for adding a user under a department. On the first request it fills the
 * department dropdown, then uses the DEPOID query value to preselect a department, keep that id in
 * view state and show the department name in the navigation label. The return button reads the id
 * back from view state to reopen the list for the same department.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using norviNia.EConsole.Entity;
using norviNia.EConsole.Business;
using norviNia.EConsole;


public partial class UserManage_UserInfo_Add : norviNia.EConsole.BasePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            InitDropDownTree(1);
            if (Request["DEPOID"] != null)
            {
                // The id is kept in view state so btnReturn_Click can still read it on postback; a
                // non-numeric DEPOID makes the long.Parse below throw.
                this.SetViewState("DEPOID", Request["DEPOID"].ToString());
                this.SetDropSelByValue(drpDepartmentoid, Request["DEPOID"].ToString());

                //设置当前导航
                SetNavigateInfo(long.Parse(this.GetViewState("DEPOID")));
            }

        }
    }
    protected void btnReturn_Click(object sender, EventArgs e)
    {
        // Without DEPOID nothing was stored in view state then; the list opens without it.
        long POid;
        if (!long.TryParse(GetViewState("DEPOID"), out POid))
        {
            Response.Redirect("../Main.aspx");
            return;
        }
        // For example, a stored DEPOID of 12 redirects to ../Main.aspx?DEPOID=12.
        Response.Redirect(string.Format("../Main.aspx?DEPOID={0}", POid));
    }
    private void InitDropDownTree(long aPOid)
    {
        DepartmentBll bll = new DepartmentBll();
        DataSet ods = bll.GetList("");
        DataView dv = new DataView();
        dv.Table = ods.Tables[0];
        drpDepartmentoid.DataSource = dv;
        // Values are OIDs, so a DEPOID that matches an OID as a string selects that department.
        drpDepartmentoid.DataTextField = "SHORTNAME";
        drpDepartmentoid.DataValueField = "OID";
        drpDepartmentoid.DataBind();

    }

    private void RefreshMain(string strKeyValue)
    {
        string script = "<script Language=\"Javascript\"> ";
        // Navigating the parent window moves the whole enclosing page to the editor for that user.
        script += string.Format("parent.location.href='../Editor.aspx?UserName={0}';", strKeyValue);
        script += "</script>";
        this.ClientScript.RegisterStartupScript(typeof(Page), "RefreshMain", script);
    }

    /// <summary>
    /// 设置当前导航
    /// </summary>
    /// <param name="aDepOid"></param>
    private void SetNavigateInfo(long aDepOid)
    {
        DepartmentBll depbll = new DepartmentBll();
        DepartmentData dep = depbll.GetModel(aDepOid);
        // If no department is found, the navigation label keeps its existing text.
        if (dep != null)
        {
            //加入部门导航信息
            this.lblNavigate.Text += "当前部门：" + dep.Shortname;
        }

    }
}
