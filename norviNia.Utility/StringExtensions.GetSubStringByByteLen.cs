namespace norviNia.Utility
{
    public static partial class StringExtensions
    {
        public static string GetSubStringByByteLen(this string str, int startByteIndex, int byteLen)
        {
            return BaseHelper.GetSubStringByByteLen(str, startByteIndex, byteLen);
        }

        /// <summary>HttpRequest 的扩展写法（与 BaseHelper 的同名方法相同）</summary>
        public static string GetClientIPInHttpRequest(this System.Web.HttpRequest request)
        {
            return BaseHelper.GetClientIPInHttpRequest(request);
        }
    }
}
