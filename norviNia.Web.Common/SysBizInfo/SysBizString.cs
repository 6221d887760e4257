using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Web;
using norviNia.Utility;

namespace norviNia.Web.Common.SysBizInfo
{
    /// <summary>
    /// The site's business settings, read from the appSettings of Web.config (key = property name);
    /// a missing or unreadable value gives the default named at each property.
    /// </summary>
    public partial class SysBizString
    {
        private static readonly SysBizString _instance = new SysBizString();

        public static SysBizString Instance
        {
            get { return _instance; }
        }

        public bool ParseConfigBoolean(string name, bool defVal)
        {
            return BaseHelper.ParseConfigValueBoolean(name, defVal);
        }

        public int ParseConfigInt32(string name, int defVal)
        {
            return BaseHelper.ParseConfigValueInt32(name, defVal);
        }

        private static string ConfigString(string name, string defVal)
        {
            string val = ConfigurationManager.AppSettings[name];
            return val == null ? defVal : val;
        }

        #region database and organisation

        /// <summary>command timeout in seconds (default 30)</summary>
        public int DBCommandTimeout { get { return ParseConfigInt32("DBCommandTimeout", 30); } }

        /// <summary>OID of the root department (default the one the code names, 5000)</summary>
        public long DepRoot { get { return BaseHelper.ParseConfigValueInt64("DepRoot", norviNia.Core.PublicAssistant.RootDeptOID); } }

        /// <summary>OID of the public department business catalog; 0 or less: none</summary>
        public long PublicDeptCatalogOID { get { return BaseHelper.ParseConfigValueInt64("PublicDeptCatalogOID", 0); } }

        #endregion

        #region process rights and time limits

        public bool AllowInitiatorCancelProcess { get { return ParseConfigBoolean("AllowInitiatorCancelProcess", false); } }
        public bool AllowInitiatorSuspendProcess { get { return ParseConfigBoolean("AllowInitiatorSuspendProcess", false); } }
        public bool AllowInitiatorModifyWkImp { get { return ParseConfigBoolean("AllowInitiatorModifyWkImp", false); } }
        public bool AllowMonitorCancelProcess { get { return ParseConfigBoolean("AllowMonitorCancelProcess", true); } }
        public bool AllowMonitorSuspendProcess { get { return ParseConfigBoolean("AllowMonitorSuspendProcess", true); } }
        public bool AllowMonitorModifyWkImp { get { return ParseConfigBoolean("AllowMonitorModifyWkImp", true); } }
        public bool AllowPerformerCancelProcess { get { return ParseConfigBoolean("AllowPerformerCancelProcess", false); } }
        public bool AllowPerformerSuspendProcess { get { return ParseConfigBoolean("AllowPerformerSuspendProcess", false); } }

        /// <summary>whether processes without a business definition get a time limit</summary>
        public bool FreeTimeLimitEnabled { get { return ParseConfigBoolean("FreeTimeLimitEnabled", true); } }

        /// <summary>0: as the activity is set, 1: always read-only, 2: read-only where the activity has a limit</summary>
        public int BizTimeLimitReadOnlyMode { get { return ParseConfigInt32("BizTimeLimitReadOnlyMode", 0); } }

        /// <summary>"D": days, "H": hours, else minutes</summary>
        public string TimeLimitPrecision { get { return ConfigString("TimeLimitPrecision", "M").Trim().ToUpper(); } }

        /// <summary>format of a time limit shown in the pages</summary>
        public string TimeLimitUIFormat { get { return ConfigString("TimeLimitUIFormat", "yyyy-MM-dd HH:mm"); } }

        /// <summary>tip of a delayed process; {0} is the limit</summary>
        public string ProcDelayedTipFmt { get { return ConfigString("ProcDelayedTipFmt", "已超过办理时限({0})"); } }

        /// <summary>text of a process limit; {0} is the limit</summary>
        public string ProcDelayedTipFmt2 { get { return ConfigString("ProcDelayedTipFmt2", "办理时限：{0}"); } }

        /// <summary>"1" shows the assignment OIDs in the trace lists</summary>
        public string ShowAssignOID { get { return ConfigString("ShowAssignOID", "0").Trim(); } }

        /// <summary>how many performers a work list shows; 0 or less: all</summary>
        public int HowManyPerformersInWorkList { get { return ParseConfigInt32("HowManyPerformersInWorkList", 0); } }

        #endregion

        #region pages

        public int attachwindefw { get { return ParseConfigInt32("attachwindefw", 800); } }
        public int attachwindefh { get { return ParseConfigInt32("attachwindefh", 600); } }

        public int MultiLineTextRowsInInputUI { get { return ParseConfigInt32("MultiLineTextRowsInInputUI", 4); } }

        /// <summary>version of the document-frame control; null when not set</summary>
        public string OFramerOCXVersion { get { return ConfigurationManager.AppSettings["OFramerOCXVersion"]; } }

        /// <summary>the instant-message server (setting ECOIM.RemotingURL)</summary>
        public string SysIMServerURL { get { return ConfigString("ECOIM.RemotingURL", ""); } }

        /// <summary>address of the admin console site</summary>
        public string ECOConsoleRootFullUrl { get { return ConfigString("ECOConsoleRootFullUrl", WebRootFullUrl).TrimEnd('/'); } }

        /// <summary>address of the server of archived files of a time; the site itself when not set</summary>
        public string SysArchiveFileServerURL(DateTime archiveTime)
        {
            return ConfigString("ArchiveFileServerURL", WebRootFullUrl).TrimEnd('/');
        }

        public string ReplaceForInnerText(string str)
        {
            return BaseHelper.WebReplaceForInnerText(str);
        }

        /// <summary>
        /// names of the built-in columns of business data tables (setting xbizDataBuildInCols,
        /// comma separated), trimmed, upper case, each once
        /// </summary>
        public List<string> xbizDataBuildInCols
        {
            get
            {
                List<string> cols = new List<string>();
                foreach (string c in ConfigString("xbizDataBuildInCols", "").Split(','))
                {
                    if (c.Trim() != "" && !cols.Contains(c.Trim().ToUpper()))
                    {
                        cols.Add(c.Trim().ToUpper());
                    }
                }
                return cols;
            }
        }

        #endregion

        #region site paths and configuration files

        public string WebRootFullUrl { get { return BaseHelper.WebRootFullUrl; } }

        public string WebRootPhysicalPath { get { return BaseHelper.WebRootPhysicalPath; } }

        /// <summary>the file-store configuration (attachment and archive folders), in files\configs two levels above the site</summary>
        public string FSConfigFilePath
        {
            get { return WebRootPhysicalPath + "\\..\\..\\files\\configs\\fileio.xml"; }
        }

        /// <summary>configuration of the background services (setting ECOServicesConfigFile); null when absent</summary>
        public Configuration norviNiaServicesConfiguration
        {
            get { return OpenConfiguration(ConfigurationManager.AppSettings["ECOServicesConfigFile"]); }
        }

        /// <summary>configuration handed to the desktop client (setting ECOSConfigFile); null when absent</summary>
        public Configuration ECOSConfiguration
        {
            get { return OpenConfiguration(ConfigurationManager.AppSettings["ECOSConfigFile"]); }
        }

        public string GetConfigVal(Configuration config, string key)
        {
            if (config == null || config.AppSettings.Settings[key] == null)
            {
                return null;
            }
            return config.AppSettings.Settings[key].Value;
        }

        private static Configuration OpenConfiguration(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return null;
            }
            if (!Path.IsPathRooted(fileName) && HttpContext.Current != null)
            {
                fileName = HttpContext.Current.Server.MapPath(fileName);
            }
            if (!File.Exists(fileName))
            {
                return null;
            }
            ExeConfigurationFileMap map = new ExeConfigurationFileMap();
            map.ExeConfigFilename = fileName;
            return ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
        }

        #endregion

        #region signed-in user (session values set at login)

        private static object SessionValue(string name)
        {
            if (HttpContext.Current == null || HttpContext.Current.Session == null)
            {
                return null;
            }
            return HttpContext.Current.Session[name];
        }

        public long CurrentUserOID
        {
            get
            {
                long oid;
                long.TryParse(SessionValue("UserOid") + "", out oid);
                return oid;
            }
        }

        public string CurrentUserCNName { get { return SessionValue("UserCNName") + ""; } }

        public string CurrentUserDeptPathName { get { return SessionValue("userDeptPathName") + ""; } }

        /// <summary>last part of the department path: "a\b\" gives "b"</summary>
        public string CurrentUserDeptName
        {
            get { return BaseHelper.GetSubStringAfterLastOf(CurrentUserDeptPathName.TrimEnd('\\'), "\\"); }
        }

        #endregion
    }
}
