/*
 * Shows one text attachment in a read-only text box, resolving its path from the first matching
 * query key: notice attachment, public file, raw path, activity attachment, process attachment or
 * archive container. Page_Load does this only on the first request and keeps the title and path in
 * ViewState. btnSave_Click reads the path back from there, so saving depends on that first load
 * having succeeded. Only an archive-container file opened with arcsave=1, whose type allows
 * editing, by a user with the archive-edit right, can be changed and saved. Each save backs up the
 * file first unless configured not to.
 */
using norviNia.Core;
using norviNia.Core.Database;
using norviNia.Utility;
using norviNia.Web.Common;
using System;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;

public class docxs_viewtext : BasePage, System.Web.SessionState.IRequiresSessionState {
    protected string pageTitle;

    protected bool justcnt;
    protected bool isPubFile;

    /// <summary>
    /// Filled only for public files, by getPubFilePath.
    /// </summary>
    protected int vwtimes;
    protected int dltimes;

    protected Button btnSave;
    protected TextBox txtContent;
    protected HtmlForm form1;

    protected string fileTime = "";
    protected string fileKeyWords = "";

    protected void Page_Load(object sender, EventArgs e) {
        // Marks the page as expiring at once and not cacheable, so each view is fetched again and
        // a public file's view count goes up each time.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        justcnt = Request.QueryString["justcnt"] == "1";

        // Only the first load reads the file; on postback the text box keeps its own posted
        // content.
        if (!IsPostBack) {
            // Saving starts disabled and read-only; only the archive check below can turn it on.
            btnSave.Visible = false;

            txtContent.ReadOnly = true;

            StreamReader sr = null;

            try {
                string attachId = null; // 通知的附件 ID 或 文件管理的文件 ID。
                string path = null; // 附件路径。
                AttachType atype = null; // 附件类型
                string resErrMsg = null; // 错误信息

                bool isArcAtt = false; // 是否从附件归档中查看附件

                long lval;

                // Keys are tried in order and the first match wins, so a request with both ntcf
                // and pubf shows the notice attachment.
                if (long.TryParse(Request.QueryString["ntcf"], out lval)) {
                    try {
                        path = NewAssistant.getNoticeAttachPath(lval, ref attachId, true);
                        FileInfo fi = new FileInfo(path);
                        atype = AttachTypes.Instance[fi.Extension];
                    } catch (Exception ex) {
                        resErrMsg = ex.Message;
                    }
                } else if (long.TryParse(Request.QueryString["pubf"], out lval)) {
                    try {
                        // 公共文件
                        isPubFile = true;
                        path = NewAssistant.getPubFilePath(lval, ref attachId, ref fileTime, ref fileKeyWords, ref vwtimes, ref dltimes);
                        FileInfo fi = new FileInfo(path);

                        atype = AttachTypes.Instance[fi.Extension];

                        try {
                            // A failing counter update is only logged and does not stop the file
                            // from being shown.
                            new DatabaseHelper().ExecuteNonQuery(String.Format(
                                "update FRM_PUBLICFILE set VWTIMES=VWTIMES+1 where OID={0}", lval));
                        } catch (Exception ex) {
                            PublicAssistant.NewException("pubfile.update.vwtimes", ex.ToString());
                        }
                    } catch (Exception ex) {
                        resErrMsg = ex.Message;
                    }
                } else if (!String.IsNullOrEmpty(Request.QueryString["path"])) {
                    path = Request.QueryString["path"];
                    try {
                        FileInfo fi = new FileInfo(path);
                        attachId = fi.Name;
                        atype = AttachTypes.Instance[fi.Extension];
                    } catch (Exception ex) {
                        resErrMsg = ex.Message;
                    }
                    // A path that IsDownloadablePath refuses gets the refusal message, which
                    // replaces any message from FileInfo above.
                    if (!NewAssistant.IsDownloadablePath(path))
                        resErrMsg = "未授权访问。";
                } else if (long.TryParse(Request.QueryString["attach"], out lval)) {
                    resErrMsg = NewAssistant.GetActivityAttachInfo(lval, ref attachId, ref path, ref atype);
                } else if (long.TryParse(Request.QueryString["proc"], out lval) && !String.IsNullOrEmpty(Request.QueryString["name"])) {
                    attachId = Request.QueryString["name"];
                    bool isArchive = true;
                    // Only inarc=0 selects live attachments; an absent or any other value means
                    // archive.
                    if (Request.QueryString["inarc"] == "0") {
                        isArchive = false;
                    }
                    resErrMsg = NewAssistant.GetProcessAttachInfo(lval, attachId, isArchive, ref path, ref atype);
                } else if (long.TryParse(Request.QueryString["arccnt"], out lval)) {
                    resErrMsg = NewAssistant.GetArchiveAttachInfo(lval, ref attachId, ref path, ref atype);
                    // arccnt with arcsave=1 is the only case that can unlock editing.
                    isArcAtt = Request.QueryString["arcsave"] == "1";
                }

                if (resErrMsg != null) {
                    Response.Clear();
                    Response.Write(resErrMsg);
                    try {
                        Response.End();
                    } catch {
                    }
                    return;
                }

                // Reached with a null path when no key matched at all.
                if (path == null) {
                    Response.Clear();
                    Response.Write("无法获取文件路径。");
                    try {
                        Response.End();
                    } catch {
                    }
                    return;
                }
                if (!File.Exists(path)) {
                    Response.Clear();
                    Response.Write("找不到文件【" + System.IO.Path.GetFileName(path) + "】。");
                    Response.End();
                    return;
                }

                // 保存变量
                attachFileTitle = attachId;
                attachFilePath = path;

                // Editing needs all three: an attach type not marked always read-only, an archive
                // view, and the named right.
                if (!atype.AlwaysReadOnly) {
                    if (isArcAtt && NewAssistant.IsCurrentUserHasRight("归档附件修改权")) {
                        btnSave.Visible = true;
                        btnSave.Attributes["onclick"] = "return confirm('这是归档后的文档，确定要保存吗？')";
                        txtContent.ReadOnly = false;
                    }
                }

                // Encoding.Default is also used when saving, so a file read and written here keeps
                // the same encoding.
                sr = new StreamReader(path, Encoding.Default);
                String content = sr.ReadToEnd();

                txtContent.Text = content;

            } catch (System.Threading.ThreadAbortException) {
            } catch (Exception ex) {
                Response.Clear();
                Response.Write(ex.Message);
                Response.End();
            } finally {
                if (sr != null) {
                    sr.Close();
                }
            }
        }

        #region 修改标题内容
        // Runs on postbacks too, taking the title from ViewState.
        if (isPubFile) {
            pageTitle = String.Format("{0}【{1}】", NewAssistant.PublicFileRootText, attachFileTitle);
        } else {
            pageTitle = String.Format("查看文本文件【{0}】", attachFileTitle);
        }
        // Only angle brackets are escaped in the title.
        pageTitle = pageTitle.Replace("<", "&lt;").Replace(">", "&gt;");
        #endregion
    }
    protected void btnSave_Click(object sender, EventArgs e) {
        string bakPath = null;
        bool doBackup = false;
        try {
            if (!File.Exists(attachFilePath)) {
                Alert("文件丢失。");
                return;
            }
            // Empty or whitespace-only text is rejected, so a save can never blank the file.
            if (txtContent.Text.Trim() == "") {
                Alert("禁止清空文档内容，请关闭并重新打开。");
                return;
            }
            // Backup defaults to on; if BackupFile returns null the save goes on without one, and
            // the log records only the path.
            doBackup = NewAssistant.ParseConfigBoolean("BackupWhenSaveArcDoc", true);
            if (doBackup) {
                bakPath = NewAssistant.BackupFile(attachFilePath);
                if (bakPath == null) doBackup = false;
            }
            File.WriteAllText(attachFilePath, txtContent.Text, Encoding.Default);
            // With a backup, the logged detail is "path;backupFileName", for example
            // "D:\a.txt;a_bak.txt".
            PublicAssistant.NewOperationLog(
                Convert.ToInt64(Session["UserOid"]),
                "归档查看", "协作门户", BaseHelper.GetClientIPInHttpRequest(Request), "文本附件", "修改",
                null, doBackup ? attachFilePath + ";" + new FileInfo(bakPath).Name : attachFilePath, "操作日志");
            Alert("保存成功。");
        } catch (System.Threading.ThreadAbortException) {
        } catch (Exception ex) {
            // When the save fails, the backup copy made for it is deleted, and the error is shown
            // to the user.
            if (doBackup && bakPath != null && File.Exists(bakPath)) {
                try {
                    File.Delete(bakPath);
                } catch { }
            }
            Alert(ex.Message);
        }
    }

    /// <summary>
    /// Kept in ViewState so it survives postbacks; it reads null until Page_Load has set it.
    /// </summary>
    protected string attachFileTitle {
        get {
            if (this.ViewState["attachFileTitle"] == null) {
                return null;
            } else {
                return (string)this.ViewState["attachFileTitle"];
            }
        }
        set {
            this.ViewState["attachFileTitle"] = value;
        }
    }

    /// <summary>
    /// The file the save button writes to, set only after the file was found on the first load.
    /// </summary>
    protected string attachFilePath {
        get {
            if (this.ViewState["attachFilePath"] == null) {
                return null;
            } else {
                return (string)this.ViewState["attachFilePath"];
            }
        }
        set {
            this.ViewState["attachFilePath"] = value;
        }
    }
}
