/// <summary>
/// custbizdata_logdetail 的控件声明
/// </summary>
public partial class custbizdata_logdetail {
    protected global::System.Web.UI.WebControls.Label lbTip;
    protected global::System.Web.UI.WebControls.Button btnDownload;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
