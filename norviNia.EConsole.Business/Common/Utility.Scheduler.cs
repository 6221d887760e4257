namespace norviNia.EConsole.Common
{
    public partial class Utility
    {
        public static int ParseNorviNiaWebCfgInt(string key, int defaultValue)
        {
            int n;
            return int.TryParse(GetNorviNiaWebCfgVal(key), out n) ? n : defaultValue;
        }

        /// <summary>a value encoded for a query string or form post</summary>
        public static string ReplaceQueryValues(string str)
        {
            return System.Web.HttpUtility.UrlEncode(str ?? "");
        }
    }
}
