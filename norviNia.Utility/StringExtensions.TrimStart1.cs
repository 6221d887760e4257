namespace norviNia.Utility
{
    /// <summary>string 的扩展写法（与 BaseHelper 的同名方法相同）</summary>
    public static partial class StringExtensions
    {
        public static string TrimStart1(this string str, string start)
        {
            return BaseHelper.TrimStart1(str, start);
        }
    }
}
