/*
 * Lists the top non-accepted work items from HandlerBll for the user whose session holds a numeric
 * UserOid. They appear as a table with three columns: subject link, entry time and sender.
 * RenderControl first fetches the list and stores its size in TotalCount, returning with no output
 * when there is no session user or no items; it then writes up to LinesNumber rows. Overdue items
 * get a different class attribute and a note in their tooltip. Sender names and department paths
 * come from GetUserNameAndDeptName, which falls back to the raw user OID and an empty path.
 * Exceptions in either phase are written out as plain messages.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using norviNia.Core;
using norviNia.Core.Meta;
using norviNia.Core.Meta.Objects;
using norviNia.Core.Database;
using norviNia.Web.Business;
using norviNia.Utility;
using norviNia.Web.Business.CurWork;


namespace Controls
{
    //Top n non-accepted works of current user:
    public class TopWaitingForAccWorks: System.Web.UI.Control
    {
        int _linesNumber = 6;
        /// <summary>
        /// It is set only in RenderControl after a non-empty list loads, so TotalCount reads 0
        /// until then.
        /// </summary>
        int _totalCount;
        int _subjectMaxLenInBytes = 40;
        public int TotalCount
        {
            get { return _totalCount; }
        }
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
            WorkList workList = null;
            try
            {
                long CurUserOID = 0;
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

                #region 1: UCMyWorkFrame
                HandlerBll bll = new HandlerBll();
                // LinesNumber is passed as the limit to the query, and the loop below clamps to it
                // again.
                workList = bll.GetTopNonAcceptedWorkListOfUser(CurUserOID, _linesNumber);

                if (workList == null || workList.Count == 0)
                {
                    return;
                }
                #endregion
                _totalCount = workList.Count;
                if (workList == null || _totalCount == 0)
                {
                    return;
                }
            }
            catch (Exception exc)
            {
                // Returning after the message means no table is started.
                writer.Write(exc.Message);
                return;
            }
            #region
            try
            {
                writer.Write("<table cellspacing=\"0\" cellpadding=\"4\" width=\"100%\" border=\"0\">");
                
                // The row count is the smaller of the two; for example, LinesNumber 6 with 4 items
                // writes 4 rows.
                int n = _linesNumber > _totalCount ? _totalCount : _linesNumber;
                for (int i = 0; i < n; i++)
                {
                    writer.Write("<tr>");

                    string strClassAttr = "";
                    // Double quotes are escaped because the subject goes into a double-quoted
                    // title attribute.
                    string tipstr = workList[i].Subject.Replace("\"", "&quot;");
                    // An item counts as delayed when the process is flagged as delayed, or when a
                    // limit date is set (not MinValue) and already past; the third argument to
                    // getClassAttrByImportance then becomes true.
                    if (workList[i].IsProcessDelayed ||
                        (workList[i].ActivityLimitDate != DateTime.MinValue && DateTime.Now > workList[i].ActivityLimitDate)
                        )
                    {
                        strClassAttr = NewAssistant.getClassAttrByImportance((int)workList[i].Importance, true, true, null);
                        // The note follows a line break, so it shows on its own line in the
                        // tooltip.
                        tipstr += "\r\n(已延迟)";
                    }
                    else
                    {
                        strClassAttr = NewAssistant.getClassAttrByImportance((int)workList[i].Importance, true, false, null);
                    }
                    writer.Write(String.Format("<td style=\"width: 60%; border-bottom: dashed 1px gray;\" align=\"left\" title=\"{0}\">", tipstr));
                    
                    // NewAssistant.newui chooses between opening the work through the script
                    // wkcomm_openwk with AssignOID and going to WorkWait.aspx with the subject as
                    // a query value.
                    if (NewAssistant.newui)
                        writer.Write(
                            String.Format("<a href=\"javascript:wkcomm_openwk({0});\" {1}>", workList[i].AssignOID, strClassAttr)
                            );
                    else
                        writer.Write(
                            String.Format("<a href=\"CurWork/WorkWait.aspx?subject={0}\" {1}>", NewAssistant.ReplaceQueryValues(workList[i].Subject), strClassAttr)
                            );

                    // The trimmed subject has its angle brackets escaped before it is written as
                    // link text.
                    string strSubbedSubject = BaseHelper.GetSubStringByByteLen(workList[i].Subject, 0, _subjectMaxLenInBytes, "\x2026" /*horizontal ellipsis*/);

                    writer.Write(
                        strSubbedSubject.Replace("<", "&lt;").Replace(">", "&gt;")
                        );
                    writer.Write("</a>");
                    writer.Write("</td>");

                    writer.Write("<td style=\"width: 20%; border-bottom: dashed 1px gray;\" align=\"left\">");
                    writer.Write(
                        workList[i].EnterTime.ToString("yyyy-MM-dd HH:mm")
                        );
                    writer.Write("</td>");

                    // Only the first performer is looked up, so FromPerformers needs at least one
                    // entry or the row throws into the catch below.
                    string[] userNameAndDeptName = GetUserNameAndDeptName(workList[i].FromPerformers[0].UserOID);
                    // strSubbedSubject is reused here as a suffix: empty for one sender, "..." for
                    // several.
                    strSubbedSubject = "";
                    if (workList[i].FromPerformers.Count > 1)
                    {
                        strSubbedSubject = "...";
                    }
                    // The suffix is written both after the cell's opening tag and after the name,
                    // so with several senders the cell reads ...name...
                    writer.Write(
                        String.Format("<td style=\"width: 20%; border-bottom: dashed 1px gray;\" align=\"right\" title=\"来自：{0}\">", HttpUtility.HtmlAttributeEncode(userNameAndDeptName[1]))
                        + strSubbedSubject
                       );
                    writer.Write(HttpUtility.HtmlEncode(userNameAndDeptName[0]) + strSubbedSubject);

                    writer.Write("</td>");
                    
                    writer.Write("</tr>");
                }
                writer.Write("</table>");
            }
            catch (Exception exc)
            {
                writer.Write(exc.Message);
            }
            #endregion
        }

        /// <summary>
        /// By userOID, get full user name and dept name:
        /// </summary>
        string[] GetUserNameAndDeptName(long userOID)
        {
            // These defaults, the OID as text and an empty department path, are kept for any
            // lookup that finds nothing or throws, since the empty catch below keeps whatever was
            // filled so far.
            string[] ret = { userOID.ToString(), "" };
            try
            {
                DatabaseHelper dbhlp = new DatabaseHelper();
                object v;
                v = dbhlp.ExecuteScalar(String.Format("select name from eng_user where oid = {0}", userOID));
                if (v != null)
                {
                    ret[0] = v.ToString();
                }

                // The department path comes back through an output parameter sized 1000.
                DbParameter p1 = dbhlp.CreateParameter("v_userOID", norviNiaDataType.BigInt, userOID);
                DbParameter p2 = dbhlp.CreateParameter("v_deptPath", norviNiaDataType.String, null, ParameterDirection.Output, 1000);
                string spName = "PKG_CON_COMMON.GetDeptPathByUserOID2";
                // On MySql the procedure name uses an underscore where the package name has a dot.
                if (dbhlp.DatabaseType == norviNiaDatabaseType.MySql)
                    spName = "PKG_CON_COMMON_GetDeptPathByUserOID2";

                dbhlp.ExecuteSPNonQuery(
                    spName, new DbParameter[] {p1, p2}, true);
                v = dbhlp.GetParameterValue(p2);
                if (v != null)
                {
                    ret[1] = v.ToString();
                }
            }
            catch
            {
            }
            return ret;
        }
    }
}
