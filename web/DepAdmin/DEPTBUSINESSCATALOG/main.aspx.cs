/*
 * Shows and edits one department business catalog entry chosen by the OID request parameter, and
 * lets only the corporate admin post change it. Page_Load sets OID, codeName and retUrl, chooses
 * which buttons appear, fills the fields on first load and, for admins, builds the department menu
 * HTML in deptmenuitems. The click handlers run after Page_Load in the ASP.NET lifecycle and read
 * those fields. They update the entry, redirect to the Add, ModifyOrder or fixed workflow pages,
 * or delete the entry after several checks. After an update or delete they register a startup
 * script that reloads the left tree frame.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using norviNia.EConsole;
using norviNia.Core.Utility;
using norviNia.EConsole.Business;
using norviNia.EConsole.Entity;
using Business = norviNia.EConsole.Business;
using Entity = norviNia.EConsole.Entity;


public partial class DepAdmin_DEPTBUSINESSCATALOG_main : BasePage
{
    /// <summary>
    /// Stays -1 when no OID parameter is given, and the click handlers treat -1 as "no entry
    /// selected".
    /// </summary>
    protected long OID = -1;
    /// <summary>
    /// Holds one div per department, appended by binddeptmenus. If it is still empty afterwards,
    /// building the menu failed.
    /// </summary>
    protected string deptmenuitems = "";
    protected string codeName;
    protected string retUrl;
    protected void Page_Load(object sender, EventArgs e)
    {
        long PostOid = NewAssistant.CurrentAdminPostOID;
        // True only when the current admin post OID equals the corporate admin OID; every edit
        // control depends on this.
        bool isadmin = PostOid == norviNia.EConsole.Entity.ConstData.GetCorpAdminOid();

        if (Page.IsPostBack)
        {
            string cmd = "" + Request.Form["fieldCmd"];
            // A postback carrying fieldCmd "viewflows" redirects with the department picked in the
            // seldeptoid/seldeptname form fields. Response.Redirect(string) ends the response, so
            // nothing below runs.
            if (cmd == "viewflows")
            {
                Response.Redirect(string.Format("~/DepAdmin/FixWFManage/Index.aspx?catoid={0}&catname={1}&dept={2}&deptname={3}",
                    GetParaValue("OID"), GetParaValue("CodeName"), 
                        Request.Form["seldeptoid"], Request.Form["seldeptname"]));
            }
        }

        // With no OID the page shows the catalog root, so buttons that need an existing entry are
        // hidden and retUrl points to the bare Main.aspx.
        if (Request["OID"] == null || Request["OID"].ToString() == "")
        {
            btnDelete.Visible = false;
            btnAddThis.Visible = false;
            btnViewBiz.Visible = false;
            RegisterClientScript("hidden();");
            retUrl = Server.UrlEncode(string.Format("Main.aspx"));
        }
        else
        {
            // The query value nobiz=1 hides the fixed workflow button.
            btnViewBiz.Visible = Request.QueryString["nobiz"] != "1";
            // long.Parse throws when the OID parameter is not numeric.
            OID = long.Parse(GetParaValue("OID"));
            Business.DeptbusinesscatalogBll bll = new Business.DeptbusinesscatalogBll();
            Entity.DeptbusinesscatalogData data = bll.GetModel(OID);
            codeName = GetParaValue("CodeName");
            // retUrl is URL-encoded so it can be appended as a single query value. For example,
            // OID=12 with codeName A and no nobiz gives the encoded form of
            // "Main.aspx?OID=12&codeName=A&nobiz=".
            retUrl = Server.UrlEncode(
                string.Format("Main.aspx?OID={0}&codeName={1}&nobiz={2}", OID, codeName, Request.QueryString["nobiz"]));
            // Fields are filled only on the first request, so that on postback btnUpdate_Click
            // reads what the user typed and not reloaded values.
            if (!Page.IsPostBack)
            {
                btnDelete.Attributes.Add("onclick", "javascript:return confirm('您确认要删除吗?');");
                DispEntityData(data);
            }
        }

        // Non-admins get read-only, greyed fields and no edit, add, delete or reorder buttons.
        if (!isadmin)
        {
            btnAddSub.Visible = false;
            btnAddThis.Visible = false;
            btnDelete.Visible = false;
            btnModifyOrder.Visible = false;

            txtCode.ReadOnly = true;
            txtCode.ForeColor = System.Drawing.Color.Gray;
            txtCode.BackColor = System.Drawing.Color.LightGray;
            txtName.ReadOnly = true;
            txtName.ForeColor = System.Drawing.Color.Gray;
            txtName.BackColor = System.Drawing.Color.LightGray;            
            txtMemo.ReadOnly = true;
            txtMemo.ForeColor = System.Drawing.Color.Gray;
            txtMemo.BackColor = System.Drawing.Color.LightGray;

            btnUpdate.Visible = false;
        }

        // Only admins who can see the button get the department menu. If the menu fails, the error
        // text becomes the disabled button's label.
        if (isadmin && btnViewBiz.Visible)
        {
            // 获取部门信息，仅允许逻辑管理员点击
            btnViewBiz.Enabled = true;
            btnViewBiz.Text = "维护固定流程";
            btnViewBiz.OnClientClick = "return getdept();";
            string err = binddeptmenus();
            if (err != null)
            {
                btnViewBiz.Enabled = false;
                btnViewBiz.Text = err;
                btnViewBiz.OnClientClick = "";
            }
        }
    }

    /// <summary>
    /// Reads department 5000 and its non-deleted, non-group children. The "-1 as orderid" makes
    /// 5000 sort first. Returns null on success or a message when no menu items were produced.
    /// </summary>
    private string binddeptmenus()
    {
        try
        {
            DataSet ds = new norviNia.Core.Database.DatabaseHelper().ExecuteDataSet(
@"select oid, shortname, -1 as orderid from eng_department where oid = 5000 union select oid, shortname, orderid from eng_department where parentoid = 5000 and isdeleted=0 and isgroup=0 order by orderid, oid");
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                long deptoid = Convert.ToInt64(dr["oid"]);
                string cls = "menuItem";
                // The root department row gets its own menuItem2 class.
                if (deptoid == 5000L)
                {
                    cls = "menuItem2";
                }
                deptmenuitems += string.Format("<div id=\"miDept{0}\" class=\"{1}\" onselectstart=\"return false;\">{2}</div>",
                    deptoid, cls, dr["shortname"]);
            }
        }
        catch
        {
            // Any exception discards partial output, so the error message below is returned.
            deptmenuitems = "";
        }

        if (deptmenuitems == "")
        {
            return "无法获取部门列表";
        }

        return null;
    }

    protected void btnUpdate_Click(object sender, EventArgs e)
    {
        // Reloads the stored entry and overwrites only name, code, memo and parent, so other
        // stored properties keep their values.
        Business.DeptbusinesscatalogBll bll = new Business.DeptbusinesscatalogBll();
        Entity.DeptbusinesscatalogData catalogData = bll.GetModel(OID);

        catalogData.Name = txtName.Text.Trim();
        catalogData.Code = txtCode.Text.Trim();
        catalogData.Memo = txtMemo.Text.Trim();

        // An empty hidden field makes the entry top-level (parent null). A non-numeric value makes
        // Convert.ToInt64 throw.
        if (hidDatumCatalog.Value != "")
        {
            catalogData.Parentoid = Convert.ToInt64(hidDatumCatalog.Value);
        }
        else
            catalogData.Parentoid = null;

        int ret = bll.Update(catalogData);
        // A result of -1 shows the business layer's error and skips both the log and the tree
        // refresh.
        if (ret == -1)
        {
            TipInfo.Text = bll.GetError();
            return;
        }
        else
        {
            TipInfo.Text = "更新成功";
            WriteOperateLog("业务分类", "ENG_DEPBUSINESSCATALOG", "更新", string.Format("OID={0}", catalogData.Oid), string.Format("更新业务分类：{0}", catalogData.Name));
        }

        // Reloads only the left frame, so the TipInfo message stays on this page.
        RefreshLeftTip(OID);
    }

    protected void btnAddSub_Click(object sender, EventArgs e)
    {
        // With an entry selected, the new entry is added under it; without one, it is added at the
        // top level. retUrl is already encoded.
        if (OID != -1)
        {
            Response.Redirect("Add.aspx?OID=" + OID + "&codeName=" + codeName + "&retUrl=" + retUrl);
        }
        else
            Response.Redirect("Add.aspx?retUrl="+retUrl);

    }

    /// <summary>
    /// Adds a sibling by targeting the current entry's parent, and adds at the top level when there
    /// is no parent. Does nothing when OID is -1.
    /// </summary>
    protected void btnAddThis_Click(object sender, EventArgs e)
    {
        if (OID != -1)
        {
            Business.DeptbusinesscatalogBll bll = new Business.DeptbusinesscatalogBll();
            Entity.DeptbusinesscatalogData catalogData = bll.GetModel(OID);
            if (catalogData.Parentoid != null)
            {
                catalogData = bll.GetModel(catalogData.Parentoid.Value);
                // The parent's Name is passed as the codeName value.
                Response.Redirect("Add.aspx?OID=" + catalogData.Oid + "&codeName=" + catalogData.Name+"&retUrl="+retUrl);
            }
            else
                Response.Redirect("Add.aspx?retUrl=" + retUrl);
        }
    }

    protected void btnDelete_Click(object sender, EventArgs e)
    {
        // 删除业务分类
        if (ConfigurationManager.AppSettings["PublicDeptCatalogOID"] == OID.ToString())
        {
            TipInfo.Text = "您点击的是共享分类的根，请勿删除。";
            return;
        }

        Business.DeptbusinesscatalogBll bll = new Business.DeptbusinesscatalogBll();

        //判断是否有下级目录
        DataSet cat_ds = bll.GetList(string.Format("DepartmentOID={0}", PostDep));
        // DataTable.DefaultView returns the same DataView instance each time, so every RowFilter
        // below replaces the previous one.
        DataView cat_dv = cat_ds.Tables[0].DefaultView;

        // Any row in the department's list whose PARENTOID is this entry counts as a child.
        cat_dv.RowFilter = "PARENTOID=" + OID;//返回的是在该父节点下的子目录
        if (cat_dv.Count > 0)
        {
            TipInfo.Text = "错误：该目录下存在目录！";
            return;
        }

        int count = bll.GetBizCount(OID);
        if (count > 0)
        {
            TipInfo.Text = "删除失败，该目录下现共有" + count + "个固定流程。";
            return;
        }
        
        // Refilters to the entry itself so that cat_dv[0] further down is this entry's row.
        cat_dv.RowFilter = "OID=" + OID;

        long runs = 0L, stops = 0L;
        int ret = bll.ContainsWorkDeptBizCatalog(OID, ref runs, ref stops);
        
        // When the work check returns -1, nothing is deleted and no message is shown.
        if (ret != -1)
        {
            if (runs > 0 || stops > 0)
            {
                TipInfo.Text = "删除失败，该目录下现有" + runs.ToString()
                    + "份运行中的业务及" + stops.ToString()
                    + "运行结束的业务。";
                return;
            }


            //获取父节点信息
            Nullable<long> parentoid = null;
            string parentname = "";

            if (cat_dv[0]["ParentOID"] != System.DBNull.Value && cat_dv[0]["ParentOID"].ToString() != "")
            {
                parentoid = Convert.ToInt64(cat_dv[0]["ParentOID"].ToString());
                // dv1 is the same view as cat_dv, so this filter switches it to the parent's row
                // before the name is read.
                DataView dv1 = cat_ds.Tables[0].DefaultView;
                dv1.RowFilter = "OID=" + parentoid;
                parentname = dv1[0]["Name"].ToString();
            }

            // Logged before Delete, while GetModel can still find the name.
            WriteOperateLog("业务分类", "ENG_DEPBUSINESSCATALOG", "删除", string.Format("OID={0}", OID), string.Format("删除业务分类：{0}", bll.GetModel(OID).Name));



            ret = bll.Delete(OID);
            if (ret != -1)
            {
                // Navigates to the parent entry, or to the root when there is none.
                RefreshLeft(parentoid.HasValue ? parentoid.Value : -1, parentname);
            }
        }
    }

    protected void btnModifyOrder_Click(object sender, EventArgs e)
    {
        string strKeyValue = GetParaValue("OID");
        string OpenPageUrl = string.Format("ModifyOrder.aspx?OID={0}&retUrl={1}", strKeyValue, retUrl);
        Response.Redirect(OpenPageUrl);
    }

    protected void btnViewBiz_Click(object sender, EventArgs e)
    {
        Response.Redirect(
            string.Format("~/DepAdmin/FixWFManage/Index.aspx?catoid={0}&catname={1}",
            GetParaValue("OID"), GetParaValue("CodeName")));
    }

    /// <summary>
    /// Loads the entry for OID itself. The overload below takes an already loaded entity.
    /// </summary>
    private void DispEntityData()
    {
        Business.DeptbusinesscatalogBll catalogBll = new Business.DeptbusinesscatalogBll();
        Entity.DeptbusinesscatalogData catalogData = catalogBll.GetModel(OID);
        if (catalogData != null)
        {
            txtCode.Text = catalogData.Code.ToString();
            txtName.Text = catalogData.Name.ToString();
            txtMemo.Text = catalogData.Memo.ToString();
            txtDatumCatalog.Text = GetCatalogName(catalogData.Parentoid.Value);
            hidDatumCatalog.Value = catalogData.Parentoid.ToString();
        }
    }

    private void DispEntityData(Entity.DeptbusinesscatalogData entityData)
    {
        if (entityData != null)
        {
            txtCode.Text = entityData.Code.ToString();
            txtName.Text = entityData.Name.ToString();
            txtMemo.Text = entityData.Memo.ToString();
            // Without a parent, the parent fields keep whatever they held before.
            if (entityData.Parentoid != null)
            {
                txtDatumCatalog.Text = GetCatalogName(entityData.Parentoid.Value);
                hidDatumCatalog.Value = entityData.Parentoid.ToString();
            }
        }
    }

    /// <summary>
    /// Concatenates code and name with no separator (code "01", name "Sales" gives "01Sales").
    /// Returns a fixed message when the entry is missing.
    /// </summary>
    private string GetCatalogName(long OID)
    {
        Business.DeptbusinesscatalogBll catalogBll = new Business.DeptbusinesscatalogBll();
        Entity.DeptbusinesscatalogData entityData = new Entity.DeptbusinesscatalogData();
        entityData = catalogBll.GetModel(OID);
        if (entityData != null)
        {
            return entityData.Code.ToString() + entityData.Name.ToString();
        }
        return "找不到目录信息";
    }

    /// <summary>
    /// Reloads both the left tree and this page. -1 means the root, with no OID in either URL.
    /// </summary>
    private void RefreshLeft(long strKeyValue,string strcodeName)
    {
        string jSstring;
        if (strKeyValue != -1)
        {
            jSstring = "<script Language=\"Javascript\"> ";
            jSstring += "parent.frames.LeftFrame.location.href='left.aspx?OID=" + strKeyValue + "';";
            jSstring += "window.location.href='Main.aspx?OID=" + strKeyValue + "&codeName=" + strcodeName + "';";
            jSstring += "</script>";
            // RefreshLeftTip uses the same type and key, and RegisterStartupScript ignores a
            // second registration with an identical type and key.
            Page.ClientScript.RegisterStartupScript(typeof(Page), "RefreshLeft", jSstring);

        }
        else
        {
            jSstring = "<script Language=\"Javascript\"> ";
            jSstring += "parent.frames.LeftFrame.location.href='left.aspx';";
            jSstring += "window.location.href='Main.aspx';";
            jSstring += "</script>";
            Page.ClientScript.RegisterStartupScript(typeof(Page), "RefreshLeft", jSstring);
        }
    }

    /// <summary>
    /// Reloads only the left frame and leaves this page and its message unchanged.
    /// </summary>
    private void RefreshLeftTip(long strKeyValue)
    {
        string jSstring;
        jSstring = "<script Language=\"Javascript\"> ";
        jSstring += "parent.frames.LeftFrame.location.href='left.aspx?OID=" + strKeyValue + "';";
        jSstring += "</script>";
        Page.ClientScript.RegisterStartupScript(typeof(Page), "RefreshLeft", jSstring);
    }
}
