public partial class Biz_xbizdataindex {
    protected global::System.Web.UI.WebControls.TreeView theTree;
    protected global::System.Web.UI.WebControls.DropDownList ddlStartTimeHH;
    protected global::System.Web.UI.WebControls.DropDownList ddlStartTimeMM;
    protected global::System.Web.UI.WebControls.DropDownList ddlEndTimeHH;
    protected global::System.Web.UI.WebControls.DropDownList ddlEndTimeMM;
    protected global::System.Web.UI.WebControls.HyperLink lnkDicItems;
}
