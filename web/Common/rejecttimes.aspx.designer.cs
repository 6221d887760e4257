// Controls of the page's markup (web/common/rjtimes.aspx) that its code uses.
public partial class common_rjtimes
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.HiddenField hdLastSelType;
    protected global::System.Web.UI.WebControls.HiddenField hdSelDeptOrUserOID;
    protected global::System.Web.UI.WebControls.HiddenField hdSelBizOID;
    protected global::System.Web.UI.WebControls.Label lbMngRootDeptName;
    protected global::System.Web.UI.WebControls.RadioButton rdByDept;
    protected global::System.Web.UI.WebControls.RadioButton rdByUser;
    protected global::System.Web.UI.WebControls.Button btnSelDeptOrUser;
    protected global::System.Web.UI.WebControls.TextBox txtDeptOrUserName;
    protected global::System.Web.UI.WebControls.Button btnSelBiz;
    protected global::System.Web.UI.WebControls.TextBox txtBizName;
    protected global::System.Web.UI.WebControls.TextBox txtStartDate;
    protected global::System.Web.UI.WebControls.TextBox txtEndDate;
    protected global::System.Web.UI.WebControls.DropDownList ddlProcState;
    protected global::System.Web.UI.WebControls.DropDownList ddlWorkImportance;
    protected global::System.Web.UI.WebControls.Label lbImpLevel;
    protected global::System.Web.UI.WebControls.DropDownList ddlImpLevel;
    protected global::System.Web.UI.WebControls.TextBox txtBackTimes;
    protected global::System.Web.UI.WebControls.Button btnOK;
    protected global::System.Web.UI.WebControls.LinkButton lnkbtnExport;
    protected global::System.Web.UI.WebControls.LinkButton lnkbtnExport2;
    protected global::System.Web.UI.WebControls.Label lbPageTip;
    protected global::System.Web.UI.WebControls.ImageButton imgbtnFirstPage;
    protected global::System.Web.UI.WebControls.ImageButton imgbtnPriorPage;
    protected global::System.Web.UI.WebControls.ImageButton imgbtnNextPage;
    protected global::System.Web.UI.WebControls.ImageButton imgbtnLastPage;
    protected global::System.Web.UI.WebControls.TextBox txtGoToPage;
    protected global::System.Web.UI.WebControls.ImageButton imgbtnGotoPage;
}
