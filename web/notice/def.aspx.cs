/*
 * Turns away requests whose NewAssistant.CurrentUserOID is not positive with a "请登录。" (please log
 * in) error; otherwise calls WebRegJSMustInFrame.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

using norviNia.Core;
using norviNia.Utility;

public class notice_def : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (NewAssistant.CurrentUserOID <= 0)
        {
            BaseHelper.WebClearResponseAndShowError("请登录。");
            return;
        }
        BaseHelper.WebRegJSMustInFrame();
    }
}
