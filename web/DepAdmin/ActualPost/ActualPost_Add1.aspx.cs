/*
 * Adds an actual post under the organization or workgroup whose id arrives as the OID parameter.
 * Page_Load first looks OID up as a department and then as a workgroup. The match fills the owner
 * fields and sets ParentCation and the picker link. btnAdd_Click builds an ActualpostData from
 * text boxes and hidden fields filled by client-side pickers, then calls ActualpostBll.Add. It
 * shows the error text on failure, and on success shows a message and writes an operation log.
 * btnReturn_Click goes back to retUrl only when IsLocalUrl accepts it.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.EConsole.Business;
using norviNia.EConsole.Entity;


public partial class DepAdmin_ActualPost_Add1 : BasePage
{
    /// <summary>
    /// Id of the owning department or workgroup taken from the query; 0 when the parameter is
    /// empty.
    /// </summary>
    protected long OID;

    /// <summary>
    /// Decoded return address; it is followed only after IsLocalUrl accepts it.
    /// </summary>
    protected string retUrl;

    /// <summary>
    /// Caption for the owner field, set in Page_Load; it stays null when OID matches neither a
    /// department nor a workgroup.
    /// </summary>
    protected string ParentCation;
    protected void Page_Load(object sender, EventArgs e)
    {
        // An empty parameter becomes 0, which stops the page below; a non-numeric value makes
        // Convert.ToInt64 throw.
        OID = GetParaValue("OID")==""?0L:Convert.ToInt64(GetParaValue("OID"));
        retUrl = Server.UrlDecode(Request.QueryString["retUrl"]);
        if (OID == 0)
        {
            AlertAndGoHistory("错误！没有选择机构不能执行此操作", -1);
            return;
        }
        // Departments are tried first, so the workgroup table is read only when no department has
        // this OID.
        DepartmentData depModel = new DepartmentBll().GetModel(OID);
        if (depModel != null)
        {
            // The owner is prefilled only on first load, so a postback keeps an owner the user
            // picked in the browser.
            if (!IsPostBack)
            {
                selTxtParentoid.Text = depModel.Shortname;
                selTxtParentoidValue.Value = depModel.Oid.ToString();
            }
            ParentCation = "所属机构";
            // Points link1 at the department picker writing into selTxtParentoid; the workgroup
            // branch points it at the workgroup picker instead.
            link1.HRef = "javascript:SelDep('selTxtParentoid')";
        }
        else
        {
            WorkgroupData workgroupModel = new WorkgroupBll().GetModel(OID);
            if (workgroupModel != null)
            {
                if (!IsPostBack)
                {
                    selTxtParentoid.Text = workgroupModel.Shortname;
                    selTxtParentoidValue.Value = workgroupModel.Oid.ToString();
                }
                ParentCation = "所属工作组";
                link1.HRef = "javascript:SelWorkGroup('selTxtParentoid')";
            }
        }
    }
    /// <summary>
    /// 添加实体岗位
    /// </summary>
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        ActualpostBll ADbll = new ActualpostBll();
        ActualpostData deModel = new ActualpostData();
        deModel.Name = txtName.Text.Trim();
        deModel.Code = txtCode.Text.Trim();
        deModel.Responsibility = txtRes.Text.Trim();
        // An empty hidden superior, for example after lkResetSup_Click, is stored as null; any
        // other value must parse as a number.
        if (hidSuperior.Value != "")
        {
            deModel.Superioroid = Convert.ToInt64(hidSuperior.Value);
        }
        else
        {
            deModel.Superioroid = null;
        }
        deModel.Memo = txtMemo.Text.Trim();
        // The owner's hidden field must hold a number; long.Parse throws on an empty value.
        deModel.Departmentoid = long.Parse(selTxtParentoidValue.Value);
        // Without a basic post the page answers as its own check does, instead of failing to parse it.
        if (hidUnderlyingPost.Value == "")
        {
            TipInfo.Text = "请选择基础岗位";
            return;
        }
        deModel.Underlyingpostoid = long.Parse(hidUnderlyingPost.Value);
        // The creator is the current user id exposed by BasePage.
        deModel.Creatoroid = UserOIdInBase;
        deModel.AssignFirstUser = chkAssignFirstUser.Checked ? 1 : 0;
        
        long newId = ADbll.Add(deModel);
        // Add reports failure with -1; the message comes from GetError and no log is written.
        if (newId == -1)
        {
            TipInfo.Text = ADbll.GetError();
            return;
        }
        TipInfo.Text = "添加成功";
        // Logs with the id Add returned, so the entry describes the row just saved.
        WriteLog("添加", newId);
    }

    /// <summary>
    /// 显示附件岗位信息
    /// </summary>
    private void DispEntityData()
    {
        ActualpostBll ADbll = new ActualpostBll();
        ActualpostData deModel = ADbll.GetModel(OID);
        if (deModel != null)
        {
            txtName.Text = deModel.Name.ToString();
            txtMemo.Text = deModel.Memo.ToString();
            if (deModel.Superioroid != null)
            {
                txtSuperior.Text = getSuperiorName(deModel.Superioroid.Value);
            }
            else
            {
                txtSuperior.Text = "";
            }
            hidSuperior.Value = deModel.Superioroid.ToString();
            txtUnderlyingPost.Text = GetUnderlyingPostName(deModel.Underlyingpostoid);
            hidUnderlyingPost.Value = deModel.Underlyingpostoid.ToString();
            selTxtParentoidValue.Value = deModel.Departmentoid.ToString();
            selTxtParentoid.Text = deModel.Departmentname;
            txtRes.Text = deModel.Responsibility.ToString();
            txtCode.Text = deModel.Code.ToString();
            chkAssignFirstUser.Checked = deModel.AssignFirstUser == 1;
        }
    }

    protected void btnReturn_Click(object sender, EventArgs e)
    {
        // If the address is rejected, the button does nothing.
        if (IsLocalUrl(retUrl))
        {
            Response.Redirect(retUrl);
        }
    }

    private bool IsLocalUrl(string url)
    {
        // Null, empty and backslash-bearing addresses are refused before any parsing.
        if (string.IsNullOrEmpty(url) || url.IndexOf('\\') >= 0)
        {
            return false;
        }
        Uri target;
        // Resolves against the current request: "list.aspx" stays on this host, while
        // "//other.host/x" resolves to other.host and fails the authority check.
        if (!Uri.TryCreate(Request.Url, url, out target))
        {
            return false;
        }
        // Accepts only http or https with the same host and port as this request, compared
        // case-insensitively.
        return (target.Scheme == Uri.UriSchemeHttp || target.Scheme == Uri.UriSchemeHttps)
            && string.Equals(target.Authority, Request.Url.Authority, StringComparison.OrdinalIgnoreCase);
    }

    private string getSuperiorName(long Superioroid)
    {
        ActualpostBll ADbll = new ActualpostBll();
        ActualpostData model = new ActualpostData();
        model = ADbll.GetModel(Superioroid);
        if (model != null)
        {
            return model.Name.ToString();
        }
        else
        {
            // Returns readable fallback text instead of null when the superior post is gone.
            return "找不到上级岗位信息";
        }
    }
    private string GetUnderlyingPostName(long oid)
    {
        UnderlyingpostBll UPostbll = new UnderlyingpostBll();
        UnderlyingpostData model = new UnderlyingpostData();
        model = UPostbll.GetModel(oid);
        if (model != null)
        {
            return model.Name.ToString();
        }
        else
        {
            return "找不到基础岗位信息";
        }
    }
    protected void lkResetSup_Click(object sender, EventArgs e)
    {
        // Clears both the shown name and the hidden id, so the next add stores a null superior.
        txtSuperior.Text = "";
        hidSuperior.Value = "";
    }
    private void WriteLog(string aOpType,long ActualPostOid)
    {
        ActualpostBll bll= new ActualpostBll();
        // Reloads the saved post to log its Oid and Name.
        ActualpostData model = bll.GetModel(ActualPostOid);
        //写入操作日志
        WriteOperateLog("实体岗位管理", "ENG_ACTUALPOST", aOpType,string.Format("OID={0}",model.Oid),string.Format(aOpType + "实体岗位：{0}", model.Name));
    }
}
