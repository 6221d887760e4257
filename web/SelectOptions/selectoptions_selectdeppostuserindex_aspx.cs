/*
 * Turns query-string values into page fields. Missing values get defaults: empty for ExcUserOid,
 * and "no" for the flags.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Security;

public partial class SelectOptions_SelectDepPostUserIndex : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        depOid = Request.QueryString["depOid"];
        ExcUserOid = Request.QueryString["ExcUserOid"] == null ? "" : Request.QueryString["ExcUserOid"].Trim();
        mainUrl = Request.QueryString["mainUrl"];
        
        // Only the presence of isup and isall counts, so isup=0 still gives "yes".
        isUp = Request.QueryString["isup"] == null ? "no" : "yes";
        isAll = Request.QueryString["isall"] == null ? "no" : "yes";

        // IsSelfSelf and IsSessionClear keep their trimmed value when present, unlike the yes/no
        // flags above.
        isSelfSelf = Request.QueryString["IsSelfSelf"] == null ? "no" : Request.QueryString["IsSelfSelf"].Trim();

        IsSessionClear = Request.QueryString["IsSessionClear"] == null ? "no" : Request.QueryString["IsSessionClear"].Trim();
    }
}
