public partial class BulletinNotice_NoticeAlreadyIssueInfo
{
    protected global::System.Web.UI.ScriptManager ScriptManager1;
    protected global::System.Web.UI.WebControls.Panel Panel1;
    protected global::System.Web.UI.WebControls.Label LabTitle;
    protected global::System.Web.UI.WebControls.TextBox TxtContent;
    protected global::System.Web.UI.WebControls.GridView NoticeReadLog;
    protected global::System.Web.UI.WebControls.Panel Panel2;
    protected global::System.Web.UI.WebControls.HiddenField hidSelcetText;
    protected global::System.Web.UI.WebControls.HiddenField hidSelcetUser;
    protected global::System.Web.UI.WebControls.HiddenField hidSelectValue;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
