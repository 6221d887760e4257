using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using norviNia.Core;
using norviNia.Core.Database;
using norviNia.Web.Business;
using norviNia.Web.Common.SysBizInfo;
using norviNia.Web.Business.Console;
using norviNia.Web.Common;

public partial class Frame : System.Web.UI.Page
{
    protected string mainURL = "main.aspx";
    protected int flag;

    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetExpires(System.DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        
        if (NewAssistant.IsLoginFromExtLinks)
        {
            NewAssistant.ClearResponseAndShowError(this.Response, null);
            return;
        }

        int.TryParse(this.Request.QueryString["Flag"], out flag);
        
        if (flag > 0)
        {
            this.mainURL = "about:blank";
            return;
        }
        
        if (NewAssistant.ParseConfigBoolean("CanUserChangeHome", true))
        {
            // 后面加 tryuh=1 参数可重新读取首页设置以作测试
            if (Session["FirstPageShowed"] == null || Request.QueryString["tryuh"] == "1")
            {
                HttpCookie c = Request.Cookies[NewAssistant.FirstPageCookieName];
                if (c != null && c.Value != null && c.Value.Trim() != "")
                {
                    string fp = Server.UrlDecode(c.Value.Trim());
                    if (fp.ToLower() != "na")
                    {
                        this.mainURL = fp.TrimStart('/');
                    }
                }

                Session["FirstPageShowed"] = 1;
            }
        }
    }
}
