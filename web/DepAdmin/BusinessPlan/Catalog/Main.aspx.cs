/*
 * Edits one business catalog node chosen by the OID query value, and offers adding child or
 * sibling nodes, deleting it, and links to its forms and tables. Page_Load fills OID, codeName and
 * retUrl on every request, and the button handlers then build their redirects and lookups from
 * these fields. After a save or delete, a startup script reloads the tree in the left frame. After
 * a delete it also reopens this page on the parent node. The add, delete and report buttons are
 * hidden unless the current admin post equals the corporate admin OID.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data;
using norviNia.EConsole.Business;
using norviNia.Utility;
using norviNia.EConsole.Entity;


using norviNia.Core.Utility;

public partial class BusinessPlan_Catalog_Main : BasePage
{
    #region 自定义字段
    /// <summary>
    /// Name of the selected catalog, taken from the CodeName query value or set to a placeholder
    /// when none is chosen; it is passed on in redirect URLs.
    /// </summary>
    protected string codeName;
    /// <summary>
    /// URL-encoded link back to this page for the current node, appended to child-page redirects;
    /// it stays null when no OID is given.
    /// </summary>
    protected string retUrl;
    /// <summary>
    /// 获取当前OID
    /// </summary>
    protected long curCatOID
    {
        get
        {
            // Returns 0 when no catalog is selected, so callers get a plain number instead of a
            // nullable one.
            if (OID.HasValue)
            {
                return OID.Value;
            }
            return 0;
        }
    }
    /// <summary>
    /// 目录OID
    /// </summary>
    protected long? OID = null;
    #endregion
    /// <summary>
    /// 页面加载
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // With no OID, nothing is selected: the page becomes an "add root" screen, every
        // node-specific button is hidden and the client-side hidden() script is run.
        if (string.IsNullOrEmpty(Request.QueryString["OID"]))
        {
            OID = null;
            codeName = "暂未选取任何目录";
            btnAddSub.Text = "添加根目录";
            btnAddThis.Visible = false;
            btnDelete.Visible = false;
            btnViewForms.Visible = false;
            btnViewCZXForms.Visible = false;
            btnViewTables.Visible = false;
            btnBizRptRight.Visible = false;
            this.RegisterClientScript("hidden();");
        }
        else
        {
            // Convert.ToInt64 throws on a non-numeric OID value.
            OID = Convert.ToInt64(Request.QueryString["OID"]);
            codeName = Request.QueryString["CodeName"];
            btnAddSub.Text = "添加下级目录";
            // For example, OID 12 with name X gives the encoded form of
            // Main.aspx?OID=12&codeName=X.
            retUrl = Server.UrlEncode(string.Format("Main.aspx?OID={0}&codeName={1}", OID, codeName));
            // Fields and the delete confirm are set only on first load, so a postback keeps what
            // the user typed.
            if (!IsPostBack)
            {
                btnDelete.Attributes.Add("onclick", "javascript:return confirm('您确认要删除吗?');");
                DispEntityData();
            }
        }
        // This runs after both branches, so it can hide buttons that were made visible for a
        // selected node.
        if (NewAssistant.CurrentAdminPostOID != norviNia.EConsole.Entity.ConstData.GetCorpAdminOid())
        {
            btnAddSub.Visible = false;
            btnAddThis.Visible = false;
            btnDelete.Visible = false;
            btnBizRptRight.Visible = false;
        }
    }
    /// <summary>
    ///保存目录分类 
    /// </summary>
    protected void btnUpdate_Click(object sender, EventArgs e)
    {
        BusinesscatalogBll bll = new BusinesscatalogBll();
        // Reloads the stored record and overwrites only name, code and parent, so its other fields
        // keep their stored values; OID.Value throws when no catalog is selected.
        BusinesscatalogData model = bll.GetModel(OID.Value);
        model.Name = txtName.Text.Trim();
        model.Code = txtCode.Text.Trim();
        // An empty hidden parent value makes the node a root.
        if (hidDatumCatalog.Value == "")
        {
            model.Parentoid = null;
        }
        else
        {
            model.Parentoid = Convert.ToInt64(hidDatumCatalog.Value);
        }

        // -1 signals failure: the business layer's error text is shown, and the change is neither
        // logged nor refreshed.
        int ret = bll.Update(model);
        if (ret == -1)
        {
            TipInfo.Text = bll.GetError();
            return;
        }
        TipInfo.Text = "更新成功";
        this.WriteOperateLog("表单分类", "ENG_BUSINESSCATALOG", "更新", string.Format("OID={0}", model.Oid), string.Format("更新表单分类：{0}", model.Name));
        // Reloads the left tree on the same node so the new name shows there.
        RefreshLeftTip(OID);
    }

    /// <summary>
    ///显示已有的目录分类 
    /// </summary>
    private void DispEntityData()
    {
        BusinesscatalogBll bll = new BusinesscatalogBll();
        BusinesscatalogData model = bll.GetModel(OID.Value);
        if (model != null)
        {
            txtCode.Text = model.Code.ToString();
            txtName.Text = model.Name.ToString();
            // Parent name and id are filled only for a child node; a root leaves the parent picker
            // empty.
            if (model.Parentoid.HasValue)
            {
                txtDatumCatalog.Text = GetCatalogName(model.Parentoid.Value);
                hidDatumCatalog.Value = model.Parentoid.ToString();
            }
            hidCurCatalog.Value = OID.ToString();
        }
    }

    /// <summary>
    ///刷新目录 
    /// </summary>
    private void RefreshLeftTip(long? oid)
    {
        string sMsgString = "<script Language=\"Javascript\"> ";
        // A null oid gives left.aspx?OID= with no value; oid 12 gives left.aspx?OID=12.
        sMsgString += string.Format("parent.frames.LeftFrame.location.href='left.aspx?OID={0}';", oid.HasValue ? oid.Value.ToString() : "");
        sMsgString += "</script>";
        // Uses the same key as RefreshLeft; ASP.NET keeps only the first startup script registered
        // per type and key.
        ClientScript.RegisterStartupScript(typeof(Page), "RefreshLeft", sMsgString);
    }

    /// <summary>
    ///刷新目录及删除所选 
    /// </summary>
    private void RefreshLeft(long? oid, string name)
    {
        string sMsgString = "<script Language=\"Javascript\"> ";
        sMsgString += string.Format("parent.frames.LeftFrame.location.href='left.aspx?OID={0}';", oid.HasValue ? oid.Value.ToString() : "");
        // The name is URL-encoded and single quotes become %27 so it cannot end the JavaScript
        // string literal; a null name gives an empty codeName.
        sMsgString += string.Format("window.location.href='Main.aspx?OID={0}&codeName={1}';", oid.HasValue ? oid.Value.ToString() : "", Server.UrlEncode(name ?? "").Replace("'", "%27"));
        sMsgString += "</script>";
        ClientScript.RegisterStartupScript(typeof(Page), "RefreshLeft", sMsgString);
    }

    /// <summary>
    ///搜索该节点下是否有子节点 
    /// </summary>
    protected void btnDelete_Click(object sender, EventArgs e)
    {
        BusinesscatalogBll bll = new BusinesscatalogBll();
        // Loads every catalog row and filters in memory, first for children of this node, then for
        // the node itself, then for its parent.
        DataSet ds = bll.GetList("");
        DataView dv = ds.Tables[0].DefaultView;
        dv.RowFilter = string.Format("PARENTOID={0}", OID);

        // Any child at all blocks the delete.
        if (dv.Count > 0)
        {
            Alert("错误：该目录下存在子目录！");
            return;
        }

        dv.RowFilter = string.Format("OID={0}", OID);

        long? parentOID = null;
        string parentName = null;
        // An empty ParentOID marks a root. parentOID then stays null, RefreshLeft opens
        // Main.aspx?OID= with no value, and Page_Load treats that as no selection.
        if (dv[0]["ParentOID"].ToString() != "")
        {
            parentOID = Convert.ToInt64(dv[0]["ParentOID"].ToString());
            // Reuses the same view to look up the parent's name for the return link.
            dv.RowFilter = string.Format("OID={0}", parentOID);
            parentName = dv[0]["Name"].ToString();
        }

        BusinesscatalogBll bll1 = new BusinesscatalogBll();
        // A result of -1 is reported as the node still holding forms or tables.
        int ret = bll1.Delete(OID.Value);
        if (ret == -1)
        {
            TipInfo.Text = "删除失败，请确认该目录下已无表单及数据表。";
            return;
        }
        else
        {
            // On success, both frames move to the parent node.
            RefreshLeft(parentOID, parentName);
            return;
        }
    }

    /// <summary>
    ///添加下级目录 
    /// </summary>
    protected void btnAddSub_Click(object sender, EventArgs e)
    {
        if (OID.HasValue)
        {
            Response.Redirect("Add.aspx?OID=" + OID.ToString() + "&codeName=" + codeName + "&retUrl=" + retUrl);
            return;
        }
        // Without a selection, Add.aspx gets no parameters, which adds a root.
        Response.Redirect("Add.aspx");
    }

    /// <summary>
    ///添加同级目录 
    /// </summary>
    protected void btnAddThis_Click(object sender, EventArgs e)
    {
        // A sibling is added by opening Add.aspx on this node's parent; for a root node parentOID
        // is null, so the OID parameter is empty.
        BusinesscatalogData model = new BusinesscatalogBll().GetModel(OID.Value);
        long? parentOID = model.Parentoid;
        string parentName = null;
        if (parentOID.HasValue)
        {
            BusinesscatalogData parentModel = new BusinesscatalogBll().GetModel(parentOID.Value);
            parentName = parentModel.Name;
        }
        Response.Redirect("Add.aspx?OID=" + parentOID.ToString() + "&CodeName=" + parentName + "&retUrl=" + retUrl);
    }

    /// <summary>
    ///获取目录名称 
    /// </summary>
    private string GetCatalogName(long OID)
    {
        // Returns a fixed "not found" text instead of null when the OID has no record.
        BusinesscatalogBll bll = new BusinesscatalogBll();
        BusinesscatalogData model = new BusinesscatalogData();
        model = bll.GetModel(OID);
        if (model != null)
        {
            return model.Name;
        }
        return "找不到目录信息";
    }

    /// <summary>
    ///查看表单 
    /// </summary>
    protected void btnViewForms_Click(object sender, EventArgs e)
    {
        // This handler and the two views below pass the same OID, codeName and retUrl set in
        // Page_Load.
        Response.Redirect("Forms.aspx?OID=" + OID + "&codeName=" + codeName + "&retUrl=" + retUrl);
    }
    /// <summary>
    ///查看数据表 
    /// </summary>
    protected void btnViewTables_Click(object sender, EventArgs e)
    {
        Response.Redirect("Tables.aspx?OID=" + OID + "&codeName=" + codeName + "&retUrl=" + retUrl);
    }

    /// <summary>
    /// 查看可执行表单
    /// </summary>
    protected void btnViewCZXForms_Click(object sender, EventArgs e)
    {
        Response.Redirect("czxforms.aspx?OID=" + OID + "&codeName=" + codeName + "&retUrl=" + retUrl);
    }
}
