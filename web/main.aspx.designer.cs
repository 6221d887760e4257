public partial class main
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::Controls.TopWaitingForAccWorks TopWaitingForAccWorks1;
    protected global::Controls.NewPubcatItems NewPubcatItems1;
}
