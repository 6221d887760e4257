/*
 * Static helpers for a service host. They read settings either from the application's own config
 * or from a separate ECOServices.config file, and turn setting text into bool, int or long values
 * with fallbacks. They also build folder paths, write event log entries and percent-encode query
 * text. Path properties build on each other: ECOServicesRootPath feeds the config file path and
 * ECOWFMRootPath, and ECOWFMRootPath feeds the two XML config paths. Each read of
 * ECOServices.config opens the file again, and read failures give null or the default rather than
 * an exception.
 */
using System; using System.Collections.Generic; using System.Text; using System.Configuration; using System.Diagnostics; using System.IO; using norviNia.Core; using norviNia.Core.Database;
namespace norviNia.Services.Common {
    public class SrvHelper {
        /// <summary>
        /// writes a log to the event viewer
        /// </summary>
        public static bool WriteLogEntry(EventLog eventLog, string message, EventLogEntryType type) { try { eventLog.WriteEntry(message, type); return true; } catch { return false; } }

        /// <summary>
        /// returns a DatabaseHelper instance that is intialized by the ECOServices.config settings instead of web.config
        /// </summary>
        public static DatabaseHelper LoadDatabaseHelperForECOServices() {
            // Any exception from the DatabaseHelper constructor is swallowed, so callers get null
            // and must check for it.
            try {
                return new DatabaseHelper(ECOServicesConfigFilePath);
            } catch { }
            return null;
        }

        /// <summary>
        /// fetches a setting from the ECOServices.config
        /// </summary>
        public static string GetECOServicesCfg(string key) { try { if (File.Exists(ECOServicesConfigFilePath)) { var execFileMap = new ExeConfigurationFileMap(); execFileMap.ExeConfigFilename = ECOServicesConfigFilePath; var conf = ConfigurationManager.OpenMappedExeConfiguration(execFileMap, ConfigurationUserLevel.None); if (conf.AppSettings.Settings[key] != null) return conf.AppSettings.Settings[key].Value; } } catch { } return null; }
        /// <summary>
        /// fetches multiple settings from the ECOServices.config
        /// </summary>
        /// <param name="keys">setting keys eg: {"k1", "k2", ...}</param>
        public static string[] GetECOServicesCfgs(string[] keys) {
            try {
                if (File.Exists(ECOServicesConfigFilePath)) {
                    var execFileMap = new ExeConfigurationFileMap(); execFileMap.ExeConfigFilename = ECOServicesConfigFilePath;
                    var conf = ConfigurationManager.OpenMappedExeConfiguration(execFileMap, ConfigurationUserLevel.None);
                    // The result is aligned by index with keys, and a missing key adds "" rather
                    // than null. For example, {"a", "missing"} gives {"1", ""} when only "a" is
                    // set to "1". A missing file or a read error returns null for the whole array.
                    var sets = new List<string>(); foreach (string key in keys) { if (conf.AppSettings.Settings[key] == null) { sets.Add(""); continue; }; sets.Add(conf.AppSettings.Settings[key].Value); } return sets.ToArray();
                }
            } catch { } return null;
        }
        /// <summary>
        /// After trimming, only "1" or "true" (in any case) give true. Any other non-blank text,
        /// such as "yes", gives false rather than defVal, and only a blank or absent value gives
        /// defVal.
        /// </summary>
        public static bool ParseConfigBoolean(string name, bool defVal) { var val = ConfigurationManager.AppSettings[name]; if (val == null || val.Trim() == "") return defVal; return val.Trim() == "1" || val.Trim().ToLower() == "true"; }
        /// <summary>
        /// TryParse fails on an absent (null) or non-numeric value, so both cases return defVal.
        /// </summary>
        public static int ParseConfigInt32(string name, int defVal) { int num; if (int.TryParse(ConfigurationManager.AppSettings[name], out num)) return num; return defVal; }
        public static long ParseConfigInt64(string name, long defVal) { long num; if (long.TryParse(ConfigurationManager.AppSettings[name], out num)) return num; return defVal; }
        /// <summary>
        /// Follows the same rules as ParseConfigBoolean but reads ECOServices.config, so a missing
        /// file or a failed read also yields defVal.
        /// </summary>
        public static bool ParseSrvConfigBoolean(string name, bool defVal) { var val = GetECOServicesCfg(name); if (val == null || val.Trim() == "") return defVal; return val.Trim() == "1" || val.Trim().ToLower() == "true"; }
        public static int ParseSrvConfigInt32(string name, int defVal) { int num; if (int.TryParse(GetECOServicesCfg(name), out num)) return num; return defVal; }
        public static long ParseSrvConfigInt64(string name, long defVal) { long num; if (long.TryParse(GetECOServicesCfg(name), out num)) return num; return defVal; }
        /// <summary>
        /// returns root path of eCOServices folder
        /// </summary>
        public static string ECOServicesRootPath { get { var dinf = new System.IO.DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); if (dinf.Parent != null) dinf = dinf.Parent; return dinf.FullName.TrimEnd('\\'); } }
        /// <summary>
        /// The root is the parent of the base directory. A base of C:\svc\bin\ gives root C:\svc,
        /// so this path resolves to C:\svc\ECOServices.config.
        /// </summary>
        public static string ECOServicesConfigFilePath { get { return ECOServicesRootPath + "\\ECOServices.config"; } }
        /// <summary>
        /// A missing or unparsable value leaves interv at 0 because TryParse sets its out value to
        /// 0 on failure. Negative values are raised to 0.
        /// </summary>
        public static int EventLogMinInterval { get { int interv; int.TryParse(GetECOServicesCfg("ECOServices.EventLogMinInterval"), out interv); if (interv < 0) interv = 0; return interv; } }
        /// <summary>
        /// returns root path of workflow folder
        /// </summary>
        public static string ECOWFMRootPath { get { var dinf = new System.IO.DirectoryInfo(ECOServicesRootPath); if (dinf.Parent != null) dinf = dinf.Parent; return dinf.FullName.TrimEnd('\\'); } }
        /// <summary>
        /// ECOWFMRootPath goes one folder above the services root. A base of C:\wf\svc\bin gives
        /// C:\wf, so this path resolves to C:\wf\files\configs\fileio.xml.
        /// </summary>
        public static string FSConfigFilePath { get { return string.Format("{0}\\files\\configs\\fileio.xml", ECOWFMRootPath); } }
        public static string AttachTypeConfigFilePath { get { return string.Format("{0}\\files\\configs\\attachtypes.xml", ECOWFMRootPath); } }
        /// <summary>
        /// replaces querystring values
        /// </summary>
        public static string ReplaceQueryValues(string str) {
            // Null and empty input both return "", never null.
            if (str == null || str.Length == 0) return "";
            string fStr = "", fChr = "";
            // Each listed character becomes % followed by its two-digit hex code, and all other
            // characters pass through unchanged. For example, "a b&c" becomes "a%20b%26c". Because
            // "%" is itself encoded, text that is already escaped, such as "%20", becomes "%2520".
            for (int i = 0; i < str.Length; i++) { fChr = str.Substring(i, 1); switch (fChr) { case " ": fStr += "%20"; break; case "#": fStr += "%23"; break; case "%": fStr += "%25"; break; case "&": fStr += "%26"; break; case "*": fStr += "%2A"; break; case "+": fStr += "%2B"; break; case "=": fStr += "%3D"; break; case "\\": fStr += "%5C"; break; case "'": fStr += "%27"; break; case "\"": fStr += "%22"; break; case "?": fStr += "%3F"; break; case "/": fStr += "%2F"; break; case "<": fStr += "%3C"; break; case ">": fStr += "%3E"; break; default: fStr += fChr; break; } }
            return fStr;
        }
    }
}
