//------------------------------------------------------------------------------
// Controls of the page's markup (web/CurWork/oldformbar.aspx), declared for the page compiled into bin/.
//------------------------------------------------------------------------------

public partial class CurWork_oldformbar
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.ImageButton imgbtnSave;
    protected global::System.Web.UI.WebControls.ImageButton imgbtnPrint;
    protected global::System.Web.UI.WebControls.ImageButton imgbtnDownload;
    protected global::System.Web.UI.WebControls.Label lbErr;
}
