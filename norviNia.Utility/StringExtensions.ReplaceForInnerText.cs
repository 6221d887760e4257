namespace norviNia.Utility
{
    public static partial class StringExtensions
    {
        public static string ReplaceForInnerText(this string str)
        {
            return BaseHelper.WebReplaceForInnerText(str);
        }
    }
}
