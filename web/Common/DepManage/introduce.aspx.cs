/*
 * Code-behind for the department introduction page. Page_Load is empty, so the page only renders
 * its markup; Profile and ApplicationInstance cast the current context's profile and application
 * object to their typed forms.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

public class DepManage_introduce : BasePage, System.Web.SessionState.IRequiresSessionState
{
    protected HtmlHead Head1;

    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Profile 属性。
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)Context.Profile;
        }
    }

    /// <summary>
    /// ApplicationInstance 属性。
    /// </summary>
    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)Context.ApplicationInstance;
        }
    }
}
