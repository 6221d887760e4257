/*
 * Lets a department administrator attach an uploaded file to a scheduled task. Page_Load turns
 * away requests that have no logged-in user, lack a positive task id in query key "o", or name a
 * task whose department fails the admin-department check; it then builds the upload size limit
 * text. btnOK_Click checks the upload and title, screens MHT content and rejects duplicate names.
 * It then inserts the attachment row and saves the file in one transaction. The click handler
 * reads the taskOID that Page_Load sets, so Page_Load must run first on each postback.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.IO;
using System.Data.Common;
using norviNia.Core;
using norviNia.Core.Database;
using norviNia.Utility;

public class DepAdmin_scheming_uf : System.Web.UI.Page
{
    /// <summary>
    /// Parsed from the query string in Page_Load, then used in the SQL and in the per-task folder
    /// path.
    /// </summary>
    private long taskOID;
    protected HtmlInputFile file1;
    protected TextBox txtTitle;
    protected CheckBox chkReadOnly;
    protected Button btnOK;
    protected Button btnCancel;
    protected HtmlForm form1;
    /// <summary>
    /// Display text for the upload size limit, filled in by Page_Load.
    /// </summary>
    protected string maxfsize = "";
    DatabaseHelper _dbHelper = new DatabaseHelper();

    protected void Page_Load(object sender, EventArgs e)
    {
        // Expiring now and turning off caching make each visit reach the server again.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        if (NewAssistant.CurrentUserOID <= 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, null);
            return;
        }

        if (!long.TryParse(Request.QueryString["o"], out taskOID) || taskOID <= 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, null);
            return;
        }
        norviNia.Scheduler.ScheduledTask task = norviNia.Scheduler.ScheduledTasks.GetScheduledTask(taskOID);
        if (task != null && !PublicAssistant.IsSameOrChildDeptOfAnother(task.DeptOID, NewAssistant.CurrentAdminDeptOID))
        {
            NewAssistant.ClearResponseAndShowError(Response, "未授权访问。");
            Response.End();
            return;
        }

        // The limit in KB times 1024 gives bytes, so 4096 KB becomes 4194304 bytes before it is
        // formatted as MB.
        maxfsize = BaseHelper.FormatFileSizeInMB((long)(NewAssistant.CurrentMaxRequestLengthInKB * 1024));
    }

    protected void btnOK_Click(object sender, EventArgs e)
    {
        DbConnection conn = null;
        DbTransaction trans = null;
        try
        {
            HttpFileCollection files = HttpContext.Current.Request.Files;
            if (files.Count == 0)
            {
                NewAssistant.Alert(this, "未取到文件。");
                return;
            }

            HttpPostedFile upFile = files[0];
            if (upFile.ContentLength == 0)
            {
                NewAssistant.Alert(this, "文件长度为零。");
                return;
            }

            //取文件名
            txtTitle.Text = txtTitle.Text.Trim();
            if (txtTitle.Text == "")
            {
                NewAssistant.Alert(this, "未取到文件标题。");
                return;
            }

            string filename = Path.GetFileName(upFile.FileName).Trim();
            // The extension comes from the last dot and keeps the dot, so "a.b.pdf" gives ".pdf".
            string mainFileName = filename.Substring(filename.LastIndexOf('.'));
            if (filename.ToLower().EndsWith(".mht") || filename.ToLower().EndsWith(".mhtml"))
            {
                byte[] bufHtmlFile = new byte[upFile.ContentLength];
                upFile.InputStream.Read(bufHtmlFile, 0, upFile.ContentLength);
                // The whole body is decoded with the system default encoding and lowercased before
                // the content check.
                string strHtmlFile = System.Text.Encoding.Default.GetString(bufHtmlFile).ToLower();
                if (PublicAssistant.ecoHaveNotAllowedHtmlContent(strHtmlFile))
                    throw new Exception("上传的文件无效：文件内容含有非法字句。");
            }

            // The stored name is the trimmed title plus the uploaded extension, so title "Plan"
            // with "a.b.pdf" gives "Plan.pdf".
            filename = string.Format("{0}{1}", txtTitle.Text, mainFileName);

            conn = _dbHelper.CreateConnection();
            conn.Open();
            DbCommand cmd = conn.CreateCommand();
            // Names are compared without regard to case within one task, and single quotes are
            // doubled for the SQL literal.
            cmd.CommandText = string.Format("select count(*) from con_scheduledtaskattach where taskoid = {0} and lower(filename) = '{1}'", taskOID, filename.ToLower().Replace("'", "''"));
            if (int.Parse(cmd.ExecuteScalar().ToString()) > 0)
            {
                NewAssistant.Alert(this, string.Format("文件 {0} 已存在。", filename));
                return;
            }

            // The transaction starts after the duplicate check and spans the insert and the file
            // save.
            trans = conn.BeginTransaction();
            cmd.Transaction = trans;
            cmd.CommandText = string.Format("insert into con_scheduledtaskattach(taskoid, filename, isreadonly) values ({0}, '{1}', {2})", taskOID, filename.Replace("'", "''"), chkReadOnly.Checked ? "1" : "0");
            cmd.ExecuteNonQuery();
            //创建文件夹
            string folder = string.Format("{0}\\{1}", NewAssistant.TaskAttachRootFolder, taskOID);
            if (!Directory.Exists(folder))
                Directory.CreateDirectory(folder);

            string filePath = string.Format("{0}\\{1}", folder, filename);
            string fullFolder = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // A title holding separators or ".." could point outside the task folder. The name
            // must be a bare file name and resolve inside that folder. Throwing here rolls back
            // the inserted row.
            if (Path.GetFileName(filename) != filename || !Path.GetFullPath(filePath).StartsWith(fullFolder, StringComparison.OrdinalIgnoreCase))
                throw new Exception("上传的文件无效：文件标题含有非法字符。");
            // A file on disk with the same name, but no database row, is replaced.
            if (File.Exists(filePath))
                File.Delete(filePath); //删除旧文件
            upFile.SaveAs(filePath);
            trans.Commit();
            // Clearing trans stops the catch block from rolling back a transaction that is already
            // committed.
            trans = null;

            PublicAssistant.NewOperationLog(NewAssistant.CurrentUserOID, "计划任务管理", "控制台", BaseHelper.GetClientIPInHttpRequest(Request), "CON_SCHEDULEDTASK", "添加附件", string.Format("OID={0}", taskOID), filename, null);
            // Passes the JavaScript-encoded name, with the read-only marker when checked, to the
            // client's onclosewin.
            ClientScript.RegisterClientScriptBlock(this.GetType(), "addedandcloseJS", string.Format(NewAssistant.JSFormatString, string.Format("onclosewin('{0}');", HttpUtility.JavaScriptStringEncode(filename + (chkReadOnly.Checked ? "(只读)" : "")))));
        }
        catch (System.Threading.ThreadAbortException) { }
        catch (Exception ex)
        {
            // A failure before the commit undoes the insert, so no row is left without its file.
            if (trans != null) trans.Rollback();
            NewAssistant.Alert(this, ex.Message);
        }
        finally
        {
            if (conn != null && conn.State == System.Data.ConnectionState.Open) conn.Close();
        }
    }
}
