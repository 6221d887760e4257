/*
 * On first load, opens the error page in the top frame when the session holds no theme name. It
 * then fills a user entity with the minimum user and company ids read from application settings.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using norviNia.EConsole.Business.Handlers;
using norviNia.EConsole.Common;
using norviNia.EConsole.Entity;


public partial class Common_GetOnLineUser_index : System.Web.UI.Page
{
    EncryptDecrypt _objEncryptDecrypt = new EncryptDecrypt();
    User objentityUser = new User();

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            if (this.Session["CurrentUserThemeName"] == null)
            {
                string url = Constants.appPath + "Error/ErrorPage.aspx";
                // Writing the script does not end the response, so the settings below are still
                // read even when the error page is opened.
                Response.Write("<script>window.open('" + url + "','_top');</script>");
            }

            int _iUserId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings[Constants.MIN_USER_ID]);
            int _iCompanyId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings[Constants.MIN_COMPANY_ID]);
            objentityUser.UserID = _iUserId;
            objentityUser.CompanyId = _iCompanyId;
        }
    }
}
