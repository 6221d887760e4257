/*
 * A page class whose load handler is empty and has no other logic.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;

public class WorkMonitoring_Index : Page
{
    protected HtmlHead Head1;

    protected void Page_Load(object sender, EventArgs e)
    {
    }
}
