public partial class HastnManager_ShowSendedBacked
{
    protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
    protected global::System.Web.UI.ScriptManager ScriptManager1;
    protected global::System.Web.UI.WebControls.Panel Panel1;
    protected global::System.Web.UI.WebControls.Label Lab_UserCNName;
    protected global::System.Web.UI.WebControls.Label Lab_UserOID;
    protected global::System.Web.UI.WebControls.Label Lab_RecordOID;
    protected global::System.Web.UI.WebControls.Label Lab_AcceptUserName;
    protected global::System.Web.UI.WebControls.Label Lab_AcceptOID;
    protected global::System.Web.UI.WebControls.Label Lab_Title;
    protected global::System.Web.UI.WebControls.TextBox Txt_Content;
    protected global::System.Web.UI.WebControls.Label Lab_SendDate;
    protected global::System.Web.UI.WebControls.Label Lab_BackDate;
    protected global::System.Web.UI.WebControls.TextBox Txt_LastReason;
    protected global::System.Web.UI.WebControls.Label Lab_ErrMsg;
    protected global::System.Web.UI.WebControls.Panel Panel2;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
