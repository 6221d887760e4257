public partial class WorkInfoTotal_Main
{
    protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.RadioButton radByMonth;
    protected global::System.Web.UI.WebControls.RadioButton radByYear;
    protected global::System.Web.UI.WebControls.RadioButton radBYUser;
    protected global::System.Web.UI.WebControls.DropDownList drpYear;
    protected global::System.Web.UI.WebControls.DropDownList drpmonth;
    protected global::System.Web.UI.WebControls.TextBox txtStartDate;
    protected global::System.Web.UI.WebControls.TextBox txtEndDate;
    protected global::System.Web.UI.WebControls.Button btnSearch;
    protected global::System.Web.UI.WebControls.HyperLink hyTotal;
    protected global::System.Web.UI.WebControls.HyperLink hyTotalDelay;
    protected global::System.Web.UI.WebControls.HyperLink HylblSupervisored;
    protected global::System.Web.UI.WebControls.RadioButton radBySelectUser;
    protected global::System.Web.UI.WebControls.RadioButton radByDep;
    protected global::System.Web.UI.WebControls.RadioButton radMultiply;
    protected global::System.Web.UI.WebControls.Button lkUserContrast;
    protected global::System.Web.UI.WebControls.LinkButton lkShowUserData;
    protected global::System.Web.UI.WebControls.LinkButton lkTotalUser;
    protected global::System.Web.UI.WebControls.LinkButton lkSupervisoredUser;
    protected global::System.Web.UI.WebControls.GridView CtrlGridUser;
    protected global::System.Web.UI.WebControls.LinkButton lkShowDepData;
    protected global::System.Web.UI.WebControls.LinkButton lkTotal;
    protected global::System.Web.UI.WebControls.LinkButton lkSupervisored;
    protected global::System.Web.UI.WebControls.GridView CtrlGrid;
}
