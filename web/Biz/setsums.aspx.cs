/*
 * Code-behind for a page built on BasePage; its load handler is empty, so the page does no work of
 * its own here.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.Core;
using norviNia.Core.Utilities;
using norviNia.Core.Model;

using norviNia.Web.Common;
using norviNia.Web;

public partial class Biz_setsums : BasePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
    }
}
