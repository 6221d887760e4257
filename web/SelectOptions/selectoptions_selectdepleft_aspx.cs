/*
 * Builds the department tree from DepRoot on every request. It reads ctlName, mainUrl, ExcUserOid,
 * isAll and IsSessionClear from the request. A search button rebinds the tree by the typed
 * keyword. After each postback, a script puts focus back on the parent's search box.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using norviNia.Web.Common.SysBizInfo;

public partial class SelectOptions_SelectDepLeft : BasePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        focusName = Request.QueryString["ctlName"];
        SysBizString sss = SysBizString.Instance;
        DepRoot = sss.DepRoot;
        Response.CacheControl = "no-cache";
        
        mainUrl = GetParaValue("mainUrl");
        ExcUserOid =GetParaValue("ExcUserOid");
        isAll = GetParaValue("isAll");
        IsSessionClear = GetParaValue("IsSessionClear");

        if (DepRoot > 0)
        {
            BindTree(DepRoot);
        }

        // Rebinding on postback would otherwise leave focus lost, so the script returns it to the
        // search box.
        if (IsPostBack)
        {
            string sRet = "<script language='javascript'>";
                   sRet += "parent.txtFindValue.focus();";
                  sRet += "</script>";
                  RegisterClientScript(sRet);
        }
    }

    protected void btnFind_Click(object sender, ImageClickEventArgs e)
    {
        // The raw textbox text is passed on, including an empty string.
        string key = txtFindValue.Text;

        BindTreeByKeys(key);
    }


    protected void CtrlTree_TreeNodePopulate(object sender, TreeNodeEventArgs e)
    {
        BindChildNode(e.Node);
    }

}
