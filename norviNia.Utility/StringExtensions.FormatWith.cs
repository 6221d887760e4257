namespace norviNia.Utility
{
    public static partial class StringExtensions
    {
        /// <summary>string.Format 的扩展写法</summary>
        public static string FormatWith(this string format, params object[] args)
        {
            return string.Format(format, args);
        }
    }
}
