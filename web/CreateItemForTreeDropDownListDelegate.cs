/*
 * Declares a callback type that builds one drop-down ListItem from a DataRowView row.
 */
using System.Web;
using System.Web.UI.WebControls;

public delegate ListItem CreateItemForTreeDropDownListDelegate(System.Data.DataRowView row);
