using System;

/// <summary>
/// Department-admin console menu; the tree is in the markup, and BasePage checks the login.
/// </summary>
public partial class DepAdmin_Menu : BasePage
{
}
