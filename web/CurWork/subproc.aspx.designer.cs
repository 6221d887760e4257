public partial class CurWork_subproc
{
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    protected System.Web.UI.WebControls.Label lbParentSubject;
    protected System.Web.UI.WebControls.HyperLink hlExists;
    protected System.Web.UI.WebControls.Button btnSelAll;
    protected System.Web.UI.WebControls.Button btnSelNone;
    protected System.Web.UI.WebControls.Label lbNoAttach;
    protected System.Web.UI.WebControls.CheckBoxList chkListAttachs;
    protected System.Web.UI.WebControls.DropDownList ddlSubBizs;
    protected System.Web.UI.WebControls.TextBox txtNewSubject;
    protected System.Web.UI.WebControls.LinkButton lnkbtnSTUser;
    protected System.Web.UI.WebControls.TextBox txtSTUser;
    protected System.Web.UI.WebControls.CheckBox chkSendSMS;
    protected System.Web.UI.WebControls.CheckBox chkSendEmail;
    protected System.Web.UI.WebControls.Button btnOK;
    protected System.Web.UI.WebControls.Button btnCancel;
}
