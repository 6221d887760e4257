using System.Configuration;

namespace norviNia.EConsole.Common
{
    /// <summary>
    /// 控制台读取站点配置（Web.config 的 appSettings）与密码加密
    /// </summary>
    public partial class Utility
    {
        public static string GetNorviNiaWebCfgVal(string key)
        {
            // Returns null when the key is missing from appSettings.
            return ConfigurationManager.AppSettings[key];
        }

        public static bool ParseNorviNiaWebCfgBool(string key, bool defaultValue)
        {
            bool b;
            // A missing value, or one that is not "true"/"false" (case ignored), gives
            // defaultValue.
            return bool.TryParse(GetNorviNiaWebCfgVal(key), out b) ? b : defaultValue;
        }

        /// <summary>协作门户的根地址</summary>
        public static string ECOWebRootFullUrl
        {
            get { return norviNia.Web.Common.SysBizInfo.SysBizString.Instance.WebRootFullUrl; }
        }

        /// <summary>客户端IP对应的网卡地址（本机ARP表中查到时），查不到返回空串</summary>
        public static string GetMacForClient(string ip)
        {
            try
            {
                // This reads the Linux ARP table, whose columns are IP, HW type, flags, HW
                // address. The header line never matches an IP. Where the file is absent the
                // IOException is swallowed and "" is returned.
                foreach (string line in System.IO.File.ReadAllLines("/proc/net/arp"))
                {
                    string[] cols = line.Split(new char[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
                    if (cols.Length > 3 && cols[0] == ip)
                    {
                        return cols[3];
                    }
                }
            }
            catch (System.IO.IOException)
            {
            }
            return "";
        }

        /// <summary>密码的散列（format 为 "MD5" 或 "SHA1"）：UTF-8 字节的散列值，大写十六进制</summary>
        public static string EncryptPassword(string password, string format)
        {
            // Changing format changes every hash produced, so stored hashes made with the old
            // format no longer compare equal.
            return System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(password, format);
        }
    }
}
