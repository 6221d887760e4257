public partial class mis_admin_copytb
{
    protected global::System.Web.UI.WebControls.HiddenField hdtxtCatOID;
    protected global::System.Web.UI.WebControls.HiddenField hdtxtCatPath;
    protected global::System.Web.UI.WebControls.Label lbCopyTb;
    protected global::System.Web.UI.WebControls.TextBox txtNewTbName;
    protected global::System.Web.UI.WebControls.TextBox txtToCatPath;
    protected global::System.Web.UI.WebControls.Button btnSelCat;
    protected global::System.Web.UI.WebControls.Button btnOK;
    protected global::System.Web.UI.WebControls.Label lbErr;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
