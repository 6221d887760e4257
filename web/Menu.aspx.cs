/*
 * Rejects logins from external links, then copies the Flag query value into a hidden field on
 * first load, defaulting to "0". It sets draftLinkAttr to "none" or "block" for the markup,
 * depending on whether the session has a user holding the named right.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.Web.Business;
using norviNia.Web.DataEntity;
using norviNia.Web.Common;
using norviNia.Core;

using norviNia.Utility;
using System.Web.SessionState;

public class ECOWebMenu : BasePage
{
    protected string draftLinkAttr;
    protected HiddenField hidSetClick;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (NewAssistant.IsLoginFromExtLinks)
        {
            NewAssistant.ClearResponseAndShowError(Response, null);
            return;
        }
        if (!Page.IsPostBack)
        {
            // This runs only on first load, so on postbacks the hidden field keeps the value
            // posted back by the client.
            if (Request.QueryString["Flag"] != null)
            {
                this.hidSetClick.Value = Request.QueryString["Flag"].ToString();
            }
            else
            {
                this.hidSetClick.Value = "0";
            }
        }

        // UserOid is tested first, so the right check runs only when the session has a user;
        // failing either test gives "none".
        if (Session["UserOid"] == null || NewAssistant.IsCurrentUserHasRight("流程发起权") == false)
        {
            draftLinkAttr = "none";
        }
        else
        {
            draftLinkAttr = "block";
        }

    }
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }
    protected new ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)this.Context.ApplicationInstance; }
    }



}
