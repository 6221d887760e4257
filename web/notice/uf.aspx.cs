/*
 * Handles the upload of one attachment to the notice named by the o query value. Page_Load turns
 * away anonymous users and requests without a valid notice id. btnOK_Click checks the posted file
 * and title, saves the file in a folder named by the notice id, inserts a FRM_NOTICEATTACH row,
 * logs the action and closes the dialog with the new id and title. On failure it rolls back the
 * transaction and deletes any file written in this attempt.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using norviNia.Core.Model;
using norviNia.Core.Utility;
using norviNia.Core.Database;
using norviNia.Core;

using System.Data;
using System.Data.Common;
using System.IO;
using norviNia.Utility;
using norviNia.Web.Common;

public class notice_uf : BasePageV3
{
    protected HtmlInputFile file1;
    protected TextBox txtTitle;
    protected Button btnOK;
    protected Button btnCancel;
    protected HtmlForm form1;

    DatabaseHelper _dbHelper = new DatabaseHelper();
    /// <summary>
    /// The notice id comes from the o query value. TryParse yields 0 when it is absent or not a
    /// number, e.g. o=abc gives 0, which Page_Load rejects.
    /// </summary>
    long ntcOID
    {
        get
        {
            long res;
            long.TryParse(Request.QueryString["o"], out res);
            return res;
        }
    }
    
    
    
    protected void Page_Load(object sender, EventArgs e)
    {
        // Expiring now and disabling caching makes each opening of the dialog reach the server.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        if (NewAssistant.CurrentUserOID <= 0)
        {
            BaseHelper.WebClearResponseAndShowError("请登录。");
            return;
        }
        if (this.ntcOID <= 0)
        {
            BaseHelper.WebClearResponseAndShowError("无效请求。");
            return;
        }
        BaseHelper.WebRegJSMustInDialog();
    }
    protected void btnOK_Click(object sender, EventArgs e)
    {
        DbConnection conn = null;
        DbTransaction tran = null;
        // Set only between saving the file and inserting its row, so the catch deletes a file only
        // when its row was not written.
        string savedPath = null;

        try
        {
            HttpFileCollection files = HttpContext.Current.Request.Files;
            if (files.Count == 0)
            {
                NewAssistant.Alert(this, "未取到文件。");
                return;
            }

            // Only the first posted file is stored; any others are ignored.
            HttpPostedFile f = files[0];
            if (f.ContentLength == 0)
            {
                NewAssistant.Alert(this, "文件长度为零。");
                return;
            }

            txtTitle.Text = txtTitle.Text.Trim() ;
            if (txtTitle.Text == "")
            {
                NewAssistant.Alert(this, "未取到文件标题。");
                return;
            }

            string s = Path.GetFileName(f.FileName).Trim();

            // ext keeps the dot and takes what follows the last one, e.g. report.v2.PDF gives
            // .PDF; it is both the stored extension and the suffix of the saved name.
            string ext = s.Substring(s.LastIndexOf('.'));

            // The test ignores case; MHT content is read whole into memory and passed to
            // checkMhtmlContent before anything is written.
            if (s.ToLower().EndsWith(".mht") || s.ToLower().EndsWith(".mhtml"))
            {
                byte[] b = new byte[f.ContentLength];
                f.InputStream.Read(b, 0, f.ContentLength);
                ADClass2 adc = new ADClass2();
                adc.checkMhtmlContent(s, b);
            }

            conn = this._dbHelper.CreateConnection();
            conn.Open();
            DbCommand comm = conn.CreateCommand();
            tran = conn.BeginTransaction();
            comm.Transaction = tran;

            long oid = PublicAssistant.NewObjectID("FRM_NOTICEATTACH");

            string rootfolder = string.Format("{0}\\{1}", NewAssistant.NoticeAttachRootFolder, this.ntcOID);
            if (!Directory.Exists(rootfolder))
            {
                Directory.CreateDirectory(rootfolder);
            }
            // The name is the new object id plus the extension, e.g. 123.pdf in root\45, so the
            // user's title never becomes part of the path; an existing file with that name is
            // replaced.
            string fileName = string.Format("{0}\\{1}{2}", rootfolder, oid, ext);
            if (File.Exists(fileName))
            {
                File.Delete(fileName);
            }
            f.SaveAs(fileName);
            savedPath = fileName;
            this._dbHelper.InsertDataRow("FRM_NOTICEATTACH",
                 new string[] { "OID", "NOTICEOID", "FILETITLE", "FILEEXT", "UPLOADEROID", "UPLOADTIME" },
                 new object[] { oid, this.ntcOID, txtTitle.Text, ext, NewAssistant.CurrentUserOID, DateTime.Now },
                 new string[] { "NOTICEOID", "FILETITLE", "FILEEXT" }
                 );
            savedPath = null;

            tran.Commit();
            // Cleared after commit so the catch never rolls back a committed transaction.
            tran = null;

            PublicAssistant.NewOperationLog("通知公告", "协作门户", "FRM_NOTICEATTACH", "添加附件", string.Format("{0},{1}", this.ntcOID, oid), (txtTitle.Text + ext));
            BaseHelper.WebCloseWindow("", string.Format("{0},{1}{2}", oid, txtTitle.Text, ext));
        }
        catch (System.Threading.ThreadAbortException)
        {
        }
        catch (Exception ex)
        {
            if (tran != null)
            {
                tran.Rollback();
            }
            if (savedPath != null && File.Exists(savedPath))
            {
                File.Delete(savedPath);
            }
            BaseHelper.WebAlert(ex);
        }
        finally
        {
            // conn is still null on the early returns before it is created, so it is closed only
            // once it exists and is open.
            if (conn != null)
            {
                if (conn.State == ConnectionState.Open)
                {
                    conn.Close();
                }
            }
        }
    }
}
