public partial class mis_data_imp
{
    protected global::System.Web.UI.WebControls.FileUpload fupFile1;
    protected global::System.Web.UI.WebControls.CheckBox chkHDR;
    protected global::System.Web.UI.WebControls.Button btnUpload;
    protected global::System.Web.UI.WebControls.Button btnCancel;
    protected global::System.Web.UI.WebControls.Label lbErr;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
