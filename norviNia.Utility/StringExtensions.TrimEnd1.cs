namespace norviNia.Utility
{
    /// <summary>string 的扩展写法（与 BaseHelper 的同名方法相同）</summary>
    public static partial class StringExtensions
    {
        public static string TrimEnd1(this string str, string trimStr)
        {
            return BaseHelper.TrimEnd1(str, trimStr);
        }
    }
}
