/*
 * Backs a form that creates a user account. On the first request it fills the department list and,
 * if the query string carries DEPOID, preselects that department, shows its name and keeps the
 * value in view state. The add button checks the login ID and name, fills a UserData from the
 * controls and passes it to UserBll.Add, then reports the outcome in TipInfo and writes an
 * operation log on success. The return button reads DEPOID back from view state so the list page
 * reopens on the same department.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using norviNia.EConsole.Business;
using norviNia.EConsole.Entity;

public partial class UserManage_UserInfo_Add : BasePage, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Hides the base Profile with a typed view of the context profile.
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)base.Context.Profile; }
    }

    /// <summary>
    /// Hides the base ApplicationInstance with a typed view of the running application object.
    /// </summary>
    protected new ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)base.Context.ApplicationInstance; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {            
            // Runs before the selection below, since SetDropSelByValue can only pick an item once
            // the list is bound.
            InitDropDownTree(1L);
            if (Request["DEPOID"] != null)
            {
                // Stored in view state because later postbacks, such as btnReturn_Click, no longer
                // have the query string.
                this.SetViewState("DEPOID", Request["DEPOID"].ToString());
                SetDropSelByValue(drpDepartmentoid, Request["DEPOID"].ToString());
                // long.Parse throws if DEPOID is not a number.
                SetNavigateInfo(long.Parse(GetViewState("DEPOID")));
            }
          
        }
    }
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        // Any character that takes more than one byte under Encoding.Default makes the byte count
        // exceed the character count; for example, "ab中" is 3 characters but 4 bytes under a
        // double-byte code page.
        if (txtId.Text.Trim() != "" && txtId.Text.Trim().Length < Encoding.Default.GetByteCount(txtId.Text.Trim()))
        {
            TipInfo.Text = "用户登录ID不允许使用中文。系统默认允许使用姓名登录(除非重名)，因此不必在ID中用中文。";
            NewAssistant.Alert(this,"用户登录ID不允许使用中文。\r\n系统默认允许使用姓名登录(除非重名)，因此不必在ID中用中文。");
            return;
        }
        // The limit counts bytes, not characters.
        if (Encoding.Default.GetByteCount(txtId.Text.Trim()) > 20)
        {
            TipInfo.Text = "用户登录ID过长。";
            return;
        }
        if (Encoding.Default.GetByteCount(txtName.Text.Trim()) > 30)
        {
            TipInfo.Text = "用户姓名过长。";
            return;
        }
        UserData aData = new UserData();
        aData.Name = txtName.Text.Trim();
        aData.Departmentoid = long.Parse(drpDepartmentoid.SelectedValue);
        aData.Id = txtId.Text.Trim();
        aData.Code = txtCode.Text.Trim();
        aData.Officetel = txtOfficetel.Text.Trim();
        aData.Birthdate = null;
        aData.Delflag = 0;
        // Stores the position of the chosen item, so the order of drpIslocked items decides the
        // stored value.
        aData.Islocked = (int)drpIslocked.SelectedIndex;
        aData.Creatoroid = UserOIdInBase;
        aData.Memo = txtMemo.Text.Trim();
        aData.Sex = drpSex.SelectedValue;
        UserBll aEngine = new UserBll();
        long aReturn = aEngine.Add(aData);
        // A return of -1 marks a failed add. Any error other than a unique-key violation is shown
        // as the raw text from GetError.
        if (aReturn == -1)
        {

            TipInfo.Text = aEngine.GetError();
            // Matches either of two unique-constraint wordings, so a duplicate login ID gets a
            // friendlier message.
            if(TipInfo.Text.IndexOf("违反唯一约束条件") >= 0
                || TipInfo.Text.IndexOf("违反了 UNIQUE KEY 约束") >= 0)
            {
                TipInfo.Text = "该登录ID已经存在，请用其它登录ID！";                
                return;
            }
        }
        else
        {
            TipInfo.Text = "添加成功";
            WriteOperateLog("用户管理", "ENG_USER", "添加", string.Format("OID={0}", aData.Oid), string.Format("添加用户：{0}", aData.Id));

        }
    }

    #region 公共方法
    /// <summary>
    /// 加载DropDown树
    /// </summary>
    private void InitDropDownTree(long aPOid)
    {
        DepartmentBll aEngine = new DepartmentBll();
        // Binds every department, using SHORTNAME as the display text and OID as the value.
        DataSet aDataSet = aEngine.GetList("");
        DataView aDataView = new DataView();
        aDataView.Table = aDataSet.Tables[0];

        drpDepartmentoid.DataSource = aDataView;
        drpDepartmentoid.DataTextField = "SHORTNAME";
        drpDepartmentoid.DataValueField = "OID";
        drpDepartmentoid.DataBind();

    }

    private void RefreshMain(string strKeyValue)
    {
        string Str = "<script Language=\"Javascript\"> ";
        Str = Str + String.Format("parent.location.href='../Editor.aspx?UserName={0}';", strKeyValue);
        Str = Str + "</script>";
        Page.ClientScript.RegisterStartupScript(typeof(Page), "RefreshMain", Str);
    }

    private void SetNavigateInfo(long aDepOid)
    {
        // If no department is found, the navigation label is left unchanged.
        DepartmentData aData = (new DepartmentBll()).GetModel(aDepOid);
        if (aData != null)
        {
            this.lblNavigate.Text += string.Format("当前部门：{0}", aData.Shortname);
        }
    }
    #endregion

    protected void btnReturn_Click(object sender, EventArgs e)
    {
        long aDepOid;
        // With no stored DEPOID, the page returns to the list without a department filter.
        if (!long.TryParse(GetViewState("DEPOID"), out aDepOid))
        {
            Response.Redirect("../Main.aspx");
            return;
        }
        Response.Redirect(string.Format("../Main.aspx?DEPOID={0}", aDepOid));
    }
}
