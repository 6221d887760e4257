using System;
using System.Data;
using System.Xml;
using System.Web;

namespace norviNia.Utility
{
    public partial class BaseHelper
    {
        /// <summary>The items of arr joined by ",", e.g. for "in (...)" or a sort list.</summary>
        public static string OneDimensionArrayToString(Array arr)
        {
            string[] items = new string[arr.Length];
            for (int i = 0; i < arr.Length; i++)
            {
                items[i] = Convert.ToString(arr.GetValue(i));
            }
            return string.Join(",", items);
        }

        /// <summary>WriteBufferToHttpResponseForDownload on the current request's response.</summary>
        public static void WebWriteBufferToHttpResponseForDownload(byte[] data, string responseFileName, int bufferSize, bool endResponse, bool gbHeader, bool gbContent)
        {
            WriteBufferToHttpResponseForDownload(HttpContext.Current.Response, data, responseFileName, bufferSize, endResponse, gbHeader, gbContent);
        }

        /// <summary>
        /// Adds a column "&lt;col&gt;_rowspan" for each of cols (grouping columns, outer first): on the first row of a
        /// run of rows with the same values in that column and the columns before it, the run's length; 0 on the
        /// rows it covers.
        /// </summary>
        public static void AppendMergeRowsInfoIntoDataTable(DataTable dt, string[] cols)
        {
            for (int k = 0; k < cols.Length; k++)
            {
                dt.Columns.Add(cols[k] + "_rowspan", typeof(int));
                int first = 0;
                for (int i = 1; i <= dt.Rows.Count; i++)
                {
                    bool same = i < dt.Rows.Count;
                    for (int j = 0; same && j <= k; j++)
                    {
                        same = Convert.ToString(dt.Rows[i][cols[j]]) == Convert.ToString(dt.Rows[first][cols[j]]);
                    }
                    if (!same)
                    {
                        dt.Rows[first][cols[k] + "_rowspan"] = i - first;
                        for (int r = first + 1; r < i; r++)
                        {
                            dt.Rows[r][cols[k] + "_rowspan"] = 0;
                        }
                        first = i;
                    }
                }
            }
        }

        /// <summary>"1天2小时3分钟4秒"; parts that are 0 are left out; zeroText for 0 seconds or less</summary>
        public static string SecondsToTimeTextDescription(long seconds, string zeroText)
        {
            if (seconds <= 0)
            {
                return zeroText;
            }
            string str = "";
            if (seconds / 86400 > 0) str += (seconds / 86400) + "天";
            if (seconds % 86400 / 3600 > 0) str += (seconds % 86400 / 3600) + "小时";
            if (seconds % 3600 / 60 > 0) str += (seconds % 3600 / 60) + "分钟";
            if (seconds % 60 > 0) str += (seconds % 60) + "秒";
            return str;
        }

        /// <summary>The text of the element named name under the root of the XML file fileName; null when there is none.</summary>
        public static string GetConfigValue(string fileName, string name)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(fileName);
            XmlNode node = doc.DocumentElement.SelectSingleNode(name);
            return node == null ? null : node.InnerText;
        }

        /// <summary>runs js on the current page once it has loaded (a startup script)</summary>
        public static void WebRegStartupJS(string js)
        {
            RegisterStartupScript("startupjs" + Guid.NewGuid().ToString("N"), js);
        }
    }
}
