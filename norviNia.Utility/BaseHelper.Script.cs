using System;
using System.Web;

namespace norviNia.Utility
{
    /// <summary>
    /// The client-script and file helpers of BaseHelper that take the current request
    /// (HttpContext.Current) instead of a page or response.
    /// </summary>
    public partial class BaseHelper
    {
        /// <summary>alert('msg'); as a script statement</summary>
        public static string WebGetAlertJS(string msg)
        {
            return string.Format("alert('{0}');", WebGetJsAlertMsgString(msg, false));
        }

        /// <summary>runs js at the end of the page</summary>
        public static void WebRegClientJS(string js)
        {
            RegisterStartupScript("clientjs" + Guid.NewGuid().ToString("N"), js);
        }

        /// <summary>runs js once the document has loaded</summary>
        public static void WebRunJSWhenDocReady(string js)
        {
            RegisterStartupScript("docready" + Guid.NewGuid().ToString("N"), string.Format(
                "(function(f){{if(window.addEventListener)window.addEventListener('load',f,false);else window.attachEvent('onload',f);}})(function(){{{0}}});", js));
        }

        /// <summary>sends a file to be shown by the browser; without endResponse the rest of the page is not sent</summary>
        public static void WebWriteFileToHttpResponse(string filePath, string mimeType, int bufferSize, bool endResponse)
        {
            WriteFileToHttpResponse(HttpContext.Current.Response, filePath, mimeType, bufferSize, endResponse);
            HttpContext.Current.Response.SuppressContent = true;
        }

        /// <summary>sends a file as a download; without endResponse the rest of the page is not sent</summary>
        public static void WebWriteFileToHttpResponseForDownload(string filePath, string responseFileName, int bufferSize, bool endResponse, bool gbHeader, bool gbContent)
        {
            WriteFileToHttpResponseForDownload(HttpContext.Current.Response, filePath, responseFileName, bufferSize, endResponse, gbHeader, gbContent);
            HttpContext.Current.Response.SuppressContent = true;
        }
    }
}
