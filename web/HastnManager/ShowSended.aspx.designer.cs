public partial class HastnManager_ShowSended
{
    protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.ScriptManager ScriptManager1;
    protected global::System.Web.UI.WebControls.Panel Panel1;
    protected global::System.Web.UI.WebControls.Panel Panel2;
    protected global::System.Web.UI.WebControls.Label Lab_UserCNName;
    protected global::System.Web.UI.WebControls.Label Lab_UserOID;
    protected global::System.Web.UI.WebControls.Label Lab_RecordOID;
    protected global::System.Web.UI.WebControls.Label Lab_AcceptUserName;
    protected global::System.Web.UI.WebControls.Label Lab_AcceptOID;
    protected global::System.Web.UI.WebControls.Label Lab_Title;
    protected global::System.Web.UI.WebControls.TextBox Txt_Content;
    protected global::System.Web.UI.WebControls.Label Lab_SendDate;
}
