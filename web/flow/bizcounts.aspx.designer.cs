public partial class flow_bizcounts
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.Label lbTips;
    protected global::System.Web.UI.WebControls.RadioButtonList rdlistStates;
    protected global::System.Web.UI.WebControls.CheckBox chkWaitOrAcceptedOnly;
    protected global::System.Web.UI.WebControls.Button btnSearch;
    protected global::System.Web.UI.WebControls.Button btnExport;
}
