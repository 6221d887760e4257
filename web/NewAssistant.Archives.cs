using System.Web.UI.WebControls;

public partial class NewAssistant
{
    /// <summary>the class of a link by the importance of its work (no class for ordinary work)</summary>
    public static void setClassNameByImportance(WebControl ctrl, int importance)
    {
        setClassNameByImportance(ctrl, importance, true, false, null);
    }
}
