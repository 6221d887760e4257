// Controls of the page's markup (web/flow/flowwork.aspx) that its code uses.
public partial class flow_flowwork
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.Label lbTip;
    protected global::System.Web.UI.WebControls.DropDownList ddlVers;
    protected global::System.Web.UI.WebControls.TextBox txtSubject;
    protected global::System.Web.UI.WebControls.RadioButtonList rdlistStates;
    protected global::System.Web.UI.WebControls.TextBox txtStartDate;
    protected global::System.Web.UI.WebControls.TextBox txtEndDate;
    protected global::System.Web.UI.WebControls.DropDownList ddlWorkImportance;
    protected global::System.Web.UI.WebControls.CheckBox chkWaitOrAcceptedOnly;
    protected global::System.Web.UI.WebControls.Button btnSearch;
    protected global::Controls.ProcessListControl procListCtrl;
}
