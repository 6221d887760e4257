public partial class mis_admin_tbs {
    
    /// <summary>
    /// form1 控件。
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    
    /// <summary>
    /// btnAdd 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Button btnAdd;
    
    /// <summary>
    /// btnEdit 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Button btnEdit;
    
    /// <summary>
    /// btnMove 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Button btnMove;
    
    /// <summary>
    /// btnDel 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Button btnDel;
    
    /// <summary>
    /// btnOrder 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Button btnOrder;
    
    /// <summary>
    /// btnRight 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Button btnRight;
    
    /// <summary>
    /// btnMsg 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Button btnMsg;
    
    /// <summary>
    /// btnCreateTable 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Button btnCreateTable;
    
    /// <summary>
    /// btnAddTable 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Button btnAddTable;
}
