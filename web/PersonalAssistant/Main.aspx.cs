/*
 * Page class whose load handler does nothing, so everything the page shows comes from its markup
 * and controls.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using norviNia.Web.Business.Console;
using norviNia.Web.Common;


public partial class PersonalAssistant_Main : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
       
    }
}
