using System;
using System.Data;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using norviNia.Core;
using norviNia.Core.Engine.EAPI;
using norviNia.Core.Meta;
using norviNia.Core.Meta.Objects;
using norviNia.Web.OracleDAL;

/// <summary>
/// 发起工作（~/CurWork/NewBizWork.aspx）：选岗位、固定流程（在流程树中选一个已启用的流程）、自由流程或通知公告（选部门业务分类，
/// 下一步选表单；通知公告另有待发布的公告草稿）、归档部门（默认为岗位所在的部门）、保密与主题，建立业务，发起人在其第一个环节中有一项拟办的工作，然后到草稿列表打开它。
/// 编译的视图（web/ASP/curwork_newbizwork_aspx.cs）只有控件树，本页的代码不在其中
/// </summary>
public class CurWork_NewBizWork : BasePage, System.Web.SessionState.IRequiresSessionState
{
    protected DropDownList ddlPost;
    protected HiddenField txtDeptByPost;
    protected RadioButtonList rblBizCharacter;
    protected DropDownList ddlDeptCatalog;
    protected ListBox liMemo;
    protected HtmlGenericControl div1;
    protected DropDownList ddlArchivesCatalog;
    protected TreeView theTree;
    protected CheckBox rblSecrecyLevel;
    protected HtmlTableRow trSecrecyLevel;
    protected HtmlInputText txtSuperiorName;
    protected HiddenField txtSuperiorOID;
    protected HiddenField txtSuperiorPostOID;
    protected TextBox txtSubject;
    protected HtmlInputHidden txtFlag;
    protected Button btnSave;
    protected Button btnBack;
    protected Label TipInfo;
    protected Panel Panel1;
    protected CheckBoxList CkbForm;
    protected CheckBoxList CkbCertificate;
    protected Button btnPrv;
    protected Button btnSubmit;
    protected Label TipInfo1;
    protected Panel Panel2;
    protected HtmlForm form1;

    /// <summary>流程树中选中的节点、流程（ENG_BUSINESS）及其部门业务分类</summary>
    protected string selNodeID = "";
    protected string selBizOID = "";
    protected string selBizCatOID = "";
    /// <summary>允许保密业务（AllowSecretBiz）时为 1</summary>
    protected int allowSecretBiz;
    protected string InCustomBrowse = "";

    /// <summary>工作性质：1 固定流程，2 自由流程，3 通知公告（自由流程，结束后待发布）</summary>
    protected string BizCharacter
    {
        get { return ViewState["BizCharacter"] == null ? "1" : (string)ViewState["BizCharacter"]; }
        set { ViewState["BizCharacter"] = value; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);
        if (NewAssistant.CurrentUserOID <= 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, "请登录。");
            return;
        }
        if (!NewAssistant.IsCurrentUserHasRight("流程发起权"))
        {
            NewAssistant.ClearResponseAndShowError(Response, "您没有发起流程的权限。");
            return;
        }
        allowSecretBiz = NewAssistant.ParseConfigBoolean("AllowSecretBiz", false) ? 1 : 0;
        selNodeID = Request.Form["txtSelNodeID"] + "";
        selBizOID = Request.Form["txtSelBizOID"] + "";
        selBizCatOID = Request.Form["txtSelBizCatOID"] + "";
        if (!IsPostBack)
        {
            Panel2.Visible = false;
            foreach (DataRow r in DbAccess.Query("select ap.oid, ap.name, ap.departmentoid from eng_userpost up inner join eng_actualpost ap on up.postoid = ap.oid " +
                "where up.useroid = :p0 and ap.isdeleted = 0 order by up.priority, ap.oid", NewAssistant.CurrentUserOID).Rows)
            {
                ddlPost.Items.Add(new ListItem(r["name"].ToString(), r["oid"].ToString()));
            }
            if (ddlPost.Items.Count == 0)
            {
                NewAssistant.ClearResponseAndShowError(Response, "您没有任何岗位，不能发起工作。");
                return;
            }
            foreach (DataRow r in DbAccess.Query("select oid, name, memo from eng_deptbusinesscatalog order by orderid, oid").Rows)
            {
                ddlDeptCatalog.Items.Add(new ListItem(r["name"].ToString(), r["oid"].ToString()));
                liMemo.Items.Add(r["memo"].ToString());
            }
            ddlArchivesCatalog.Items.Add(new ListItem("", "0"));
            foreach (DataRow r in DbAccess.Query("select oid, shortname from eng_department where isdeleted = 0 and isgroup = 0 order by levelno, orderid, oid").Rows)
            {
                ddlArchivesCatalog.Items.Add(new ListItem(r["shortname"].ToString(), r["oid"].ToString()));
            }
            ddlPost_SelectedIndexChanged(null, null);
        }
    }

    protected void ddlPost_SelectedIndexChanged(object sender, EventArgs e)
    {
        txtDeptByPost.Value = DbAccess.ScalarInt64("select departmentoid from eng_actualpost where oid = :p0", long.Parse(ddlPost.SelectedValue)).ToString();
        if (ddlArchivesCatalog.Items.FindByValue(txtDeptByPost.Value) != null)
        {
            ddlArchivesCatalog.SelectedValue = txtDeptByPost.Value;
        }
        BindBizTree();
    }

    protected void rblBizCharacter_SelectedIndexChanged(object sender, EventArgs e)
    {
        BizCharacter = rblBizCharacter.SelectedValue;
    }

    // The enabled flows (a released version in use) under the departments' business catalogs.
    private void BindBizTree()
    {
        theTree.Nodes.Clear();
        DataTable bizs = DbAccess.Query("select b.oid, b.name, b.catalogoid, c.name as catname from eng_business b " +
            "inner join eng_businessdefinition d on b.definitionoid = d.oid left join eng_deptbusinesscatalog c on b.catalogoid = c.oid " +
            "where b.state = 1 order by c.orderid, c.oid, b.orderid, b.oid");
        TreeNode cat = null;
        foreach (DataRow r in bizs.Rows)
        {
            string catOID = r["catalogoid"].ToString();
            if (cat == null || cat.Value != catOID)
            {
                cat = new TreeNode(r["catname"].ToString(), catOID);
                cat.SelectAction = TreeNodeSelectAction.Expand;
                cat.ImageUrl = "../Images/Treetop/CATALOG.gif";
                theTree.Nodes.Add(cat);
            }
            TreeNode node = new TreeNode(r["name"].ToString(), r["oid"].ToString());
            node.ImageUrl = "../Images/Treetop/flow.gif";
            node.NavigateUrl = string.Format("javascript:setSelBiz('{0}', {1}, '{2}');", node.ValuePath.Replace("'", ""), r["oid"], catOID);
            cat.ChildNodes.Add(node);
        }
    }

    protected void btnSave_Click(object sender, EventArgs e)
    {
        txtSubject.Text = txtSubject.Text.Trim();
        if (txtSubject.Text == "")
        {
            TipInfo.Text = "请输入工作主题。";
            return;
        }
        if (BizCharacter == "1")
        {
            long bizOID;
            long.TryParse(selBizOID, out bizOID);
            DataTable biz = DbAccess.Query("select definitionoid, catalogoid from eng_business where oid = :p0 and state = 1 and definitionoid is not null", bizOID);
            if (biz.Rows.Count == 0)
            {
                TipInfo.Text = "请选择要发起的流程。";
                return;
            }
            Start(Convert.ToInt64(biz.Rows[0]["definitionoid"]), biz.Rows[0]["catalogoid"] == DBNull.Value ? 0 : Convert.ToInt64(biz.Rows[0]["catalogoid"]), TipInfo);
            return;
        }
        CkbForm.Items.Clear();
        foreach (DataRow r in DbAccess.Query("select oid, name from eng_formdefinition where state = 1 order by oid").Rows)
        {
            CkbForm.Items.Add(new ListItem(r["name"].ToString(), r["oid"].ToString()));
        }
        Panel1.Visible = false;
        Panel2.Visible = true;
    }

    protected void btnPrv_Click(object sender, EventArgs e)
    {
        Panel2.Visible = false;
        Panel1.Visible = true;
    }

    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        long deptCatalogOID;
        long.TryParse(ddlDeptCatalog.SelectedValue, out deptCatalogOID);
        Start(0, deptCatalogOID, TipInfo1);
    }

    // Starts the process and opens its draft from the draft list.
    private void Start(long bizDefOID, long deptCatalogOID, Label tip)
    {
        ProcessController pc = new ProcessController();
        WorkItem wi = pc.StartProcess(bizDefOID, txtSubject.Text, WorkImportance.General, NewAssistant.CurrentUserOID, long.Parse(ddlPost.SelectedValue),
            deptCatalogOID, long.Parse(ddlArchivesCatalog.SelectedValue == "" ? "0" : ddlArchivesCatalog.SelectedValue),
            rblSecrecyLevel.Checked ? (BusinessSecrecyLevel)1 : BusinessSecrecyLevel.NONE, BizCharacter == "3" ? (int)norviNia.Web.Business.CurWork.BusinessCharacter.Notice : 0);
        if (wi == null)
        {
            tip.Text = "发起失败：" + pc.LastError;
            return;
        }
        if (BizCharacter == "3")
        {
            norviNia.Web.DALFactory.BulletinNotice.BulletinNoticeFactory.CreateInstance().InsertNoticeDraft(wi.ProcessOID, NewAssistant.CurrentUserOID, wi.ProcessStartTime);
        }
        foreach (ListItem li in CkbForm.Items)
        {
            if (li.Selected)
            {
                DbAccess.Execute("insert into eng_processform (processoid, formdefoid, formtitle) values (:p0, :p1, :p2)", wi.ProcessOID, long.Parse(li.Value), li.Text);
            }
        }
        Response.Redirect("WorkDraft.aspx?newassign=" + wi.AssignOID);
    }
}
