public partial class HastnManager_SendHastnInfo
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::System.Web.UI.ScriptManager ScriptManager1;

    protected global::System.Web.UI.WebControls.Panel Panel1;

    protected global::System.Web.UI.WebControls.Panel Panel2;

    protected global::System.Web.UI.WebControls.Label Lab_Title;

    protected global::System.Web.UI.WebControls.Label Lab_UserCNName;

    protected global::System.Web.UI.WebControls.Label Lab_AcceptUserName;

    protected global::System.Web.UI.WebControls.TextBox Txt_Content;

    protected global::System.Web.UI.WebControls.Label Lab_SendDate;

    protected global::System.Web.UI.WebControls.CheckBox IsSendPhone;

    protected global::System.Web.UI.WebControls.CheckBox chkSendEmail;

    protected global::System.Web.UI.WebControls.Label Lab_ErrMsg;

    protected global::System.Web.UI.WebControls.Button Btn_Send;

    protected global::AjaxControlToolkit.CollapsiblePanelExtender CollapsiblePanelExtender1;

    protected global::System.Web.UI.WebControls.Panel Panel3;

    protected global::System.Web.UI.WebControls.Panel Panel4;

    protected global::System.Web.UI.WebControls.Label Lab_HastnTip;

    protected global::System.Web.UI.WebControls.GridView HastnDetialInfo;

    protected global::AjaxControlToolkit.CollapsiblePanelExtender CollapsiblePanelExtender2;

    protected global::System.Web.UI.WebControls.Label Lab_UserOID;

    protected global::System.Web.UI.WebControls.Label Lab_ProcessOID;

    protected global::System.Web.UI.WebControls.Label Lab_AcceptOID;

    protected global::System.Web.UI.WebControls.Label Lab_AssignmentOID;
}
