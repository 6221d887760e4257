/*
 * Uploads one file into the category given by the "cat" query-string value, saves it on disk and
 * inserts its FRM_PUBLICFILE row. Page_Load rejects anonymous users, a bad or root category, and
 * users without the maintenance right. btnOK_Click validates the first posted file and the title,
 * and passes MHT/MHTML content to checkMhtmlContent. It then takes a new object id, saves the file
 * as {PubFileRootFolder}\{catOID}\{fOID}{ext} and inserts the row before committing. The locals
 * savedPath and transaction record what the catch block must undo, and finally closes the
 * connection.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.IO;
using System.Data.Common;

using norviNia.Core;
using norviNia.Utility;
using norviNia.Core.Database;
public class pubfile_uf : BasePageV3
{
    protected HtmlInputFile file1;
    protected TextBox txtTitle;
    protected TextBox txtKeyWords;
    protected Button btnOK;
    protected Button btnCancel;
    protected HtmlForm form1;

    DatabaseHelper _dbHelper = new DatabaseHelper();
    /// <summary>
    /// Works like the "o" parsing in the rename page. A missing or invalid value becomes 0 and is
    /// rejected.
    /// </summary>
    protected long catOID
    {
        get
        {
            long result;
            long.TryParse(Request.QueryString["cat"], out result);
            return result;
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetExpires(System.DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        if (NewAssistant.CurrentUserOID <= 0)
        {
            BaseHelper.WebClearResponseAndShowError("请登录。");
            return;
        }

        // The root category is refused as well, so uploads can only go into a real category.
        if (catOID <= 0 || catOID == NewAssistant.PublicFileRootOID)
        {
            BaseHelper.WebClearResponseAndShowError("无效请求。");
            return;
        }
        if (!NewAssistant.IsCurrentUserHasRight("知识共享维护权"))
        {
            BaseHelper.WebClearResponseAndShowError("拒绝访问。");
            Response.End();
            return;
        }
        BaseHelper.WebRegJSMustInDialog();
    }
    protected void btnOK_Click(object sender, EventArgs e)
    {
        // These are declared outside the try so that catch and finally can roll back, delete the
        // file and close the connection.
        DbConnection conn = null;
        DbTransaction transaction = null;
        string savedPath = null;
        try
        {
            #region file validate and login
            HttpFileCollection hfc = HttpContext.Current.Request.Files;
            if (hfc.Count == 0)
            {
                NewAssistant.Alert(this, "未取到文件。");
                return;
            }
            // Only the first posted file is used, and any others are ignored.
            HttpPostedFile file = hfc[0];
            if (file.ContentLength == 0)
            {
                NewAssistant.Alert(this, "文件长度为零。");
                return;
            }
            txtTitle.Text = txtTitle.Text.Trim();
            txtKeyWords.Text = txtKeyWords.Text.Trim();
            if (txtTitle.Text == "")
            {
                NewAssistant.Alert(this, "未取到文件名称。");
                return;
            }
            // check file extend
            string fileName = System.IO.Path.GetFileName(file.FileName).Trim();
            // Takes the extension from the last dot, including the dot, so "report.v2.docx" gives
            // ".docx". A name with no dot makes Substring(-1) throw, and the catch shows that as
            // an alert.
            string fileEx = fileName.Substring(fileName.LastIndexOf('.'));
            // Lowercasing lets ".MHT" and ".Mhtml" match as well.
            if (fileName.ToLower().EndsWith(".mht") || fileName.ToLower().EndsWith(".mhtml"))
            {

                // 对mht格式进行预检查已解决上传的文件存在恶意脚本
                byte[] content = new byte[file.ContentLength];
                // Reads the upload into a ContentLength-sized buffer for the content check. Any
                // exception from the check reaches the catch before anything is saved.
                file.InputStream.Read(content, 0, file.ContentLength);
                var adHelper = new norviNia.Web.Common.ADClass2();
                adHelper.checkMhtmlContent(fileName, content);
            }
            #endregion
            // upFile
            conn = _dbHelper.CreateConnection();
            conn.Open();
            DbCommand cmd = conn.CreateCommand();
            // The transaction is started before the file is written, so a later failure can be
            // rolled back in the catch.
            transaction = conn.BeginTransaction();
            cmd.Transaction = transaction;

            // The id is taken first because it also names the saved file, for example 123 plus
            // ".docx" gives "123.docx".
            long fOID = PublicAssistant.NewObjectID("FRM_PUBLICFILE");

            string catDir = string.Format("{0}\\{1}", NewAssistant.PubFileRootFolder, catOID);
            if (!Directory.Exists(catDir))
            {
                Directory.CreateDirectory(catDir);
            }
            string filePath = string.Format("{0}\\{1}{2}",
                catDir, fOID, fileEx);
            // A leftover file with the same id-based name is replaced.
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }
            file.SaveAs(filePath);
            // Set right after saving, so that if the insert fails the catch deletes the file that
            // has no row.
            savedPath = filePath;
            _dbHelper.InsertDataRow("FRM_PUBLICFILE",
                new string[] { "OID", "CATOID", "FILETITLE", "FILEEXT", "UPLOADEROID", "UPLOADTIME", "KEYWORDS" },
                new object[] { fOID, catOID, txtTitle.Text, fileEx, NewAssistant.CurrentUserOID, DateTime.Now, txtKeyWords.Text },
                new string[] { "CATOID", "FILETITLE", "FILEEXT" });
            // Cleared once the row is inserted, so a later failure no longer deletes a recorded
            // file.
            savedPath = null;
            transaction.Commit();
            // Nulled after commit so the catch never rolls back a committed transaction, for
            // example if logging fails.
            transaction = null;

            // log
            PublicAssistant.NewOperationLog("知识共享", "协作门户", "FRM_PUBLICFILE", "上传附件", string.Format("{0},{1}", catOID, fOID), string.Format("{0}{1}", txtTitle.Text, fileEx));

            // The opener receives "id,titleext", so fOID 123, title "Report" and ".docx" give
            // "123,Report.docx".
            BaseHelper.WebCloseWindow("", string.Format("{0},{1}{2}", fOID, txtTitle.Text, fileEx));
        }
        catch (System.Threading.ThreadAbortException)
        {
        }
        catch (Exception ex)
        {
            if (transaction != null)
            {
                transaction.Rollback();
            }
            if (savedPath != null && File.Exists(savedPath))
            {
                File.Delete(savedPath);
            }
            BaseHelper.WebAlert(ex);
        }
        finally
        {
            // Runs on every path, including the early validation returns, where conn is still
            // null.
            if (conn != null && conn.State == ConnectionState.Open)
            {
                conn.Close();
            }
        }
    }
}
