public partial class Archives_ShowDepArcDocAndAttach
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.Label labSecrecyLevel;
    protected global::System.Web.UI.WebControls.Label labSubject;
    protected global::System.Web.UI.WebControls.Label lbCatalog;
    protected global::System.Web.UI.WebControls.HyperLink labBizCharacter;
    protected global::System.Web.UI.WebControls.Label labDeptCatalogOID;
    protected global::System.Web.UI.WebControls.Label lbBeginner;
    protected global::System.Web.UI.WebControls.Label lbBeginTime;
    protected global::System.Web.UI.WebControls.Label lbEnder;
    protected global::System.Web.UI.WebControls.Label lbEndTime;
    protected global::System.Web.UI.WebControls.Label labFormName;
    protected global::System.Web.UI.HtmlControls.HtmlTableRow trWorkForm;
    protected global::System.Web.UI.HtmlControls.HtmlTableRow trWorkFormTool;
    protected global::System.Web.UI.HtmlControls.HtmlTableCell tdForm;
    protected global::System.Web.UI.HtmlControls.HtmlTableCell tdFormTitle;
}
