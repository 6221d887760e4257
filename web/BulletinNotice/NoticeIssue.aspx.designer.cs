public partial class BulletinNotice_NoticeIssue
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.Label LabTitle;
    protected global::System.Web.UI.WebControls.TextBox TxtContent;
    protected global::System.Web.UI.WebControls.LinkButton LinkBtn_SelectDep;
    protected global::System.Web.UI.WebControls.ListBox ListB_Dep;
    protected global::System.Web.UI.WebControls.CheckBox ChkSendChildDep;
    protected global::System.Web.UI.WebControls.Button Btn_CancleDep;
    protected global::System.Web.UI.WebControls.Label Lab_DepError;
    protected global::System.Web.UI.WebControls.LinkButton LinkBtn_SelectUser;
    protected global::System.Web.UI.WebControls.ListBox ListB_User;
    protected global::System.Web.UI.WebControls.Button Btn_Cancle;
    protected global::System.Web.UI.WebControls.CheckBox CheckSendMobile;
    protected global::System.Web.UI.WebControls.Button Btn_Submit;
    protected global::System.Web.UI.WebControls.Button B;
    protected global::System.Web.UI.WebControls.HiddenField hidSelcetText;
    protected global::System.Web.UI.WebControls.HiddenField hidSelcetUser;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtSelDep;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtDeptOID;
}
