/*
 * Code-behind for the personal assistant page; Page_Load does nothing.
 */
using System;

public partial class PersonalAssistant_Main : System.Web.UI.Page
{

    protected string mainUrl;

    protected void Page_Load(object sender, EventArgs e)
    {

    }
}
