using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Web;
using System.Web.Configuration;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace norviNia.Utility
{
    /// <summary>
    /// The text, configuration and web helpers of BaseHelper that the pages and NewAssistant call.
    /// </summary>
    public partial class BaseHelper
    {
        #region configuration values

        /// <summary>"1" or "true" (any case, trimmed) is true; any other text is false; missing or blank gives defVal</summary>
        public static bool ParseConfigValueBoolean(string name, bool defVal)
        {
            string val = ConfigurationManager.AppSettings[name];
            if (val == null || val.Trim() == "")
            {
                return defVal;
            }
            return val.Trim() == "1" || val.Trim().ToLower() == "true";
        }

        public static int ParseConfigValueInt32(string name, int defVal)
        {
            int num;
            if (int.TryParse(ConfigurationManager.AppSettings[name], out num))
            {
                return num;
            }
            return defVal;
        }

        public static long ParseConfigValueInt64(string name, long defVal)
        {
            long num;
            if (long.TryParse(ConfigurationManager.AppSettings[name], out num))
            {
                return num;
            }
            return defVal;
        }

        #endregion

        #region strings

        /// <summary>
        /// Length in bytes as the pages count it: a character above U+00FF counts two bytes, any
        /// other one byte.
        /// </summary>
        private static int CharByteLen(char ch)
        {
            return ch > '\u00ff' ? 2 : 1;
        }

        public static string GetSubStringByByteLen(string str, int startByteIndex, int byteLen)
        {
            return GetSubStringByByteLen(str, startByteIndex, byteLen, null);
        }

        /// <summary>
        /// The characters of str that lie within byteLen bytes from startByteIndex (a two-byte
        /// character is never split). When characters are left after the cut, suffix is appended.
        /// Null gives "".
        /// </summary>
        public static string GetSubStringByByteLen(string str, int startByteIndex, int byteLen, string suffix)
        {
            if (string.IsNullOrEmpty(str) || byteLen <= 0)
            {
                return "";
            }
            int pos = 0;
            int i = 0;
            while (i < str.Length && pos < startByteIndex)
            {
                pos += CharByteLen(str[i]);
                i++;
            }
            int start = i;
            int len = 0;
            while (i < str.Length && len + CharByteLen(str[i]) <= byteLen)
            {
                len += CharByteLen(str[i]);
                i++;
            }
            string sub = str.Substring(start, i - start);
            if (i < str.Length && !string.IsNullOrEmpty(suffix))
            {
                sub += suffix;
            }
            return sub;
        }

        /// <summary>
        /// Cuts a long str: its first characters within maxByteLen bytes counting the suffix, the suffix, then its last
        /// tailByteLen bytes (none when 0). A string that fits in maxByteLen + tailByteLen bytes is returned as it is.
        /// </summary>
        public static string CutStringByByteLen(string str, int maxByteLen, int tailByteLen, string suffix)
        {
            if (string.IsNullOrEmpty(str))
            {
                return "";
            }
            suffix = suffix ?? "";
            int len = 0;
            foreach (char ch in str)
            {
                len += CharByteLen(ch);
            }
            if (len <= maxByteLen + tailByteLen)
            {
                return str;
            }
            int suffixLen = 0;
            foreach (char ch in suffix)
            {
                suffixLen += CharByteLen(ch);
            }
            string tail = "";
            for (int i = str.Length - 1, n = 0; i >= 0 && n + CharByteLen(str[i]) <= tailByteLen; i--)
            {
                n += CharByteLen(str[i]);
                tail = str[i] + tail;
            }
            return GetSubStringByByteLen(str, 0, maxByteLen - suffixLen, null) + suffix + tail;
        }

        /// <summary>the part of s after the last occurrence of search; s itself when search is absent</summary>
        public static string GetSubStringAfterLastOf(string s, string search)
        {
            if (s == null)
            {
                return "";
            }
            int idx = string.IsNullOrEmpty(search) ? -1 : s.LastIndexOf(search);
            if (idx < 0)
            {
                return s;
            }
            return s.Substring(idx + search.Length);
        }

        /// <summary>removes one trailing occurrence of trimStr (not characters, as string.TrimEnd does)</summary>
        public static string TrimEnd1(string str, string trimStr)
        {
            if (str == null || string.IsNullOrEmpty(trimStr) || !str.EndsWith(trimStr))
            {
                return str;
            }
            return str.Substring(0, str.Length - trimStr.Length);
        }

        public static string ByteToHexString(byte[] buf)
        {
            if (buf == null)
            {
                return "";
            }
            StringBuilder sb = new StringBuilder(buf.Length * 2);
            foreach (byte b in buf)
            {
                sb.Append(b.ToString("X2"));
            }
            return sb.ToString();
        }

        /// <summary>two hex digits a byte; an odd last digit is dropped</summary>
        public static byte[] HexStringToByte(string hexString)
        {
            hexString = (hexString ?? "").Trim();
            byte[] buf = new byte[hexString.Length / 2];
            for (int i = 0; i < buf.Length; i++)
            {
                buf[i] = Convert.ToByte(hexString.Substring(i * 2, 2), 16);
            }
            return buf;
        }

        public static string GetExceptionMsg(Exception ex)
        {
            if (ex == null)
            {
                return "";
            }
            string msg = ex.Message;
            for (Exception inner = ex.InnerException; inner != null; inner = inner.InnerException)
            {
                msg += "\r\n" + inner.Message;
            }
            return msg;
        }

        /// <summary>"2天3小时5分钟"; parts that are 0 are left out; 0 or less gives "0分钟"</summary>
        public static string MinutesToTimeTextDescription(long minutes)
        {
            if (minutes <= 0)
            {
                return "0分钟";
            }
            string str = "";
            if (minutes / 1440 > 0) str += (minutes / 1440) + "天";
            if (minutes % 1440 / 60 > 0) str += (minutes % 1440 / 60) + "小时";
            if (minutes % 60 > 0) str += (minutes % 60) + "分钟";
            return str;
        }

        public static string FormatFileSizeInMB(long size)
        {
            return string.Format("{0:0.##}MB", size / 1048576.0);
        }

        /// <summary>joins two filter expressions with "and"; an empty one is left out</summary>
        public static string ConnectAndFilters(string ft1, string ft2)
        {
            return ConnectFilters(ft1, ft2, "and");
        }

        public static string ConnectOrFilters(string ft1, string ft2)
        {
            return ConnectFilters(ft1, ft2, "or");
        }

        private static string ConnectFilters(string ft1, string ft2, string op)
        {
            ft1 = (ft1 ?? "").Trim();
            ft2 = (ft2 ?? "").Trim();
            if (ft1 == "")
            {
                return ft2;
            }
            if (ft2 == "")
            {
                return ft1;
            }
            return string.Format("({0}) {1} ({2})", ft1, op, ft2);
        }

        #endregion

        #region text for html and javascript

        /// <summary>text for the inside of an html element: &amp; &lt; &gt; " encoded, line breaks as &lt;br /&gt;</summary>
        public static string WebReplaceForInnerText(string str)
        {
            if (str == null)
            {
                return "";
            }
            return str.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;")
                .Replace("\r\n", "<br />").Replace("\n", "<br />");
        }

        /// <summary>text for an attribute or a javascript string in an href: quotes escaped</summary>
        public static string WebReplaceQuotsForHrefText(string str)
        {
            if (str == null)
            {
                return "";
            }
            return str.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\"", "&quot;");
        }

        /// <summary>escapes the characters that break a query-string value (%, &amp;, =, quotes, ...)</summary>
        public static string WebReplaceQueryValues(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return "";
            }
            StringBuilder sb = new StringBuilder();
            foreach (char ch in str)
            {
                if (" #%&*+=\\'\"?/<>".IndexOf(ch) >= 0)
                {
                    sb.AppendFormat("%{0:X2}", (int)ch);
                }
                else
                {
                    sb.Append(ch);
                }
            }
            return sb.ToString();
        }

        public static string WebEncodeURLForQueryString(string url)
        {
            return HttpUtility.UrlEncode(url ?? "");
        }

        /// <summary>decodes a string encoded by javascript escape()/encodeURIComponent()</summary>
        public static string WebDecodeStringEncodedByJS(string str)
        {
            if (str == null)
            {
                return "";
            }
            return HttpUtility.UrlDecode(str.Replace("+", "%2B"));
        }

        /// <summary>text for alert('...'): backslash, quotes and line breaks escaped</summary>
        public static string WebGetJsAlertMsgString(string msg)
        {
            return WebGetJsAlertMsgString(msg, false);
        }

        public static string WebGetJsAlertMsgString(string msg, bool noCarriageReturn)
        {
            msg = (msg ?? "").Replace("\\", "\\\\").Replace("'", "\\'").Replace("\"", "\\\"");
            if (noCarriageReturn)
            {
                return msg.Replace("\r\n", " ").Replace("\r", " ").Replace("\n", " ");
            }
            return msg.Replace("\r\n", "\\n").Replace("\r", "\\n").Replace("\n", "\\n");
        }

        /// <summary>as WebGetJsAlertMsgString, for an href attribute quoted by the other quote</summary>
        public static string WebGetJsAlertMsgStringForHref(string msg, bool noCarriageReturn, bool isAlertMsgQuotedBySingle)
        {
            string str = WebGetJsAlertMsgString(msg, noCarriageReturn);
            return isAlertMsgQuotedBySingle ? str.Replace("\\\"", "&quot;") : str.Replace("\\'", "&#39;");
        }

        #endregion

        #region the current request and response

        private static Page CurrentPage
        {
            get { return HttpContext.Current == null ? null : HttpContext.Current.Handler as Page; }
        }

        private static void RegisterStartupScript(string key, string js)
        {
            Page page = CurrentPage;
            if (page != null)
            {
                page.ClientScript.RegisterStartupScript(page.GetType(), key, js, true);
            }
        }

        public static void WebAlert(string msg)
        {
            RegisterStartupScript("alert" + Guid.NewGuid().ToString("N"),
                string.Format("alert('{0}');", WebGetJsAlertMsgString(msg, false)));
        }

        // Under Mono the page sometimes goes on after Response.End (the request is only completed, or the thread's
        // abort is lost in the pages' own catch blocks) and renders after the text: what was written is sent first
        // and the rest of the response is dropped.
        private static void SendAndDropTheRest(HttpResponse response)
        {
            response.Flush();
            response.SuppressContent = true;
        }

        /// <summary>clears what the response holds, writes err in red and ends the response</summary>
        public static void WebClearResponseAndShowError(string err)
        {
            HttpResponse response = HttpContext.Current.Response;
            try
            {
                response.ClearHeaders();
                response.ClearContent();
                response.Clear();
                if (err != null)
                {
                    response.Write(string.Format(@"<span style=""font-size: 11pt; color: Red"">{0}</span>", WebReplaceForInnerText(err)));
                }
                SendAndDropTheRest(response);
                response.End();
            }
            catch
            {
            }
        }

        /// <summary>replaces the response with txt and ends it</summary>
        public static void WebSetResponseText(string txt)
        {
            HttpResponse response = HttpContext.Current.Response;
            try
            {
                response.Clear();
                response.Write(txt);
                SendAndDropTheRest(response);
                response.End();
            }
            catch
            {
            }
        }

        public static void WebCloseWindow()
        {
            WebCloseWindow(null, null, false);
        }

        public static void WebCloseWindow(string msg, string retVal)
        {
            WebCloseWindow(msg, retVal, false);
        }

        /// <summary>shows msg (when given), hands retVal back to the opener and closes the (top) window</summary>
        public static void WebCloseWindow(string msg, string retVal, bool topWin)
        {
            string js = "";
            if (!string.IsNullOrEmpty(msg))
            {
                js += string.Format("alert('{0}');", WebGetJsAlertMsgString(msg, false));
            }
            if (retVal != null)
            {
                js += string.Format("window.returnValue='{0}';", WebGetJsAlertMsgString(retVal, false));
            }
            js += topWin ? "window.top.close();" : "window.close();";
            RegisterStartupScript("closewin", js);
        }

        public static void WebTryFocusControl(string id)
        {
            WebTryFocusControl(id, false);
        }

        public static void WebTryFocusControl(string id, bool sel)
        {
            RegisterStartupScript("focus_" + id, string.Format(
                "try{{var o=document.getElementById('{0}');o.focus();{1}}}catch(e){{}}", id, sel ? "o.select();" : ""));
        }

        /// <summary>the page must be opened as a dialog (window.dialogArguments), else it closes</summary>
        public static void WebRegJSMustInDialog()
        {
            RegisterStartupScript("mustindlg", "if(typeof(window.dialogArguments)=='undefined' && !window.opener){window.location='about:blank';}");
        }

        /// <summary>the page must stand in a frame, else it is left</summary>
        public static void WebRegJSMustInFrame()
        {
            RegisterStartupScript("mustinfrm", "if(window.top==window.self){window.location='about:blank';}");
        }

        public static void WebRegJSMustInDialogOrFrame()
        {
            RegisterStartupScript("mustindlgorfrm", "if(window.top==window.self && typeof(window.dialogArguments)=='undefined' && !window.opener){window.location='about:blank';}");
        }

        /// <summary>the values of the (selected, when checkSelected) items, comma separated</summary>
        public static string WebGetListControlValsStrCommaSeparated(ListControl ctrl, bool checkSelected)
        {
            List<ListItem> items = new List<ListItem>();
            foreach (ListItem item in ctrl.Items)
            {
                items.Add(item);
            }
            return WebGetListControlValsStrCommaSeparated(items, checkSelected);
        }

        public static string WebGetListControlValsStrCommaSeparated(List<ListItem> items, bool checkSelected)
        {
            List<string> vals = new List<string>();
            foreach (ListItem item in items)
            {
                if (!checkSelected || item.Selected)
                {
                    vals.Add(item.Value);
                }
            }
            return string.Join(",", vals.ToArray());
        }

        /// <summary>the posted form fields decoded with contentEncoding</summary>
        public static Dictionary<string, string> WebGetFormValuesInHttpRequest(Encoding contentEncoding)
        {
            HttpRequest request = HttpContext.Current.Request;
            request.ContentEncoding = contentEncoding;
            Dictionary<string, string> values = new Dictionary<string, string>();
            foreach (string key in request.Form.AllKeys)
            {
                if (key != null)
                {
                    values[key] = request.Form[key];
                }
            }
            return values;
        }

        /// <summary>the client address: the first X-Forwarded-For entry when a proxy sent one, else the peer</summary>
        public static string GetClientIPInHttpRequest(HttpRequest request)
        {
            string ip = request.ServerVariables["HTTP_X_FORWARDED_FOR"];
            if (!string.IsNullOrEmpty(ip))
            {
                ip = ip.Split(',')[0].Trim();
                if (ip != "")
                {
                    return ip;
                }
            }
            return request.UserHostAddress;
        }

        public class ClientInfo
        {
            public string ip;
            public string OSAndBrowser;
        }

        public static ClientInfo GetClientInfoInHttpRequest(HttpRequest request)
        {
            ClientInfo info = new ClientInfo();
            info.ip = GetClientIPInHttpRequest(request);
            HttpBrowserCapabilities browser = request.Browser;
            info.OSAndBrowser = browser == null ? request.UserAgent
                : string.Format("{0} {1} {2}", browser.Platform, browser.Browser, browser.Version);
            return info;
        }

        /// <summary>the first address of this machine (IPv4 unless allowIPv6); the loopback when none</summary>
        public static string GetFirstIP(bool allowIPv6)
        {
            try
            {
                foreach (IPAddress addr in Dns.GetHostAddresses(Dns.GetHostName()))
                {
                    if (!IPAddress.IsLoopback(addr) && (addr.AddressFamily == AddressFamily.InterNetwork
                        || allowIPv6 && addr.AddressFamily == AddressFamily.InterNetworkV6))
                    {
                        return addr.ToString();
                    }
                }
            }
            catch
            {
            }
            return "127.0.0.1";
        }

        /// <summary>the relative url from the requested page's folder to the site root: "." or "..", "../.." ...</summary>
        public static string GetRelativeUrlPathToRoot(HttpRequest request)
        {
            string rel = request.AppRelativeCurrentExecutionFilePath ?? "~/";
            int depth = rel.TrimStart('~', '/').Split('/').Length - 1;
            if (depth <= 0)
            {
                return ".";
            }
            List<string> parts = new List<string>();
            for (int i = 0; i < depth; i++)
            {
                parts.Add("..");
            }
            return string.Join("/", parts.ToArray());
        }

        /// <summary>maxRequestLength of httpRuntime in KB</summary>
        public static int WebCurrentMaxRequestLengthInKB
        {
            get
            {
                HttpRuntimeSection section = ConfigurationManager.GetSection("system.web/httpRuntime") as HttpRuntimeSection;
                return section == null ? 4096 : section.MaxRequestLength;
            }
        }

        public static string WebServerAddress
        {
            get
            {
                Uri url = HttpContext.Current.Request.Url;
                return url.IsDefaultPort ? url.Host : url.Host + ":" + url.Port;
            }
        }

        /// <summary>the virtual path of the site without a trailing "/" ("" at the server root)</summary>
        public static string WebRootVirtualPath
        {
            get { return HttpRuntime.AppDomainAppVirtualPath.TrimEnd('/'); }
        }

        public static string WebSiteRootFullUrl
        {
            get { return HttpContext.Current.Request.Url.Scheme + "://" + WebServerAddress; }
        }

        public static string WebRootFullUrl
        {
            get { return WebSiteRootFullUrl + WebRootVirtualPath; }
        }

        /// <summary>the folder of the site, without a trailing separator</summary>
        public static string WebRootPhysicalPath
        {
            get { return HttpRuntime.AppDomainAppPath.TrimEnd('\\', '/'); }
        }

        #endregion

        #region writing files to the response

        /// <summary>Content-Disposition value; with gbHeader the name is sent in GB2312 bytes, else url-encoded</summary>
        private static string ContentDisposition(HttpResponse response, string fileName, bool forceDownload, bool gbHeader)
        {
            if (gbHeader)
            {
                response.HeaderEncoding = Encoding.GetEncoding("GB2312");
            }
            else
            {
                fileName = HttpUtility.UrlPathEncode(fileName);
            }
            return string.Format("{0}; filename=\"{1}\"", forceDownload ? "attachment" : "inline", fileName);
        }

        private static void WriteStream(HttpResponse response, Stream stream, int bufferSize)
        {
            if (bufferSize <= 0)
            {
                bufferSize = 65536;
            }
            byte[] buf = new byte[bufferSize];
            int n;
            while ((n = stream.Read(buf, 0, buf.Length)) > 0 && response.IsClientConnected)
            {
                response.OutputStream.Write(buf, 0, n);
                response.Flush();
            }
        }

        private static void EndResponse(HttpResponse response, bool endResponse)
        {
            if (endResponse)
            {
                try
                {
                    response.End();
                }
                catch (System.Threading.ThreadAbortException)
                {
                }
            }
        }

        /// <summary>sends a file with its mime type, to be shown by the browser</summary>
        public static void WriteFileToHttpResponse(HttpResponse response, string filePath, string mimeType, int bufferSize, bool endResponse)
        {
            response.Clear();
            response.ContentType = string.IsNullOrEmpty(mimeType) ? "application/octet-stream" : mimeType;
            using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                response.AddHeader("Content-Length", fs.Length.ToString());
                WriteStream(response, fs, bufferSize);
            }
            EndResponse(response, endResponse);
        }

        public static void WriteBufferToHttpResponse(HttpResponse response, byte[] data, string mimeType, int bufferSize, bool endResponse)
        {
            response.Clear();
            response.ContentType = string.IsNullOrEmpty(mimeType) ? "application/octet-stream" : mimeType;
            response.AddHeader("Content-Length", data.Length.ToString());
            using (MemoryStream ms = new MemoryStream(data))
            {
                WriteStream(response, ms, bufferSize);
            }
            EndResponse(response, endResponse);
        }

        /// <summary>
        /// sends a file as a download named responseFileName (the file's own name when null);
        /// gbHeader: the name in GB2312, gbContent: text sent with charset GB2312
        /// </summary>
        public static void WriteFileToHttpResponseForDownload(HttpResponse response, string fileName, string responseFileName, int bufferSize, bool endResponse, bool gbHeader, bool gbContent)
        {
            if (string.IsNullOrEmpty(responseFileName))
            {
                responseFileName = Path.GetFileName(fileName.Replace('\\', Path.DirectorySeparatorChar));
            }
            response.Clear();
            response.ContentType = "application/octet-stream";
            if (gbContent)
            {
                response.Charset = "GB2312";
            }
            response.AddHeader("Content-Disposition", ContentDisposition(response, responseFileName, true, gbHeader));
            using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                response.AddHeader("Content-Length", fs.Length.ToString());
                WriteStream(response, fs, bufferSize);
            }
            EndResponse(response, endResponse);
        }

        public static void WriteBufferToHttpResponseForDownload(HttpResponse response, byte[] data, string responseFileName, int bufferSize, bool endResponse, bool gbHeader, bool gbContent)
        {
            response.Clear();
            response.ContentType = "application/octet-stream";
            if (gbContent)
            {
                response.Charset = "GB2312";
            }
            response.AddHeader("Content-Disposition", ContentDisposition(response, responseFileName ?? "", true, gbHeader));
            response.AddHeader("Content-Length", data.Length.ToString());
            using (MemoryStream ms = new MemoryStream(data))
            {
                WriteStream(response, ms, bufferSize);
            }
            EndResponse(response, endResponse);
        }

        #endregion

        #region images and tables

        /// <summary>draws txt on a white image fitted to it and returns the encoded image</summary>
        public static byte[] DrawTextIntoImageBuffer(string txt, Color fontColor, string fontName, float fontSizeInPoint, ImageFormat imageFormat)
        {
            using (Font font = new Font(string.IsNullOrEmpty(fontName) ? FontFamily.GenericSansSerif.Name : fontName, fontSizeInPoint))
            {
                SizeF size;
                using (Bitmap probe = new Bitmap(1, 1))
                using (Graphics g = Graphics.FromImage(probe))
                {
                    size = g.MeasureString(txt ?? "", font);
                }
                using (Bitmap bmp = new Bitmap(Math.Max(1, (int)Math.Ceiling(size.Width)), Math.Max(1, (int)Math.Ceiling(size.Height))))
                using (Graphics g = Graphics.FromImage(bmp))
                using (Brush brush = new SolidBrush(fontColor))
                using (MemoryStream ms = new MemoryStream())
                {
                    g.Clear(Color.White);
                    g.DrawString(txt ?? "", font, brush, 0, 0);
                    bmp.Save(ms, imageFormat);
                    return ms.ToArray();
                }
            }
        }

        /// <summary>
        /// Called for each row before it is written; may change the row's values. A non-null
        /// return is written as the row's html instead of its cells.
        /// </summary>
        public delegate string FormatDataTableHtmlDelegate(DataRowView drv, int drvIndex);

        /// <summary>
        /// An html table of the rows of dt that pass rowFilter, in sort order, with the columns
        /// startColIndex to endColIndex (inclusive; titles from colTitles where given), led by a row
        /// number column (rowNumColTitle, counting from rowNumStart; none when rowNumColTitle is
        /// null) and headed by title. Values are html-encoded unless valuesAreHtml; line breaks
        /// become newLineHtml.
        /// </summary>
        public static string FormatDataTableHtml(DataTable dt, string rowFilter, string sort, int startColIndex, int endColIndex,
            string[] colTitles, string[] colFormats, string rowNumColTitle, int rowNumStart, string title, string headStyle,
            bool valuesAreHtml, string rowHeadStyle, string newLineHtml, FormatDataTableHtmlDelegate rowCallback)
        {
            if (endColIndex < 0 || endColIndex >= dt.Columns.Count)
            {
                endColIndex = dt.Columns.Count - 1;
            }
            newLineHtml = newLineHtml ?? "<br />";
            Func<object, string> text = delegate (object val)
            {
                string s = val == null || val == DBNull.Value ? "" : val.ToString();
                if (!valuesAreHtml)
                {
                    s = s.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");
                }
                return s.Replace("\r\n", newLineHtml).Replace("\n", newLineHtml);
            };
            int colCount = endColIndex - startColIndex + 1 + (rowNumColTitle == null ? 0 : 1);

            StringBuilder html = new StringBuilder();
            html.Append("<table cellspacing=\"0\" cellpadding=\"2\" border=\"1\" style=\"border-collapse:collapse;\">");
            if (!string.IsNullOrEmpty(title))
            {
                html.AppendFormat("<tr><td colspan=\"{0}\" style=\"text-align:center;font-weight:bold;\">{1}</td></tr>", colCount, text(title));
            }
            html.AppendFormat("<tr style=\"{0}\">", headStyle ?? "");
            if (rowNumColTitle != null)
            {
                html.AppendFormat("<td>{0}</td>", text(rowNumColTitle));
            }
            for (int c = startColIndex; c <= endColIndex; c++)
            {
                int t = c - startColIndex;
                html.AppendFormat("<td>{0}</td>", text(colTitles != null && t < colTitles.Length && colTitles[t] != null ? colTitles[t] : dt.Columns[c].ColumnName));
            }
            html.Append("</tr>");

            DataView dv = new DataView(dt, rowFilter ?? "", sort ?? "", DataViewRowState.CurrentRows);
            for (int r = 0; r < dv.Count; r++)
            {
                string rowHtml = rowCallback == null ? null : rowCallback(dv[r], r);
                if (rowHtml != null)
                {
                    html.Append(rowHtml);
                    continue;
                }
                html.Append("<tr>");
                if (rowNumColTitle != null)
                {
                    html.AppendFormat("<td style=\"{0}\">{1}</td>", rowHeadStyle ?? "", r + rowNumStart);
                }
                for (int c = startColIndex; c <= endColIndex; c++)
                {
                    int t = c - startColIndex;
                    object val = dv[r][c];
                    if (colFormats != null && t < colFormats.Length && !string.IsNullOrEmpty(colFormats[t]) && val != DBNull.Value)
                    {
                        val = string.Format("{0:" + colFormats[t] + "}", val);
                    }
                    html.AppendFormat("<td>{0}</td>", text(val));
                }
                html.Append("</tr>");
            }
            html.Append("</table>");
            return html.ToString();
        }

        #endregion
    }
}
