/*
 * Ends the session of a client flagged as blocked: with an fq query value it replaces the response
 * with a forced-logout error message. Otherwise it clears the session only when blk is present,
 * then ends with an empty, uncached response.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using norviNia.Utility;
using norviNia.Web.Common.SysBizInfo;
using norviNia.Web.Common;

public partial class docxs_blocked : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            Response.Cache.SetExpires(System.DateTime.Now);
            Response.Cache.SetCacheability(HttpCacheability.NoCache);

            if (Request.QueryString["fq"] != null)
                // forced to logout
                NewAssistant.ClearResponseAndShowError(Response, "您已被强制退出系统(若要重新登录，需要关闭浏览器后再试)。");
            else
            {
                if (Request.QueryString["blk"] != null)
                    Session.Clear();    // 如果有鼠标事件，则尝试注销登录状态

                Response.Clear();
                Response.End();
            }
        }
        catch { }
    }
}
