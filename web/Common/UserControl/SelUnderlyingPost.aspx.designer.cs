public partial class UserControl_SelUnderlyingPost
{
    protected global::System.Web.UI.WebControls.RadioButtonList rbl;
}
