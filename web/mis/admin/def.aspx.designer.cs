#pragma warning disable 1591

/// <summary>
/// mis_admin_def class.
/// </summary>
/// <remarks>
/// Auto-generated partial class.
/// </remarks>
public partial class mis_admin_def {
    
    /// <summary>
    /// theTree control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.TreeView theTree;
    
    /// <summary>
    /// form1 control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
