/*
 * Renders a table of file items supplied through PubcatItemsTable, one row per item with a link
 * and its upload time. Nothing is written when the table is null or empty; otherwise every row of
 * the table is shown. Each link calls the client script viewpubfile with the item OID and
 * extension, and its text is the file name cut to a byte length. Items uploaded within
 * NewlyIntervalInHours also get an icon. Any exception raised while writing is put out as its bare
 * message.
 */
using System;
using System.Data.Common;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;

using norviNia.Web.Business;
using norviNia.Web.Common;
using norviNia.Utility;
using System.Web;

namespace Controls
{
    public class NewPubcatItems: System.Web.UI.Control
    {
        /// <summary>
        /// It must be assigned before rendering and must contain OID, FILETITLE, FILEEXT and
        /// UPLOADTIME columns; a missing column or a non-DateTime UPLOADTIME throws into the catch
        /// below.
        /// </summary>
        DataTable _pubcatItemsTable = null;
        public DataTable PubcatItemsTable
        {
            get { return _pubcatItemsTable; }
            set { _pubcatItemsTable = value; }
        }

        int _linesNumber = 6;
        public int LinesNumber
        {
            get { return _linesNumber; }
            set
            {
                if (value > 0)
                {
                    _linesNumber = value;
                }
            }
        }

        int _newlyIntervalInHours = 24;
        public int NewlyIntervalInHours
        {
            get { return _newlyIntervalInHours; }
            set
            {
                if (value > 0)
                {
                    _newlyIntervalInHours = value;
                }
            }
        }

        /// <summary>
        /// Prefix for the new-item icon URL. A trailing slash is trimmed before joining, and null
        /// leaves the URL as /Images/MainImg/new.gif.
        /// </summary>
        string _relativePath = ".";
        public string RelativePath
        {
            get { return _relativePath; }
            set
            {
                _relativePath = value;
            }
        }

        int _subjectMaxLenInBytes = 20;
        public int SubjectMaxLenInBytes
        {
            get { return _subjectMaxLenInBytes; }
            set
            {
                if (value > 0)
                {
                    _subjectMaxLenInBytes = value;
                }
            }
        }

        public override void RenderControl(HtmlTextWriter writer)
        {
            if (_pubcatItemsTable == null || _pubcatItemsTable.Rows.Count == 0)
            {
                return;
            }
            #region
            try
            {
                writer.Write("<table class=\"pubcatctrl_tb\" cellspacing=\"0\" cellpadding=\"4\" border=\"0\">");
                for (int i = 0; i < _pubcatItemsTable.Rows.Count; i++)
                {
                    DataRow itemRow = _pubcatItemsTable.Rows[i];
                    long oid = Convert.ToInt64(itemRow["OID"]);
                    // Title and extension are joined with no separator, so any dot must already be
                    // part of one of the two columns.
                    string fullName = String.Format("{0}{1}", itemRow["FILETITLE"], itemRow["FILEEXT"]);
                    // The name is trimmed to SubjectMaxLenInBytes bytes, and the single ellipsis
                    // character is passed for BaseHelper to use on cut text.
                    string strSubbedName = BaseHelper.GetSubStringByByteLen(fullName, 0, _subjectMaxLenInBytes, "…");
                    // An item counts as new when uploaded at or after now minus the interval; with
                    // the default 24 hours and the time now 10:00, anything from 10:00 the
                    // previous day qualifies.
                    bool isNew = DateTime.Now.AddHours(-_newlyIntervalInHours) <= (DateTime)itemRow["UPLOADTIME"];
                    // The extension passes through WebReplaceQuotsForHrefText because it sits in a
                    // single-quoted script argument inside a double-quoted attribute.
                    string hrefFormatString = String.Format("href=\"javascript:viewpubfile({0}, '{1}');\"", oid,
                        BaseHelper.WebReplaceQuotsForHrefText(itemRow["FILEEXT"].ToString())
                        );
                    writer.Write("<tr class=\"pubcatctrl_tr\">");
                    // Both branches open the same cell and anchor; only the new branch adds the
                    // icon inside the anchor, and the lines after the branch close both.
                    if (isNew)
                    {
                        #region Name + New Icon:
                        writer.Write(String.Format("<td class=\"pubcatctrl_tdl\" title=\"{0}\" nowrap>"
                            , BaseHelper.WebReplaceQuotsForHrefText(fullName)));
                        writer.Write(String.Format("<a class=\"pubcatctrl_href\" {0}>", hrefFormatString));
                        writer.Write(
                            BaseHelper.WebReplaceForInnerText(strSubbedName)
                            );

                        string iconImg = "/Images/MainImg/new.gif";
                        if (_relativePath != null)
                        {
                            // With RelativePath "../" the URL becomes ../Images/MainImg/new.gif,
                            // and with the default "." it becomes ./Images/MainImg/new.gif.
                            iconImg = _relativePath.TrimEnd('/') + iconImg;
                        }
                        writer.Write(String.Format("<img border=\"0\" src=\"{0}\" alt=\"\" />", iconImg));
                        #endregion
                    }
                    else
                    {
                        #region jsut Name:
                        writer.Write(String.Format("<td class=\"pubcatctrl_tdl\" title=\"{0}\" nowrap>"
                            , BaseHelper.WebReplaceQuotsForHrefText(fullName)));
                        writer.Write(String.Format("<a class=\"pubcatctrl_href\" {0}>", hrefFormatString));
                        writer.Write(
                            BaseHelper.WebReplaceForInnerText(strSubbedName)
                            );
                        #endregion
                    }
                    writer.Write("</a>");
                    writer.Write("</td>");

                    // The right cell shows the full upload time, down to the second.
                    writer.Write("<td class=\"pubcatctrl_tdr\" nowrap>");
                    writer.Write(
                        ((DateTime)itemRow["UPLOADTIME"]).ToString("yyyy-MM-dd HH:mm:ss")
                        );
                    writer.Write("</td>");
                    
                    writer.Write("</tr>");
                }
                writer.Write("</table>");
            }
            catch (Exception exc)
            {
                // The message is written with no wrapping element, after whatever part of the
                // table was already put out.
                writer.Write(exc.Message);
            }
            #endregion
        }
    }
}
