public partial class CurWork_NewGoBackFreeWork
{
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    protected System.Web.UI.WebControls.GridView CtrlGrid;
    protected System.Web.UI.WebControls.CheckBox cbSMC;
    protected System.Web.UI.WebControls.CheckBox chkSendEmail;
    protected System.Web.UI.WebControls.ImageButton btnBack;
    protected System.Web.UI.WebControls.Label TipInfo;
}
