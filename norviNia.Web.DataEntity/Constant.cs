namespace norviNia.Web.DataEntity
{
    /// <summary>The separators of the parameters handed to a control's method by name (BasePage.CallCtrlMethod)</summary>
    public static class Constant
    {
        /// <summary>Between a parameter's name and its value</summary>
        public const string ParamSepWord = "\u001f";

        /// <summary>Between two parameters</summary>
        public const string ParamSepTop = "\u001e";
    }
}
