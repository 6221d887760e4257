/*
 * Holds the message page's controls as protected fields, which the derived page class fills while
 * it builds its control tree. It also declares the handlers that class attaches to the radio
 * list's selection change, the five pager image buttons and the grid's row binding.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public class PersonalAssistant_NewMessagePage : System.Web.UI.Page
{
    protected RadioButtonList radMessageType;
    protected GridView WaitIssuedNotice;
    protected Label lblPageNavigate;
    protected ImageButton btnFirstPage;
    protected ImageButton btnPriorPage;
    protected ImageButton btnNextPage;
    protected ImageButton btnLastPage;
    protected HtmlInputText txtGoToPage;
    protected ImageButton btnGotoPage;
    protected HtmlGenericControl CustomPager;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {

    }
    protected void radMessageType_SelectedIndexChanged(object sender, EventArgs e)
    {
    }
    /// <summary>
    /// All five pager buttons share this handler, so the sender is what tells which button was
    /// clicked.
    /// </summary>
    protected void btnPageButton_Click(object sender, ImageClickEventArgs e)
    {

    }
    protected void WaitIssuedNotice_RowDataBound(object sender, GridViewRowEventArgs e)
    {
    }
}
