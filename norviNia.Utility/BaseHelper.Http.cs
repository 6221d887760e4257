using System;
using System.IO;
using System.Net;
using System.Text;

namespace norviNia.Utility
{
    public partial class BaseHelper
    {
        /// <summary>
        /// Sends a request to url (POST of data when data is given, else GET; method overrides) with the cookies and
        /// returns the response text read in encoding, or null on failure (statusCode: the HTTP status, errorCode: the error).
        /// </summary>
        public static string SendHttpRequest(string url, CookieContainer cookies, string method, string contentType, string referer,
            byte[] data, Encoding encoding, ref int statusCode, ref string errorCode)
        {
            try
            {
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
                req.CookieContainer = cookies;
                req.Method = method ?? (data != null ? "POST" : "GET");
                req.Referer = referer;
                if (data != null)
                {
                    req.ContentType = contentType ?? "application/x-www-form-urlencoded";
                    req.ContentLength = data.Length;
                    using (Stream s = req.GetRequestStream())
                    {
                        s.Write(data, 0, data.Length);
                    }
                }
                using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
                using (StreamReader reader = new StreamReader(resp.GetResponseStream(), encoding))
                {
                    statusCode = (int)resp.StatusCode;
                    return reader.ReadToEnd();
                }
            }
            catch (WebException ex)
            {
                statusCode = ex.Response is HttpWebResponse ? (int)((HttpWebResponse)ex.Response).StatusCode : -1;
                errorCode = ex.Message;
                return null;
            }
        }
    }
}
