/*
 * Uploads one attachment for a scheduled task given by the query value "o". Page_Load disables
 * caching and requires a logged-in user and a positive task OID. It rejects the user when the task
 * is found and its UserOIDs list does not contain them. btnOK_Click checks the upload and title,
 * inserts an attachment row inside a transaction and saves the file under
 * TaskAttachRootFolder\taskOID. Only then does it commit, write an operation log and register a
 * script that calls onclosewin with the file name.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.Common;
using System.IO;
using norviNia.Core.Database;
using norviNia.Core;
using norviNia.Utility;
using norviNia.Web.Common;

public partial class scheming_uf : Page
{
    /// <summary>
    /// Set by Page_Load on every request, including postbacks, which run before btnOK_Click, so the
    /// click handler reads it.
    /// </summary>
    long taskOID = 0L;
    private DatabaseHelper _dbHelper = new DatabaseHelper();

    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);

        if (NewAssistant.CurrentUserOID <= 0) //验证当前用户是否具有访问权
        {
            NewAssistant.ClearResponseAndShowError(Response);
            return;
        }
        // A missing or non-numeric value leaves 0, which the next check rejects.
        long.TryParse(Request.QueryString["o"], out taskOID);
        if (taskOID <= 0L)
        {
            NewAssistant.ClearResponseAndShowError(Response);
            return;
        }
        norviNia.Scheduler.ScheduledTask ownerTask = norviNia.Scheduler.ScheduledTasks.GetScheduledTask(taskOID);
        // A task that cannot be found is not rejected here; only a found task without the user in
        // UserOIDs is.
        if (ownerTask != null && Array.IndexOf<long>(ownerTask.UserOIDs, NewAssistant.CurrentUserOID) < 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, "未授权访问。");
            Response.End();
            return;
        }
    }
    protected void btnOK_Click(object sender, EventArgs e)
    {
        DbConnection conn = null;
        DbTransaction tran = null;
        try
        {
            System.Web.HttpFileCollection uploadFiles = System.Web.HttpContext.Current.Request.Files;
            if (uploadFiles.Count == 0)
            {
                NewAssistant.Alert((Page)this, "未取到文件。");
                return;
            }
            HttpPostedFile postedFile = uploadFiles[0];

            if (postedFile.ContentLength == 0)
            {
                NewAssistant.Alert((Page)this, "文件长度为零。");
                return;
            }
            this.txtTitle.Text = this.txtTitle.Text.Trim();
            if (this.txtTitle.Text == "")
            {
                NewAssistant.Alert((Page)this, "未取到文件标题。");
                return;
            }
            string strFileName = Path.GetFileName(postedFile.FileName).Trim();
            // Takes the extension with its dot; a name with no dot makes Substring throw, and the
            // catch shows that as an alert.
            string extName = strFileName.Substring(strFileName.LastIndexOf('.'));

            // 上传的文件是否为Mhtml文件，若是则需要检查其中的内容的完整性，确保真的为Mhtml格式且包含收集对象
            if (strFileName.ToLower().EndsWith(".mht") || strFileName.ToLower().EndsWith(".mhtml"))
            {
                byte[] mhtmlContent = new byte[postedFile.ContentLength];
                postedFile.InputStream.Read(mhtmlContent, 0, postedFile.ContentLength);
                // The whole upload is read into memory and handed to checkMhtmlContent; an
                // exception from it lands in the catch as an alert.
                new ADClass2().checkMhtmlContent(strFileName, mhtmlContent);
            }

            // The stored name is the title plus the original extension, e.g. title "report" and
            // upload "a.docx" give "report.docx".
            strFileName = this.txtTitle.Text + extName;//文件名为用户输入
            // A title containing path separators changes what GetFileName returns, so it is
            // rejected.
            if (Path.GetFileName(strFileName) != strFileName)
            {
                NewAssistant.Alert((Page)this, "文件标题无效。");
                return;
            }
            // Doubles single quotes so the name fits inside the quoted SQL literal.
            string sqlFileName = strFileName.Replace("'", "''");

            conn = _dbHelper.CreateConnection();
            conn.Open();
            DbCommand cmd = conn.CreateCommand();
            // The duplicate check compares names case-insensitively within this task only.
            cmd.CommandText = String.Format("select count(*) from con_scheduledtaskattach where taskoid = {0} and lower(filename) = '{1}'",
                  this.taskOID, sqlFileName.ToLower());
            if (int.Parse(cmd.ExecuteScalar().ToString()) > 0)
            {
                NewAssistant.Alert((Page)this, String.Format("文件 {0} 已存在。", strFileName));
                return;
            }
            // The row insert and the disk write both happen before Commit, so a failing SaveAs
            // rolls the row back in the catch.
            tran = conn.BeginTransaction();
            cmd.Transaction = tran;
            cmd.CommandText = String.Format("insert into con_scheduledtaskattach(taskoid, filename, isreadonly) values ({0}, '{1}', {2})",
                this.taskOID, sqlFileName, this.chkReadOnly.Checked ? 1 : 0);
            cmd.ExecuteNonQuery();
            string filesFolder = String.Format(@"{0}\{1}", NewAssistant.TaskAttachRootFolder, this.taskOID);
            if (!Directory.Exists(filesFolder))
            {
                Directory.CreateDirectory(filesFolder);
            }
            string newFileName = String.Format(@"{0}\{1}", filesFolder, strFileName);
            if (File.Exists(newFileName))
            {
                // A file already on disk under the same name is replaced.
                File.Delete(newFileName);
            }
            postedFile.SaveAs(newFileName);
            tran.Commit();
            // Cleared so the catch does not try to roll back a committed transaction if the
            // logging or script steps throw.
            tran = null;
            PublicAssistant.NewOperationLog(NewAssistant.CurrentUserOID, "计划任务", "协作门户",
                BaseHelper.GetClientIPInHttpRequest(Request), "CON_SCHEDULEDTASK", "添加附件",
                String.Format("OID={0}", this.taskOID), strFileName);
            // The name and the read-only suffix are JavaScript-encoded before they go into the
            // onclosewin call.
            this.ClientScript.RegisterClientScriptBlock(this.GetType(), "addedandcloseJS",
                String.Format(NewAssistant.JSFormatString, String.Format("onclosewin('{0}');", HttpUtility.JavaScriptStringEncode(strFileName + (this.chkReadOnly.Checked ? "(只读)" : "")))));
        }
        catch (System.Threading.ThreadAbortException)
        { }
        catch (Exception ex)
        {
            if (tran != null)
            {
                tran.Rollback();
            }
            NewAssistant.Alert((Page)this, ex.Message);
        }
        finally
        {
            // The connection is closed on every path, including the early returns after it was
            // opened.
            if (conn != null && conn.State == System.Data.ConnectionState.Open)
            {
                conn.Close();
            }
        }
    }
}
