/*
 * Checks whether the file newcabiew.cab exists in the application's physical root folder and, if
 * it does, sends the browser to a login page, using the iPad login page when the user agent
 * contains "IPad". Otherwise the page stays on a tip label, and any caught exception's message
 * replaces that tip.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;

public partial class BrowserLogin : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // The default tip is set first so it is what shows whenever no redirect happens.
        lblTipInfo.Text = "既没有获取到浏览器版本信息，<br />又没有找到下载的控件，请先重启浏览器，再访问此页面。";
        try
        {
            string sPathToInstallFile = this.Request.MapPath(this.Request.ApplicationPath.ToString());
            string xxx = sPathToInstallFile + "\\newcabiew.cab";
            if (File.Exists(xxx))
            {
                // The match is case-sensitive, so only the exact text "IPad" selects the ipad
                // login page.
                if (Request.UserAgent.Contains("IPad"))
                {
                    Response.Redirect("ipad/Login.aspx?Style=Blue");
                }
                Response.Redirect("Login.aspx?Style=Blue");
                lblTipInfo.Text = "缺少最新版本，请重新下载";
            }
        }
        catch (Exception ex)
        {
            lblTipInfo.Text = ex.Message;
        }
    }
}
