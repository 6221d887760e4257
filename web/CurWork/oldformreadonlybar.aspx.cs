/*
 * Backs a read-only page whose load handler does nothing.
 */
using System;
using System.Web.UI;

public partial class CurWork_ReadOnly : Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
    }
}
