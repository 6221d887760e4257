public partial class scheming_uf {

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::System.Web.UI.HtmlControls.HtmlInputFile file1;

    protected global::System.Web.UI.WebControls.TextBox txtTitle;

    protected global::System.Web.UI.WebControls.CheckBox chkReadOnly;

    protected global::System.Web.UI.WebControls.Button btnOK;

    protected global::System.Web.UI.WebControls.Button btnCancel;
}
