/*
 * Adds one record through DeptbusinesscatalogBll, either at root level or under the parent given
 * by the OID request value. Page_Load runs on every request, including postbacks, before the click
 * handlers, so POID and the CodeName heading are always set when btnUpdate_Click reads them.
 * btnUpdate_Click fills a data object from the three text boxes and the PostDep value and calls
 * Add. On success it writes an operation log and emits script that refreshes the tree and the main
 * frame. btnReturn_Click redirects only when IsLocalUrl accepts retUrl.
 */
using System;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using norviNia.Core;

public partial class DepAdmin_DEPTBUSINESSCATALOG_Add : BasePage, System.Web.SessionState.IRequiresSessionState
{
    protected string CodeName;
    /// <summary>
    /// -1 means no OID was supplied, and btnUpdate_Click then leaves Parentoid unset so the record
    /// is created at root level.
    /// </summary>
    protected long POID = -1;

    protected HtmlHead Head1;
    protected TextBox txtCode;
    protected TextBox txtName;
    protected TextBox txtMemo;
    protected Button btnUpdate;
    protected Button btnReturn;
    protected Label TipInfo;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (GetParaValue("OID") != "")
        {
            POID = Convert.ToInt64(GetParaValue("OID"));
            // Only the supplied name is HTML-encoded; the &nbsp; entities added around it in the
            // next step must stay as raw markup.
            CodeName = HttpUtility.HtmlEncode(GetParaValue("CodeName"));
            CodeName = string.Format("添加&nbsp;{0}&nbsp;下级目录", CodeName);
        }
        else
        {
            CodeName = string.Format("添加根目录");
        }
    }


    protected void btnUpdate_Click(object sender, EventArgs e)
    {
        norviNia.EConsole.Business.DeptbusinesscatalogBll bll = new norviNia.EConsole.Business.DeptbusinesscatalogBll();
        norviNia.EConsole.Entity.DeptbusinesscatalogData data = new norviNia.EConsole.Entity.DeptbusinesscatalogData();
        data.Name = txtName.Text.Trim();
        data.Code = txtCode.Text.Trim();
        data.Memo = txtMemo.Text.Trim();
        // long.Parse throws if PostDep is missing or not numeric, so the add never reaches the
        // business layer in that case.
        data.Departmentoid = long.Parse(GetParaValue("PostDep"));
        if (POID != -1)
        {
            data.Parentoid = POID;
        }
        // Add returns -1 on failure, and GetError then supplies the message shown in TipInfo. On
        // success, data.Oid is what the log entry and the refresh script use.
        long nOid = bll.Add(data);

        if (nOid == -1)
        {
            TipInfo.Text = bll.GetError();
        }
        else
        {
            WriteOperateLog("业务分类", "ENG_DEPBUSINESSCATALOG", "添加", "OID=" + data.Oid, "添加业务分类：" + data.Name);

            RefreshLeft(data.Oid, data.Name);
        }
    }

    private void RefreshLeft(long strKeyValue, string strcodeName)
    {
        string strScript = "<script Language=\"Javascript\"> ";
        // The parent frame's LeftFrame reloads on the new OID, and this frame then moves to
        // Main.aspx. The name is URL-encoded because it travels in a query string.
        strScript += string.Format("parent.frames.LeftFrame.location.href='left.aspx?OID={0}';", strKeyValue);
        strScript += string.Format("window.location.href='Main.aspx?OID={0}&codeName={1}';", strKeyValue, HttpUtility.UrlEncode(strcodeName));
        strScript += "</script>";
        ClientScript.RegisterStartupScript(typeof(Page), "RefreshLeft", strScript);
    }

    protected void btnReturn_Click(object sender, EventArgs e)
    {
        string retUrl = GetParaValue("retUrl");
        if (!IsLocalUrl(retUrl))
        {
            return;
        }
        Response.Redirect(retUrl);
    }

    private bool IsLocalUrl(string url)
    {
        // Null or empty passes. Prefixes such as // or backslash mixes are refused because
        // browsers read them as another host. An absolute URL passes only with http or https on
        // the request's own host, and any other string is treated as relative and passes.
        if (string.IsNullOrEmpty(url)) return true;
        string u = url.Trim();
        if (u.StartsWith("//") || u.StartsWith("\\\\") || u.StartsWith("/\\") || u.StartsWith("\\/")) return false;
        Uri uri;
        if (Uri.TryCreate(u, UriKind.Absolute, out uri))
        {
            return (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps)
                && string.Equals(uri.Host, Request.Url.Host, StringComparison.OrdinalIgnoreCase);
        }
        return true;
    }

    /// <summary>
    /// These members hide the base ones so the page gets the typed application instance and profile
    /// through casts of the current context.
    /// </summary>
    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)this.Context.ApplicationInstance;
        }
    }

    protected new DefaultProfile Profile
    {
        get
        {
            return (DefaultProfile)this.Context.Profile;
        }
    }

}
