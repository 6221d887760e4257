using System.Text.RegularExpressions;

namespace norviNia.Utility
{
    public partial class BaseHelper
    {
        /// <summary>a name usable unquoted in SQL: a letter, then letters, digits or underscores</summary>
        public static bool IsValidDatabaseIdentifier(string name)
        {
            return name != null && Regex.IsMatch(name, "^[A-Za-z][A-Za-z0-9_]*$");
        }

        /// <summary>str without one leading start (str itself when it does not begin with start)</summary>
        public static string TrimStart1(string str, string start)
        {
            if (str != null && !string.IsNullOrEmpty(start) && str.StartsWith(start))
            {
                return str.Substring(start.Length);
            }
            return str;
        }

        /// <summary>focuses (and selects) control id; when delay, only after the page's other scripts ran</summary>
        public static void WebTryFocusControl(string id, bool sel, bool delay)
        {
            if (!delay)
            {
                WebTryFocusControl(id, sel);
                return;
            }
            RegisterStartupScript("focus_" + id, string.Format(
                "setTimeout(function(){{try{{var o=document.getElementById('{0}');o.focus();{1}}}catch(e){{}}}},0);", id, sel ? "o.select();" : ""));
        }
    }
}
