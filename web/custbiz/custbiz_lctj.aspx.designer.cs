// Controls of the page's markup (web/custbiz/lctj.aspx) that its code uses.
public partial class custbiz_lctj
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.HiddenField hdselectedusers;
    protected global::System.Web.UI.WebControls.RadioButtonList rdTimeType;
    protected global::System.Web.UI.WebControls.DropDownList ddlYear;
    protected global::System.Web.UI.WebControls.DropDownList ddlMonth;
    protected global::MSPractice.Web.UI.WebControls.MspCalendar calStart;
    protected global::System.Web.UI.WebControls.Label lbCal;
    protected global::MSPractice.Web.UI.WebControls.MspCalendar calEnd;
    protected global::System.Web.UI.WebControls.DropDownList ddlBizs;
    protected global::System.Web.UI.WebControls.Button btnSelUser;
    protected global::System.Web.UI.WebControls.Button btnOK;
}
