/*
 * Renames a public file identified by the o query value, for signed-in users who hold the 知识共享维护权
 * right. Page_Load shows the old full name and proposes that name without its extension.
 * btnOK_Click validates the new name, moves the file on disk, updates the FRM_PUBLICFILE row and
 * replies with a text string ending in ok on success. If the typed name ends in the old extension,
 * the file is renamed in its directory. Otherwise it is moved to a newly allocated path, and its
 * FRM_PUBLICFILE_REVISEION and FV_FILE rows are removed.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using norviNia.Core;
using norviNia.Utility;
using norviNia.Web.Common;

public partial class pubfile_rnf : BasePageV3, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// A missing or non-numeric o gives 0, which Page_Load rejects.
    /// </summary>
    private long oid
    {
        get
        {
            long tmp;
            long.TryParse(Request.QueryString["o"], out tmp);
            return tmp;
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // 清除缓存
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        // Checks run in order: login, then a valid o, then the maintenance right.
        if (NewAssistant.CurrentUserOID <= 0)
        {
            BaseHelper.WebClearResponseAndEnd("请登录。");
            return;
        }
        if (oid <= 0)
        {
            onerr("无效请求。");
            return;
        }
        if (!NewAssistant.IsCurrentUserHasRight("知识共享维护权"))
        {
            BaseHelper.WebClearResponseAndEnd("拒绝访问。");
            return;
        }

        if (!IsPostBack)
        {
            try
            {
                txtOldName.Text = NewAssistant.getPubFileOrFolderName(oid);
                // The proposed name drops the extension; btnOK_Click appends the old extension
                // again, so old a.txt with typed b gives b.txt.
                txtNewName.Text = System.IO.Path.GetFileNameWithoutExtension(txtOldName.Text);

                BaseHelper.WebRegJSMustInDialog();
                BaseHelper.WebTryFocusControl("txtNewName");
            }
            catch (Exception ex)
            {
                onerr(ex);
            }
        }
    }
    protected void btnOK_Click(object sender, EventArgs e)
    {
        string renameString = "/ok";
        // The path is resolved from o before any validation of the new name.
        string filePath = NewAssistant.getPubFilePath(oid);
        try
        {
            // The Length test catches an empty box and the Trim test catches a name of only
            // whitespace.
            if (txtNewName.Text.Length <= 0 || txtNewName.Text.Trim().Length <= 0)
            {
                BaseHelper.WebClearResponseAndEnd("请输入新的文件名称。");
                return;
            }
            if (txtNewName.Text.Trim().IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) >= 0)
            {
                BaseHelper.WebClearResponseAndEnd("输入的新文件名称含有非法字符。");
                return;
            }
            // tempFileName always ends in the old extension, whatever the typed name ends with:
            // typed b.doc for old a.txt gives b.doc.txt.
            string tempFileName = txtNewName.Text.Trim() + System.IO.Path.GetExtension(txtOldName.Text);
            // The lookup uses the text after the last dot of tempFileName, which is the old
            // extension, so files of an image type are refused.
            AttachType at = AttachTypes.Instance[tempFileName.Substring(tempFileName.LastIndexOf(".")).ToString()];
            if (at.FileType == AttachedFileType.Image)
            {
                BaseHelper.WebClearResponseAndEnd("不能将文本文件的后缀名修改为" + System.IO.Path.GetExtension(txtNewName.Text.Trim()));
                return;
            }
            renameString = renameString.Replace("/", ((Context.Request.CurrentExecutionFilePath.ToLower().IndexOf("get.aspx") >= 0) ? "http://" : "") + Context.Request.Url.Host +
                    (Context.Request.Url.Port == 80 ? "" : (":" + Context.Request.Url.Port)) + NewAssistant.ApplicationPath);

            System.IO.FileInfo fi = new System.IO.FileInfo(filePath);
            if (!fi.Exists)
            {
                BaseHelper.WebClearResponseAndEnd("文件已不存在，重命名失败。");
                return;
            }
            // The current name on disk is used both to trim PATH and to find the FV_FILE row.
            string oldTempFileName = fi.Name;

            if (System.IO.Path.GetExtension(txtOldName.Text.Trim()) == System.IO.Path.GetExtension(txtNewName.Text.Trim()))
            {
                // Keeps everything up to the last backslash and swaps only the file name; the SQL
                // likewise replaces the trailing old name in PATH, e.g. dir/a.txt becomes
                // dir/b.txt.
                fi.MoveTo(filePath.Substring(0, filePath.LastIndexOf(@"\") + 1) + tempFileName);
                _dbHelper.ExecuteNonQuery(string.Format(@"update FRM_PUBLICFILE set NAME={0},PATH=left(PATH,len(PATH)-len({1}))+{0},LASTUPDATEBY={2},LASTUPDATETIME=getdate() where OID=" + oid + ""
                    , _dbHelper.SqlEncode(tempFileName), _dbHelper.SqlEncode(oldTempFileName), _dbHelper.SqlEncode(NewAssistant.CurrentUserLoginID)));
            }
            else
            {
                // Copies the FRM_PUBLICFILE_REVISEION rows with this OID into FRM_PUBLICFILE;
                // those revision rows are deleted further down.
                _dbHelper.ExecuteNonQuery(@"insert into FRM_PUBLICFILE(PARENTOID,DDLX,ORDERINDEX,PATH,NAME,PAGEEAR,PAGENO,DJSJ,DOCDATE,ZTC,
                                                    CREATEUSER,CREATEBY,LASTUPDATEBY,LASTUPDATETIME,CREATETIME,NOTE,SUBOID)
                                                    select PARENTOID,DDLX,ORDERINDEX,PATH,NAME,PAGEEAR,PAGENO,DJSJ,DOCDATE,ZTC,
                                                    CREATEUSER,CREATEBY,LASTUPDATEBY,LASTUPDATETIME,CREATETIME,NOTE,SUBOID from FRM_PUBLICFILE_REVISEION
                                                    where OID = " + oid);
                // A new id from SEQ_FV_OID forms part of the new relative path, and physicalPath
                // is that path after ReplacePathString, placed under PublicFilePhysicalDirectory.
                long id = PublicAssistant.NewID("SEQ_FV_OID");
                string Path = "file" + PublicAssistant.UpLoadFileTypeSplit("/") + id.ToString().Substring(7) + tempFileName;
                string physicalPath = NewAssistant.PublicFilePhysicalDirectory + norviNia.Utility.ActiveTool.Instance.ReplacePathString(Path).TrimStart('\\');
                // The target directory, the part before the last backslash, is created when absent
                // so MoveTo has somewhere to go.
                if (!System.IO.Directory.Exists(physicalPath.Substring(0, physicalPath.LastIndexOf(@"\"))))
                {
                    System.IO.Directory.CreateDirectory(physicalPath.Substring(0, physicalPath.LastIndexOf(@"\")));
                }
                fi.MoveTo(physicalPath);

                // NAME gets the typed name plus the old extension, and PATH gets the new relative
                // path rather than the physical one.
                _dbHelper.ExecuteNonQuery(string.Format(@"update FRM_PUBLICFILE set NAME={0},PATH={1},LASTUPDATEBY={2},LASTUPDATETIME=getdate() where OID=" + oid + ""
                    , _dbHelper.SqlEncode(txtNewName.Text.Trim() + System.IO.Path.GetExtension(txtOldName.Text)), _dbHelper.SqlEncode(Path), _dbHelper.SqlEncode(NewAssistant.CurrentUserLoginID)));
                _dbHelper.ExecuteNonQuery(string.Format(@"delete from FRM_PUBLICFILE_REVISEION where OID={0}", oid));
                // Removes the FV_FILE row keyed by the file's old name on disk.
                _dbHelper.ExecuteNonQuery(string.Format(@"delete from FV_FILE where Id = " + _dbHelper.SqlEncode(oldTempFileName) + ""));
                // Only this branch writes an operation log, recording the old name and the new
                // name.
                PublicAssistant.NewOperationLog("知识共享", "协作门户", "FRM_PUBLICFILE", "重命名", oid.ToString(), txtOldName.Text + "," + txtNewName.Text.Trim() + System.IO.Path.GetExtension(txtOldName.Text));
            }
        }
        catch (System.Threading.ThreadAbortException)
        {
            // An ended response leaves an empty reply; any other failure shows an alert and
            // appends /no.
            renameString = "";
        }
        catch (Exception ex)
        {
            renameString += "/no";
            BaseHelper.WebAlert(ex);
        }

        // Runs after both catches: success sends the host string, and failure sends /ok/no or the
        // host string plus /no, depending on how far the code got.
        BaseHelper.WebClearResponseAndEnd(renameString);
    }
}
