/*
 * Adds a business planning entry under a catalog taken from the query string, then returns the
 * user to that catalog's list page. Page_Load reads the catalog OID, a display name and a return
 * address on every request. The save handler builds the record from the text boxes, stores it,
 * logs it and redirects. The return handler follows the supplied address only when IsLocalUrl
 * accepts it as relative.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using norviNia.EConsole.Business;
using norviNia.EConsole.Entity;
using norviNia.EConsole;

public class BusinessPlan_Content_Add : BasePage
{
    #region 定义变量

    protected long pOID;
    protected string CodeName;
    protected string returnUrl;

    protected HtmlHead Head1;
    protected TextBox txtCode;
    protected TextBox txtName;
    protected TextBox txtMemo;
    protected Button btnUpdate;
    protected Button btnReturn;
    protected Label TipInfo;
    protected HtmlForm form1;

    #endregion

    #region 页面定义

    protected void Page_Load(object sender, EventArgs e)
    {
        returnUrl = GetParaValue("returnUrl");
        // A missing OID falls back to catalog 1, which becomes the new record's catalog and the
        // target of both redirects.
        pOID = GetParaValue("OID") == "" ? 1 : Convert.ToInt64(GetParaValue("OID"));
        CodeName = GetParaValue("CodeName") == "" ? "业务规划目录" : GetParaValue("CodeName");
    }

    #endregion

    #region 按钮区

    protected void btnUpdate_Click(object sender, EventArgs e)
    {
        BusinessBll objbll = new BusinessBll();
        BusinessData obj = new BusinessData();
        obj.Name = txtName.Text.Trim();
        obj.Code = txtCode.Text.Trim();
        obj.Catalogoid = pOID;
        obj.Oid = objbll.GetNewID();
        obj.State = 1;
        obj.Creatoroid = Convert.ToInt64(GetParaValue("UserOid"));
        obj.Createtime = DateTime.Now;
        obj.Memo = txtMemo.Text.Trim();
        long lResult = objbll.Add(obj);
        // Add reports failure with -1; the error text is shown and no log entry or redirect
        // happens.
        if (lResult == -1)
        {
            TipInfo.Text = objbll.GetError();
            return;
        }
        WriteOperateLog("业务规划管理", "ENG_BUSINESSDEFINITION", "添加", string.Format("OID={0}", obj.Oid), string.Format("添加业务规划信息：{0}", obj.Name));
        Response.Redirect("Main.aspx?OID=" + pOID + "&CodeName=" + CodeName);
    }
    protected void btnReturn_Click(object sender, EventArgs e)
    {
        // Any target that is not relative is ignored in favour of the catalog's Main.aspx list.
        if (!IsLocalUrl(returnUrl))
        {
            Response.Redirect("Main.aspx?OID=" + pOID + "&CodeName=" + CodeName);
            return;
        }
        Response.Redirect(returnUrl);
    }

    private static bool IsLocalUrl(string url)
    {
        if (string.IsNullOrEmpty(url))
            return false;
        url = url.Trim();
        // A leading "//", "/\" or "\" can point at another host, so these are refused before
        // parsing.
        if (url.StartsWith("//") || url.StartsWith("/\\") || url.StartsWith("\\"))
            return false;
        Uri uri;
        return Uri.TryCreate(url, UriKind.Relative, out uri);
    }

    #endregion
}
