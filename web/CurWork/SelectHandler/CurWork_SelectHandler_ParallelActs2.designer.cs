//------------------------------------------------------------------------------
// Controls of the page's markup (web/CurWork/SelectHandler/ParallelActs2.aspx, written from the compiled view
// web/ASP/curwork_selecthandler_parallelacts2_aspx.cs), declared for the page compiled into bin/.
//------------------------------------------------------------------------------

public partial class CurWork_SelectHandler_ParallelActs2
{
    protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
    protected global::System.Web.UI.WebControls.CheckBox chkSendSMS;
    protected global::System.Web.UI.WebControls.ImageButton ParallelSubmit;
    protected global::System.Web.UI.WebControls.Label TipInfo;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
