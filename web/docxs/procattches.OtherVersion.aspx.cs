/*
 * Builds the attachment-list markup and a matching block of client script for one of three
 * sources, chosen by query string: an activity's attachments, a process's live or archived
 * attachments, or an archive container's files. Page_Load tries the keys "attach", "proc" and
 * "arccnt" in that order, and the first one that parses as a long decides the branch. On success
 * the branch fills attachesHtml, stores the script text in Session["var"] and returns. A POST, an
 * empty query string, a missing referrer, an unrecognised request or a failing database call goes
 * to E, which clears and ends the response.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using norviNia.Core;
using norviNia.Core.Database;
using System.IO;
using norviNia.Utility;
using norviNia.Web.Common;


public partial class docxs_procattches : BasePage {
    /// <summary>
    /// Markup for the attachment rows, filled by whichever branch of Page_Load runs.
    /// </summary>
    protected string attachesHtml;
    /// <summary>
    /// These three are copied raw from the query string, and only in the "arccnt" branch; otherwise
    /// they stay null.
    /// </summary>
    protected string arcsave;
    protected string windefw;
    protected string windefh;

    protected override void OnPreInit(EventArgs e) {
        base.OnPreInit(e);
        // Runs before Page_Load, so a POST or a bare URL with no query string never reaches the
        // branches below.
        if (Request.HttpMethod == "POST" || Request.QueryString.Count == 0) {
            E(this, e);
        }
    }

    protected void Page_Load(object sender, EventArgs e) {
        // A request without a referrer, for example one typed straight into the address bar, gets
        // an empty response.
        if (Request.UrlReferrer == null) {
            E(this, e);
            return;
        }
        Response.StatusCode = 200;

        // eType and dname are only stored here; nothing later in this method reads them.
        eType = Request.QueryString["etype"]; // 可能是 "attachform or activity" or "attarc" or "prcarc" or "forumex"
        dname = Request.QueryString["dname"]; // 可能是 activity

        StringBuilder sb = new StringBuilder();
        long poid;

        if (long.TryParse(Request.QueryString["attach"], out poid)) {
            // activity attach.

            canDel = true; // 附件是可以删除的。
            StringBuilder xsb = new StringBuilder();
            try {
                DatabaseHelper helper = new DatabaseHelper();
                // Every attachment row of this activity has state reset to 0 on each load, before
                // the list is read.
                helper.ExecuteNonQuery("update FRM_ACTIVITYATTACH set state=0 where activityoid=" + poid + ";");

                // The subquery looks up the uploader's user name by uploaderoid; a row with no
                // matching user gets a null name.
                string sql = "select a.*,(select username from sec_user where oid=a.uploaderoid) uploadername from FRM_ACTIVITYATTACH a where activityoid=:oid";
                DataTable attachInfos = helper.GetDataTable(sql, new norviNia.Core.Database.DBParameter("oid", poid));
                // count numbers rows from 1 and goes into both the row id and the delete call, so
                // the client can remove the right row; activity 42's third file gets id
                // nttbl_42_3.
                int count = 0;

                foreach (DataRow dr in attachInfos.Rows) {
                    count++;
                    string icont = "";
                    string atitle = PublicAssistant.Format(dr["title"]);
                    // dlurl is two quoted script arguments, content then oid, placed after ftitle,
                    // so the handlers get f = ftitle, u = content and o = oid.
                    string dlurl = "'" + PublicAssistant.Format(dr["content"]) + "','" + PublicAssistant.Format(dr["oid"]) + "'";
                    // A null path column becomes an empty string, which FileInfo rejects; the
                    // catch then ends the whole response.
                    FileInfo fi = new FileInfo(dr["path"] + "");
                    string extName = fi.Extension;
                    // Office extensions match regardless of case, so ".DOCX" counts too. These
                    // files get a red marker that opens the viewer through ntfwin; all others get
                    // a type icon that downloads through ntfout.
                    if (string.Equals(extName, ".doc", StringComparison.CurrentCultureIgnoreCase)
                        || string.Equals(extName, ".docx", StringComparison.CurrentCultureIgnoreCase)
                        || string.Equals(extName, ".xls", StringComparison.CurrentCultureIgnoreCase)
                        || string.Equals(extName, ".xlsx", StringComparison.CurrentCultureIgnoreCase)
                        || string.Equals(extName, ".ppt", StringComparison.CurrentCultureIgnoreCase)
                        || string.Equals(extName, ".pptx", StringComparison.CurrentCultureIgnoreCase)) {
                        icont = "<td><span style='color:red;cursor:pointer;' onclick=\"ntfwin(ftitle, " + dlurl + "); return false;\" title=\"使用 Office 查看\"><b>◎</b></span></td>";
                    } else {
                        icont = "<td><span onclick=\"ntfout(ftitle, " + dlurl + "); return false;\"><img style=\"cursor:pointer;\" src=\"" + new NewAssistant().GetUploaderFileIcon(extName) + "\" border=0 align=bottom></span></td>";
                    }

                    xsb.Append("<tr id=\"nttbl_" + poid.ToString() + "_" + count + "\" style=\"width:100%;\">");
                    xsb.Append("<td style=\"width:16px;\"><span class=\"removen\" onclick=\"NewAssistant.delFileFromActivity(" + poid.ToString() + "," + count + ", ftitle, " + dlurl + ")\" title=\"从活动中删除\"><b>×</b></span></td>");
                    xsb.Append("<td class=\"fatt\">");
                    xsb.Append("<table class=\"fatt\" style=\"width:95%;\">");
                    xsb.Append("<tr>");
                    xsb.Append("<td><span style=\"cursor:pointer;\" onclick=\"ntfout(ftitle, " + dlurl + ")\" title=\"下载文件\">" + dr["icon"] + "</span></td>");
                    xsb.Append("<td style=\"width:100%;\"><a href=\"#\" onclick=\"ntfout(ftitle, " + dlurl + "); return false;\" title=\"点击下载\">" + HttpUtility.HtmlEncode(atitle) + "</a></td>");
                    xsb.Append("<td><span style=\"white-space:nowrap;\">(" + PublicAssistant.Format(dr["uploadername"]) + ")</span></td>");
                    xsb.Append(icont);
                    xsb.Append("</tr>");
                    xsb.Append("</table>");
                    xsb.Append("</td></tr>");
                }
                // An activity with no attachments still gets one table row, with a "no
                // attachments" message.
                if (count == 0) {
                    xsb.Append("<tr><td><span style=\"color:red;\">无附件。</span></td></tr>");
                }

                attachesHtml = xsb.ToString();

                // The same buffer is reused, now to build the script for Session["var"].
                xsb.Length = 0;

                // Both handlers run only while the global doan is 0; they set it to 1 during the
                // call and back to 0 afterwards.
                xsb.Append("function ntfout(f, u, o) { ");
                xsb.Append("  if(doan == 0) { doan = 1; NewAssistant.downloadFile(f, u, o); doan = 0; }");
                xsb.Append("}");
                xsb.Append("function ntfwin(f, u, o) { ");
                // The viewer URL carries t=att, the encoded title, the activity id as m, the
                // encoded content as u and the attachment oid.
                xsb.Append("  if(doan == 0) { doan = 1; popWin('viewoffc.aspx?t=att&f=' + encodeURIComponent(f) + '&m=' + " + poid + " + '&u=' + encodeURIComponent(u) + '&attach=' + o, \"viewatt\", x, y); doan = 0; }");
                xsb.Append("}");

                // Session["var"] is overwritten by every branch, so within one session the most
                // recently loaded list decides the script.
                Session["var"] = xsb.ToString();

                xsb = null;
                return;
            } catch (Exception ex) {
                E(this, new EventArgs());
                return;
            }
        }
        if (long.TryParse(Request.QueryString["proc"], out poid)) {
            DatabaseHelper helper = new DatabaseHelper();
            UserProfile userProfile = new UserProfile(Session);
            string userName = userProfile.UserLogOnName;

            // 归档过程附件或实时过程附件

            try {
                DataTable attList;
                // Any inarc value other than "1", including none, reads the live attachments.
                if ((Request.QueryString["inarc"] + "") != "1") {
                    // 从实时过程附件查            

                    string sql = @"SELECT * FROM
(
select CAST(OID AS NVARCHAR(40)) att_oid, title att_title, folder att_path, orderno att_no, CAST(FILESIZE AS NVARCHAR(40)) att_size,
source att_source, uploader att_uploader, uploadtime att_uptime
from FRM_PROCESSATTACH where processoid = @poid and ATTACHROLE=1
UNION ALL
select ATTACHMENTID, ATTACHMENTNAME, CONTENTS, cast(ROWNUMBER as int) ROWNUMBER, CAST(ATTACHSIZE AS NVARCHAR(40)) ATTACHSIZE, ATTACHMENTSOURCE, USERNAME, convert(nvarchar(150),da.DATETIME,120)
from DOC_ATTACHMENTS da inner join FRM_ACTIVITY a ON da.MODULEKEYVALUE=a.OID inner join frm_activitymodulelink ml on a.oid=ml.module_oid inner join workflow_process p on p.oid=ml.process_oid inner join WORKFLOW_PACKET wp on wp.oid=p.packet_oid
where ml.process_oid = @poid and MODULE='ACTIVITY'
UNION ALL
select ATTACHMENTID, ATTACHMENTNAME, CONTENTS, cast(ROWNUMBER as int) ROWNUMBER, CAST(ATTACHSIZE AS NVARCHAR(40)) ATTACHSIZE, ATTACHMENTSOURCE, USERNAME, convert(nvarchar(150),da.DATETIME,120)
from DOC_ATTACHMENTS da inner join FRM_INTEGRATION_SCHEDULE a ON da.MODULEKEYVALUE=a.OID inner join frm_process_event_link ml on a.oid=ml.event_oid 
where ml.process_oid = @poid and MODULE='ACTIVITY'
UNION ALL
select ATTACHMENTID, ATTACHMENTNAME, CONTENTS, cast(ROWNUMBER as int) ROWNUMBER, CAST(ATTACHSIZE AS NVARCHAR(40)) ATTACHSIZE, ATTACHMENTSOURCE, USERNAME, convert(nvarchar(150),da.DATETIME,120)
from DOC_ATTACHMENTS da inner join frm_milestone ml ON da.MODULEKEYVALUE=ml.OID
where ml.packetoid=@poid and MODULE='MILESTONE'
UNION ALL
select ATTACHMENTID, ATTACHMENTNAME, CONTENTS, cast(ROWNUMBER as int) ROWNUMBER, CAST(ATTACHSIZE AS NVARCHAR(40)) ATTACHSIZE, ATTACHMENTSOURCE, USERNAME, convert(nvarchar(150),DOC_ATTACHMENTS.DATETIME,120)
from DOC_ATTACHMENTS left join PLM_PROBLEM on MODULEKEYVALUE=PLM_PROBLEM.OID 
inner join frm_activity on frm_activity.oid = (case when isnumeric(SOURCENODEID) = 1 then cast(SOURCENODEID as bigint) else '' end)
inner join WORKFLOW_PROCESS on frm_activity.OID=WORKFLOW_PROCESS.OID
where packet_oid=@poid and MODULE='PROBLEM'
UNION ALL
select ATTACHMENTID, ATTACHMENTNAME, CONTENTS, cast(ROWNUMBER as int) ROWNUMBER, CAST(ATTACHSIZE AS NVARCHAR(40)) ATTACHSIZE, ATTACHMENTSOURCE, USERNAME, convert(nvarchar(150),DOC_ATTACHMENTS.DATETIME,120)
from DOC_ATTACHMENTS left join FRM_INTEGRATION_NOTICE on MODULEKEYVALUE=FRM_INTEGRATION_NOTICE.OID 
inner join frm_activity on frm_activity.oid = (case when isnumeric(SOURCENODEID) = 1 then cast(SOURCENODEID as bigint) else '' end)
inner join WORKFLOW_PROCESS on frm_activity.OID=WORKFLOW_PROCESS.OID
where packet_oid=@poid and MODULE='NOTICE'
) ss";

                    // The union maps six sources onto the same att_ columns. Sources matched by
                    // process id: process attachments with ATTACHROLE=1, and DOC_ATTACHMENTS of
                    // linked activities and integration events. Sources matched by packet id,
                    // using the same @poid: milestones, and problems and notices whose
                    // SOURCENODEID is a numeric activity id.
                    attList = helper.GetDataTable(sql, new norviNia.Core.Database.DBParameter("poid", poid));
                    canDel = true; // 实时附件可以删除。
                } else {
                    // With inp=1 no list is read, so attList stays null; only canDel may change.
                    if ("1".Equals(Request.QueryString["inp"])) {
                        // 从在办附件查
                        if (!canDel && NewAssistant.IsProcessCompleted(poid)) {
                            // 仅 flash 版需要，仅首次载入过程附件界面加载一次，flex 版在 CanDelCurrentProcessAttachment 中进行检查。
                            // 修改过程附件权限
                            if (NewAssistant.IsCurrentUserHasRight("修改过程附件")) {
                                canDel = true;
                                // The right alone is not enough once the process is complete: the
                                // config flag, default false, must also be true, otherwise canDel
                                // goes back to false.
                                if (!NewAssistant.ParseConfigBoolean("AllowModifyProcAttWhenCompl", false)) {
                                    canDel = false;
                                }
                            }
                        }
                        attList = null;
                    } else {

                        // 从归档附件查
                        canDel = true; // 归档附件可以删除。
                        // Archived files are picked by package name and process id, then sorted by
                        // att_no.
                        string sql = "select t.att_oid, t.att_no, t.att_size, t.att_source, t.att_title, t.att_path, t.att_uploader, t.att_uptime from FRM_ARCATTDETAIL t, FRM_ARCATTACH r where t.ARCATTACHOID=r.OID and r.NAME=@pkg and r.PROCESSOID=@poid order by t.att_no";
                        attList = helper.GetDataTable(sql,
                            new DBParameter("poid", poid),
                            new DBParameter("pkg", Request.QueryString["name"])
                            );
                    }
                }

                // Both helpers get the same list, which may be null on the inp=1 path.
                attachesHtml = NewAssistant.GetProcessAttachesHtml(attList, poid, userName);
                Session["var"] = NewAssistant.GetProcessAttachesVarCode(attList, poid, userName);
                sb.Length = 0;
                return;
            } catch (Exception ex) {
                E(this, new EventArgs());
            }
        }
        if (long.TryParse(Request.QueryString["arccnt"], out poid)) {
            // arccnt 附件管理

            arcsave = Request.QueryString["arcsave"];
            windefw = Request.QueryString["windefw"];
            windefh = Request.QueryString["windefh"];

            try {
                DatabaseHelper helper = new DatabaseHelper();
                UserProfile userProfile = new UserProfile(Session);
                string userName = userProfile.UserLogOnName;
                // With sqlwin=1 the rows come from ECM_FOLDER_FILE by folder id and are renamed to
                // the att_ columns. att_size holds file_visitaddress and att_source holds
                // file_content, and this path has its own pair of helpers.
                if (Request.QueryString["sqlwin"] == "1") {
                    string sql = "select (select oid from SEC_USER where USERNAME=arc.USERNAME) ORGOID, arc.file_id as att_oid, arc.orderno as att_no, arc.file_visitaddress as att_size, arc.file_content as att_source, arc.title as att_title, arc.folder as att_path, arc.WRITER_TEXT as att_uploader, arc.writedate as att_uptime ,arc.status as file_status from ECM_FOLDER_FILE arc where arc.folder_id = " + poid + "";
                    DataTable attList = helper.GetDataTable(sql, null);
                    canDel = true;

                    attachesHtml = NewAssistant.getattarchesHtml(attList, poid, userName, canDel);
                    Session["var"] = NewAssistant.getattarchesVarCode(poid);
                } else {
                    // Otherwise the id is the OID of one archive container, and all of its detail
                    // rows are listed.
                    string sql = "select t.att_oid, t.att_no, t.att_size, t.att_source, t.att_title, t.att_path, t.att_uploader, t.att_uptime ,t.att_status as file_status from FRM_ARCATTDETAIL t, FRM_ARCATTACH r where t.ARCATTACHOID=r.OID and r.OID=@cntoid";
                    DataTable attList = helper.GetDataTable(sql,
                        new DBParameter("cntoid", poid));
                    canDel = true; // 归档附件可以删除。

                    attachesHtml = NewAssistant.GetProcessAttachesHtml(attList, poid, userName);
                    Session["var"] = NewAssistant.GetProcessAttachesVarCode(attList, poid, userName);
                }
                sb.Length = 0;
                return;
            } catch (Exception ex) {
                E(this, new EventArgs());
            }
        }
        // Reached when no key parses, or after a failing branch.
        E(this, new EventArgs());

    }

    /// <summary>
    /// Clears buffered output and ends the response; any exception thrown by End is swallowed here.
    /// </summary>
    private void E(object sender, EventArgs e) {
        Response.Clear();
        try {
            Response.End();
        } catch {
        }
        return;
    }
}
