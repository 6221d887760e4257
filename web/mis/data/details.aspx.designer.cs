public partial class mis_data_details
{
    protected global::System.Web.UI.HtmlControls.HtmlTable htmltbCard;
    protected global::System.Web.UI.WebControls.Button btnOK;
    protected global::System.Web.UI.WebControls.Button btnCancel;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
