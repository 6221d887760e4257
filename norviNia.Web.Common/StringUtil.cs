using System.Web;

namespace norviNia.Web.Common
{
    /// <summary>strings of the document viewer pages</summary>
    public class StringUtil
    {
        /// <summary>a document URL made fit to travel as one value of another URL's query (geturl=...)</summary>
        public static string ReplaceDocURLString(string url)
        {
            return HttpUtility.UrlEncode(url);
        }
    }
}
