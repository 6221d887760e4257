/*
 * Static helpers for setup code: they write appSettings into any named .config file, delete a
 * registry value, and normalize address strings. FormulizeAllAddresses2 splits the web and console
 * addresses into a host and a virtual directory. It then passes all three addresses through
 * FormulizeNetAddressString, which accepts a host only if IsValidIp or IsValidNameString allows
 * it. The methods share no state and work only on their arguments.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Security.Permissions;
using System.Data.SqlClient;
using System.Configuration.Install;
using System.Text.RegularExpressions;
using Microsoft.Win32;
using System.Web;
using System.Windows.Forms;
namespace norviNia.Utility
{
    public partial class BaseHelper
    {
        /// <summary>   
        /// 保存方法到config配置文件   
        /// </summary>   
        /// <param name="configFileName">config配置文件名</param>   
        /// <param name="settings">config配置项</param>   
        /// <param name="addNew">当为true时，是新增一项，为false时，在原有的基础上做修改</param>   
        public static void SaveAppSettingsInConfigFile(string configFileName, Hashtable settings, bool addNew)
        {
            // Returns before the file is opened, so a null or empty table leaves the config file
            // untouched.
            if (settings == null || settings.Count == 0)
            {
                return;
            }

            // Mapping the file explicitly lets any path be opened, not only the running
            // executable's own config.
            ExeConfigurationFileMap configFile = new ExeConfigurationFileMap();
            configFile.ExeConfigFilename = configFileName;

            Configuration config = ConfigurationManager.OpenMappedExeConfiguration(configFile, ConfigurationUserLevel.None);

            //值为null时按空字符串保存
            string key;
            string val;
            object oVal;
            // The foreach casts each key to string, so a non-string key throws
            // InvalidCastException before Save runs and nothing is written.
            foreach (string str in settings.Keys)
            {
                key = str;
                val = "";
                oVal = settings[key];
                if(oVal != null)
                {
                    val = oVal.ToString();
                }
                // An existing key is always overwritten, whatever addNew is. addNew only decides
                // whether a missing key is created or silently skipped.
                if (config.AppSettings.Settings[key] == null)  //如果config文件中没有这一项   
                {
                    if (addNew)
                    {
                        config.AppSettings.Settings.Add(key, val);
                    }
                }
                else
                    config.AppSettings.Settings[key].Value = val;
            }

            //保存设置   
            config.Save();
        }
        /// <summary>
        /// Returns null when the value was deleted or when the subkey or value does not exist. For
        /// any other failure it returns the exception message instead of throwing.
        /// </summary>
        public static string DeleteRegSubKeyVal(Microsoft.Win32.RegistryKey rootKey, string subKey, string name)
        {
            Microsoft.Win32.RegistryKey key = null;
            try
            {
                key = rootKey.OpenSubKey(subKey, true);
                if (key != null)
                {
                    // Passing false makes a missing value a no-op rather than an exception.
                    key.DeleteValue(name, false);
                }
                return null;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
            finally
            {
                if (key != null)
                {
                    key.Close();
                }
            }
        }

        /// <summary>
        /// Example: webAddress "host:8080/app/" gives virDirNameNorvinia "app" and webAddress
        /// "host:8080". "host/my-app" gives "norviNia" instead, because '-' is forbidden when no
        /// allowChars are passed.
        /// </summary>
        public static void FormulizeAllAddresses2(ref string serviceAddress, ref string webAddress, ref string consoleAddress, out string virDirNameNorvinia, out string virDirNameConsole)
        {
            virDirNameNorvinia = "";
            virDirNameConsole = "";
            // The > 0 test skips the split when '/' is the first character. Such an address keeps
            // its slash and FormulizeNetAddressString then turns it into null.
            if (webAddress != null && webAddress.IndexOf('/') > 0)
            {
                virDirNameNorvinia = webAddress.Substring(webAddress.IndexOf('/')).TrimStart('/').TrimEnd('/').Trim();
                if (virDirNameNorvinia != "" && !IsValidNameString(virDirNameNorvinia, true, null))
                {
                    virDirNameNorvinia = "norviNia";
                }
                webAddress = webAddress.Substring(0, webAddress.IndexOf('/')).Trim();
            }
            if (consoleAddress != null && consoleAddress.IndexOf('/') > 0)
            {
                virDirNameConsole = consoleAddress.Substring(consoleAddress.IndexOf('/')).TrimStart('/').TrimEnd('/').Trim();
                if (virDirNameConsole != "" && !IsValidNameString(virDirNameConsole, true, null))
                {
                    virDirNameConsole = "ECOConsole";
                }
                consoleAddress = consoleAddress.Substring(0, consoleAddress.IndexOf('/')).Trim();
            }

            // Only the service address drops its port; the web and console addresses keep any port
            // other than 80. Any of the three comes back null if it is invalid.
            serviceAddress = FormulizeNetAddressString(serviceAddress, true);
            webAddress = FormulizeNetAddressString(webAddress, false);
            consoleAddress = FormulizeNetAddressString(consoleAddress, false);
        }

        public static string FormulizeNetAddressString(string address, bool cutPort)
        {
            if (string.IsNullOrEmpty(address))
            {
                return null;
            }
            address = address.Trim();
            if (address == "")
            {
                return null;
            }

            int index;
            int port = 0;

            // Everything after the first colon is taken as the port, so a second colon makes
            // TryParse fail and the method returns null.
            index = address.IndexOf(':');
            if (index >= 0)
            {
                if (address.Length <= index + 1)
                {
                    return null;
                }
                string portstr = address.Substring(index + 1);
                address = address.Substring(0, index).Trim();
                if (address == "")
                {
                    return null;
                }
                if (!int.TryParse(portstr, out port) || port <= 0)
                {
                    return null;
                }
                if (port == 80)
                {
                    port = 0;
                }
            }

            if (!IsValidIp(address))
            {
                // A host that is not an IP passes if it holds no listed punctuation other than '-'
                // and '.'. "my-server.local" is accepted, and so is "my_server", since '_' is not
                // in the list.
                if (!IsValidNameString(address, false, new char[] { '-', '.' }))
                {
                    return null;
                }
            }
            if (port > 0 && !cutPort)
            {
                return address + ":" + port.ToString();
            }
            return address;
        }

        public static bool IsValidNameString(string str, bool asciiCharsOnly,char[] allowChars)
        {
            if(string.IsNullOrEmpty(str))
            {
                return false;
            }
            if(asciiCharsOnly)
            {
               // Only characters in this CJK ideograph range are rejected; other non-ASCII
               // characters still pass.
               if(Regex.IsMatch(str, "[\u4e00-\u9fa5]+"))
                {
                    return false;
                }
            }
            // These are the forbidden characters. allowChars removes entries from this set, and an
            // emptied set lets any non-empty string pass.
            string src = " `~!@#$%^&*()-+=\\|[]{};:'\",.<>?/\t\r\n";
            if (allowChars != null && allowChars.Length > 0)
            {
                foreach (char ch in allowChars)
                {
                    src = src.Replace(new string(ch, 1), "");
                }
            }
            if (src.Length > 0)
            {
                if (str.IndexOfAny(src.ToCharArray()) >= 0)
                {
                    return false;
                }
            }
            return true;
        }

        public static bool IsValidIp(string ip)
        {
            return System.Text.RegularExpressions.Regex.IsMatch(ip, "^(\\d{1,2}|1\\d\\d|2[0-4]\\d|25[0-5])\\.(\\d{1,2}|1\\d\\d|2[0-4]\\d|25[0-5])\\.(\\d{1,2}|1\\d\\d|2[0-4]\\d|25[0-5])\\.(\\d{1,2}|1\\d\\d|2[0-4]\\d|25[0-5])$");
        }

    }
}
