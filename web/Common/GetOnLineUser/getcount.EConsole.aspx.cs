/*
 * Shows how many users are online and raises a notice when that count has grown since the last
 * check in this session. On first load it reads the current count and compares it with the value
 * kept in session state. It then updates the count label and the notify image's visibility, and
 * stores the new count in the session. When the count has grown, it also stores it in a cookie.
 * Any exception is only logged, and the labels keep their markup values.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using norviNia.EConsole.Business.Handlers;
using norviNia.EConsole.Common;
using norviNia.EConsole.Utility;
using norviNia.EConsole.Entity;

public partial class Common_GetOnLineUser_getcount : System.Web.UI.Page
{

    Security _objS = new Security();


    protected void Page_Load(object sender, EventArgs e)
    {

        if (!IsPostBack)
        {
            
            ErrorLog etL = new ErrorLog();

            try
            {
                int im_user_count = _objS.intOnlineCount();
                if (im_user_count != null)
                {
                    // A missing session value converts to 0, so the first check with any users
                    // online counts as growth. For example, a stored 3 and a current 5 shows the
                    // notice and stores 5.
                    if (Convert.ToInt32(im_user_count) > Convert.ToInt32(this.Session["intUserCount"]))
                    {
                        lblTime.Text = DateTime.UtcNow.ToString();
                        lblTime.Visible = false;
                        etL.CreateLog("TIME COUNT LOG" + lblTime.Text); 
                        imgNotify.Style.Add("visibility", "visible");
                        
                        string gettext =PresentationServices.GetCommonResourceValue("msg_concurrent_user_changes").ToLower();
                       

                        this.Session["intUserCount"] = im_user_count;


                       
                        lblUserCount.Text = string.Format((PresentationServices.GetCommonResourceValue("txt_conusers") + ":" + gettext), this.Session["intUserCount"]);

                        // In each pair of Expires assignments the later one wins, so both cookies
                        // end up expiring 100 days from now.
                        Response.Cookies["intUserCount"].Value = this.Session["intUserCount"].ToString();
                        Response.Cookies["intUserCount"].Expires = DateTime.Now.AddDays(-1d);
                        Response.Cookies["intUserCount"].Expires = DateTime.Now.AddDays(100d);
                        Response.Cookies["intTime"].Expires = DateTime.Now.AddDays(-1d);
                        Response.Cookies["intTime"].Expires = DateTime.Now.AddDays(100d);
                       
                    }
                    else
                    {
                        // An equal or smaller count still replaces the stored value, so a later
                        // rise is measured from this one.
                        this.Session["intUserCount"] = im_user_count;
                     

                        lblUserCount.Text = string.Format((PresentationServices.GetCommonResourceValue("txt_conusers")), this.Session["intUserCount"]);
                        imgNotify.Style.Add("visibility", "hidden");
                    }
                }
                else
                {
                    this.Session["intUserCount"] = "0";
                    lblUserCount.Text = string.Format((PresentationServices.GetCommonResourceValue("txt_conusers")), this.Session["intUserCount"]);
                    imgNotify.Style.Add("visibility", "hidden");
                }
            }
            catch (Exception ex)
            {
                etL.CreateLog("error in getcount online user" + ex.Message);
            }
        }
    }


}
