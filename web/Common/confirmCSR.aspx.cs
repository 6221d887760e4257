/*
 * Sets up a confirmation dialog from its query string: the type picks the title, the input label
 * and whether a text box or a dropdown is shown. C and S show the text box, and R shows the
 * dropdown. It then sets the SMS checkbox on the first request and applies the reset-mode
 * dropdown's selection and enabled state from configuration.
 */
using System;
using System.Web.Profile;
using System.Web.SessionState;
using ASP;

public class common_confirmCSR : BasePage, IRequiresSessionState {
 protected DefaultProfile Profile {
 get {
 return ((DefaultProfile)(this.Context.Profile));
 }
}
protected global_asax ApplicationInstance {
 get {
 return ((global_asax)(this.Context.ApplicationInstance));
 }
}
protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

protected global::System.Web.UI.WebControls.TextBox txtInfo;

protected global::System.Web.UI.WebControls.DropDownList ddlResetMode;

protected global::System.Web.UI.WebControls.CheckBox chkSendSMS;

protected global::System.Web.UI.HtmlControls.HtmlForm form1;

protected string type = "";

protected string pageTitle = "";

protected string subject = "";

protected string inputLabel = "";

protected string cascade = "0";

protected string txtDisplay = "inline";

protected string ddlDisplay = "none";

protected void Page_Load(object sender, EventArgs e) {
// Concatenating with "" turns a missing type into an empty string, so Trim and ToUpper never get
// null; for example, " r" becomes "R".
this.type = string.Concat(Request.QueryString["type"],"");
        this.type = this.type.Trim().ToUpper();
        // A type other than C, S or R leaves the title and label empty, with the text box "inline"
        // and the dropdown "none".
        if ((this.type == "C")) {
            this.pageTitle = "中止工作";
            this.inputLabel = "中止原因";
            this.txtDisplay = "inline";
            this.ddlDisplay = "none";
        }
        else {
            if ((this.type == "S")) {
                this.pageTitle = "暂停工作";
                this.inputLabel = "暂停原因";
                this.txtDisplay = "inline";
                this.ddlDisplay = "none";
            }
            else {
                if ((this.type == "R")) {
                    this.pageTitle = "恢复工作";
                    this.inputLabel = "说明";
                    this.txtDisplay = "none";
                    this.ddlDisplay = "inline";
                }
            }
        }
        this.subject = Server.HtmlEncode(Request.QueryString["subject"]);
        // Only the exact value "1" turns cascade on; anything else leaves it "0".
        if ((Request.QueryString["cascade"] == "1")) {
            this.cascade = "1";
        }
        // The checkbox state is set only on the first request, so on a postback the user's own
        // choice is kept.
        if (!this.IsPostBack) {
            NewAssistant.initSMSAndEmailCheckBoxState(this.chkSendSMS, null, 0);
        }
        // With no setting, index 3 selects the fourth item. Any exception thrown here is caught
        // and ignored, so the dropdown keeps its index and enabled state.
        try {
            int limittypecode = NewAssistant.ParseConfigInt32("LimitTimeResetModeWhenResume", 3);
            this.ddlResetMode.SelectedIndex = limittypecode;
            this.ddlResetMode.Enabled = NewAssistant.ParseConfigBoolean("AllowSetLimitTimeResetModeWhenResume", true);
        }
        catch (Exception ) {
        }
    }
}
