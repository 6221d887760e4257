public partial class custbizdata_st {
    protected global::System.Web.UI.WebControls.Label lbSelTip;
    protected global::System.Web.UI.WebControls.DropDownList ddlYear;
    protected global::System.Web.UI.WebControls.DropDownList ddlMonth;
    protected global::MSPractice.Web.UI.WebControls.MspCalendar calStart;
    protected global::System.Web.UI.WebControls.Label lbCal;
    protected global::MSPractice.Web.UI.WebControls.MspCalendar calEnd;
    protected global::System.Web.UI.WebControls.DropDownList ddlBizCols;
    protected global::System.Web.UI.WebControls.TextBox txtSearchText;
    protected global::System.Web.UI.WebControls.Button btnOK;
    protected global::System.Web.UI.WebControls.Button btnSave;
    protected global::System.Web.UI.WebControls.Button btnDownload;
}
