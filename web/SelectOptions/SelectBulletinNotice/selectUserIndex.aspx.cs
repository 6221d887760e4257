/*
 * Reads the depoid request parameter into data for use by the page markup.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

public partial class SelectOptions_SelectBulletinNotice_selectUserIndex : BasePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        data = GetParaValue("depoid");
    }
    protected string data;
}
