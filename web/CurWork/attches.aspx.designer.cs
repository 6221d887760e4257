public partial class CurWork_attches
{
    protected global::System.Web.UI.WebControls.ImageButton imgbtnUpLoad;

    protected global::System.Web.UI.WebControls.ImageButton imgbtnDel;

    protected global::System.Web.UI.WebControls.ImageButton imgbtnRefresh;

    protected global::System.Web.UI.WebControls.ImageButton imgbtnByIcon;

    protected global::System.Web.UI.WebControls.ImageButton imgbtnByList;

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
