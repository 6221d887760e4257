/*
 * Renders a scrolling marquee of bulletin links, but only when the session holds a UserOid that
 * parses as a number. RenderControl takes the place of normal rendering. It checks the session
 * first, then loads a table of bulletins through ADClass2, and writes nothing more if the load
 * fails or returns no rows. The public properties tune the marquee speed, the link href pattern,
 * how many rows show and how many bytes of each title are kept; their setters ignore non-positive
 * or blank values. Errors from loading or writing are put into the page as a span holding the
 * exception message.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using norviNia.Utility;
using norviNia.Web.Business;
using norviNia.Web.DataEntity;
using norviNia.Web.Common;
using System.Web.Caching;

namespace Controls
{
    public class NewBulletins: System.Web.UI.Control
    {
        /// <summary>
        /// These marquee defaults go into the scrollAmount, scrollDelay and trueSpeed attributes,
        /// and the setters below keep the two integers positive.
        /// </summary>
        int _MARQUEE_scrollAmount = 6;
        int _MARQUEE_scrollDelay = 85;
        bool _MARQUEE_trueSpeed = false;
        public int MARQUEE_scrollAmount
        {
            get { return _MARQUEE_scrollAmount; }
            set
            {
                if (value > 0)
                {
                    _MARQUEE_scrollAmount = value;
                }
            }
        }
        public int MARQUEE_scrollDelay
        {
            get { return _MARQUEE_scrollDelay; }
            set
            {
                if (value > 0)
                {
                    _MARQUEE_scrollDelay = value;
                }
            }
        }
        public bool MARQUEE_trueSpeed
        {
            get { return _MARQUEE_trueSpeed; }
            set { _MARQUEE_trueSpeed = value; }
        }
        
        /// <summary>
        /// Composite format whose {0} receives the bulletin oid. The result is placed raw inside
        /// the anchor tag, so it must be a complete attribute such as href="...".
        /// </summary>
        string _hrefFormatString = "href=\"javascript:onreadntc({0});\"";
        public string HrefFormatString
        {
            get { return _hrefFormatString; }
            set
            {
                // Null, empty or whitespace-only values are ignored, so the default pattern stays
                // in place.
                if (value == null || value.Trim() == "") return;
                _hrefFormatString = value;
            }
        }

        int _bulletinCount = 5;
        public int BulletinCount
        {
            get { return _bulletinCount; }
            set
            {
                if (value > 0)
                {
                    _bulletinCount = value;
                }
            }
        }

        int _subjectMaxLenInBytes = 40;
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

        /// <summary>
        /// This overrides RenderControl itself, so all output comes straight from this method
        /// whenever the control is rendered.
        /// </summary>
        public override void RenderControl(HtmlTextWriter writer)
        {
            #region
            long CurUserOID = 0;
            // Rendering goes on only when an HTTP context, a session and a UserOid entry that
            // parses as Int64 all exist; otherwise nothing is written at all.
            if (HttpContext.Current != null
                    && HttpContext.Current.Session != null
                    && HttpContext.Current.Session["UserOid"] != null
                    && Int64.TryParse(HttpContext.Current.Session["UserOid"].ToString(), out CurUserOID)
                  )
            {
            }
            else
            {
                return;
            }
            #endregion

            DataTable bulletinsTable = null;
            try
            {
                ADClass2 ad = new ADClass2();
                // The parsed CurUserOID serves only as the gate above; the query takes its user
                // from NewAssistant.CurrentUserOID.
                bulletinsTable = ad.getUserTopBulletins(NewAssistant.CurrentUserOID);
            }
            catch (Exception ex)
            {
                // On failure the message is written and bulletinsTable stays null, so the check
                // below returns right after it.
                writer.Write(String.Format("<span>{0}</span>", ex.Message));
            }
            if (bulletinsTable == null || bulletinsTable.Rows.Count == 0)
            {
                return;
            }
            
            try
            {
                writer.Write("<div class=\"bulletinsonmain\">");
                writer.Write(String.Format("<marquee onmouseout=\"this.start()\" onmouseover=\"this.stop()\" scrollAmount=\"{0}\" scrollDelay=\"{1}\" trueSpeed=\"{2}\">"
                    , _MARQUEE_scrollAmount, _MARQUEE_scrollDelay, (_MARQUEE_trueSpeed ? "true" : "false")));
                // At most BulletinCount rows are shown; for example, 8 rows with the default count
                // of 5 renders rows 0 to 4.
                int shownCount = Math.Min(bulletinsTable.Rows.Count, _bulletinCount);
                for (int i = 0; i < shownCount; i++)
                {
                    DataRow bulletinRow = bulletinsTable.Rows[i];
                    // A notread value of 1 marks the bulletin unread, which adds the highlight
                    // class to its link.
                    bool isUnread = Convert.ToInt32(bulletinRow["notread"]) == 1;
                    string strOID = bulletinRow["oid"].ToString();
                    string strTitle = bulletinRow["title"].ToString();
                    string strReleaseTime, strSubbedTitle;
                    // The cast requires releasetime to hold a DateTime; any other value throws
                    // into the catch below after earlier rows have already been written.
                    DateTime releaseTime = (DateTime)bulletinRow["releasetime"];
                    strReleaseTime = releaseTime.ToString("yyyy-MM-dd HH:mm");
                    #region 1: title href
                        // The anchor id is built from the oid, and the full title goes,
                        // attribute-encoded, into the title attribute so hovering shows it uncut.
                        writer.Write(String.Format("<a id=\"hl_hmntc_{0}\" {1} {2} title=\"{3}\">"
                            , strOID
                            , String.Format(_hrefFormatString, strOID)
                            , (isUnread ? "class=\"wkinfoctrl_hrefhl\"" : "")
                            , HttpUtility.HtmlAttributeEncode(strTitle)));
                        // The title is cut by byte length through BaseHelper, and an ellipsis is
                        // added only when the result has fewer characters than the original.
                        strSubbedTitle = BaseHelper.GetSubStringByByteLen(strTitle, 0, _subjectMaxLenInBytes);
                        if (strSubbedTitle.Length < strTitle.Length)
                        {
                            strSubbedTitle += "...";
                        }
                        writer.Write(HttpUtility.HtmlEncode(strSubbedTitle));
                        writer.Write(String.Format("({0})", strReleaseTime));
                        writer.Write("</a>");
                    #endregion

                    #region 3: sep
                    // The separator goes only between items, never after the last one.
                    if (i < shownCount - 1)
                    {
                        writer.Write("&nbsp;&nbsp;&nbsp;");
                    }
                    #endregion
                }
                writer.Write("</marquee>");
                writer.Write("</div>");
            }
            catch (Exception ex)
            {
                writer.Write(String.Format("<span>{0}</span>", ex.Message));
            }   
        }
    }
}
