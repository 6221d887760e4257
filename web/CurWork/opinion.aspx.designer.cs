//------------------------------------------------------------------------------
// Controls of the page's markup (web/CurWork/opinion.aspx), declared for the page compiled into bin/.
//------------------------------------------------------------------------------

public partial class CurWork_opinion
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.TextBox txtOpinion;
    protected global::System.Web.UI.WebControls.DropDownList ddlCustomOpinion;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdtxtSubOpinion;
    protected global::System.Web.UI.WebControls.Button btnOK;
}
