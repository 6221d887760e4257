/*
 * Code-behind for a page that hands all of its work to a norviNia.Core.CurWork.WorkWait object:
 * Page_Load builds it from the page, response, session and grid, then loads it, and the button,
 * menu and grid handlers forward their events to it.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using norviNia.Core.Utility;
using norviNia.Core.DataAccess;

public partial class CurWork_WorkWait : norviNia.Core.PageFolderBase
    {
    protected norviNia.Core.PageInterface MyPage;
    protected void Page_Load(object sender, EventArgs e)
        {
        // MyPage is rebuilt on every request, and Page_Load runs before postback event handlers,
        // so the handlers below find it already set.
        MyPage = new norviNia.Core.CurWork.WorkWait(this, Response, Session, CtrlGrid);
        MyPage.LoadPage();
        }
    protected void btnPageButton_Click(object sender, ImageClickEventArgs e)
        {
        MyPage.PageButton_Click(e);

        }

    protected void btnSearch_Click(object sender, EventArgs e)
        {
        MyPage.SearchButton_Click();
        }
    protected void btnRefresh_Click(object sender, EventArgs e)
        {
        MyPage.RefreshButton_Click();

        }
    protected void btnReAssign_Click(object sender, EventArgs e)
        {
        //批量分发
        }
    protected void btnAccept_Click(object sender, EventArgs e)
        {
        //批量签收
        MyPage.AcceptButton_Click();

        }
    protected void MenuPost_MenuItemClick(object sender, MenuEventArgs e)
        {
        MyPage.PostMenuItemClick(e);
        }

    /// <summary>
    /// Both grid handlers pass their sender and arguments on unchanged.
    /// </summary>
    protected void CtrlGrid_RowCommand(object sender, GridViewCommandEventArgs e)
        {
        MyPage.CtrlGrid_RowCommand(sender, e);
        }
    protected void CtrlGrid_RowDataBound(object sender, GridViewRowEventArgs e)
        {
        MyPage.CtrlGrid_RowDataBound(sender, e);

        }
    }
