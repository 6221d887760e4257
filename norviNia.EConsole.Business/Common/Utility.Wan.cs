using System.Net;
using System.Web;

namespace norviNia.EConsole.Common
{
    public partial class Utility
    {
        /// <summary>当前请求是否来自外网（客户端地址不是本机或内网地址）</summary>
        public static bool isFromWan
        {
            get
            {
                IPAddress ip;
                // Outside a request, or with an address that does not parse, the request counts as
                // local.
                if (HttpContext.Current == null || !IPAddress.TryParse(HttpContext.Current.Request.UserHostAddress, out ip))
                {
                    return false;
                }
                if (IPAddress.IsLoopback(ip) || ip.IsIPv6LinkLocal || ip.IsIPv6SiteLocal)
                {
                    return false;
                }
                byte[] b = ip.GetAddressBytes();
                // Any other non-IPv4 address counts as external.
                if (b.Length != 4)
                {
                    return true;
                }
                // This excludes 10/8, 172.16/12, 192.168/16 and 169.254/16.
                return !(b[0] == 10 || (b[0] == 172 && b[1] >= 16 && b[1] <= 31) || (b[0] == 192 && b[1] == 168) || (b[0] == 169 && b[1] == 254));
            }
        }
    }
}
