/*
 * Declares the labelled drop-down controls and form of the item-selection page.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public partial class common_seldicitem : System.Web.UI.Page
{
    protected Label lbCol;
    protected DropDownList ddlValues;
    protected HtmlForm form1;
}
