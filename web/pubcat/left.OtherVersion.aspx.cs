/*
 * Code-behind page class with an empty load handler, so it adds no server-side behavior beyond the
 * base Page class.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using eRetailCollab.eRetailCollabBA.Public;
using eRetailCollab.eRetailCollabBL.Public;

public partial class pubcat_left : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
    }
}
