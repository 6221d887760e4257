public partial class ConsignReg_ConsignRegSign
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.ScriptManager ScriptManager1;
    protected global::System.Web.UI.WebControls.Panel Panel1;
    protected global::System.Web.UI.WebControls.Label Lab_UserCNName;
    protected global::System.Web.UI.WebControls.DropDownList Dlist_Post;
    protected global::System.Web.UI.WebControls.LinkButton LinkBtn_SelectConsignUser;
    protected global::System.Web.UI.WebControls.TextBox Txt_ShowUserName;
    protected global::System.Web.UI.WebControls.TextBox Txt_Reason;
    protected global::System.Web.UI.WebControls.CheckBoxList CBoxList_Engine;
    protected global::System.Web.UI.WebControls.Label Lab_ErrMsg;
    protected global::System.Web.UI.WebControls.Button Btn_Submit;
    protected global::System.Web.UI.WebControls.Panel Panel2;
    protected global::AjaxControlToolkit.CollapsiblePanelExtender CollapsiblePanelExtender1;
    protected global::System.Web.UI.WebControls.Panel Panel3;
    protected global::System.Web.UI.WebControls.GridView GvRefuse;
    protected global::System.Web.UI.WebControls.Button Btn_Cancle;
    protected global::System.Web.UI.WebControls.Panel Panel4;
    protected global::AjaxControlToolkit.CollapsiblePanelExtender CollapsiblePanelExtender2;
    protected global::System.Web.UI.WebControls.HiddenField hidSelectValue;
    protected global::System.Web.UI.WebControls.HiddenField hidSelcetText;
    protected global::System.Web.UI.WebControls.HiddenField hidDepOID;
    protected global::System.Web.UI.WebControls.HiddenField hidErrorUserOID;
}
