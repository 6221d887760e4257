using System;
using System.Text;
using System.Web;

namespace norviNia.Utility
{
    public partial class BaseHelper
    {
        /// <summary>请求中 Cookie 的值，没有时为 null</summary>
        public static string WebGetCookieVal(string name)
        {
            HttpCookie c = HttpContext.Current.Request.Cookies[name];
            return c == null ? null : HttpUtility.UrlDecode(c.Value);
        }

        /// <summary>写入 Cookie（值按 URL 编码）</summary>
        public static void WebAddCookie(string name, string value, DateTime expires)
        {
            HttpCookie c = new HttpCookie(name, HttpUtility.UrlEncode(value ?? ""));
            c.Expires = expires;
            HttpContext.Current.Response.Cookies.Set(c);
        }

        /// <summary>删除 Cookie（使其过期）</summary>
        public static void WebDeleteCookie(string name)
        {
            HttpCookie c = new HttpCookie(name, "");
            c.Expires = DateTime.Now.AddDays(-1);
            HttpContext.Current.Response.Cookies.Set(c);
        }

        /// <summary>写入以 key 变换后的 Cookie（值的 UTF-8 字节与 key 异或后以 Base64 保存），WebGetEncodedCookieVal 取回</summary>
        public static void WebAddEncodedCookie(string name, string value, int key, DateTime expires)
        {
            WebAddCookie(name, Convert.ToBase64String(Xor(Encoding.UTF8.GetBytes(value ?? ""), key)), expires);
        }

        /// <summary>WebAddEncodedCookie 写入的 Cookie 的值，没有或无法还原时为 null</summary>
        public static string WebGetEncodedCookieVal(string name, int key)
        {
            string v = WebGetCookieVal(name);
            if (string.IsNullOrEmpty(v)) return v;
            try
            {
                return Encoding.UTF8.GetString(Xor(Convert.FromBase64String(v), key));
            }
            catch (FormatException)
            {
                return null;
            }
        }

        private static byte[] Xor(byte[] buf, int key)
        {
            for (int i = 0; i < buf.Length; i++)
            {
                buf[i] = (byte)(buf[i] ^ key);
            }
            return buf;
        }
    }
}
