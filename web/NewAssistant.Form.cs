using System.Data;
using System.Web.UI.WebControls;
using norviNia.Utility;

public partial class NewAssistant
{
    /// <summary>
    /// Adds the rows of a tree table to a drop-down list, each child after its parent (see
    /// BaseHelper.WebBindTreeInDropDownListRecursive): a row is a child of the row whose valueColumn equals its
    /// parentColumn, the top rows have parentColumn = rootValue; the item of selectedValue is selected. withTreeLines
    /// is the tree style the caller asks for (the lines are drawn in either case).
    /// </summary>
    public static void BindTreeInDropDownListRecursive(DropDownList ddl, DataTable table, string rowFilter, string parentColumn,
        string rootValue, bool ignoreCase, string textColumn, string valueColumn, string selectedValue, bool withTreeLines)
    {
        BaseHelper.WebBindTreeInDropDownListRecursive(ddl, table, rowFilter, null, null, parentColumn, rootValue, ignoreCase,
            textColumn, valueColumn, selectedValue, (short)(withTreeLines ? 111 : 0));
    }
}
