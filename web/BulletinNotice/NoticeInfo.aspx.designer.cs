public partial class BulletinNotice_NoticeInfo
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.Label LabTitle;
    protected global::System.Web.UI.WebControls.TextBox TxtContent;
    protected global::System.Web.UI.WebControls.Button B;
}
