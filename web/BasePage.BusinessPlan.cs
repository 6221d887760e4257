using System.Web.UI.WebControls;

/// <summary>
/// Radio list helper of the business-plan pages, as the console's other base page (Base) has it.
/// </summary>
public partial class BasePage
{
    protected void SetRadioListByValue(RadioButtonList aradList, string aValue)
    {
        aradList.SelectedIndex = aradList.Items.IndexOf(aradList.Items.FindByValue(aValue));
    }
}
