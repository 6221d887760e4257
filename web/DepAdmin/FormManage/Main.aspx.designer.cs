#pragma warning disable 1591

public partial class FormManage_Main {
    protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

    protected global::System.Web.UI.WebControls.Label lblNavigate;

    protected global::UserControl_AspnetCalendar txtStartDate;

    protected global::UserControl_AspnetCalendar txtEndDate;

    protected global::System.Web.UI.WebControls.DropDownList drpFilterType;

    protected global::System.Web.UI.WebControls.TextBox txtValue;

    protected global::System.Web.UI.WebControls.Button btnSearch;

    protected global::System.Web.UI.WebControls.Button btnSearchAll;

    protected global::System.Web.UI.WebControls.GridView CtrlGrid;

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected new global::System.Web.Profile.DefaultProfile Profile {
        get {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }

    protected new global::ASP.global_asax ApplicationInstance {
        get {
            return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
}
