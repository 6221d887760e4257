/*
 * Adds a business catalog entry under the parent named by the OID query value, or at the root when
 * that value is absent. Page_Load reads the query string into OID and CodeName on every request,
 * so the button handlers see the same parent. Saving builds the entity with a fresh ID and stores
 * it through the business layer, then logs the action and reloads the left frame for that parent.
 * The return button redirects only to a retUrl on this host.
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

public partial class BusinessPlan_Catalog_Add : BasePage
{
    /// <summary>
    /// Null means the new entry goes at the root; it is set again from the query string on each
    /// request, postbacks included.
    /// </summary>
    protected System.Nullable<long> OID;
    protected string CodeName;

    protected void Page_Load(object sender, EventArgs e)
    {
        string id = Request.QueryString["OID"];
        if (string.IsNullOrEmpty(id))
        {
            OID = null;
        }
        else
        {
            // A non-numeric OID makes Convert.ToInt64 throw a FormatException.
            OID = Convert.ToInt64(id);
        }

        string name = Request.QueryString["CodeName"];
        if (string.IsNullOrEmpty(name))
        {
            CodeName = "根目录";
        }
        else
        {
            // The name is HTML-encoded because the page writes CodeName unescaped through <%= %>.
            // "&nbsp;" is appended after encoding so it still renders as a space.
            CodeName = HttpUtility.HtmlEncode(name) + "&nbsp;下目录";
        }

        //允许返回
        if (string.IsNullOrEmpty(Request.QueryString["retUrl"]))
        {
            btnReturn.Visible = false;
        }
    }

    protected void btnUpdate_Click(object sender, EventArgs e)
    {
        BusinesscatalogBll bll = new BusinesscatalogBll();
        BusinesscatalogData data = new BusinesscatalogData();
        data.Name = txtName.Text.Trim();
        data.Code = txtCode.Text.Trim();
        data.Parentoid = OID;
        // The ID is assigned before Add, and data.Oid is what the log entry records.
        data.Oid = bll.GetNewID();
        // A result of -1 marks failure, and the business layer's error text is shown in place of
        // logging.
        long oid = bll.Add(data);
        if (oid == -1)
        {
            TipInfo.Text = bll.GetError();
            return;
        }

        base.WriteOperateLog("表单分类", "ENG_BUSINESSCATALOG", "添加", string.Format("OID={0}", data.Oid), string.Format("添加表单分类：{0}", data.Name));
        TipInfo.Text = "添加成功。";
        string script = "<script Language=\"Javascript\"> ";
        // With no parent OID this loads left.aspx?OID= with an empty value.
        script += string.Format("parent.frames.LeftFrame.location.href='left.aspx?OID={0}';", OID.HasValue ? OID.Value.ToString() : "");
        script += "</script>";
        this.ClientScript.RegisterStartupScript(typeof(Page), "RefreshLeft", script);
    }


    private void RefreshLeft(long strKeyValue, string strcodeName)
    {
        //刷新TreeView
        string JavascriptCode = "<script Language=\"Javascript\"> ";
        JavascriptCode += string.Format("parent.frames.LeftFrame.location.href='left.aspx?OID={0}';", strKeyValue);
        JavascriptCode += string.Format("window.location.href='Main.aspx?OID={0}&codeName={1}';", strKeyValue, strcodeName);
        JavascriptCode += "</script>";
        this.ClientScript.RegisterStartupScript(typeof(Page), "RefreshLeft", JavascriptCode);

    }

    protected void btnReturn_Click(object sender, EventArgs e)
    {
        string retUrl = Request.QueryString["retUrl"];
        // For any other retUrl the page just reloads with no redirect.
        if (IsLocalUrl(retUrl))
        {
            Response.Redirect(retUrl);
        }
    }

    private bool IsLocalUrl(string url)
    {
        Uri target;
        if (string.IsNullOrEmpty(url) || !Uri.TryCreate(Request.Url, url, out target))
        {
            return false;
        }
        return (target.Scheme == Uri.UriSchemeHttp || target.Scheme == Uri.UriSchemeHttps)
            && string.Equals(target.Authority, Request.Url.Authority, StringComparison.OrdinalIgnoreCase);
    }
}
