using System.Data;
using System.Web.UI.WebControls;
using norviNia.Utility;

public partial class NewAssistant
{
    /// <summary>恢复业务时时限的默认顺延方式（见 HandlerBll.resume）：顺延环节与业务的时限</summary>
    public const int LimitTimeResetMode_DefaultOption = 3;

    /// <summary>
    /// 把树形表的行按层次加入下拉框（见 BaseHelper.WebBindTreeInDropDownListRecursive，行以 valueColumn 为键）；
    /// noTreeLines 时各项的文字不带层次线
    /// </summary>
    public static void BindTreeInDropDownListRecursive(DropDownList ddl, DataTable table, string sort, string parentColumn, string rootValue,
        bool ignoreCase, string textColumn, string valueColumn, string selectedValue, bool noTreeLines)
    {
        int first = ddl.Items.Count;
        BaseHelper.WebBindTreeInDropDownListRecursive(ddl, table, null, sort, null, parentColumn, rootValue, ignoreCase, textColumn, valueColumn, selectedValue, 111);
        if (noTreeLines)
        {
            for (int i = first; i < ddl.Items.Count; i++)
            {
                ddl.Items[i].Text = ddl.Items[i].Text.TrimStart('│', '├', '└', '　');
            }
        }
    }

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
