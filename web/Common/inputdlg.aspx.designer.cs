//------------------------------------------------------------------------------
// Controls of the page's markup (web/Common/inputdlg.aspx), declared for the page compiled into bin/.
//------------------------------------------------------------------------------

public partial class Common_inputdlg
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.DropDownList sel_tbcols;
    protected global::System.Web.UI.WebControls.DropDownList ddlVals;
    protected global::System.Web.UI.WebControls.CheckBox chkSelValOnly;
}
