public partial class contacts_add
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.TextBox txtLXRXM;
    protected global::System.Web.UI.WebControls.TextBox txtLXRBM;
    protected global::System.Web.UI.WebControls.TextBox txtLXRZHC;
    protected global::System.Web.UI.WebControls.TextBox txtLXRDH;
    protected global::System.Web.UI.WebControls.TextBox txtLXRDHFJ;
    protected global::System.Web.UI.WebControls.TextBox txtLXRSHJ;
    protected global::System.Web.UI.WebControls.TextBox txtLXRSHJDH;
    protected global::System.Web.UI.WebControls.TextBox txtLXRYX;
    protected global::System.Web.UI.WebControls.TextBox txtLXRBZ;
    protected global::System.Web.UI.WebControls.Button btnSave;
    protected global::System.Web.UI.WebControls.Button btnCancel;
    protected global::System.Web.UI.WebControls.Label lbTip;
}
