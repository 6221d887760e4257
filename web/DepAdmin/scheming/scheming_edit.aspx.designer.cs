public partial class DepAdmin_scheming_edit {

    protected global::System.Web.UI.WebControls.TextBox txtToDeptOIDs;

    protected global::System.Web.UI.WebControls.TextBox txtToUserOIDs;

    protected global::System.Web.UI.WebControls.Button btnPreview;

    protected global::System.Web.UI.WebControls.Button btnSave;

    protected global::System.Web.UI.WebControls.Label lbError;

    protected global::System.Web.UI.WebControls.LinkButton lkbtnSelBiz;

    protected global::System.Web.UI.WebControls.TextBox txtBiz;

    protected global::System.Web.UI.WebControls.Button btnAddUser;

    protected global::System.Web.UI.WebControls.Button btnRemoveUser;

    protected global::System.Web.UI.WebControls.ListBox listUsers;

    protected global::System.Web.UI.WebControls.RadioButton rdAnyUser;

    protected global::System.Web.UI.WebControls.RadioButton rdAllUser;

    protected global::System.Web.UI.WebControls.DropDownList ddlState;

    protected global::System.Web.UI.WebControls.CheckBox chkSendSMS;

    protected global::System.Web.UI.WebControls.CheckBox chkSendEmail;

    protected global::System.Web.UI.WebControls.Panel panelUsersAndFlow;

    protected global::UserControl_AspnetCalendar txtStartDate;

    protected global::UserControl_AspnetCalendar txtEndDate;

    protected global::System.Web.UI.WebControls.DropDownList ddlHH;

    protected global::System.Web.UI.WebControls.DropDownList ddlMin;

    protected global::System.Web.UI.WebControls.RadioButton rdEveryDay;

    protected global::System.Web.UI.WebControls.DropDownList ddlEveryDayCount;

    protected global::System.Web.UI.WebControls.RadioButton rdEveryWeek;

    protected global::System.Web.UI.WebControls.DropDownList ddlEveryWeekCount;

    protected global::System.Web.UI.WebControls.RadioButton rdEveryMonth;

    protected global::System.Web.UI.WebControls.CheckBox chkPassHoliday;

    protected global::System.Web.UI.WebControls.CheckBoxList chkListMonths;

    protected global::System.Web.UI.WebControls.RadioButton rdDayInMonth;

    protected global::System.Web.UI.WebControls.DropDownList ddlDayOfMonth;

    protected global::System.Web.UI.WebControls.RadioButton rdWeekInMonth;

    protected global::System.Web.UI.WebControls.DropDownList ddlMonthWhichWeek;

    protected global::System.Web.UI.WebControls.DropDownList ddlMonthWeeks;

    protected global::System.Web.UI.WebControls.Panel panelTimes;

    protected global::System.Web.UI.WebControls.CheckBox chkAutoDraft;

    protected global::System.Web.UI.WebControls.DropDownList ddlWorkImportance;

    protected global::System.Web.UI.WebControls.Button btnTest;

    protected global::System.Web.UI.WebControls.CheckBox chkMultiInstanceMode;

    protected global::System.Web.UI.WebControls.Button btnSelToDepts;

    protected global::System.Web.UI.WebControls.Button btnSelToUsers;

    protected global::System.Web.UI.WebControls.DropDownList ddlInsertFMTSubjectFormat;

    protected global::System.Web.UI.WebControls.TextBox txtSubjectFormat;

    protected global::System.Web.UI.WebControls.TextBox txtDraftOpinion;

    protected global::System.Web.UI.WebControls.Label lbAttach;

    protected global::System.Web.UI.WebControls.Button btnAddAttach;

    protected global::System.Web.UI.WebControls.Button btnRemoveAttach;

    protected global::System.Web.UI.WebControls.Button btnDownloadAttach;

    protected global::System.Web.UI.WebControls.ListBox listAttach;

    protected global::System.Web.UI.WebControls.Panel panelAutoDraft;

    protected global::System.Web.UI.WebControls.DropDownList ddlInformDay;

    protected global::System.Web.UI.WebControls.DropDownList ddlInformHour;

    protected global::System.Web.UI.WebControls.DropDownList ddlInformMinute;

    protected global::System.Web.UI.WebControls.DropDownList ddlInsertFMTInformIMContent;

    protected global::System.Web.UI.WebControls.Button btnGenInformIMContent;

    protected global::System.Web.UI.WebControls.TextBox txtInformIMContent;

    protected global::System.Web.UI.WebControls.TextBox txtInformInterval;

    protected global::System.Web.UI.WebControls.Panel panelTip;

    protected global::System.Web.UI.WebControls.DropDownList ddlInsertFMTDelayIMContent1;

    protected global::System.Web.UI.WebControls.Button btnGenDelayIMContent1;

    protected global::System.Web.UI.WebControls.TextBox txtDelayIMContent1;

    protected global::System.Web.UI.WebControls.Button btnAddDelayUser;

    protected global::System.Web.UI.WebControls.Button btnRemoveDelayUser;

    protected global::System.Web.UI.WebControls.ListBox listDelayUsers;

    protected global::System.Web.UI.WebControls.DropDownList ddlInsertFMTDelayIMContent2;

    protected global::System.Web.UI.WebControls.Button btnGenDelayIMContent2;

    protected global::System.Web.UI.WebControls.TextBox txtDelayIMContent2;

    protected global::System.Web.UI.WebControls.Panel panelDelayTip;

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
