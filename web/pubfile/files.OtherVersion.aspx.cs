/*
 * Page code-behind that marks every response as expired and uncacheable, then stops with an error
 * asking the visitor to log in whenever the current user's OID is zero or below.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.Common;

using norviNia.Core;
using norviNia.Utility;
using norviNia.Core.Utility;
using norviNia.Core.Database;
public partial class pubfile_files :WebRuntime.Tools.BasePage
{
    private static char dirSplitter = '/';
    protected string dsHtmlString;

    protected int itemCnt = 0;

    protected long[] filesCnts;
    protected long[] indexedCnts;

    protected TextBox txtFileName;
    protected Button btnSearch;
    protected Button btnUpload;
    protected Button btnNewCat;
    protected Button btnRenameCat;
    protected Button btnSubCatOrders;
    protected Button btnDelCat;
    protected Label lbPageTip;
    protected TextBox txtPageSize;
    protected ImageButton imgbtnFirstPage;
    protected ImageButton imgbtnPriorPage;
    protected ImageButton imgbtnNextPage;
    protected ImageButton imgbtnLastPage;
    protected TextBox txtGoToPage;
    protected ImageButton imgbtnGotoPage;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Expiring the response now and setting NoCache together keep browsers and proxies from
        // serving a stored copy of this page.
        Response.Cache.SetExpires(System.DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        // Any OID of 0 or below counts as no signed-in user; the early return skips everything
        // after this check.
        if (NewAssistant.CurrentUserOID <= 0)
        {
            BaseHelper.WebClearResponseAndShowError("请登录。");
            return;
        }

    }
}
