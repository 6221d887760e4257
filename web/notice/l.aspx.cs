/*
 * Sets up a page that must be opened inside a frame: it queues a click on the hrefminents element
 * for when the document is ready, and records in showlist whether the user has the notice search
 * right.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


public partial class notice_l : BasePage
{
    // 是否显示查询标题链接
    protected bool showlist;

    protected void Page_Load(object sender, EventArgs e)
    {
        norviNia.Utility.BaseHelper.WebTryRunJSWhenDocReady("document.getElementById('hrefminents').click();");

        showlist = NewAssistant.IsCurrentUserHasRight("通知公告检索权");

        // 该页面只接受在frame里面打开
        norviNia.Utility.BaseHelper.WebRegJSMustInFrame();
    }
}
