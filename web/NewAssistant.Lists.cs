using System.Web.UI.WebControls;

public partial class NewAssistant
{
    /// <summary>恢复业务时时限的默认处理方式（见 ProcessController.Resume）：运行中环节的时限按定义自现在起重新计算</summary>
    public const int LimitTimeResetMode_DefaultOption = 3;

    /// <summary>在树形下拉框最前面加入树的根一项</summary>
    public static void InsertTopItemInTreeDropDownList(DropDownList ddl, string text, string value, bool selected)
    {
        ListItem li = new ListItem(text, value);
        ddl.Items.Insert(0, li);
        if (selected)
        {
            ddl.ClearSelection();
            li.Selected = true;
        }
    }

    /// <summary>按紧急程度的样式属性（没有默认样式）</summary>
    public static string getClassAttrByImportance(int importance, bool isLink, bool delayed)
    {
        return getClassAttrByImportance(importance, isLink, delayed, null);
    }
}
