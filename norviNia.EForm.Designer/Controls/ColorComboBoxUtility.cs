/*
 * Settings for a color combo box: which set of colors it lists and how each color is shown.
 */
namespace norviNia.EForm.Designer.Controls
{
    #region ColorComboBoxColorTypes
    public enum ColorComboBoxColorTypes
    {
        System,
        Web,
        All
    }
    #endregion ColorComboBoxColorTypes

    #region ColorComboBoxViewTypes
    public enum ColorComboBoxViewTypes
    {
        Name,
        Web,
        RGB,
        HTML
    }
    #endregion ColorComboBoxViewTypes
}
