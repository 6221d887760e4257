public partial class Biz_xbizsort {
    protected global::System.Web.UI.WebControls.ListBox listCols;
    protected global::System.Web.UI.WebControls.ListBox listSelCols;
}
