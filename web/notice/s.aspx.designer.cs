#pragma warning disable 1591

public partial class notice_s {
    protected System.Web.UI.WebControls.Button btnAddDept;
    protected System.Web.UI.WebControls.Button btnAddUser;
    protected System.Web.UI.WebControls.Button btnRemove;
    protected System.Web.UI.WebControls.ListBox listReceivers;
    protected System.Web.UI.HtmlControls.HtmlTable tbAttach;
    protected System.Web.UI.WebControls.CheckBox chkSendSMS;
    protected System.Web.UI.WebControls.CheckBox chkSendBody;
    protected System.Web.UI.WebControls.CheckBox chkSendEmail;
    protected System.Web.UI.WebControls.Button btnSend;
    protected System.Web.UI.WebControls.Button btnCancel;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
}
