/*
 * Its only server logic runs on each load: it turns off response caching and replaces the output
 * with a "please log in" error when the current user OID is not positive.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using norviNia.Core;
using norviNia.Core.Database;
using norviNia.Utility;

public class pubfile_def : BasePageV3
{
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {        
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);

        #region 判断权限
        if (NewAssistant.CurrentUserOID <= 0)
        {
            BaseHelper.WebClearResponseAndShowError("请登录。");
            return;
        }
        #endregion


    }
}
