/*
 * Edits an existing actual post whose id comes in the OID parameter. On first load DispEntityData
 * fills the form from the stored record, including superior and basic post names. It also chooses
 * the organization or workgroup picker by whether the owner id is a workgroup. btnUpdate_Click
 * starts from the stored record, overwrites the form fields and calls ActualpostBll.Update, then
 * logs and reports. lkResetSup_Click clears the superior and recomputes the owner caption and
 * picker. The return button redirects only to a same-host address.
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

public partial class ActualPost_Edit : BasePage
{
    /// <summary>
    /// Id of the post being edited, not of its owner.
    /// </summary>
    protected long OID;

    /// <summary>
    /// Default caption, replaced by DispEntityData or lkResetSup_Click.
    /// </summary>
    protected string ParentCation = "所属机构(或工作组)";
    protected string actualPostName;
    /// <summary>
    /// Owner id, set only while DispEntityData runs on first load.
    /// </summary>
    protected string Depoid;
    protected string retUrl;
    protected void Page_Load(object sender, EventArgs e)
    {
        // There is no empty check here; Convert.ToInt64 throws FormatException on an empty or
        // non-numeric value.
        OID = Convert.ToInt64(GetParaValue("OID"));
        actualPostName = GetParaValue("actualPostName");
        retUrl = Server.UrlDecode(Request.QueryString["retUrl"]);

        // Filling only on first load keeps the user's edits on postback, where btnUpdate_Click
        // reads them.
        if (!IsPostBack)
        {
            DispEntityData();
        }
    }

    /// <summary>
    /// 更新实体岗位
    /// </summary>
    protected void btnUpdate_Click(object sender, EventArgs e)
    {
        ActualpostBll ADbll = new ActualpostBll();
        // Starting from the stored record keeps fields the form does not show, such as the
        // creator.
        ActualpostData deModel = ADbll.GetModel(OID);
        deModel.Name = txtName.Text.Trim();
        deModel.Code = txtCode.Text.Trim();
        deModel.Responsibility = txtRes.Text.Trim();
        if (hidSuperior.Value != "")
        {
            deModel.Superioroid = Convert.ToInt64(hidSuperior.Value);
        }
        else
        {
            deModel.Superioroid = null;
        }
        deModel.Memo = txtMemo.Text.Trim();
        // Both hidden ids must hold numbers; long.Parse throws on an empty value.
        deModel.Departmentoid = long.Parse(selTxtParentoidValue.Value);
        deModel.Underlyingpostoid = long.Parse(hidUnderlyingPost.Value);
        deModel.AssignFirstUser = chkAssignFirstUser.Checked ? 1 : 0;
        
        // Update reports failure with -1; the message comes from GetError and no log is written.
        int ret = ADbll.Update(deModel);
        if (ret == -1)
        {
            TipInfo.Text = ADbll.GetError();
            return;
        }
        WriteLog("更新", deModel.Oid);
        TipInfo.Text = "更新成功";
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
            // A null superior gives an empty string here, which btnUpdate_Click turns back into
            // null.
            hidSuperior.Value = deModel.Superioroid.ToString();
            txtUnderlyingPost.Text = GetUnderlyingPostName(deModel.Underlyingpostoid);
            hidUnderlyingPost.Value = deModel.Underlyingpostoid.ToString();
            selTxtParentoidValue.Value = deModel.Departmentoid.ToString();
            Depoid = deModel.Departmentoid.ToString(); //把部门Oid存放起来
            selTxtParentoid.Text = deModel.Departmentname;
            txtRes.Text = deModel.Responsibility.ToString();
            txtCode.Text = deModel.Code.ToString();
            chkAssignFirstUser.Checked = deModel.AssignFirstUser == 1;

            // An owner id that is not a workgroup is treated as an organization.
            WorkgroupData fatherdept = new WorkgroupBll().GetModel(deModel.Departmentoid);
            if (fatherdept == null)
            {
                ParentCation = "所属机构";
                link1.HRef = "javascript:SelDep('selTxtParentoid')";
            }
            else
            {
                ParentCation = "所属工作组";
                link1.HRef = "javascript:SelWorkGroup('selTxtParentoid')";
            }
        }
    }

    protected void btnReturn_Click(object sender, EventArgs e)
    {
        if (IsLocalUrl(retUrl))
        {
            Response.Redirect(retUrl);
        }
    }

    /// <summary>
    /// Accepts only an http or https address on this request's host and port, with no backslashes.
    /// </summary>
    private bool IsLocalUrl(string url)
    {
        if (string.IsNullOrEmpty(url) || url.IndexOf('\\') >= 0)
        {
            return false;
        }
        Uri target;
        if (!Uri.TryCreate(Request.Url, url, out target))
        {
            return false;
        }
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
        ActualpostBll ADbll = new ActualpostBll();
        ActualpostData deModel = ADbll.GetModel(OID);
        // ParentCation is a plain field reset on each request, so this postback re-derives the
        // caption and picker from the stored owner.
        WorkgroupData fatherdept = new WorkgroupBll().GetModel(deModel.Departmentoid);
        if (fatherdept == null)
        {
            ParentCation = "所属机构";
            link1.HRef = "javascript:SelDep('selTxtParentoid')";
        }
        else
        {
            ParentCation = "所属工作组";
            link1.HRef = "javascript:SelWorkGroup('selTxtParentoid')";
        }
        // Clears the shown name and hidden id; a later update then stores a null superior.
        txtSuperior.Text = "";
        hidSuperior.Value = "";
    }
    private void WriteLog(string aOpType, long ActualPostOid)
    {
        ActualpostBll bll = new ActualpostBll();
        // Reloads the post after the update so the log shows its saved Oid and Name.
        ActualpostData model = bll.GetModel(ActualPostOid);
        //写入操作日志
        WriteOperateLog("实体岗位管理", "ENG_ACTUALPOST", aOpType,string.Format("OID={0}",model.Oid),string.Format(aOpType + "实体岗位：{0}", model.Name));
    }
}
