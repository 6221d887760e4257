// Controls of the page's markup (web/custbiz/list.aspx) that its code uses.
public partial class custbiz_list
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.RadioButtonList rdStates;
    protected global::MSPractice.Web.UI.WebControls.MspCalendar calStart;
    protected global::MSPractice.Web.UI.WebControls.MspCalendar calEnd;
    protected global::System.Web.UI.WebControls.DropDownList ddlWorkImportance;
    protected global::System.Web.UI.WebControls.Button btnSearch;
    protected global::System.Web.UI.WebControls.Button btnNew;
    protected global::System.Web.UI.WebControls.DropDownList ddlBizCols;
    protected global::System.Web.UI.WebControls.TextBox txtSearchText;
    protected global::System.Web.UI.WebControls.CheckBox chkMine;
    protected global::Controls.CustBizProcessListControl bzProcListCtrl;
}
