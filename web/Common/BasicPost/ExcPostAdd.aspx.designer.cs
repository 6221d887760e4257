public partial class BasicPost_ExcPostAdd
{
    protected global::System.Web.UI.WebControls.Label TipInfo;
    protected global::System.Web.UI.WebControls.ListBox lstLeftExcPost;
    protected global::System.Web.UI.WebControls.ListBox lstRightExcPost;
}
